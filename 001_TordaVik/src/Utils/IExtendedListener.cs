/*
 * Receives a message together with a trace level.
 */
namespace TordaVik.Utils
{
    public interface IExtendedListener
    {
        void WriteLine(string pMessage, EXTENDED_TRACE_LEVEL pLevel);
    }
}
