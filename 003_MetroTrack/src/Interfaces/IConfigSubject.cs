/*
 * Declares how IConfigObserver objects register and get told which configuration change requires a
 * database update.
 */
namespace MetroTrack.Interfaces
{
    public interface IConfigSubject
    {
        void AddObserver(IConfigObserver pObserver);
        void RemoveObserver(IConfigObserver pObserver);
        void NotifyUpdateDatabaseRequired(CONFIG_CHANGED pChangeType);
    }
}
