#region NAMESPACES

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

/// <summary>
/// The context menu of the main grid.
/// </summary>
public sealed class Tracker : ContextMenuStrip
{
    #region PRIVATE FIELD DATA MEMEBERS

    private ToolStripMenuItem propAlternateRowItem = new ToolStripMenuItem("Colour every other row");

    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public Tracker()
    {
        // CheckOnClick makes a click flip Checked, which raises CheckedChanged.
        propAlternateRowItem.CheckOnClick = true;
        propAlternateRowItem.CheckedChanged += new EventHandler(AlternateRowItem_CheckedChanged);
        Items.Add(propAlternateRowItem);
    }

    #region Properties

    /// <summary>
    /// True: every other row of the main grid is coloured.
    /// </summary>
    public bool AlternateLangRowVisible
    {
        get { return propAlternateRowItem.Checked; }
        set
        {
            propAlternateRowItem.Checked = value;
            // CheckedChanged fires only when the value changes, so this call applies the colour
            // even when the same value is set again.
            ShowAlternateRows();
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Colours every other row of the main grid, or none.
    /// </summary>
    public void ShowAlternateRows()
    {
        // With no main grid yet, nothing is coloured.
        if (AppState.Instance.MainGrid != null)
        {
            // Color.Empty takes the alternating colour away, so all rows keep their default
            // background.
            AppState.Instance.MainGrid.AlternatingRowsDefaultCellStyle.BackColor =
                AlternateLangRowVisible ? Color.LightSteelBlue : Color.Empty;
        }
    }

    private void AlternateRowItem_CheckedChanged(object sender, EventArgs e)
    {
        ShowAlternateRows();
    }

    #endregion
}
