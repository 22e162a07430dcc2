using System.Collections;
using System.Collections.Generic;
using MetroTrack.Data;
using MetroTrack.Model;

namespace MetroTrack.Interfaces
{
    /// <summary>
    /// The interface of the model (<see cref="clModel"/>).
    /// </summary>
    public interface IModel
    {		      
        /// <summary>
        /// Clean the application (database cache, zip files, etc).
        /// </summary>
        void CleanUp();

        /// <summary>
        /// Saves the database.
        /// </summary>
        void SaveDataBase();

        /// <summary>
        /// Imports data from an external source.
        /// </summary>
        /// <param name="pFullDataPath">The path of all files to import.</param>
        /// <returns>True if successful. False otherwise.</returns>
        bool ImportData(string[] pFullDataPath);

        /// <summary>
        /// Exports all databases in the specified folder  (in UDB format).
        /// </summary>
        /// <param name="pExportFolderPath">The path to the export folder.</param>
        /// <param name="pDatabasesID">The databases IDR to export.</param>
        bool ExportDatabase(string pExportFolderPath, ArrayList pDatabasesID);
		
		/// <summary>
		/// Selects one or multiple gauges sorted by serial number.
		/// </summary>
		/// <param name="pSN">The serial number to look for.</param>
		/// <param name="pShowDeleted">Add the deleted gauges to the search or not.</param>
		void SelectGaugeBySerialNumber(long pSN, bool pShowDeleted);

        /// <summary>
        /// Updates one element of the tool record database.
        /// </summary>
        bool UpdateElement(clToolRecord pElement);

        /// <summary>
        /// Updates one element of the job record database.
        /// </summary>
        bool UpdateElement(clJobRecord pElement);

        /// <summary>
        /// Select one ore multiple jobs sorted by their IDR
        /// </summary>
        /// <param name="pJobs">The string to look for in the IDR</param>
        void SelectJobs(string pJobs);

        /// <summary>
        /// Backup all databases
        /// </summary>
        bool BackupDatabases(string pDatabaseBackupPath);

        /// <summary>
        /// Adds a new record.
        /// </summary>
        /// <param name="pRecordToAdd">The new record to add.</param>
        /// <returns>True if successful. False otherwise.</returns>
        bool AddNewRecordFromMetrowin(clRecord pRecordToAdd);

        /// <summary>
        /// Add a new element to the job record database.
        /// </summary>
        bool AddElement(clJobRecord pElement);

        /// <summary>
        /// Updates all wells in the wells database.
        /// </summary>
        /// <param name="pWells">The well list to update.</param>
        bool UpdateWellsFromMetrowin(List<clWellRecord> pWells);

        /// <summary>
        /// Delete a Job from the database
        /// </summary>
        bool DeleteJob(string pJobIDR);

        /// <summary>
        /// Sets the overwrite flag.
        /// </summary>
        /// <param name="pResult">The result.</param>
        void SetOverwriteFlag(DIALOG_RESULT pResult);

        /// <summary>
        /// Gets the overwrite flag value.
        /// </summary>
        DIALOG_RESULT GetOverwriteFlag();

        /// <summary>
        /// Gets the add record manager.
        /// </summary>
        clAddRecordManager GetAddRecordManager();

        /// <summary>
        /// Returns true if the file has already been imported
        /// </summary>
        bool IsFileAlreadyContainedInDatabase(string pFileFullPath);

        /// <summary>
        /// Gets the list of current tool selection.
        /// </summary>
        List<clToolRecord> GetCurrentGaugeSelection();
        
        /// <summary>
        /// Gets the list of current search result.
        /// </summary>
        List<clToolRecord> GetCurrentSearchResult();
        
        /// <summary>
        /// Gets the list of serial numbers availables.
        /// </summary>
        /// <param name="pShowDeleted">The showdeleted gauge mode</param>
        /// <returns>A list of strings, all with different numbers but sorted ascending</returns>
        ArrayList GetAvailableSerialNumbers(bool pShowDeleted);
        
        /// <summary>
        /// Gets the job selection.
        /// </summary>
        List<clJobRecord> GetCurrentJobSelection();
		
		/// <summary>
		/// Returns the clWellRecord matching the given name.
		/// </summary>
		/// <param name="pWellName">The name of the well to search for.</param>
		/// <returns>The clWellrecord matching the given name or null if nothing matches.</returns>
		clWellRecord GetWellRecordFromName(string pWellName);

        /// <summary>
        /// Returns the clCustomerRecord matching the given name.
        /// </summary>
        /// <param name="pCustomerName">The name of the Customer to search for.</param>
        /// <returns>The clCustomerRecord matching the given name or null if nothing matches.</returns>
        clCustomerRecord GetCustomerRecordFromName(string pCustomerName);

