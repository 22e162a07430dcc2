namespace TordaVik.Managers
{
    /// <summary>
    /// Error codes of the serial communication, turned into messages by clErrorManager.
    /// </summary>
    public enum ERROR_CODES
    {
        ERROR_OPEN_COM = 1,
        ERROR_CONFIGURE_PORT,
        ERROR_START_INTERFACE,
        ERROR_READ_PORT,
        ERROR_WRITE_PORT,
        ERROR_PARITY,
        ERROR_READ_TIMEOUT1,
        ERROR_READ_TIMEOUT2
    }
}
