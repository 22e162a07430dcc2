using System;
using System.Collections.Generic;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Classe contenant les noms des resultats d'une procédure de test pour un ASIC quelconque.
    /// Names[i] labels the answer's result i.
    /// </summary>
    public class clASICTestResult
    {
        /// <summary>
        /// Noms des resultats, dans l'ordre de la reponse
        /// </summary>
        private List<String> _names;

        /// <summary>
        /// Set by the results whose values can be shown bit by bit (viewResult)
        /// </summary>
        protected bool _isViewEnabled;

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public clASICTestResult()
        {
            _names = new List<string>();
            _isViewEnabled = false;
        }

        /// <summary>
        /// Parametre permetant d'obtenir le nom des resultats du test.
        /// </summary>
        public List<String> Names
        {
            get { return _names; }
        }

        /// <summary>
        /// Shows result pResultNumber of value pResult; a result without a view shows nothing.
        /// </summary>
        public virtual void viewResult(int pResultNumber, uint pResult)
        {
        }
    }
}
