/*
 * Plain settable record of a battery type's name, format, maximum temperature and display bytes,
 * with no checks on any value.
 */
using System;

namespace TordaVik.BatteryDataFileReader
{
    class clBatteryType
    {
        private int mMaxTemperature;
        private int mFormat;
        private Byte[] mDisplay;
        private String mName;


        public int MaxTemperature
        {
            get { return mMaxTemperature; }
            set { mMaxTemperature = value; }
        }
        public int Format
        {
            get { return mFormat; }
            set { mFormat = value; }
        }
        public byte[] Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }
        public String Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public clBatteryType()
        {
            // Display starts as three zero bytes, not null, though the setter accepts any array or
            // null.
            mDisplay = new byte[3];
        }
    }
}
