// Stand-in for the measurement program (Metrowin), which is a host program that isn't here: it
// sends MetroTrack one record (a tool block followed by a job block, encoded by MetroTrack's own
// Data/MetrowinBlocks classes) on the TCP gate of this machine (127.0.0.1:4000), as
// View/dlgTestMetrowinGate does, and prints the reply byte (1: queued, 0: refused).
// Usage: mono MetrowinSender.exe SERIAL_NUMBER IDR [MAX_PRESSURE]
// (MetroTrack.exe and TordaVik.dll must be found: run it with MONO_PATH=003_MetroTrack/bin/Debug.)
using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using MetroTrack.Data;

class MetrowinSender
{
    static void WriteBlock(string pBlock, string pFrom, object pRecord, BinaryWriter pWriter)
    {
        Type lType = typeof(clToolRecord).Assembly.GetType("MetroTrack.Data.MetrowinBlocks." + pBlock);
        object lBlock = Activator.CreateInstance(lType, true);
        BindingFlags lFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        lType.GetMethod(pFrom, lFlags).Invoke(lBlock, new object[] { pRecord });
        lType.GetMethod("Write", lFlags).Invoke(lBlock, new object[] { pWriter });
    }

    static int Main(string[] pArgs)
    {
        if (pArgs.Length < 2)
        {
            Console.Error.WriteLine("usage: MetrowinSender SERIAL_NUMBER IDR [MAX_PRESSURE]");
            return 2;
        }
        clToolRecord lTool = new clToolRecord { SerialNumber = long.Parse(pArgs[0]), Type = "QMB", PressureRange = 690, TemperatureRange = 150, CalibrationDate = DateTime.Today.AddYears(-1) };
        clJobRecord lJob = new clJobRecord { Idr = pArgs[1], StartDate = DateTime.Now.AddDays(-1), StopDate = DateTime.Now, MaxPressure = pArgs.Length > 2 ? int.Parse(pArgs[2]) : 1200, MaxTemperature = 100, Etirh = 1 };
        MemoryStream lMessage = new MemoryStream();
        BinaryWriter lWriter = new BinaryWriter(lMessage);
        WriteBlock("clToolRecordBlock", "FromToolRecord", lTool, lWriter);
        WriteBlock("clJobRecordBlock", "FromJobRecord", lJob, lWriter);

        using (TcpClient lClient = new TcpClient("127.0.0.1", 4000))
        {
            NetworkStream lStream = lClient.GetStream();
            lStream.Write(lMessage.ToArray(), 0, (int)lMessage.Length);
            lStream.ReadTimeout = 10000;
            int lReply = lStream.ReadByte();
            Console.WriteLine("reply " + lReply);
            return lReply == 1 ? 0 : 1;
        }
    }
}
