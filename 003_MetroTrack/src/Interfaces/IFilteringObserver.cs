namespace MetroTrack.Interfaces
{
    /// <summary>
    /// Implemented by components that must refresh when the applied filters change.
    /// </summary>
    public interface IFilteringObserver
    {
        /// <summary>
        /// Called to warn the observer that a new list is available.
        /// </summary>
        void UpdateAppliedFilters();
    }
}
