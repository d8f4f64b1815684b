using System.IO;

// Stand-in for the runtime to which HidDeviceForm hands each of its method bodies by a key. The bodies
// behind those keys are hidden and are not in this repository: this stand-in runs none of them and
// decodes nothing. axr returns at once, lc returns null, and args come back as they were given.
internal sealed class cv
{
    static readonly cv engine = new cv();

    public static cv ajr()
    {
        return engine;
    }

    public static Stream ajt()
    {
        return Stream.Null;
    }

    public void axr(Stream stream, string key, object[] args)
    {
    }

    public object lc(Stream stream, string key, object[] args)
    {
        return null;
    }
}
