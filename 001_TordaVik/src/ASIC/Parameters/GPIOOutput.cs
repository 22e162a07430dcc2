/*
 * Lists the two directions, Input as 0 and Output as 1, as name and code pairs in a static list
 * returned by GetGPIOOutputs; a code can be read back as a list index, for example 1 gives Output.
 */
using System.Collections.Generic;
namespace TordaVik.ASIC.Parameters
{
    #region Public Structs/Classes

    public class GPIOOutput
    {
        #region public properties

        public string Name { get; private set; }
        public uint Value { get; private set; }

        #endregion

        #region public constructors

        public GPIOOutput(string pName, uint pValue)
        {
            Name = pName;
            Value = pValue;
        }

        #endregion

        #region static members

        /// <summary>
        /// readonly fixes only the reference; the list's contents can still change.
        /// </summary>
        private static readonly List<GPIOOutput> possibleGPIOOutput =
            new List<GPIOOutput>
                {
                    new GPIOOutput("Input", 0),
                    new GPIOOutput("Output", 1)
                };

        #endregion

        #region public static methods

        public static List<GPIOOutput> GetGPIOOutputs()
        {
            return possibleGPIOOutput;
        }
        #endregion

    }

    #endregion
}
