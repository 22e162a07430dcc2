/*
 * Pairs a display name with a numeric code and keeps a fixed static list of the two options,
 * Disabled 0 and Enabled 1; each Value equals its list index.
 */
using System.Collections.Generic;
namespace TordaVik.ASIC.Parameters
{
    #region Public Structs/Classes

    public class GPIOActivation
    {
        #region public properties

        public string Name { get; private set; }
        public uint Value { get; private set; }

        #endregion

        #region public constructors

        public GPIOActivation(string pName , uint pValue)
        {
            Name = pName;
            Value = pValue;
        }

        #endregion

        #region static members

        private static readonly List<GPIOActivation> possibleGPIOActivation =
            new List<GPIOActivation>
                {
                    new GPIOActivation("Disabled", 0),
                    new GPIOActivation("Enabled", 1)
                };

        #endregion

        #region public static methods

        public static List<GPIOActivation> GetGPIOActivation()
        {
            // Returns the shared list instance, not a copy, so a caller's Add or Remove changes it
            // for all callers.
            return possibleGPIOActivation;
        }

        #endregion
    }

    #endregion
}
