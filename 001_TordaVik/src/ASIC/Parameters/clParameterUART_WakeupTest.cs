/*
 * Describes the UART wake-up choice as one value, defaulting to zero, picked from a
 * Disabled/Enabled combo.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterUART_WakeupTest : clASICTestParam 
    {

        public clParameterUART_WakeupTest()
        {
            _names.Add("UART Wakeup");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> UARTWakeupConf = new List<tsValues>();
            // Disabled is paired with 0 and Enabled with 1.
            UARTWakeupConf.Add(new tsValues("Disabled", 0));
            UARTWakeupConf.Add(new tsValues("Enabled", 1));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, UARTWakeupConf, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // On cancel the zero default remains, so this still returns true.
            return (_values.Count > 0);
        }
    }
}
