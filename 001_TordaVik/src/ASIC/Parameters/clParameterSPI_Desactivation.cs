/*
 * Describes one value that sets whether the SPI outputs are on, defaulting to zero, chosen from a
 * two-entry combo.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterSPI_Desactivation : clASICTestParam
    {
        public clParameterSPI_Desactivation()
        {
            _names.Add("Config sorties SPI");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> gpioComboNames = new List<tsValues>();
            // The meaning is inverted compared with the Disable/Enable lists elsewhere: 0 means
            // the outputs are active and 1 means they are disabled.
            gpioComboNames.Add(new tsValues("Sorties SPI activées"      , 0));
            gpioComboNames.Add(new tsValues("Sorties SPI désactivées"   , 1));
            
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, gpioComboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // On cancel the zero default remains and this returns true.
            return (_values.Count > 0);
        }
    }
}
