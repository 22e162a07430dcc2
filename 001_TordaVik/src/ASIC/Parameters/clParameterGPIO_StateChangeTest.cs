/*
 * Describes a one-value GPIO state-change test, starting at zero. Unlike the interrupt test, it
 * passes the GPIO0 to GPIO12 list to the bit dialog rather than the combo dialog. The value list
 * is replaced only on OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterGPIO_StateChangeTest : clASICTestParam
    {
        public clParameterGPIO_StateChangeTest()
        {
            _names.Add("GPIO");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            // Label GPIOn is paired with number n, from 0 to 12.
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

            // Only the first of the four list slots is used here.
            dlgDisplayBitParameters dlg = new dlgDisplayBitParameters(_names, gpioNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // On cancel the default list with its single zero remains, so this still returns true.
            return (_values.Count > 0);
        }
    }
}
