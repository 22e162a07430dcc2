using System;
using System.Collections.Generic;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Classe abstraite contenant les parametres d'une procédure de test pour un ASIC quelconque.
    /// </summary>
    public abstract class clASICTestParam
    {
        /// <summary>
        /// _names and _values are parallel lists: the value at index i belongs to the parameter
        /// named at index i.
        /// </summary>
        protected List<String> _names;
        protected List<UInt32> _values;

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public clASICTestParam()
        {
            // Both lists start empty so subclasses can add their names and default values in their
            // own constructors.
            _names = new List<string>();
            _values = new List<uint>();

            
        }
        /// <summary>
        /// Parametre permetant d'obtenir les valeurs d'un test
        /// </summary>
        /// <returns>Si la construction des parametres a reussi ou non</returns>
        public abstract bool BuildParameters();
        /// <summary>
        /// The setter replaces the whole list, so callers holding the old reference no longer see
        /// changes.
        /// </summary>
        public List<UInt32> Values
        {
            get
            {
                return _values;
            }
            set
            {
                _values = value;
            }

        }
        /// <summary>
        /// Parametre permetant d'obtenir le nom des parametres du test.
        /// </summary>
        public List<String> Names
        {
            get
            {
                return _names;
            }
            set
            {
                _names = value;
            }
        }


    }
}
