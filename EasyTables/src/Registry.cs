#region NAMESPACES

using System.Collections.Generic;
using System.IO;

#endregion

public sealed class Registry
{
    public Registry() { }

    /// <summary>
    /// Gets the names of the form letters, in order.
    /// </summary>
    /// <param name="names">The names, without the extension</param>
    public void GetFormNames(out List<string> names)
    {
        names = new List<string>();
        // This lists the .rtf files of the forms folder. GetFiles throws
        // DirectoryNotFoundException if that folder is missing.
        foreach (string file in Directory.GetFiles(Container.GetFormsFolder(), "*" + ResourceStrings.Get(-121386087)))
        {
            names.Add(Path.GetFileNameWithoutExtension(file));
        }
        // The names are sorted here because GetFiles gives no set order.
        names.Sort();
    }
}
