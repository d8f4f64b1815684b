/// <summary>
/// An RSA key: its modulus and exponent.
/// </summary>
internal sealed class RsaKey
{
    readonly BigNumber modulus;
    readonly BigNumber exponent;

    public RsaKey(bool isPrivate, BigNumber modulusValue, BigNumber exponentValue)
    {
        modulus = modulusValue;
        exponent = exponentValue;
    }

    public BigNumber Modulus()
    {
        return modulus;
    }

    public BigNumber Exponent()
    {
        return exponent;
    }
}
