/*
 * Tests that EncryptObjects refuses nulls, keeps the length, repeats for the same inputs, depends
 * on the seed and undoes itself. Also tests that VerifyObject never returns true and that
 * IntegrityGuard gives the test assembly neither a token nor a changed array.
 */
using System;
using Xunit;

public class SignatureVerifierTests
{
    [Fact]
    public void EncryptObjectsRefusesNulls()
    {
        Assert.Throws<ArgumentNullException>(() => SignatureVerifier.EncryptObjects(null, new byte[4], 1));
        Assert.Throws<ArgumentNullException>(() => SignatureVerifier.EncryptObjects(new object[0], null, 1));
    }

    [Fact]
    public void EncryptObjectsIsARepeatableCipherOverTheChecksum()
    {
        object[] contents = { "device", 42 };
        byte[] checksum = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        byte[] encrypted = SignatureVerifier.EncryptObjects(contents, checksum, 7);

        Assert.Equal(checksum.Length, encrypted.Length);
        Assert.NotEqual(checksum, encrypted);
        Assert.Equal(encrypted, SignatureVerifier.EncryptObjects(contents, checksum, 7));
        Assert.NotEqual(encrypted, SignatureVerifier.EncryptObjects(contents, checksum, 8));
        // Feeding the output back with the same contents and seed gives the checksum again,
        // because the XOR with the keystream undoes itself.
        Assert.Equal(checksum, SignatureVerifier.EncryptObjects(contents, encrypted, 7));
    }

    [Fact]
    public void VerifyObjectNeverSaysTrueWithoutAKey()
    {
        Assert.False(SignatureVerifier.VerifyObject(null, new byte[32], 1));
        Assert.False(SignatureVerifier.VerifyObject("content", null, 1));
        bool verified = false;
        try
        {
            // Any exception counts as not verified, so the test holds whether or not a key loads.
            verified = SignatureVerifier.VerifyObject("content", new byte[32], 1);
        }
        catch (Exception)
        {
        }
        Assert.False(verified);
    }

    [Fact]
    public void IntegrityGuardAnswersNoCallerOutsideTheProgram()
    {
        byte[] data = { 1, 2, 3 };
        // The test assembly is not the guard's own, so the mask is skipped and the token comes
        // back as 0.
        IntegrityGuard.ApplyIntegrityMask(data);
        Assert.Equal(0L, IntegrityGuard.ComputeIntegrityToken());
        Assert.Equal(new byte[] { 1, 2, 3 }, data);
    }
}
