// Stand-in for the HidLibrary package, the HID device library: the package is not served here and no
// machine here has a HID device. The program's files only name these two types.
namespace HidLibrary
{
    public class HidDevice
    {
    }

    public class HidReport
    {
    }
}
