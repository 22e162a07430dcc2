namespace MetroTrack.Controler
{
    using System;
    using System.Collections;
    using System.IO;

    using MetroTrack.Config;
    using MetroTrack.Data;
    using MetroTrack.Data.MetrowinBlocks;
    using MetroTrack.Interfaces;
    using MetroTrack.Model;
    using MetroTrack.Reports;
    using MetroTrack.View.Maintenance;

    using TordaVik.Debugger;
    using TordaVik.GaugeStructure;
    using TordaVik.Managers;
    using TordaVik.Utils;

    using MetroTrack.View;
    using System.Collections.Generic;

    /// <summary>
    /// Handles view requests by opening report and configuration dialogs, changing the status of
    /// the selected gauge, and decoding records and settings sent as binary data.
    /// </summary>
    internal class clControler : IControler
    {
        #region Variables
        /// <summary>
        /// If the interface Imodel on the model with which this view is associated.
        /// </summary>
        private IModel mModel;
        /// <summary>
        /// Provides access to the report data
        /// </summary>
        private IReportDataManager mReportDataManager;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor that initializes the reference of the model and the report data manager.
        /// </summary>
        /// <param name="pModel">Model interface</param>
        /// <param name="pReportDataManager">Report data interface</param>
        public clControler(IModel pModel, IReportDataManager pReportDataManager)
        {
            mModel = pModel;
            mReportDataManager = pReportDataManager;
        }

        #region IControler Members

        /// <summary>
        /// Function called to get a specific kind of report
        /// </summary>
        public void GetReport(REPORT_TYPE pReportType)
        {
            // Each report type uses its own column set from the report configuration. The
            // gauges-history report reuses the single-gauge history columns. The two booleans
            // passed to dlgReport differ per type. Unknown types do nothing.
            switch (pReportType)
            {
                case REPORT_TYPE.REPORT_TYPE_GAUGES_STATUS:
                    {
                        clAbstractReport mGaugeStatusReport = new clReportGaugeStatus(clConfig.GetInstance().ReportConfig.GaugeStatusReportColumns, mModel, mReportDataManager);
                        dlgReport mReportWindow = new dlgReport(mGaugeStatusReport, mModel, false, false);
                        mReportWindow.ShowDialog();
                    }
                    break;
                case REPORT_TYPE.REPORT_TYPE_THIS_GAUGE_HISTORY:
                    {
                        clAbstractReport mGaugeHistoryReport = new clReportGaugeHistory(clConfig.GetInstance().ReportConfig.GaugeHistoryReportColumns, mModel, mReportDataManager);
                        dlgReport mReportWindow = new dlgReport(mGaugeHistoryReport, mModel, false, false);
                        mReportWindow.ShowDialog();
                    }
                    break;
                case REPORT_TYPE.REPORT_TYPE_GAUGES_HISTORY:
                    {
                        clAbstractReport mGaugesHistoryReport = new clReportGaugesHistory(clConfig.GetInstance().ReportConfig.GaugeHistoryReportColumns, mModel, mReportDataManager);
                        dlgReport mReportWindow = new dlgReport(mGaugesHistoryReport, mModel, true, true);
                        mReportWindow.ShowDialog();
                    }
                    break;
                case REPORT_TYPE.REPORT_TYPE_CUSTOMER_HISTORY:
                    {
                        clAbstractReport mCustomerHistoryReport = new clReportCustomerHistory(clConfig.GetInstance().ReportConfig.CustomerHistoryReportColumns, mModel, mReportDataManager);
                        dlgReport mReportWindow = new dlgReport(mCustomerHistoryReport, mModel, true, false);
                        mReportWindow.ShowDialog();
                    }
                    break;
                case REPORT_TYPE.REPORT_TYPE_WELL_HISTORY:
                    {
                        clAbstractReport mWellHistoryReport = new clReportWellHistory(clConfig.GetInstance().ReportConfig.WellHistoryReportColumns, mModel, mReportDataManager);
                        dlgReport mReportWindow = new dlgReport(mWellHistoryReport, mModel, true, false);
                        mReportWindow.ShowDialog();
                    }
                    break;
                case REPORT_TYPE.REPORT_TYPE_JOB_HISTORY:
                    {
                        clAbstractReport mJobHistoryReport = new clReportJobHistory(clConfig.GetInstance().ReportConfig.JobHistoryReportColumns, mModel, mReportDataManager);
                        dlgReport mReportWindow = new dlgReport(mJobHistoryReport, mModel, true, false);
                        mReportWindow.ShowDialog();
                    }
                    break;
                case REPORT_TYPE.REPORT_TYPE_BATTERY:
                    {
                        clAbstractReport mBatteryHistoryReport = new clReportBattery(clConfig.GetInstance().ReportConfig.BatteryHistoryReportColumns, mModel, mReportDataManager);
                        dlgReport mReportWindow = new dlgReport(mBatteryHistoryReport, mModel, false, false);
                        mReportWindow.ShowDialog();
                    }
                    break;
            }
        }

        /// <summary>
        /// Function called to save the data of the tool database
        /// </summary>
        public void SaveData()
        {
            mModel.SaveDataBase();
        }

        /// <summary>
        /// Function that export the selected database.
        /// We are not backing up the file format since there will be no sense for us to import the bacup from file and not this one.
        /// </summary>
        /// <param name="pExportFolderPath">Folder path to export the databases</param>
        public bool ExportDatabase(string pExportFolderPath, ArrayList pDatabasesID)
        {
            // Adds a timestamped subfolder so each export lands in a separate place. For example,
            // 3 March 2024 at 14:05:09 gives "03_03_24_14_05_09".
            pExportFolderPath = Path.Combine(pExportFolderPath, DateTime.Now.ToString("MM_dd_yy_HH_mm_ss"));

            // An empty selection reports success without touching the model or the disk.
            if (pDatabasesID.Count > 0)
                return mModel.ExportDatabase(pExportFolderPath, pDatabasesID);

            return true;
        }

        /// <summary>
        /// Function used to import a metrotrack serialized mdb database
        /// </summary>
        /// <param name="pListOfPathToImport">List of path containing the name of all the files to import.</param>
        /// <returns>True if the database as been imported correctly, otherwise false</returns>
        public bool ImportDatabase(string[] pListOfPathToImport)
        {
            // A null or empty list counts as success, and nothing is imported.
            if ((pListOfPathToImport != null) && (pListOfPathToImport.Length != 0))
                return mModel.ImportData(pListOfPathToImport);

            return true;
        }

        /// <summary>
        /// Function that will request the model to add a job record to the database.
        /// </summary>
        /// <param name="pElement">Element to add to the database.</param>
        /// <returns>Truie if the record could be added, otherwise false</returns>
        public bool AddElement(clJobRecord pElement)
        {
            return mModel.AddElement(pElement);
        }

        /// <summary>
        /// Function used to display a configuration window.
        /// </summary>
        /// <param name="pWindow">Window to display</param>
        public void DisplayConfigurationWindow(CONFIGURATION_WINDOW pWindow)
        {
            switch (pWindow)
            {
                case CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_SYSTEM:
                    {
                        dlgSystemConfig mConfigWindow = new dlgSystemConfig();
                        mConfigWindow.ShowDialog();
                        break;
                    }

                case CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_REPORT:
                    {
                        dlgReportSetup mConfigWindow = new dlgReportSetup();
                        mConfigWindow.ShowDialog();
                        break;
                    }

                case CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_UNITS:
                    {
                        dlgConfigUnits mConfigWindow = new dlgConfigUnits();
                        mConfigWindow.ShowDialog();
                        break;
                    }

                case CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_CUSTOM_REPORTS:
                    {
                        dlgEditCustomFields mConfigWindow = new dlgEditCustomFields();
                        mConfigWindow.ShowDialog();
                        break;
                    }

                case CONFIGURATION_WINDOW.CONFIGURATION_WINDOW_MAIN_COLUMNS:
                    {
                        dlgSelectMainViewColumns mConfigWindow = new dlgSelectMainViewColumns();
                        mConfigWindow.ShowDialog();
                        break;
                    }
            }
        }

        /// <summary>
        /// Function that will request the model to update a Tool database element.
        /// </summary>
        /// <param name="pElement">Tool record element</param>
        /// <returns>True if the element's could be updated.</returns>
        public bool UpdateElement(clToolRecord pElement)
        {
            return mModel.UpdateElement(pElement);
        }

        /// <summary>
        /// Function that will request the model to update a job record from the database.
        /// </summary>
        /// <param name="pElement">Element to update from the database.</param>
        /// <returns>True if the record could be updated, otherwise false</returns>
        public bool UpdateElement(clJobRecord pElement)
        {
            return mModel.UpdateElement(pElement);
        }

        /// <summary>
        /// Function that will model to add a a new config setting.
        /// </summary>
        /// <param name="pData">Data containing the settings to add</param>
        /// <returns>True if the element was added, otherwise false.</returns>
        public bool AddConfigFromMetrowin(byte[] pData)
        {
            /// Instantiate the required class
            MemoryStream mDataStream = new MemoryStream(pData);
            BinaryReader mBinaryReader = new BinaryReader(mDataStream);
            mBinaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

            /// Validate the type of configutation
            try
            {
                // The first byte selects the configuration type. Enum.Parse on its decimal text
                // also accepts values with no named member. Such values match no case and the
                // method returns true with nothing read.
                switch (((CONFIGURATION_TYPE)(Enum.Parse(typeof(CONFIGURATION_TYPE), mBinaryReader.ReadByte().ToString(), false))))
                {
                    case CONFIGURATION_TYPE.CONFIGURATION_TYPE_UNITS:
                        {
                            /// Instantiate to class to sert the value
                            clConfigBlock mConfigRecord = new clConfigBlock();

                            /// Read the config block
                            if (mConfigRecord.Read(mBinaryReader) == false)
                            {
                                /// We had an error decoding the serialized config data
                                clExtendedTrace.GetInstance().TraceMessage("Error decoding the config record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                                return false;
                            }

                            /// If a pressure unit was selected get this value, transform it and update the config
                            clUnitRecord mUnit = mConfigRecord.GetUnitFromMainUnit(teMainUnit.U_PRESSURE);
                            // Each unit family is updated only when the block carries a unit for
                            // it. Absent families keep their current setting.
                            if (mUnit != null)
                                clConfig.GetInstance().SetPressureUnits(mUnit);

                            /// If a temperature unit was selected get this value, transform it and update the config
                            mUnit = mConfigRecord.GetUnitFromMainUnit(teMainUnit.U_TEMPERATURE);
                            if (mUnit != null)
                                clConfig.GetInstance().SetTemperatureUnits(mUnit);

                            /// If a length unit was selected get this value, transform it and update the config
                            mUnit = mConfigRecord.GetUnitFromMainUnit(teMainUnit.U_DEPTH);
                            if (mUnit != null)
                                clConfig.GetInstance().SetLengthUnits(mUnit);

                            /// Save settings permanently
                            clConfig.GetInstance().Save();
                        } break;

                    case CONFIGURATION_TYPE.CONFIGURATION_TYPE_WELLS:
                        {
                            /// Validate how many wells records are contained in the serialized data
                            int mNumberOfRecords = mBinaryReader.ReadInt32();
                            
                            List<clWellRecord> mWellRecordsList = new List<clWellRecord>();

                            for(int i = 0 ; i < mNumberOfRecords ; i++)
                            {
                                /// Read the data for each record
                                clWellBlock mWellBlock = new clWellBlock();
                                if (mWellBlock.Read(mBinaryReader) == false)
                                {
                                    /// We had an error decoding the serialized config data
                                    clExtendedTrace.GetInstance().TraceMessage("Error decoding the well record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                                    // One bad block rejects the whole message. The model is not
                                    // updated with the wells decoded before it.
                                    return false;
                                }

                                /// Refurbish the list of wells based on the new data provided
                                clWellRecord mWellRecord = mWellBlock.ToWellRecord();
                                mWellRecordsList.Add(mWellRecord);
                            }

                            /// Update the model
                            this.mModel.UpdateWellsFromMetrowin(mWellRecordsList);
                        } break;
                }
            }
            catch(Exception e)
            {
                // Reading past the end of the data lands here, as do parse failures, and the
                // result is false.
                clExtendedTrace.GetInstance().TraceMessage("Exception during stream decoding : " + e.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Function that will model to add a new tool with the specified test.
        /// </summary>
        /// <param name="pData">Data containing the tool record element to add.</param>
        /// <returns>True if the element was added, otherwise false.</returns>
        public bool AddNewRecordFromMetrowin(byte[] pData)
        {
            MemoryStream mDataStream;
            BinaryReader mBinaryReader;
            clToolRecord mToolRecord = null;
            clJobRecord mJobRecord = null;

            try
            {
                /// Instantiate the required class
                mDataStream = new MemoryStream(pData);
                mBinaryReader = new BinaryReader(mDataStream);
                mBinaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

                /// Decode the tool record from the stream
                clToolRecordBlock mToolRecordBlock = new clToolRecordBlock();
                if (mToolRecordBlock.Read(mBinaryReader) == false)
                {
                    /// We had an error decoding the serialized gauge data
                    clExtendedTrace.GetInstance().TraceMessage("Error decoding the tool record", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                    return false;
                }

                /// Assign the tool record from the block
                mToolRecord = mToolRecordBlock.ToToolRecord();
                // Trace level is error. The message is written at the error level even though this
                // is normal progress.
                clExtendedTrace.GetInstance().TraceMessage("Tool record received. SN : " + mToolRecord.SerialNumber.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);

                /// Decode the job record from the stream
                clJobRecordBlock mJobRecordBlock = new clJobRecordBlock();
                // Reads from where the tool block stopped, so the two blocks must stay in this
                // order.
                if (mJobRecordBlock.Read(mBinaryReader) == false)
                {
                    /// We had an error decoding the serialized job data
                    clExtendedTrace.GetInstance().TraceMessage("Error decoding the job record ", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                    return false;
                }

                /// Assign the job record from the block
                mJobRecord = mJobRecordBlock.ToJobRecord();
                clExtendedTrace.GetInstance().TraceMessage("Job record received. IDR : " + mJobRecord.Idr, EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
            }
            catch(Exception e)
            {
                clExtendedTrace.GetInstance().TraceMessage("Exception during stream decoding : " + e.ToString(), EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_ERROR);
                return false;
            }

            /// Send the record to the model
            clRecord mRecord = new clRecord();
            mRecord.ToolRecord = mToolRecord;
            mRecord.JobRecord = mJobRecord;

            // The pair is handed over as one record, so the tool and its job are added together.
            return this.mModel.AddNewRecordFromMetrowin(mRecord);
        }

        /// <summary>
        /// Function used to edit the currently selected gauge.
        /// </summary>
        /// <returns>True if the gauge has been edited OK, otherwise false.</returns>
        public bool EditCurrentGaugeSelection()
        {
            bool mResult = true;

            // Editing works only for a single selected gauge. With none or several selected,
            // nothing happens and the result is true.
            if (mModel.GetCurrentGaugeSelection().Count == 1)
            {
                dlgEditToolRecordElement mEditGaugeWindow = new dlgEditToolRecordElement(mModel.GetCurrentGaugeSelection()[0],
                                                                                        mModel.GetAvailableSerialNumbers(clDebugger.GetInstance().IsDevelopperMode), true, clDebugger.GetInstance().IsDevelopperMode);
                if (mEditGaugeWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!UpdateElement(mEditGaugeWindow.Record))
                        mResult = false;
                }
            }
            return mResult;
        }

        /// <summary>
        /// Function used to delete the currently selected gauge.
        /// </summary>
        /// <returns>True if the gauge has been deleted OK, otherwise false.</returns>
        public bool DeleteCurrentGaugeSelection()
        {
            bool mResult = true;

            // Deleting marks the gauge's status rather than removing it. It needs exactly one
            // selected gauge and the user's confirmation. Otherwise the result is true.
            if (mModel.GetCurrentGaugeSelection().Count == 1)
            {
                /// Display a real delete confirmation.
                dlgDeleteGauge mDeleteGaugeWindow = new dlgDeleteGauge();
                if (mDeleteGaugeWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    /// Perform the delete operation. Update the tool notebook and also change the status and sub date.
                    clToolRecord mToolRecord = mModel.GetCurrentGaugeSelection()[0];
                    mToolRecord.GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_DELETED;
                    mToolRecord.GaugeDeleteCause = mDeleteGaugeWindow.DeleteCause;
                    mToolRecord.GaugeDeleteOtherReason = mDeleteGaugeWindow.OtherText;

                    if (!UpdateElement(mToolRecord))
                        mResult = false;
                }
            }
            return mResult;
        }

        /// <summary>
        /// Function used to send the currently selected gauge.
        /// </summary>
        /// <returns>True if the gauge has been sent OK, otherwise false.</returns>
        public bool SendCurrentGaugeSelection()
        {
            bool mResult = true;
            // Maintenance gauges go straight back to standby with an added comment. Any other
            // gauge goes through the status dialog, which gathers the new well and customer data.
            if (mModel.IsCurrentGaugeSelectedInMaintenance())
            {
                /// Moving from maintenance to standby. Make this change directly
                if (mModel.GetCurrentGaugeSelection().Count == 1)
                {
                    clToolRecord mToolRecord = mModel.GetCurrentGaugeSelection()[0];
                    mToolRecord.GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_STAND_BY;
                    mToolRecord.Comments.AddComment(clLanguageManager.GetInstance().GetString("GAUGE_RETURNED_FROM_MAINTENANCE_TEXT") + ".");

                    if (!UpdateElement(mToolRecord))
                        mResult = false;
                }
            }
            else
            {
                if (mModel.GetCurrentGaugeSelection().Count == 1)
                {
                    /// We need to fill up a new well record and a new customer record to make this work. Display the window that can acquire this information.
                    dlgChangeStatus mChangeStatusDialog = new dlgChangeStatus(this.mModel);
                    if (mChangeStatusDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (!UpdateElement(mChangeStatusDialog.ToolRecord))
                        {
                            mResult = false;
                        }
                        else
                        {
                            /// If the operation is to send to job, then a job record needs to be added
                            if ((mChangeStatusDialog.ToolRecord.GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_ON_JOB) && (mChangeStatusDialog.JobRecord != null))
                            {
                                if (!AddElement(mChangeStatusDialog.JobRecord))
                                    mResult = false;
                            }
                        }
                    }
                }
            }

            return mResult;
        }

        /// <summary>
        /// Function used to revive the currently selected gauge.
        /// </summary>
        /// <returns>True if the gauge has been revived OK, otherwise false.</returns>
        public bool ReviveCurrentSelection()
        {
            bool mResult = true;
            // Reviving needs a deleted gauge and exactly one selection. It resets the status to
            // standby and the delete cause to none, and adds a comment.
            if (mModel.IsCurrentGaugeSelectedDeleted())
            {
                if (mModel.GetCurrentGaugeSelection().Count == 1)
                {
                    clToolRecord mToolRecord = mModel.GetCurrentGaugeSelection()[0];
                    mToolRecord.GaugeStatus = GAUGE_STATUS.GAUGE_STATUS_STAND_BY;
                    // The free-text delete reason is not cleared here, only the cause.
                    mToolRecord.GaugeDeleteCause = GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE;
                    mToolRecord.Comments.AddComment(clLanguageManager.GetInstance().GetString("GAUGE_REVIVED_TEXT") + ".");

                    if (!UpdateElement(mToolRecord))
                        mResult = false;
                }
            }
            return mResult;
        }

        /// <summary>
        /// Function used to edit the currently selected job.
        /// </summary>
        public void EditJobRecord(clJobRecord pJobRecord, bool pNewItem)
        {
            // The cast assumes the model also implements IModelMaintenance. Otherwise it throws
            // InvalidCastException.
            dlgEditJobRecordElement mEditJobRecordWindow = new dlgEditJobRecordElement(pJobRecord, (IModelMaintenance)mModel, clDebugger.GetInstance().IsDevelopperMode);
            if (mEditJobRecordWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The dialog edits the given record in place, or fills a new one when given null.
                // That record is then added or updated according to the caller's flag, and the
                // model's return value is not checked.
                if (pNewItem)
                    mModel.AddElement(mEditJobRecordWindow.Record);
                else
                    mModel.UpdateElement(mEditJobRecordWindow.Record);
            }
        }

        /// <summary>
        /// Function used to delelte a job from the model.
        /// </summary>
        /// <param name="pJobIDR">Job IDR to be removed.</param>
        public void DeleteJob(string pJobIDR)
        {
            clMessageBox mDeleteConfirm = new clMessageBox(clLanguageManager.GetInstance().GetString("WARNING_TEXT"),
                                                            clLanguageManager.GetInstance().GetString("REMOVE_JOB_CONFIRMATION_1_TEXT"), System.Windows.Forms.MessageBoxButtons.YesNo);
            // Two confirmations are shown. The job is deleted only after Yes on the first and No
            // on the second.
            if (mDeleteConfirm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                mDeleteConfirm = new clMessageBox(clLanguageManager.GetInstance().GetString("WARNING_TEXT"),
                                                    clLanguageManager.GetInstance().GetString("REMOVE_JOB_CONFIRMATION_2_TEXT"), System.Windows.Forms.MessageBoxButtons.YesNo);
                if (mDeleteConfirm.ShowDialog() == System.Windows.Forms.DialogResult.No)
                {
                    if (mModel.DeleteJob(pJobIDR) == false)
                        clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1006"));
                }
            }
        }
        #endregion
        #endregion
    }
}
