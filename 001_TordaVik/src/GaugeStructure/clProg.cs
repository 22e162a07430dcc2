/*
 * Plain programming settings that clDump.ResetProg passes to the parameter structure's Update
 * before writing.
 */
using System;

namespace TordaVik.GaugeStructure
{
    public class clProg 
    {
        public eProgramMode ProgrammingMode; 
        public eStartupMode StartupMode; 
        public bool DataRedundancyOn; 
        public bool UseHighSamplingRate; 
        public ushort SamplingRate; 
        public uint Delay; 
        public byte RatioP; 
        public byte RatioT; 
        public DateTime ProgrammingDateTime; 
        public bool Multishot;
    }
}
