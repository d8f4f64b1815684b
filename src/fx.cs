/// <summary>
/// A record with a value of its own, and one more value that it keeps and copies.
/// </summary>
internal abstract class fx : h
{
    private int extra;

    protected fx(int a)
    : base(a)
    {
    }

    public abstract object GetElementValue();

    public abstract void SetElementValue(object a);

    public abstract bool IsEqualTo(fx a);

    public int awf()
    {
        return extra;
    }

    public void awf(int a)
    {
        extra = a;
    }
}
