/*
 * Holds a battery block of 13 display characters, a remaining capacity and a serial number, read
 * from and written to a binary stream in that fixed order, so Read and Write must change together.
 */
using System;
using System.IO;
using MetroTrack.Config;
using MetroTrack.Data;
using TordaVik.Utils;
using MetroTrack.Utils;

namespace MetroTrack.Data.MetrowinBlocks
{
    internal class clBatteryBlock
    {
        internal char[] Display;
        internal int CapacityRemaining;
        internal uint SerialNumber;
        
        internal clBatteryBlock()
        {
            Display = new char[13];
        }
        
        internal void Read(BinaryReader pBr)
        {
            try
            {
                // The character count comes from the current Display length, which is 13 after
                // construction.
                Display = clMetroTrackUtils.ReadCharsFromReader(pBr, Display.Length);
                CapacityRemaining = pBr.ReadInt32();
                SerialNumber = pBr.ReadUInt32();
            }
            catch (Exception)
            {
                // Read errors are only traced: fields read before the failure keep their new
                // values and the caller gets no signal.
                clExtendedTrace.GetInstance().TraceMessage("Error reading Battery block", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_HIGH);
            }
        }

        internal void Write(BinaryWriter pBw)
        {
            try
            {
                pBw.Write(Display);
                pBw.Write(CapacityRemaining);
                pBw.Write(SerialNumber);
            }
            catch (Exception)
            {
                // Write errors are also traced and swallowed, so anything written before the
                // failure stays in the stream.
                clExtendedTrace.GetInstance().TraceMessage("Error writing Battery block", EXTENDED_TRACE_LEVEL.EXTENDED_TRACE_LEVEL_HIGH);
            }
        }
    }

}
