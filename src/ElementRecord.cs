/// <summary>
/// A record with a value of its own, and one more value that it keeps and copies.
/// </summary>
internal abstract class ElementRecord : Record
{
    private int extra;

    protected ElementRecord(int a)
    : base(a)
    {
    }

    public abstract object GetElementValue();

    public abstract void SetElementValue(object a);

    public abstract bool IsEqualTo(ElementRecord a);

    public int Extra()
    {
        return extra;
    }

    public void Extra(int a)
    {
        extra = a;
    }
}
