/*
 * Describes a four-value power configuration test: power output, power domains, peripheral
 * activities and CPU activity, all starting at zero. BuildParameters builds one labelled list per
 * value and passes all four lists to the bit dialog. The value list is replaced only when the user
 * confirms.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterPower_ConfigurationTest : clASICTestParam
    {
        public clParameterPower_ConfigurationTest()
        {
            _names.Add("Power Output");
            _names.Add("Power Domains");
            _names.Add("Peripheral Activities");
            _names.Add("CPU Activity");

            _values.Add(0);
            _values.Add(0);
            _values.Add(0);
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            // Two output entries, XTAL_SUPPLY with 0 and VCCOUT2 with 1, matching the first name.
            List<tsValues> AlonesNames = new List<tsValues>();
            AlonesNames.Add(new tsValues("XTAL_SUPPLY", 0));
            AlonesNames.Add(new tsValues("VCCOUT2", 1));

            // Domain entries 0 to 2, matching the second name.
            List<tsValues> domainsNames = new List<tsValues>();
            domainsNames.Add(new tsValues("Always ON", 0));
            domainsNames.Add(new tsValues("CIF", 1));
            domainsNames.Add(new tsValues("CPU", 2));

            // Thirteen peripheral entries numbered 0 to 12. clResultPowerReadConfiguration repeats
            // the same labels and numbers, so change both together.
            List<tsValues> perifNames = new List<tsValues>();
            perifNames.Add(new tsValues("Timer 1S", 0));
            perifNames.Add(new tsValues("WD Timer", 1));
            perifNames.Add(new tsValues("PIT Timer", 2));
            perifNames.Add(new tsValues("RTC1 Timer", 3));
            perifNames.Add(new tsValues("RTC2 Timer", 4));
            perifNames.Add(new tsValues("UART", 5));
            perifNames.Add(new tsValues("I2C Master1", 6));
            perifNames.Add(new tsValues("I2C Master2", 7));
            perifNames.Add(new tsValues("SPI", 8));
            perifNames.Add(new tsValues("ADC", 9));
            perifNames.Add(new tsValues("GPIO", 10));
            perifNames.Add(new tsValues("CIF", 11));
            perifNames.Add(new tsValues("Osc & Mix", 12));

            // A single entry numbered 0 for the fourth name.
            List<tsValues> coreNames = new List<tsValues>();
            coreNames.Add(new tsValues("Cortex Sleep Mode", 0));

            // The lists are passed in the same order the names were added, so keep the two orders
            // matched when editing either.
            dlgDisplayBitParameters dlg = new dlgDisplayBitParameters(_names, AlonesNames, domainsNames,perifNames, coreNames);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // A cancelled dialog leaves four zero defaults, giving a count of 4 and a true result.
            return (_values.Count > 0); 
        }


    }
}
