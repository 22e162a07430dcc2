/*
 * Describes a three-value UART test: configuration, Hiz setting and speed, each starting at zero.
 * BuildParameters builds one labelled list per value and passes all three to the UART
 * configuration dialog, in the same order as the names.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterUART_ConfigurationTest : clASICTestParam
    {
        public clParameterUART_ConfigurationTest()
        {
            _names.Add("configuration UART");
            _names.Add("Config UART Hiz");
            _names.Add("Vitesse UART");

            _values.Add(0);
            _values.Add(0);
            _values.Add(0);
        }

        public override bool BuildParameters()
        {

            List<tsValues> confParams = new List<tsValues>();
            // Numbers 0 to 3 go with four labels, and each label states what its own 0 and 1 mean.
            confParams.Add(new tsValues("Data size 0:8 1:7", 0));
            confParams.Add(new tsValues("Parity 0:OFF 1:ON", 1));
            confParams.Add(new tsValues("Parity 0:Even 1:Odd", 2));
            confParams.Add(new tsValues("Level 0:RS232 1:TTL", 3));

            List<tsValues> confOn = new List<tsValues>();
            // Disabled is paired with 0 and Enabled with 1.
            confOn.Add(new tsValues("Disabled", 0));
            confOn.Add(new tsValues("Enabled", 1));

            List<tsValues> confSpeed = new List<tsValues>();
            // The number is the list position, not the baud rate. For example, 115200 goes with 3.
            confSpeed.Add(new tsValues("1200", 0));
            confSpeed.Add(new tsValues("9600", 1));
            confSpeed.Add(new tsValues("57600", 2));
            confSpeed.Add(new tsValues("115200", 3));
            confSpeed.Add(new tsValues("230400", 4));

            dlgDisplayUARTConfigurationParameters dlg = new dlgDisplayUARTConfigurationParameters(_names, confParams, confOn, confSpeed);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // After a cancel the three zero defaults remain, so this returns true.
            return (_values.Count > 0);
        }
    }
}
