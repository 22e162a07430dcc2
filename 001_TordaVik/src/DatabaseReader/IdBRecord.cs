using System.IO;

namespace TordaVik.DatabaseReader
{
    #region IdBRecord
	/**
	 * IdBRecord
     *  Description : IdBRecord is the Interface required to get/set a Database Record
     *  Used by the Database module to Load/Save a record
	 */
	public interface IdBRecord
	{
	    // Read the whole record
		bool Read(BinaryReader pBr);
		// Write the whole record
	    bool Write(BinaryWriter pBw);
        // Return the number of bytes to get a record
	    int GetRecordLength();
	}
    #endregion
} /* End of namespace TordaVik.DatabaseReader */
