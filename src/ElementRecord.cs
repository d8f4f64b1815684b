/// <summary>
/// A record with a value of its own, and one more value that it keeps and copies.
/// </summary>
internal abstract class ElementRecord : Record
{
    private int extra;

    protected ElementRecord(int typeCode)
    : base(typeCode)
    {
    }

    public abstract object GetElementValue();

    public abstract void SetElementValue(object value);

    public abstract bool IsEqualTo(ElementRecord record);

    public int Extra()
    {
        return extra;
    }

    public void Extra(int value)
    {
        extra = value;
    }
}
