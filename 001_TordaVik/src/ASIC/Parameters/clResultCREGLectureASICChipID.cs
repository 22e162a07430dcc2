/*
 * Declares a result with a single name, ASIC Chip ID, and nothing else.
 */
namespace TordaVik.ASIC.Parameters
{
    public class clResultCREGLectureASICChipID : clASICTestResult
    {
        public clResultCREGLectureASICChipID()
        {
            Names.Add("ASIC Chip ID");
        }
    }
}
