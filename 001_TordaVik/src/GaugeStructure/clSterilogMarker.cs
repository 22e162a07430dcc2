/*
 * Handles a 16-byte marker layout: a 2-byte segment and 1-byte offset that together encode the
 * data pointer, then the mark type, 16-bit recorded and skipped counters, a rank byte and seven
 * filler bytes. clByteConversion converts the pointer between segment/offset form and a flat value
 * using clConst.xAnyToolBlockSize.
 */
using System;
using System.Text;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    internal class clSterilogMarker : clMarker
    {
        private byte uRank;

        internal clSterilogMarker()
        {
            mDataPointer = 0;
            uMarkType = 0;
            mCptrRecordedMeasure = 0;
            mCptrSkippedMeasure = 0;
            mStartTime = 0;
            uRank = 0;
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

                Ad3 dtPtr3 = new Ad3();

                byte[] tmpByte = new byte[2];
                tmpByte = pReader.ReadBytes(tmpByte.Length);
                // The second byte read is passed first to BytesToUshort, and the counters below
                // follow the same pattern. If the stream ends early, ReadBytes returns a shorter
                // array, indexing it throws, and the method returns false.
                dtPtr3.segment = clByteConversion.BytesToUshort(tmpByte[1], tmpByte[0]);
                dtPtr3.offset = pReader.ReadByte();

                this.mDataPointer = (uint)clByteConversion.Ad3ToLongint(dtPtr3, clConst.xAnyToolBlockSize);

                this.uMarkType = pReader.ReadByte();

                // counter recorded measurement
                tmpByte = pReader.ReadBytes(2);
                this.mCptrRecordedMeasure = clByteConversion.BytesToUshort(tmpByte[1], tmpByte[0]);

                // counter skipped measurement
                tmpByte = pReader.ReadBytes(2);
                this.mCptrSkippedMeasure = clByteConversion.BytesToUshort(tmpByte[1], tmpByte[0]);

                this.uRank = pReader.ReadByte();

                // filler
                pReader.ReadBytes(7);

                 return true;
            }
            catch (Exception )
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

                Ad3 dtPtr3;
                dtPtr3 = clByteConversion.LongintToAd3(this.mDataPointer, clConst.xAnyToolBlockSize);

                // The segment is written through BitConverter, in the machine's byte order, while
                // the reader rebuilds it with BytesToUshort. The two must agree for the record to
                // read back to the same pointer.
                pWriter.Write(BitConverter.GetBytes(dtPtr3.segment));
                pWriter.Write(dtPtr3.offset);

                pWriter.Write(this.uMarkType);

                // The counters are uint in memory but stored as 16 bits. The cast keeps only the
                // low 16 bits, so 70000 is written as 4464.
                pWriter.Write((ushort)this.mCptrRecordedMeasure);
                pWriter.Write((ushort)this.mCptrSkippedMeasure);
                pWriter.Write(this.uRank);

                pWriter.Write(new byte[7]);

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }


    }

}
