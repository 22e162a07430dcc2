/*
 * Holds the WriteProtect choice, with 0 as its default.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One parameter chosen from a list: Disable gives 0 and Enable gives 1.
    /// </summary>
    public class clParameterI2CM2_WriteProtect : clASICTestParam
    {
        public clParameterI2CM2_WriteProtect()
        {
            _names.Add("WriteProtect");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> comboNames = new List<tsValues>();
            comboNames.Add(new tsValues("Disable", 0));
            comboNames.Add(new tsValues("Enable"  , 1));

            // The two-entry list fills only the first combo slot.
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, comboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // Cancelling leaves the zero default, so the count is 1 and the result is true.
            return (_values.Count > 0);
        }
    }
}
