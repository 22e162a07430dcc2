namespace MetroTrack.Data.MetrowinBlocks
{
    /// <summary>
    /// The possible configuration types.
    /// </summary>
    internal enum CONFIGURATION_TYPE 
    {
        /// <summary>
        /// Values are set explicitly because they identify configuration blocks read from Metrowin
        /// data.
        /// </summary>
        CONFIGURATION_TYPE_UNITS = 0x01,
        CONFIGURATION_TYPE_WELLS = 0x02
    };
}
