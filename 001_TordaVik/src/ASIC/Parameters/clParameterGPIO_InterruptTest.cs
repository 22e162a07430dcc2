/*
 * Describes a one-value interrupt test on a single GPIO, starting at zero. BuildParameters offers
 * labels GPIO0 to GPIO12, paired with 0 to 12, through a combo dialog. It replaces the value list
 * only when the user confirms.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterGPIO_InterruptTest : clASICTestParam
    {
        public clParameterGPIO_InterruptTest()
        {
            _names.Add("GPIO");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            // Entry n carries label GPIOn and number n, so choosing GPIO12 goes with 12.
            List<tsValues> gpioNames = new List<tsValues>();
            gpioNames.Add(new tsValues("GPIO0", 0));
            gpioNames.Add(new tsValues("GPIO1", 1));
            gpioNames.Add(new tsValues("GPIO2", 2));
            gpioNames.Add(new tsValues("GPIO3", 3));
            gpioNames.Add(new tsValues("GPIO4", 4));
            gpioNames.Add(new tsValues("GPIO5", 5));
            gpioNames.Add(new tsValues("GPIO6", 6));
            gpioNames.Add(new tsValues("GPIO7", 7));
            gpioNames.Add(new tsValues("GPIO8", 8));
            gpioNames.Add(new tsValues("GPIO9", 9));
            gpioNames.Add(new tsValues("GPIO10", 10));
            gpioNames.Add(new tsValues("GPIO11", 11));
            gpioNames.Add(new tsValues("GPIO12", 12));
            // Only the first list slot is filled; the other three are null.
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, gpioNames, null, null, null);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // A cancelled dialog leaves the single zero default in place, so the result is still
            // true.
            return (_values.Count > 0);
        }
    }
}
