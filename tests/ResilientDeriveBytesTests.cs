/*
 * Tests derived bytes against known PBKDF2-HMAC-SHA1 values, for a four-byte salt that
 * Rfc2898DeriveBytes refuses and for a long salt. The tests also show that split requests continue
 * one stream, even across a switch to the fallback, and that Reset is refused.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;

public class ResilientDeriveBytesTests
{
    static byte[] Derive(string password, string salt, int iterations, params int[] counts)
    {
        var derive = new ResilientDeriveBytes(Encoding.ASCII.GetBytes(password), Encoding.ASCII.GetBytes(salt), iterations);
        // Each count is a separate GetBytes call on one instance and the results are joined, so
        // requests of 10 and 10 must equal one request of 20.
        return counts.SelectMany(derive.GetBytes).ToArray();
    }

    static string Hex(byte[] bytes)
    {
        return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
    }

    [Fact]
    public void ShortSaltFallsBackToTheSameBytes()
    {
        Assert.Equal("ea600e44311f192490414fa62d3027f05da0c066", Hex(Derive("password", "salt", 2, 20)));
    }

    [Fact]
    public void LongSaltGivesRfc6070Bytes()
    {
        Assert.Equal("3d2eec4fe41c849b80c8d83662c0e44a8b291a964cf2f07038",
            Hex(Derive("passwordPASSWORDpassword", "saltSALTsaltSALTsaltSALTsaltSALTsalt", 4096, 25)));
    }

    [Fact]
    public void SuccessiveCallsContinueOneStream()
    {
        Assert.Equal("ea600e44311f192490414fa62d3027f05da0c066", Hex(Derive("password", "salt", 2, 10, 10)));

        // The fallback turns on between two calls of an instance that began with Rfc2898DeriveBytes.
        typeof(ResilientDeriveBytes).GetField("useFallback", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // Because reflection cleared the static useFallback, this instance starts without the
        // fallback.
        var derive = new ResilientDeriveBytes(Encoding.ASCII.GetBytes("password"), Encoding.ASCII.GetBytes("saltSALT"), 2);
        byte[] first = derive.GetBytes(10);
        // The four-byte salt here turns the shared fallback on before the second call on derive.
        Derive("password", "salt", 2, 1);
        // A fresh 20-byte result must equal the first 10 bytes joined with the next 10, so the
        // switch loses no position in the stream.
        Assert.Equal(Hex(Derive("password", "saltSALT", 2, 20)), Hex(first.Concat(derive.GetBytes(10)).ToArray()));
    }

    [Fact]
    public void ResetIsNotSupported()
    {
        var derive = new ResilientDeriveBytes(new byte[1], new byte[8], 1);
        Assert.Throws<NotSupportedException>(() => derive.Reset());
    }
}
