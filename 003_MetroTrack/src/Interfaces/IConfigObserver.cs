namespace MetroTrack.Interfaces
{
    /// <summary>
    /// Implemented by components that must rebuild their databases after a configuration change.
    /// </summary>
    public interface IConfigObserver
    {
        /// <summary>
        /// Update all database that need it (requested because of a change in the configuration)
        /// </summary>
        void UpdateDatabaseRequired(CONFIG_CHANGED pChangeType);
    }
}
