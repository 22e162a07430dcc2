/*
 * Describes a three-value GPIO test whose values start at zero. When the user confirms, they are
 * replaced by the list that the GPIO configuration dialog returns.
 */
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    public class clParameterGPIO_ConfigurationTest : clASICTestParam
    {
        public clParameterGPIO_ConfigurationTest()
        {
            _names.Add("GPIO Activation");
            _names.Add("GPIO Output");
            _names.Add("GPIO Configuration");

            _values.Add(0);
            _values.Add(0);
            _values.Add(0);
        }

        public override bool BuildParameters()
        {
            dlgDisplayGPIOConfigurationParameters dlg = new dlgDisplayGPIOConfigurationParameters();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _values = dlg.ParamsValue;
            }
            // On cancel the list keeps its earlier contents, so with the three zero defaults the
            // result is still true.
            return (_values.Count > 0);
        }
    }
}
