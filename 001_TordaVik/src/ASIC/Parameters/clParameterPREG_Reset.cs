/*
 * Holds one parameter, the kind of reset to request, starting at 0. It is replaced by the user's
 * pick in a one-tab combo dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One combo value: the reset the command asks for.
    /// </summary>
    public class clParameterPREG_Reset : clASICTestParam
    {
        public clParameterPREG_Reset()
        {
            _names.Add("Reset command");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> comboNames = new List<tsValues>();
            // Reset CPU sends 0 and Reset ASIC sends 1; list order is kept, so the combo index
            // equals the value.
            comboNames.Add(new tsValues("Reset CPU", 0));
            comboNames.Add(new tsValues("Reset ASIC", 1));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, comboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            return (_values.Count > 0);
        }
    }
}
