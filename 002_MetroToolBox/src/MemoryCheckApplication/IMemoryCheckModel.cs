namespace MetroToolBox.MemoryCheckApplication
{
    /// <summary>
    /// Per-byte result of comparing redundant memory copies.
    /// </summary>
    public enum BYTE_REDUNDANCY_STATUS:byte
    {
        OK = 0,
        NOK,
        /// <summary>
        /// For parameter bytes that differ between batteries by design and so are not compared.
        /// </summary>
        NOT_APPLICABLE  //Dans le cas de la partie des paramètres où il y a des valeurs 
        //ad hoc ne pouvant pas être comparé avec les autres batteries
    }

    /// <summary>
    /// Model queries used by the memory check dialog to lay out and check redundant memories.
    /// </summary>
    public interface IMemoryCheckModel
    {

        /// <summary>
        /// Accesseur pour la taille individuel d'un memoire.
        /// </summary>
        /// <returns></returns>
        void GetFileInformation(ref long pSingleMemorySize, ref uint pDataBlockSize, ref int pNumberOfSubMemory, ref uint pDataPointer, out int pNumberOfParametersRedundancyMemories);



        /// <summary>
        /// Accesseur pour recevoir les submemoires de chaque memoire redondante.
        /// </summary>
        /// <returns>Un array des submemoires choisi par l'utilisateur.</returns>
        int[] GetSelectedSubMemories();

        /// <summary>
        /// Setteur pour changer la submemoire séléctionnée pour une memoire.
        /// </summary>
        /// <param name="pSubMemoryID"> L'ID de la sous-memoire dont sa memoire est changée.</param>
        /// <param name="pMemoryToUse">Le nouveau numéro de la memoire que subMemoryID va utilisé.</param>
        void SetSelectedSubMemory(int pSubMemoryID, int pMemoryToUse);

        /// <summary>
        /// Vérifie si les submemoires sont toutes valides comme choix de memoire.
        /// <para> Si false , le bouton "Get Status" est désactivé. </para>
        /// </summary>
        /// <returns></returns>
        bool IsMemorySelectionValid();

        /// <summary>
        /// Fonction qui vérifie si le binaire est chargé en mémoire, pour determiner
        /// si le boutton de reload est actif ou non.
        /// </summary>
        /// <returns></returns>
        bool IsDataLoaded();



    }
}
