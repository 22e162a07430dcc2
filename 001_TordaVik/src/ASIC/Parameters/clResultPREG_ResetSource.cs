using System.Collections.Generic;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Result whose value can be opened as a bit view of the sources of the last reset.
    /// </summary>
    public class clResultPREG_ResetSource : clASICTestResult
    {
        public clResultPREG_ResetSource()
        {
            Names.Add("Reset Source");
            _isViewEnabled = true;
        }

        /// <summary>
        /// pResultNumber is ignored since there is only one result; bit n of pResult ticks the box
        /// of the label whose value is n.
        /// </summary>
        public override void viewResult(int pResultNumber, uint pResult)
        {
            List<tsValues> bitNames = new List<tsValues>();
            bitNames.Add(new tsValues("Power On Reset", 0));
            bitNames.Add(new tsValues("NRST pin", 1));
            bitNames.Add(new tsValues("Software reset", 2));
            bitNames.Add(new tsValues("Watchdog", 3));
            bitNames.Add(new tsValues("SWD", 4));

            dlgDisplayBitResult dlg = new dlgDisplayBitResult(bitNames, pResult);
            dlg.ShowDialog();
        }
    }
}
