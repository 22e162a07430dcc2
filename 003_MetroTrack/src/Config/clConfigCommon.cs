namespace MetroTrack.Config
{
    /// <summary>
    /// Represents the length units.
    /// </summary>
    public enum LENGTH_UNITS
    {
        /// <summary>
        /// UNKNOWN is last, so the default value of an unset field is millimetres, not unknown.
        /// </summary>
        LENGTH_UNITS_MM, LENGTH_UNITS_INCH, LENGTH_UNITS_UNKNOWN
    };

    /// <summary>
    /// Represents the pressure units.
    /// </summary>
    public enum PRESSURE_UNITS
    {
        /// <summary>
        /// UNKNOWN is last, so the default value of an unset field is bar, not unknown.
        /// </summary>
        PRESSURE_UNITS_BAR, PRESSURE_UNITS_PSI, PRESSURE_UNITS_UNKNOWN
    };

    /// <summary>
    /// Represents the temperature units.
    /// </summary>
    public enum TEMPERATURE_UNITS
    {
        /// <summary>
        /// UNKNOWN is last, so the default value of an unset field is degrees Celsius, not unknown.
        /// </summary>
        TEMPERATURE_UNITS_DEG_C, TEMPERATURE_UNITS_DEG_F, TEMPERATURE_UNITS_UNKNOWN
    };

    /// <summary>
    /// Represents the position of the bitmap
    /// </summary>
    public enum BITMAP_POSITION
    {
        BITMAP_POSITION_LEFT, BITMAP_POSITION_RIGHT
    };

    /// <summary>
    /// Delegate to update a configuration.
    /// </summary>
    public delegate void delegateUpdateConfig(CONFIG_CHANGED pChangeType);
}
