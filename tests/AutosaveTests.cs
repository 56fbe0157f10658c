/*
 * Drives the application through the Ui helpers to check crash handling. An error passed to
 * Program's thread-exception handler saves the table to AutoSave.csv, writes a report file, shows
 * the log, and mails the report to a local SMTP listener on OK but not on Cancel. Further tests
 * check that a saved table is offered back on the next start and that Csv keeps an empty table's
 * columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Easy.IO;
using Xunit;

public class AutosaveTests
{
    /// <summary>Raises an exception on the UI thread the way Application does: to Program's handler.</summary>
    static void Crash(string message)
    {
        // Finds the private static handler by reflection and calls it with a null sender, so the
        // test reaches the same code as an error on the UI thread without throwing one.
        typeof(AppState).Assembly.GetType("Program")
            .GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException(message)) });
    }

    /// <summary>
    /// Single fails the test unless the log dialog has exactly one text box.
    /// </summary>
    static Action<Form> LogShows(string message, string button)
    {
        return dialog =>
        {
            Assert.Contains(message, Ui.All<TextBox>(dialog).Single().Text);
            Ui.Button(dialog, button).PerformClick();
        };
    }

    [Fact]
    public void CrashSavesTheTableShowsTheLogAndSendsTheReport()
    {
        using (SmtpListener smtp = new SmtpListener())
        {
            Ui.Run(() =>
            {
                string folder = Ui.NewUserFolder();
                smtp.UseForSettings();
                Ui.Start();
                Ui.Table(new[] { "Name", "City" }, new[] { "Anna", "Paris" }, new[] { "Bob", "Berlin" });
                Ui.Answer(() => Crash("Something broke"), LogShows("Something broke", "OK"));
                // The file holds only the header line and both rows, joined with ';' and ended
                // with CRLF.
                Assert.Equal("Name;City\r\nAnna;Paris\r\nBob;Berlin\r\n", File.ReadAllText(Path.Combine(folder, "AutoSave.csv")));
                Assert.Single(Directory.GetFiles(folder, "EasyTables report *.txt"));
            });
            string mail = smtp.Messages.Single();
            Assert.Contains("To: report@localhost", mail);
            Assert.Contains("Subject: EasyTables error report", mail);
            // The attachment's name has dots between hour, minute and second, where the name's
            // format text has colons.
            Assert.Matches("filename=\"?EasyTables report \\d{4}-\\d\\d-\\d\\d \\d\\d\\.\\d\\d\\.\\d\\d\\.txt", mail);
        }
    }

    [Fact]
    public void CancelSendsNothing()
    {
        using (SmtpListener smtp = new SmtpListener())
        {
            Ui.Run(() =>
            {
                Ui.NewUserFolder();
                smtp.UseForSettings();
                Ui.Start();
                Ui.Answer(() => Crash("Other error"), LogShows("Other error", "Cancel"));
            });
            Assert.Empty(smtp.Messages);
        }
    }

    [Fact]
    public void TableThatCannotBeSavedShowsTheMessageAndGoesOn()
    {
        Ui.Run(() =>
        {
            string folder = Ui.NewUserFolder();
            Ui.Start();
            // A folder under the autosave file's name makes writing that file fail, both for the
            // direct save and during the crash.
            Directory.CreateDirectory(Path.Combine(folder, "AutoSave.csv"));
            Assert.False(GridCsvExporter.SaveGridAsCsv(AppState.Instance.MainGrid));
            // The dialogs are answered in order, the save failure first and then the log, so crash
            // handling goes on after the failed save.
            Ui.Answer(() => Crash("Disk error"), Ui.Says("could not be saved", "OK"), LogShows("Disk error", "Cancel"));
        });
    }

    [Fact]
    public void RestoreAsksAndBringsTheTableBack()
    {
        Ui.Run(() =>
        {
            string folder = Ui.NewUserFolder();
            string file = Path.Combine(folder, "AutoSave.csv");
            Ui.Start();
            Assert.False(File.Exists(file));
            // The note holds the delimiter and quotes, so the restore checks that CSV quoting
            // round-trips.
            Ui.Table(new[] { "Name", "Note" }, new[] { "Anna", "a;b \"c\"" }, new[] { "Bob", "" });
            Assert.True(GridCsvExporter.SaveGridAsCsv(AppState.Instance.MainGrid));

            Ui.Start(Ui.Click("Yes"));
            EasyGridWithFilter.EasyGridWithFilter grid = AppState.Instance.MainGrid;
            Assert.Equal(new[] { "Name", "Note" }, new[] { grid.GetColumnName(0), grid.GetColumnName(1) });
            // The two saved rows plus the grid's new row.
            Assert.Equal(3, grid.RowCount);
            Assert.Equal("a;b \"c\"", grid.GetCellValue(0, 1));
            Assert.Equal("Bob", grid.GetCellValue(1, 0));
            Assert.False(File.Exists(file));

            Assert.True(GridCsvExporter.SaveGridAsCsv(grid));
            // Answering No discards the saved table: the grid starts without columns and the file
            // is gone.
            Ui.Start(Ui.Click("No"));
            Assert.Equal(0, AppState.Instance.MainGrid.ColumnCount);
            Assert.False(File.Exists(file));
        });
    }

    [Fact]
    public void EmptyTableIsSavedAsItsColumns()
    {
        string file = Path.GetTempFileName();
        Csv csv = new Csv(new List<string> { "A", "B" }, ";");
        Assert.True(csv.Save(file));
        Csv read = Csv.Load(file, ";");
        Assert.Equal(new[] { "A", "B" }, read.Columns);
        Assert.Empty(read.Rows);
        // A path under a file can't be created, and Save reports this with false instead of
        // throwing.
        Assert.False(csv.Save(Path.Combine(file, "in a file")));
    }
}
