namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Two results: the frequencies measured at the oscillator and at the mixer output.
    /// </summary>
    public class clResultCIF_Mixer : clASICTestResult
    {
        public clResultCIF_Mixer()
        {
            Names.Add("Oscillator frequency");
            Names.Add("Mixer frequency");
        }
    }
}
