/*
 * Holds the fields for watching one file path for a grid and an owner form, using a
 * FileSystemWatcher and a Forms timer. The watcher is created together with the object.
 */
#region NAMESPACES

using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using EasyGridWithFilter;
using FormsAndControls;
using Easy.General;
using Easy.IO;

#endregion

public sealed class FileWatcherHost
{
    private EasyGridWithFilter.EasyGridWithFilter propGrid;
    private bool propWatching;
    private Form propOwner;
    private System.Windows.Forms.Timer propTimer;
    private bool propChangePending;
    private FileSystemWatcher propWatcher = new FileSystemWatcher();
    private string propPath = string.Empty;

    public FileWatcherHost()  { }
}
