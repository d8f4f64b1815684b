/// <summary>
/// A block cipher: one block in, one block out.
/// </summary>
internal interface bj
{
    byte[] ProcessBlock(byte[] input);
}
