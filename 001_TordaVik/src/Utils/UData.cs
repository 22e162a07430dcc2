/*
 * Ad3 pairs a 16-bit segment with a byte offset; Int3 wraps a byte array.
 */
using System;

namespace TordaVik.Utils
{
    public struct Ad3
    {
        public UInt16 segment;
        public byte offset;
    }

    public struct Int3 
    {
        public Byte[] data;
    }
}
