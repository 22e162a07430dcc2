/*
 * Holds one window block of parameters and moves it to and from a binary stream as 18 bytes: two
 * single bytes, four 16-bit values and two 32-bit values, in one fixed order. Both methods report
 * failure as false instead of throwing.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    internal class clCGM4HTParamWindowBlock
    {

        internal byte uDingoWindowType;
        internal byte uSamplingRateMax;
        internal ushort wSamplingRate;
        internal ushort wDeltaPmBar;
        internal ushort uConsoMoyMes;
        internal ushort uThresPres;
        internal uint mDelay;
        internal uint mNbPoint;

        /// <summary>
        /// Fields are overwritten in place one at a time. If the stream ends partway, BinaryReader
        /// throws and the method returns false, but the fields read before that point keep their
        /// new values.
        /// </summary>
        internal bool ParseFromReader(BinaryReader pReader)
        {
            bool lRslt = true;
            try
            {
                uDingoWindowType = pReader.ReadByte();
                uSamplingRateMax = pReader.ReadByte();
                wSamplingRate = pReader.ReadUInt16();
                wDeltaPmBar = pReader.ReadUInt16();
                uConsoMoyMes = pReader.ReadUInt16();
                uThresPres = pReader.ReadUInt16();

                mDelay = pReader.ReadUInt32();
                mNbPoint = pReader.ReadUInt32();
            }
            catch (Exception)
            {
                lRslt = false;
            }
            return lRslt;
        }

        /// <summary>
        /// Writes in exactly the order ParseFromReader reads, so a written block parses back into
        /// the same values.
        /// </summary>
        internal bool Write(BinaryWriter pWriter)
        {
            bool lRslt = true;
            try
            {
                pWriter.Write(uDingoWindowType);
                pWriter.Write(uSamplingRateMax);
                pWriter.Write(wSamplingRate);
                pWriter.Write(wDeltaPmBar);
                pWriter.Write(uConsoMoyMes);
                pWriter.Write(uThresPres);

                pWriter.Write(mDelay);
                pWriter.Write(mNbPoint);
            }
            catch (Exception)
            {
                lRslt = false;
            }
            return lRslt;

        }

    }
}
