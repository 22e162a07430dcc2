/*
 * Holds one parameter, the sensor EEPROM page number, starting at 0. The user replaces it by
 * picking a page in a one-tab combo dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One combo value: the numeric sensor's EEPROM page to read.
    /// </summary>
    public class clParameterI2CM2_EEPROM_Sensor : clASICTestParam
    {
        public clParameterI2CM2_EEPROM_Sensor()
        {
            _names.Add("EEPROM page");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> comboNames = new List<tsValues>();
            // Each page's value equals its number, so Page 2 sends 2; the combo keeps this order,
            // so index and value match.
            comboNames.Add(new tsValues("Page 0", 0));
            comboNames.Add(new tsValues("Page 1", 1));
            comboNames.Add(new tsValues("Page 2", 2));
            comboNames.Add(new tsValues("Page 3", 3));
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, comboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            return (_values.Count > 0);
        }
    }
}
