using System.Collections.Generic;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Result viewable bit by bit; labels mirror the bit list of clParameterPREG_ConfigASIC.
    /// </summary>
    public class clResultPREG_ConfigASIC : clASICTestResult
    {
        public clResultPREG_ConfigASIC()
        {
            Names.Add("ASIC Configuration");
            _isViewEnabled = true;
        }

        /// <summary>
        /// pResultNumber is ignored since there is only one result; bit n of pResult ticks the box
        /// of the label whose value is n.
        /// </summary>
        public override void viewResult(int pResultNumber, uint pResult)
        {
            List<tsValues> bitNames = new List<tsValues>();
            bitNames.Add(new tsValues("SWD Wakeup", 0));
            bitNames.Add(new tsValues("UART Wakeup", 1));
            bitNames.Add(new tsValues("CIF Wakeup", 2));
            bitNames.Add(new tsValues("Timer 1S Startup", 3));
            bitNames.Add(new tsValues("NRST SW control", 4));

            dlgDisplayBitResult dlg = new dlgDisplayBitResult(bitNames, pResult);
            dlg.ShowDialog();
        }
    }
}
