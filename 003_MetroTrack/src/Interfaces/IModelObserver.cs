namespace MetroTrack.Interfaces
{
    /// <summary>
    /// Interface of the Observers for the IModel.
    /// </summary>
    public interface IModelObserver
    {
        /// <summary>
        /// Each callback tells an observer which part of the model changed.
        /// </summary>
        void UpdateObservers();
        void GaugeSelectionUpdated();
        void JobSelectionUpdated();
        void DatabaseUpdated();
        void SearchResultUpdated();
    }
}
