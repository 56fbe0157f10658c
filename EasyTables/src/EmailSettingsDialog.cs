/*
 * A fixed dialog that edits the SMTP server, port, sender, subject and address column of the
 * e-mails. Its fields are filled from Settings.Default when the form loads. They are written back
 * and saved only when OK is clicked, and Cancel closes the dialog without saving. GetEmailSettings
 * reads the controls, so after Cancel it still returns what was typed.
 */
#region NAMESPACES

using System;
using System.Drawing;
using System.Windows.Forms;

using EasyTables.Properties;
using FormsAndControls;

#endregion

/// <summary>
/// The settings of the form letters' e-mails; shows the values used last.
/// </summary>
public sealed class EmailSettingsDialog : FormStandard
{
    #region PRIVATE FIELD DATA MEMEBERS

    private TextBox textServer = new TextBox();
    private NumericUpDown numericPort = new NumericUpDown();
    private TextBox textFrom = new TextBox();
    private TextBox textSubject = new TextBox();
    private TextBox textAddressColumn = new TextBox();
    private Button buttonOk = new Button();
    private Button buttonCancel = new Button();

    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public EmailSettingsDialog()
    {
        textServer.Name = "textServer";
        numericPort.Name = "numericPort";
        // Minimum stays at its default of 0, so ports 0 to 65535 are accepted; a stored port
        // outside that range makes the Value assignment at load throw.
        numericPort.Maximum = 65535;
        textFrom.Name = "textFrom";
        textSubject.Name = "textSubject";
        textAddressColumn.Name = "textAddressColumn";
        AddRow(0, "SMTP server:", textServer);
        AddRow(1, "Port:", numericPort);
        AddRow(2, "Sender:", textFrom);
        AddRow(3, "Subject:", textSubject);
        AddRow(4, "Address column:", textAddressColumn);
        // OK has no DialogResult of its own: its handler saves first and then closes with OK.
        buttonOk.SetBounds(192, 170, 75, 28);
        buttonOk.Text = ResourceStrings.Get(-121383602);
        buttonOk.Click += new EventHandler(buttonOk_Click);
        buttonCancel.SetBounds(273, 170, 75, 28);
        buttonCancel.Text = ResourceStrings.Get(-121383448);
        buttonCancel.DialogResult = DialogResult.Cancel;
        Controls.Add(buttonOk);
        Controls.Add(buttonCancel);
        // While no handler is subscribed to OnEnterPressed, FormStandard passes Enter on, so the
        // key clicks OK.
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
        ClientSize = new Size(360, 210);
        Text = ResourceStrings.Get(-121386644);
        Load += new EventHandler(EmailSettingsDialog_Load);
    }

    #region Methods

    /// <summary>
    /// Gets the values of the dialog.
    /// </summary>
    public IO.Email.EmailSettings GetEmailSettings()
    {
        return new IO.Email.EmailSettings(textServer.Text, (int)numericPort.Value, textFrom.Text,
                                          textSubject.Text, textAddressColumn.Text);
    }

    /// <summary>
    /// Places a label and its control on a row 30 pixels below the previous one, with the label 3
    /// pixels lower to line up with the box. Row 4 puts its control from 132 to 154, above the
    /// buttons at 170.
    /// </summary>
    private void AddRow(int row, string label, Control control)
    {
        Label labelRow = new Label();
        labelRow.Text = label;
        labelRow.SetBounds(12, 15 + row * 30, 110, 20);
        control.SetBounds(128, 12 + row * 30, 220, 22);
        Controls.Add(labelRow);
        Controls.Add(control);
    }

    private void EmailSettingsDialog_Load(object sender, EventArgs e)
    {
        // Filled at Load, not in the constructor, so the dialog shows the values saved when it
        // loads.
        textServer.Text = Settings.Default.EmailServer;
        numericPort.Value = Settings.Default.EmailPort;
        textFrom.Text = Settings.Default.EmailFrom;
        textSubject.Text = Settings.Default.EmailSubject;
        textAddressColumn.Text = Settings.Default.EmailAddressColumn;
    }

    /// <summary>Keeps the values for the next time.</summary>
    private void buttonOk_Click(object sender, EventArgs e)
    {
        Settings.Default.EmailServer = textServer.Text;
        Settings.Default.EmailPort = (int)numericPort.Value;
        Settings.Default.EmailFrom = textFrom.Text;
        Settings.Default.EmailSubject = textSubject.Text;
        Settings.Default.EmailAddressColumn = textAddressColumn.Text;
        Settings.Default.Save();
        Close(DialogResult.OK);
    }

    #endregion
}
