namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Result holding a single value labelled as the numeric sensor's chip ID.
    /// </summary>
    public class clResultI2CM2_ID : clASICTestResult
    {
        public clResultI2CM2_ID()
        {
            Names.Add("Sensor Chip ID");
        }
    }
}
