/*
 * Describes a one-value test on the C/S register, starting at zero. Its eight labels go to the bit
 * dialog, and the result replaces the value list only when confirmed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterI2CM2_CSRegister : clASICTestParam
    {
        public clParameterI2CM2_CSRegister()
        {
            _names.Add("C/S Register");
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            List<tsValues> bitNames = new List<tsValues>();
            // The numbers are not consecutive: 0 to 2, 6, 7 and 12 have no label. Keep each label
            // next to its number when editing.
            bitNames.Add(new tsValues("HighFreqEn" , 3 ));
            bitNames.Add(new tsValues("Pres Out"   , 4 ));
            bitNames.Add(new tsValues("Temp Out"   , 5 ));
            bitNames.Add(new tsValues("PEnable"    , 8 ));
            bitNames.Add(new tsValues("TEnable"    , 9 ));
            bitNames.Add(new tsValues("PPolarity"  , 10));
            bitNames.Add(new tsValues("TPolarity"  , 11));
            bitNames.Add(new tsValues("Write Protect", 13));
            dlgDisplayBitParameters dlg = new dlgDisplayBitParameters(_names, bitNames, null, null, null);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // The single zero default keeps this true after a cancel.
            return (_values.Count > 0); 
        }

    }
}
