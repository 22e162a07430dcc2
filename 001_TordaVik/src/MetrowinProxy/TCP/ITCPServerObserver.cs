/*
 * Receives data with a sender number and returns a byte array.
 */
namespace TordaVik.MetrowinProxy.TCP
{
    public interface ITCPServerObserver
    {
        byte[] DataReceived(byte[] pDataReceived, int pSender);
    }
}
