// Stand-in for the lookup of the program's hidden strings by number: the strings are not in this
// repository, so it returns no text and decodes nothing.
internal static class fs
{
    public static string avv(int id)
    {
        return null;
    }
}
