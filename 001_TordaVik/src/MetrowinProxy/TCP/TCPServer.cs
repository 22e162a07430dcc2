/*
 * Delegate type that takes received bytes and a sender ID and returns bytes.
 */
using System.Net.Sockets;

namespace TordaVik.MetrowinProxy.TCP
{
    public delegate byte[] delegateDataReceived(byte[] pData, int pSenderID);
}
