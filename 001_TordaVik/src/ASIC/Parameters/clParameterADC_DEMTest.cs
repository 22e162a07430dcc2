/*
 * Describes the single DEM on/off parameter of an ADC test. The constructor seeds one name with a
 * default value of 0. BuildParameters shows a bit-parameter dialog offering one option, "DEM
 * activated", and passes null for the three unused option slots. It replaces the stored values
 * only when the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// Representations of adc test parameters
    /// </summary>
    public class clParameterADC_DEMTest : clASICTestParam
    {
        #region Public definitions
        /// <summary>
        /// Default contructor
        /// </summary>
        public clParameterADC_DEMTest()
            : base()
        {
            _names.Add("Activation/Desactivation DEM");

            _values.Add(0);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Building paramaters, forces users to select values
        /// </summary>
        public override Boolean BuildParameters()
        {
            List<tsValues> lActiv = new List<tsValues>();

            lActiv.Add(new tsValues("DEM activated", 0));

            dlgDisplayBitParameters dlgParams = new dlgDisplayBitParameters(_names, lActiv, null, null, null);
            if (dlgParams.ShowDialog() == DialogResult.OK)
            {
                _values = dlgParams.ParamsValue;
            }

            // Cancelling leaves _values as it was, so after construction it still holds the single
            // 0 and the method returns true. Only a confirmed dialog that hands back an empty list
            // gives false.
            return (_values.Count > 0);
        }
        #endregion
    }
}
