/*
 * Describes the one-value NRST command test, defaulting to zero. Its two labels, numbered 0 and 1,
 * go to the bit dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterPREG_NRST : clASICTestParam
    {
        public clParameterPREG_NRST()
        {
            _names.Add("Commande NRST");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> gpioNames = new List<tsValues>();
            // Each label spells out what 0 and 1 mean for that entry.
            gpioNames.Add(new tsValues("contrôle NRST (0:HW, 1:SW)", 0));
            gpioNames.Add(new tsValues("niveau NRST (0 : bas, 1:haut)", 1));

            dlgDisplayBitParameters dlg = new dlgDisplayBitParameters(_names, gpioNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // After a cancel the zero default remains and this returns true.
            return (_values.Count > 0);
        }
    }
}
