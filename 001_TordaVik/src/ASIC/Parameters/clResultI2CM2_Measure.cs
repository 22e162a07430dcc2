namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Two results from the numeric sensor, as clResultCIF_Measure.
    /// </summary>
    public class clResultI2CM2_Measure : clASICTestResult
    {
        public clResultI2CM2_Measure()
        {
            Names.Add("Pressure");
            Names.Add("Temperature");
        }
    }
}
