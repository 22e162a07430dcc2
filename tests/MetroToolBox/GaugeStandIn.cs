using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests.MetroToolBox
{
    /// <summary>
    /// Starts stubs/bin/gauge (the stand-in gauge) with a store folder and a port file, and kills
    /// it on Dispose. The test process needs stubs/bin/ptyshim.so preloaded (test.sh does it).
    /// With "--tcp 0" among the arguments, Port is the TCP port it listens on at 127.0.0.1.
    /// </summary>
    internal sealed class GaugeStandIn : IDisposable
    {
        internal readonly string Store = Path.Combine(Path.GetTempPath(), "gauge-" + Path.GetRandomFileName());
        internal readonly string Port;
        private readonly Process mProcess;

        internal GaugeStandIn(string pArguments)
        {
            string lDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(lDir, "stubs/bin/gauge")))
                lDir = Path.GetDirectoryName(lDir.TrimEnd('/'));
            string lPortFile = Store + ".port";
            mProcess = Process.Start(new ProcessStartInfo(Path.Combine(lDir, "stubs/bin/gauge"),
                "--store " + Store + " --port-file " + lPortFile + " " + pArguments) { UseShellExecute = false, RedirectStandardOutput = true });
            for (int i = 0; i < 100 && !File.Exists(lPortFile); i++)
                Thread.Sleep(20);
            Port = File.ReadAllText(lPortFile).Trim();
            File.Delete(lPortFile);
        }

        internal byte[] Stored(string pName)
        {
            return File.ReadAllBytes(Path.Combine(Store, pName));
        }

        public void Dispose()
        {
            mProcess.Kill();
            mProcess.WaitForExit();
            Directory.Delete(Store, true);
        }
    }
}
