/// <summary>
/// The base record: it keeps the record's type code.
/// </summary>
internal abstract class h
{
    private int code;

    protected h(int a)
    {
        code = a;
    }

    public int gq()
    {
        return code;
    }

    public void gq(int a)
    {
        code = a;
    }

    /// <summary>
    /// The code that MergeFrom and CloneRecord copy into another record.
    /// </summary>
    public int awv()
    {
        return code;
    }

    public abstract h MergeFrom(h a);

    public abstract h CloneRecord();
}
