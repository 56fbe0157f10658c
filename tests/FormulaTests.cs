/*
 * Exercises the column-formula dialog, opened from the main menu, on a table of Price, Qty and an
 * empty Total column. StartWithTable makes the first Total cell current, because the dialog works
 * on the column of the current cell. Totals reads the Total column back from the grid. Formula
 * reaches the dialog's text box. Dialogs are answered through Ui.Answer in the order they open.
 * The last test calls the connector's column-name parser directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class FormulaTests
{
    static MainForm StartWithTable()
    {
        Ui.NewUserFolder();
        MainForm main = Ui.Start();
        Ui.Table(new[] { "Price", "Qty", "Total" }, new[] { "2", "3", "" }, new[] { "1.5", "4", "" }, new[] { "10", "0", "" });
        EasyGridWithFilter.EasyGridWithFilter grid = AppState.Instance.MainGrid;
        // The current cell picks the target column, which the dialog then shows as "Column:
        // Total".
        grid.CurrentCell = grid.Rows[0].Cells[2];
        return main;
    }

    static string[] Totals()
    {
        EasyGridWithFilter.EasyGridWithFilter grid = AppState.Instance.MainGrid;
        // The grid's last row is left out. With the three rows added here, indexes 0 to 2 of
        // column 2 are read.
        return Enumerable.Range(0, grid.RowCount - 1).Select(row => grid.GetCellValue(row, 2)).ToArray();
    }

    static TextBox Formula(Form dialog)
    {
        // The formula text box, which both the list clicks and the tests write to.
        return Ui.Find<TextBox>(dialog, "formattedText");
    }

    [Fact]
    public void FormulaBuiltFromTheListsFillsTheColumn()
    {
        Ui.Run(() =>
        {
            MainForm main = StartWithTable();
            // Opening the dialog while a cell is in edit mode checks that the formula is still
            // applied then.
            Assert.True(AppState.Instance.MainGrid.BeginEdit(true));
            Ui.Answer(() => Ui.Menu(main, "Column formula..."), dialog =>
            {
                Assert.Equal("Column: Total", Ui.Find<Label>(dialog, "label_columnNameText").Text);
                // Each list pick appends to the formula text: "[Price]", then operator index 2
                // gives " * ", then "[Qty]".
                Ui.Find<ListBox>(dialog, "listbox_columnNames").SelectedItem = "Price";
                Ui.Find<ListBox>(dialog, "formulaOperators").SelectedIndex = 2;
                Ui.Find<ListBox>(dialog, "listbox_columnNames").SelectedItem = "Qty";
                Assert.Equal("[Price] * [Qty]", Formula(dialog).Text);
                Ui.Button(dialog, "buttonOk").PerformClick();
            });
            AppState.Instance.MainGrid.CurrentCell = AppState.Instance.MainGrid.Rows[1].Cells[2];
            // Each row gets Price times Qty: 2 x 3 = 6, 1.5 x 4 = 6, 10 x 0 = 0.
            Assert.Equal(new[] { "6", "6", "0" }, Totals());
            Ui.Answer(() => Ui.Menu(main, "Column formula..."), dialog =>
            {
                // On reopening, the dialog shows the formula stored for the column.
                Assert.Equal("[Price] * [Qty]", Formula(dialog).Text);
                Ui.Button(dialog, "buttonCancel").PerformClick();
            });
        });
    }

    [Fact]
    public void FormulaThatNamesAnUnknownColumnIsRefused()
    {
        Ui.Run(() =>
        {
            MainForm main = StartWithTable();
            // The answers run in order: OK with an unknown column, the message naming 'Amount',
            // then the same dialog again with the text kept, which is cancelled.
            Ui.Answer(() => Ui.Menu(main, "Column formula..."),
                      dialog => { Formula(dialog).Text = "[Price] * [Amount]"; Ui.Button(dialog, "buttonOk").PerformClick(); },
                      Ui.Says("'Amount'", "OK"),
                      dialog => { Assert.Equal("[Price] * [Amount]", Formula(dialog).Text); Ui.Button(dialog, "buttonCancel").PerformClick(); });
            Assert.Equal(new[] { "", "", "" }, Totals());
            // A refused formula stores no text for the column and fills no cell.
            Assert.Equal(string.Empty, AppState.GetSqlTable().GetColumnText("Total"));
        });
    }

    [Fact]
    public void NoCellSelectedIsSaid()
    {
        Ui.Run(() =>
        {
            MainForm main = StartWithTable();
            AppState.Instance.MainGrid.ClearSelection();
            // With no selection, only a message appears and no dialog opens.
            Ui.Answer(() => Ui.Menu(main, "Column formula..."), Ui.Says("No cell is selected", "OK"));
        });
    }

    /// <summary>
    /// Stands in for pressing Enter: ProcessCmdKey is protected, so it is called by reflection with
    /// an empty Message. The method is looked up on FormStandard, so the dialog must be a
    /// FormStandard or derive from one for Invoke to accept it.
    /// </summary>
    static void PressEnter(Form dialog)
    {
        object[] key = { new Message(), Keys.Enter };
        typeof(FormsAndControls.FormStandard).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, key);
    }

    [Fact]
    public void EnterActsAsOkAndCancelChangesNothing()
    {
        Ui.Run(() =>
        {
            MainForm main = StartWithTable();
            Ui.Answer(() => Ui.Menu(main, "Column formula..."), dialog =>
            {
                Formula(dialog).Text = "[Price] + [Qty]";
                PressEnter(dialog);
            });
            // Price plus Qty for each row: 2 + 3 = 5, 1.5 + 4 = 5.5, 10 + 0 = 10.
            Assert.Equal(new[] { "5", "5.5", "10" }, Totals());
            Ui.Answer(() => Ui.Menu(main, "Column formula..."), dialog =>
            {
                Formula(dialog).Text = "[Price] - [Qty]";
                Ui.Button(dialog, "buttonCancel").PerformClick();
            });
            Assert.Equal(new[] { "5", "5.5", "10" }, Totals());
            // After Cancel, both the cells and the stored formula still hold the Enter-confirmed
            // "[Price] + [Qty]".
            Assert.Equal("[Price] + [Qty]", AppState.GetSqlTable().GetColumnText("Total"));

            // An error of a formula confirmed with Enter goes to Application.ThreadException, as one of a click does.
            Exception error = null;
            ThreadExceptionEventHandler handler = (sender, e) => error = e.Exception;
            // The handler is removed in finally, so later tests in the same process don't keep
            // writing to this local.
            Application.ThreadException += handler;
            try
            {
                Ui.Answer(() => Ui.Menu(main, "Column formula..."), dialog =>
                {
                    Formula(dialog).Text = "[Price] * * [Qty]";
                    PressEnter(dialog);
                    // The check runs right after PressEnter, so the handler must already have run
                    // before ProcessCmdKey returned.
                    Assert.Contains("syntax error", error.Message);
                    Ui.Button(dialog, "buttonCancel").PerformClick();
                });
            }
            finally
            {
                Application.ThreadException -= handler;
            }
        });
    }

    [Fact]
    public void ConnectorReadsTheColumnNamesOfAFormula()
    {
        List<string> names;
        // Names come in order of appearance, spaces inside the brackets are kept, and numbers are
        // ignored. Text without brackets gives an empty list, not null.
        new Easy.IO.ConnectorSQ3().getColumnNamesFromText("[Unit price] * [Qty] + 2", out names);
        Assert.Equal(new[] { "Unit price", "Qty" }, names);
        new Easy.IO.ConnectorSQ3().getColumnNamesFromText("2 * 3", out names);
        Assert.Empty(names);
    }
}
