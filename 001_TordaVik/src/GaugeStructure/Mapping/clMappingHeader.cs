using System;

using System.IO;

namespace TordaVik.GaugeStructure.Mapping
{

    /// <summary>
    /// Header block of the mapping
    /// </summary>
    class clMappingHeader
    {
        /// <summary>
        ///  Size of the mapping, each byte determines if the corresponding mapping is available or not (1 or 0)
        /// </summary>
        private Byte[] _header;

        /// <summary>
        /// Vector containing the array of bits meaning (mapping available or not)
        /// </summary>
        private Boolean[] _convertedValue;

        /// <summary>
        /// constructor
        /// </summary>
        internal clMappingHeader()
            : base()
        {
            // 8 header bytes give 64 flags, one per possible mapping.
            _header = new byte[8];
            _convertedValue = new bool[_header.Length * 8];
        }

        internal int GetSize()
        {
            return _header.Length;
        }

        /// <summary>
        /// Gets the number of mapping to read.
        /// </summary>
        /// <returns> number of mapping to read </returns>
        internal int GetNumberOfMappingToRead()
        {
            int lToReturn = 0;
            // Counts leading clear flags: the first set flag marks where mappings stop. For
            // example flags 0,0,0,1 give 3; all clear gives 64.
            for (int i =0 ; i < _convertedValue.Length; i++)
            {
                if (this._convertedValue[i])
                    return lToReturn;
                else
                    lToReturn++;
            }

            return lToReturn;
        }

        /// <summary>
        /// Loads the content of the structure from the specified binary reader.
        /// </summary>
        /// <param name="pBr"> binary reader</param>
        /// <returns> success of the operation </returns>
        internal bool Read(BinaryReader pBr)
        {
            bool lRetour = true;
            try
            {
                // ReadBytes returns fewer bytes at the end of the stream; the flag vector is still
                // sized for 64 and only the bytes received are converted.
                _header = pBr.ReadBytes(_header.Length); 
                ConvertValues();
            }
            catch (Exception)
            {
                lRetour = false;
            }

            return lRetour;
        }


        /// <summary>
        /// Writes the content of the structure using the specified binary writer.
        /// </summary>
        /// <param name="pBw"> binary Writer</param>
        /// <returns> success of the operation </returns>
        internal bool Write(BinaryWriter pBw)
        {
            bool lRetour = true;
            try
            {
                pBw.Write(_header);
            }
            catch (Exception)
            {
                lRetour = false;
            }

            return lRetour;
        }

        /// <summary>
        /// Converts the header bytes in bit vector
        /// </summary>
        private void ConvertValues()
        {
            Byte[] lByteArray = new byte[_header.Length];
            int lIndex = 0;

            // A copy is shifted so _header keeps the raw bytes for Write.
            _header.CopyTo(lByteArray, 0);

            // The last byte is taken first and each byte is read from its lowest bit, so flag 0 is
            // bit 0 of byte 7 and flag 63 is bit 7 of byte 0.
            for (int i = lByteArray.Length - 1; i >= 0;  i--)
            {               
                for (int j = 0; j < 8; j++)
                {
                    
                    _convertedValue[ j + (lIndex * 8) ] = ((lByteArray[i] & 0x01) == 0x01) ? true : false;

                    lByteArray[i] = (Byte)(lByteArray[i] >> 1);
                } 
                lIndex++;
            }
        }
    }
}
