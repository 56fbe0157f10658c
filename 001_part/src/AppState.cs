#region NAMESPACES

using System.Windows.Forms;

using FormsAndControls;
using EasyGridWithFilter;
using Easy.General;
using Easy.IO;

#endregion

public sealed class AppState
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public AppState() { }

    #region PRIVATE FIELD DATA MEMEBERS

    private static AppState propInstance = null;

    private static Tracker propMainContexMenu = new Tracker();

    private static Registry propProFilesMngr = new Registry();

    private static string propReportEMail = string.Empty;
    private static string propReportEMailSubject = string.Empty;

    private static readonly object propSyncObject = new object();

    // The main grid
    private static EasyGridWithFilter.EasyGridWithFilter propMainGrid = null;

    private static FormsAndControls.Logging propLog = null;
    private static FileWatcherHost propFileWatcher = null;
    #endregion
}
