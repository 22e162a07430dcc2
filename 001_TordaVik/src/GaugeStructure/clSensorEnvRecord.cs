/*
 * Holds one sensor's configuration as decoded from an environment block. The defaults are a 12-NUL
 * name, type SS_NONE, fNd coefficients and zeros.
 */
using System;

namespace TordaVik.GaugeStructure
{
    class clSensorEnvRecord
    {
        internal string zsName;
        internal byte uCoefficientTable;
        internal bool bOffOn;
        internal eSensor eSensorType;
        internal float af0;
        internal float af1;
        internal float af2;
        internal byte uCorrection;
        internal bool bShow;
        internal System.Int16 iRangeMin;
        internal System.Int16 iRangeMax;

        internal clSensorEnvRecord()
        {
            this.zsName = new string(new char[12]);
            this.uCoefficientTable = 0;
            this.bOffOn = false;
            this.eSensorType = eSensor.SS_NONE;
            this.af0 = clConst.fNd;
            this.af1 = clConst.fNd;
            this.af2 = clConst.fNd;
            this.uCorrection = 0;
            this.bShow = false;
            this.iRangeMin = 0;
            this.iRangeMax = 0;

        }

        internal static int GetSize()
        {
            // 37 bytes: 12 for the name, 3 single bytes, 3 floats (12), 2 single bytes and 8
            // reserved. The range fields are not counted because the block stores them apart from
            // the record.
            return sizeof(byte) * 12 + sizeof(byte)+sizeof(byte)+sizeof(byte)+sizeof(float)*3+sizeof(byte)+sizeof(byte)+8;
        }
    }
}
