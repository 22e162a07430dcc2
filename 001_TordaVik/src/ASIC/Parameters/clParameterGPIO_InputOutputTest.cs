/*
 * Describes a two-value test, input GPIO then output GPIO, both starting at zero. BuildParameters
 * builds two identical lists that pair the labels GPIO0 to GPIO12 with the numbers 0 to 12. It
 * passes them to a combo dialog after the parameter names, and keeps the dialog's values only when
 * the user presses OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterGPIO_InputOutputTest : clASICTestParam
    {
        /// <summary>
        /// Names and default values are added in the same order, so index i of each list describes
        /// the same parameter.
        /// </summary>
        public clParameterGPIO_InputOutputTest()
        {
            _names.Add("Input GPIO");
            _names.Add("Output GPIO");

            _values.Add(0);
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            // Thirteen entries, where label GPIOn carries the number n; for example GPIO7 goes
            // with 7.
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

            // Same thirteen pairs as the first list, built as a separate list and passed in the
            // second list slot.
            List<tsValues> gpioBitNames = new List<tsValues>();
            gpioBitNames.Add(new tsValues("GPIO0", 0));
            gpioBitNames.Add(new tsValues("GPIO1", 1));
            gpioBitNames.Add(new tsValues("GPIO2", 2));
            gpioBitNames.Add(new tsValues("GPIO3", 3));
            gpioBitNames.Add(new tsValues("GPIO4", 4));
            gpioBitNames.Add(new tsValues("GPIO5", 5));
            gpioBitNames.Add(new tsValues("GPIO6", 6));
            gpioBitNames.Add(new tsValues("GPIO7", 7));
            gpioBitNames.Add(new tsValues("GPIO8", 8));
            gpioBitNames.Add(new tsValues("GPIO9", 9));
            gpioBitNames.Add(new tsValues("GPIO10", 10));
            gpioBitNames.Add(new tsValues("GPIO11", 11));
            gpioBitNames.Add(new tsValues("GPIO12", 12));

            // The two null arguments fill the remaining list slots.
            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, gpioComboNames, gpioBitNames, null, null);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // After a cancel, the zero defaults from the constructor still make the count 2, so
            // this returns true.
            return (_values.Count > 0);
        }
    }
}
