/*
 * Holds one parameter, whether the 1-second timer starts up: 0 for Disabled or 1 for Enabled, set
 * through a one-tab combo dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterTIMER1S_Startup : clASICTestParam
    {
        public clParameterTIMER1S_Startup()
        {
            _names.Add("Timer 1S Startup");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> comboNames = new List<tsValues>();
            comboNames.Add(new tsValues("Disabled", 0));
            comboNames.Add(new tsValues("Enabled", 1));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, comboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // After Cancel the old value stays, so this still returns true when the list held one.
            return (_values.Count > 0);
        }
    }
}
