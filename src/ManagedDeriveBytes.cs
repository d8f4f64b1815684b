/*
 * Computes PBKDF2 one 20-byte HMAC-SHA1 block at a time and hands the bytes out one by one, so a
 * request may end partway through a block. GetBytes asks NextBlock for a new block whenever the
 * current one is used up, and Reset rewinds the block counter and the buffer.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// PBKDF2 with HMAC-SHA1 (RFC 2898): the same bytes as Rfc2898DeriveBytes, and it also takes what that
/// class refuses, such as a salt under eight bytes. Successive GetBytes calls continue one stream.
/// </summary>
internal sealed class ManagedDeriveBytes : DeriveBytes
{
    readonly HMACSHA1 hmac;
    readonly byte[] salt;
    readonly int iterations;
    uint block;
    /// <summary>
    /// The buffer starts empty, so used == buffer.Length holds on the first call and block 1 is
    /// fetched at once.
    /// </summary>
    byte[] buffer = new byte[0];
    int used;

    public ManagedDeriveBytes(byte[] passwordBytes, byte[] saltBytes, int iterationCount)
    {
        hmac = new HMACSHA1(passwordBytes);
        salt = saltBytes;
        iterations = iterationCount;
    }

    public override byte[] GetBytes(int cb)
    {
        byte[] result = new byte[cb];
        for (int i = 0; i < cb; i++)
        {
            if (used == buffer.Length)
            {
                buffer = NextBlock();
                used = 0;
            }
            result[i] = buffer[used++];
        }
        return result;
    }

    byte[] NextBlock()
    {
        // The block index starts at 1 and is appended big-endian after the salt; for example,
        // block 1 adds 00 00 00 01.
        block++;
        byte[] input = new byte[salt.Length + 4];
        Buffer.BlockCopy(salt, 0, input, 0, salt.Length);
        input[salt.Length] = (byte)(block >> 24);
        input[salt.Length + 1] = (byte)(block >> 16);
        input[salt.Length + 2] = (byte)(block >> 8);
        input[salt.Length + 3] = (byte)block;
        byte[] u = hmac.ComputeHash(input);
        byte[] t = (byte[])u.Clone();
        // Each round hashes the previous U and XORs it into T, so an iteration count of 1 or less
        // returns the first U alone.
        for (int n = 1; n < iterations; n++)
        {
            u = hmac.ComputeHash(u);
            for (int i = 0; i < t.Length; i++)
                t[i] ^= u[i];
        }
        return t;
    }

    public override void Reset()
    {
        block = 0;
        buffer = new byte[0];
        used = 0;
    }
}
