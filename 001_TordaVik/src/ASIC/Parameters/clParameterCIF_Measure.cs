/*
 * Holds one parameter, the measured sensor's index. It starts at 0 and is replaced by the user's
 * choice in a one-tab combo dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One combo value: the sensor the CIF measures, as the ADC measure's sensor list.
    /// </summary>
    public class clParameterCIF_Measure : clASICTestParam
    {
        public clParameterCIF_Measure()
        {
            _names.Add("Sensor");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> comboNames = new List<tsValues>();
            comboNames.Add(new tsValues("Sensor1", 0));
            comboNames.Add(new tsValues("Sensor2", 1));
            // One list and one name give one tab, so OK yields a single value; choosing Sensor2
            // makes it [1].
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, comboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            return (_values.Count > 0);
        }
    }
}