        /// <summary>
        /// Removes the specified record from the database.
        /// </summary>
        /// <param name="pRecord">The record to remove.</param>
        bool RemoveRecord(clJobRecord pRecord);

        /// <summary>
        /// Gets the used well list.
        /// </summary>
        ArrayList GetUsedWells();

        /// <summary>
        /// Gets the used gauge type list.
        /// </summary>
        ArrayList GetUsedGaugeTypes();
        
        /// <summary>
        /// Gets the list of available OID (Operator ID) available
        /// </summary>
        /// <param name="pShowDeleted">The showdeleted mode</param>
        /// <returns>A list of strings, all with different OIDs but sorted ascending, empty OIDs can be accessed on the empty string ("") key</returns>
        ArrayList GetAvailableOID(bool pShowDeleted);

        /// <summary>
        /// Get a list of Tool Record for a specified OID
        /// </summary>
        /// <param name="pOID">The OID to search for</param>
        /// <param name="pShowDeleted">The showdeleted mode</param>
        /// <param name="pShowEmptyOID">Show tool with empty (not assigned) OID</param>
        /// <returns>A list of Tool Record object with the specified OID value</returns>
        List<clToolRecord> GetToolRecordsFromOID(string pOID, bool pShowDeleted, bool pShowEmptyOID);

        /// <summary>
        /// Gets the job list corresponding to the specified well.
        /// </summary>
        /// <param name="pWellName">The well to search for.</param>
        /// <returns>The jobs that matches, null otherwise.</returns>
        List<clJobRecord> GetJobRecordFromWellName(string pWellName, bool pShowDeleted);
        
        /// <summary>
        /// Gets the job list corresponding to the specified customer.
        /// </summary>
        /// <param name="pCustomerName">The Customer to search for.</param>
        /// <returns>The jobs that matches, null otherwise.</returns>
        List<clJobRecord> GetJobRecordFromCustomerName(string pCustomerName, bool pShowDeleted);

        /// <summary>
        /// Returns all tool records corresponding to the given job IDR.
        /// </summary>
        /// <param name="pIDR">The IDR to search for.</param>
        /// <param name="pShowDeleted">To show deleted job</param>
        /// <returns>A list of tool record object. If no tool record is found, an empty list is returned.</returns>
        List<clToolRecord> GetToolRecordsFromJobIDR(string pIDR, bool pShowDeleted);

        /// <summary>
        /// Gets all the jobs related to the specified serial number.
        /// </summary>
        /// <param name="pSN">The serial number to search for.</param>
        /// <returns>The list of jobs. If no job is found, an empty list is returned.</returns>
        List<clJobRecord> GetJobRecordsFromSN(long pSN);

        /// <summary>
        /// Gets the list of the records using the specified gauge type.
        /// </summary>
        /// <param name="pGaugeType">The gauge type to search for</param>
        /// <param name="pShowDeleted">If true, the search result can contains deleted records.</param>
        /// <returns>The list of records using the specified gauge type</returns>
        List<clToolRecord> GetToolRecordsFromGaugeType(string pGaugeType, bool pShowDeleted);

        /// <summary>
        /// Gets the job corresponding to the given IDR.
        /// </summary>
        /// <param name="pIDR">The IDR to use.</param>
        /// <returns>The job corresponding to the given IDR. null if the IDR doesn't exist.</returns>
        clJobRecord GetJobFromIDR(string pIDR);

        /// <summary>
        /// Returns all "Temporary jobs"
        /// </summary>
        List<clJobRecord> GetTemporaryJobs(long pSerialNumber);

        /// <summary>
        /// Return true if the IDR is already present in the database
        /// </summary>
        bool IsIDRAlreadyPresent(string pIDR);

        /// <summary>
        /// Retrieves the Tool record from a serial number
        /// </summary>
        /// <param name="pSN">The serial number of the tool to retrieve</param>
        /// <returns>The Tool record, null if no tool matches the request</returns>
        clToolRecord GetToolFromSN(long pSN);

        /// <summary>
        /// Returns the list of tool record in the database. The list is sorted with ID numbers
        /// </summary>
        /// <param name="pShowDeleted">true to have the deleted ones in the list, false otherwise.</param>
        /// <returns>The list of tool records.</returns>
        List<clToolRecord> GetToolRecords(bool pShowDeleted);

