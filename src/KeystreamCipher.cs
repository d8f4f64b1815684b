using System;

/// <summary>
/// A cipher that XORs data with a keystream that ResilientDeriveBytes derives from the key, with the
/// seed's eight bytes as salt: the same inputs give the same bytes, and applying it twice gives the data back.
/// </summary>
internal sealed class KeystreamCipher
{
    readonly byte[] key;
    readonly long seed;

    public KeystreamCipher(byte[] keyBytes, long seedValue)
    {
        key = keyBytes;
        seed = seedValue;
    }

    public byte[] Apply(byte[] data)
    {
        byte[] stream = new ResilientDeriveBytes(key, BitConverter.GetBytes(seed), 1000).GetBytes(data.Length);
        byte[] result = new byte[data.Length];
        for (int i = 0; i < data.Length; i++)
            result[i] = (byte)(data[i] ^ stream[i]);
        return result;
    }
}
