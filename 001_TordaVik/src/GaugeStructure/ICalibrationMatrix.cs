/*
 * Declares conversion of raw counts into pressure, which also takes a correction count, or
 * temperature, returning success as bool.
 */
using System;

namespace TordaVik.GaugeStructure
{
    public interface ICalibrationMatrix
    {
        bool CountToPressureMeasure(UInt32 pCount, UInt32 pCorrectionCount, out float pValue);
        bool CountToTemperatureMeasure(UInt32 pCount, out float pValue);
    }
} /* End of namespace TordaVik.GaugeStructure */
