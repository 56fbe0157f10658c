#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EasyTables.Properties;
using Easy.IO;

#endregion

/// <summary>
/// The main window: the main grid, the filter and, below, the filtered rows.
/// </summary>
public sealed class MainForm : Form
{
    #region PRIVATE FIELD DATA MEMEBERS

    private EasyGridWithFilter.EasyGridWithFilter propGrid = new EasyGridWithFilter.EasyGridWithFilter();
    private ColumnWidthSettings propColumnWidthSettings = new ColumnWidthSettings();
    private Xml propSettings;
    private TextBox textFilter = new TextBox();

    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public MainForm()
    {
        // AppState keeps this grid as the main grid and this form as its base from here on.
        AppState.Instance.MainGrid = propGrid;
        AppState.SetFormBase(this);

        MenuStrip menu = new MenuStrip();
        menu.Items.Add("Table size...", null, new EventHandler(TableSize_Click));
        menu.Items.Add("Column formula...", null, new EventHandler(ColumnFormula_Click));
        menu.Items.Add("Form letters...", null, new EventHandler(FormLetters_Click));

        Label labelFilter = new Label();
        labelFilter.Text = "Filter:";
        labelFilter.AutoSize = true;
        labelFilter.Location = new Point(6, 7);
        textFilter.SetBounds(60, 4, 240, 22);
        textFilter.TextChanged += new EventHandler(textFilter_TextChanged);
        Panel panelFilter = new Panel();
        panelFilter.Dock = DockStyle.Top;
        panelFilter.Height = 30;
        panelFilter.Controls.Add(labelFilter);
        panelFilter.Controls.Add(textFilter);

        SplitContainer split = new SplitContainer();
        split.Dock = DockStyle.Fill;
        split.Orientation = Orientation.Horizontal;
        propGrid.Dock = DockStyle.Fill;
        propGrid.ContextMenuStrip = AppState.ContextualMenu;
        AppState.Instance.FilterGrid.Dock = DockStyle.Fill;
        split.Panel1.Controls.Add(propGrid);
        split.Panel2.Controls.Add(AppState.Instance.FilterGrid);

        // Docking handles the last added control first. The menu takes the top, the filter panel
        // goes below it, and the split fills what is left. Adding the split last would let it fill
        // the whole form behind the other two.
        Controls.Add(split);
        Controls.Add(panelFilter);
        Controls.Add(menu);
        MainMenuStrip = menu;
        ClientSize = new Size(800, 600);
        // This is set after ClientSize, once the docked split has the form's height, and 380
        // pixels of it go to the main grid.
        split.SplitterDistance = 380;
        Text = "EasyTables";
        Load += new EventHandler(MainForm_Load);
        FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
    }

    #region Methods

    /// <summary>
    /// Loads a CSV file into the main grid, in place of what was there.
    /// </summary>
    /// <param name="file">The CSV file; its first line holds the column names</param>
    /// <param name="append">No behaviour: the one caller passes false</param>
    /// <param name="silent">No behaviour: the one caller passes false</param>
    public void LoadCsv(string file, bool append, bool silent)
    {
        Csv csv = Csv.Load(file, Settings.Default.Delimiter);
        propGrid.Rows.Clear();
        propGrid.Columns.Clear();
        foreach (string name in csv.Columns)
        {
            propGrid.Columns.Add(name, name);
        }
        foreach (List<string> row in csv.Rows)
        {
            // Each row is cut to the number of columns. With 3 column names, a line of 5 fields
            // keeps its first 3, and a shorter line fills only its first cells.
            propGrid.Rows.Add(row.GetRange(0, Math.Min(row.Count, propGrid.ColumnCount)).ToArray());
        }
        // Columns.Clear dropped the old widths, so the loaded widths are set again.
        SetColumnWidths();
    }

    /// <summary>
    /// Gives the columns the widths that were loaded.
    /// </summary>
    private void SetColumnWidths()
    {
        List<int> widths = propColumnWidthSettings.GetColumnWidths();
        // This stops at the shorter list: spare widths are ignored and spare columns keep their
        // default width.
        for (int column = 0; column < propGrid.ColumnCount && column < widths.Count; column++)
        {
            propGrid.Columns[column].Width = widths[column];
        }
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        // propSettings is first set here, and FormClosing writes the widths back into it.
        propSettings = new Xml(global::Container.GetSettingsFilePath());
        propColumnWidthSettings.LoadSettings(propSettings);
        GridCsvExporter.ConfirmOpenCsv(this);
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        propColumnWidthSettings.SaveSettings(propGrid, ref propSettings);
        propSettings.Save();
    }

    private void textFilter_TextChanged(object sender, EventArgs e)
    {
        propGrid.SetFilter(textFilter.Text);
    }

    /// <summary>
    /// Shows a dialog over the main grid, its edit ended first, so that the dialog reads what was typed.
    /// When an error in it has ended the program (Program.Application_ThreadException),
    /// the process ends too: under Mono the dialog's message loop took the request to end.
    /// </summary>
    private DialogResult RunDialog(Form dialog)
    {
        propGrid.EndEdit();
        DialogResult result = dialog.ShowDialog(this);
        if (IsDisposed)
        {
            Environment.Exit(0);
        }
        return result;
    }

    /// <summary>
    /// Gives the main grid the number of rows and columns of the table size dialog.
    /// </summary>
    private void TableSize_Click(object sender, EventArgs e)
    {
        // RowCount counts the new row at the bottom, so it is left out here and added back below.
        // For example, 10 rows including the new row show as 9.
        using (NumericPairDialog dialog = new NumericPairDialog(Math.Max(propGrid.RowCount - 1, 1), Math.Max(propGrid.ColumnCount, 1)))
        {
            if (RunDialog(dialog) != DialogResult.OK)
            {
                return;
            }
            int newRowColumn = -1;
            // The current cell leaves the new row before the resize, because the resize moves that
            // row. Its column is kept so the cell can be put back.
            if (propGrid.CurrentRow != null && propGrid.CurrentRow.IsNewRow)
            {
                newRowColumn = propGrid.CurrentCell.ColumnIndex;
                propGrid.CurrentCell = null;
            }
            propGrid.ColumnCount = dialog.GetSecondValue();
            for (int column = 0; column < propGrid.ColumnCount; column++)
            {
                // Columns added through ColumnCount have no name, and the fourth such column
                // becomes "Column4". Existing names stay as they are.
                if (propGrid.Columns[column].Name == string.Empty)
                {
                    propGrid.Columns[column].Name = "Column" + (column + 1);
                    propGrid.Columns[column].HeaderText = propGrid.Columns[column].Name;
                }
            }
            propGrid.RowCount = dialog.GetFirstValue() + 1;
            if (newRowColumn >= 0)
            {
                // Math.Min keeps the column in range when columns were taken away, so index 5 with
                // 3 columns left goes to index 2.
                propGrid.CurrentCell = propGrid.Rows[propGrid.NewRowIndex].Cells[Math.Min(newRowColumn, propGrid.ColumnCount - 1)];
            }
            SetColumnWidths();
            // The filtered rows are rebuilt to match the new size.
            propGrid.Filter();
        }
    }

    private void ColumnFormula_Click(object sender, EventArgs e)
    {
        using (ColumnFormulaDialog dialog = new ColumnFormulaDialog())
        {
            dialog.BindGrid(propGrid);
            RunDialog(dialog);
        }
    }

    private void FormLetters_Click(object sender, EventArgs e)
    {
        using (RtfReportForm form = new RtfReportForm())
        {
            RunDialog(form);
        }
    }

    #endregion
}
