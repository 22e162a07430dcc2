namespace TordaVik.Utils
{
    public enum DIRECTION
    {
        DIRECTION_EMISSION = 0x00,
        DIRECTION_RECEPTION,
        DIRECTION_UNKNOWN
    }

    public enum TRACE_ERROR
    {
        TRACE_ERROR_NONE = 0x00,
        TRACE_ERROR_WRITE,
        TRACE_ERROR_CHECK,
        TRACE_ERROR_ARCHIVE
    }

    /// <summary>
    /// Ordered by severity, so a threshold test such as level &gt;= WARNING works; NONE at 5 is
    /// above everything and turns output off.
    /// </summary>
    public enum EXTENDED_TRACE_LEVEL
    {
        EXTENDED_TRACE_LEVEL_DEVELOPPER = -2,
        EXTENDED_TRACE_LEVEL_DEBUG = -1,
        EXTENDED_TRACE_LEVEL_VERBOSE = 0,
        EXTENDED_TRACE_LEVEL_INFO = 1,
        EXTENDED_TRACE_LEVEL_WARNING = 2,
        EXTENDED_TRACE_LEVEL_ERROR = 3,
        EXTENDED_TRACE_LEVEL_CRITICAL = 4,
        EXTENDED_TRACE_LEVEL_NONE = 5
    }
}
