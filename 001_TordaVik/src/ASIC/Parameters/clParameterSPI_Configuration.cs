/*
 * Describes a two-value SPI test, mode then speed, both starting at zero. Each value is picked
 * from its own combo list, and the lists are passed in the same order as the names.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterSPI_Configuration : clASICTestParam
    {
        public clParameterSPI_Configuration()
        {
            _names.Add("SPI configuration");
            _names.Add("SPI speed (kHz)");
            _values.Add(0);
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> spiConfigCombo = new List<tsValues>();
            // The labels show number = polarity + 2 × phase. For example, Pol 1 Phase 0 gives 1
            // and Pol 0 Phase 1 gives 2.
            spiConfigCombo.Add(new tsValues("Pol 0 Phase 0"       , 0));
            spiConfigCombo.Add(new tsValues("Pol 1 Phase 0"       , 1));
            spiConfigCombo.Add(new tsValues("Pol 0 Phase 1"       , 2));
            spiConfigCombo.Add(new tsValues("Pol 1 Phase 1"       , 3));

            List<tsValues> spiSpeedCombo = new List<tsValues>();
            // The number is the entry's position, not the speed. Choosing 183.5 kHz goes with 2,
            // and each label is 917.5 divided by 1, 2, 5 or 25.
            spiSpeedCombo.Add(new tsValues("917.5"       , 0));
            spiSpeedCombo.Add(new tsValues("458.75"      , 1));
            spiSpeedCombo.Add(new tsValues("183.5"       , 2));
            spiSpeedCombo.Add(new tsValues("36.7"        , 3));

            dlgDisplayComboParameters dlg = new dlgDisplayComboParameters(_names, spiConfigCombo, spiSpeedCombo, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // Cancelling keeps both zero defaults, so the count is 2 and the result is true.
            return (_values.Count > 0);
        }
    }
}
