/*
 * Evaluates a formula on each data row of a grid: the grid is copied into a new in-memory SQLite
 * table, one column per grid column, and the formula is selected from it. Column names enter the
 * SQL through one resource format string with a "{0}" slot. getColumnNamesFromText uses that same
 * format to find names in a formula.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using FormsAndControls;
using Mono.Data.Sqlite;

#endregion

namespace Easy.IO
{
    /// <summary>
    /// The connector to an in-memory SQLite 3 database that computes the formulas.
    /// </summary>
    public class ConnectorSQ3
    {
        #region Methods

        /// <summary>
        /// Gets the column names that a formula refers to.
        /// </summary>
        public void getColumnNamesFromText(string text, out List<string> names)
        {
            // Splits that format at "{0}" into the text before and after a name, so a formula must
            // write names the way CREATE TABLE does.
            string[] parts = ResourceStrings.Get(-121382332).Split(new string[] { "{0}" }, StringSplitOptions.None);
            names = new List<string>();
            // The lazy group ends each match at the first closing text, so two names in one
            // formula give two matches.
            foreach (Match match in Regex.Matches(text, Regex.Escape(parts[0]) + "(.*?)" + Regex.Escape(parts[1])))
            {
                names.Add(match.Groups[1].Value);
            }
        }

        /// <summary>
        /// Computes a formula for each row of a grid, the new-row line left out.
        /// </summary>
        /// <returns>The values, row by row</returns>
        public List<string> Compute(EasyDataGridView grid, string formula)
        {
            List<string> values = new List<string>();
            using (SqliteConnection connection = new SqliteConnection("Data Source=:memory:"))
            {
                connection.Open();
                List<string> columns = new List<string>();
                List<string> parameters = new List<string>();
                for (int column = 0; column < grid.ColumnCount; column++)
                {
                    // NUMERIC affinity stores a cell such as "2.5" as a number, so the formula can
                    // do arithmetic on it; text that is not a number stays text.
                    columns.Add(string.Format(ResourceStrings.Get(-121382332), grid.GetColumnName(column)) + " NUMERIC");
                    parameters.Add("@p" + column);
                }
                using (SqliteCommand create = new SqliteCommand("CREATE TABLE t (" + string.Join(", ", columns) + ")", connection))
                {
                    create.ExecuteNonQuery();
                }
                using (SqliteCommand insert = new SqliteCommand("INSERT INTO t VALUES (" + string.Join(", ", parameters) + ")", connection))
                {
                    for (int row = 0; row < grid.RowCount - 1; row++)
                    {
                        insert.Parameters.Clear();
                        for (int column = 0; column < parameters.Count; column++)
                        {
                            insert.Parameters.AddWithValue(parameters[column], grid.GetCellValue(row, column));
                        }
                        insert.ExecuteNonQuery();
                    }
                }
                // Ordering by rowid keeps insert order, so values[i] belongs to grid row i.
                using (SqliteCommand command = new SqliteCommand("SELECT " + formula + " FROM t ORDER BY rowid", connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Invariant formatting writes 2.5 as "2.5"; a NULL result becomes an empty
                        // string.
                        values.Add(Convert.ToString(reader.GetValue(0), CultureInfo.InvariantCulture));
                    }
                }
            }
            return values;
        }

        #endregion
    }
}
