/*
 * Describes a one-value test whose input GPIO, defaulting to zero, is chosen from GPIO0 to GPIO12
 * in a combo dialog. Apart from the class name, its code matches
 * clParameterPower_GPIO_XTAL_SUPPLYTest line for line.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterPower_GPIO_VCCOUT2Test : clASICTestParam
    {
        public clParameterPower_GPIO_VCCOUT2Test()
        {
            _names.Add("Input GPIO");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            // Thirteen entries with label GPIOn and number n, so choosing GPIO5 goes with 5.
            List<tsValues> gpioComboNames = new List<tsValues>();
            gpioComboNames.Add(new tsValues("GPIO0", 0));
            gpioComboNames.Add(new tsValues("GPIO1", 1));
            gpioComboNames.Add(new tsValues("GPIO2", 2));
            gpioComboNames.Add(new tsValues("GPIO3", 3));
            gpioComboNames.Add(new tsValues("GPIO4", 4));
            gpioComboNames.Add(new tsValues("GPIO5", 5));
            gpioComboNames.Add(new tsValues("GPIO6", 6));
            gpioComboNames.Add(new tsValues("GPIO7", 7));
            gpioComboNames.Add(new tsValues("GPIO8", 8));
            gpioComboNames.Add(new tsValues("GPIO9", 9));
            gpioComboNames.Add(new tsValues("GPIO10", 10));
            gpioComboNames.Add(new tsValues("GPIO11", 11));
            gpioComboNames.Add(new tsValues("GPIO12", 12));

            // Only the first list slot is filled; the remaining three are null.
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, gpioComboNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // On cancel the single zero default remains, so this returns true.
            return (_values.Count > 0);
        }
    }
}
