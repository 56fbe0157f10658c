#region NAMESPACES

using System.Windows.Forms;

using FormsAndControls;
using EasyGridWithFilter;
using Easy.General;
using Easy.IO;

#endregion

/// <summary>
/// Holds the shared objects of the program. Every field is static, so all AppState objects see the
/// same values.
/// </summary>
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

    // The main window and the table behind the main grid
    private static MainForm propFormBase = null;
    private static SqlTable propSqlTable = null;
    #endregion

    #region Properties

    /// <summary>
    /// The one state of the program.
    /// </summary>
    public static AppState Instance
    {
        get
        {
            // The lock keeps threads that read Instance at the same time from creating two
            // objects.
            lock (propSyncObject)
            {
                if (propInstance == null)
                {
                    propInstance = new AppState();
                }
                return propInstance;
            }
        }
    }

    /// <summary>
    /// The main grid.
    /// </summary>
    public EasyGridWithFilter.EasyGridWithFilter MainGrid
    {
        get { return propMainGrid; }
        set
        {
            propMainGrid = value;
            // Setting the grid also builds a new SqlTable over it, so GetSqlTable follows the
            // latest grid and the earlier table is dropped.
            propSqlTable = new SqlTable(value);
        }
    }

    /// <summary>
    /// The rows of the main grid that the filter keeps.
    /// </summary>
    public EasyDataGridView FilterGrid
    {
        // This reads through the main grid, so MainGrid must be set before it is used.
        get { return propMainGrid.FilterGrid; }
    }

    /// <summary>
    /// The log of the program.
    /// </summary>
    public static FormsAndControls.Logging Log
    {
        get
        {
            if (propLog == null)
            {
                // Created on first use.
                propLog = new FormsAndControls.Logging();
            }
            return propLog;
        }
    }

    /// <summary>
    /// The context menu of the main grid.
    /// </summary>
    public static Tracker ContextualMenu
    {
        get { return propMainContexMenu; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Gets the main window.
    /// </summary>
    public static MainForm GetFormBase()
    {
        return propFormBase;
    }

    /// <summary>
    /// Sets the main window.
    /// </summary>
    public static void SetFormBase(MainForm form)
    {
        propFormBase = form;
    }

    /// <summary>
    /// Gets the table behind the main grid as SQL.
    /// </summary>
    public static SqlTable GetSqlTable()
    {
        return propSqlTable;
    }

    /// <summary>
    /// Gets how a column stands as a field in a form letter.
    /// </summary>
    public static string GetFormField(string columnName)
    {
        // Example: the column "Price" gives "<<Price>>".
        return "<<" + columnName + ">>";
    }

    #endregion
}
