/*
 * Checks MainForm's buttons on the Ui thread. The entry point opens the window with Go disabled,
 * and Open shows the chosen file. Connect and Go show a message box when input is missing,
 * Disconnect updates the window and Exit closes it.
 */
using Xunit;

namespace SyveLix.Winform.Tests;

public class MainFormTests : StoreFolderTest
{
    [Fact]
    public void Program_OpensTheMainWindow()
    {
        // Start returns at once while Main blocks in Application.Run on the Ui thread, so this
        // thread polls OpenForms for up to about 10 s.
        var main = Ui.Start(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));

        MainForm form = null;
        for (int i = 0; i < 1000 && form == null; i++)
        {
            Thread.Sleep(10);
            form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
        }
        Assert.NotNull(form);
        string title = null;
        bool goEnabled = true;
        // The form belongs to the Ui thread, so it is read and closed through Invoke; closing it
        // ends Application.Run and so ends Main's task.
        form.Invoke(new Action(() =>
        {
            title = form.Text;
            goEnabled = Ui.Find<Button>(form, "btnGO").Enabled;
            form.Close();
        }));

        Assert.True(main.Wait(10000));
        Assert.Equal("SyveLix", title);
        Assert.False(goEnabled);
    }

    [Fact]
    public void Open_ShowsTheChosenCalibrationFile() => Ui.Run(() =>
    {
        string path = Path.Combine(folder, "device.ism");
        File.WriteAllText(path, "");
        using var form = new MainForm();
        form.Show();

        Ui.OnNextWindow(dialog => Ui.Choose(dialog, path));
        Ui.Find<Button>(form, "btnPath").PerformClick();

        Assert.Equal(path, Ui.Find<Label>(form, "lbPath").Text);
    });

    [Fact]
    public void Connect_AsksForAFile_AndLeavesGoDisabledWhenItFails() => Ui.Run(() =>
    {
        using var form = new MainForm();
        form.Show();
        var connect = Ui.Find<Button>(form, "btnConnect");
        var status = Ui.Find<Label>(form, "lbStatus");
        string message = null;

        // The message box opens during the click, so its handler is set before clicking; the
        // status label stays unchanged.
        Ui.OnNextWindow(box => message = Ui.Dismiss(box));
        connect.PerformClick();

        Assert.Equal("파일을 선택해 주세요", message);
        Assert.Equal("Status...", status.Text);

        // PolyConnect tries ten times, 5 s apart
        Ui.Find<Label>(form, "lbPath").Text = Path.Combine(folder, "missing.ism");
        connect.PerformClick();
        // Waiting up to 90 s for Connect to be enabled again outlasts all the tries.
        Ui.WaitUntil(() => connect.Enabled, 90);

        Assert.Equal("ERRDV02 : File not found.", status.Text);
        Assert.False(Ui.Find<Button>(form, "btnGO").Enabled);
    });

    [Fact]
    public void Disconnect_ShowsThePortClosedAndDisablesGo() => Ui.Run(() =>
    {
        using var form = new MainForm();
        form.Show();
        var go = Ui.Find<Button>(form, "btnGO");
        // Go is enabled by hand so the test can see Disconnect turn it off.
        go.Enabled = true;

        Ui.Find<Button>(form, "btnDisconnect").PerformClick();

        Assert.Equal("Device closed.", Ui.Find<Label>(form, "lbStatus").Text);
        Assert.False(go.Enabled);
    });

    [Fact]
    public void Go_WithoutFwhm_AsksForCwlAndFwhm() => Ui.Run(() =>
    {
        using var form = new MainForm();
        form.Show();
        // Go is enabled once a connected device reports ready
        var go = Ui.Find<Button>(form, "btnGO");
        go.Enabled = true;
        Ui.Find<TextBox>(form, "tbCWL").Text = "550";
        string message = null;

        Ui.OnNextWindow(box => message = Ui.Dismiss(box));
        go.PerformClick();

        Assert.Equal("CWL, FWHM을 입력해 주세요", message);
        Assert.Equal("Status...", Ui.Find<Label>(form, "lbStatus").Text);
    });

    [Fact]
    public void Exit_ClosesTheWindow() => Ui.Run(() =>
    {
        // No using here: Exit closes the shown form, which disposes it.
        var form = new MainForm();
        form.Show();

        Ui.Find<Button>(form, "btnExit").PerformClick();

        Assert.True(form.IsDisposed);
    });
}
