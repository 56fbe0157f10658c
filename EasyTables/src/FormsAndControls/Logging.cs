#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using EasyTables.Properties;

#endregion

namespace FormsAndControls
{
    /// <summary>
    /// The log of the program: shown and sent as a report when the program meets an error.
    /// </summary>
    public class Logging
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private List<string> propLines = new List<string>();

        #endregion

        #region Methods

        /// <summary>
        /// Keeps a line.
        /// </summary>
        public void AddLine(string line)
        {
            // Each line starts with the local time on a 24-hour clock, then one space.
            propLines.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line);
        }

        /// <summary>
        /// Shows the lines in a dialog with flat OK and Cancel buttons.
        /// </summary>
        /// <returns>OK: send the report</returns>
        public DialogResult ShowDialogFlatButtons()
        {
            // Disposing the form also disposes its controls once the dialog has returned its
            // result.
            using (Form form = new Form())
            {
                TextBox lines = new TextBox();
                lines.Multiline = true;
                lines.ReadOnly = true;
                lines.ScrollBars = ScrollBars.Vertical;
                lines.Text = string.Join(Environment.NewLine, propLines);
                lines.SetBounds(12, 12, 456, 180);
                Button buttonOk = new Button();
                buttonOk.FlatStyle = FlatStyle.Flat;
                buttonOk.Text = ResourceStrings.Get(-121383602);
                buttonOk.DialogResult = DialogResult.OK;
                buttonOk.SetBounds(282, 204, 90, 28);
                Button buttonCancel = new Button();
                buttonCancel.FlatStyle = FlatStyle.Flat;
                buttonCancel.Text = ResourceStrings.Get(-121383448);
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.SetBounds(378, 204, 90, 28);
                form.Text = StringConstants.ReportSubject;
                form.ClientSize = new Size(480, 244);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Controls.AddRange(new Control[] { lines, buttonOk, buttonCancel });
                // Enter means OK, which sends the report; Esc means Cancel.
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the log, with the body, to a report file beside the autosave file
        /// and e-mails it as an attachment through the SMTP server of the e-mail settings.
        /// </summary>
        /// <returns>True when the report was sent</returns>
        public bool Send(string subject, string company, string address, string reportName, string body)
        {
            // The report lands in the autosave file's folder. Path.Combine gives a rooted
            // reportName precedence over that folder.
            string reportFile = Path.Combine(Path.GetDirectoryName(Container.GetUserFilePath()), reportName);
            Directory.CreateDirectory(Path.GetDirectoryName(reportFile));
            // The body goes into a copy, so it doesn't join the kept log, and a second Send
            // doesn't repeat it.
            List<string> report = new List<string>(propLines);
            report.Add(body);
            // An existing report file of the same name is overwritten.
            File.WriteAllLines(reportFile, report);

            // The server, port and sender come from the settings saved by EmailSettingsDialog; the
            // subject and receiver come from the caller.
            IO.Email.EmailSettings settings = new IO.Email.EmailSettings(Settings.Default.EmailServer,
                                                                         Settings.Default.EmailPort,
                                                                         Settings.Default.EmailFrom,
                                                                         subject, address);
            settings.sAttachment = reportFile;
            string error = null;
            // Company and body are HTML-encoded, so characters such as '<' or '&' appear as text.
            // The error text is not returned, only whether sending worked.
            return IO.Email.SendHtml(settings, "<p>" + WebUtility.HtmlEncode(company) + "</p><p>" + WebUtility.HtmlEncode(body) + "</p>", ref error);
        }

        #endregion
    }
}
