/*
 * Holds one parameter, the I2C master 1 speed index, initially 0, which a one-tab combo dialog
 * replaces when closed with OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One combo value: the speed index of the I2C master 1, fastest first.
    /// </summary>
    public class clParameterI2C_Configuration : clASICTestParam
    {
        public clParameterI2C_Configuration()
        {
            _names.Add("I2C speed (kHz)");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> comboNames = new List<tsValues>();
            // Values are indexes, 400 kHz being 0 and 100 kHz being 1, the same coding as the I2C
            // master 2 parameter.
            comboNames.Add(new tsValues("400", 0));
            comboNames.Add(new tsValues("100", 1));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, comboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            return (_values.Count > 0);
        }
    }
}
