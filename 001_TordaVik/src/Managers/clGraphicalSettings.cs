using System.Drawing;
using System.Windows.Forms;

namespace TordaVik.Managers
{
    /// <summary>
    /// Colors and fonts shared by the windows of the programs.
    /// </summary>
    public class clGraphicalSettings
    {
        #region Fields
        private static clGraphicalSettings mUniqueInstance;

        public Color BackColor = Color.FromArgb(255, 229, 238, 255);
        public Color BackColorColumnHeader = Color.FromArgb(255, 136, 187, 255);
        public Color BackColorCombo = Color.White;
        public Color BackColorDisabled = SystemColors.Control;
        public Color ForeColor = Color.FromArgb(255, 0, 54, 76);
        public Color TransparentColor = Color.Transparent;
        public Font FontDebug = new Font(FontFamily.GenericMonospace, 8);
        public Font FontText = new Font("Verdana", 9);
        public Font FontTextSmall = new Font("Verdana", 8);
        public DataGridViewCellStyle HeaderStyle;
        #endregion

        #region Constructor
        private clGraphicalSettings()
        {
            HeaderStyle = new DataGridViewCellStyle();
            HeaderStyle.BackColor = BackColorColumnHeader;
            HeaderStyle.ForeColor = ForeColor;
            HeaderStyle.Font = new Font(FontTextSmall, FontStyle.Bold);
            HeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Gets the unique instance.
        /// </summary>
        public static clGraphicalSettings GetInstance()
        {
            if (mUniqueInstance == null) mUniqueInstance = new clGraphicalSettings();
            return mUniqueInstance;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Applies the default colors to the controls and their children.
        /// </summary>
        public void ApplyColors(Control.ControlCollection pControls)
        {
            ApplyColors(pControls, BackColor, BackColor, BackColor, ForeColor);
        }

        /// <summary>
        /// Applies the colors by nesting level: pBackLevel1 to the controls given, pBackLevel2 to their
        /// children, pBackLevel3 below. Edit controls and buttons keep the combo background.
        /// </summary>
        public void ApplyColors(Control.ControlCollection pControls, Color pBackLevel1, Color pBackLevel2, Color pBackLevel3, Color pForeColor)
        {
            ApplyColors_p(pControls, new Color[] { pBackLevel1, pBackLevel2, pBackLevel3 }, 0, pForeColor);
        }

        /// <summary>
        /// Applies the font to the controls and their children.
        /// </summary>
        public void ApplyFont(Control.ControlCollection pControls, Font pFont)
        {
            foreach (Control lControl in pControls)
            {
                lControl.Font = pFont;
                ApplyFont(lControl.Controls, pFont);
            }
        }
        #endregion

        #region Private Methods
        private void ApplyColors_p(Control.ControlCollection pControls, Color[] pBackColors, int pLevel, Color pForeColor)
        {
            foreach (Control lControl in pControls)
            {
                if (lControl is TextBoxBase || lControl is ComboBox || lControl is ListControl || lControl is DataGridView ||
                    lControl is UpDownBase || lControl is DateTimePicker || lControl is ButtonBase && !(lControl is CheckBox || lControl is RadioButton))
                    lControl.BackColor = BackColorCombo;
                else
                    lControl.BackColor = pBackColors[System.Math.Min(pLevel, pBackColors.Length - 1)];
                lControl.ForeColor = pForeColor;
                ApplyColors_p(lControl.Controls, pBackColors, pLevel + 1, pForeColor);
            }
        }
        #endregion
    }
}
