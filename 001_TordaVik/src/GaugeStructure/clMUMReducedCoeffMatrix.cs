/*
 * Holds a temperature calibration (an offset, a scale and five polynomial coefficients) and reads
 * or writes it as a 32-byte little-endian block. CountToTemperatureMeasure turns a raw count into
 * a calibrated value, while CountToPressureMeasure always returns false with 0.
 */
using System;
using System.IO;

using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    internal class clMUMReducedCoeffMatrix : ICalibrationMatrix
    {
        internal byte uOrder;
        internal uint lOffset;

        internal float fTpM;

        internal float fGT0;
        internal float fGT1;
        internal float fGT2;
        internal float fGT3;
        internal float fGT4;

        /// <summary>
        /// Three padding bytes after uOrder. ParseFromReader uses this array's current length as
        /// its read count, which is why the constructor sets it.
        /// </summary>
        internal byte[] afDummy;


        internal clMUMReducedCoeffMatrix()
        {
            this.afDummy = new byte[3];
        }

        internal bool ParseFromReader(BinaryReader pReader)
        {
            bool lResult = true;

            try
            {
                this.uOrder = pReader.ReadByte();
                this.afDummy = pReader.ReadBytes(this.afDummy.Length);
                this.lOffset = pReader.ReadUInt32();
                this.fTpM = pReader.ReadSingle();

                this.fGT0 = pReader.ReadSingle();
                this.fGT1 = pReader.ReadSingle();
                this.fGT2 = pReader.ReadSingle();
                this.fGT3 = pReader.ReadSingle();
                this.fGT4 = pReader.ReadSingle();
            }
            catch (Exception)
            {
                lResult = false;
            }

            return lResult;
        }

        internal bool Write(BinaryWriter pWriter)
        {
            bool lResult = true;

            try
            {
                pWriter.Write((byte)this.uOrder);
                pWriter.Write((byte[])this.afDummy);
                pWriter.Write((uint)this.lOffset);
                pWriter.Write((float)this.fTpM);

                pWriter.Write((float)this.fGT0);
                pWriter.Write((float)this.fGT1);
                pWriter.Write((float)this.fGT2);
                pWriter.Write((float)this.fGT3);
                pWriter.Write((float)this.fGT4);
            }
            catch (Exception)
            {
                lResult = false;
            }

            return lResult;
        }

        #region ICalibrationMatrix Membres

        public bool CountToPressureMeasure(uint pCount, uint pCorrectionCount, out float pValue)
        {
            pValue = 0;
            return false;
        }
        public bool CountToTemperatureMeasure(uint pCount, out float pValue)
        {
            bool lResult = true;
            pValue = 0;

            try
            {
                // Only the low 23 bits are used. Example: count 0x800010 becomes 16; with lOffset
                // 6 and fTpM 0.5 the scaled value is 5, and with fGT0 1, fGT1 2 and the others 0
                // the result is 11.
                pCount = pCount & 0x7FFFFF;

                // Both terms are cast to int, so a count below lOffset gives a negative difference
                // instead of wrapping as uint.
                double lTemperature = ((float)((int)pCount - (int)this.lOffset)) * this.fTpM;

                double lTemperatureCalibre = this.fGT0 + this.fGT1 * lTemperature + this.fGT2 * System.Math.Pow(lTemperature, 2) + this.fGT3 * System.Math.Pow(lTemperature, 3) + this.fGT4 * System.Math.Pow(lTemperature, 4);

                pValue = (float)lTemperatureCalibre;
            }
            catch (Exception)
            {
                lResult = false;
            }

            return lResult;
        }

        #endregion
    }
}
