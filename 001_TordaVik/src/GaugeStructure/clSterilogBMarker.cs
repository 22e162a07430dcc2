/*
 * Reads and writes a 12-byte marker made of three 32-bit values: the data pointer, the recorded
 * measure counter and the start time, in that order. The mark type and the skipped counter are not
 * part of this layout, and neither method touches them.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    internal class clSterilogBMarker : clMarker
    {
        internal clSterilogBMarker()
        {
            mDataPointer = 0;
            uMarkType = 0;
            mCptrRecordedMeasure = 0;
            mCptrSkippedMeasure = 0;
            mStartTime = 0;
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

                // BinaryReader reads these little-endian and throws at end of stream. A failure
                // after the first field leaves the earlier fields updated and returns false.
                this.mDataPointer = pReader.ReadUInt32();
                this.mCptrRecordedMeasure = pReader.ReadUInt32();
                this.mStartTime = pReader.ReadUInt32();

                return true;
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
                pWriter.Write(this.mDataPointer);

                pWriter.Write(this.mCptrRecordedMeasure);
                pWriter.Write(this.mStartTime);

                return true;
            }
            catch (Exception )
            {
                return false;
            }


        }

    }

}
