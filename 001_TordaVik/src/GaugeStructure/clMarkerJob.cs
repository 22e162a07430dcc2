/*
 * One marker job's counters and start time, rendered as a single tab-separated line.
 */
using System;

namespace TordaVik.GaugeStructure
{
    public class clMarkerJob
    {
        public byte MarkType;
        public uint DataPointer;
        public uint CptrRecordedMeasure;
        public uint CptrSkippedMeasure;
        public DateTime StartTime;

        public override string ToString()
        {
            string lRetVal = "Mesures : " + this.CptrRecordedMeasure.ToString() + "\t";
            lRetVal += "Skipped : " + this.CptrSkippedMeasure.ToString() + "\t";
            lRetVal += "DataPointer : " + this.DataPointer.ToString() + "\t";
            // Times use the 24-hour HH:mm:ss format with no date.
            lRetVal += "Start : " + StartTime.ToString("HH:mm:ss");
            return lRetVal;
        }
    }
}