        /// <summary>
        /// Gets an array list of available Customers names
        /// </summary>
        /// <param name="pShowDeleted">The showdeleted gauge mode</param>
        /// <param name="pOnlyUsedCustomers">If true, returns only Customers already used for a job</param>
        /// <returns>A list of strings, all with different Customers names but sorted alphabetically</returns>
        ArrayList GetCustomerNames(bool pShowDeleted, bool pOnlyUsedCustomers);
        
        /// <summary>
        /// Gets an array list of available well names
        /// </summary>
        /// <param name="pShowDeleted">The showdeleted gauge mode</param>
        /// <returns>A list of strings, all with different well names but sorted alphabetically</returns>
        ArrayList GetWellNames(bool pShowDeleted);

        /// <summary>
        /// Selects one ore multiple gauges sorted by property value inside the properties (customer, country, well, etc)
        /// </summary>
        /// <param name="pSearchString">The string to look for</param>
        void SearchFromString(string pSearchString);

        /// <summary>
        /// Selects one ore multiple gauges sorted by serial number
        /// </summary>
        /// <param name="pSN">The serial number to look for</param>
        void SearchFromSN(long pSN);

        /// <summary>
        /// Returns true if the current gauge selected is available (ie not in maintenance)
        /// </summary>
        bool IsCurrentGaugeSelectedAvailable();
		
		/// <summary>
		/// Returns true if the current gauge selected is in maintenance
		/// </summary>
		bool IsCurrentGaugeSelectedInMaintenance();
		
		/// <summary>
		/// Returns true if the current gauge selected is deleted
		/// </summary>
		bool IsCurrentGaugeSelectedDeleted();
		
		/// <summary>
		/// Gets the list of batteries
		/// </summary>
		ArrayList GetBatteries();

        /// <summary>
        /// Gets the remaining time for the battery with this serial number.
        /// </summary>
        long GetBatteryRemaining(int pBatterySN);

        /// <summary>
        /// Returns the record (if any) of the battery corresponding to the given serial number.
        /// </summary>
        /// <param name="pSN">The serial number to search for.</param>
        /// <returns>The array list of records (there should be only one).</returns>
        ArrayList GetBatteryRecord(int pSN);

        /// <summary>
        /// Gets the existing values for the given field for all tool records in the toolrecord database.
        /// </summary>
        /// <param name="pPropertyName">The property name. If the property name is not available, null is returned</param>
        /// <param name="pShowDeleted">If true, the search result can contains deleted records.</param>
        /// <param name="pDataType">The record data type, job or tool</param>
        /// <param name="pUseAllRecords">If true the search query will be applied on all record (ie previous query won't be used)</param>
        /// <returns>A list of existing value for this property.</returns>
        ArrayList GetExistingValuesFromPropertyName(string pPropertyName, bool pShowDeleted, SELECTION pDataType, bool pUseAllRecords);

        /// <summary>
        /// Gets the serial numbers that contains the search value for the given property.
        /// </summary>
        /// <param name="pPropertyName">The property name to search for</param>
        /// <param name="pPropertyValue">The property value (string) to search for.</param>
        /// <param name="pShowDeleted">If true, the search result can contains deleted records.</param>
        /// <param name="pDataType">The record data type, job or tool</param>
        /// <param name="pUseAllRecords">If true the search query will be applied on all record (ie previous query won't be used)</param>
        /// <returns>All serial numbers that match the search criteria.</returns>
        ArrayList GetSerialNumberFromPropertyNameAndValue(string pPropertyName, string pPropertyValue, bool pShowDeleted, SELECTION pDataType, bool pUseAllRecords);
        
        /// <summary>
		/// Adds the given operator name to the database. 
		/// </summary>
		/// <param name="pOperatorName">The operator name</param>
		/// <returns>True if success, false otherwise.</returns>
		bool AddOperator(string pOperatorName);
		
		/// <summary>
		/// Adds the given customer to the database.
		/// </summary>
		/// <param name="pCustomerRecord">The customer to add.</param>
		/// <returns>True if success, false otherwise.</returns>
		bool AddCustomer(clCustomerRecord pCustomerRecord);
		
		/// <summary>
		/// Adds the given well to the database.
		/// </summary>
		/// <param name="pWellRecord">The well to add.</param>
		/// <returns>True if success, false otherwise.</returns>
		bool AddWell(clWellRecord pWellRecord);

        /// <summary>
        /// Gets the Operators list.
        /// </summary>
        /// <returns>The operator list.</returns>
        ArrayList GetOperators();

        /// <summary>
        /// Executes a search based on the advanced filters.
        /// </summary>
        /// <param name="pShowDeleted">Show the deleted gauge flags.</param>
        /// <returns>True for a successful search, false otherwise.</returns>
        bool ExecuteSearchByAdvancedFiltering(bool pShowDeleted);
    }
}
