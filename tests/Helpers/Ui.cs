using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Runs the tests of the program on one UI thread, starts its main window as Program.Main does,
/// in a fresh user folder, and answers the dialogs that it opens.
/// </summary>
static class Ui
{
    /// <summary>
    /// Every queued action runs on the one thread below, one after another, so tests never touch
    /// forms at the same time.
    /// </summary>
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

    /// <summary>
    /// A folder unique to this test process, so runs never share settings, autosave or letters.
    /// </summary>
    static readonly string userFolder = Path.Combine(Path.GetTempPath(), "EasyTablesTest" + Guid.NewGuid().ToString("N"));

    static Ui()
    {
        // Set before any test body runs, so the program places its user folder under the temporary
        // folder.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userFolder);
        // Background, so the endless consuming loop does not keep the test process alive.
        Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
        thread.IsBackground = true;
        // Windows Forms dialogs and the clipboard need a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>Runs a test's body on the UI thread.</summary>
    public static void Run(Action body)
    {
        Exception error = null;
        using (ManualResetEventSlim done = new ManualResetEventSlim())
        {
            work.Add(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    // Copied to a list first, since disposing a form removes it from OpenForms.
                    // Nothing left open reaches the next test.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    done.Set();
                }
            });
            // Blocks the test thread until the body and its cleanup have finished.
            done.Wait();
        }
        // Rethrown on the test thread; the original stays as inner exception with its stack.
        if (error != null) throw new Exception(error.Message, error);
    }

    /// <summary>Empties the user's folder (settings, autosave, letters) of a test run.</summary>
    public static string NewUserFolder()
    {
        string folder = Path.Combine(userFolder, "EasyTables");
        // Only deletes the folder. It is not created here.
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        return folder;
    }

    /// <summary>Shows the main window, as Program.Main makes it, answering the dialogs of its start.</summary>
    public static MainForm Start(params Action<Form>[] answers)
    {
        Easy.General.General.SetCulture();
        MainForm main = new MainForm();
        // Shown inside Answer, so dialogs opened during start are answered; DoEvents lets the load
        // handlers run.
        Answer(() => { main.Show(); Application.DoEvents(); }, answers);
        return main;
    }

    /// <summary>Fills the main grid with columns and rows.</summary>
    public static void Table(string[] columns, params string[][] rows)
    {
        EasyGridWithFilter.EasyGridWithFilter grid = AppState.Instance.MainGrid;
        grid.Rows.Clear();
        grid.Columns.Clear();
        // Each column's name and header are both the given text.
        foreach (string column in columns) grid.Columns.Add(column, column);
        foreach (string[] row in rows) grid.Rows.Add(row);
    }

    /// <summary>
    /// Runs an action; each modal dialog that comes to the top meanwhile gets the next answer.
    /// A dialog that no answer is left for, or that stays on top after its answer, is closed, and the test fails.
    /// </summary>
    public static void Answer(Action action, params Action<Form>[] answers)
    {
        int next = 0;
        int idle = 0;
        string unanswered = null;
        Exception error = null;
        Form last = null;
        // A Windows Forms timer ticks on the UI thread, and keeps ticking while a modal dialog
        // runs its own message loop.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // The last modal, visible form is taken to be the one on top.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
            {
                idle = 0;
                return;
            }
            // The same dialog still up after its answer, or no answer left: it is counted and not
            // answered again.
            if (dialog == last || next == answers.Length)
            {
                // 60 ticks of 50 ms: a dialog is closed after about 3 seconds.
                if (++idle > 60)
                {
                    // Only the first unanswered dialog is reported.
                    unanswered = unanswered ?? dialog.Text + " " + Message(dialog);
                    Close(dialog);
                }
                return;
            }
            idle = 0;
            last = dialog;
            Action<Form> answer = answers[next++];
            // Queued so the tick returns first; an answer that opens another modal dialog then
            // does not run inside the tick handler.
            dialog.BeginInvoke(new Action(() =>
            {
                try { answer(dialog); }
                catch (Exception ex) { error = error ?? ex; Close(dialog); }
            }));
        };
        timer.Start();
        try { action(); }
        finally { timer.Stop(); timer.Dispose(); }
        if (error != null) throw new Exception(error.Message, error);
        Assert.Null(unanswered);
        // Every answer must have been used.
        Assert.Equal(answers.Length, next);
    }

    /// <summary>Closes a dialog that the test can't answer, with its last button where it has buttons.</summary>
    static void Close(Form dialog)
    {
        // Searches nested controls too, in control order.
        Button last = All<Button>(dialog).LastOrDefault();
        if (last != null) last.PerformClick();
        else dialog.Close();
    }

    /// <summary>The text of a message box.</summary>
    public static string Message(Form dialog)
    {
        // A non-public field of the message box form. On other forms the text is empty, so Says
        // fails unless its text is empty.
        FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        return text == null ? string.Empty : (string)text.GetValue(dialog);
    }

    /// <summary>An answer: checks that a message box says the text, then clicks the button.</summary>
    public static Action<Form> Says(string text, string button)
    {
        return dialog =>
        {
            Assert.Contains(text, Message(dialog));
            Button(dialog, button).PerformClick();
        };
    }

    /// <summary>An answer: clicks the dialog's button with that text.</summary>
    public static Action<Form> Click(string text)
    {
        return dialog => Button(dialog, text).PerformClick();
    }

    /// <summary>The button with that text or name.</summary>
    public static Button Button(Control parent, string text)
    {
        // The mnemonic '&' is ignored. First throws when no button matches.
        return All<Button>(parent).First(b => b.Text.Replace("&", "") == text || b.Name == text);
    }

    /// <summary>The control of that name.</summary>
    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches nested controls; throws unless exactly one control has that name.
        return (T)parent.Controls.Find(name, true).Single();
    }

    /// <summary>All controls of a type, nested ones too.</summary>
    public static System.Collections.Generic.IEnumerable<T> All<T>(Control parent) where T : Control
    {
        // Depth first, each control before its children.
        foreach (Control control in parent.Controls)
        {
            if (control is T) yield return (T)control;
            foreach (T child in All<T>(control)) yield return child;
        }
    }

    /// <summary>Clicks a menu entry of the main window.</summary>
    public static void Menu(MainForm main, string text)
    {
        // Only top-level menu items are searched.
        main.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
    }
}
