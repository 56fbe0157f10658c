/*
 * Asks for a row count and a column count, starting from the values given to the constructor. The
 * counts are held until Load, when each spin box's Maximum is raised to fit them and their values
 * are set. After the dialog closes, the caller checks DialogResult to see whether OK or Cancel was
 * pressed and reads the user's choices through GetFirstValue and GetSecondValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class NumericPairDialog: FormsAndControls.FormStandard
{
    #region Local variables

    /// <summary>The number of rows.</summary>
    int numberOfRows;

    /// <summary>The number of columns.</summary>
    int numberOfColumns;

    #endregion

    #region Construction and destruction

    /// <summary>Initialize the form.</summary>
    public NumericPairDialog(int numberOfRows, int numberOfColumns)
    {
        // These values are applied to the spin boxes in the Load handler, after
        // InitializeComponent has created them.
        this.numberOfRows = numberOfRows;
        this.numberOfColumns = numberOfColumns;
        InitializeComponent();
    }

    #endregion

    #region Eventhandlers

    /// <summary>Triggerd when the ok button is clicked.</summary>
    void buttonOk_Click(object sender, EventArgs e)
    {
        // DialogResult is set before Close so ShowDialog returns which button was pressed.
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>Triggered when the cancel button is clicked.</summary>
    void buttonCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>Return the value of the number of rows.</summary>
    public int GetFirstValue()
    {
        // Reads the control rather than the field, so it returns the user's edit; the cast drops
        // any fraction, though the box shows whole numbers by default.
        return (int)numberOfRowsInput.Value;
    }

    /// <summary>Return the value of the number of columns.</summary>
    public int GetSecondValue()
    {
        return (int)numberOfColumnsInput.Value;
    }

    /// <summary>Triggered when the form is loaded.</summary>
    void dropDownChanger_Load(object sender, EventArgs e)
    {
        // Maximum is raised first because NumericUpDown throws when Value is outside its range;
        // for example, 250 rows lifts the default maximum of 100 to 250. Minimum is 1, so both
        // counts must be at least 1.
        numberOfRowsInput.Maximum = Math.Max(numberOfRowsInput.Maximum, numberOfRows);
        numberOfColumnsInput.Maximum = Math.Max(numberOfColumnsInput.Maximum, numberOfColumns);
        numberOfRowsInput.Value = numberOfRows;
        numberOfColumnsInput.Value = numberOfColumns;
    }
    #endregion

    #region Designer

    IContainer components;
    GroupBox groupBoxDimensions;
    Label labelColumns;
    Label labelRows;
    Button buttonCancel;
    Button buttonOk;
    NumericUpDown numberOfRowsInput;
    NumericUpDown numberOfColumnsInput;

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
        groupBoxDimensions = new GroupBox();
        numberOfColumnsInput = new NumericUpDown();
        numberOfRowsInput = new NumericUpDown();
        labelColumns = new Label();
        labelRows = new Label();
        buttonCancel = new Button();
        buttonOk = new Button();
        groupBoxDimensions.SuspendLayout();
        ((ISupportInitialize)numberOfColumnsInput).BeginInit();
        ((ISupportInitialize)numberOfRowsInput).BeginInit();
        SuspendLayout();
        // groupBoxDimensions
        groupBoxDimensions.Controls.Add(numberOfColumnsInput);
        groupBoxDimensions.Controls.Add(numberOfRowsInput);
        groupBoxDimensions.Controls.Add(labelColumns);
        groupBoxDimensions.Controls.Add(labelRows);
        groupBoxDimensions.Location = new Point(16, 8);
        groupBoxDimensions.Margin = new Padding(4);
        groupBoxDimensions.Name = ResourceStrings.Get(-121383800);
        groupBoxDimensions.Padding = new Padding(4);
        groupBoxDimensions.Size = new Size(275, 82);
        groupBoxDimensions.TabIndex = 0;
        groupBoxDimensions.TabStop = false;
        // numberOfColumnsInput
        numberOfColumnsInput.Location = new Point(175, 49);
        numberOfColumnsInput.Margin = new Padding(4);
        numberOfColumnsInput.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numberOfColumnsInput.Name = ResourceStrings.Get(-121384546);
        numberOfColumnsInput.Size = new Size(92, 22);
        numberOfColumnsInput.TabIndex = 4;
        numberOfColumnsInput.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // numberOfRowsInput
        numberOfRowsInput.Location = new Point(175, 17);
        numberOfRowsInput.Margin = new Padding(4);
        numberOfRowsInput.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numberOfRowsInput.Name = ResourceStrings.Get(-121385364);
        numberOfRowsInput.Size = new Size(92, 22);
        numberOfRowsInput.TabIndex = 3;
        numberOfRowsInput.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // labelColumns
        labelColumns.AutoSize = true;
        labelColumns.Location = new Point(8, 52);
        labelColumns.Margin = new Padding(4, 0, 4, 0);
        labelColumns.Name = ResourceStrings.Get(-121383945);
        labelColumns.Size = new Size(104, 16);
        labelColumns.TabIndex = 2;
        labelColumns.Text = ResourceStrings.Get(-121385345);
        // labelRows
        labelRows.AutoSize = true;
        labelRows.Location = new Point(8, 20);
        labelRows.Margin = new Padding(4, 0, 4, 0);
        labelRows.Name = ResourceStrings.Get(-121383911);
        labelRows.Size = new Size(126, 16);
        labelRows.TabIndex = 0;
        labelRows.Text = ResourceStrings.Get(-121385403);
        // buttonCancel
        buttonCancel.Location = new Point(158, 98);
        buttonCancel.Margin = new Padding(4);
        buttonCancel.Name = ResourceStrings.Get(-121383653);
        buttonCancel.Size = new Size(100, 28);
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = ResourceStrings.Get(-121383448);
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += new EventHandler(buttonCancel_Click);
        // buttonOk
        buttonOk.Location = new Point(50, 98);
        buttonOk.Margin = new Padding(4);
        buttonOk.Name = ResourceStrings.Get(-121383563);
        buttonOk.Size = new Size(100, 28);
        buttonOk.TabIndex = 2;
        buttonOk.Text = ResourceStrings.Get(-121383602);
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += new EventHandler(buttonOk_Click);
        // form
        AutoScaleDimensions = new SizeF(8F, 16F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(307, 144);
        Controls.Add(buttonOk);
        Controls.Add(buttonCancel);
        Controls.Add(groupBoxDimensions);
        FormBorderStyle = FormBorderStyle.Fixed3D;
        Margin = new Padding(5);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = ResourceStrings.Get(-121385428);
        ShowInTaskbar = false;
        Text = ResourceStrings.Get(-121385438);
        Load += new EventHandler(dropDownChanger_Load);
        groupBoxDimensions.ResumeLayout(false);
        groupBoxDimensions.PerformLayout();
        ((ISupportInitialize)numberOfColumnsInput).EndInit();
        ((ISupportInitialize)numberOfRowsInput).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
