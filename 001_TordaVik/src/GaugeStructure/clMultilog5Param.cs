/*
 * Implements a parameter set whose stream form is, in order, a header of clParam fields, two float
 * consumption tables, a reduced coefficient matrix and a row of window blocks. Update(clProg)
 * turns programming choices into header fields and the first window block. The coefficient matrix
 * object is also stored as the base class's calibration matrix, so parsing it refreshes what
 * CalibrationMatrix returns.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    internal class clMultilog5Param : clParam
    {
        /// <summary>
        /// Both consumption tables have clConst.xConsumptionTableSize entries, each stored as a
        /// 4-byte float, with the acquisition table first.
        /// </summary>
        private float[] bgfConsumptionAcquisition;
        private float[] bgfConsumptionStandby;
        private clMultilog5ReducedCoeffMatrix sCoeff;
        private clCGM4HTParamWindowBlock[] aDingoWindow;
        internal clMultilog5Param(teToolType pToolType)
        {
            auChannel = new byte[(int)clConst.xMultilog4Sensor];
            bgfConsumptionAcquisition = new float[clConst.xConsumptionTableSize];
            bgfConsumptionStandby = new float[clConst.xConsumptionTableSize];
            sCoeff = new clMultilog5ReducedCoeffMatrix();
            sCalibrationMatrix = sCoeff;

            // Every slot is filled here, so the loops over aDingoWindow can index without null
            // checks. Its length, clConst.xPrm4ProgWindow, sets how many window blocks the stream
            // holds.
            aDingoWindow = new clCGM4HTParamWindowBlock[clConst.xPrm4ProgWindow];
            for (int i = 0; i < aDingoWindow.Length; i++)
            {
                aDingoWindow[i] = new clCGM4HTParamWindowBlock();
            }
        }

        internal override bool ParseFromReader(BinaryReader pReader)
        {
            // Unlike the other blocks, the float reads below are outside any try, so a short
            // stream throws from here instead of returning false. A header failure stops parsing.
            bool lRslt = this.ParseFromReader_p(pReader);
            if (!lRslt)
                return false;

            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                bgfConsumptionAcquisition[i] = pReader.ReadSingle();
            }

            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                bgfConsumptionStandby[i] = pReader.ReadSingle();
            }

            // The &= keeps a false result but does not stop parsing. After a failing block, the
            // later blocks still read from wherever the stream was left.
            lRslt &= sCoeff.ParseFromReader(pReader);

            for (int i = 0; i < aDingoWindow.Length; i++)
            {
                lRslt &= aDingoWindow[i].ParseFromReader(pReader);
            }


            return lRslt;
        }

        internal override bool Write(BinaryWriter pWriter)
        {
            // Unlike parsing, a failed header write does not end the method. Everything after it
            // is still written, and the false is carried into the result.
            bool lRslt = this.Write_p(pWriter);

            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                pWriter.Write(bgfConsumptionAcquisition[i]);
            }

            for (int i = 0; i < clConst.xConsumptionTableSize; i++)
            {
                pWriter.Write(bgfConsumptionStandby[i]);
            }

            lRslt &= sCoeff.Write(pWriter);

            for (int i = 0; i < aDingoWindow.Length; i++)
            {
                lRslt &= aDingoWindow[i].Write(pWriter);
            }

            return lRslt;
        }

        internal override bool Update(clEnv pEnv)
        {
            return this.Update_p(pEnv);
        }

        internal override bool Update(clProg pProg)
        {
            return this.Update_p(pProg);
        }

        /// <summary>
        /// Assumes pProg is non-null. A null argument or a throwing property drops into the catch
        /// and returns false, and the fields assigned so far keep their new values.
        /// </summary>
        private bool Update_p(clProg pProg)
        {
            bool lRslt = true;
            try
            {
                // Only sets bit 0x01 and never clears it, so a flag set by an earlier automatic
                // update survives a later update in another mode.
                if (pProg.ProgrammingMode == eProgramMode.PG_AUTOMATIC)
                    this.uPCFlags |= 0x01;

                this.uStartupType = (pProg.StartupMode == eStartupMode.ST_RECORD) ? (byte)0xFF : (byte)0;
                this.uToolState = 0;
                this.uRatioP = pProg.RatioP;
                this.uRatioT = pProg.RatioT;
                // The programming datetime and the expected start datetime get the same value: the
                // programming time as seconds from clDate.
                this.lProgrammingDatetime = (int)Utils.clDate.GetSecondsFromDateTime(pProg.ProgrammingDateTime);
                this.uStartupType = 0;
                this.lStartingToolSerialNumber = 0;
                this.wExpectedTemperature = 80;
                this.wCountS2 = 0;
                this.wExpectedStartDatetime = (int)Utils.clDate.GetSecondsFromDateTime(pProg.ProgrammingDateTime);
                this.uAutoControlResult = 0;
                // Uses 0xFF for on and 0 for off, the encoding that clParam.DataRedundancyOn
                // checks.
                this.uDataRedundancyOn = pProg.DataRedundancyOn ? (byte)0xFF : (byte)0;

                // Only window block 0 is changed; the others keep their parsed or constructed
                // values. The type starts as WT_NORMAL, so modes other than PG_CONVENTIONAL still
                // get a defined type.
                this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;
                switch (pProg.ProgrammingMode)
                {
                    case eProgramMode.PG_CONVENTIONAL:
                        this.aDingoWindow[0].uDingoWindowType = (byte)eWindowType.WT_NORMAL;
                        // Flags are ORed onto WT_NORMAL. A single-shot program at high sampling
                        // gets WT_NORMAL | WT_SINGLESHOT | WT_HIGHFREQUENCY, while a multishot one
                        // at normal rate stays WT_NORMAL.
                        if (pProg.Multishot == false) this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_SINGLESHOT;
                        if (pProg.UseHighSamplingRate == true) this.aDingoWindow[0].uDingoWindowType |= (byte)eWindowType.WT_HIGHFREQUENCY;

                        // Delay and sampling rate are copied as given, with no range check here.
                        this.aDingoWindow[0].mDelay = pProg.Delay;
                        this.aDingoWindow[0].wSamplingRate = pProg.SamplingRate;
                        this.aDingoWindow[0].mNbPoint = (uint)0x00FFFFFF; // record Max
                        break;

                    default: break;
                }

            }
            catch (Exception)
            {
                lRslt = false;
            }

            return lRslt;
        }

        private bool Update_p(clEnv pSettings)
        {
            return false;
        }

        /// <summary>
        /// The header is 1 byte, then clConst.xPrm4Sensor channel bytes, 13 more single bytes, nine
        /// 16-bit values and seven 32-bit values, so it takes 60 bytes plus the channel count.
        /// auChannel is replaced by the array that ReadBytes returns.
        /// </summary>
        private bool ParseFromReader_p(BinaryReader pReader)
        {
            try
            {
                this.uStartupType = pReader.ReadByte();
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
                this.uDataRedundancyOn = pReader.ReadByte();
                this.uDataRedundancyState = pReader.ReadByte();
                // wReglageDiviseurBT is a uint, but only two bytes are read for it.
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

        private bool Write_p(BinaryWriter pWriter)
        {
            try
            {
                pWriter.Write(uStartupType);
                // Writes the whole current channel array, so the header's length follows
                // auChannel.Length rather than a constant.
                pWriter.Write(auChannel);
                pWriter.Write(uRatioP);
                pWriter.Write(uRatioT);
                pWriter.Write(uToolState);
                pWriter.Write(uAutoControlResult);
                pWriter.Write(uStartingToolType);
                pWriter.Write(uPCFlags);
                pWriter.Write(uAutoControlFlag);
                pWriter.Write(uToolSubType);
                pWriter.Write(uEepromSavingRate);
                pWriter.Write(uRedundancyState);
                pWriter.Write(uFlagReglageDiviseurBT);
                pWriter.Write(uDataRedundancyOn);
                pWriter.Write(uDataRedundancyState);
                // The cast keeps only the low 16 bits of this uint, so 65537 becomes 1. The casts
                // on the following ushort fields change nothing.
                pWriter.Write((ushort)wReglageDiviseurBT);
                pWriter.Write((ushort)wExpectedTemperature);
                pWriter.Write((ushort)wCountS2);
                pWriter.Write((ushort)wConsoAnaOff);
                pWriter.Write((ushort)wConsoAnaOn);
                pWriter.Write((ushort)wT_Ana);
                pWriter.Write((ushort)wNbreCorrectionRedondance);
                pWriter.Write((ushort)wNbreCorrectionDataRedondance);
                pWriter.Write((ushort)wMinWindow);
                pWriter.Write(lProgrammingDatetime);
                pWriter.Write(lStartingToolSerialNumber);
                pWriter.Write(wExpectedStartDatetime);
                pWriter.Write(mTemperatureArretCount);
                pWriter.Write(mNbMeasureMax);
                pWriter.Write(lSerialNumberCopy);
                pWriter.Write(mFlashMeasureDuration);
                return true;
            }
            catch (Exception ) 
            {
                return false;
            }

        }

    }

}
