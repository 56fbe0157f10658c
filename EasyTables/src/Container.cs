#region NAMESPACES

using System;
using System.IO;
using System.Windows.Forms;

using FormsAndControls;

#endregion

public sealed class Container
{
    public Container() { }

    #region Methods

    /// <summary>
    /// Gets the folder of the user's files of the program.
    /// </summary>
    public static string GetFolder()
    {
        // All files of the program live in one EasyTables folder under the user's application
        // data. This call does not create the folder.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EasyTables");
    }

    /// <summary>
    /// Gets the file that the table is saved into when the program meets an error.
    /// </summary>
    public static string GetUserFilePath()
    {
        // The folder is not created here, so whatever writes this file needs the folder to exist.
        return Path.Combine(GetFolder(), "AutoSave.csv");
    }

    /// <summary>
    /// Gets the settings file of the main window.
    /// </summary>
    public static string GetSettingsFilePath()
    {
        return Path.Combine(GetFolder(), "Settings.xml");
    }

    /// <summary>
    /// Gets the folder of the form letters, made when missing.
    /// </summary>
    public static string GetFormsFolder()
    {
        string folder = Path.Combine(GetFolder(), "Forms");
        // This does nothing when the folder exists, and it also creates any missing parent
        // folders.
        Directory.CreateDirectory(folder);
        return folder;
    }

    #endregion
}
