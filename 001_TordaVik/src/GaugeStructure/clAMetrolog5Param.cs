/*
 * Reads and writes a tool parameter record as one flat little-endian binary layout, and fills part
 * of it from programming settings. ParseFromReader and Write walk the same order: a header block
 * handled by ParseFromReader_p and Write_p, two float consumption tables, the coefficient matrix,
 * then each window block, so a change to one order must be made in the other. Update(clProg) sets
 * header fields and the first window from a clProg before the record is written, while
 * Update(clEnv) only reports false. The coefficient matrix object is also reachable through the
 * base class's sCalibrationMatrix.
 */
using System;
using System.IO;

using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// Metrolog version 5
    /// </summary>
    internal class clAMetrolog5Param : clParam
    {
        /// <summary>
        /// Consumption tables of xConsumptionTableSize floats each, stored in the record right
        /// after the header with the acquisition table first.
        /// </summary>
        private float[] bgfConsumptionAcquisition;
        private float[] bgfConsumptionStandby;

        /// <summary>
        /// Coefficient block, parsed and written between the consumption tables and the window
        /// blocks.
        /// </summary>
        private clPRM5ReducedCoeffMatrix sCoeff;

        /// <summary>
        /// xPrm4ProgWindow window blocks, each created in the constructor so parse, write and
        /// Update can index them directly; Update configures only index 0.
        /// </summary>
        private clCGM4HTParamWindowBlock[] aDingoWindow;


        /// <summary>
        /// Allocates every table and sub-block at its layout size, so Write on an object that was
        /// never parsed still emits a complete record.
        /// </summary>
        internal clAMetrolog5Param(teToolType pToolType)
        {
            this.auChannel = new byte[clConst.xPrm4Sensor];
            this.bgfConsumptionAcquisition = new float[clConst.xConsumptionTableSize];
            this.bgfConsumptionStandby = new float[clConst.xConsumptionTableSize];
            this.sCoeff = new clPRM5ReducedCoeffMatrix();

            // sCalibrationMatrix and sCoeff name the same object, so coefficients parsed into
            // sCoeff are what the base class sees; assigning a new object to sCoeff alone would
            // break that link.
            this.sCalibrationMatrix = this.sCoeff;

            this.aDingoWindow = new clCGM4HTParamWindowBlock[clConst.xPrm4ProgWindow];
            for (int i = 0; i < this.aDingoWindow.Length; i++)
            {
                this.aDingoWindow[i] = new clCGM4HTParamWindowBlock();
            }
        }

        internal override bool ParseFromReader(BinaryReader pReader)
        {
            // The result is combined with &=. A header failure stops parsing; later parts are
            // read even when one of them failed.
            bool lResult = this.ParseFromReader_p(pReader);
            if (!lResult)
                return false;

            // These table reads sit outside any try block, so a stream that ends here throws
            // EndOfStreamException to the caller instead of producing false.
            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                this.bgfConsumptionAcquisition[i] = pReader.ReadSingle();
            }

            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                this.bgfConsumptionStandby[i] = pReader.ReadSingle();
            }

            lResult &= this.sCoeff.ParseFromReader(pReader);

            // Windows are read in array order, index 0 first, matching Write and the index that
            // Update configures.
            for (int i = 0; i < this.aDingoWindow.Length; i++)
            {
                lResult &= this.aDingoWindow[i].ParseFromReader(pReader);
            }

            return lResult;
        }

        /// <summary>
        /// Mirrors ParseFromReader field for field. A false from Write_p does not stop the rest of
        /// the record from being written. The consumption-table writes are outside any try block
        /// and can throw to the caller.
        /// </summary>
        internal override bool Write(BinaryWriter pWriter)
        {
            bool lResult = this.Write_p(pWriter);

            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                pWriter.Write(this.bgfConsumptionAcquisition[i]);
            }

            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                pWriter.Write(this.bgfConsumptionStandby[i]);
            }

            lResult &= this.sCoeff.Write(pWriter);

            for (int i = 0; i < this.aDingoWindow.Length; i++)
            {
                lResult &= this.aDingoWindow[i].Write(pWriter);
            }

            return lResult;
        }

        /// <summary>
        /// Always false, because Update_p(clEnv) does no work.
        /// </summary>
        internal override bool Update(clEnv pEnv)
        {
            return this.Update_p(pEnv);
        }
        internal override bool Update(clProg pProg)
        {
            return this.Update_p(pProg);
        }
        /// <summary>
        /// Copies programming settings into header fields and configures window 0. Any exception,
        /// including the one a null pProg causes on its first access, becomes false, but fields
        /// assigned before it keep their new values. Only PG_CONVENTIONAL sets delay and sampling
        /// for window 0; every other mode leaves it as plain WT_NORMAL.
        /// </summary>
        private bool Update_p(clProg pProg)
        {
            bool lResult = true;

            try
            {
                if (pProg.ProgrammingMode == eProgramMode.PG_AUTOMATIC)
                {
                    // Bit 0 is only ever set here, never cleared, so a bit already present from an
                    // earlier parse survives a non-automatic Update.
                    this.uPCFlags |= 1;
                }

                this.uStartupType = (byte)(pProg.StartupMode == eStartupMode.SM_ON_BUTTON ? 0xFF : 0x00);
                this.uToolState = 0x000;

                this.uRatioP = pProg.RatioP;
                this.uRatioT = pProg.RatioT;

                // The seconds value from clDate is narrowed to int; the same conversion also seeds
                // wExpectedStartDatetime below.
                this.lProgrammingDatetime = (int)Utils.clDate.GetSecondsFromDateTime(pProg.ProgrammingDateTime);

                this.uStartupType = 0;
                this.lStartingToolSerialNumber = 0;

                // The temperature must be higher than maximum of calibration matrix.
                this.wExpectedTemperature = 80;

                this.wCountS2 = 0;
                this.wExpectedStartDatetime = (int)Utils.clDate.GetSecondsFromDateTime(pProg.ProgrammingDateTime);
                this.uAutoControlResult = 0;

                this.uDataRedundancyOn = (byte)(pProg.DataRedundancyOn ? 0xFF : 0x00);

                this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;

                switch (pProg.ProgrammingMode)
                {
                    case eProgramMode.PG_CONVENTIONAL:
                        this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;

                        // Flags are ORed onto WT_NORMAL. Example: Multishot false and
                        // UseHighSamplingRate true give WT_NORMAL | WT_SINGLESHOT |
                        // WT_HIGHFREQUENCY.
                        if (!pProg.Multishot)
                            this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_SINGLESHOT;
                        if (pProg.UseHighSamplingRate)
                            this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_HIGHFREQUENCY;

                        this.aDingoWindow[0].mDelay = pProg.Delay;
                        this.aDingoWindow[0].wSamplingRate = pProg.SamplingRate;
                        this.aDingoWindow[0].mNbPoint = 0x00FFFFFF;
                        break;
                }
            }
            catch (Exception)
            {
                lResult = false;
            }

            return lResult;
        }
        private bool Update_p(clEnv pSettings)
        {
            return false;
        }

        /// <summary>
        /// Reads the fixed header in the order Write_p writes it: 15 single bytes plus xPrm4Sensor
        /// channel bytes, nine UInt16 values and seven 32-bit values, 61 bytes plus the channel
        /// count in all. A read error returns false, and the fields read before it keep their new
        /// values.
        /// </summary>
        private bool ParseFromReader_p(BinaryReader pReader)
        {
            try
            {
                this.uStartupType = pReader.ReadByte();
                // ReadBytes returns a shorter array instead of throwing when the stream ends; that
                // array replaces auChannel and is written back at its shorter length.
                this.auChannel = pReader.ReadBytes((int)clConst.xPrm4Sensor);
                this.uRatioP = pReader.ReadByte();
                this.uRatioT = pReader.ReadByte();
                this.uToolState = pReader.ReadByte();
                this.uAutoControlResult = pReader.ReadByte();
                this.uStartingToolType = pReader.ReadByte();
                this.uPCFlags = pReader.ReadByte();

                this.uAutoControlFlag = pReader.ReadByte();
                this.uToolSubType = pReader.ReadByte();
                this.uEepromSavingRate = pReader.ReadByte();
                this.uRedundancyState = pReader.ReadByte();
                this.uFlagReglageDiviseurBT = pReader.ReadByte();

                this.uStorageFrequency = pReader.ReadByte();
                this.uDataRedundancyOn = pReader.ReadByte();
                this.uDataRedundancyState = pReader.ReadByte();

                this.wReglageDiviseurBT = pReader.ReadUInt16();
                this.wExpectedTemperature = pReader.ReadUInt16();
                this.wCountS2 = pReader.ReadUInt16();
                this.wConsoAnaOff = pReader.ReadUInt16();
                this.wConsoAnaOn = pReader.ReadUInt16();
                this.wT_Ana = pReader.ReadUInt16();
                this.wNbreCorrectionRedondance = pReader.ReadUInt16();
                this.wNbreCorrectionDataRedondance = pReader.ReadUInt16();
                this.wMinWindow = pReader.ReadUInt16();

                this.lProgrammingDatetime = pReader.ReadInt32();
                this.lStartingToolSerialNumber = pReader.ReadInt32();

                // Read as a signed 32-bit value; Write_p writes back the same width.
                this.wExpectedStartDatetime = pReader.ReadInt32();
                this.mTemperatureArretCount = pReader.ReadUInt32();
                this.mNbMeasureMax = pReader.ReadUInt32();

                this.lSerialNumberCopy = pReader.ReadInt32();
                this.mFlashMeasureDuration = pReader.ReadInt32();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the header with explicit casts so each value takes exactly the width
        /// ParseFromReader_p reads; changing a cast shifts every later field in the record.
        /// </summary>
        private bool Write_p(BinaryWriter pWriter)
        {
            try
            {
                pWriter.Write((byte)this.uStartupType);
                pWriter.Write((byte[])this.auChannel);
                pWriter.Write((byte)this.uRatioP);
                pWriter.Write((byte)this.uRatioT);
                pWriter.Write((byte)this.uToolState);
                pWriter.Write((byte)this.uAutoControlResult);
                pWriter.Write((byte)this.uStartingToolType);
                pWriter.Write((byte)this.uPCFlags);

                pWriter.Write((byte)this.uAutoControlFlag);
                pWriter.Write((byte)this.uToolSubType);
                pWriter.Write((byte)this.uEepromSavingRate);
                pWriter.Write((byte)this.uRedundancyState);
                pWriter.Write((byte)this.uFlagReglageDiviseurBT);
                pWriter.Write((byte)this.uStorageFrequency);
                pWriter.Write((byte)this.uDataRedundancyOn);
                pWriter.Write((byte)this.uDataRedundancyState);
                pWriter.Write((ushort)this.wReglageDiviseurBT);

                pWriter.Write((ushort)this.wExpectedTemperature);
                pWriter.Write((ushort)this.wCountS2);
                pWriter.Write((ushort)this.wConsoAnaOff);
                pWriter.Write((ushort)this.wConsoAnaOn);
                pWriter.Write((ushort)this.wT_Ana);
                pWriter.Write((ushort)this.wNbreCorrectionRedondance);
                pWriter.Write((ushort)this.wNbreCorrectionDataRedondance);
                pWriter.Write((ushort)this.wMinWindow);
                pWriter.Write((int)this.lProgrammingDatetime);
                pWriter.Write((int)this.lStartingToolSerialNumber);

                pWriter.Write((int)this.wExpectedStartDatetime);
                pWriter.Write((uint)this.mTemperatureArretCount);
                pWriter.Write((uint)this.mNbMeasureMax);

                pWriter.Write((int)this.lSerialNumberCopy);
                pWriter.Write((int)this.mFlashMeasureDuration);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
