using System;

using System.IO;
using TordaVik.Utils;
using TordaVik.GaugeStructure;

namespace TordaVik.GaugeStructure.Mapping
{

    /// <summary>
    /// Describes the mapping between the address and a couple of beeps
    /// </summary>
    class clSpaceMapping
    {
        // start position
        private uint _startBlock;

        // end position
        private uint _endBlock;

        // beep at start address
        private clCmdBeep _beep1;

        // beep at end address
        private clCmdBeep _beep2;

        /// <summary>
        /// Starting address
        /// </summary>
        internal uint StartBlock
        {
            get
            {
                return _startBlock;
            }
        }

        /// <summary>
        /// Ending adress
        /// </summary>
        internal uint EndBlock
        {
            get
            {
                return _endBlock;
            }
        }

        /// <summary>
        /// First beep
        /// </summary>
        internal clCmdBeep Beep1
        {
            get
            {
                return _beep1;
            }
        }

        /// <summary>
        /// Second beep
        /// </summary>
        internal clCmdBeep Beep2
        {
            get
            {
                return _beep2;
            }
        }

        internal clSpaceMapping()
            : base()
        {
            _beep1 = new clCmdBeep();
            _beep2 = new clCmdBeep();
        }

        /// <summary>
        /// Get the size of the structure
        /// </summary>
        /// <returns> size in bytes </returns>
        internal int GetSize()
        {
            // Two 4-byte block numbers followed by two 38-byte beeps make 84 bytes.
            return 8 + _beep1.GetSize() + _beep2.GetSize();
        }

        /// <summary>
        /// Read the space mapping using the specified binaryreader.
        /// </summary>
        /// <param name="pBr"> binary reader</param>
        /// <returns> success of the operation </returns>
        internal bool Read(BinaryReader pBr)
        {
            bool lRetour = true;
            try
            {
                _startBlock = pBr.ReadUInt32();
                _endBlock = pBr.ReadUInt32(); 

                // Beep failures are and-ed in so a short read of either beep makes the whole
                // mapping fail.
                lRetour &= _beep1.Read(pBr);
                lRetour &= _beep2.Read(pBr);
            }
            catch (Exception)
            {
                lRetour = false;
            }

            return lRetour;
        }

        /// <summary>
        /// Write the space mapping in a stream.
        /// </summary>
        /// <param name="pBw"> Binary Write linked to the stream</param>
        /// <returns> success of the operation </returns>
        internal bool Write(BinaryWriter pBw)
        {
            bool lRetour = true;
            try
            {
                pBw.Write(_startBlock);
                pBw.Write(_endBlock);
                lRetour &= _beep1.Write(pBw);
                lRetour &= _beep2.Write(pBw);
            }
            catch (Exception)
            {
                lRetour = false;
            }

            return lRetour;
        }


    }
}
