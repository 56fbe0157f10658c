/*
 * Holds a string-to-string dictionary and defines ColumnData, a struct for a column's name, footer
 * and lines.
 */
#region NAMESPACES

using System.Windows.Forms;
using System.Collections.Generic;

#endregion

public sealed class SettingsStore
{
    private Dictionary<string, string> propValues = new Dictionary<string, string>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public SettingsStore()
    { 
    }

    #region INTERNAL STRUCT DATA MEMBERS

    public struct ColumnData
    {
        public List<string> lines;
        public string name;
        public string Footer;
        /// <summary>
        /// The bool is ignored. It lets the struct have an explicit constructor that sets lines to
        /// a new list, whereas default(ColumnData) leaves lines null.
        /// </summary>
        public ColumnData(bool dummy)
        {
            lines = new List<string>();
            name = string.Empty;
            Footer = string.Empty;
        }
    }

    #endregion
}
