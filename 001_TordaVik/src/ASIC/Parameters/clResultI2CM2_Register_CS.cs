using System.Collections.Generic;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Result viewable bit by bit; labels mirror the bit list of clParameterI2CM2_CSRegister.
    /// </summary>
    public class clResultI2CM2_Register_CS : clASICTestResult
    {
        public clResultI2CM2_Register_CS()
        {
            Names.Add("C/S Register");
            _isViewEnabled = true;
        }

        /// <summary>
        /// pResultNumber is ignored since there is only one result; bit n of pResult ticks the box
        /// of the label whose value is n.
        /// </summary>
        public override void viewResult(int pResultNumber, uint pResult)
        {
            List<tsValues> bitNames = new List<tsValues>();
            bitNames.Add(new tsValues("HighFreqEn", 3));
            bitNames.Add(new tsValues("Pres Out", 4));
            bitNames.Add(new tsValues("Temp Out", 5));
            bitNames.Add(new tsValues("PEnable", 8));
            bitNames.Add(new tsValues("TEnable", 9));
            bitNames.Add(new tsValues("PPolarity", 10));
            bitNames.Add(new tsValues("TPolarity", 11));
            bitNames.Add(new tsValues("Write Protect", 13));

            dlgDisplayBitResult dlg = new dlgDisplayBitResult(bitNames, pResult);
            dlg.ShowDialog();
        }
    }
}
