/*
 * Turns a table of column names and string rows into CSV text and back. GetText writes the header
 * line and then each row through AppendLine, which quotes values where needed, and Save writes
 * that text as UTF-8. Load splits a file's text with Parse into lines of values. It takes the
 * first line as the column names and the rest as rows.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

#endregion

namespace Easy.IO
{
    /// <summary>
    /// A table as CSV text: the first line holds the column names.
    /// A value that holds the delimiter, a quote or a line break stands in quotes.
    /// </summary>
    public class Csv
    {
        #region PRIVATE FIELD DATA MEMEBERS

        private List<string> propColumns;
        /// <summary>
        /// Rows are not checked against the column count, so a row may hold fewer or more values
        /// than Columns.
        /// </summary>
        private List<List<string>> propRows = new List<List<string>>();
        private string propDelimiter;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="columns">The column names</param>
        /// <param name="delimiter">The delimiter between the values</param>
        public Csv(List<string> columns, string delimiter)
        {
            propColumns = columns;
            propDelimiter = delimiter;
        }

        #region Properties

        /// <summary>The column names.</summary>
        public List<string> Columns
        {
            get { return propColumns; }
        }

        /// <summary>The rows, each a list of values.</summary>
        public List<List<string>> Rows
        {
            get { return propRows; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the table as CSV text.
        /// </summary>
        public string GetText()
        {
            StringBuilder text = new StringBuilder();
            AppendLine(text, propColumns);
            foreach (List<string> row in propRows)
            {
                AppendLine(text, row);
            }
            return text.ToString();
        }

        /// <summary>
        /// Writes the table into a file.
        /// </summary>
        /// <returns>True when the file was written, false when it could not be</returns>
        public bool Save(string path)
        {
            try
            {
                // Any exception, such as a missing folder or a locked file, is caught and turned
                // into false.
                File.WriteAllText(path, GetText(), Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a table from a CSV file.
        /// </summary>
        public static Csv Load(string path, string delimiter)
        {
            List<List<string>> lines = Parse(File.ReadAllText(path, Encoding.UTF8), delimiter);
            // An empty file gives no lines, so the table gets no columns and no rows.
            Csv csv = new Csv(lines.Count > 0 ? lines[0] : new List<string>(), delimiter);
            for (int line = 1; line < lines.Count; line++)
            {
                csv.Rows.Add(lines[line]);
            }
            return csv;
        }

        private void AppendLine(StringBuilder text, List<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                string value = values[i];
                // With delimiter ",", the value a,b is written as "a,b" and the value say "hi" as
                // "say ""hi""", its inner quotes doubled.
                if (value.Contains(propDelimiter) || value.Contains("\"") || value.Contains("\n") || value.Contains("\r"))
                {
                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                }
                text.Append(i == 0 ? value : propDelimiter + value);
            }
            // Every line ends in CRLF, the last one included.
            text.Append("\r\n");
        }

        private static List<List<string>> Parse(string text, string delimiter)
        {
            List<List<string>> lines = new List<List<string>>();
            List<string> line = new List<string>();
            StringBuilder value = new StringBuilder();
            bool quoted = false;
            int i = 0;
            // Walks the text once. While quoted is true, delimiters and line breaks are kept as
            // part of the value.
            while (i < text.Length)
            {
                if (quoted)
                {
                    // Inside quotes a doubled quote stands for one quote, so "b""c" reads as b"c.
                    if (text[i] == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        value.Append('"');
                        i += 2;
                        continue;
                    }
                    if (text[i] == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        value.Append(text[i]);
                    }
                    i++;
                }
                else if (text[i] == '"')
                {
                    // A quote outside quotes starts a quoted run, whether it opens a value or sits
                    // inside one, and the quote itself is dropped.
                    quoted = true;
                    i++;
                }
                else if (string.CompareOrdinal(text, i, delimiter, 0, delimiter.Length) == 0)
                {
                    line.Add(value.ToString());
                    value.Clear();
                    i += delimiter.Length;
                }
                else if (text[i] == '\r' || text[i] == '\n')
                {
                    // A break with nothing read since the last line is a blank line and is
                    // skipped, so blank lines give no empty rows.
                    if (line.Count > 0 || value.Length > 0)
                    {
                        line.Add(value.ToString());
                        value.Clear();
                        lines.Add(line);
                        line = new List<string>();
                    }
                    // CRLF is consumed as one break, and so is a lone CR or LF.
                    i += (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n') ? 2 : 1;
                }
                else
                {
                    value.Append(text[i]);
                    i++;
                }
            }
            // Keeps the last line when the text does not end in a line break. For example,
            // a,"b""c" CRLF 1,2 gives [[a, b"c], [1, 2]].
            if (value.Length > 0 || line.Count > 0)
            {
                line.Add(value.ToString());
                lines.Add(line);
            }
            return lines;
        }

        #endregion
    }
}
