namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Representations of adc test parameters
    /// </summary>
    public class clResultADC_Measure : clASICTestResult
    {
        #region Public definitions
        /// <summary>
        /// Default contructor
        /// </summary>
        public clResultADC_Measure()
            : base()
        {
            // This is the single field reported by the ADC measure test.
            Names.Add("ADC_DATA");
        }
        #endregion
    }
}
