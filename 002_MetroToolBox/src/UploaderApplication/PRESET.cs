namespace MetroToolBox.UploaderApplication
{
    /// <summary>
    /// Tool IDs the uploader treats apart, as read from a firmware file or given by the tool.
    /// MUM, DADSMART and MACXTA are the gauge structure's tool types (TL_WOOS_MUM, TL_WOOS_DAD,
    /// TL_XTA); the other tools follow TL_XTA.
    /// </summary>
    public enum PRESET : byte
    {
        MUM = 60,
        DADSMART = 61,
        MACXTA = 66,
        MFAXTA,
        MACXTD_DERAILLEUR,
        MACXTD_EQUIPEMENT,
        MACXTD_MOYEU,
        MACXTD_PEDALIER,
        MACXTD_SELLE
    }
}
