/*
 * Builds a small fixed dialog with a serial port box, a language list and an OK button; either box
 * can be hidden. After ShowDialog returns, the caller reads ComPort and Language. Both properties
 * read the combo boxes directly, so a hidden box still gives a value: the saved COM_PORT setting
 * for the port and English for the language.
 */
using System.Drawing;
using System.Windows.Forms;
using MetroToolBox.MainApplication;
using TordaVik.Managers;

namespace MetroToolBox.BatteryRescue
{
    /// <summary>
    /// Asks the stand-alone battery rescue for its serial port and language.
    /// </summary>
    public class dlgInputSettings : Form
    {
        #region Attributes
        private ComboBox cmbComPort;
        private ComboBox cmbLanguage;
        #endregion

        #region Properties
        /// <summary>
        /// The language chosen, as a name clLanguageManager.SetLanguage understands.
        /// </summary>
        public string Language
        {
            // DropDownList forbids typing, so this is always one of the four item names.
            get { return cmbLanguage.Text; }
        }

        /// <summary>
        /// The serial port chosen.
        /// </summary>
        public string ComPort
        {
            // The port box is editable, so this is whatever text the user left in it, whether or
            // not it is in the list.
            get { return cmbComPort.Text; }
        }
        #endregion

        #region Methods
        /// <param name="pShowComPort">whether the serial port can be chosen</param>
        /// <param name="pShowLanguage">whether the language can be chosen</param>
        public dlgInputSettings(bool pShowComPort, bool pShowLanguage)
        {
            Text = clLanguageManager.GetInstance().GetString("BATTERY_RESCUE_TEXT");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(240, 150);

            Label lLblComPort = new Label();
            lLblComPort.Text = clLanguageManager.GetInstance().GetString("UPLOADER_COM_PORT_TEXT");
            lLblComPort.SetBounds(10, 10, 220, 18);
            cmbComPort = dlgMetroToolBox.CreateComPortComboBox(Settings1.Default.COM_PORT);
            cmbComPort.SetBounds(10, 30, 220, 21);
            // Hiding a row does not move the rows below it, so the dialog keeps its fixed layout
            // with a gap.
            lLblComPort.Visible = cmbComPort.Visible = pShowComPort;

            Label lLblLanguage = new Label();
            lLblLanguage.Text = clLanguageManager.GetInstance().GetString("LANGUAGE_TEXT");
            lLblLanguage.SetBounds(10, 60, 220, 18);
            cmbLanguage = new ComboBox();
            cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLanguage.Items.AddRange(new object[] { "English", "French", "Portuguese", "Spanish" });
            // Index 0 makes English the value returned when the language is hidden or left
            // unchanged.
            cmbLanguage.SelectedIndex = 0;
            cmbLanguage.SetBounds(10, 80, 220, 21);
            lLblLanguage.Visible = cmbLanguage.Visible = pShowLanguage;

            Button lBtnOk = new Button();
            lBtnOk.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            // Closing with this button ends ShowDialog with OK; closing with the title bar button
            // ends it with Cancel instead.
            lBtnOk.DialogResult = DialogResult.OK;
            lBtnOk.SetBounds(150, 115, 80, 25);
            AcceptButton = lBtnOk;
            Controls.AddRange(new Control[] { lLblComPort, cmbComPort, lLblLanguage, cmbLanguage, lBtnOk });
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            // Runs after AddRange so that the controls just added are in the collection being
            // styled.
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);
        }
        #endregion
    }
}
