/*
 * Handles the fixed common prefix of a database record: a marker id, a version, a flag byte, a
 * record number and an update value. Read checks the marker and, when it does not match, scans
 * forward byte by byte until it finds the marker pattern, then resumes reading just after it.
 * Write always emits the marker first, and GetLength gives the size of the prefix.
 */
using System;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.DatabaseReader
{
    public class clDbRecord
    {
        #region === Attributes ===

        public UInt32 _id;
        internal UInt16 _version;
        public byte _uDbFlag;
        public Int32 _recordNumber;
        public UInt32 _dtDbUpdate;
        #endregion

        #region === private methods ===
        public bool Read(BinaryReader pBr)
        {
            bool lRetVal = true;

            try
            {
                _id = pBr.ReadUInt32();

                if(_id != 1803241990)
                {//missing element detected bad memory alignement
                    if(!TryToSynchronize(pBr))
                       return false;
                }

                _version = pBr.ReadUInt16();
                _uDbFlag = pBr.ReadByte(); 
                _recordNumber = pBr.ReadInt16();  
                _dtDbUpdate = pBr.ReadUInt32();
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        public bool Write(BinaryWriter pBw)
        {
            bool lRetVal = true;
            try
            {
                pBw.Write((UInt32)1803241990);
                pBw.Write(_version);
                pBw.Write(_uDbFlag);
                // The record number is stored in 2 bytes, so values outside the 16-bit range are
                // cut to their low 16 bits on write, and reading back treats the value as signed.
                pBw.Write((UInt16)_recordNumber);        
                pBw.Write(_dtDbUpdate);
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }

        /// <summary>
        /// 4 + 2 + 1 + 2 + 4 = 13 bytes.
        /// </summary>
        public int GetLength()
        {
            return sizeof(UInt32) +
                   sizeof(UInt16) +
                   sizeof(byte) +
                   sizeof(UInt16) +
                   sizeof(UInt32);
        }

        /// <summary>
        /// Returns true once the stream sits just past the marker; running out of stream throws
        /// inside the loop and gives false, so a record with no marker left ends the read.
        /// </summary>
        private bool TryToSynchronize(BinaryReader pBr)
        {
           //ID[0] == 0x06 && ID[1] == 0x4a && ID[2] == 0x7b &&  ID[3] == 0x6b  /*record id 1803241990*/
            bool lRetVal=false;
            bool llooplock=false;
            try
            {
              while(!llooplock)  
              {
                  byte ref_ = pBr.ReadByte();

                  if(ref_ == 0x6)
                  {
                    // A 0x06 whose next three bytes do not match also consumes those three bytes
                    // before the scan goes on.
                    byte [] tabId = pBr.ReadBytes(3);
                    if( (tabId[0] == 0x4a)  && (tabId[1] == 0x7b) && (tabId[2] == 0x6b))
                    {
                        lRetVal=true;
                        llooplock=true;
                    }
                  }
              }
            }
            catch (Exception e)
            {
                lRetVal = false;
            }

            return lRetVal;
        }
        #endregion
    }
}
