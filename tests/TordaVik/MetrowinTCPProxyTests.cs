/*
 * Checks that a server obtained from the shared proxy passes each incoming message to its
 * registered observer and sends the observer's returned bytes back to the sender. The test class
 * is the observer: DataReceived stores the message and signals an event that the test waits on.
 * The observer is added before Start, a proxy client sends one message, and then a plain TcpClient
 * sends another, reads the answer and sees the server close. Stop runs in finally, so the port is
 * released even when an assertion fails.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TordaVik.MetrowinProxy.TCP;
using Xunit;

namespace Tests.TordaVik
{
    public class MetrowinTCPProxyTests : ITCPServerObserver
    {
        /// <summary>
        /// Written by DataReceived and read only after mReceivedEvent is set.
        /// </summary>
        private byte[] mReceived;
        private readonly ManualResetEvent mReceivedEvent = new ManualResetEvent(false);

        /// <summary>
        /// The returned bytes are what the server writes back, which the second half of the test
        /// reads as "ANSWER".
        /// </summary>
        public byte[] DataReceived(byte[] pDataReceived, int pSender)
        {
            mReceived = pDataReceived;
            mReceivedEvent.Set();
            return Encoding.ASCII.GetBytes("ANSWER");
        }

        [Fact]
        public void ServerHandsMessageToObserverAndAnswersWithItsBytes()
        {
            // Port 0 makes the OS choose a free port; the listener is stopped at once so the
            // server can bind that port.
            TcpListener lFree = new TcpListener(IPAddress.Loopback, 0);
            lFree.Start();
            int lPort = ((IPEndPoint)lFree.LocalEndpoint).Port;
            lFree.Stop();

            clMetrowinTCPProxyServer lServer = clMetrowinTCPProxy.GetInstance().GetServer(lPort);
            lServer.AddObserver(this);
            Assert.True(lServer.Start());
            try
            {
                clMetrowinTCPProxyClient lClient = clMetrowinTCPProxy.GetInstance().GetClient("127.0.0.1", lPort);
                Assert.True(lClient.SendData(Encoding.ASCII.GetBytes("HELLO GATE")));
                // DataReceived may run on another thread, so the test waits up to five seconds on
                // the event instead of reading mReceived at once.
                Assert.True(mReceivedEvent.WaitOne(5000));
                Assert.Equal("HELLO GATE", Encoding.ASCII.GetString(mReceived));

                // The client sends only; the answer is read on a plain connection.
                using (TcpClient lRaw = new TcpClient("127.0.0.1", lPort))
                {
                    NetworkStream lStream = lRaw.GetStream();
                    lStream.Write(Encoding.ASCII.GetBytes("QUESTION"), 0, 8);
                    lStream.ReadTimeout = 5000;
                    byte[] lAnswer = new byte[6];
                    int lRead = 0;
                    // A single Read may return fewer bytes than asked, so the loop keeps reading
                    // until all six bytes of "ANSWER" are in.
                    while (lRead < lAnswer.Length)
                        lRead += lStream.Read(lAnswer, lRead, lAnswer.Length - lRead);
                    Assert.Equal("ANSWER", Encoding.ASCII.GetString(lAnswer));
                    // The server then closes the connection.
                    Assert.Equal(0, lStream.Read(lAnswer, 0, 1));
                }
            }
            finally
            {
                lServer.Stop();
            }
        }
    }
}
