/*
 * Holds one parameter, the ASIC configuration word, starting at 0. It is built from ticked boxes
 * in a one-tab bit dialog rather than picked from a list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One configuration value built from named bits; the labels mirror those of
    /// clResultPREG_ConfigASIC, which reads the configuration back.
    /// </summary>
    public class clParameterPREG_ConfigASIC : clASICTestParam
    {
        public clParameterPREG_ConfigASIC()
        {
            _names.Add("ASIC Configuration");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> bitNames = new List<tsValues>();
            // Values here are bit numbers, so ticking UART Wakeup (bit 1) and Timer 1S Startup
            // (bit 3) gives 2 + 8 = 10.
            bitNames.Add(new tsValues("SWD Wakeup", 0));
            bitNames.Add(new tsValues("UART Wakeup", 1));
            bitNames.Add(new tsValues("CIF Wakeup", 2));
            bitNames.Add(new tsValues("Timer 1S Startup", 3));
            bitNames.Add(new tsValues("NRST SW control", 4));
            // The dialog's boxes start cleared (0) rather than at the current value.
            dlgDisplayBitParameters dlg = new dlgDisplayBitParameters(_names, bitNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            return (_values.Count > 0);
        }
    }
}
