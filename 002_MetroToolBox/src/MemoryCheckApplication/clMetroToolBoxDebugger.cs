/*
 * Holds one shared debug state: a stored long value and a bit-flag mode word. The only way to
 * reach it is the instance that GetInstance creates on its first call. Callers set DebugMode, then
 * ask IsDebugActive or IsDevelopperMode.
 */
namespace MetroToolBox.MemoryCheckApplication
{
    public class clMetroToolBoxDebugger
    {
        #region Attributes
        private static clMetroToolBoxDebugger mUniqueInstance;
        private long mDbgDataPointer;
        private uint mDebugMode;
        #endregion

        #region Getters & Setters 
        public long DbgDataPointer
        {
            get { return mDbgDataPointer; }
            set { mDbgDataPointer = value; }
        }

        public uint DebugMode
        {
            get { return mDebugMode; }
            set { mDebugMode = value; }
        }
        #endregion

        #region Methods
        private clMetroToolBoxDebugger()
        {
            mDbgDataPointer = 0;
            mDebugMode = 0;
        }

        public static clMetroToolBoxDebugger GetInstance()
        {
            if (mUniqueInstance == null)
            {
                mUniqueInstance = new clMetroToolBoxDebugger();
            }
            return mUniqueInstance;
        }

        public bool IsDebugActive()
        {
            // Any nonzero mode counts as active, whichever bits are set.
            return (mDebugMode != 0);
        }

        public bool IsDevelopperMode()
        {
            // Only the DEVELOPPER bit is tested, so other mode bits set alongside it do not change
            // the result.
            return ((mDebugMode & (uint)TordaVik.Debugger.DEBUG.DEVELOPPER) != 0);
        }
        #endregion

    }
}
