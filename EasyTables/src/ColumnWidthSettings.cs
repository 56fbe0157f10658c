/*
 * Saves and restores the main grid's column widths and the alternate-row flag through an Xml
 * settings object. LoadSettings reads the header width, then consecutive ColumnWidth0,
 * ColumnWidth1, ... entries into a list, then the alternate-row flag. SaveSettings writes the same
 * keys back from the main grid. Both reach the grid and the menu through AppState, so
 * AppState.Instance.MainGrid must be set before either runs.
 */
#region NAMESPACES

using System.Collections.Generic;
using System.Windows.Forms;

using Easy.General;
using Easy.IO;
using FormsAndControls;

#endregion

public sealed class ColumnWidthSettings
{
    private List<int> propColumWidth = new List<int>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public ColumnWidthSettings() { }

    /// <summary>
    /// Returns the list object itself, so any change a caller makes to it shows up here.
    /// </summary>
    public List<int> GetColumnWidths()
    {
        return propColumWidth;
    }

    /// <summary>
    /// Keeps the given list by reference, and a later load clears and refills that same list.
    /// </summary>
    public void SetColumnWidths(List<int> value)
    {
        propColumWidth = value;
    }

    /// <summary>
    /// Reads the header width, using 70 when the entry is missing or not a number. It then reads
    /// ColumnWidth{n} from n = 0 until the first missing key. An entry that is present but not a
    /// number becomes 100; for example 80, then "x", then no key gives [80, 100]. If the header
    /// entry is missing, ok is false, the loop is skipped and the list stays empty.
    /// </summary>
    private void ColumnWidth_Load(Xml xml)
    {
        int index = 0;
        string value = default(string);
        bool ok = true;

        propColumWidth.Clear();

        ok = xml.GetValue(StringConstants.ColumnWidthSection,
                          ResourceStrings.Get(-121382352), ref value);
        int columnWidth;

        if (!ok || !int.TryParse(value, out columnWidth))
        {
            columnWidth = 70;
        }

        AppState.Instance.MainGrid.SetHeaderColumnWidth(columnWidth);

        while (ok)
        {
            ok = xml.GetValue(StringConstants.ColumnWidthSection,
                               string.Format("ColumnWidth{0}", index), ref value);

            index++;

            if (ok)
            {
                if (!int.TryParse(value, out columnWidth))
                {
                    columnWidth = 100;
                }

                propColumWidth.Add(columnWidth);
            }
        }
    }

    private void ColumnWidth_Save(EasyDataGridView grid, ref Xml xml)
    {
        string columnWidthString = AppState.Instance.MainGrid.GetHeaderColumnWidth().ToString();
        xml.SetValue(StringConstants.ColumnWidthSection,
                       ResourceStrings.Get(-121382352), columnWidthString);                      

        // Writes one entry per current grid column, so a later load reads back exactly ColumnCount
        // widths.
        for (int columIndex = 0; columIndex < AppState.Instance.MainGrid.ColumnCount; columIndex++)
        {
            columnWidthString = AppState.Instance.MainGrid.Columns[columIndex].Width.ToString();

            xml.SetValue(StringConstants.ColumnWidthSection,
                           string.Format("ColumnWidth{0}", columIndex), columnWidthString);
        }
    }

    #region ALTERNATE LANG ROW VISIBILITY MENTHODS

    private void AlternatelRowColorAndVisibility_Save(EasyDataGridView grid, bool value,
                                                      ref Xml xml)
    {
        xml.SetValue(StringConstants.AlternateRowSection,
                       StringConstants.AlternateRowKey, value.ToString());
    }

    /// <param name="xml"></param>
    internal void LoadSettings(Xml xml)
    {
        ColumnWidth_Load(xml);

        string valueToLoad = default(string);
        bool result;

        bool found = xml.GetValue(StringConstants.AlternateRowSection,
                                  StringConstants.AlternateRowKey, ref valueToLoad);

        if (found && bool.TryParse(valueToLoad, out result))
        {
            AppState.ContextualMenu.AlternateLangRowVisible = result;
        }
        else // The settings have not been previously saved, let's initialize them to default values.
        {
            AppState.ContextualMenu.AlternateLangRowVisible = false;
        }
    }

    /// <param name="grid"></param>
    /// <param name="xml">Xml manager</param>
    internal void SaveSettings(EasyDataGridView grid, ref Xml xml)
    {
        ColumnWidth_Save(grid, ref xml);

        AlternatelRowColorAndVisibility_Save(grid,
                                             AppState.ContextualMenu.AlternateLangRowVisible, 
                                             ref xml);
    }

    #endregion
}
