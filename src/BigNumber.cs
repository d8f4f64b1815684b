using System.Numerics;

/// <summary>
/// A big integer, on System.Numerics.BigInteger.
/// </summary>
internal sealed class BigNumber
{
    readonly BigInteger value;

    BigNumber(BigInteger number)
    {
        value = number;
    }

    /// <summary>
    /// From an unsigned big-endian magnitude; sign 1 means positive, -1 negative.
    /// </summary>
    public BigNumber(int sign, byte[] magnitude)
    {
        // Little-endian with a trailing zero byte, so that BigInteger reads it as unsigned.
        byte[] little = new byte[magnitude.Length + 1];
        for (int i = 0; i < magnitude.Length; i++)
            little[i] = magnitude[magnitude.Length - 1 - i];
        value = sign * new BigInteger(little);
    }

    public static BigNumber FromUInt64(ulong number)
    {
        return new BigNumber(new BigInteger(number));
    }

    public BigInteger Value()
    {
        return value;
    }
}
