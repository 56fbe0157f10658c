/*
 * Edits the text stored for the column selected in a bound grid, letting the user type a formula
 * or pick column names and operators from two list boxes. BindGrid must be called before the form
 * is shown, because the Load handler reads the grid's selected cell to fix the column, loads that
 * column's current text from AppState's SQL table and fills both lists. Each pick is spliced into
 * the text box at the caret or over the selection. On OK, or Enter through the handler BindGrid
 * attaches, every column name found in the text must be a grid column; only changed text is
 * written back, closing with OK, otherwise Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ColumnFormulaDialog : FormsAndControls.FormStandard
{
    #region Local variables

    /// <summary>The grid holding the table columns.</summary>
    FormsAndControls.EasyDataGridView dataGridView_tables;

    /// <summary>The name of the select column.</summary>
    string columnNameSelected = string.Empty;

    /// <summary>The original text of the column.</summary>
    string columnTextOriginal = string.Empty;

    #endregion

    #region Construction and destruction

    /// <summary>Initialize the form.</summary>
    public ColumnFormulaDialog()
    {
        InitializeComponent();
    }

    #endregion

    #region Public accessors

    /// <summary>Fetch the column name.</summary>
    public string GetSelectedColumn()
    {
        return columnNameSelected;
    }

    /// <summary>Assign the column name.</summary>
    public void SetSelectedColumn(string value)
    {
        columnNameSelected = value;
    }

    #endregion

    #region Public methods

    public void BindGrid(FormsAndControls.EasyDataGridView dataGridViewTables)
    {
        dataGridView_tables = dataGridViewTables;
        // Pressing Enter runs the same validate-and-save path as the OK button.
        OnEnterPressed += new EnterPressed(columnEditForm_databaseEditClicked);
    }

    #endregion

    #region Eventhandlers

    /// <summary>Triggered from the 'enter pressed' event; acts as if the ok button was clicked.</summary>
    void columnEditForm_databaseEditClicked()
    {
        // Null sender and arguments are fine here because buttonOk_Click reads neither.
        buttonOk_Click(null, null);
    }

    /// <summary>Triggered when the form is loaded.</summary>
    void columnEditForm_Load(object sender, EventArgs e)
    {
      // With no selected cell there is no column to edit, so the dialog shows a message and closes
      // with Cancel before either list is filled.
      if (dataGridView_tables.SelectedCells.Count == 0)
      {
        MessageBox.Show(this, ResourceStrings.Get(-121384943));
        Close(DialogResult.Cancel);
        return;
      }
        // Only the first selected cell counts, and its column replaces any name given earlier
        // through SetSelectedColumn.
        columnNameSelected = dataGridView_tables.GetColumnName(dataGridView_tables.SelectedCells[0].ColumnIndex);
        // The loaded text is kept so buttonOk_Click can tell whether the user changed anything.
        columnTextOriginal = AppState.GetSqlTable().GetColumnText(columnNameSelected);
        formattedText.Text = columnTextOriginal;

        label_columnNameText.Text = string.Format(ResourceStrings.Get(-121384757), columnNameSelected);
        label_insertColumn.Text = string.Format(ResourceStrings.Get(-121384832), columnNameSelected);

        addColumnNamesToGrid();
        addOperatorsToGrid();
    }

    /// <summary>Add all possible mathematical operators to the list box.</summary>
    void addOperatorsToGrid()
    {
        // The order of these five items must match the case indices in
        // formulaOperators_SelectedIndexChanged, which map each list position to the text actually
        // inserted.
        formulaOperators.Items.Add(ResourceStrings.Get(-121384812));
        formulaOperators.Items.Add(ResourceStrings.Get(-121384598));
        formulaOperators.Items.Add(ResourceStrings.Get(-121384584));
        formulaOperators.Items.Add(ResourceStrings.Get(-121384631));
        formulaOperators.Items.Add(ResourceStrings.Get(-121384614));
    }

    /// <summary>Add all the database column names to the list box.</summary>
    void addColumnNamesToGrid()
    {
        List<string> columnNames;
        // The same grid list is used later by isItAllowedToSetValue, so every name offered here
        // passes validation.
        dataGridView_tables.GetColumnNames(out columnNames);
        foreach (string name in columnNames)
            listbox_columnNames.Items.Add(name);
    }

    #region Listbox eventhandlers

    /// <summary>Triggered when the column names listbox is changed.</summary>
    void listbox_columnNames_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The event fires only when the index changes, so picking the name that is already
        // selected inserts nothing; the name is wrapped by a format resource string first.
        string insertValue = String.Format(ResourceStrings.Get(-121382332), listbox_columnNames.SelectedItem);
        insertControlValue(insertValue);
    }

    /// <summary>Triggered when the formula operators listbox is changed.</summary>
    void formulaOperators_SelectedIndexChanged(object sender, EventArgs e)
    {
        // An index of -1, meaning no selection, matches no case and inserts nothing.
        switch (formulaOperators.SelectedIndex)
        {
            case 0:
                insertControlValue(ResourceStrings.Get(-121384662));
                break;
            case 1:
                insertControlValue(ResourceStrings.Get(-121384670));
                break;
            case 2:
                insertControlValue(ResourceStrings.Get(-121382368));
                break;
            case 3:
                insertControlValue(ResourceStrings.Get(-121384646));
                break;
            case 4:
                insertControlValue(ResourceStrings.Get(-121384654));
                break;
        }
    }

    #endregion

    /// <summary>Insert the content in the control.</summary>
    void insertControlValue(string value)
    {
        // There are three cases: an empty box takes the value whole, a selection is replaced by
        // it, and otherwise a separator resource string plus the value goes in at the caret.
        if (formattedText.Text == string.Empty)
        {
            formattedText.Text = value;
            formattedText.Select(formattedText.Text.Length, 0);
        }
        else if (formattedText.SelectedText.Length > 0)
        {
            // Replacing the selection leaves the caret right after the new text, so no Select call
            // follows.
            formattedText.SelectedText = value;
        }
        else
        {
            formattedText.SelectedText = ResourceStrings.Get(-121384699) + value;
            // The caret jumps to the end of the whole text, not just past the insertion, so after
            // inserting at the start of existing text the next pick goes after the old text.
            formattedText.Select(formattedText.Text.Length, 0);
        }
        // Focus returns to the text box so typing can continue after clicking a list.
        formattedText.Focus();
    }

    /// <summary>Triggered when the ok button is clicked.</summary>
    void buttonOk_Click(object sender, EventArgs e)
    {
        // Check if the updated content is allowed to be set.
        if (!isItAllowedToSetValue())
            return;
        // Unchanged text writes nothing and closes with Cancel, so a caller can take OK to mean
        // the text was saved.
        DialogResult dialogResult = DialogResult.OK;
        if (formattedText.Text != columnTextOriginal)
            AppState.GetSqlTable().SetColumnText(columnNameSelected, formattedText.Text);
        else
            dialogResult = DialogResult.Cancel;
        Close(dialogResult);
    }

    /// <summary>Check if the updated text contains unknown column names.</summary>
    bool isItAllowedToSetValue()
    {
        List<string> columnNamesInFormattedText;
        // The table's connector extracts the column names referenced in the text; each must be one
        // of the grid's columns.
        AppState.GetSqlTable().GetConnectorSQ3().getColumnNamesFromText(formattedText.Text, out columnNamesInFormattedText);
        List<string> knownColumnNames;
        dataGridView_tables.GetColumnNames(out knownColumnNames);
        foreach (string currentColumn  in columnNamesInFormattedText)
        {
            // IndexOf uses exact, case-sensitive equality; the first unknown name is reported and
            // blocks the save, while text with no names passes.
            if (knownColumnNames.IndexOf(currentColumn) == -1)
            {
                MessageBox.Show(this, String.Format(ResourceStrings.Get(-121384675), currentColumn ));
                return false;
            }
        }
        return true;
    }

    /// <summary>Triggered then the cancel button is clicked.</summary>
    void buttonCancel_Click(object sender, EventArgs e)
    {
        Close(DialogResult.Cancel);
    }

    #endregion

    #region Designer

    IContainer components;
    Label label_columnNameText;
    Label label_insertColumn;
    TextBox formattedText;
    ListBox listbox_columnNames;
    ListBox formulaOperators;
    Button buttonCancel;
    Button buttonOk;

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>Create and lay out the controls of the form.</summary>
    void InitializeComponent()
    {
        label_columnNameText = new Label();
        label_insertColumn = new Label();
        formattedText = new TextBox();
        listbox_columnNames = new ListBox();
        formulaOperators = new ListBox();
        buttonCancel = new Button();
        buttonOk = new Button();
        SuspendLayout();
        // label_columnNameText
        label_columnNameText.AutoSize = true;
        label_columnNameText.Location = new Point(13, 9);
        label_columnNameText.Margin = new Padding(4, 0, 4, 0);
        label_columnNameText.Name = ResourceStrings.Get(-121384452);
        label_columnNameText.Size = new Size(45, 16);
        label_columnNameText.TabIndex = 0;
        label_columnNameText.Text = ResourceStrings.Get(-121383911);
        // label_insertColumn
        label_insertColumn.AutoSize = true;
        label_insertColumn.Location = new Point(13, 52);
        label_insertColumn.Margin = new Padding(4, 0, 4, 0);
        label_insertColumn.Name = ResourceStrings.Get(-121384457);
        label_insertColumn.Size = new Size(45, 16);
        label_insertColumn.TabIndex = 1;
        label_insertColumn.Text = ResourceStrings.Get(-121383911);
        // formattedText
        formattedText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        formattedText.Location = new Point(16, 71);
        formattedText.Name = ResourceStrings.Get(-121384508);
        formattedText.Size = new Size(361, 22);
        formattedText.TabIndex = 2;
        // listbox_columnNames
        listbox_columnNames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        listbox_columnNames.FormattingEnabled = true;
        listbox_columnNames.ItemHeight = 16;
        listbox_columnNames.Location = new Point(16, 108);
        listbox_columnNames.Name = ResourceStrings.Get(-121384492);
        listbox_columnNames.Size = new Size(235, 180);
        listbox_columnNames.TabIndex = 3;
        listbox_columnNames.SelectedIndexChanged += new EventHandler(listbox_columnNames_SelectedIndexChanged);
        // formulaOperators
        formulaOperators.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        formulaOperators.FormattingEnabled = true;
        formulaOperators.ItemHeight = 16;
        formulaOperators.Location = new Point(257, 108);
        formulaOperators.Name = ResourceStrings.Get(-121384544);
        formulaOperators.Size = new Size(120, 180);
        formulaOperators.TabIndex = 4;
        formulaOperators.SelectedIndexChanged += new EventHandler(formulaOperators_SelectedIndexChanged);
        // buttonCancel
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonCancel.Location = new Point(302, 292);
        buttonCancel.Name = ResourceStrings.Get(-121383653);
        buttonCancel.Size = new Size(75, 28);
        buttonCancel.TabIndex = 6;
        buttonCancel.Text = ResourceStrings.Get(-121383448);
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += new EventHandler(buttonCancel_Click);
        // buttonOk
        buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOk.Location = new Point(221, 292);
        buttonOk.Name = ResourceStrings.Get(-121383563);
        buttonOk.Size = new Size(75, 28);
        buttonOk.TabIndex = 5;
        buttonOk.Text = ResourceStrings.Get(-121383602);
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += new EventHandler(buttonOk_Click);
        // form
        AutoScaleDimensions = new SizeF(8F, 16F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(389, 332);
        Controls.Add(buttonOk);
        Controls.Add(buttonCancel);
        Controls.Add(formulaOperators);
        Controls.Add(listbox_columnNames);
        Controls.Add(formattedText);
        Controls.Add(label_insertColumn);
        Controls.Add(label_columnNameText);
        FormBorderStyle = FormBorderStyle.None;
        Margin = new Padding(5);
        Name = ResourceStrings.Get(-121384564);
        Text = ResourceStrings.Get(-121384564);
        Load += new EventHandler(columnEditForm_Load);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
