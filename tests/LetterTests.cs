/*
 * Covers the form-letter window: writing, formatting, switching and deleting letters, filling them
 * from table rows, printing, and reading letter names from the forms folder. Letters opens the
 * window modeless, so the test keeps running while it is open. Click presses a named control
 * through a PerformClick found by reflection. NewLetter creates and saves a letter, and EmailTests
 * reuses it. Every body runs inside Ui.Run on the UI thread, with dialogs answered through
 * Ui.Answer in the order they open. Printing is checked by waiting for a new PDF in ~/PDF and
 * reading its text with pdftotext.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FormsAndControls;
using Xunit;

public class LetterTests
{
    /// <summary>Opens the form letters from the main window's menu, as the user does, without waiting for them to close.</summary>
    internal static RtfReportForm Letters(MainForm main)
    {
        // Show rather than ShowDialog returns at once. DoEvents handles the messages that showing
        // queued before the test touches the controls.
        RtfReportForm form = new RtfReportForm();
        form.Show(main);
        Application.DoEvents();
        return form;
    }

    internal static void Click(Control form, string name)
    {
        // A public PerformClick is looked up on the control's actual type, so any control class
        // that declares one can be pressed by name. Find runs twice, and each call must find
        // exactly one control of that name.
        Ui.Find<Control>(form, name).GetType().GetMethod("PerformClick").Invoke(Ui.Find<Control>(form, name), null);
    }

    internal static RichTextBox Text(Control form)
    {
        return Ui.Find<RichTextBox>(form, "rtfTextBox");
    }

    /// <summary>
    /// Answers the name dialog: OK must stay disabled for empty text and for "a/b" with a slash,
    /// and is clicked only once the real name is typed.
    /// </summary>
    static Action<Form> Name(string name)
    {
        return dialog =>
        {
            TextBox input = Ui.All<TextBox>(dialog).Single();
            input.Text = "";
            Assert.False(Ui.Button(dialog, "OK").Enabled);
            input.Text = "a/b";
            Assert.False(Ui.Button(dialog, "OK").Enabled);
            input.Text = name;
            Ui.Button(dialog, "OK").PerformClick();
        };
    }

    /// <summary>A new letter of that name and text, saved.</summary>
    internal static RtfReportForm NewLetter(MainForm main, string name, string text)
    {
        RtfReportForm form = Letters(main);
        Ui.Answer(() => Click(form, "cmdNew"), Name(name));
        Text(form).SelectedText = text;
        // The letter is saved as its name plus ".rtf" in the forms folder, where GetFormNames
        // lists it.
        Text(form).SaveFile(Path.Combine(Container.GetFormsFolder(), name + ".rtf"));
        // Clearing Modified keeps later actions from asking whether to keep changes, the "changed"
        // question the first test answers.
        Text(form).Modified = false;
        return form;
    }

    static MainForm StartWithTable()
    {
        Ui.NewUserFolder();
        MainForm main = Ui.Start();
        // Paris appears twice and Berlin once, so the Berlin filter leaves exactly one row.
        Ui.Table(new[] { "Name", "City" }, new[] { "Anna", "Paris" }, new[] { "Bob", "Berlin" }, new[] { "Carl", "Paris" });
        return main;
    }

    [Fact]
    public void LettersAreWrittenFormattedSwitchedDeletedAndKept()
    {
        Ui.Run(() =>
        {
            MainForm main = StartWithTable();
            RtfReportForm form = Letters(main);
            ListBox letters = Ui.Find<ListBox>(form, "lstvForms");
            RichTextBox text = Text(form);
            Ui.Answer(() => Click(form, "cmdNew"), Name("Invite"));
            Assert.Equal(new[] { "Invite" }, letters.Items.Cast<string>());

            text.SelectedText = "Dear ";
            // Picking a column in lstvData inserts its field, "<<Name>>", at the caret.
            Ui.Find<ListBox>(form, "lstvData").SelectedItem = "Name";
            Assert.Equal("Dear <<Name>>", text.Text.TrimEnd());
            // The formatting controls act on the selection, so everything is selected first and
            // then read back through SelectionFont and SelectionAlignment.
            text.SelectAll();
            Ui.Find<ComboBox>(form, "cbxFont").SelectedItem = "DejaVu Serif";
            Ui.Find<ComboBox>(form, "cbxSize").SelectedItem = "20";
            foreach (string button in new[] { "bmpBold", "bmpItalic", "bmpUnderline", "bmpCenter" })
                Ui.Find<CheckBox>(form, button).Checked = true;
            Font font = text.SelectionFont;
            Assert.True(font.Bold && font.Italic && font.Underline);
            Assert.Equal("DejaVu Serif", font.Name);
            Assert.Equal(20, font.Size);
            Assert.Equal(HorizontalAlignment.Center, text.SelectionAlignment);

            text.Modified = true;
            // With Modified set, a new letter first asks about the changes. Yes keeps Invite's
            // text, which the "\b" in its RTF later confirms.
            Ui.Answer(() => Click(form, "cmdNew"), Ui.Says("changed", "Yes"), Name("Reminder"));
            Assert.Equal(new[] { "Invite", "Reminder" }, letters.Items.Cast<string>());
            text.SelectedText = "Remember";
            text.Modified = true;
            // Cancel on the question keeps the current letter and its unsaved "Remember".
            Ui.Answer(() => letters.SelectedIndex = 0, Ui.Says("changed", "Cancel"));
            Assert.Equal("Remember", text.Text.TrimEnd());
            // Only one answer is given, so only the move back to 0 asks. No drops "Remember" and
            // loads Invite's saved text.
            Ui.Answer(() => { letters.SelectedIndex = 1; letters.SelectedIndex = 0; }, Ui.Says("changed", "No"));
            Assert.Equal("Dear <<Name>>", text.Text.TrimEnd());
            Assert.Contains(@"\b", text.Rtf);

            letters.SelectedIndex = 1;
            // The delete question names the letter; Yes removes it from the list and its file from
            // the folder.
            Ui.Answer(() => Click(form, "cmdDelete"), Ui.Says("'Reminder'", "Yes"));
            Assert.Equal(new[] { "Invite" }, letters.Items.Cast<string>());
            Assert.Equal(new[] { "Invite.rtf" }, Directory.GetFiles(Container.GetFormsFolder()).Select(Path.GetFileName));
            Click(form, "cmdClose");

            // A fresh window shows the saved letter, and so does a new main window started without
            // emptying the user folder.
            form = Letters(main);
            Assert.Equal(new[] { "Invite" }, Ui.Find<ListBox>(form, "lstvForms").Items.Cast<string>());
            Assert.Equal("Dear <<Name>>", Text(form).Text.TrimEnd());
            Click(form, "cmdClose");
            main.Close();

            main = Ui.Start();
            form = Letters(main);
            Assert.Equal("Dear <<Name>>", Text(form).Text.TrimEnd());
        });
    }

    [Fact]
    public void RowsShowTheLetterFilled()
    {
        Ui.Run(() =>
        {
            MainForm main = StartWithTable();
            RtfReportForm form = NewLetter(main, "Invite", "Hello <<Name>> from <<City>>");
            Label row = Ui.Find<Label>(form, "lblFormName");
            Click(form, "cmdList");
            // cmdList fills the letter from the first row and shows the row count.
            Assert.Equal("Row 1 of 3", row.Text);
            Assert.Equal("Hello Anna from Paris", Text(form).Text.TrimEnd());
            // Three clicks from row 1 stop at row 3: next never goes past the last row, and
            // previous likewise stops at the first.
            for (int i = 0; i < 3; i++) Click(form, "bmpNextRow");
            Assert.Equal("Row 3 of 3", row.Text);
            Assert.Equal("Hello Carl from Paris", Text(form).Text.TrimEnd());
            for (int i = 0; i < 3; i++) Click(form, "bmpPrevRow");
            Assert.Equal("Row 1 of 3", row.Text);

            AppState.Instance.MainGrid.SetFilter("Berlin");
            // With the filtered table in use, only Bob's row is left, so next stays on it.
            Ui.Find<CheckBox>(form, "btnUseFilteredTable").Checked = true;
            Assert.Equal("Row 1 of 1", row.Text);
            Assert.Equal("Hello Bob from Berlin", Text(form).Text.TrimEnd());
            Click(form, "bmpNextRow");
            Assert.Equal("Hello Bob from Berlin", Text(form).Text.TrimEnd());

            // cmdOk goes back to the letter list and shows the letter with its fields unfilled.
            Click(form, "cmdOk");
            Assert.True(Ui.Find<ListBox>(form, "lstvForms").Visible);
            Assert.Equal("Hello <<Name>> from <<City>>", Text(form).Text.TrimEnd());
        });
    }

    /// <summary>The text of the PDF that the PDF printer writes next, into ~/PDF.</summary>
    static string Printed(Action print)
    {
        string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        Directory.CreateDirectory(folder);
        // The PDFs that exist before printing are noted, so only a file that appears afterwards
        // counts.
        string[] before = Directory.GetFiles(folder, "*.pdf");
        print();
        // Polls every 250 ms up to 120 times, about 30 seconds. Once a file appears, it waits
        // another second for it to be written, then reads its text through pdftotext, whose "-"
        // sends the text to standard output.
        for (int wait = 0; wait < 120; wait++)
        {
            string pdf = Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault();
            if (pdf != null)
            {
                Thread.Sleep(1000);
                Process text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                return text.StandardOutput.ReadToEnd();
            }
            Thread.Sleep(250);
        }
        throw new TimeoutException("nothing was printed");
    }

    [Fact]
    public void PrintsTheRowsLettersPreviewAndPageSetup()
    {
        Ui.Run(() =>
        {
            MainForm main = StartWithTable();
            RtfReportForm form = NewLetter(main, "Invite", "Hello <<Name>> from <<City>>");
            Click(form, "cmdList");
            Click(form, "bmpNextRow");
            // cmdPrint prints only the row shown, Bob's, and leaves it on screen; OK answers the
            // print dialog.
            string pdf = Printed(() => Ui.Answer(() => Click(form, "cmdPrint"), Ui.Click("OK")));
            Assert.Contains("Hello Bob from Berlin", pdf);
            Assert.DoesNotContain("Anna", pdf);
            Assert.Equal("Hello Bob from Berlin", Text(form).Text.TrimEnd());

            // cmdPrintAll prints one letter for each of the three rows.
            pdf = Printed(() => Ui.Answer(() => Click(form, "cmdPrintAll"), Ui.Click("OK")));
            foreach (string letter in new[] { "Hello Anna from Paris", "Hello Bob from Berlin", "Hello Carl from Paris" })
                Assert.Contains(letter, pdf);

            // The preview opens as a modal PrintPreviewDialog and is closed directly.
            Ui.Answer(() => Click(form, "cmdPrintDisplay"), dialog => { Assert.IsType<PrintPreviewDialog>(dialog); dialog.Close(); });
            Ui.Answer(() => Click(form, "cmdPageSetup"), Ui.Click("Cancel"));
        });
    }

    [Fact]
    public void NoLettersAndWrongNamesAreHandled()
    {
        Ui.Run(() =>
        {
            Ui.NewUserFolder();
            System.Collections.Generic.List<string> names;
            // Straight after the folder is emptied, no letter names are found.
            new Registry().GetFormNames(out names);
            Assert.Empty(names);
            File.WriteAllText(Path.Combine(Container.GetFormsFolder(), "b.rtf"), "{\\rtf1 b}");
            File.WriteAllText(Path.Combine(Container.GetFormsFolder(), "a.rtf"), "{\\rtf1 a}");
            File.WriteAllText(Path.Combine(Container.GetFormsFolder(), "notes.txt"), "");
            new Registry().GetFormNames(out names);
            // Only .rtf files are listed, without their extension and sorted: "b" was written
            // first yet comes second, and notes.txt is left out.
            Assert.Equal(new[] { "a", "b" }, names);
            // A column name becomes a field by wrapping it in double angle brackets, the form that
            // lstvData inserts.
            Assert.Equal("<<City>>", AppState.GetFormField("City"));
        });
    }
}
