/*
 * Shows a read-only dialog with how many records of each kind the data access layer returns:
 * tools, jobs, customers, wells and operators. The counts are fetched once, inside the
 * constructor, after the designer controls exist and are styled. The numbers are therefore a
 * snapshot taken when the dialog is built, and the OK button closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using TordaVik.Utils;
using MetroTrack.Interfaces;
using MetroTrack.DAL;
using TordaVik.Managers;

namespace MetroTrack.View.Maintenance
{
    public partial class dlgViewDatabasesStats : Form
    {
        /// <summary>
        /// Held as IModel but used through IModelMaintenance, because UpdateControlsFromObject
        /// reaches the data access layer only through that cast.
        /// </summary>
        IModel _model;

        public dlgViewDatabasesStats(IModel pModel)
        {
            _model = pModel;
            
            InitializeComponent();

            SetupGraphics();

            // Must follow InitializeComponent, since it writes into the value labels that method
            // creates.
            UpdateControlsFromObject();
        }

        private void SetupGraphics()
        {
            this.BackColor = clAppearance.BackColorLevel2;

            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearance.BackColorLevel2, clAppearance.BackColorLevel2, clAppearance.BackColorLevel3, clAppearance.TitleColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clGraphicalSettings.GetInstance().FontTextSmall);
            
            btnOK.BackColor = clAppearance.BUTTON_COLOR;
        }

        private void UpdateControlsFromObject()
        {
            try
            {
                // If the model does not implement IModelMaintenance, the as-cast yields null and
                // this call throws, which the catch below turns into a trace message.
                clDataAccessLayer mDataAccessLayer = (_model as IModelMaintenance).GetAccessLayerObject();
                 
                // Each label shows the Count of whatever RequestData returns for that filter, so
                // an exception stops the sequence: labels set before it keep their numbers and the
                // rest stay blank.
                lblNumberOfToolRecordsValue.Text = mDataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(true)).Count.ToString();
                lblNumberOfJobRecordsValue.Text = mDataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetAllRecords()).Count.ToString();
                lblNumberOfCustomerRecordsValue.Text = mDataAccessLayer.RequestData(clCustomerFilterFactory.GetInstance().GetFilterAll()).Count.ToString();
                lblNumberOfWellRecordsValue.Text = mDataAccessLayer.RequestData(clWellFilterFactory.GetInstance().GetFilterAll()).Count.ToString();
                lblNumberOfOperatorRecordsValue.Text = mDataAccessLayer.RequestData(clOperatorFilterFactory.GetInstance().GetFilterAll()).Count.ToString();
            }
            catch (Exception)
            {
                // The exception is neither rethrown nor shown, so the dialog still opens and only
                // the trace records the failure.
                clExtendedTrace.GetInstance().TraceMessage("Error displaying database stats", EXTENDED_TRACE_LEVEL.DATA_EXCEPTION_LEVEL);
            }
        }
    }
}
