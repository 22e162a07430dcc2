/*
 * Modal dialog that edits the four text fields of one well record; the well list uses it both to
 * add and to edit records. Given a record, it fills the text boxes from it; given null, it creates
 * a new record and shows "Unknown" in every box. Only the OK button copies the boxes back into the
 * record, after which the caller reads Record; Cancel leaves the record untouched.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TordaVik.Managers;
using MetroTrack.Data;
using MetroTrack.Interfaces;

namespace MetroTrack.View.Maintenance
{
    public partial class dlgEditwellRecordElement : Form
    {
        #region Fields
        /// <summary>
        /// Either the caller's own record or a new one; it is not null after construction.
        /// </summary>
        clWellRecord _record;
        IModelMaintenance _maintenanceModel;
        #endregion

        #region Properties
        /// <summary>
        /// When editing, this is the same instance that was passed to the constructor, so callers
        /// see OK's changes on their own object.
        /// </summary>
        public clWellRecord Record
        {
            get { return _record; }
        }
        #endregion

        #region Constructors
        public dlgEditwellRecordElement( clWellRecord pElementToEdit, IModelMaintenance pMaintenanceModel)
        {
            _maintenanceModel = pMaintenanceModel;
            InitializeComponent();
            SetupGraphics();
            SetStrings();
            // The controls exist once InitializeComponent has run, and filling them here replaces
            // the designer's default text.
            if (pElementToEdit != null)
            {
                _record = pElementToEdit;
                UpdateControlsFromRecord(_record);
            }
            else
            {
                _record = new clWellRecord();
                // Defaults go only into the text boxes; the new record's fields stay as its
                // constructor left them until OK is pressed.
                SetDefaultValues();
            }
        }
        #endregion

        #region Methods
        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel2 ;
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void SetStrings()
        {
            lblWellNameText.Text = clLanguageManager.GetInstance().GetString("WELL_NAME_TEXT");
            lblIDText.Text = clLanguageManager.GetInstance().GetString("WELL_ID_TEXT");
            lblFieldText.Text = clLanguageManager.GetInstance().GetString("WELL_FIELD_TEXT");
            lblReservoirText.Text = clLanguageManager.GetInstance().GetString("WELL_RESERVOIR_TEXT");
            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            this.Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_WELL_TEXT");
        }

        private void UpdateControlsFromRecord( clWellRecord pRecord)
        {
            try
            {
                txtboxWellNameValue.Text = pRecord.Name;
                txtboxIDValue.Text = pRecord.ID;
                txtboxFieldValue.Text = pRecord.Field;
                txtboxReservoirValue.Text = pRecord.Reservoir;
            }
            catch (Exception)
            {
            }
        }

        private void CreateRecordFromControls()
        {
            try
            {
                _record.Name = txtboxWellNameValue.Text;
                _record.ID = txtboxIDValue.Text;
                _record.Field = txtboxFieldValue.Text;
                _record.Reservoir = txtboxReservoirValue.Text;
            }
            catch (Exception)
            {
            }
        }

        private void SetDefaultValues()
        {
            txtboxIDValue.Text = "Unknown";
            txtboxWellNameValue.Text = "Unknown";
            txtboxFieldValue.Text = "Unknown";
            txtboxReservoirValue.Text = "Unknown";
        }
        #endregion

        #region events

        /// <summary>
        /// btnOK has DialogResult.OK, so the form closes with OK after this handler has written the
        /// boxes into _record.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CreateRecordFromControls();
        }

        #endregion
    }
}
