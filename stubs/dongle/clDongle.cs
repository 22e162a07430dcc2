// Stand-in for the hardware dongle writer used by the option generator: no dongle device is
// here, so every write reports that none was found.
using System;

namespace TordaVik.Security.OptionGenerator
{
    /// <summary>
    /// Stand-in for the dongle: finds no dongle.
    /// </summary>
    public class clDongle
    {
        /// <summary>
        /// Would write the validity date into the dongle; there is none here.
        /// </summary>
        public void WriteValues(DateTime pValidity, int pValue)
        {
            throw new InvalidOperationException("No dongle found");
        }
    }
}
