/*
 * Base for a tool's parameter set. It holds the parameter fields shared by tool types plus a
 * calibration matrix reference, and leaves parsing, writing and both Update overloads to
 * subclasses. Subclasses write the internal fields directly, and the few properties give derived
 * or read-only views of them. Reset brings the set back to zeros, with timestamps taken from the
 * current clock.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    internal abstract class clParam
    {
        internal ICalibrationMatrix CalibrationMatrix
        {
            get { return this.sCalibrationMatrix; }
        }

        /// <summary>
        /// True only when the raw byte is 0xFF. Any other value, including 1, reads as off. This
        /// matches how clMultilog5Param stores the flag.
        /// </summary>
        internal bool DataRedundancyOn
        {
            get { return this.uDataRedundancyOn == 0xFF; }
        }

        internal byte DataRedundancyState
        {
            get { return this.uDataRedundancyState; }
        }

        internal byte uStartupType;
        internal byte[] auChannel;
        internal byte uRatioP;
        internal byte uRatioT;
        internal byte uToolState;
        internal byte uAutoControlResult;
        internal byte uStartingToolType;
        internal byte uPCFlags;
        internal byte uAutoControlFlag;
        internal byte uToolSubType;
        internal byte uEepromSavingRate;
        internal byte uRedundancyState;
        internal byte uFlagReglageDiviseurBT;
        internal byte uStorageFrequency;
        internal byte uDataRedundancyOn;
        internal byte uDataRedundancyState;
        internal uint wReglageDiviseurBT;
        internal ushort wExpectedTemperature;
        internal ushort wCountS2;
        internal ushort wConsoAnaOff;
        internal ushort wConsoAnaOn;
        internal ushort wT_Ana;
        internal ushort wNbreCorrectionRedondance;
        internal ushort wNbreCorrectionDataRedondance;
        internal ushort wMinWindow;
        internal int lProgrammingDatetime;
        internal int lStartingToolSerialNumber;
        internal int wExpectedStartDatetime;
        internal uint mTemperatureArretCount;
        internal uint mNbMeasureMax;
        internal int lSerialNumberCopy;
        internal int mFlashMeasureDuration;
        /// <summary>
        /// Set by subclasses. CalibrationMatrix returns this same reference, so changes made
        /// through a subclass's own field show through that property.
        /// </summary>
        internal ICalibrationMatrix sCalibrationMatrix;

        internal abstract bool ParseFromReader(BinaryReader pReader);
        internal abstract bool Write(BinaryWriter pWriter);
        internal abstract bool Update(clEnv pSettings);
        internal abstract bool Update(clProg pProg);

        /// <summary>
        /// Requires auChannel to be non-null. If it is null, the loop throws after uStartupType is
        /// cleared, the remaining fields keep their old values and false is returned. The channel
        /// array is zeroed in place and keeps its length.
        /// </summary>
        internal bool Reset()
        {
            bool lRslt = true;
            try
            {
                this.uStartupType = 0;
                for (int i = 0; i < this.auChannel.Length; i++)
                {
                    auChannel[i] = 0;
                }
                this.uRatioP = 0;
                this.uRatioT = 0;
                this.uToolState = 0;
                this.uAutoControlResult = 0;
                this.uStartingToolType = 0;
                this.uPCFlags = 0;
                this.uAutoControlFlag = 0;
                this.uToolSubType = 0;
                this.uEepromSavingRate = 0;
                this.uRedundancyState = 0;
                this.uFlagReglageDiviseurBT = 0;
                this.uStorageFrequency = 0;
                this.uDataRedundancyOn = 0;
                this.uDataRedundancyState = 0;
                this.wReglageDiviseurBT = 0;
                this.wExpectedTemperature = 0;
                this.wCountS2 = 0;
                this.wConsoAnaOff = 0;
                this.wConsoAnaOn = 0;
                this.wT_Ana = 0;
                this.wNbreCorrectionRedondance = 0;
                this.wNbreCorrectionDataRedondance = 0;
                this.wMinWindow = 0;
                // Both datetimes are set to the current time, as seconds from clDate. After a
                // reset the expected start therefore equals the programming time.
                this.lProgrammingDatetime = (int)Utils.clDate.GetSecondsFromDateTime(DateTime.Now);
                this.lStartingToolSerialNumber = 0;
                this.wExpectedStartDatetime = this.lProgrammingDatetime;
                this.mTemperatureArretCount = 0;
                this.mNbMeasureMax = 0;
                this.lSerialNumberCopy = 0;
                this.mFlashMeasureDuration = 0;
            }
            catch (Exception)
            {
                lRslt = false;
            }

            return lRslt;
        }
    }
}
