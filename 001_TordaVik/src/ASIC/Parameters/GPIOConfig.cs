/*
 * Holds the three selectable options as name and code pairs, Disabled 0, Pull Down 1 and Pull Up
 * 2, in one static list built on first use of the class and returned by GetGPIOConfigs.
 */
using System.Collections.Generic;
namespace TordaVik.ASIC.Parameters
{
    #region Public Structs/Classes

    public class GPIOConfig
    {
        #region public properties

        public string Name { get; private set; }
        public uint Value { get; private set; }

        #endregion

        #region public constructors

        /// <summary>
        /// Name and Value can only be set here, so an option never changes after construction.
        /// </summary>
        public GPIOConfig(string pName, uint pValue)
        {
            Name = pName;
            Value = pValue;
        }

        #endregion

        #region static members

        private static readonly List<GPIOConfig> possibleGPIOConfig =
            new List<GPIOConfig>
                {
                    new GPIOConfig("Disabled", 0),
                    new GPIOConfig("Pull Down", 1),
                    new GPIOConfig("Pull Up", 2)
                };

        #endregion

        #region public static methods

        public static List<GPIOConfig> GetGPIOConfigs()
        {
            return possibleGPIOConfig;
        }

        #endregion
    }

    #endregion
}
