/*
 * Holds one parameter, the number of the I2C memory to test, from 0 to 7, starting at 0. The user
 * changes it through a one-tab combo dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One combo value: the I2C memory to test, by its address pins 0 to 7.
    /// </summary>
    public class clParameterI2C_Memory : clASICTestParam
    {
        public clParameterI2C_Memory()
        {
            _names.Add("Memory to test");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> comboNames = new List<tsValues>();
            // Each entry's value equals its number, so picking Memory I2C 5 makes the value 5.
            comboNames.Add(new tsValues("Memory I2C 0", 0));
            comboNames.Add(new tsValues("Memory I2C 1", 1));
            comboNames.Add(new tsValues("Memory I2C 2", 2));
            comboNames.Add(new tsValues("Memory I2C 3", 3));
            comboNames.Add(new tsValues("Memory I2C 4", 4));
            comboNames.Add(new tsValues("Memory I2C 5", 5));
            comboNames.Add(new tsValues("Memory I2C 6", 6));
            comboNames.Add(new tsValues("Memory I2C 7", 7));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, comboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // After Cancel, _values is left as it was, and this returns whether it still holds a
            // value.
            return (_values.Count > 0);
        }
    }
}
