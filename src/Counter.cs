/// <summary>
/// Stores one integer that starts at zero and is read or replaced wholesale, with no increment or
/// bounds checks.
/// </summary>
internal sealed class Counter
{
    private int count;

    public Counter()
    {

    }

    public int GetCount()
    {
        return count;
    }

    public void SetCount(int value)
    {
        count = value;
    }
}
