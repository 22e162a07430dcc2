/*
 * Edits one customer record's name, country, state and province in four text boxes. When given a
 * record, it loads that record's values into the boxes. When given null, it creates a new record
 * and fills every box with "Unknown". Clicking OK copies the boxes back into the record before the
 * dialog closes with OK, and the caller then reads the result from Record.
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
    public partial class dlgEditcustomerRecordElement : Form
    {
        /// <summary>
        /// Either the record passed in or a newly created one. Its fields are written only when OK
        /// is clicked.
        /// </summary>
        private clCustomerRecord _record;
        private IModelMaintenance _maintenanceModel;

        /// <summary>
        /// Meant to be read after ShowDialog returns OK. After Cancel, a new record still has
        /// whatever values its constructor gave it.
        /// </summary>
        public clCustomerRecord Record
        {
            get { return _record; }
        }

        public dlgEditcustomerRecordElement(clCustomerRecord pElementToEdit, IModelMaintenance pMaintenanceModel)
        {
            _maintenanceModel = pMaintenanceModel;

            // InitializeComponent must run first, because the setup methods use the controls it
            // creates.
            InitializeComponent();
            SetupGraphics();
            SetStrings();

            if (pElementToEdit != null)
            {
                _record = pElementToEdit;
                UpdateControlsFromRecord(_record);
            }
            else
            {
                _record = new clCustomerRecord();
                SetDefaultValues();
            }
        }

        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel2;

            TordaVik.Managers.clGraphicalSettings.GetInstance().
                    ApplyColors(this.Controls,
                                clAppearance.BackColorLevel2,
                                clAppearance.BackColorLevel2,
                                clAppearance.BackColorLevel3,
                                clAppearance.TitleColor);

            TordaVik.Managers.clGraphicalSettings.GetInstance().
                    ApplyFont(this.Controls, TordaVik.Managers.clGraphicalSettings.GetInstance().FontTextSmall);

            btnOK.BackColor = clAppearance.BUTTON_COLOR;
            btnCancel.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void SetStrings()
        {
            lblCustomerNameText.Text = clLanguageManager.GetInstance().GetString("CUSTOMER_NAME_TEXT");
            lblCountryText.Text = clLanguageManager.GetInstance().GetString("CUSTOMER_COUNTRY_TEXT");
            lblStateText.Text = clLanguageManager.GetInstance().GetString("CUSTOMER_STATE_TEXT");
            lblProvinceText.Text = clLanguageManager.GetInstance().GetString("CUSTOMER_PROVINCE_TEXT");

            btnOK.Text = clLanguageManager.GetInstance().GetString("OK_TEXT");
            btnCancel.Text = clLanguageManager.GetInstance().GetString("CANCEL_TEXT");
            Text = clLanguageManager.GetInstance().GetString("DLG_EDIT_CUSTOMER_TEXT");
        }

        #region RecordUpdates

        /// <summary>
        /// Any exception is swallowed, so the fields assigned before the failure keep their new
        /// text and the rest keep their defaults.
        /// </summary>
        private void UpdateControlsFromRecord(clCustomerRecord pRecord)
        {
           
            try
            {
                txtboxCustomerNameValue.Text = pRecord.Name;              
                txtboxCountryValue.Text = pRecord.Country;
                txtboxStateValue.Text = pRecord.State;
                txtboxProvinceValue.Text = pRecord.Province;
               
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// As above, any exception is swallowed. The record may be only partly updated, and the
        /// dialog still closes with OK.
        /// </summary>
        private void CreateRecordFromControls()
        {
            try
            {
                _record.Name = txtboxCustomerNameValue.Text; 
                _record.Country = txtboxCountryValue.Text;
                _record.State = txtboxStateValue.Text;
                _record.Province = txtboxProvinceValue.Text;
                
            }
            catch (Exception)
            {
            }
        }

        private void SetDefaultValues()
        {
            txtboxCountryValue.Text = "Unknown";
            txtboxCustomerNameValue.Text = "Unknown";
            
            txtboxStateValue.Text = "Unknown";
            txtboxProvinceValue.Text = "Unknown";
            
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// btnOK's DialogResult is OK, so this copy runs before ShowDialog returns. The caller
        /// therefore sees the edited values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CreateRecordFromControls();
        }

        #endregion
    }
}
