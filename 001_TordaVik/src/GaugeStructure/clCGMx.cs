/*
 * Defines the binary layout of one marker record and of several per-tool system records, each read
 * from a BinaryReader and written back to a BinaryWriter in the same field order. Each
 * ParseFromReader and Write override forwards to a private _p method. That method wraps all stream
 * access in a try block and turns any exception into a false return, so a short stream leaves the
 * fields read so far updated and the rest unchanged. Multi-byte fields use
 * BinaryReader/BinaryWriter encoding, except where clByteConversion packs three-byte or
 * segment/offset values.
 */
using System;
using System.Text;
using TordaVik.Utils;
using System.IO;

namespace TordaVik.GaugeStructure 
{
    #region CGM4
    #region CGM4HT
    /// <summary>
    /// The structure of a CGM4 HT marker
    /// </summary>
    class clCGM4HTMarker : clMarker
    {
        /// <summary>
        /// Starts every counter at zero and creates the battery-backup block that parsing and
        /// writing delegate to, so both can be called on a fresh instance.
        /// </summary>
        internal clCGM4HTMarker()
        {
            mDataPointer = 0;
            uMarkType = 0;
            mCptrRecordedMeasure = 0;
            mCptrSkippedMeasure = 0;
            mStartTime = 0;
            _batteryBackup = new clPrm4BatteryBackup();
        }

        clPrm4BatteryBackup _batteryBackup;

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
            if (pReader == null) return false;
            try
            {
                // The record starts with 18 fixed bytes: the mark type byte, one padding byte,
                // then four UInt32 values for the data pointer, recorded count, skipped count and
                // start time. The battery-backup block follows.
                uMarkType = pReader.ReadByte();
                // The padding byte is read only to keep the reader aligned with the next field,
                // and its value is discarded.
                byte spare = pReader.ReadByte();
                mDataPointer = pReader.ReadUInt32();
                mCptrRecordedMeasure = pReader.ReadUInt32();
                mCptrSkippedMeasure = pReader.ReadUInt32();
                mStartTime = pReader.ReadUInt32();
                // The result depends on the battery-backup parse alone, and the marker fields
                // above are already assigned even if that parse fails.
                return _batteryBackup.ParseFromReader(pReader);
            }
            catch (Exception)
            { return false; }
        }

