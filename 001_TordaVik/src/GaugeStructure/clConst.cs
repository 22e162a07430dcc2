/*
 * Collects numeric values used across the gauge code: sensor counts per tool family,
 * consumption-table, mark and block sizes, an environment signature and version bytes, and two
 * serial-number masks. All are static fields rather than const or readonly, so one assignment
 * anywhere changes the value for every reader of it for the rest of the run.
 */
using System;

namespace TordaVik.GaugeStructure
{
    internal class clConst
    {
        /// <summary>
        /// The instance constructor has nothing to set up, since every member is static and is read
        /// through the class name.
        /// </summary>
        public clConst()
        { }

        // Sensor counters
        internal static UInt16 xPrm4Sensor = 3;
        internal static UInt16 xMultilog4Sensor = 4;
        internal static UInt16 xSas1Sensor = 3;
        internal static int xConsumptionTableSize = 36;
        internal static int xConsumptionTableSizeHT = 40;

        // PRM
        internal static int xPrm4CoefficientMatrix = 3;
        internal static int xPrm4ProgWindow = 64;
        internal static int xPrm4Mark = 64;
        internal static int xSas1Mark = 64;
        internal static int xStlgMark = 32;

        internal static Single fNd = 1.1e+38f;
        internal static UInt16 xAnyToolBlockSize = 32;

        internal static int xStlgSensor = 16;

        internal static ushort xPrm4EnvSignature = 42405; //0xA5A5
        internal static Byte xCgm5EnvironmentVersion = 16;

        internal static UInt16 xPrm3StatisticsSize = 2;

        internal static uint xPrm4SerialNumberMask1 = 0xFF00FF00;
        internal static uint xPrm4SerialNumberMask2 = 0xA5A5A5A5;

        internal static int xDadMark = 90;

        internal static Byte xCgm4EnvironmentVersion = 16;
    }
}
