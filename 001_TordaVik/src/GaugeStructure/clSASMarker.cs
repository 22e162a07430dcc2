/*
 * Handles a 16-byte marker layout: a 3-byte data pointer, the mark type byte, 3-byte recorded and
 * skipped counters, then a 6-byte start time. The start time holds year, month, day, hour, minute
 * and second, with two decimal digits in each byte. Reading converts the 3-byte fields through
 * Int3 and the time into seconds via clDate; writing runs the same steps in reverse.
 */
using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    internal class clSASMarker : clMarker
    {
        internal clSASMarker()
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
                // reading DataPointer
                Int3 dtPtr3 = new Int3();
                dtPtr3.data = pReader.ReadBytes(3);
                // The same Int3 instance is reused for the two counters below; only its data array
                // is replaced each time.
                this.mDataPointer = (uint)clByteConversion.Int3ToLongInt(dtPtr3, false);

                this.uMarkType = pReader.ReadByte();

                // reading measurement count
                dtPtr3.data = pReader.ReadBytes(3);
                this.mCptrRecordedMeasure = (uint)clByteConversion.Int3ToLongInt(dtPtr3, false);

                // reading skipped measurement count
                dtPtr3.data = pReader.ReadBytes(3);
                this.mCptrSkippedMeasure = (uint)clByteConversion.Int3ToLongInt(dtPtr3, false);

                byte[] tmpByte = new byte[6];

                tmpByte = pReader.ReadBytes(tmpByte.Length);
                // Each byte becomes two hex characters, and each pair is then parsed as a decimal
                // number, so byte 0x12 in the month position gives month 12. A nibble above 9, as
                // in 0x1A, makes int.Parse throw, and an impossible date such as month 0 makes the
                // DateTime constructor throw. Both cases end in the catch and return false.
                string alltmpByte = clByteConversion.ToHexString(tmpByte, false);
                System.DateTime dt = new DateTime(int.Parse(alltmpByte.Substring(0, 2)) + 2000, int.Parse(alltmpByte.Substring(2, 2)), int.Parse(alltmpByte.Substring(4, 2)),
                                                  int.Parse(alltmpByte.Substring(6, 2)), int.Parse(alltmpByte.Substring(8, 2)), int.Parse(alltmpByte.Substring(10, 2)));

                // start time adjustment for actual current year with century truncated
                this.mStartTime = (uint)clDate.GetSecondsFromDateTime(dt);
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
                Int3 dtPtr3 = clByteConversion.LongintToInt3(this.mDataPointer);
                pWriter.Write(dtPtr3.data);

                pWriter.Write(this.uMarkType);

                dtPtr3 = clByteConversion.LongintToInt3(this.mCptrRecordedMeasure);
                pWriter.Write(dtPtr3.data);

                dtPtr3 = clByteConversion.LongintToInt3(this.mCptrSkippedMeasure);
                pWriter.Write(dtPtr3.data);


                byte[] tmpByte = new byte[6];

                // The stored seconds are turned back into a DateTime, and each part goes through
                // HexToByte as decimal text, mirroring the reader, so minute 45 is meant to become
                // byte 0x45. The year is stored as its offset from 2000, matching the + 2000 in
                // the reader.
                DateTime dt = clDate.GetDateTimeFromSeconds(this.mStartTime);

                tmpByte[0] = clByteConversion.HexToByte((dt.Year - 2000).ToString());
                tmpByte[1] = clByteConversion.HexToByte(dt.Month.ToString());
                tmpByte[2] = clByteConversion.HexToByte(dt.Day.ToString());
                tmpByte[3] = clByteConversion.HexToByte(dt.Hour.ToString());
                tmpByte[4] = clByteConversion.HexToByte(dt.Minute.ToString());
                tmpByte[5] = clByteConversion.HexToByte(dt.Second.ToString());

                pWriter.Write(tmpByte);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
