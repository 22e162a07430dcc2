namespace MetroToolBox.MemoryCheckApplication
{
    /// <summary>
    /// Whether a repair covers one memory or all of them.
    /// </summary>
    public enum REPAIR_TYPE { SINGLE_MEMORY, ALL_MEMORIES };

    public delegate void delegateNotifyDataLoaded();
    public delegate void delegateRefreshUserControl(BYTE_REDUNDANCY_STATUS[] pStatus);
}
