using System;

using System.IO;
using System.Collections.Generic;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure.Mapping
{
    /// <summary>
    /// This class represent the mapping
    /// </summary>
    class clMapping 
    {
        /// <summary>
        ///  Variable containing the mapping header
        /// </summary>
        private clMappingHeader _header;

        /// <summary>
        ///  Array of space mapping
        /// </summary>
        private List<clSpaceMapping> _spaceMappings;

        /// <summary>
        ///  gets the mapping header
        /// </summary>
        internal clMappingHeader Header
        {
            get
            {
                return _header;
            }
        }

        internal clMapping()
            : base()
        {
            _spaceMappings = new List<clSpaceMapping>();
            _header = new clMappingHeader();
        }


        /// <summary>
        /// Gets the size of a space mapping object in bytes.
        /// </summary>
        /// <returns> size in bytes </returns>
        internal int GetSpaceMappingSize()
        {
            // The size is taken from a fresh instance because it is fixed and does not depend on
            // content.
            clSpaceMapping lSpaceMapping = new clSpaceMapping();
            return lSpaceMapping.GetSize();
        }

        /// <summary>
        /// Gets the size of mapping header in bytes
        /// </summary>
        /// <returns> size in bytes </returns>
        internal int GetHeaderMappingSize()
        {
            return _header.GetSize();
        }

        /// <summary>
        /// Parses the mapping header from the binary reader
        /// </summary>
        /// <param name="pBr"> dedicated binary reader </param>
        /// <returns> success of the operation </returns>
        internal bool ParseHeaderFromReader(BinaryReader pBr)
        {
            return ParseHeaderFromReader_p(pBr);
        }

        /// <summary>
        /// Gets the number of space mapping to read.
        /// </summary>
        /// <returns> number of space mapping to read </returns>
        internal int GetNumberOfSpaceMappingToRead()
        {
            return _header.GetNumberOfMappingToRead();
        }

        /// <summary>
        /// Parses the space mappings.
        /// </summary>
        /// <param name="pBr"> binary reader used to parse information </param>
        /// <returns> success of the operation </returns>
        internal bool ParseSpaceMappings(BinaryReader pBr)
        {
            return ParseSpaceMappings_p(pBr);
        }

        /// <summary>
        /// Extracts the address to read from the mapping
        /// </summary>
        /// <returns> list of the blocks to read </returns>
        internal List<MappingMemoryAdress> GetBlocksToRead()
        {
            List<MappingMemoryAdress> toReturn;
            toReturn = new List<MappingMemoryAdress>();

            // One entry per parsed space mapping, in the order read, with both beeps turned into
            // their '/' joined text.
            foreach (clSpaceMapping lSpaceMapping in _spaceMappings)
            {
                MappingMemoryAdress lMapping;
                lMapping.StartBlockNumber = lSpaceMapping.StartBlock;
                lMapping.EndBlockNumber = lSpaceMapping.EndBlock;
                lMapping.Beep1Str = lSpaceMapping.Beep1.ToString();
                lMapping.Beep2Str = lSpaceMapping.Beep2.ToString();
                toReturn.Add(lMapping);
            }
            return toReturn;
        }

        /// <summary>
        /// Parses the mapping header.
        /// </summary>
        /// <param name="pBr"> binary reader used to parse information </param>
        /// <returns>
        /// 	<c>true</c> if [parse header from reader_p] [the specified p br]; otherwise, <c>false</c>.
        /// </returns>
        private bool ParseHeaderFromReader_p(BinaryReader pBr)
        {
            return this._header.Read(pBr);
        }

        /// <summary>
        /// Parses the space mappings.
        /// </summary>
        /// <param name="pBr"> binary reader used to parse information </param>
        /// <returns>
        /// 	<c>true</c> if [parse space mappings_p] [the specified p br]; otherwise, <c>false</c>.
        /// </returns>
        private bool ParseSpaceMappings_p(BinaryReader pBr)
        {
            bool lRetour = true;
            // The count comes from the header, so ParseHeaderFromReader must be called first or
            // zero mappings are read.
            int lCountRead = this._header.GetNumberOfMappingToRead();
            _spaceMappings.Clear();
                // A mapping that fails to read stops the loop and makes the result false.
                for (int i = 0; i < lCountRead; i++)
                {

                    clSpaceMapping lSpaceMapping = new clSpaceMapping();

                    if (lSpaceMapping.Read(pBr))
                        _spaceMappings.Add(lSpaceMapping);
                    else
                    {
                        lRetour = false;
                        break;
                    }
                }
            return lRetour;
        }
    }
}
