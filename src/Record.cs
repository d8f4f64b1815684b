/// <summary>
/// The base record: it keeps the record's type code.
/// </summary>
internal abstract class Record
{
    private int code;

    protected Record(int typeCode)
    {
        code = typeCode;
    }

    public int Code()
    {
        return code;
    }

    public void Code(int value)
    {
        code = value;
    }

    /// <summary>
    /// The code that MergeFrom and CloneRecord copy into another record.
    /// </summary>
    public int CodeToCopy()
    {
        return code;
    }

    public abstract Record MergeFrom(Record other);

    public abstract Record CloneRecord();
}
