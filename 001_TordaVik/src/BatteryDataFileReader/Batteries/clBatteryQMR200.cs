/*
 * Defines two fixed battery models whose version, capacity, names, maximum temperature and lookup
 * table are set in their constructors, with no data taken from the battery file. The data,
 * serial-number and usage overrides accept their input without changing any state.
 * clBatteryDataFile.LoadFile appends one instance of each after the batteries it reads from the
 * file.
 */
namespace TordaVik.BatteryDataFileReader.Batteries
{
    class clBatteryQMR200 : clAbstractBattery
    {
        internal clBatteryQMR200()
            : base()
        {
            mVersion = 5;
            mInitialCapacity = 324000000;
            mName = "2-CC_200";
            mMaxTemperature = 200;
            mHasSerialNumber = false;
            mLongName = "2-CC_200";
            // The table gets the xBatteryTableSize6G length defined by clAbstractBattery, and
            // every entry is set to 1 by the loop below.
            mLUT = new int[xBatteryTableSize6G]; //create empty luts style
            for (int i = 0; i < xBatteryTableSize6G; i++)
            {
                mLUT[i] = 1;
            }
        }

        #region Methodes Protegees
        /// <summary>
        /// Ignores the name and block and reports success, so the values set by the constructor
        /// stay as they are even when LoadFile-style callers hand it data.
        /// </summary>
        internal override bool SetData(string pName, byte[] pBatteryData)
        {
            return true;
        }
        #endregion

        #region Methodes Publiques
        /// <summary>
        /// Reports success without storing the number; mHasSerialNumber is false for this model.
        /// </summary>
        public override bool UpdateSerialNumber(ulong pSerialNumber)
        {
            return true;
        }

        public override void SetPercentageUsed(int pPercentageUsed)
        {
            //donnees de reference...
        }
        #endregion
    };

    class clBatteryQMR150 : clAbstractBattery
    {
        internal clBatteryQMR150()
            : base()
        {
            mVersion = 5;
            mInitialCapacity = 194400000;
            mName = "1-C_150";
            mMaxTemperature = 150;
            mHasSerialNumber = false;
            mLongName = "1-C_150";
            mLUT = new int[xBatteryTableSize6G]; //create empty luts style
            for (int i = 0; i < xBatteryTableSize6G; i++)
            {
                mLUT[i] = 1;
            }
        }

        #region Methodes Protegees
        internal override bool SetData(string pName, byte[] pBatteryData)
        {
            return true;
        }
        #endregion

        #region Methodes Publiques
        public override bool UpdateSerialNumber(ulong pSerialNumber)
        {
            return true;
        }

        public override void SetPercentageUsed(int pPercentageUsed)
        {
            //donnees de reference...
        }
        #endregion
    }
}
