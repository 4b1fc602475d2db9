using System.Reflection;
using System.Collections.Concurrent;
using Xunit;

// Windows Forms and the store's folder (XDG_CONFIG_HOME) are the process's own: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyveLix.Winform.Tests;

/// <summary>
/// Runs Windows Forms code on a thread of its own, under Mono, and answers the modal windows that
/// it opens as a user would.
/// </summary>
static class Ui
{
    private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

    /// <summary>
    /// Mono's Windows Forms sends async continuations to the thread that first used it, so every
    /// test runs its windows on that one thread.
    /// </summary>
    static Ui()
    {
        var thread = new Thread(() =>
        {
            foreach (var action in work.GetConsumingEnumerable())
                action();
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static Task Start(Action body)
    {
        var done = new TaskCompletionSource<bool>();
        work.Add(() =>
        {
            try
            {
                body();
                done.SetResult(true);
            }
            catch (Exception e)
            {
                done.SetException(e);
            }
        });
        return done.Task;
    }

    public static void Run(Action body)
    {
        Start(body).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Hands the next window that opens to answer, from a timer that ticks in its modal loop.
    /// </summary>
    public static void OnNextWindow(Action<Form> answer)
    {
        var open = Application.OpenForms.Cast<Form>().ToList();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            var window = Application.OpenForms.Cast<Form>().FirstOrDefault(form => !open.Contains(form));
            if (window == null)
                return;
            timer.Dispose();
            answer(window);
        };
        timer.Start();
    }

    /// <summary>
    /// Types path into a file dialog's name box and opens it.
    /// </summary>
    public static void Choose(Form fileDialog, string path)
    {
        fileDialog.ActiveControl.Text = path;
        ((Button)fileDialog.AcceptButton).PerformClick();
    }

    /// <summary>
    /// The text of a message box (Mono's MessageBoxForm), which then is closed.
    /// </summary>
    public static string Dismiss(Form messageBox)
    {
        var text = messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        messageBox.Close();
        return (string)text.GetValue(messageBox);
    }

    public static void WaitUntil(Func<bool> condition, int seconds = 10)
    {
        for (int i = 0; i < seconds * 100 && !condition(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }
}

/// <summary>
/// Gives each test a book store of its own: under Mono the application-data folder, and so the
/// store, follows XDG_CONFIG_HOME.
/// </summary>
public abstract class StoreFolderTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    protected StoreFolderTest()
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }
}
