/*
 * Describes a three-entry power configuration result that can be viewed. viewResult picks the
 * label list by result index and shows it with the received value in a modal bit-result window.
 * Its lists repeat the first three lists of clParameterPower_ConfigurationTest.
 */
using System.Collections.Generic;

namespace TordaVik.ASIC.Parameters
{
    public class clResultPowerReadConfiguration : clASICTestResult
    {
        public clResultPowerReadConfiguration()
        {
            // The order of these names sets the index used by viewResult: 0 is output, 1 is
            // domains, 2 is peripherals.
            Names.Add("Power output");
            Names.Add("Power domains");
            Names.Add("Peripheral activities");
            _isViewEnabled = true;
        }

        public override void viewResult(int pResultNumber, uint pResult)
        {
            List<tsValues> resultValues = new List<tsValues>();
            resultValues.Clear();
            // For an index other than 0, 1 or 2, no branch runs and the window opens with an empty
            // label list.
            if (pResultNumber == 0)
            {
                resultValues.Add(new tsValues("XTAL_SUPPLY", 0));
                resultValues.Add(new tsValues("VCCOUT2", 1));
                    
            }
            else if (pResultNumber == 1)
            {
                resultValues.Add(new tsValues("Always ON", 0));
                resultValues.Add(new tsValues("CIF", 1));
                resultValues.Add(new tsValues("CPU", 2));
                    
            }
            else if (pResultNumber == 2)
            {
                // These thirteen pairs must stay in step with the peripheral list in
                // clParameterPower_ConfigurationTest.
                resultValues.Add(new tsValues("Timer 1S", 0));
                resultValues.Add(new tsValues("WD Timer", 1));
                resultValues.Add(new tsValues("PIT Timer", 2));
                resultValues.Add(new tsValues("RTC1 Timer", 3));
                resultValues.Add(new tsValues("RTC2 Timer", 4));
                resultValues.Add(new tsValues("UART", 5));
                resultValues.Add(new tsValues("I2C Master1", 6));
                resultValues.Add(new tsValues("I2C Master2", 7));
                resultValues.Add(new tsValues("SPI", 8));
                resultValues.Add(new tsValues("ADC", 9));
                resultValues.Add(new tsValues("GPIO", 10));
                resultValues.Add(new tsValues("CIF", 11));
                resultValues.Add(new tsValues("Osc & Mix", 12));
                    
            }
            
            

            // The window is modal, so this call returns only after the user closes it.
            dlgDisplayBitResult window = new dlgDisplayBitResult(resultValues, pResult);
            window.ShowDialog();
        }
    }
}
