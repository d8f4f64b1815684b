/*
 * Declares a Windows Forms window that holds HID device handles, status colours, four byte-array
 * fields, two path strings and its control fields, while every method body is a single forwarding
 * call. Each method builds an object array with the form first and then its own parameters in
 * declaration order. It passes that array with a fixed key string to cv.ajr().axr, or to lc when
 * it must return a value, and casts the result back to the declared type. Construction runs
 * InitializeFieldDefaults and then InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HidLibrary;

public sealed class HidDeviceForm : Form
{
    /// <summary>
    /// None of this state is read or written by code in this class except through the forwarded
    /// calls, which receive the form itself as their first argument.
    /// </summary>
    private bool _keepDeviceFound;
    private HidDevice[] _usbDevice;
    private HidDevice _deviceEoSAnalog;
    private HidDevice _deviceEoSAnalog_Audio;
    private HidDevice _deviceBlufinDue;
    private HidDevice _deviceBlufinDue_Audio;
    /// <summary>
    /// Colours are value types, so a value set by InitializeFieldDefaults reaches these fields only
    /// through its copy-back from the argument array.
    /// </summary>
    private Color _defaultColor;
    private Color _idleColor;
    private Color _lockedColor;
    private Color _unlockedColor;

    private byte[] _WheelA1;
    private byte[] _WheelB1;
    private byte[] _WheelC1;
    private byte[] _WheelD1;
    /// <summary>
    /// InitializeFieldDefaults does not receive these two bytes, so they stay zero until some call
    /// given the form writes them.
    /// </summary>
    private byte _Position;
    private byte _Angle;
    private string _EoSAnalogConfigLocation;
    private string _BlufinConfigLocation;

    private Font _usbconnectedFont;
    private Font _usbdisconnectedFont;

    private IContainer components;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private Label label1;
    private Button button1;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private TextBox textBox1;
    private ComboBox comboBox1;
    private Label label2;
    private GroupBox groupBox3;
    private ComboBox comboBox2;
    private ComboBox comboBox3;
    private Label label3;
    private Label label4;
    private TrackBar trackBar1;
    private TextBox textBox2;
    private Label label5;
    private Label label6;
    private Label label7;
    private Label label8;
    private Label label9;
    private Label label10;
    private Label label11;
    private Label label12;
    private Label label13;
    private Label label14;
    private TrackBar trackBar2;
    private TextBox textBox3;
    private Label label15;
    private Label label16;
    private ComboBox comboBox4;
    private Label label17;
    private ComboBox comboBox5;
    private ComboBox comboBox6;
    private Label label18;
    private Label label19;
    private Label label20;
    private Label label21;
    private Label label22;
    private Label label23;
    private Label label24;
    private Label label25;
    private Label label26;
    private Label label27;
    private Label label28;
    private Label label29;
    private Button button2;
    private Button button3;
    private Button button4;
    private Button button5;
    private Button button6;
    private Button button7;
    private Button button8;
    private Button button9;
    private Button button10;
    private Panel panel1;
    private Panel panel2;
    private PictureBox pictureBox1;
    private Label label30;

    /// <summary>
    /// ReportHandler matches the signature of HandleReportA through HandleReportD, so any of those
    /// four can be wrapped in it.
    /// </summary>
    public delegate void ReportHandler(HidReport report);

    public HidDeviceForm()
    {
        // Field defaults are filled first, so they are already in place when InitializeComponent
        // passes the form on.
        InitializeFieldDefaults(ref _defaultColor, ref _idleColor, ref _lockedColor, ref _unlockedColor,
            ref _WheelA1, ref _WheelB1, ref _WheelC1, ref _WheelD1,
            ref _EoSAnalogConfigLocation, ref _BlufinConfigLocation);
        InitializeComponent();
    }

    /// <summary>
    /// HandleFormLoad and HandleFormShown are public and take no event arguments, so the forwarded
    /// call receives only the form.
    /// </summary>
    public void HandleFormLoad()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykm/ibs:", args);
    }

    public void HandleFormShown()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykm+ZVSC", args);
    }

    /// <summary>
    /// Each report handler passes the form and then the report; a null report is forwarded as it
    /// is, because nothing here checks it.
    /// </summary>
    private void HandleReportA(HidReport report)
    {
        object[] args = new object[] { this, report };
        cv.ajr().axr(cv.ajt(), "4?Ykmo/SiR", args);
    }

    private void HandleReportB(HidReport report)
    {
        object[] args = new object[] { this, report };
        cv.ajr().axr(cv.ajt(), "4?Ykmo/Sjk", args);
    }

    private void HandleReportC(HidReport report)
    {
        object[] args = new object[] { this, report };
        cv.ajr().axr(cv.ajt(), "4?YkmlT%!k", args);
    }

    private void HandleReportD(HidReport report)
    {
        object[] args = new object[] { this, report };
        cv.ajr().axr(cv.ajt(), "4?YkmlT%#f", args);
    }

    /// <summary>
    /// size is boxed as an int next to the data array; the returned object is cast to HidReport, so
    /// a null result comes back as null and any other type throws InvalidCastException.
    /// </summary>
    private HidReport CreateReport(byte[] data, int size)
    {
        object[] args = new object[] { this, data, size };
        return (HidReport)cv.ajr().lc(cv.ajt(), "4?Ykmi&Nin", args);
    }

    private void RefreshViewA()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykm)EBhr", args);
    }

    private void RefreshViewB()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykm\"?ALi", args);
    }

    /// <summary>
    /// The string cast lets a null result through, and a result that is not a string throws
    /// InvalidCastException.
    /// </summary>
    private string GetTextA()
    {
        object[] args = new object[] { this };
        return (string)cv.ajr().lc(cv.ajt(), "4?Ykmi]0%L", args);
    }

    private string GetTextB()
    {
        object[] args = new object[] { this };
        return (string)cv.ajr().lc(cv.ajt(), "4?Ykmj#K0/", args);
    }

    /// <summary>
    /// The control handlers have the EventHandler shape (sender, EventArgs) and forward form,
    /// sender and event arguments as three array elements.
    /// </summary>
    private void OnControlEventA(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?YkmfJtu]", args);
    }

    private void OnControlEventB(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?YkmauMN4", args);
    }

    private void OnControlEventC(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?YkmbW.^u", args);
    }

    private void OnControlEventD(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?YkmbW._C", args);
    }

    /// <summary>
    /// index is boxed as a byte, and the result is unboxed to int, which needs exactly a boxed int:
    /// a boxed long, a byte or null throws instead of converting.
    /// </summary>
    private int ConvertValue(byte index)
    {
        object[] args = new object[] { this, index };
        return (int)cv.ajr().lc(cv.ajt(), "4?Ykmc8dqM", args);
    }

    private void RefreshViewC()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykm#<=gl", args);
    }

    private void RefreshViewD()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?YkmE]H0X", args);
    }

    /// <summary>
    /// The mouse handlers match MouseEventHandler and forward the MouseEventArgs object unchanged,
    /// so its button and position data reach the callee as received.
    /// </summary>
    private void OnMouseEventA(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?YkmcT+&%", args);
    }

    private void OnMouseEventB(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm_DsZ'", args);
    }

    private void OnMouseEventC(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm`&Tlk", args);
    }

    private void OnMouseEventD(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm`]6*R", args);
    }

    private void OnMouseEventE(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm3B0&J", args);
    }

    private void OnMouseEventF(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm4#f91", args);
    }

    private void OnMouseEventG(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm4ZGKu", args);
    }

    private void OnMouseEventH(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm5<(^\\", args);
    }

    private void OnControlEventE(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?YkmbrIiA", args);
    }

    private void OnMouseEventI(object sender, MouseEventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        cv.ajr().axr(cv.ajt(), "4?Ykm1,q<0", args);
    }

    /// <summary>
    /// The override does nothing but forward the form and the disposing flag, boxed as a bool, so
    /// all disposal work lies in that call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        object[] args = new object[] { this, disposing };
        cv.ajr().axr(cv.ajt(), "4?Ykm2)mWC", args);
    }

    private void RefreshViewE()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykm83&_q", args);
    }

    private void RefreshViewF()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykmr]*#\\", args);
    }

    /// <summary>
    /// Every field it fills comes in by ref, so the constructor can pass its instance fields
    /// directly while this method stays static and never receives the form.
    /// </summary>
    private static void InitializeFieldDefaults(ref Color defaultColor, ref Color idleColor, ref Color lockedColor, ref Color unlockedColor,
        ref byte[] wheelA, ref byte[] wheelB, ref byte[] wheelC, ref byte[] wheelD,
        ref string eosAnalogConfigLocation, ref string blufinConfigLocation)
    {
        // The array holds copies: the Colours are boxed and the other elements point at the
        // current objects. Replacing an element therefore changes none of the caller's variables
        // until the copy-back below.
        object[] args = new object[]
        {
            defaultColor, idleColor, lockedColor, unlockedColor,
            wheelA, wheelB, wheelC, wheelD,
            eosAnalogConfigLocation, blufinConfigLocation
        };
        // The finally block runs even when the call throws, so each ref parameter is reassigned
        // from the array before the exception propagates; an element left untouched gives back its
        // prior value.
        try
        {
            cv.ajr().axr(cv.ajt(), "", args);
        }
        finally
        {
            // Unboxing to Color throws NullReferenceException if the element became null and
            // InvalidCastException if it holds another type. Either one stops the copy-back part
            // way and replaces any exception already in flight.
            defaultColor = (Color)args[0];
            idleColor = (Color)args[1];
            lockedColor = (Color)args[2];
            unlockedColor = (Color)args[3];
            // The array and string casts accept null, so these fields can end up null without any
            // error.
            wheelA = (byte[])args[4];
            wheelB = (byte[])args[5];
            wheelC = (byte[])args[6];
            wheelD = (byte[])args[7];
            eosAnalogConfigLocation = (string)args[8];
            blufinConfigLocation = (string)args[9];
        }
    }

    /// <summary>
    /// Runs after the field defaults are copied in and passes only the form; nothing else in this
    /// class assigns the control fields, so they are set, if at all, by this call.
    /// </summary>
    private void InitializeComponent()
    {
        object[] args = new object[] { this };
        cv.ajr().axr(cv.ajt(), "4?Ykm.lfY(", args);
    }
}
