/*
 * UI tests that start the main form in a fresh user folder and drive it through the menu, the
 * table-size dialog, the filter box and the context menu. They then check the main grid, the
 * filtered grid and the saved settings. Each UI test calls Ui.NewUserFolder before Ui.Start, so
 * Settings.xml is written to and read from that folder. Closing the form and starting it again is
 * how persistence is checked. The other tests call DelimiterSettings, ByteScrambler and the Xml
 * settings reader directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Easy.IO;
using FormsAndControls;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Builds the callback handed to Ui.Answer with the "Table size..." menu action: it sets the
    /// dialog's row and column inputs by control name and clicks the named button, so the same
    /// helper covers both OK and Cancel.
    /// </summary>
    static Action<Form> Size(int rows, int columns, string button)
    {
        return dialog =>
        {
            Ui.Find<NumericUpDown>(dialog, "numberOfRowsInput").Value = rows;
            Ui.Find<NumericUpDown>(dialog, "numberOfColumnsInput").Value = columns;
            Ui.Button(dialog, button).PerformClick();
        };
    }

    [Fact]
    public void MainWindowOpensAndCloses()
    {
        Ui.Run(() =>
        {
            string folder = Ui.NewUserFolder();
            MainForm main = Ui.Start();
            Assert.Same(main, AppState.GetFormBase());
            Assert.Same(main, AppState.Instance.MainGrid.FindForm());
            Assert.Same(main, AppState.Instance.FilterGrid.FindForm());
            // The main menu strip is expected to hold exactly three top-level items.
            Assert.Equal(3, main.MainMenuStrip.Items.Count);
            Assert.NotEmpty(StringConstants.ReportSubject);
            main.Close();
            // Closing the main form is what writes Settings.xml into the user folder made for this
            // test.
            Assert.True(File.Exists(Path.Combine(folder, "Settings.xml")));
        });
    }

    [Fact]
    public void TableSizeKeepsTheValuesOfTheCellsThatRemain()
    {
        Ui.Run(() =>
        {
            Ui.NewUserFolder();
            MainForm main = Ui.Start();
            EasyGridWithFilter.EasyGridWithFilter grid = AppState.Instance.MainGrid;
            // The grid counts one more row than the dialog asks for, so 3 rows give a RowCount of
            // 4; the new columns are named Column1 to Column4.
            Ui.Answer(() => Ui.Menu(main, "Table size..."), Size(3, 4, "OK"));
            Assert.Equal(4, grid.RowCount);
            Assert.Equal(new[] { "Column1", "Column2", "Column3", "Column4" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            for (int row = 0; row < 3; row++)
                for (int column = 0; column < 4; column++)
                    grid.Rows[row].Cells[column].Value = row + "," + column;

            // Puts the current cell on the trailing new row, to check that resizing leaves it
            // there.
            grid.CurrentCell = grid.Rows[3].Cells[0];
            Ui.Answer(() => Ui.Menu(main, "Table size..."), Size(3, 5, "OK"));
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(5, r.Cells.Count));
            Assert.True(grid.CurrentRow.IsNewRow);
            EasyDataGridView filtered = AppState.Instance.FilterGrid;
            // The filtered grid mirrors the main grid, with 3 data rows plus the trailing row, and
            // it picks up the fifth column and the old cell values.
            Assert.Equal(4, filtered.RowCount);
            Assert.Equal("2,3", filtered.GetCellValue(2, 3));
            Assert.Equal("Column5", filtered.Columns[4].HeaderText);

            // Shrinking to 2 by 2 drops row 2 and columns 2 to 4 but keeps the surviving values,
            // so cell 1,1 still reads "1,1".
            Ui.Answer(() => Ui.Menu(main, "Table size..."), Size(2, 2, "OK"));
            Assert.Equal(3, grid.RowCount);
            Assert.Equal(2, grid.ColumnCount);
            Assert.Equal("1,1", grid.GetCellValue(1, 1));

            // Cancel discards the typed 5 by 5 and leaves the grid at 2 columns and a RowCount of
            // 3.
            Ui.Answer(() => Ui.Menu(main, "Table size..."), Size(5, 5, "Cancel"));
            Assert.Equal(3, grid.RowCount);
            Assert.Equal(2, grid.ColumnCount);

            grid.RowCount = 151;   // more rows than the dialog's fields started with
            Ui.Answer(() => Ui.Menu(main, "Table size..."), Size(120, 2, "OK"));
            // Even after the grid has grown past the dialog's starting values, the dialog's 120 is
            // honoured: 120 data rows plus the trailing row give 121.
            Assert.Equal(121, grid.RowCount);
        });
    }

    [Fact]
    public void FilterKeepsTheRowsThatHoldTheText()
    {
        Ui.Run(() =>
        {
            Ui.NewUserFolder();
            MainForm main = Ui.Start();
            // Loads a header of Name and City with three data rows.
            Ui.Table(new[] { "Name", "City" }, new[] { "Anna", "Paris" }, new[] { "Bob", "Berlin" }, new[] { "Carl", "Paris" });
            TextBox filter = Ui.All<TextBox>(main).Single();
            // Matching ignores case, since "paris" keeps Anna and Carl; that is 2 rows plus the
            // trailing row, or 3, with Carl at index 1.
            filter.Text = "paris";
            EasyDataGridView filtered = AppState.Instance.FilterGrid;
            Assert.Equal(3, filtered.RowCount);
            Assert.Equal("Carl", filtered.GetCellValue(1, 0));
            AppState.Instance.MainGrid.Rows[1].Cells[1].Value = "Paris";
            // Editing a main-grid cell refilters at once: Bob now matches too, giving 4.
            Assert.Equal(4, filtered.RowCount);
            filter.Text = "";
            // An empty filter shows all three data rows plus the trailing row.
            Assert.Equal(4, filtered.RowCount);

            EasyGridWithFilter.EasyGridWithFilter grid = AppState.Instance.MainGrid;
            // Typing into the new row through the editing control commits a fourth data row, which
            // then appears in the filtered grid at index 3.
            grid.CurrentCell = grid.Rows[3].Cells[0];
            grid.BeginEdit(false);
            grid.EditingControl.Text = "Ida";
            grid.EndEdit();
            Assert.Equal(5, filtered.RowCount);
            Assert.Equal("Ida", filtered.GetCellValue(3, 0));
            // The filtered grid's column names come from the header row, not from the generated
            // Column names.
            Assert.Equal(new[] { "Name", "City" }, new[] { filtered.GetColumnName(0), filtered.GetColumnName(1) });
        });
    }

    [Fact]
    public void SettingsSurviveARestart()
    {
        Ui.Run(() =>
        {
            Ui.NewUserFolder();
            MainForm main = Ui.Start();
            Ui.Table(new[] { "A", "B" }, new[] { "1", "2" }, new[] { "3", "4" });
            EasyGridWithFilter.EasyGridWithFilter grid = AppState.Instance.MainGrid;
            grid.SetHeaderColumnWidth(90);
            grid.Columns[0].Width = 150;
            grid.Columns[1].Width = 60;
            ((ToolStripMenuItem)AppState.ContextualMenu.Items[0]).PerformClick();
            Assert.NotEqual(Color.Empty, grid.AlternatingRowsDefaultCellStyle.BackColor);
            main.Close();

            main = Ui.Start();
            grid = AppState.Instance.MainGrid;
            // The header width, the alternating colour flag and the back colour are all read back
            // from the saved settings.
            Assert.Equal(90, grid.GetHeaderColumnWidth());
            Assert.True(AppState.ContextualMenu.AlternateLangRowVisible);
            Assert.NotEqual(Color.Empty, grid.AlternatingRowsDefaultCellStyle.BackColor);
            // A resize must keep the saved column widths of 150 and 60 rather than reset them.
            Ui.Answer(() => Ui.Menu(main, "Table size..."), Size(1, 2, "OK"));
            Assert.Equal(150, grid.Columns[0].Width);
            Assert.Equal(60, grid.Columns[1].Width);
            ((ToolStripMenuItem)AppState.ContextualMenu.Items[0]).PerformClick();
            // A second click turns alternating colours off again, which clears the back colour to
            // Color.Empty.
            Assert.Equal(Color.Empty, grid.AlternatingRowsDefaultCellStyle.BackColor);
        });
    }

    [Fact]
    public void DelimiterSettingsAreReadBackAfterARestart()
    {
        // Saves real settings, and these settings are read back by a new Settings instance.
        DelimiterSettings.SetDelimiter("|");
        DelimiterSettings.SetDelimiterMode(DelimiterMode.Detect);
        DelimiterSettings.SaveSettings();
        EasyTables.Properties.Settings restarted = new EasyTables.Properties.Settings();
        Assert.Equal("|", restarted.Delimiter);
        Assert.Equal(DelimiterMode.Detect, (DelimiterMode)restarted.DelimiterMode);
        // Sets the delimiter back to ";" and the mode back to Fixed, then saves, so later runs see
        // those values.
        DelimiterSettings.SetDelimiter(";");
        DelimiterSettings.SetDelimiterMode(DelimiterMode.Fixed);
        DelimiterSettings.SaveSettings();
    }

    [Fact]
    public void ByteScramblerDecodesABuffer()
    {
        // decodingByte = (1 + 11) ^ (2 + 7) = 5; seed = 1 | 3 << 8 + 5 << 3 = 809;
        // 809 * 214013 + 2531011 = 175667528, >> 16 = 2680, low byte 120; 0 ^ 2 ^ (5 + 3) ^ 120 = 114.
        Assert.Equal(new byte[] { 114 }, ByteScrambler.ApplyKeyStreamXor(new byte[] { 1, 2, 3 }, new byte[] { 0 }));
    }

    [Fact]
    public void MissingSettingsFileOrKeyGivesTheDefaults()
    {
        Ui.Run(() =>
        {
            string folder = Ui.NewUserFolder();
            Directory.CreateDirectory(folder);
            // The stored value "yes" is not taken as on, and the file has no header-width key, so
            // the defaults below apply.
            File.WriteAllText(Path.Combine(folder, "Settings.xml"), "<Settings><Section name=\"View\"><Key name=\"AlternateRowColor\">yes</Key></Section></Settings>");
            Ui.Start();
            // With no stored header width, it falls back to 70.
            Assert.Equal(70, AppState.Instance.MainGrid.GetHeaderColumnWidth());
            Assert.False(AppState.ContextualMenu.AlternateLangRowVisible);

            Xml xml = new Xml(Path.Combine(folder, "missing.xml"));
            string value = "unchanged";
            // A file that does not exist makes GetValue return false and leaves the ref value
            // unchanged.
            Assert.False(xml.GetValue("View", "AlternateRowColor", ref value));
            Assert.Equal("unchanged", value);
            xml.SetValue("View", "AlternateRowColor", "True");
            Assert.False(xml.GetValue("View", "Other", ref value));
            // After SetValue, the key reads back as "True", while a different key in the same
            // section still returns false.
            Assert.True(xml.GetValue("View", "AlternateRowColor", ref value));
            Assert.Equal("True", value);
            // An unknown column name gives -1.
            Assert.Equal(-1, AppState.Instance.MainGrid.GetColumnIndex("Nothing"));
        });
    }
}
