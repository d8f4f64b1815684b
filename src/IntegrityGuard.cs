/*
 * Holds helper members of IntegrityGuard. ChecksumState packs a 64-bit token into two 32-bit
 * halves, the two probes read the tick count or a fresh random number, and TokenMixer offers the
 * integer combinations that TokenCalculator uses.
 */
using System;

internal static partial class IntegrityGuard
{
    private sealed partial class ChecksumState
    {
        internal long GetRuntimeHash()
        {
            // The (uint) cast stops the low half's sign from spreading into the high 32 bits; for
            // example, _low = -1 must give 0x00000000FFFFFFFF here, not all ones.
            return ((long)_high << 32) | (uint)_low;
        }

        internal void SetRuntimeHash(long value)
        {
            _high = (int)(value >> 32);
            _low = (int)value;
        }
    }

    private sealed partial class ClockProbe
    {
        internal static int GetProbeValue()
        {
            return Environment.TickCount;
        }
    }

    private sealed partial class RandomProbe
    {
        internal static int GetProbeValue()
        {
            return new Random().Next();
        }
    }

    private static class TokenMixer
    {
        internal static int Mix(int a, int b)
        {
            return a ^ b;
        }

        internal static int Combine(int a, int b)
        {
            return a + b;
        }

        internal static int Fold(int a, int b)
        {
            return a * 31 + b;
        }
    }
}
