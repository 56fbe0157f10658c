#region NAMESPACES

using System;
using System.Windows.Forms;

using FormsAndControls;

#endregion

namespace EasyGridWithFilter
{
    /// <summary>
    /// The main grid: the rows that hold the filter's text stand in <see cref="FilterGrid"/>.
    /// </summary>
    public class EasyGridWithFilter : EasyDataGridView
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private EasyDataGridView propFilterGrid = new EasyDataGridView();
        private string propFilter = string.Empty;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public EasyGridWithFilter()
        {
            // Any change to cells, rows or columns rebuilds FilterGrid, so it always mirrors the
            // main grid.
            CellValueChanged += new DataGridViewCellEventHandler(Grid_Changed);
            RowsAdded += new DataGridViewRowsAddedEventHandler(Grid_Changed);
            UserAddedRow += new DataGridViewRowEventHandler(Grid_Changed);
            RowsRemoved += new DataGridViewRowsRemovedEventHandler(Grid_Changed);
            ColumnAdded += new DataGridViewColumnEventHandler(Grid_Changed);
            ColumnRemoved += new DataGridViewColumnEventHandler(Grid_Changed);
        }

        #region Properties

        /// <summary>
        /// The rows that the filter keeps.
        /// </summary>
        public EasyDataGridView FilterGrid
        {
            get { return propFilterGrid; }
        }

        #endregion

        #region Methods

        /// <summary>Sets the width of the row headers.</summary>
        public void SetHeaderColumnWidth(int width)
        {
            RowHeadersWidth = width;
        }

        /// <summary>Gets the width of the row headers.</summary>
        public int GetHeaderColumnWidth()
        {
            return RowHeadersWidth;
        }

        /// <summary>
        /// Keeps the rows that hold the text; an empty text keeps every row.
        /// </summary>
        public void SetFilter(string text)
        {
            propFilter = text;
            Filter();
        }

        /// <summary>
        /// Fills <see cref="FilterGrid"/> with the columns and the rows that the filter keeps.
        /// </summary>
        public void Filter()
        {
            propFilterGrid.Rows.Clear();
            // Columns are rebuilt from the main grid on each call, so added or removed columns
            // show up in FilterGrid.
            propFilterGrid.Columns.Clear();
            foreach (DataGridViewColumn column in Columns)
            {
                propFilterGrid.Columns.Add(column.Name, column.HeaderText);
                // The copy is read-only; edits belong in the main grid.
                propFilterGrid.Columns[column.Name].ReadOnly = true;
            }
            // RowCount - 1 leaves out the last row, which EasyDataGridView keeps as the new-row
            // line.
            for (int row = 0; row < RowCount - 1; row++)
            {
                object[] values = new object[ColumnCount];
                // An empty filter keeps every row. Otherwise a row is kept when any cell contains
                // the filter, ignoring case under the current culture: "ann" keeps a row holding
                // "Joanna".
                bool keep = propFilter == string.Empty;
                for (int column = 0; column < ColumnCount; column++)
                {
                    // Every cell is read even once keep is true, because the whole row is copied.
                    values[column] = GetCellValue(row, column);
                    keep = keep || ((string)values[column]).IndexOf(propFilter, StringComparison.CurrentCultureIgnoreCase) >= 0;
                }
                if (keep)
                {
                    propFilterGrid.Rows.Add(values);
                }
            }
        }

        private void Grid_Changed(object sender, EventArgs e)
        {
            Filter();
        }

        #endregion
    }
}
