using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    /**
	 * IObjectCollectionRecord
     *  Description : IObjectCollectionRecord is the Interface required to get/set an Object
     *  Collection Record
	 */
    public interface IObjectCollectionRecord
    {
        // Read the whole record
        bool Read(BinaryReader pBr);
        // Write the whole record
        bool Write(BinaryWriter pBw);
        // Return the number of bytes to get a record
        int GetLength();
    }
} /* End of namespace TordaVik.GaugeStructure */
