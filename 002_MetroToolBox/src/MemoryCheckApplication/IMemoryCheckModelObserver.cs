namespace MetroToolBox.MemoryCheckApplication
{
    /// <summary>
    /// Dialog side of the memory check model; each callback matches one Notify method of the
    /// subject.
    /// </summary>
    public interface IMemoryCheckModelObserver
    {
        //Fonction update appellé par le model
        void Update(BYTE_REDUNDANCY_STATUS[] pStatus);

        //Interface implementée par le dlg et qui sert à informer l'observer 
        //qu'on désire charger le fichier binaire au démarrage de l'application
        void GetDataRequested();

        //Fonction qui indique au dlg qu'on désire "unloader" le binaire de la mémoire
        void UnloadDataRequested();

        //Fonction qui permet au dlg d'avertir le model qu'on désire connaitre les submemoires
        //à l'init ou après un reload du binaire
        void GetSelectedSubMemoriesRequested();

    }
}
