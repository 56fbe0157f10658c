#region NAMESPACES

using System.Collections.Generic;
using System.Windows.Forms;

using Easy.IO;

#endregion

namespace FormsAndControls
{
    /// <summary>
    /// A grid of texts. Its last row is the new-row line.
    /// </summary>
    public class EasyDataGridView : DataGridView
    {
        #region Methods

        /// <summary>
        /// Gets the name of a column.
        /// </summary>
        public string GetColumnName(int column)
        {
            return Columns[column].Name;
        }

        /// <summary>
        /// Gets the names of all columns, in order.
        /// </summary>
        public void GetColumnNames(out List<string> names)
        {
            // Names come in column index order.
            names = new List<string>();
            foreach (DataGridViewColumn column in Columns)
            {
                names.Add(column.Name);
            }
        }

        /// <summary>
        /// Gets the index of a column by its name.
        /// </summary>
        /// <returns>The index, or -1 when no column has the name</returns>
        public int GetColumnIndex(string name)
        {
            List<string> names;
            GetColumnNames(out names);
            // IndexOf is case-sensitive and takes the first of any repeated names.
            return names.IndexOf(name);
        }

        /// <summary>
        /// Gets the text of a cell, empty when the cell is empty.
        /// </summary>
        public string GetCellValue(int row, int column)
        {
            object value = Rows[row].Cells[column].Value;
            // An empty cell gives an empty string, so callers can cast the result to string. Any
            // other value goes through ToString.
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Gets the columns and rows of the grid, without the new-row line, as CSV.
        /// </summary>
        public void GetCsv(out Csv csv, string delimiter)
        {
            List<string> names;
            GetColumnNames(out names);
            // The CSV header holds the column names, not their header texts.
            csv = new Csv(names, delimiter);
            for (int row = 0; row < RowCount; row++)
            {
                // Testing IsNewRow skips the new-row line wherever it is, and skips nothing when
                // the grid has none.
                if (Rows[row].IsNewRow)
                {
                    continue;
                }
                List<string> values = new List<string>();
                for (int column = 0; column < ColumnCount; column++)
                {
                    values.Add(GetCellValue(row, column));
                }
                csv.Rows.Add(values);
            }
        }

        #endregion
    }
}
