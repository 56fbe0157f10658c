#region NAMESPACES

using System.Collections.Generic;

using FormsAndControls;

#endregion

namespace Easy.IO
{
    /// <summary>
    /// The table behind a grid as SQL: keeps the columns' formulas and computes them.
    /// </summary>
    public class SqlTable
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private EasyDataGridView propGrid;
        private ConnectorSQ3 propConnector = new ConnectorSQ3();
        private Dictionary<string, string> propColumnTexts = new Dictionary<string, string>();

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="grid">The grid that holds the table</param>
        public SqlTable(EasyDataGridView grid)
        {
            propGrid = grid;
        }

        #region Methods

        /// <summary>Gets the connector to the SQLite database.</summary>
        public ConnectorSQ3 GetConnectorSQ3()
        {
            return propConnector;
        }

        /// <summary>
        /// Gets the formula of a column, empty when it has none.
        /// </summary>
        public string GetColumnText(string column)
        {
            string text;
            // A column with no formula gives an empty string, never null.
            return propColumnTexts.TryGetValue(column, out text) ? text : string.Empty;
        }

        /// <summary>
        /// Keeps the formula of a column and fills the column's cells, row by row,
        /// with what it computes from the row's other cells.
        /// </summary>
        public void SetColumnText(string column, string text)
        {
            // The formula is kept even when it is blank, so GetColumnText returns exactly what was
            // set. A blank or whitespace-only formula stops here and leaves the column's cells as
            // they were.
            propColumnTexts[column] = text;
            if (text.Trim() == string.Empty)
            {
                return;
            }
            // Compute yields one value per row, in row order. The loop writes only as many rows as
            // values come back.
            List<string> values = propConnector.Compute(propGrid, text);
            int columnIndex = propGrid.GetColumnIndex(column);
            for (int row = 0; row < values.Count; row++)
            {
                propGrid.Rows[row].Cells[columnIndex].Value = values[row];
            }
        }

        #endregion
    }
}
