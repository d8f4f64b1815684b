/*
 * Runs the main window in a message loop, closes it as soon as it is shown, and checks that both
 * events fired.
 */
using System.Windows.Forms;
using Xunit;

public class HidDeviceFormTests
{
    [Fact]
    public void MainWindowOpensAndCloses()
    {
        var form = new HidDeviceForm();
        bool shown = false, closed = false;
        form.Shown += (sender, e) => { shown = true; form.Close(); };
        form.FormClosed += (sender, e) => closed = true;
        Application.Run(form);
        Assert.True(shown && closed);
    }
}
