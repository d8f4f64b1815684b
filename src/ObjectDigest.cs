using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

internal static class ObjectDigest
{
    /// <summary>
    /// The bytes of one object, serialized with BinaryFormatter.
    /// </summary>
    public static byte[] Serialize(object value)
    {
        using (var ms = new MemoryStream())
        {
            new BinaryFormatter().Serialize(ms, value);
            return ms.ToArray();
        }
    }

    /// <summary>
    /// A SHA-256 digest of the seed and the object's bytes, run through the cipher.
    /// </summary>
    public static byte[] Compute(object value, ulong seed, IBlockCipher cipher)
    {
        using (var sha = SHA256.Create())
        {
            byte[] seedBytes = BitConverter.GetBytes(seed);
            byte[] content = Serialize(value);
            sha.TransformBlock(seedBytes, 0, seedBytes.Length, null, 0);
            sha.TransformFinalBlock(content, 0, content.Length);
            return cipher.ProcessBlock(sha.Hash);
        }
    }
}
