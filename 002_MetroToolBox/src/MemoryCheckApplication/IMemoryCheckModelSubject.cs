namespace MetroToolBox.MemoryCheckApplication
{
    interface IMemoryCheckModelSubject
    {
        //Ajout un observeur a notre list d'observers.
        void AddObserver(IMemoryCheckModelObserver pObserver);

        //Retire un observeur de notre liste.
        void RemoveObserver(IMemoryCheckModelObserver pObserver);



        /// <summary>
        /// Each Notify method triggers the callback of the same name on every observer.
        /// </summary>
        void NotifyByteStatus(BYTE_REDUNDANCY_STATUS[] pStatus);
        void NotifyDataLoaded();
        void NotifyDataUnLoaded();
        void NotifySelectionChanged();
    }
}
