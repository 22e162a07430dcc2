/*
 * Lets the user pick a firmware file, a serial port and a baud rate, then leaves loading and
 * uploading to a clUploadModel created for this window. The window registers as an observer of the
 * model, and ModelStateChanged redraws the file label, the state text and which buttons are
 * enabled from the model's state. Beyond its controls the window keeps no state of its own, and it
 * unregisters from the model when it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MetroToolBox.MainApplication;
using TordaVik.Managers;

namespace MetroToolBox.UploaderApplication
{
    /// <summary>
    /// Uploads a firmware file (Intel HEX, or S67 for the OMAP of DAD and MUM tools) to a tool
    /// through a serial port, and shows the state of the upload model.
    /// </summary>
    public class dlgUploader : dlgChild, IUploadModelObserver
    {
        #region Attributes
        /// <summary>
        /// The constructor preselects "115200", so that entry must stay in this list.
        /// </summary>
        private static readonly string[] BAUD_RATES = { "1200", "9600", "19200", "115200" };

        /// <summary>
        /// The window only reads this model's state and file; all changes go through LoadFile and
        /// UploadFile.
        /// </summary>
        private readonly clUploadModel mModel;
        private Label lblFile;
        private Label lblState;
        private ComboBox cmbComPort;
        private ComboBox cmbBaudRate;
        private Button btnSelectFile;
        private Button btnStart;
        private Button btnExit;
        #endregion

        #region Methods
        public dlgUploader(uint pDebugMode, string pComPort, IMainForm pReference)
            : base(pReference)
        {
            mModel = new clUploadModel(pDebugMode);
            Text = clLanguageManager.GetInstance().GetString("UPLOADER_TEXT");
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 200);

            btnSelectFile = new Button();
            btnSelectFile.Text = clLanguageManager.GetInstance().GetString("UPLOADER_SELECT_FILE_TEXT");
            btnSelectFile.SetBounds(10, 10, 130, 30);
            btnSelectFile.Click += btnSelectFile_Click;
            lblFile = new Label();
            lblFile.SetBounds(150, 10, 260, 30);
            Label lLblComPort = new Label();
            lLblComPort.Text = clLanguageManager.GetInstance().GetString("UPLOADER_COM_PORT_TEXT");
            lLblComPort.SetBounds(10, 55, 130, 20);
            cmbComPort = dlgMetroToolBox.CreateComPortComboBox(pComPort);
            cmbComPort.SetBounds(150, 52, 260, 21);
            Label lLblBaudRate = new Label();
            lLblBaudRate.Text = clLanguageManager.GetInstance().GetString("UPLOADER_BAUD_RATE_TEXT");
            lLblBaudRate.SetBounds(10, 85, 130, 20);
            cmbBaudRate = new ComboBox();
            cmbBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBaudRate.Items.AddRange(BAUD_RATES);
            cmbBaudRate.SelectedItem = "115200";
            cmbBaudRate.SetBounds(150, 82, 260, 21);
            lblState = new Label();
            lblState.SetBounds(10, 120, 400, 20);
            btnStart = new Button();
            btnStart.Text = clLanguageManager.GetInstance().GetString("UPLOADER_START_TEXT");
            btnStart.SetBounds(200, 155, 100, 30);
            // The port text and baud string are read at the moment of the click. ModelStateChanged
            // enables this button only in MODEL_STATE_DATA_LOADED.
            btnStart.Click += delegate { mModel.UploadFile(cmbComPort.Text, (string)cmbBaudRate.SelectedItem); };
            btnExit = new Button();
            btnExit.Text = clLanguageManager.GetInstance().GetString("BTN_EXIT_TEXT");
            btnExit.SetBounds(310, 155, 100, 30);
            btnExit.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { btnSelectFile, lblFile, lLblComPort, cmbComPort, lLblBaudRate, cmbBaudRate, lblState, btnStart, btnExit });
            BackColor = clGraphicalSettings.GetInstance().BackColor;
            clGraphicalSettings.GetInstance().ApplyColors(Controls);
            clGraphicalSettings.GetInstance().ApplyFont(Controls, clGraphicalSettings.GetInstance().FontText);

            // Registered only after every control exists, because ModelStateChanged writes to
            // them; the FormClosed handler unregisters so the model stops calling a closed form.
            mModel.AddObserver(this);
            FormClosed += delegate { mModel.RemoveObserver(this); };
            // No notification has arrived yet, so this first call shows the model's starting
            // state.
            ModelStateChanged();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog lFileDialog = new OpenFileDialog();
            lFileDialog.Filter = "Firmware (*.hex;*.s67)|*.hex;*.HEX;*.s67;*.S67|All files (*.*)|*.*";
            // Cancelling the file dialog leaves the model's current file as it is.
            if (lFileDialog.ShowDialog() == DialogResult.OK)
                mModel.LoadFile(lFileDialog.FileName);
        }

        /// <summary>
        /// Shows the model's state and file; an upload can start only with a file loaded.
        /// </summary>
        public void ModelStateChanged()
        {
            // The model may notify from another thread; BeginInvoke reposts the call onto the UI
            // thread without waiting, and the method runs again there.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ModelStateChanged));
                return;
            }
            MODEL_STATE lState = mModel.GetModelState();
            lblFile.Text = mModel.GetCurrentlyLoadedFile();
            // The key is "UPLOADER_" plus the enum name, e.g. MODEL_STATE_RUNNING gives
            // "UPLOADER_MODEL_STATE_RUNNING", so each state needs a matching string.
            lblState.Text = clLanguageManager.GetInstance().GetString("UPLOADER_" + lState);
            btnStart.Enabled = (lState == MODEL_STATE.MODEL_STATE_DATA_LOADED);
            // While an upload runs, choosing another file and the Exit button are both disabled.
            btnSelectFile.Enabled = btnExit.Enabled = (lState != MODEL_STATE.MODEL_STATE_RUNNING);
        }
        #endregion
    }
}
