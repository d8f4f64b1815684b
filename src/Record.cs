/// <summary>
/// The base record: it keeps the record's type code.
/// </summary>
internal abstract class Record
{
    private int code;

    protected Record(int a)
    {
        code = a;
    }

    public int Code()
    {
        return code;
    }

    public void Code(int a)
    {
        code = a;
    }

    /// <summary>
    /// The code that MergeFrom and CloneRecord copy into another record.
    /// </summary>
    public int CodeToCopy()
    {
        return code;
    }

    public abstract Record MergeFrom(Record a);

    public abstract Record CloneRecord();
}
