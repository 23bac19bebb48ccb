/*
 * Counts gate pulses in raw EDS data by scanning byte chunks for the 16-bit marker value and
 * keeping a running total over every chunk passed in.
 */
using System;
using System.Runtime.InteropServices;

namespace BrimeTor.Servers.Implementation.Analysis.Eds
{
    public class GatePulseCounter
    {
        private const ushort GatePulseValue = 0xFFFF;

        public long NumberOfGatePulses { get; private set; }

        public void CountGatePulses(byte[] dataChunk)
        {
            // Reads the bytes in place as 16-bit values in machine byte order; a trailing odd byte
            // is dropped.
            ReadOnlySpan<ushort> decodedDataChunk = MemoryMarshal.Cast<byte, ushort>((ReadOnlySpan<byte>)dataChunk);
            foreach (ushort data in decodedDataChunk)
            {
                if (data == GatePulseValue)
                {
                    NumberOfGatePulses++;
                }
            }
        }
    }
}
