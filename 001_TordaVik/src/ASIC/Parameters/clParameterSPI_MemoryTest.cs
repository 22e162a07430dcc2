/*
 * Describes a two-value SPI memory test, which memory and which byte address, both starting at
 * zero. Its dedicated dialog receives the names and a thirteen-entry chip-select list, and its
 * values replace the defaults only on OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterSPI_MemoryTest : clASICTestParam
    {
        /// <summary>
        /// The base constructor runs before this body and creates both lists, which the Add calls
        /// below depend on.
        /// </summary>
        public clParameterSPI_MemoryTest()
            : base()
        {
            _names.Add("Memory to test");
            _names.Add("Byte Address");
            _values.Add(0);
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            // Entry n is labelled Memory SPI on CSn and carries the number n, from 0 to 12.
            List<tsValues> listCS = new List<tsValues>();
            listCS.Add(new tsValues("Memory SPI on CS0", 0));
            listCS.Add(new tsValues("Memory SPI on CS1", 1));
            listCS.Add(new tsValues("Memory SPI on CS2", 2));
            listCS.Add(new tsValues("Memory SPI on CS3", 3));
            listCS.Add(new tsValues("Memory SPI on CS4", 4));
            listCS.Add(new tsValues("Memory SPI on CS5", 5));
            listCS.Add(new tsValues("Memory SPI on CS6", 6));
            listCS.Add(new tsValues("Memory SPI on CS7", 7));
            listCS.Add(new tsValues("Memory SPI on CS8", 8));
            listCS.Add(new tsValues("Memory SPI on CS9", 9));
            listCS.Add(new tsValues("Memory SPI on CS10", 10));
            listCS.Add(new tsValues("Memory SPI on CS11", 11));
            listCS.Add(new tsValues("Memory SPI on CS12", 12));

            // Only the first name has a matching list; the byte address is given no list here.
            dlgDisplaySPIMemoryParameters dlg = new dlgDisplaySPIMemoryParameters(_names, listCS);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // With both zero defaults still in place after a cancel, the count is 2 and the result
            // is true.
            return (_values.Count > 0);
        }
    }
}
