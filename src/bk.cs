/// <summary>
/// An RSA key: its modulus and exponent.
/// </summary>
internal sealed class bk
{
    readonly da modulus;
    readonly da exponent;

    public bk(bool isPrivate, da modulusValue, da exponentValue)
    {
        modulus = modulusValue;
        exponent = exponentValue;
    }

    public da Modulus()
    {
        return modulus;
    }

    public da Exponent()
    {
        return exponent;
    }
}
