/*
 * Lets the user choose a serial port and start a clSmartTesterDataManager on it, then shows the
 * fields of the battery information it reports. The window registers as the manager's observer
 * before starting it; the manager calls NewBatteryInfo, which reads the manager's BatteryInfo. If
 * Start fails, the manager is dropped at once so that the user can try again. Closing the window
 * detaches it from the manager and calls CleanUp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MetroToolBox.MainApplication;
using TordaVik.Managers;

namespace MetroToolBox.SmartTesterApplication
{
    /// <summary>
    /// Shows the battery information the smart tester sends on a serial port; listening stops when
    /// the window closes.
    /// </summary>
    public class dlgSmartTester : dlgChild, IBatteryMessageObserver
    {
        #region Attributes
        private readonly uint mDebugMode;
        private clSmartTesterDataManager mDataManager;
        private ComboBox cmbComPort;
        private Button btnStart;
        private Button btnExit;
        private Label lblBatteryName;
        private Label lblStatus;
        private Label lblRemainingCapacity;
        private Label lblInitialCapacity;
        private Label lblSerialNumber;
        /// <summary>
        /// Top edge of the next row that AddRow places; each row adds 32 pixels.
        /// </summary>
        private int mTop;
        #endregion

        #region Methods
        public dlgSmartTester(uint pDebugMode, string pComPort, IMainForm pReference)
            : base(pReference)
        {
            mDebugMode = pDebugMode;
            Text = clLanguageManager.GetInstance().GetString("SMART_TESTER_TEXT");
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 250);

            // Six rows starting at 10 end at 192, above the buttons at 205.
            mTop = 10;
            cmbComPort = dlgMetroToolBox.CreateComPortComboBox(pComPort);
            AddRow("UPLOADER_COM_PORT_TEXT", cmbComPort);
            lblBatteryName = AddRow("BATTERY_TYPE_TEXT", new Label());
            lblStatus = AddRow("SMART_TESTER_STATUS_TEXT", new Label());
            lblRemainingCapacity = AddRow("SMART_TESTER_REMAINING_CAPACITY_TEXT", new Label());
            lblInitialCapacity = AddRow("SMART_TESTER_INITIAL_CAPACITY_TEXT", new Label());
            lblSerialNumber = AddRow("BATTERY_SN_TEXT", new Label());
            btnStart = new Button();
            btnStart.Text = clLanguageManager.GetInstance().GetString("UPLOADER_START_TEXT");
            btnStart.SetBounds(160, 205, 100, 30);
            btnStart.Click += btnStart_Click;
            btnExit = new Button();
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
            btnExit.SetBounds(270, 205, 100, 30);
            btnExit.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { btnStart, btnExit });
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);
        }

        private T AddRow<T>(string pTextKey, T pControl) where T : Control
        {
            Label lLabel = new Label();
            lLabel.Text = clLanguageManager.GetInstance().GetString(pTextKey);
            // The label sits 3 pixels lower than its control so that its text lines up with the
            // text in the box.
            lLabel.SetBounds(10, mTop + 3, 150, 20);
            pControl.SetBounds(160, mTop, 210, 22);
            Controls.Add(lLabel);
            Controls.Add(pControl);
            mTop += 32;
            // Returns the control with its own type, so the constructor can keep the labels as
            // fields.
            return pControl;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The manager gets the port text at click time, so editing the box before Start
            // changes the port used.
            mDataManager = new clSmartTesterDataManager(cmbComPort.Text, mDebugMode);
            mDataManager.AddObserver(this);
            // On success the port box and start button stay locked while the window is open; on
            // failure both stay enabled for another try.
            if (mDataManager.Start())
                btnStart.Enabled = cmbComPort.Enabled = false;
            else
            {
                mDataManager.RemoveObserver(this);
                mDataManager = null;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Null when the manager was never started or Start failed, and then there is nothing
            // to stop.
            if (mDataManager != null)
            {
                mDataManager.RemoveObserver(this);
                // RemoveObserver comes first, so this window is no longer listed when CleanUp
                // runs.
                mDataManager.CleanUp();
                mDataManager = null;
            }
        }

        /// <summary>
        /// Shows the battery information last received; called on this window's thread.
        /// </summary>
        public void NewBatteryInfo()
        {
            clBatteryInfo lInfo = mDataManager.BatteryInfo;
            lblBatteryName.Text = lInfo.BatteryName;
            // The name of the status enum value is used as the string key, so each BATTERY_STATUS
            // value needs a matching text in the string resources.
            lblStatus.Text = clLanguageManager.GetInstance().GetString(lInfo.Status.ToString());
            // Capacities are shown as raw numbers, with no unit or formatting.
            lblRemainingCapacity.Text = lInfo.RemainingCapacity.ToString();
            lblInitialCapacity.Text = lInfo.InitialCapacity.ToString();
            lblSerialNumber.Text = lInfo.SerialNumber;
        }
        #endregion
    }
}
