/*
 * Declares how IFilteringObserver objects register and get told that a new filtered list is
 * available.
 */
namespace MetroTrack.Interfaces
{
    public interface IFilteringSubject
    {
        void AddObserver(IFilteringObserver pObserver);
        void RemoveObserver(IFilteringObserver pObserver);
        void NotifyNewFilteredList();
    }
}
