/*
 * Holds the four settings of an ADC measurement as parallel name and value lists, each value
 * defaulting to 0: gain, input, bias reference and sensor. BuildParameters builds one option list
 * per setting, in the same order as the names, and shows them in a combo dialog. On OK it replaces
 * all four values at once with the dialog's list; on cancel the earlier values stay and the method
 * still returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Representations of adc test parameters
    /// </summary>
    public class clParameterADC_MeasureTest : clASICTestParam
    {
        #region Public definitions
        /// <summary>
        /// Default contructor
        /// </summary>
        public clParameterADC_MeasureTest()
            : base()
        {
            _names.Add("Gain");
            _names.Add("Input");
            _names.Add("Ibias");
            _names.Add("Sensor");

            //Mapping value param
            _values.Add(0);
            // One 0 per name added above, so the value list starts at the same length as the name
            // list, 4 entries.
            _values.Add(0);
            _values.Add(0);
            _values.Add(0);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Building paramaters, forces users to select values
        /// </summary>
        public override Boolean BuildParameters()
        {
            // Gain codes run from 0 to 5 and each label is 2 raised to its code; for example, code
            // 3 is "Gain 8" and code 5 is "Gain 32".
            List<tsValues> lGain = new List<tsValues>();
            lGain.Add(new tsValues("Gain 1", 0));
            lGain.Add(new tsValues("Gain 2", 1));
            lGain.Add(new tsValues("Gain 4", 2));
            lGain.Add(new tsValues("Gain 8", 3));
            lGain.Add(new tsValues("Gain 16", 4));
            lGain.Add(new tsValues("Gain 32", 5));

            List<tsValues> lInput = new List<tsValues>();
            lInput.Add(new tsValues("Input Temp. 1", 0));
            lInput.Add(new tsValues("Input Temp. 2", 1));
            lInput.Add(new tsValues("Input Pres. 1", 2));
            lInput.Add(new tsValues("Input Pres. 2", 3));

            List<tsValues> lIbias = new List<tsValues>();
            lIbias.Add(new tsValues("Voltage Ref", 0));
            lIbias.Add(new tsValues("Current Ref", 1));

            List<tsValues> lSensor = new List<tsValues>();
            lSensor.Add(new tsValues("Sensor1", 0));
            lSensor.Add(new tsValues("Sensor2", 1));

            // The option lists are passed in the order Gain, Input, Ibias, Sensor, the same order
            // in which the constructor added the names. Keep the two orders aligned when adding or
            // moving a setting.
            dlgDisplayComboParameters dlgParams = new dlgDisplayComboParameters(_names, lGain, lInput, lIbias, lSensor);
            if (dlgParams.ShowDialog() == DialogResult.OK)
            {
                _values = dlgParams.ParamsValue;
            }

            return (_values.Count > 0);
        }
        #endregion
    }
}
