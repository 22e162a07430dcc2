namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Representation of cif measure test results
    /// </summary>
    public class clResultCIF_Measure : clASICTestResult
    {
        #region Public definitions
        /// <summary>
        /// Default contructor
        /// </summary>
        public clResultCIF_Measure()
            : base()
        {
            // Two fields, named in the order they are added.
            Names.Add("Pressure");
            Names.Add("Temperature");
        }
        #endregion
    }
}
