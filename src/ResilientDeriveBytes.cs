using System;
using System.Threading;
using System.Security.Cryptography;

internal sealed class ResilientDeriveBytes : DeriveBytes
{
    /// <summary>
    /// Shared by all instances and never cleared: after any construction or GetBytes failure, every
    /// later instance skips Rfc2898DeriveBytes.
    /// </summary>
    static bool useFallback;

    DeriveBytes inner;
    readonly byte[] password;
    readonly byte[] salt;
    readonly int iterations;
    int given;

    public ResilientDeriveBytes(byte[] passwordBytes, byte[] saltBytes, int iterationCount)
    {
        password = passwordBytes;
        salt = saltBytes;
        iterations = iterationCount;

        // Volatile access because other threads may set the flag.
        if (!Volatile.Read(ref useFallback))
        {
            try
            {
                inner = new Rfc2898DeriveBytes(passwordBytes, saltBytes, iterationCount);
            }
            catch
            {
                Volatile.Write(ref useFallback, true);
            }
        }

        if (inner == null)
        {
            inner = new ManagedDeriveBytes(passwordBytes, saltBytes, iterationCount);
        }
    }

    public override byte[] GetBytes(int cb)
    {
        byte[] result = null;

        if (!Volatile.Read(ref useFallback))
        {
            try
            {
                result = inner.GetBytes(cb);
            }
            catch
            {
                Volatile.Write(ref useFallback, true);
            }
        }

        // Null when the flag was already set or the call threw; a fallback instance, once made, goes on
        // with its stream, and a new one first passes over the bytes this instance has already given.
        if (result == null)
        {
            if (!(inner is ManagedDeriveBytes))
            {
                inner = new ManagedDeriveBytes(password, salt, iterations);
                inner.GetBytes(given);
            }
            result = inner.GetBytes(cb);
        }
        given += cb;
        return result;
    }

    public override void Reset()
    {
        throw new NotSupportedException();
    }
}
