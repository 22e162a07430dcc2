/*
 * Serialises a marker whose stream form is the start time, the job elapsed time and a battery
 * backup block, in that order: 4 + 4 + 56 = 64 bytes. The data pointer, mark type and both
 * counters inherited from clMarker are neither read nor written. They keep their constructor zeros
 * unless something else sets them.
 */
using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    internal class clDADMarker : clMarker
    {
        private clPrm4BatteryBackup _batteryBackup;
        internal uint mJobElapsedTime;

        internal clDADMarker()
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
                // The battery block catches its own read errors, so its false result is passed
                // straight up. A stream that ends before the battery block throws here and lands
                // in the catch below.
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
                return this._batteryBackup.Write(pWriter);
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