        private bool Write_p(BinaryWriter pWriter)
        {
            if (pWriter == null) return false;
            try
            {
                pWriter.Write(uMarkType);
                // Padding is always written as zero, so a parse-then-write round trip does not
                // keep whatever value the source held there.
                byte spare = 0;
                pWriter.Write(spare);
                pWriter.Write(mDataPointer);
                pWriter.Write(mCptrRecordedMeasure);
                pWriter.Write(mCptrSkippedMeasure);
                pWriter.Write(mStartTime);
                
                // The battery-backup block follows the 18 fixed bytes exactly where parsing
                // expects it, and its write result becomes the result of the whole write.
                return _batteryBackup.Write(pWriter);
            }
            catch (Exception)
            { return false; }
        }
    }
    #endregion
    #endregion

    #region SAS
    /// <summary>
    /// The structure of a SAS Syst.
    /// </summary>
    class clSASSyst : clSyst
    {
        internal clSASSyst()
        {
            mDataPointer = 0;
            mMesureCompte = 0;
            uCptrJob = 0;
            spare = new byte[23];
        }

        internal override bool ParseFromReader(BinaryReader pReader)
        {
            return ParseFromReader_p(pReader);
        }
        internal override bool Write(BinaryWriter pWriter)
        {
            return Write_p(pWriter);
        }

        /// <summary>
        /// Reads seven bytes: a three-byte data pointer, the job counter byte, then a three-byte
        /// measure count. Int3ToLongInt widens each three-byte group, and the result is cast to
        /// uint.
        /// </summary>
        private bool ParseFromReader_p(BinaryReader pReader)
        {
            try
            {
                Int3 mInt3;
                mInt3.data = pReader.ReadBytes(3);
                mDataPointer = (uint)clByteConversion.Int3ToLongInt(mInt3, false);
                uCptrJob = pReader.ReadByte();
                mInt3.data = pReader.ReadBytes(3);
                mMesureCompte = (uint)clByteConversion.Int3ToLongInt(mInt3, false);
                return true;
            }
            catch (Exception)
            { return false; }
        }

        private bool Write_p(BinaryWriter pWriter)
        {
            if (pWriter == null) return false;
            try
            {
                // Mirrors the seven-byte read order: the packed pointer, the job byte, then the
                // packed count, each packed with LongintToInt3.
                Int3 mInt3 = clByteConversion.LongintToInt3(mDataPointer);
                pWriter.Write(mInt3.data);
                pWriter.Write(uCptrJob);
                mInt3 = clByteConversion.LongintToInt3(mMesureCompte);
                pWriter.Write(mInt3.data);
                return true;
            }
            catch (Exception)
            { return false; }
        }
    }
    #endregion

    #region Sterilog
    /// <summary>
    /// The structure of a STERILOG SYST
    /// </summary>
    class clStlgSyst : clSyst
    {
        /// <summary>
        /// These fields exist only in this record and are kept between parse and write, so a parsed
        /// record can be written back with the same values.
        /// </summary>
        private byte uRang;
        private ushort wRangOffset;
        private byte uRangDir;
        private int lAutoOffset;
        private ushort wCptrRecordedMeasurePointer;

        internal clStlgSyst()
        {
            mDataPointer = 0;
            mMesureCompte = 0;
            uCptrJob = 0;
            // The fourteen spare bytes close the record: parsing skips that many bytes, and
            // writing emits the array as allocated here.
            spare = new byte[14];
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
            try
            {
                // The data pointer is stored as an Ad3 pair, a two-byte segment plus a one-byte
                // offset. Ad3ToLongint combines the pair into one value using
                // clConst.xAnyToolBlockSize.
                Ad3 mAd3;
                byte[] tmpBuffer = pReader.ReadBytes(2);
                // The segment is built from the two bytes in the opposite order to how they were
                // read, with the second byte passed first.
                mAd3.segment = clByteConversion.BytesToUshort(tmpBuffer[1], tmpBuffer[0]);
                mAd3.offset = pReader.ReadByte();
                mDataPointer = (uint)clByteConversion.Ad3ToLongint(mAd3, clConst.xAnyToolBlockSize);
                // After the three-byte pointer come uRang, a UInt16 pointer, the job byte, an
                // Int32 count, a UInt16 offset, a direction byte, an Int32 auto offset and 14
                // spare bytes, 32 bytes in all.
                uRang = pReader.ReadByte();
                wCptrRecordedMeasurePointer = pReader.ReadUInt16();
                uCptrJob = pReader.ReadByte();
                // The count is read as a signed Int32, and the cast to uint keeps its bit pattern
                // in the default unchecked context.
                MesureCompte = (uint)pReader.ReadInt32();
                wRangOffset = pReader.ReadUInt16();
                uRangDir = pReader.ReadByte();
                lAutoOffset = pReader.ReadInt32();
                // The spare bytes are only skipped, so the array keeps its existing contents.
                pReader.ReadBytes(spare.Length);
                return true;
            }
            catch (Exception)
            { return false; }
        }

        private bool Write_p(BinaryWriter pWriter)
        {
            if (pWriter == null) return false;
            try
            {
                // LongintToAd3 splits the pointer back into segment and offset with the same block
                // size used when parsing.
                Ad3 mAd3 = clByteConversion.LongintToAd3(mDataPointer, clConst.xAnyToolBlockSize);
                // BitConverter.GetBytes gives the segment's two bytes in the machine's byte order,
                // and they are written as raw bytes.
                pWriter.Write(BitConverter.GetBytes(mAd3.segment));
                pWriter.Write(mAd3.offset);
                pWriter.Write(uRang);
                pWriter.Write(wCptrRecordedMeasurePointer);
                pWriter.Write(uCptrJob);
                pWriter.Write(MesureCompte);
                pWriter.Write(wRangOffset);
                pWriter.Write(uRangDir);
                pWriter.Write(lAutoOffset);
                pWriter.Write(spare);
                return true;
            }
            catch (Exception)
            { return false; }
        }
    }
    #endregion

    #region Sterilog B
    /// <summary>
    /// The structure of a STERILOG B SYST
    /// </summary>
    class clStlgBSyst : clSyst
    {
        internal clStlgBSyst()
        {
            mDataPointer = 0;
            mMesureCompte = 0;
            uCptrJob = 0;
            spare = new byte[23];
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
            try
            {
                // Reads nine bytes: a UInt32 data pointer, a UInt32 measure count and the job
                // counter byte, written back in the same order.
                mDataPointer = pReader.ReadUInt32();
                mMesureCompte = pReader.ReadUInt32();
                uCptrJob = pReader.ReadByte();
                return true;
            }
            catch (Exception)
            { return false; }
        }

        private bool Write_p(BinaryWriter pWriter)
        {
            if (pWriter == null) return false;
            try
            {
                pWriter.Write(mDataPointer);
                pWriter.Write(mMesureCompte);
                pWriter.Write(uCptrJob);
                return true;
            }
            catch (Exception)
            { return false; }
        }
    }
    #endregion

    #region DAD
    /// <summary>
    /// The structure of a DAD SYST
    /// </summary>
    class clDADSyst : clSyst
    {
        /// <summary>
        /// The total elapsed time and the current job's elapsed time, both kept as the raw UInt32
        /// values from the record.
        /// </summary>
        internal uint lElapsedTime;
        internal uint lCurrentJobElapsedTime;

        internal clDADSyst()
        {
            mDataPointer = 0;
            mMesureCompte = 0;
            uCptrJob = 0;
            lElapsedTime = 0;
            lCurrentJobElapsedTime = 0;
            spare = new byte[23];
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
            try
            {
                // Reads nine bytes: two UInt32 times, then the job counter. The data pointer and
                // measure count are not read here, so parsing leaves them at whatever they held.
                lElapsedTime = pReader.ReadUInt32();
                lCurrentJobElapsedTime = pReader.ReadUInt32();
                uCptrJob = pReader.ReadByte();
                return true;
            }
            catch (Exception)
            { return false; }
        }

        private bool Write_p(BinaryWriter pWriter)
        {
            if (pWriter == null) return false;
            try
            {
                pWriter.Write(lElapsedTime);
                pWriter.Write(lCurrentJobElapsedTime);
                pWriter.Write(uCptrJob);
                return true;
            }
            catch (Exception)
            { return false; }
        }
    }
    #endregion

    #region MUM
    /// <summary>
    /// The structure of a MUM SYST
    /// </summary>
    class clMUMSyst : clSyst
    {
        internal uint lElapsedTime;
        internal uint lCurrentJobElapsedTime;
        internal byte uCptrJobTotal;

        internal clMUMSyst()
        {
            mDataPointer = 0;
            mMesureCompte = 0;
            uCptrJob = 0;
            uCptrJobTotal = 0;
            lElapsedTime = 0;
            lCurrentJobElapsedTime = 0;
            // Spare is one byte shorter than the DAD record's to make room for uCptrJobTotal, so
            // both records still total 32 bytes of fields plus spare.
            spare = new byte[22];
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
            try
            {
                lElapsedTime = pReader.ReadUInt32();
                lCurrentJobElapsedTime = pReader.ReadUInt32();
                uCptrJob = pReader.ReadByte();
                // The extra uCptrJobTotal byte comes right after uCptrJob, giving ten bytes, and
                // Write_p emits them in the same order.
                uCptrJobTotal = pReader.ReadByte();
                return true;
            }
            catch (Exception)
            { return false; }
        }

        private bool Write_p(BinaryWriter pWriter)
        {
            if (pWriter == null) return false;
            try
            {
                pWriter.Write(lElapsedTime);
                pWriter.Write(lCurrentJobElapsedTime);
                pWriter.Write(uCptrJob);
                pWriter.Write(uCptrJobTotal);
                return true;
            }
            catch (Exception)
            { return false; }
        }
    }
    #endregion
}
