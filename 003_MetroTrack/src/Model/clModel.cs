/*
 * Manages the application's gauge and job data model on top of a data access layer. It answers
 * queries about gauges (tool records), jobs, wells, customers, operators and batteries, and keeps
 * the current gauge selection, job selection and search results that views read back. The public
 * UpdateElement, AddElement and RemoveRecord wrappers save the database and then notify registered
 * observers. Observers that are user controls are called on their own UI thread. Records queued
 * through the add-record manager are handled by AddNewRecordFromMetrowin_CallBack, which merges
 * tool and job records, resolves duplicate job identifiers through a persistent overwrite flag,
 * and recomputes the gauge's ETIRH. Advanced filtering matches record properties by name through
 * reflection and combines the resulting serial-number sets across filter categories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MetroTrack.Config;
using MetroTrack.Data;
using MetroTrack.DAL;
using MetroTrack.Data.Advanced_Search;
using MetroTrack.Interfaces;
using MetroTrack.Utils;
using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroTrack.Model
{
  /// <summary>
  /// Acts as the single model for the views and as a configuration observer. A database-path change
  /// swaps the underlying data access layer while existing observers stay registered.
  /// </summary>
  public class clModel : IModel, IModelSubject, IModelMaintenance, IConfigObserver
  {
    #region Private Properties
    /// <summary>
    /// Holds registered IModelObserver instances in insertion order. Duplicates are not rejected,
    /// so an observer added twice is notified twice.
    /// </summary>
    private ArrayList                 mIModelObservers;
    private clDataAccessLayer         _dataAccessLayer;
    /// <summary>
    /// Replaced by a new list on each successful selection and cleared in place only for a negative
    /// serial number. A reference obtained earlier from GetCurrentGaugeSelection can therefore go
    /// stale after a later selection.
    /// </summary>
    private List<clToolRecord>        _currentGaugeSelection;
    private List<clJobRecord>         _currentJobSelection;
    /// <summary>
    /// Result of the last plain search, either by string or by serial number. It is returned by
    /// GetCurrentSearchResult only while no advanced filter category is defined.
    /// </summary>
    private List<clToolRecord>        _currentSearchResult;
    /// <summary>
    /// Result of the last advanced-filter pass. It is also used as the narrowed record source in
    /// the property-value queries whenever it is non-empty and all records were not requested.
    /// </summary>
    private List<clToolRecord>        _currentFilteredSearchResult;
    private clAddRecordManager        _addRecordManager;
    private IMainView                 _mainView;
    /// <summary>
    /// Overwrite decision for job identifiers that already exist, shared across successive added
    /// records. It starts as NONE. Once the user answers YES_TO_ALL or NO_TO_ALL, that answer keeps
    /// applying without prompting until SetOverwriteFlag changes it.
    /// </summary>
    DIALOG_RESULT                     _overWrite;
    #endregion

    #region Ctors

    /// <summary>
    /// Builds the empty selections and the add-record manager first, then loads the database. A
    /// load failure is reported through the error manager with message key -1002 but does not abort
    /// construction. Start is called last, so the data layer and overwrite flag are already set
    /// when the manager begins running.
    /// </summary>
    public clModel(string pDatabasePath, IMainView pMainView)
    {
      _mainView                   = pMainView;
      mIModelObservers            = new ArrayList();
      _currentGaugeSelection      = new List<clToolRecord>();
      _currentJobSelection        = new List<clJobRecord>();
      _currentSearchResult        = new List<clToolRecord>();
      _currentFilteredSearchResult= new List<clToolRecord>();
      _addRecordManager           = new clAddRecordManager(this);
      _dataAccessLayer            = new clDataAccessLayer(pDatabasePath);
      if (!_dataAccessLayer.Load())
      {
        clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1002"));
      }
      _overWrite                  = DIALOG_RESULT.DIALOG_RESULT_NONE;
      _addRecordManager.Start();
    }
    #endregion

    #region CallBacks
    /// <summary>
    /// Persists the database and reports a failure through the error manager (key -1003) instead of
    /// throwing. It does not notify observers; SaveDataBase adds that step.
    /// </summary>
    private void SaveDatabases_callback()
    {
      if (!_dataAccessLayer.Save())
      {
        clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1003"));
      }
    }

    /// <summary>
    /// Recomputes ETIRH for every non-deleted gauge. The serial numbers come back as strings and
    /// are parsed back to long. Each UpdateETIRH call saves and notifies, so N gauges cause N saves
    /// and N DatabaseUpdated notifications.
    /// </summary>
    private void UpdateETIRHForAllGauges()
    {
      ArrayList lListOfGauges                     = GetAvailableSerialNumbers(false);
      foreach (string lSerialNumber in lListOfGauges)
      {
        UpdateETIRH(long.Parse(lSerialNumber));
      }
    }

    /// <summary>
    /// Recomputes a gauge's ETIRH as the sum of the ETIRH of its associated jobs that started on or
    /// after the gauge's calibration date. Example: calibration on 1 March and jobs starting 20 Feb
    /// (5.0), 1 March (3.5) and 10 March (2.0) give 3.5 + 2.0 = 5.5, because the equal date counts.
    /// With no associated jobs the stored value becomes 0.
    /// </summary>
    private void UpdateETIRH(long pSNValue)
    {
      List<clJobRecord> lJobsAssociatedToSN       = GetJobRecordsFromSN(pSNValue);
      // The serial must match exactly one tool record; zero or several matches leave every record
      // untouched and skip the save.
      List<clToolRecord> lSelectedTools           = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterSN(pSNValue, 0, FILTER_SN.FILTER_SN_EQUALS));
      if (lSelectedTools.Count != 1)
        return;
      double lETIRH                               = 0;
      // Reset the computed ETIRH
      if (lJobsAssociatedToSN.Count > 0)
      {
        // Start from last calibration date reset
        for (int lJobIndex = 0; lJobIndex < lJobsAssociatedToSN.Count; ++lJobIndex)
        {
          // Jobs dated before the last calibration are ignored, so a recalibration effectively
          // restarts the running total.
          if (lJobsAssociatedToSN[lJobIndex].StartDate >= lSelectedTools[0].CalibrationDate)
            lETIRH  += lJobsAssociatedToSN[lJobIndex].Etirh;
        }
      }
      // The stored value is overwritten rather than incremented, so calling this repeatedly for
      // the same gauge is idempotent.
      lSelectedTools[0].Etirh                     = lETIRH;
      _dataAccessLayer.UpdateElement(lSelectedTools[0]);
      // Saving here also fires DatabaseUpdated, so every ETIRH recomputation is visible to
      // observers immediately.
      SaveDataBase();
    }

    /// <summary>
    /// Stores one incoming tool and job pair. It returns true when the record was stored, merged or
    /// deliberately skipped. It returns false only when more than one tool record already carries
    /// the same serial number. It may block on a warning dialog or a job-association dialog, so it
    /// involves the UI even when called from a worker.
    /// </summary>
    internal bool AddNewRecordFromMetrowin_CallBack(clRecord pRecordToAdd)
    {
      // Prompting happens only when the job identifier already exists and the user has not already
      // chosen YES_TO_ALL. With YES_TO_ALL the whole block is bypassed and the record goes
      // straight to overwrite handling.
      if (IsIDRAlreadyPresent(pRecordToAdd.JobRecord.Idr) && _overWrite != DIALOG_RESULT.DIALOG_RESULT_YES_TO_ALL)
      {
        // A previous NO_TO_ALL skips every later duplicate silently and still reports success.
        if (_overWrite == DIALOG_RESULT.DIALOG_RESULT_NO_TO_ALL)
          return true;

        // The answer is stored in the shared flag, so a YES_TO_ALL or NO_TO_ALL given here governs
        // all later records.
        _overWrite                                = _mainView.DisplayIDRExistsWarningMessage(pRecordToAdd.JobRecord.Idr);
        clExtendedTrace.GetInstance().TraceMessage("EXISTING IDR" + pRecordToAdd.JobRecord.FileName, EXTENDED_TRACE_LEVEL.TRACE_INFO, 0);
        // A plain NO skips only this record. The flag stays NO, so the next duplicate prompts
        // again.
        if (_overWrite == DIALOG_RESULT.DIALOG_RESULT_NO || _overWrite == DIALOG_RESULT.DIALOG_RESULT_NO_TO_ALL)
          return true;
      }

      // Overwrite requires both a yes answer and an existing identifier. Example: a YES left over
      // from an earlier record does not turn a new, unseen identifier into an update; it is added
      // instead.
      bool lOverwriteJob                          = (_overWrite == DIALOG_RESULT.DIALOG_RESULT_YES || _overWrite == DIALOG_RESULT.DIALOG_RESULT_YES_TO_ALL)
        && IsIDRAlreadyPresent(pRecordToAdd.JobRecord.Idr);
      // The incoming tool record is linked to this job's identifier alone before it is added or
      // merged into the stored gauge.
      pRecordToAdd.ToolRecord.AssociatedJobs      = pRecordToAdd.JobRecord.Idr;
      // The lookup includes deleted gauges (last argument true), so a previously deleted gauge
      // with this serial is merged into rather than duplicated.
      List<clToolRecord> lAlreadyExistingRecords  = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterSN(pRecordToAdd.ToolRecord.SerialNumber, 0, FILTER_SN.FILTER_SN_EQUALS, true));
      if (lAlreadyExistingRecords.Count == 0)
      {
        _dataAccessLayer.AddElement(pRecordToAdd.ToolRecord);
        // The gauge is queried again after adding so that the following code works on the stored
        // instance at index 0.
        lAlreadyExistingRecords                   = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterSN(pRecordToAdd.ToolRecord.SerialNumber, 0, FILTER_SN.FILTER_SN_EQUALS, true));
      }
      else if (lAlreadyExistingRecords.Count == 1)
      {
        // The incoming tool data is merged into the single existing gauge record, and the gauge
        // record is then written back.
        lAlreadyExistingRecords[0].Merge(pRecordToAdd.ToolRecord);
        _dataAccessLayer.UpdateElement(lAlreadyExistingRecords[0]);
      }
      else
        return false;

      // Clamps the job's maximum temperature to the gauge's rated range. Example: a reading of 180
      // on a gauge rated to 150 is stored as 150.
      pRecordToAdd.JobRecord.MaxTemperature       = Math.Min(pRecordToAdd.JobRecord.MaxTemperature, pRecordToAdd.ToolRecord.TemperatureRange);

      // When the stored gauge is on a job, the incoming data completes an estimated (temporary)
      // job instead of creating a separate one.
      if (!lOverwriteJob
        && lAlreadyExistingRecords[0].GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_ON_JOB)
      {
        // An estimated job is started so the current record must be merged
        List<clJobRecord> lTemporaryJobs = GetTemporaryJobs(pRecordToAdd.ToolRecord.SerialNumber);
        clJobRecord lJobRecord = null;
        // Popup a dialog window to manage the association of the current journey to an existing one
        if (lTemporaryJobs.Count > 1)
        {
          dlgJobAssociation dlg = new dlgJobAssociation(this, pRecordToAdd.ToolRecord, pRecordToAdd.JobRecord);
          if (dlg.ShowDialog() == DialogResult.OK)
          {
            lJobRecord      = dlg.UserSelection;
          }
        }
        else if (lTemporaryJobs.Count == 1)
        {
          // A single temporary job is taken without asking.
          lJobRecord        = lTemporaryJobs[0];

        }
        if (lJobRecord != null)
        {
          // Merge
          pRecordToAdd.JobRecord.Oid                          = lJobRecord.Oid;
          pRecordToAdd.JobRecord.TestNumber                   = lJobRecord.TestNumber;
          pRecordToAdd.JobRecord.JobType                      = lJobRecord.JobType;
          pRecordToAdd.JobRecord.Client                       = lJobRecord.Client;
          pRecordToAdd.JobRecord.WellRecord                   = lJobRecord.WellRecord;
          pRecordToAdd.JobRecord.OperatorName                 = lJobRecord.OperatorName;
          pRecordToAdd.JobRecord.NumberOfGaugesInHoleExpected = lJobRecord.NumberOfGaugesInHoleExpected;
          pRecordToAdd.JobRecord.Comments.MergeComments(lJobRecord.Comments);
          // Add the merged record
          _dataAccessLayer.AddElement(pRecordToAdd.JobRecord);
          // Remove the temporary job
          _dataAccessLayer.RemoveElement(lJobRecord);
          // Recounts distinct gauges for every job sharing the merged job's OID. This step also
          // saves the database.
          UpdateNumberOfGaugesFound(pRecordToAdd.JobRecord);

          // The gauge goes back to stand-by only when no temporary jobs remain for it. If other
          // estimated jobs are still open, it stays on job.
          if (GetTemporaryJobs(pRecordToAdd.ToolRecord.SerialNumber).Count == 0)
          {
            lAlreadyExistingRecords[0].GaugeStatus    = GAUGE_STATUS.GAUGE_STATUS_STAND_BY;
            _dataAccessLayer.UpdateElement(lAlreadyExistingRecords[0]);
          }
        }
      }
      else if (!lOverwriteJob
        && pRecordToAdd.ToolRecord.GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE)
      {
        lAlreadyExistingRecords[0].GaugeStatus        = GAUGE_STATUS.GAUGE_STATUS_STAND_BY;
        _dataAccessLayer.UpdateElement(lAlreadyExistingRecords[0]);
      }
      else
      {
        // Otherwise the job is either updated in place (confirmed overwrite of an existing
        // identifier) or added as new.
        if (lOverwriteJob)
          _dataAccessLayer.UpdateElement(pRecordToAdd.JobRecord);
        else
          _dataAccessLayer.AddElement(pRecordToAdd.JobRecord);
      }
      // ETIRH is recomputed after the job is stored so the new job's hours are included. The
      // search result is then narrowed to this serial so views show the gauge just processed.
      UpdateETIRH(pRecordToAdd.ToolRecord.SerialNumber);
      SearchFromSN(pRecordToAdd.ToolRecord.SerialNumber);
      return true;
    }
    #endregion
    #region Model Management
    /// <summary>
    /// Stops the add-record manager before the final save so no queued record is processed after
    /// the database is written. No observers are notified.
    /// </summary>
    public void CleanUp()
    {
      if (_addRecordManager != null)
        _addRecordManager.Stop();
      SaveDatabases_callback();
    }

    /// <summary>
    /// Save first, then notify, so observers that re-query see the persisted state.
    /// </summary>
    public void SaveDataBase()
    {
      SaveDatabases_callback();
      NotifyDatabaseUpdated();
    }
    #endregion

    /// <summary>
    /// Returns the live list, not a copy; callers should not modify it.
    /// </summary>
    public List<clToolRecord> GetCurrentGaugeSelection()
    {
      return _currentGaugeSelection;
    }

    /// <summary>
    /// Any defined advanced-filter category switches the result to the filtered list, even if that
    /// list is currently empty.
    /// </summary>
    public List<clToolRecord> GetCurrentSearchResult()
    {
        return clAdvancedSearchFiltersManager.GetInstance().GetDefinedFilterCategory().Count > 0 ? _currentFilteredSearchResult : _currentSearchResult;
    }

    public List<clJobRecord> GetCurrentJobSelection()
    {
      return _currentJobSelection;
    }

    /// <summary>
    /// Reports a failed backup through the error manager (key -1012) and also returns false to the
    /// caller.
    /// </summary>
    public bool BackupDatabases(string pDatabaseBackupPath)
    {
      if (!_dataAccessLayer.Backup(pDatabaseBackupPath))
      {
        clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1012"));
        return false;
      }
      return true;
    }

    public bool ExportDatabase(string pExportFolderPath, ArrayList pDatabasesID)
    {
      return _dataAccessLayer.Export(pExportFolderPath, pDatabasesID);
    }

    /// <summary>
    /// After a successful import, ETIRH is recomputed for every gauge because imported jobs can
    /// change the totals. An import failure returns false with no recomputation and no
    /// notification.
    /// </summary>
    public bool ImportData(string[] pFullDataPath)
    {
      clImportDatabase lImportDatabase            = new clImportDatabase(_dataAccessLayer);
      if (lImportDatabase.ImportData(pFullDataPath))
      {
        UpdateETIRHForAllGauges();
        NotifyDatabaseUpdated();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns serial numbers as strings, sorted numerically rather than alphabetically. Example:
    /// "100", "25", "3" come out as 3, 25, 100 instead of the ordinal order 100, 25, 3.
    /// </summary>
    public ArrayList GetAvailableSerialNumbers(bool pShowDeleted)
    {
      List<clToolRecord> lToolRecords             = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(pShowDeleted));
      ArrayList lListOfSerialNumbers              = new ArrayList();
      foreach (clToolRecord lToolRecord in lToolRecords)
      {
        lListOfSerialNumbers.Add(lToolRecord.SerialNumber.ToString());
      }
      // Ascending sorting - need a dedicated comparer
      lListOfSerialNumbers.Sort(new DoubleComparer());
      return lListOfSerialNumbers;
    }

    /// <summary>
    /// Orders the string elements of an ArrayList by the numeric value parsed from them. Used only
    /// for the serial-number list.
    /// </summary>
    private class DoubleComparer : IComparer
    {
	    public int Compare(Object x, Object y)
	    {
		    double a = Double.Parse(x as string);
		    double b = Double.Parse(y as string);
		    return a.CompareTo(b);
	    }
    }

    /// <summary>
    /// A negative serial clears both selections and notifies for both. Otherwise the gauge
    /// selection is replaced, and the job selection is refreshed only if the gauge was found.
    /// </summary>
    public void SelectGaugeBySerialNumber(long pSN, bool pShowDeleted)
    {
      if (pSN < 0)
      {
        _currentGaugeSelection.Clear();
        _currentJobSelection.Clear();
        NotifyNewGaugeSelected();
        NotifyNewJobsSelected();
      }
      else
      {
        _currentGaugeSelection                    = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterSN(pSN, 0, FILTER_SN.FILTER_SN_EQUALS, pShowDeleted));
        // Only serials that matched a record are added to the configuration's last-selection list.
        if (_currentGaugeSelection.Count > 0) clConfig.GetInstance().GetLastSelection().AddElement(pSN.ToString());
        NotifyNewGaugeSelected();
        // When no gauge matches, the previous job selection is kept and no JobSelectionUpdated
        // notification is sent.
        if (_currentGaugeSelection.Count > 0)
        {
          // The gauge's AssociatedJobs value is passed as is to the identifier filter. As
          // DeleteJob shows, that value can hold several identifiers joined by '|'.
          _currentJobSelection                    = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterIdr(_currentGaugeSelection[0].AssociatedJobs));
          NotifyNewJobsSelected();
        }
      }
    }

    /// <summary>
    /// The database is saved and observers notified even when the data layer reports that the
    /// update failed; the failure shows only in the return value.
    /// </summary>
    public bool UpdateElement(clToolRecord pElement)
    {
      bool lResult                                = _dataAccessLayer.UpdateElement(pElement);
      SaveDataBase();
      return lResult;
    }

    public List<clToolRecord> GetToolRecordsFromJobIDR(string pIDR, bool pShowDeleted)
    {
      return _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterIDR(pIDR, pShowDeleted));
    }

    public ArrayList GetUsedGaugeTypes()
    {
      List<clToolRecord> lToolRecords             = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(false));
      ArrayList lUsedGaugeTypes                   = new ArrayList();
      foreach (clToolRecord lToolRecord in lToolRecords)
      {
        if (lUsedGaugeTypes.IndexOf(lToolRecord.Type) == -1)
          lUsedGaugeTypes.Add(lToolRecord.Type);
      }
      return lUsedGaugeTypes;
    }

    public List<clToolRecord> GetToolRecordsFromGaugeType(string pGaugeType, bool pShowDeleted)
    {
      return _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterType(pGaugeType, pShowDeleted));
    }

    public List<clToolRecord> GetToolRecords(bool pShowDeleted)
    {
      return _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(pShowDeleted));
    }

    /// <summary>
    /// Returns null unless exactly one gauge carries this serial, so duplicates are treated like a
    /// missing gauge.
    /// </summary>
    public clToolRecord GetToolFromSN(long pSN)
    {
      List<clToolRecord> lToolRecords = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterSN(pSN, 0, FILTER_SN.FILTER_SN_EQUALS));
      if (lToolRecords.Count == 1)
        return lToolRecords[0];
      return null;
    }

    /// <summary>
    /// For each job with the given OID, takes the first tool record linked to that job's identifier
    /// and drops jobs with no such tool. The same gauge can appear more than once when several of
    /// its jobs share the OID. Each kept job is queried twice, once in Where and once in Select.
    /// </summary>
    public List<clToolRecord> GetToolRecordsFromOID(string pOID, bool pShowDeleted, bool pShowEmptyOID)
    {
        List<clJobRecord> lJobRecords = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterOID(pOID, pShowEmptyOID));
        return lJobRecords
            .Where((mJobRecord) => GetToolRecordsFromJobIDR(mJobRecord.Idr, pShowDeleted).Count > 0)
            .Select((mJobRecord) => GetToolRecordsFromJobIDR(mJobRecord.Idr, pShowDeleted)[0]).ToList();
    }

    /// <summary>
    /// A gauge counts as available when it is on stand-by or its status is unknown. Zero or several
    /// selected gauges always give false.
    /// </summary>
    public bool IsCurrentGaugeSelectedAvailable()
    {
      if (_currentGaugeSelection != null && _currentGaugeSelection.Count == 1)
        return _currentGaugeSelection[0].GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_STAND_BY || _currentGaugeSelection[0].GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_UNKNOWN;
      return false;
    }

    public bool IsCurrentGaugeSelectedInMaintenance()
    {
      if (_currentGaugeSelection != null && _currentGaugeSelection.Count == 1)
        return _currentGaugeSelection[0].GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_MAINTENANCE;
      return false;
    }

    /// <summary>
    /// A gauge counts as deleted either by its status or by any delete cause other than NONE, so a
    /// gauge with a cause set reads as deleted whatever its status.
    /// </summary>
    public bool IsCurrentGaugeSelectedDeleted()
    {
      if (_currentGaugeSelection != null && _currentGaugeSelection.Count == 1)
        return _currentGaugeSelection[0].GaugeStatus == GAUGE_STATUS.GAUGE_STATUS_DELETED || _currentGaugeSelection[0].GaugeDeleteCause != GAUGE_DELETE_CAUSE.GAUGE_DELETE_CAUSE_NONE;
      return false;
    }

    /// <summary>
    /// The job is added, the database saved and observers notified. The data layer's result is
    /// returned whatever the save outcome.
    /// </summary>
    public bool AddElement(clJobRecord pElement)
    {
      bool lResult = _dataAccessLayer.AddElement(pElement);
      SaveDataBase();
      return lResult;
    }

    /// <summary>
    /// Collects the distinct OIDs of all jobs. When deleted gauges are hidden, an OID is kept only
    /// if at least one of its jobs links to a non-deleted gauge. Empty OIDs are included in that
    /// check.
    /// </summary>
    public ArrayList GetAvailableOID(bool pShowDeleted)
    {
      List<clJobRecord> lJobRecords               = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetAllRecords()).ToList();
      if (pShowDeleted == false)
      {
        // Need to filter OIDs from undeleted gauges
        IEnumerable<string> lListOfOIDQuery       = (from mOid in (from mJobRecord in lJobRecords
                                                     select mJobRecord.Oid)
                                                                                             .Distinct()
                                                    select mOid);
        return new ArrayList(lListOfOIDQuery.Where((mOid) => GetToolRecordsFromOID(mOid, pShowDeleted, true).Count > 0).ToList());
      }
      else
      {
         return new ArrayList((from mOid in (from mJobRecord in lJobRecords
                                                     select mJobRecord.Oid)
                                                                                            .Distinct()
                                                    select mOid).ToList());
    
          }
    }

    /// <summary>
    /// Replaces the job selection with the jobs whose identifiers match pJobs and notifies
    /// observers.
    /// </summary>
    public void SelectJobs(string pJobs)
    {
      _currentJobSelection                        = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterIdr(pJobs));
      NotifyNewJobsSelected();
    }

    /// <summary>
    /// After the update, the gauge counts are refreshed for every job sharing this job's OID. That
    /// refresh saves on its own, so this path saves twice.
    /// </summary>
    public bool UpdateElement(clJobRecord pElement)
    {
      bool lResult                                = _dataAccessLayer.UpdateElement(pElement);
      UpdateNumberOfGaugesFound(pElement);
      SaveDataBase();
      return lResult;
    }

    /// <summary>
    /// When deleted gauges are hidden, a job is kept if any job with the same OID has a non-deleted
    /// gauge, not necessarily the job itself.
    /// </summary>
    public List<clJobRecord> GetJobRecordFromWellName(string pWellName, bool pShowDeleted)
    {
        List<clJobRecord> lJobsShown                = new List<clJobRecord>();
        List<clJobRecord> lJobRecords = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterWellName(pWellName));
        if (!pShowDeleted)
        {
            foreach (clJobRecord lJobRecord in lJobRecords)
            {
                if (GetToolRecordsFromOID(lJobRecord.Oid, pShowDeleted, true).Count > 0)
                    lJobsShown.Add(lJobRecord);
            }
            return lJobsShown;
        }
        else
            return lJobRecords;
    }

    /// <summary>
    /// When deleted gauges are hidden, a job is kept only if its own identifier links to a
    /// non-deleted gauge. Equal job records are kept only once.
    /// </summary>
    public List<clJobRecord> GetJobRecordFromCustomerName(string pCustomerName, bool pShowDeleted)
    {
        List<clJobRecord> lJobsShown                = new List<clJobRecord>();
        List<clJobRecord> lJobRecords = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterCustomerName(pCustomerName));
        if (!pShowDeleted)
        {
            foreach (clJobRecord lJobRecord in lJobRecords)
            {
                if (GetToolRecordsFromJobIDR(lJobRecord.Idr, pShowDeleted).Count > 0
                    && lJobsShown.IndexOf(lJobRecord) < 0)
                    lJobsShown.Add(lJobRecord);
            }
            return lJobsShown;
        }
        else
        {
            return lJobRecords;
        }
    }

    /// <summary>
    /// Counts distinct non-deleted gauge serials across all jobs sharing the OID and writes that
    /// same count to each of them. Example: job A with gauges 10 and 11 and job B with gauges 11
    /// and 12 under one OID both get 3. Jobs with an empty OID are left alone.
    /// </summary>
    private void UpdateNumberOfGaugesFound(clJobRecord pJobRecord)
    {
        if (pJobRecord.Oid == string.Empty)
            return;
      List<clJobRecord> lListOfJobsFromSameOID    = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterOID(pJobRecord.Oid));
      ArrayList lListOfSNFromJobsFromSameOID      = new ArrayList();
      foreach (clJobRecord lJobRecordWithSameOID in lListOfJobsFromSameOID)
      {
        List<clToolRecord> lToolRecords = GetToolRecordsFromJobIDR(lJobRecordWithSameOID.Idr, false);
        foreach (clToolRecord lToolRecord in lToolRecords)
        {
          if (lListOfSNFromJobsFromSameOID.IndexOf(lToolRecord.SerialNumber.ToString()) == -1)
            lListOfSNFromJobsFromSameOID.Add(lToolRecord.SerialNumber.ToString());
        }
      }
      foreach (clJobRecord lJobRecordWithSameOID in lListOfJobsFromSameOID)
      {
        lJobRecordWithSameOID.NumberOfGaugesInHoleFound  = lListOfSNFromJobsFromSameOID.Count;
        _dataAccessLayer.UpdateElement(lJobRecordWithSameOID);
      }
      SaveDataBase();
    }

    /// <summary>
    /// Removes the job, saves and notifies. It does not update the AssociatedJobs links of gauges;
    /// DeleteJob does that afterwards.
    /// </summary>
    public bool RemoveRecord(clJobRecord pRecord)
    {
      bool lResult                                = _dataAccessLayer.RemoveElement(pRecord);
      SaveDataBase();
      return lResult;
    }

    /// <summary>
    /// Returns null unless exactly one job carries the identifier.
    /// </summary>
    public clJobRecord GetJobFromIDR(string pIDR)
    {
      List<clJobRecord> lJobRecords               = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterIdr(pIDR));
      if (lJobRecords.Count == 1)
        return lJobRecords[0];
      return null;
    }

    /// <summary>
    /// Any number of matches above zero counts as present. The add callback uses this to decide
    /// whether to prompt for overwrite.
    /// </summary>
    public bool IsIDRAlreadyPresent(string pIDR)
    {
      List<clJobRecord> lJobRecords               = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterIdr(pIDR));
      return lJobRecords.Count > 0;
    }

    /// <summary>
    /// Uses the first gauge record with this serial and returns the jobs named in its
    /// AssociatedJobs. An unknown serial returns an empty list, not null.
    /// </summary>
    public List<clJobRecord> GetJobRecordsFromSN(long pSN)
    {
      List<clToolRecord> lRecords                 = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterSN(pSN, 0, FILTER_SN.FILTER_SN_EQUALS));
      if (lRecords.Count > 0)
      {
        clToolRecord lRecord                      = lRecords[0];
        return _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterIdr(lRecord.AssociatedJobs));
      }
      return new List<clJobRecord>();
    }

    /* Retrieve the temporary jobs */
    public List<clJobRecord> GetTemporaryJobs(long pSerialNumber)
    {
      // Looks up the temporary (estimated) jobs recorded for a gauge serial. The add callback
      // merges incoming data into these jobs.
      return _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterTemporary(pSerialNumber));
    }

    /// <summary>
    /// Returns null unless exactly one well has this name.
    /// </summary>
    public clWellRecord GetWellRecordFromName(string pWellName)
    {
      List<clWellRecord> lWellRecords             = _dataAccessLayer.RequestData(clWellFilterFactory.GetInstance().GetFilterName(pWellName));
      if (lWellRecords.Count == 1)
        return lWellRecords[0];
      return null;
    }

    /// <summary>
    /// Lists well names actually referenced by jobs, skipping jobs with an empty well and removing
    /// duplicates.
    /// </summary>
    public ArrayList GetUsedWells()
    {
      List<clJobRecord> lListOfJobRecord          = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetAllRecords());
      return new ArrayList(lListOfJobRecord
                                                      .Where((mJobRecord) => mJobRecord.WellRecord != string.Empty)
                                                      .Select((mJobRecord) => mJobRecord.WellRecord)
                                                      .Distinct().ToList());
    }

    /// <summary>
    /// Returns the distinct names of all well records. The pShowDeleted argument does not change
    /// the result.
    /// </summary>
    public ArrayList GetWellNames(bool pShowDeleted)
    {
      List<clWellRecord> lListOfRecords           = _dataAccessLayer.RequestData(clWellFilterFactory.GetInstance().GetFilterAll());
      return new ArrayList(lListOfRecords
                                                      .Select((mWellRecord) => mWellRecord.Name)
                                                      .Distinct().ToList());
    }

    /// <summary>
    /// Rejects empty names and names already present. The match is exact and case-sensitive,
    /// because ArrayList.IndexOf uses string equality. The record is added without saving or
    /// notifying observers.
    /// </summary>
    public bool AddWell(clWellRecord pWellRecord)
    {
      if (pWellRecord.Name == string.Empty)
        return false;
      ArrayList lListOfWellNames                  = GetWellNames(true);
      if (lListOfWellNames.IndexOf(pWellRecord.Name) < 0)
      {
        return _dataAccessLayer.AddElement(pWellRecord);
      }
      return false;
    }

    public clCustomerRecord GetCustomerRecordFromName(string pCustomerName)
    {
      List<clCustomerRecord> lCustomerRecords     = _dataAccessLayer.RequestData(clCustomerFilterFactory.GetInstance().GetFilterName(pCustomerName));
      if (lCustomerRecords.Count == 1)
        return lCustomerRecords[0];
      return null;
    }

    /// <summary>
    /// With pOnlyUsedCutomers set, a customer is listed only when it has at least one job,
    /// following the same deleted-gauge rule as GetJobRecordFromCustomerName. Otherwise every
    /// distinct customer name is returned.
    /// </summary>
    public ArrayList GetCustomerNames(bool pShowDeleted, bool pOnlyUsedCutomers)
    {
      ArrayList lUsedCustomerNames                = new ArrayList();
      List<clCustomerRecord> lListOfRecords       = _dataAccessLayer.RequestData(clCustomerFilterFactory.GetInstance().GetFilterAll());
      if (pOnlyUsedCutomers)
      {
        foreach (clCustomerRecord lCustomerRecord in lListOfRecords)
        {
          List<clJobRecord> lJobRecords           = GetJobRecordFromCustomerName(lCustomerRecord.Name, pShowDeleted);
          if (lJobRecords.Count > 0 && lUsedCustomerNames.IndexOf(lCustomerRecord.Name) < 0)
            lUsedCustomerNames.Add(lCustomerRecord.Name);
        }
        return lUsedCustomerNames;
      }
      else
      {
          return new ArrayList(lListOfRecords.Select((mCustomerRecord) => mCustomerRecord.Name).Distinct().ToList());
      }
    }

    /// <summary>
    /// Same duplicate rule as AddWell: empty or already existing names, compared case-sensitively,
    /// return false. No save is done here.
    /// </summary>
    public bool AddCustomer(clCustomerRecord pCustomerRecord)
    {
      if (pCustomerRecord.Name == string.Empty)
        return false;
      ArrayList lListOfCustomerNames              = GetCustomerNames(true, false);
      if (lListOfCustomerNames.IndexOf(pCustomerRecord.Name) < 0)
      {
        return _dataAccessLayer.AddElement(pCustomerRecord);
      }
      return false;
    }
      
    public ArrayList GetBatteries()
    {
        return _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterBatterySNs());
    }

    /// <summary>
    /// The battery filter's query result is cast from its first element to long.
    /// </summary>
    public long GetBatteryRemaining(int pBatterySN)
    {
        return (long)_dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterBatteryRemaining(pBatterySN))[0];
    }

    public ArrayList GetBatteryRecord(int pSN)
    {
        return _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterBatteryRecords(pSN));
    }
 
      /// <summary>
      /// Wraps the operator name in a new record only if it is non-empty and not already listed.
      /// Nothing is saved here.
      /// </summary>
      public bool AddOperator(string pOperatorName)
    {
      if (pOperatorName == string.Empty)
        return false;
      ArrayList lListOfOperatorNames              = GetOperators();
      if (lListOfOperatorNames.IndexOf(pOperatorName) < 0)
      {
        clOperatorRecord lOperatorRecord          = new clOperatorRecord();
        lOperatorRecord.Name                      = pOperatorName;
        return _dataAccessLayer.AddElement(lOperatorRecord);
      }
      return false;
    }    
      
    public ArrayList GetOperators()
    {
      List<clOperatorRecord> lListOfOperatorRecords = _dataAccessLayer.RequestData(clOperatorFilterFactory.GetInstance().GetFilterAll());
      return new ArrayList(lListOfOperatorRecords
                                                      .Select((mOperatorRecord) => mOperatorRecord.Name)
                                                      .Distinct().ToList());
    }

    /// <summary>
    /// Only queues the record; storing happens later in the manager. It returns true even when no
    /// manager exists and nothing was queued.
    /// </summary>
    public bool AddNewRecordFromMetrowin(clRecord pRecordToAdd)
    {
      if (_addRecordManager != null)
        _addRecordManager.AddWork(pRecordToAdd);
      return true;
    }

    /// <summary>
    /// Adds only wells whose names are not yet stored and leaves existing wells unchanged. Any
    /// exception returns false, while wells added before the failure stay in the data layer.
    /// Nothing is saved here.
    /// </summary>
    public bool UpdateWellsFromMetrowin(List<clWellRecord> pWells)
    {
      try
      {
        foreach (clWellRecord lWell in pWells)
        {
          List<clWellRecord> lWellRecords         = _dataAccessLayer.RequestData(clWellFilterFactory.GetInstance().GetFilterName(lWell.Name));
          if (lWellRecords.Count == 0)
            _dataAccessLayer.AddElement(lWell);
        }
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    public void SearchFromString(string pSearchString)
    {
      _currentSearchResult                        = _dataAccessLayer.SearchFromString(pSearchString);
      NotifySearchResultUpdated();
    }

    public void SearchFromSN(long pSN)
    {
      // The search is limited to an exact serial match. The search result is replaced even when
      // nothing matches.
      _currentSearchResult                        = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterSN(pSN, pSN, FILTER_SN.FILTER_SN_EQUALS));
      NotifySearchResultUpdated();
    }

    /// <summary>
    /// Collects the distinct values of one named property. When all records are requested or no
    /// filtered result exists, the source is all records; otherwise it is the current filtered
    /// gauges, or for jobs the jobs of those gauges. SELECTION_NONE returns an empty list.
    /// </summary>
    public ArrayList GetExistingValuesFromPropertyName(string pPropertyName, bool pShowDeleted, SELECTION pDataType,
      bool pUseAllRecords)
    {
      ArrayList lReturnValues                     = new ArrayList();
      switch (pDataType)
      {
        case SELECTION.SELECTION_TOOL:
          List<clToolRecord> lToolRecords;
          if (pUseAllRecords || _currentFilteredSearchResult.Count == 0)
            lToolRecords                          = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(pShowDeleted));
          else
            lToolRecords                          = _currentFilteredSearchResult;
          lReturnValues                           = GetExistingValuesFromPropertyName_ToolCallback(lToolRecords, pPropertyName, pShowDeleted);
          break;
        case SELECTION.SELECTION_JOB:
          List<clJobRecord> lJobRecords;
          if (pUseAllRecords || _currentFilteredSearchResult.Count == 0)
            lJobRecords                           = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetAllRecords());
          else
            lJobRecords                           = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterToolSNs(_currentFilteredSearchResult));
          lReturnValues                           = GetExistingValuesFromPropertyName_JobCallback(lJobRecords, pPropertyName, pShowDeleted);
          break;
        case SELECTION.SELECTION_NONE:
          break;
      }
      return lReturnValues;
    }

    /* Retrieve all the SN linked to the given jobs and property name */
    public ArrayList GetSerialNumberFromPropertyNameAndValue(string pPropertyName, string pPropertyValue,
      bool pShowDeleted, SELECTION pDataType, bool pUseAllRecords)
    {
      // Uses the same source rule as GetExistingValuesFromPropertyName. Both branches return
      // serial numbers as strings; the job branch goes through the jobs' identifiers to reach
      // their gauges.
      ArrayList lReturnValues                     = new ArrayList();
      switch (pDataType)
      {
        case SELECTION.SELECTION_JOB:
          List<clJobRecord> lJobRecords;
          if (pUseAllRecords || _currentFilteredSearchResult.Count == 0)
            lJobRecords                           = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetAllRecords());
          else
            lJobRecords                           = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterToolSNs(_currentFilteredSearchResult));
          lReturnValues                           = GetExistingSNFromPropertyNameAndValue_JobCallback(lJobRecords, pPropertyName, pPropertyValue, pShowDeleted);
          break;
          case SELECTION.SELECTION_TOOL:
          List<clToolRecord> lToolRecords;
          if (pUseAllRecords || _currentFilteredSearchResult.Count == 0)
            lToolRecords                          = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(pShowDeleted));
          else
            lToolRecords                          = _currentFilteredSearchResult;
          lReturnValues                           = GetExistingSNFromPropertyNameAndValue_ToolCallback(lToolRecords, pPropertyName, pPropertyValue, pShowDeleted);
          break;
        case SELECTION.SELECTION_NONE:
          break;
      }
      return lReturnValues;
    }

    #region AdvancedFiltering Management
    /// <summary>
    /// Runs the advanced filters currently defined and reports whether the pass completed without
    /// an exception.
    /// </summary>
    public bool ExecuteSearchByAdvancedFiltering(bool pShowDeleted)
    {
      return ApplyDefinedFilters(pShowDeleted);
    }
    #endregion

    /// <summary>
    /// Only jobs in the current job selection can be deleted; an identifier outside it returns
    /// false and changes nothing. After removal, the identifier is stripped from the '|'-separated
    /// AssociatedJobs of every gauge that referenced it, deleted gauges included. Each such gauge
    /// is then saved and its ETIRH recomputed.
    /// </summary>
    public bool DeleteJob(string pJobIDR)
    {
      List<clJobRecord> lJobRecords               = GetCurrentJobSelection().Where((record => record.Idr == pJobIDR)).ToList<clJobRecord>();
      if (lJobRecords.Count == 1)
      {
      // Remove it
      clJobRecord lJobRecordToRemove              = lJobRecords[0];
      RemoveRecord(lJobRecordToRemove);
       // Remove the associated Job link
      List<clToolRecord> lToolRecords             = GetToolRecordsFromJobIDR(pJobIDR, true);
        foreach (clToolRecord lToolRecord in lToolRecords)
        {
          // Example: "J1|J2|J3" with J2 deleted is rebuilt as "J1|J3|", and the trailing separator
          // is then cut to give "J1|J3". A gauge linked only to J2 ends with an empty string.
          string[] lAssociatedIdrs= lToolRecord.AssociatedJobs.Split(new char[] {'|'});
          string lNewAssociatedIdr= string.Empty;
          foreach (string lIdr in lAssociatedIdrs)
          {
            if (lIdr != pJobIDR)
              lNewAssociatedIdr   += lIdr + "|";
          }
          if (lNewAssociatedIdr.Length > 0)
            lNewAssociatedIdr     = lNewAssociatedIdr.Remove(lNewAssociatedIdr.Length - 1);
          lToolRecord.AssociatedJobs= lNewAssociatedIdr;
          // Update the gauge
          UpdateElement(lToolRecord);
          // Update associated jobs
          UpdateETIRH(lToolRecord.SerialNumber);
        }

        return true;
      }
      return false;
    }

    public void SetOverwriteFlag(DIALOG_RESULT pResult)
    {
      _overWrite                                  = pResult;
    }

    public DIALOG_RESULT GetOverwriteFlag()
    {
      return _overWrite;
    }

    public clAddRecordManager GetAddRecordManager()
    {
      return _addRecordManager;
    }

    public bool IsFileAlreadyContainedInDatabase(string pFileFullPath)
    {
      return _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterFileName(pFileFullPath)).Count > 0;
    }

      /// <summary>
      /// Filters inside one category are combined as a union and categories are combined as an
      /// intersection. Example: a category matching serials {1,2,3} and another matching {2,3,4}
      /// leave {2,3}. With no categories it falls back to a plain empty-string search. An exception
      /// returns false, leaves the filtered result cleared and sends no notification.
      /// </summary>
      private bool ApplyDefinedFilters(bool pShowDeleted)
      {
          bool lResult = true;

          // Cleared before anything else, so an early return or an exception never leaves results
          // from an older filter pass.
          _currentFilteredSearchResult.Clear();
          List<clToolRecord> lAllToolRecords = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterAllRecords(pShowDeleted));
          if (clAdvancedSearchFiltersManager.GetInstance().GetDefinedFilterCategory().Count == 0)
          {
              SearchFromString(string.Empty);
              return true;
          }

          try
          {
              ArrayList lSNS = new ArrayList();
              ArrayList lReturnValues = new ArrayList();
              ArrayList mFilterResult = new ArrayList();
              bool lFirst = true;
              foreach (string lCategory in clAdvancedSearchFiltersManager.GetInstance().GetDefinedFilterCategory())
              {
                  mFilterResult = new ArrayList();
                  foreach (clAbstractAdvancedSearchItem lFilterItem in
                      clAdvancedSearchFiltersManager.GetInstance().GetDefinedFilterFromKey(lCategory))
                  {
                      switch (lFilterItem.DataType)
                      {
                          case SELECTION.SELECTION_JOB:
                              // Job-based items are evaluated against all jobs of the candidate
                              // gauges. This query is repeated for each job item.
                              List<clJobRecord> lFullJobRecords = _dataAccessLayer.RequestData(clJobFilterFactory.GetInstance().GetFilterToolSNs(lAllToolRecords));

                              lReturnValues = GetExistingSNFromPropertyNameAndValue_JobCallback(lFullJobRecords,
                                lFilterItem.PropertyName, lFilterItem.PropertyValue.ToString(), pShowDeleted);

                              break;
                          case SELECTION.SELECTION_TOOL:
                              lReturnValues = GetExistingSNFromPropertyNameAndValue_ToolCallback(lAllToolRecords,
                                lFilterItem.PropertyName, lFilterItem.PropertyValue.ToString(), pShowDeleted);

                              break;
                      }

                      /* summarize additional research in mFilter*/
                      foreach (string lSN in lReturnValues)
                      {
                          // Serials are deduplicated within the category so the union holds each
                          // serial once.
                          if (mFilterResult.IndexOf(lSN) < 0)
                              mFilterResult.Add(lSN);
                      }
                  }
                  // The first category seeds the running set; each later category can only shrink
                  // it.
                  if (lFirst)
                  {
                      lFirst = false;
                      lSNS.AddRange(mFilterResult);
                  }
                  else
                  {
                      IEnumerable<string> lSearchList          = (from mSN in (from string mSN in mFilterResult
                                                  select mSN) select mSN);
                      IEnumerable<string> lInitialList          = (from mSN in (from string mSN in lSNS
                                                  select mSN) select mSN);
                      // Intersect also drops duplicates, and an empty category empties the final
                      // result.
                      lSNS = new ArrayList((from mSN in (from string mSN in lInitialList.ToArray()
                                                         select mSN).Intersect(lSearchList) select mSN).ToArray());
                  }
              }

              /* Fill the filtered records */
              _currentFilteredSearchResult              = _dataAccessLayer.RequestData(clToolFilterFactory.GetInstance().GetFilterListOfSn(lSNS, pShowDeleted));
              NotifySearchResultUpdated();
          }
          catch (Exception)
          {
              lResult = false;
          }

          return lResult;
      }

      /// <summary>
      /// Finds the public instance property whose name matches case-insensitively and adds its
      /// value if it is not already present. Boxed values compare by Equals, so equal numbers count
      /// once. An unknown property name adds nothing.
      /// </summary>
      private static void GetPropertyValues(string pPropertyName, ArrayList mReturnValue, object mRecord)
    {
      PropertyInfo[] lRecordProperties            = mRecord.GetType().GetProperties((BindingFlags.Public | BindingFlags.Instance));
      foreach (PropertyInfo lPropertyInfo in lRecordProperties)
      {
          if (String.Compare(pPropertyName, lPropertyInfo.Name, true, CultureInfo.InvariantCulture) == 0)
        {
          object lTemp = lPropertyInfo.GetValue(mRecord, null);
          if (mReturnValue.IndexOf(lTemp) < 0)
            mReturnValue.Add(lTemp);
          break;
        }
      }
    }

    /// <summary>
    /// Adds the gauge's serial, as a string, when the named property's text equals pPropertyValue.
    /// The comparison uses string.CompareTo, which is culture-sensitive. Only the first property
    /// with a matching name is examined.
    /// </summary>
    private static void GetSNFromPropertyNameAndValue(string pPropertyName, string pPropertyValue, ArrayList mReturnValue,
      clToolRecord mRecord)
    {
        PropertyInfo[] lRecordProperties = mRecord.GetType().GetProperties((BindingFlags.Public | BindingFlags.Instance));
      foreach (PropertyInfo lPropertyInfo in lRecordProperties)
      {
          if ( String.Compare(pPropertyName, lPropertyInfo.Name, true, CultureInfo.InvariantCulture) == 0)
        {
          string lTemp = lPropertyInfo.GetValue(mRecord, null).ToString();

          if(lTemp.CompareTo(pPropertyValue) == 0)
          {
            if(mReturnValue.IndexOf(mRecord.SerialNumber.ToString()) < 0)
              mReturnValue.Add(mRecord.SerialNumber.ToString());
          }
          break;
        }
      }
    }

    /// <summary>
    /// Same matching as GetSNFromPropertyNameAndValue, but it collects the job identifier instead
    /// of a serial, without duplicates.
    /// </summary>
    private static void GetJobsIDRFromPropertyNameAndValue(string pPropertyName, string pPropertyValue,
      ArrayList mReturnValue, clJobRecord mRecord)
    {
        PropertyInfo[] lRecordProperties  = mRecord.GetType().GetProperties((BindingFlags.Public | BindingFlags.Instance));
      foreach (PropertyInfo lPropertyInfo in lRecordProperties)
      {
          if ( String.Compare(pPropertyName, lPropertyInfo.Name, true, CultureInfo.InvariantCulture) == 0)
        {
          string lTemp = lPropertyInfo.GetValue(mRecord, null).ToString();
          if(lTemp.CompareTo(pPropertyValue) == 0)
          {
            if(mReturnValue.IndexOf(mRecord.Idr) < 0)
              mReturnValue.Add(mRecord.Idr);
          }
          break;
        }
      }
    }

    /// <summary>
    /// Collects the distinct values of the named property over the given gauges. pShowDeleted does
    /// not affect the scan.
    /// </summary>
    private ArrayList GetExistingValuesFromPropertyName_ToolCallback(List<clToolRecord> pRecords, string pPropertyName, bool pShowDeleted)
    {
      ArrayList lMReturnValue                     = new ArrayList();
      foreach (clToolRecord lToolRecord in pRecords)
      {
        GetPropertyValues(pPropertyName, lMReturnValue, lToolRecord);
      }

        return lMReturnValue;
    }

    /// <summary>
    /// Collects the distinct serial numbers, as strings, of the given gauges whose named property
    /// matches the value.
    /// </summary>
    private ArrayList GetExistingSNFromPropertyNameAndValue_ToolCallback(List<clToolRecord> pRecords, string pPropertyName, string pPropertyValue, bool pShowDeleted)
    {
        ArrayList lMReturnValue = new ArrayList();

        foreach (clToolRecord lToolRecord in pRecords) // Find the tool record
        {
            GetSNFromPropertyNameAndValue(pPropertyName, pPropertyValue, lMReturnValue, lToolRecord);
        }

        return lMReturnValue;
      }

    /// <summary>
    /// Collects the distinct values of the named property over the given jobs.
    /// </summary>
    private ArrayList GetExistingValuesFromPropertyName_JobCallback(List<clJobRecord> pRecords, string pPropertyName, bool pShowDeleted)
    {
      ArrayList lReturnValues                     = new ArrayList();
      foreach (clJobRecord lJobRecord in pRecords)
      {
          GetPropertyValues(pPropertyName, lReturnValues, lJobRecord);
      }
      return lReturnValues;
    }

    /// <summary>
    /// Works in two steps: first the identifiers of jobs whose property matches, then the serials
    /// of the non-deleted gauges linked to those identifiers. A serial shared by several matching
    /// jobs is listed once.
    /// </summary>
    private ArrayList GetExistingSNFromPropertyNameAndValue_JobCallback(List<clJobRecord> pRecords, string pPropertyName,
      string pPropertyValue, bool pShowDeleted)
    {
        ArrayList lReturnValues                     = new ArrayList();
      ArrayList lJobsFound                        = new ArrayList();

      foreach (clJobRecord lJobRecord in pRecords)
      {
        GetJobsIDRFromPropertyNameAndValue(pPropertyName, pPropertyValue, lJobsFound, lJobRecord);
      }

      /* Post-processing to avoid duplicated SN */
     
      foreach (string lIDR in lJobsFound)
      {
        List<clToolRecord> lToolRecords           = GetToolRecordsFromJobIDR(lIDR, false);
        foreach (clToolRecord lToolRecord in lToolRecords)
        {
          if(lReturnValues.IndexOf(lToolRecord.SerialNumber.ToString()) < 0)
            lReturnValues.Add(lToolRecord.SerialNumber.ToString());
        }
      }
      return lReturnValues;
    }
    #region IModel Interface Implementation
    /// <summary>
    /// Null observers are ignored.
    /// </summary>
    public void AddObserver(IModelObserver pObserver)
    {
      if (pObserver != null)
        mIModelObservers.Add(pObserver);
    }

    public void RemoveObserver(IModelObserver pObserver)
    {
      if (pObserver != null)
        mIModelObservers.Remove(pObserver);
    }

    /// <summary>
    /// Invoke is synchronous, so the calling thread waits until each UI-bound observer finishes
    /// updating. Observers that are not user controls are called directly on the caller's thread.
    /// </summary>
    public void Notify()
    {
      foreach (IModelObserver lObserver in mIModelObservers)
      {
        if (lObserver is UserControl)
        {
          UserControl lUserControl                = (UserControl)lObserver;
          if (lUserControl.InvokeRequired)
          {
            lUserControl.Invoke(new delegateUpdateImodelObservers(lObserver.UpdateObservers));
          }
          else
          {
            lObserver.UpdateObservers();
          }
        }
        else
          lObserver.UpdateObservers();
      }
    }

    /// <summary>
    /// Uses the same thread routing as Notify, but calls GaugeSelectionUpdated.
    /// </summary>
    public void NotifyNewGaugeSelected()
    {
      foreach (IModelObserver lObserver in mIModelObservers)
      {
        if (lObserver is UserControl)
        {
          UserControl lUserControl                = (UserControl)lObserver;
          if (lUserControl.InvokeRequired)
          {
            lUserControl.Invoke(new delegateUpdateImodelObservers(lObserver.GaugeSelectionUpdated));
          }
          else
          {
            lObserver.GaugeSelectionUpdated();
          }
        }
        else
          lObserver.GaugeSelectionUpdated();
      }
    }

    /// <summary>
    /// Uses the same thread routing, calling SearchResultUpdated after either search list changes.
    /// </summary>
    public void NotifySearchResultUpdated()
    {
      foreach (IModelObserver lObserver in mIModelObservers)
      {
        if (lObserver is UserControl)
        {
          UserControl lUserControl                = (UserControl)lObserver;
          if (lUserControl.InvokeRequired)
          {
            lUserControl.Invoke(new delegateUpdateImodelObservers(lObserver.SearchResultUpdated));
          }
          else
          {
            lObserver.SearchResultUpdated();
          }
        }
        else
          lObserver.SearchResultUpdated();
      }
    }

    /// <summary>
    /// Uses the same thread routing, calling JobSelectionUpdated.
    /// </summary>
    public void NotifyNewJobsSelected()
    {
      foreach (IModelObserver lObserver in mIModelObservers)
      {
        if (lObserver is UserControl)
        {
          UserControl lUserControl                = (UserControl)lObserver;
          if (lUserControl.InvokeRequired)
          {
            lUserControl.Invoke(new delegateUpdateImodelObservers(lObserver.JobSelectionUpdated));
          }
          else
          {
            lObserver.JobSelectionUpdated();
          }
        }
        else
          lObserver.JobSelectionUpdated();
      }
    }

    /// <summary>
    /// Uses the same thread routing, calling DatabaseUpdated; SaveDataBase triggers it after every
    /// save it performs.
    /// </summary>
    public void NotifyDatabaseUpdated()
    {
      foreach (IModelObserver lObserver in mIModelObservers)
      {
        if (lObserver is UserControl)
        {
          UserControl lUserControl                = (UserControl)lObserver;
          if (lUserControl.InvokeRequired)
          {
            lUserControl.Invoke(new delegateUpdateImodelObservers(lObserver.DatabaseUpdated));
          }
          else
          {
            lObserver.DatabaseUpdated();
          }
        }
        else
          lObserver.DatabaseUpdated();
      }
    }
    #endregion

    #region IModelMaintenance Implementation
    /// <summary>
    /// Reachable only through an IModelMaintenance reference. It returns the layer currently in
    /// use, which can change after a database configuration change.
    /// </summary>
    clDataAccessLayer IModelMaintenance.GetAccessLayerObject()
    {
      return _dataAccessLayer;
    }
    #endregion

    #region IModelConfigObserver Request
    /// <summary>
    /// Only a database change matters. A new data layer is built from the configured path and
    /// loaded, with a load failure reported as -1002. No Save is called on the previous layer here,
    /// and the current selections and search results are left as they are until observers re-query.
    /// </summary>
    public void UpdateDatabaseRequired(CONFIG_CHANGED pChangeType)
    {
      if (pChangeType == CONFIG_CHANGED.CONFIG_CHANGED_DATABASE)
      {
        _dataAccessLayer                          = new clDataAccessLayer(clConfig.GetInstance().DatabasePath);
        if (!_dataAccessLayer.Load())
        {
          clErrorManager.GetInstance().SendError(-1, clLanguageManager.GetInstance().GetString("-1002"));
        }
        NotifyDatabaseUpdated();
      }
    }
    #endregion
  }
}
