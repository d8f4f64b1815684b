using System.Numerics;

/// <summary>
/// A big integer, on System.Numerics.BigInteger.
/// </summary>
internal sealed class da
{
    readonly BigInteger value;

    da(BigInteger a)
    {
        value = a;
    }

    /// <summary>
    /// From an unsigned big-endian magnitude; sign 1 means positive, -1 negative.
    /// </summary>
    public da(int sign, byte[] magnitude)
    {
        // Little-endian with a trailing zero byte, so that BigInteger reads it as unsigned.
        byte[] little = new byte[magnitude.Length + 1];
        for (int i = 0; i < magnitude.Length; i++)
            little[i] = magnitude[magnitude.Length - 1 - i];
        value = sign * new BigInteger(little);
    }

    public static da akk(ulong a)
    {
        return new da(new BigInteger(a));
    }

    public BigInteger Value()
    {
        return value;
    }
}
