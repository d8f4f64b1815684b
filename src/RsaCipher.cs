using System.Numerics;

/// <summary>
/// The RSA operation: the input block, read as an unsigned big-endian number, raised to the key's
/// exponent modulo its modulus; the output is big-endian, as many bytes as the modulus.
/// </summary>
internal sealed class RsaCipher : IBlockCipher
{
    readonly RsaKey key;

    public RsaCipher(bool forEncryption, RsaKey parameters, bool flag)
    {
        key = parameters;
    }

    public byte[] ProcessBlock(byte[] input)
    {
        BigInteger modulus = key.Modulus().Value();
        BigInteger result = BigInteger.ModPow(new BigNumber(1, input).Value(), key.Exponent().Value(), modulus);
        // ToByteArray is little-endian and may end in a zero sign byte, which is not part of the value.
        byte[] m = modulus.ToByteArray();
        byte[] output = new byte[m[m.Length - 1] == 0 ? m.Length - 1 : m.Length];
        byte[] little = result.ToByteArray();
        for (int i = 0; i < little.Length && i < output.Length; i++)
            output[output.Length - 1 - i] = little[i];
        return output;
    }
}
