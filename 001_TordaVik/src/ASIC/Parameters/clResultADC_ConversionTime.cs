namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Representations of adc test parameters
    /// </summary>
    public class clResultADC_ConversionTime : clASICTestResult
    {
        #region Public definitions
        /// <summary>
        /// Default contructor
        /// </summary>
        public clResultADC_ConversionTime()
            : base()
        {
            // This is the only result field, and its unit is in the name.
            Names.Add("Conversion Time (µs)");
        }
        #endregion
    }
}
