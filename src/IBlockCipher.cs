/// <summary>
/// A block cipher: one block in, one block out.
/// </summary>
internal interface IBlockCipher
{
    byte[] ProcessBlock(byte[] input);
}
