/*
 * Describes a one-entry GPIO state result that can be viewed. viewResult labels GPIO0 to GPIO12
 * with the numbers 0 to 12 and shows them together with the received value in a modal bit-result
 * window.
 */
using System.Collections.Generic;

namespace TordaVik.ASIC.Parameters
{
    public class clResultGPIO_ReadState : clASICTestResult
    {
        public clResultGPIO_ReadState()
        {
            Names.Add("GPIO State");
            _isViewEnabled = true;
        }
        public override void viewResult(int pResultNumber, uint pResult)
        {
            List<tsValues> gpioNames = new List<tsValues>();
            // Label GPIOn is paired with number n, matching the GPIO parameter lists.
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

            // ShowDialog blocks until the user closes the window, so viewResult returns only after
            // that.
            dlgDisplayBitResult dlg = new dlgDisplayBitResult(gpioNames, pResult);
            dlg.ShowDialog();
        }
    }
}
