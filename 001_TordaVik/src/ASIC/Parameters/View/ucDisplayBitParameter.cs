/*
 * Shows a 32-bit value as one checkbox per bit, letting the user read or change the bits that a
 * list of named entries defines. The constructor stores the list, the value and the display flag,
 * styles the child controls, then sets up the checkboxes. That setup indexes the designer
 * checkboxes by bit number, hides them all, shows only the bits named in the list, and checks each
 * one from the stored value. GetValue turns the checked states back into a UInt32, where any bit
 * not named in the list reads as 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TordaVik.ASIC;
using TordaVik.Managers;

namespace TordaVik.ASIC.Parameters.View
{
    public partial class ucDisplayBitParameter : UserControl
    {
        #region Declarations
        /// <summary>
        /// Liste des bits du paramètre
        /// </summary>
        private List<tsValues> _bits;

        /// <summary>
        /// parametre a afficher
        /// </summary>
        private UInt32 _parameter;

        /// <summary>
        /// si vrai on est en display seul
        /// </summary>
        private bool _isDisplay;

        /// <summary>
        /// array for managing controls
        /// </summary>
        private CheckBox[] _controls;

        /// <summary>
        /// Indique si le bit est défini dans la liste
        /// </summary>
        private bool[] _bitDefined;
        #endregion

        public ucDisplayBitParameter(List<tsValues> pBits, UInt32 pParameter, bool pIsDisplay)
        {
            // Must run first: it creates the checkboxes that SetupObjects puts into _controls.
            InitializeComponent();
            // Both arrays have 32 slots, one per bit of a UInt32, and share the bit number as
            // their index.
            _controls = new CheckBox[32];
            _bitDefined = new bool[32];
            
            _bits = pBits;
            _parameter = pParameter;
            _isDisplay = pIsDisplay;

            SetupGraphics();
            // Runs after the fields are assigned, because it reads _bits, _parameter and
            // _isDisplay.
            SetupObjects();

        }


        #region Methods
        /// <summary>
        /// Setup graphical parameters
        /// </summary>
        private void SetupGraphics()
        {
            // GENERAL
            this.BackColor = clAppearence.BackColorLevel1;

            // Controls
            clGraphicalSettings.GetInstance().ApplyColors(this.Controls, clAppearence.BackColorLevel1, clAppearence.BackColorLevel2, clAppearence.BackColorLevel3, clAppearence.ForeColor);
            clGraphicalSettings.GetInstance().ApplyFont(this.Controls, clAppearence.FontText);
        }

        /// <summary>
        /// Setup usercontrol properties
        /// </summary>
        private void SetupObjects()
        {
            // initiate array
            _controls[0] = chkboxBit0;
            // Slot i holds the checkbox for bit i, so FromParameter and GetValue can reach any bit
            // by its number.
            _controls[1] = chkboxBit1;
            _controls[2] = chkboxBit2;
            _controls[3] = chkboxBit3;
            _controls[4] = chkboxBit4;
            _controls[5] = chkboxBit5;
            _controls[6] = chkboxBit6;
            _controls[7] = chkboxBit7;
            _controls[8] = chkboxBit8;
            _controls[9] = chkboxBit9;
            _controls[10] = chkboxBit10;
            _controls[11] = chkboxBit11;
            _controls[12] = chkboxBit12;
            _controls[13] = chkboxBit13;
            _controls[14] = chkboxBit14;
            _controls[15] = chkboxBit15;
            _controls[16] = chkboxBit16;
            _controls[17] = chkboxBit17;
            _controls[18] = chkboxBit18;
            _controls[19] = chkboxBit19;
            _controls[20] = chkboxBit20;
            _controls[21] = chkboxBit21;
            _controls[22] = chkboxBit22;
            _controls[23] = chkboxBit23;
            _controls[24] = chkboxBit24;
            _controls[25] = chkboxBit25;
            _controls[26] = chkboxBit26;
            _controls[27] = chkboxBit27;
            _controls[28] = chkboxBit28;
            _controls[29] = chkboxBit29;
            _controls[30] = chkboxBit30;
            _controls[31] = chkboxBit31;

            if (_isDisplay)
            {
                for (int i = 0; i < _controls.Length; i++)
                {
                    _controls[i].Visible = false;
                }
            }

            // set not used to false / N/A
            for (int i = 0; i < _controls.Length; i++)
            {
                // Every bit starts hidden and undefined, so bits the list does not name stay out
                // of GetValue.
                _controls[i].Visible = false;
                _controls[i].Text = "N/A";
                _bitDefined[i] = false;
            }


            // Define bits
            foreach (tsValues parameter in _bits)
            {
                // Values of 32 or more have no checkbox and are skipped.
                if (parameter.Value >= _controls.Length) continue;

                // If two entries share a bit value, the later entry's name overwrites the earlier
                // one.
                _controls[parameter.Value].Text = parameter.Name;
                _controls[parameter.Value].Visible = true;
                _controls[parameter.Value].Enabled = true;
                _bitDefined[parameter.Value] = true;
            }

            // The stored value is loaded in both display and edit mode.
            FromParameter(_parameter);
        }

        /// <summary>
        /// Set Check value from parameter
        /// </summary>
        /// <param name="pParameter"></param>
        private void FromParameter(UInt32 pParameter)
        {
            for (int i = 0; i < _controls.Length; i++)
            {
                // Masking with 2^i and then shifting right by i leaves 1 only when bit i is set.
                // For example, with value 10 (binary 1010) and i = 3, 10 & 8 = 8, and 8 >> 3 = 1,
                // so the box is checked.
                if (_bitDefined[i])
                    _controls[i].Checked = ((pParameter & (UInt32)Math.Pow(2, i)) >> i == 1);
            }
        }

        /// <summary>
        /// Get value from check states
        /// </summary>
        /// <returns></returns>
        public UInt32 GetValue()
        {
            UInt32 lValue = default(UInt32);
            // Walks from bit 31 down to bit 0. At each step it ORs the box's state into the lowest
            // bit, then shifts left, except after bit 0. If only bits 3 and 1 are checked, the
            // value goes 1 → 2, then 2 → 4, then 5 → 10, and the result is 10.
            for (int i = _controls.Length - 1; i >= 0; i--)
            {
                if (_bitDefined[i]) lValue |= Convert.ToUInt32(_controls[i].Checked ? 1 : 0);
                if (i > 0) lValue <<= 1;
            }
            return lValue;
        }
        #endregion

    }
}
