/*
 * Starts the toolbox. The constructor gives the debug mode to the shared debugger and log, loads
 * the string resources, and loads the tool, battery and tool settings files from the program
 * folder. It then builds a port box and one button per application. Each button builds a new
 * window for its application when clicked, passing this form as the IMainForm so that the window
 * can call DisableControls and Cleanup. The chosen port is saved as the COM_PORT user setting on
 * every edit, and each button reads it again when clicked.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using MetroToolBox.BatteryRescue;
using MetroToolBox.MemoryCheckApplication;
using MetroToolBox.ResetMarker;
using MetroToolBox.SmartTesterApplication;
using MetroToolBox.UploaderApplication;
using TordaVik.BatteryDataFileReader;
using TordaVik.Managers;
using TordaVik.ToolSettingsFileReader;
using TordaVik.ToolsFileReader;
using TordaVik.Utils;

namespace MetroToolBox.MainApplication
{
    /// <summary>
    /// Main window of the toolbox: sets up what the applications share and opens each of them as
    /// a child window; its controls stay disabled while a child is open.
    /// </summary>
    public class dlgMetroToolBox : Form, IMainForm
    {
        #region Attributes
        /// <summary>
        /// Copies of the data memory in a redundant dump (the tools' hardware group count).
        /// </summary>
        private const int NUMBER_OF_REDUNDANT_MEMORIES = 3;

        private uint mDebugMode;
        private Label lblComPort;
        private ComboBox cmbComPort;
        private FlowLayoutPanel pnlButtons;
        #endregion

        #region Methods
        public dlgMetroToolBox(uint pDebugMode)
        {
            mDebugMode = pDebugMode;
            // The language manager has to be set up before any GetString call below, since the
            // title, label and buttons all take their text from it.
            clLanguageManager.GetInstance().Initialize(new ResourceManager("MetroToolBox.MainApplication.Strings", typeof(dlgMetroToolBox).Assembly));
            clMetroToolBoxDebugger.GetInstance().DebugMode = pDebugMode;
            clDebugLog.GetInstance().SetDebugMode(pDebugMode);
            clToolsFileReader.GetInstance().Initialize(Application.StartupPath);
            clBatteryDataFileReader.GetInstance().Initialize(Application.StartupPath);
            clToolSettingsFileReader.GetInstance().Initialize(Application.StartupPath);

            Text = clLanguageManager.GetInstance().GetString("METROTOOLBOX_TEXT");
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 340);

            lblComPort = new Label();
            lblComPort.Text = clLanguageManager.GetInstance().GetString("UPLOADER_COM_PORT_TEXT");
            lblComPort.SetBounds(10, 10, 200, 18);
            cmbComPort = CreateComPortComboBox(Settings1.Default.COM_PORT);
            cmbComPort.SetBounds(10, 30, 200, 21);
            // Saves on every keystroke or selection, so the setting always holds the last text
            // shown, even a partly typed path.
            cmbComPort.TextChanged += delegate { Settings1.Default.COM_PORT = cmbComPort.Text; Settings1.Default.Save(); };

            pnlButtons = new FlowLayoutPanel();
            pnlButtons.FlowDirection = FlowDirection.TopDown;
            pnlButtons.SetBounds(10, 60, 205, 275);
            // The delegates read cmbComPort.Text when the button is clicked, not now, so each
            // window gets the port shown at that moment.
            AddButton("RESET_MARKER_TEXT", delegate { return new ResetMarkerApplication(mDebugMode, NUMBER_OF_REDUNDANT_MEMORIES, this); });
            AddButton("BATTERY_RESCUE_TEXT", delegate { return new BatteryRescueForm(mDebugMode, false, cmbComPort.Text, this); });
            AddButton("MEMORY_CHECK_TEXT", delegate { return new dlgMemoryCheck(NUMBER_OF_REDUNDANT_MEMORIES, this); });
            AddButton("UPLOADER_TEXT", delegate { return new dlgUploader(mDebugMode, cmbComPort.Text, this); });
            AddButton("SMART_TESTER_TEXT", delegate { return new dlgSmartTester(mDebugMode, cmbComPort.Text, this); });

            Controls.AddRange(new Control[] { lblComPort, cmbComPort, pnlButtons });
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);
        }

        /// <summary>
        /// An editable list of the serial ports of this machine (COMn on Windows, /dev/tty* on
        /// Linux); any other path may be typed.
        /// </summary>
        internal static ComboBox CreateComPortComboBox(string pComPort)
        {
            ComboBox lComboBox = new ComboBox();
            lComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            lComboBox.Items.AddRange(SerialPort.GetPortNames());
            // Text is set after the items so that a saved port missing from this machine's list
            // still appears; an empty setting leaves the box empty.
            lComboBox.Text = pComPort;
            return lComboBox;
        }

        private void AddButton(string pTextKey, Func<Form> pCreateApplication)
        {
            Button lButton = new Button();
            lButton.Text = clLanguageManager.GetInstance().GetString(pTextKey);
            lButton.Size = new Size(195, 45);
            // Each click makes a new window and shows it modeless.
            lButton.Click += delegate { pCreateApplication().Show(); };
            pnlButtons.Controls.Add(lButton);
        }

        public void DisableControls()
        {
            // Disabling the panel also disables every button inside it, since a child control is
            // disabled while its parent is.
            cmbComPort.Enabled = pnlButtons.Enabled = false;
        }

        public void Cleanup()
        {
            // Only turns the controls back on; the settings and the shared managers are left as
            // they are.
            cmbComPort.Enabled = pnlButtons.Enabled = true;
        }
        #endregion
    }
}
