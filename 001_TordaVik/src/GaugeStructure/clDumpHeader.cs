/*
 * Holds the fixed header at the start of a dump file. ParseFromReader fills it field by field from
 * the reader's current position in BinaryReader's little-endian order. It returns false on a wrong
 * signature or on any read exception. clDump then uses HeaderLength and the block counts to locate
 * every other region of the file.
 */
using System;
using System.IO;

using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    class clDumpHeader
    {
        /// <summary>
        /// Number of per-channel offset and count entries in the header; the version parsing also
        /// uses it as a 16-bit shift.
        /// </summary>
        private const int xDumpChannel = 16;

        private UInt16 wSignature;
        private UInt16 wHeaderLength;
        private UInt16 wVersion;
        private UInt16 wBatteryBlockCount;
        private UInt16 wReadingBlockCount;
        private Int64 lDataBlockCount;
        private UInt16 wSetupBlockCount;
        private UInt16 wToolBlockCount;
        private Int64[] alChannelOffset;
        private UInt16[] awChannelCount;
        private UInt16 iMaxChannel;
        private Byte uToolType;
        private UInt16 wDataStart;
        private String zsMetrowinVersion;
        private UInt16 wBeepBlockCount;
        private DateTime dtCompilation;
        /// <summary>
        /// Trailing padding; its preset length of 123 decides how many bytes the parse consumes
        /// after the compile date.
        /// </summary>
        private Byte[] acFiller;

        internal ushort HeaderLength { get { return wHeaderLength; } }
        internal ushort DataStart { get { return wDataStart; } }
        internal byte ToolType { get { return uToolType; } }
        internal ushort BatteryBlockCount { get { return wBatteryBlockCount; } }
        internal ushort ReadingBlockCount { get { return wReadingBlockCount; } }
        internal Int64 DataBlockCount { get { return lDataBlockCount; } }
        internal ushort SetupBlockCount { get { return wSetupBlockCount; } }
        internal ushort ToolBlockCount { get { return wToolBlockCount; } }

        /// <summary>
        /// The arrays are sized here so that parsing can fill them in place; the compile date
        /// defaults to the current time until a parse replaces it.
        /// </summary>
        public clDumpHeader()
        {
            wSignature = 0;
            wHeaderLength = 0;
            wVersion = 0;
            wBatteryBlockCount = 0;
            wReadingBlockCount = 0;
            lDataBlockCount = 0;
            wSetupBlockCount = 0;
            wToolBlockCount = 0;
            iMaxChannel = 0;
            uToolType = 0;
            wDataStart = 0;
            zsMetrowinVersion = String.Empty;
            wBeepBlockCount = 0;
            dtCompilation = DateTime.Now;
            alChannelOffset = new Int64[xDumpChannel];
            awChannelCount = new UInt16[xDumpChannel];
            acFiller = new Byte[123];
        }

        internal bool ParseFromReader(BinaryReader pReader) { return ParseFromReader_p(pReader); }

        /// <summary>
        /// The layout adds up to 256 bytes: 18 bytes of counts, 64 bytes of channel offsets, 32
        /// bytes of channel counts, 15 bytes of tool and version fields, 6 bytes of beep count and
        /// date, and 123 of filler. A stream that ends early throws, and the method returns false.
        /// </summary>
        private bool ParseFromReader_p(BinaryReader pReader)
        {
            try
            {
                wSignature = pReader.ReadUInt16();

                // The first word must equal the expected signature constant, or nothing else is
                // read.
                if (wSignature != 0xE89B)
                    return false;

                wHeaderLength            = pReader.ReadUInt16();
                wVersion                 = pReader.ReadUInt16();
                wBatteryBlockCount       = pReader.ReadUInt16();
                wReadingBlockCount       = pReader.ReadUInt16();
                // The data block count and the channel offsets are four bytes on disk, widened to
                // Int64 in memory.
                lDataBlockCount          = pReader.ReadInt32();
                wSetupBlockCount         = pReader.ReadUInt16();
                wToolBlockCount          = pReader.ReadUInt16();

                for (int i = 0; i < xDumpChannel; i++)
                {
                    alChannelOffset[i] = pReader.ReadInt32();
                }

                for (int i = 0; i < xDumpChannel; i++)
                {
                    awChannelCount[i] = pReader.ReadUInt16();
                }

                iMaxChannel              = pReader.ReadUInt16();
                uToolType                = pReader.ReadByte();
                wDataStart               = pReader.ReadUInt16();

                UInt32 lHighVersion = pReader.ReadUInt32();
                UInt32 lLowVersion = pReader.ReadUInt32();

                zsMetrowinVersion = "V";
                UInt16 lVersion;

                lVersion = (ushort)(lHighVersion >> xDumpChannel);
                zsMetrowinVersion += lVersion.ToString() + ".";

                lVersion = (ushort)(lHighVersion & 0x0000FFFF);
                zsMetrowinVersion += lVersion.ToString() + ".";

                lVersion = (ushort)(lLowVersion >> xDumpChannel);
                zsMetrowinVersion += lVersion.ToString() + ".";

                lVersion = (ushort)(lLowVersion & 0x0000FFFF);
                zsMetrowinVersion += lVersion.ToString();

                wBeepBlockCount = pReader.ReadUInt16();
                dtCompilation = clDate.GetDateTimeFromSeconds(pReader.ReadUInt32());

                acFiller = pReader.ReadBytes(acFiller.Length);

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }
    }
}
