using System.Windows.Forms;
using MetroTrack.Data;

namespace MetroTrack.Interfaces
{
    /// <summary>
    /// The generic interface for databases.
    /// </summary>
    public interface IDatabase
    {
        /// <summary>
        /// Creates the dtabase.
        /// </summary>
        bool Create();

        /// <summary>
        /// Returns true if the database is already created.
        /// </summary>
        bool IsDatabaseCreated();

        /// <summary>
        /// Loads the database.
        /// </summary>
        bool Load();

        /// <summary>
        /// Saves the database.
        /// </summary>
        /// <param name="pCheckWritting">Check flag when writting file</param>
        bool Save(bool pCheckWritting);

        /// <summary>
        /// Add an element to the database.
        /// </summary>
        /// <param name="pRecordToAdd">The new record to add.</param>
        bool AddElement(clDatabaseRecord pRecordToAdd);

        /// <summary>
        /// Remove an element from the database.
        /// </summary>
        /// <param name="pRecordToRemove">The element to remove.</param>
        bool RemoveElement(clDatabaseRecord pRecordToRemove);

        /// <summary>
        /// Saves an element in the database.
        /// </summary>
        /// <param name="pElementToSave">The element to save.</param>
        bool SaveElement(clDatabaseRecord pElementToSave);
        
        /// <summary>
        /// Generates a backup file (to the specified path) of the current database.
        /// </summary>
        /// <param name="pBackupPath">The backup path.</param>
        /// <returns>True if successful.</returns>
        bool Backup(string pBackupPath);

        /// <summary>
        /// Returns the database id (of the current instance)
        /// </summary>
        int GetDatabaseID();
    }
}
