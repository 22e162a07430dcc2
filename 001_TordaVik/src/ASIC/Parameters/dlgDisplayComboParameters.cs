using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Boite de dialogue pour la gestion des paramètres choisis dans une liste : un onglet par
    /// paramètre, chacun avec la liste deroulante de ses valeurs
    /// </summary>
    public class dlgDisplayComboParameters : dlgDisplayBitParameters
    {
        #region Attribut(s)
        /// <summary>
        /// Listes deroulantes de chaque paramètre, avec ses valeurs
        /// </summary>
        private List<ComboBox> _cmbboxParameters = new List<ComboBox>();
        private List<List<tsValues>> _paramValues = new List<List<tsValues>>();
        #endregion Attribut(s)

        #region Constructeur(s)

        /// <summary>
        /// Constructeur de dlgDisplayComboParameters
        /// </summary>
        /// <param name="pParamNames">Noms des onglets de paramètres</param>
        /// <param name="pParam1Values">Valeurs du premier paramètre</param>
        /// <param name="pParam2Values">Valeurs du deuxième paramètre, ou null</param>
        /// <param name="pParam3Values">Valeurs du troisième paramètre, ou null</param>
        /// <param name="pParam4Values">Valeurs du quatrième paramètre, ou null</param>
        public dlgDisplayComboParameters(List<string> pParamNames, List<tsValues> pParam1Values, List<tsValues> pParam2Values, List<tsValues> pParam3Values, List<tsValues> pParam4Values)
            : base(pParamNames, pParam1Values, pParam2Values, pParam3Values, pParam4Values)
        {
            Name = "dlgDisplayComboParameters";
        }

        /// <summary>
        /// Remplit l'onglet d'un paramètre : son nom et la liste deroulante de ses valeurs
        /// </summary>
        protected override void AddParameterControls(TabPage pPage, string pName, List<tsValues> pValues)
        {
            Label lLabel = new Label();
            lLabel.Location = new Point(10, 24);
            lLabel.Size = new Size(165, 23);
            lLabel.Text = pName;
            lLabel.TextAlign = ContentAlignment.MiddleLeft;

            ComboBox lCombo = new ComboBox();
            lCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            lCombo.Location = new Point(181, 26);
            lCombo.Size = new Size(193, 21);
            // Items are added in list order and never sorted, so a combo box index is also an
            // index into its value list.
            foreach (tsValues lValue in pValues)
                lCombo.Items.Add(lValue.Name);
            lCombo.SelectedIndex = 0;

            pPage.Controls.Add(lLabel);
            pPage.Controls.Add(lCombo);
            _cmbboxParameters.Add(lCombo);
            _paramValues.Add(pValues);
        }

        /// <summary>
        /// Valeur choisie pour un paramètre : la valeur de l'entree choisie
        /// </summary>
        protected override uint GetParameterValue(int pIndex)
        {
            return _paramValues[pIndex][_cmbboxParameters[pIndex].SelectedIndex].Value;
        }
        #endregion Constructeur(s)
    }
}
