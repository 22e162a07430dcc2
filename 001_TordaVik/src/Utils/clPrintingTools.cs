namespace TordaVik.Utils
{
    using System.Collections;
    using System.Drawing.Printing;

    /// <summary>
    /// classe qui permet d'utiliser les méthodes d'impression du compteur.
    /// </summary>
    public class clPrintingTools
    {

        #region Fields (1) 

        // Private Fields (1) 

        // Définition de l'instance unique de cette classe
        private static clPrintingTools _uniqueInstance;

        #endregion Fields 

        #region Constructors (1) 

        // Singleton constructor
        private clPrintingTools()
        {
        }

        #endregion Constructors 

        #region Methods (2) 

        // Public Methods (2) 

        /// <summary>
        /// on récupère dans la méthode l'instance unique de la classe clPrintingTools.
        /// </summary>
        /// <returns>instance de la classe.</returns>
        public static clPrintingTools GetInstance()
        {
            // Allocation de l'instance si non déjà allouée.
            if (_uniqueInstance == null)
                _uniqueInstance = new clPrintingTools();

            // This lazy creation is not locked, so two threads calling it at the same time could
            // each build an instance.
            return _uniqueInstance;
        }

        /// <summary>
        /// Permet de récupérer la liste des imprimantes installées sur la machine.
        /// </summary>
        /// <returns>une ArrayList contenant les imprimantes trouvées.</returns>
        public ArrayList GetInstalledPrinters()
        {
            ArrayList lResult = new ArrayList();

            // Printer names are returned as strings in the order the system reports them; the list
            // is empty when no printer is installed.
            foreach (string lPrinter in PrinterSettings.InstalledPrinters)
            {
                lResult.Add(lPrinter);
            }

            return lResult;
        }
        #endregion Methods 
    }
}
