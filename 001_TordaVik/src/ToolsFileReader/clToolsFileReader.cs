/*
 * Exposes one shared clToolsDataFile through a single instance and forwards each call to it.
 * Initialize loads the tool list from a folder, and the lookup and listing methods only see what
 * that load produced, so they need to be called after it.
 */
namespace TordaVik.ToolsFileReader
{
    /***************************************************************************/
    public class clToolsFileReader
    {
        /// <summary>
        /// Created on the first GetInstance call; the private constructor makes GetInstance the
        /// only way to get an object.
        /// </summary>
        private static clToolsFileReader mUniqueInstance;
        /// <summary>
        /// Created once in the private constructor and kept for the life of the single instance, so
        /// every caller shares the same loaded tool list.
        /// </summary>
        clToolsDataFile mToolsDataFile;

        /**********************************************************************/
        private clToolsFileReader()
        {
            mToolsDataFile = new clToolsDataFile();    
        }

        /**********************************************************************/
        public static clToolsFileReader GetInstance()
        {
            if (mUniqueInstance == null)
                mUniqueInstance = new clToolsFileReader();

            return mUniqueInstance;
        }

        /*********************************************************************/
        public bool Initialize(string pFolderPath)
        {
            return mToolsDataFile.LoadFile(pFolderPath);
        }

        /***********************************************************************/
        public clTool GetToolByName(string pName)
        {
            return mToolsDataFile.GetToolByName(pName);
        }

        /***********************************************************************/
        public clTool GetToolByID(byte pToolID)
        {
            return mToolsDataFile.GetToolByToolID(pToolID);
        }

        /************************************************************************/
        public string[] GetDefinedProducts()
        {
            return mToolsDataFile.GetDefinedTools();
        }
    }
    /**************************************************************************/
}
