/*
 * Starts the program with its main window. Any unhandled UI-thread exception is logged, the grid
 * is saved, the log can be sent, and the program then exits.
 */
#region NAMESPACES
    
using System;
using System.Threading;
using System.Windows.Forms;

using Easy.General;
using Easy.IO;
using ServerSideInfo;

using FormsAndControls;

#endregion

static class Program
{
    [STAThread]
    private static void Main()
    {
        Easy.General.General.SetCulture();
        // Subscribed before Application.Run, so exceptions on the UI thread reach the handler.
        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainForm());
    }

    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
        string message = e.Exception.Message;
        AppState.Log.AddLine(message);

        // Saves the main grid as CSV first, and a message box appears only when that save fails.
        if (!GridCsvExporter.SaveGridAsCsv(AppState.Instance.MainGrid))
        {
            MessageBox.Show(ResourceStrings.Get(-121387692));
        }

        if (AppState.Log.ShowDialogFlatButtons() == DialogResult.OK)
        {
            DateTime now = DateTime.Now;
            // Builds the report name from the current date and time parts, then replaces one
            // substring in it.
            string reportName = string.Format(ResourceStrings.Get(-121387540),
                                              now.Year, now.Month, now.Day,
                                              now.Hour, now.Minute, now.Second);
            reportName = reportName.Replace(ResourceStrings.Get(-121387577), ResourceStrings.Get(-121387553));

            string company = default(string);
            string address = default(string);
            Info.GetCompanyInfo(ref company, ref address);

            AppState.Log.Send(StringConstants.ReportSubject, company, address, reportName, StringConstants.ReportBody);
        }

        // Exits whether or not the report was sent.
        Application.Exit();
    }
}
