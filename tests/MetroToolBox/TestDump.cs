using System;
using System.IO;

namespace Tests.MetroToolBox
{
    /// <summary>
    /// Writes a small dump file: 256-byte header, tool spec, 256 setup blocks of 32 bytes
    /// (system, parameters, mark table, environment) and a data memory of 3 copies of 256 bytes.
    /// </summary>
    internal static class TestDump
    {
        internal const int COPY_SIZE = 256;
        internal const int DATA_START = (8 + 4 + 256) * 32;
        internal const byte TOOL_CGM5 = 56;

        /// <summary>
        /// Copy bytes 0..99 hold 0..99, the rest is erased (0xFF).
        /// </summary>
        internal static string Make(bool pDataRedundancyOn)
        {
            string lPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dmp");
            byte[] lFile = new byte[DATA_START + 3 * COPY_SIZE];
            using (BinaryWriter lWriter = new BinaryWriter(new MemoryStream(lFile)))
            {
                lWriter.Write((ushort)0xE89B); lWriter.Write((ushort)256); lWriter.Write((ushort)1);
                lWriter.Write((ushort)0); lWriter.Write((ushort)0); lWriter.Write(24);      // battery, reading, data blocks
                lWriter.Write((ushort)256); lWriter.Write((ushort)4);                      // setup, tool blocks
                lWriter.Seek(256, SeekOrigin.Begin);                                        // tool spec
                lWriter.Write(TOOL_CGM5); lWriter.Seek(45, SeekOrigin.Current);             // version, hardware 0, date
                foreach (ushort lValue in new ushort[] { 0, 24, 0, 0, 0, 1, 100, 200, 250, 120, 190, 0xFFFF, 0xFFFF, 0, 0xFFFF, 0xFFFF, 32, 32 })
                    lWriter.Write(lValue);                                                  // code, data size, blocks, system..lookup, transfer sizes
                lWriter.Write(0); lWriter.Write((ushort)0); lWriter.Write((ushort)2);       // baud rate, battery blocks, flags: data redundancy
                lWriter.Write((ushort)0); lWriter.Write((ushort)0xFFFF); lWriter.Write((ushort)0xFFFF);
                lWriter.Seek(12 * 32, SeekOrigin.Begin);                                    // system: data pointer, measures, jobs
                lWriter.Write(300); lWriter.Write(100); lWriter.Write((byte)5);
                lFile[13 * 32 + 16] = pDataRedundancyOn ? (byte)0xFF : (byte)0;             // parameters: PARAM_DATA_REDUNDANCY
            }
            for (int i = 0; i < 3 * COPY_SIZE; i++)
                lFile[DATA_START + i] = (i % COPY_SIZE < 100) ? (byte)(i % COPY_SIZE) : (byte)0xFF;
            File.WriteAllBytes(lPath, lFile);
            return lPath;
        }
    }
}
