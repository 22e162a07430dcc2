/*
 * Describes the SWD wake-up choice, defaulting to zero. It is picked from a two-entry combo where
 * 0 is désactivé and 1 is activé.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterPREG_SWD : clASICTestParam
    {
        public clParameterPREG_SWD()
        {
            _names.Add("Réveil SWD");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> gpioComboNames = new List<tsValues>();
            gpioComboNames.Add(new tsValues("désactivé", 0));
            gpioComboNames.Add(new tsValues("activé"   , 1));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, gpioComboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // The zero default set in the constructor keeps this true even when the dialog is
            // cancelled.
            return (_values.Count > 0);
        }
    }
}
