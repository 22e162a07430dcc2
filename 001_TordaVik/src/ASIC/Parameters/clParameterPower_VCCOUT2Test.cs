/*
 * Describes the VCCOUT2 state as one value, defaulting to zero, picked from an OFF/ON combo.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterPower_VCCOUT2Test : clASICTestParam
    {
        public clParameterPower_VCCOUT2Test()
        {
            _names.Add("VCCOUT2 State");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> gpioComboNames = new List<tsValues>();
            // OFF is paired with 0 and ON with 1.
            gpioComboNames.Add(new tsValues("OFF", 0));
            gpioComboNames.Add(new tsValues("ON", 1));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, gpioComboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // On cancel the zero default stays, so this still returns true.
            return (_values.Count > 0);
        }
    }
}
