/*
 * Describes a one-value SPI memory reset test, defaulting to zero. The user picks from thirteen
 * memory labels, CS0 to CS12, in the bit dialog, and the value list is replaced only on OK.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterSPI_MemoryReset : clASICTestParam
    {
        public clParameterSPI_MemoryReset()
        {
            _names.Add("Memory to reset");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
             // Entry n is labelled Memory SPI on CSn and carries the number n. For example, CS3
             // goes with 3.
             List<tsValues> gpioNames = new List<tsValues>();
            gpioNames.Add(new tsValues("Memory SPI on CS0", 0));
            gpioNames.Add(new tsValues("Memory SPI on CS1", 1));
            gpioNames.Add(new tsValues("Memory SPI on CS2", 2));
            gpioNames.Add(new tsValues("Memory SPI on CS3", 3));
            gpioNames.Add(new tsValues("Memory SPI on CS4", 4));
            gpioNames.Add(new tsValues("Memory SPI on CS5", 5));
            gpioNames.Add(new tsValues("Memory SPI on CS6", 6));
            gpioNames.Add(new tsValues("Memory SPI on CS7", 7));
            gpioNames.Add(new tsValues("Memory SPI on CS8", 8));
            gpioNames.Add(new tsValues("Memory SPI on CS9", 9));
            gpioNames.Add(new tsValues("Memory SPI on CS10", 10));
            gpioNames.Add(new tsValues("Memory SPI on CS11", 11));
            gpioNames.Add(new tsValues("Memory SPI on CS12", 12));
            // Only the first list slot is filled; the other three are null.
            dlgDisplayBitParameters dlg = new dlgDisplayBitParameters(_names, gpioNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // A cancelled dialog leaves the single zero default, so this still returns true.
            return (_values.Count > 0);
        }
    }
}
