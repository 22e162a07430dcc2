using MetroTrack.Data;

namespace MetroTrack.Interfaces
{
    /// <summary>
    /// The interface for the controler component.
    /// </summary>
    public interface IControler
    {
        /// <summary>
        /// Calls the model to get a report.
        /// </summary>
        void GetReport(REPORT_TYPE pReportType);

        /// <summary>
        /// Export all data currently into database(s)
        /// </summary>
        void SaveData();

        /// <summary>
        /// Imports the data from a list of database file.
        /// </summary>
        /// <param name="pListOfPathToImport">The list to import.</param>
        /// <returns>True if the import is a success. False otherwise.</returns>
        bool ImportDatabase(string[] pListOfPathToImport);
        
        /// <summary>
        /// Exports all database in the specified folder (in UDB format).
        /// </summary>
        /// <param name="pExportFolderPath">The folder to use for the export.</param>
        /// <param name="pDatabasesID">The databases ID to export.</param>
        /// <returns>True if it succeded. False otherwise.</returns>
        bool ExportDatabase(string pExportFolderPath, System.Collections.ArrayList pDatabasesID);

        /// <summary>
        /// Display the configuration window.
        /// </summary>
        void DisplayConfigurationWindow(CONFIGURATION_WINDOW pWindow);

        /// <summary>
        /// Add a new record to the database from metrowin.
        /// </summary>
        /// <param name="pData">The frame message to use for tool information (metrowin message)</param>
        bool AddNewRecordFromMetrowin(byte[] pData);

        /// <summary>
        /// Updates some part of the config from data read from the Metrowin communication.
        /// </summary>
        bool AddConfigFromMetrowin(byte[] pData);

        /// <summary>
        /// Updates one element of the tool record database.
        /// </summary>
        bool UpdateElement(clToolRecord pElement);

        /// <summary>
        /// Updates one element of the job record database.
        /// </summary>
        bool UpdateElement(clJobRecord pElement);

        /// <summary>
        /// Adds an element into the database.
        /// </summary>
        bool AddElement(clJobRecord pElement);

        /// <summary>
        /// Start the gauge edition on the selection.
        /// </summary>
        bool EditCurrentGaugeSelection();

        /// <summary>
        /// Delete the current selected gauges.
        /// </summary>
        bool DeleteCurrentGaugeSelection();

        /// <summary>
        /// Start the gauge transfert on the selection.
        /// </summary>
        bool SendCurrentGaugeSelection();

        /// <summary>
        /// Revives the selected gauge (from deleted)
        /// </summary>
        bool ReviveCurrentSelection();

        /// <summary>
        /// Edit a current selection of a job record
        /// </summary>
        /// <param name="pJobRecord">The job being edited</param>
        void EditJobRecord(clJobRecord pJobRecord, bool pNewRecord);

        /// <summary>
        /// Deletes the selected Job
        /// </summary>
        void DeleteJob(string pJobIDR);
    }
}
