namespace MetroTrack.Interfaces
{
    /// <summary>
    /// The interface for Subject in the observer pattern.
    /// </summary>
    internal interface IModelSubject
    {
        /// <summary>
        /// Subject side of the model observer pattern; each Notify method maps to one
        /// IModelObserver callback.
        /// </summary>
        void AddObserver(IModelObserver pObserver);
        void RemoveObserver(IModelObserver pObserver);        
        void Notify();
        void NotifyNewGaugeSelected();
        void NotifyDatabaseUpdated();
        void NotifySearchResultUpdated();
    }
}
