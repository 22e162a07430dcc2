/*
 * Reads and writes a marker whose stream form is two 32-bit values, the start time and then the
 * job elapsed time, followed by the 56-byte battery backup block, 64 bytes in total. Only those
 * fields travel. The base pointer, mark type and counters keep whatever the object already holds.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    internal class clMUMMarker : clMarker
    {
        private clPrm4BatteryBackup _batteryBackup;
        internal uint mJobElapsedTime;

        internal clMUMMarker()
        {
            this.mDataPointer = 0;
            this.uMarkType = 0;
            this.mCptrRecordedMeasure = 0;
            this.mCptrSkippedMeasure = 0;
            this.mStartTime = 0;

            this.mJobElapsedTime = 0;

            this._batteryBackup = new clPrm4BatteryBackup();
        }

        internal override bool ParseFromReader(BinaryReader pReader)
        {
            return ParseFromReader_p(pReader);
        }

        internal override bool Write(BinaryWriter pWriter)
        {
            return Write_p(pWriter);
        }

        private bool ParseFromReader_p(BinaryReader pReader)
        {
            if (pReader == null)
                return false;

            try
            {
                this.mStartTime = pReader.ReadUInt32();
                this.mJobElapsedTime = pReader.ReadUInt32();
                // The battery block's result becomes this method's result. An end of stream inside
                // that block is caught there and comes back as false.
                return this._batteryBackup.ParseFromReader(pReader);
            }
            catch (Exception)
            {
                return false;
            }

        }

        private bool Write_p(BinaryWriter pWriter)
        {
            if (pWriter == null)
                return false;

            try
            {
                pWriter.Write(this.mStartTime);
                pWriter.Write(this.mJobElapsedTime);
                // Uses the same order as reading, so the output parses back into an equal marker.
                return this._batteryBackup.Write(pWriter);
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
