/*
 * Decodes beep test results for 12 channels, each holding a consumption value and two stand-by
 * values. clPowerSupplyBoxBeep.Read creates one clBeepChannel per channel and has it read its
 * three Singles in turn from the shared reader, so channel records must follow one another
 * directly in the stream.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TordaVik.PowerSupplyBox
{
    public class clBeepChannel
    {
        #region Constants
        private const int NB_DECIMAL = 3;
        #endregion

        #region Fields
        private Single _consumptionMeasure;
        private Single _standByMeasure;
        private Single _standBy2Measure;
        #endregion

        #region Properties
        public Single StandBy2Measure
        {
            get
            {
                return _standBy2Measure;
            }
        }

        public Single StandByMeasure
        {
            get
            {
                return _standByMeasure;
            }
        }

        public Single ConsumptionMeasure
        {
            get
            {
                return _consumptionMeasure;
            }
        }
        #endregion

        #region Constructor
        public clBeepChannel() { }
        #endregion

        #region Methods
        /// <summary>
        /// Assigns the values in reverse of the stream order: stand-by 2 gets 1 and consumption
        /// gets 3.
        /// </summary>
        public void GenerateTestValues()
        {
            _standBy2Measure = 1;
            _standByMeasure = 2;
            _consumptionMeasure = 3;
        }

        public bool Read(BinaryReader pBr)
        {
	        Boolean OK=true;
            try
            {
                // The stream order is consumption, stand-by, then stand-by 2. Each value is
                // multiplied by 1000 and rounded to three decimals.
                _consumptionMeasure = (Single)Math.Round((pBr.ReadSingle()) * 1000, NB_DECIMAL);
                _standByMeasure = (Single)Math.Round((pBr.ReadSingle()) * 1000, NB_DECIMAL);
                _standBy2Measure = (Single)Math.Round((pBr.ReadSingle()) * 1000, NB_DECIMAL);
            }
            catch (Exception)
            {
                OK = false;
            }
	        return OK;
        }
        #endregion
    }

    public class clPowerSupplyBoxBeep
    {
        #region Constants
        private const int NB_CHANNELS = 12;
        #endregion

        #region Fields
        private List<clBeepChannel> _channels;
        #endregion

        #region Properties
        public List<clBeepChannel> Channels
        {
            get
            {
                return _channels;
            }
        }
        #endregion

        #region Constructor
        public clPowerSupplyBoxBeep()
        {
            _channels = new List<clBeepChannel>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends without clearing the list, so each call adds another 12 channels.
        /// </summary>
        public void GenerateTestValues()
        {
            for (int i = 0; i < NB_CHANNELS; i++)
            {
                clBeepChannel BeepChannel = new clBeepChannel();
                BeepChannel.GenerateTestValues();
                _channels.Add(BeepChannel);
            }
        }

        /// <summary>
        /// Clears the list, then reads up to 12 channels. A failing channel is not added and the
        /// loop stops, so when it returns false the list holds only the channels read before that
        /// one.
        /// </summary>
        public bool Read(BinaryReader pBr)
        {
            Boolean OK = true;
            try
            {
                _channels.Clear();
                for (int i = 0; i < NB_CHANNELS; i++)
                {
                    clBeepChannel BeepChannel = new clBeepChannel();
                    // OK is still true whenever this line runs, so &= simply takes the channel's
                    // result.
                    OK &= BeepChannel.Read(pBr);
                    if (!OK)
                    {
                        break;
                    }
                    _channels.Add(BeepChannel);
                }
            }
            catch(Exception)
            {
                OK = false;
            }
            return OK;
        }
        #endregion
    }
}
