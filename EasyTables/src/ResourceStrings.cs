/*
 * Keeps the program's texts in one static table keyed by integer ids and hands them out through
 * Get. The table is built once, when the type is first used, and nothing here changes it
 * afterwards. Entries are grouped by the part of the program they serve: column formula, table
 * size, settings and crash report, bitmaps, form letters and e-mail. Some values are sentences
 * shown to the user, some are format strings with placeholders, and others are single words or
 * symbols.
 */
#region NAMESPACES

using System.Collections.Generic;

#endregion

/// <summary>
/// The texts of the program, each under its id.
/// </summary>
public static class ResourceStrings
{
    #region PRIVATE FIELD DATA MEMEBERS

    /// <summary>
    /// The collection initializer calls Add for each pair. An id listed twice would therefore throw
    /// ArgumentException while the static field is set up, and every later use of the type would
    /// fail with TypeInitializationException. Equal texts under different ids, such as the two
    /// "Cancel" entries, are allowed. Entries with {0} and the like take their arguments through
    /// string.Format placeholders: "Row {0} of {1}" with 2 and 5 gives "Row 2 of 5", and the report
    /// name format with 7, 3, 5, 9, 4, 2 gives "EasyTables report 0007-03-05 09:04:02.txt".
    /// </summary>
    private static readonly Dictionary<int, string> propTexts = new Dictionary<int, string>
    {
        // Column formula
        { -121384943, "No cell is selected. Select a cell of the column that the formula is for." },
        { -121384757, "Column: {0}" },
        { -121384832, "Formula of the column {0}:" },
        { -121384812, "+   add" },
        { -121384598, "-   subtract" },
        { -121384584, "*   multiply" },
        { -121384631, "/   divide" },
        { -121384614, "||  join texts" },
        { -121384662, "+" },
        { -121384670, "-" },
        { -121382368, "*" },
        { -121384646, "/" },
        { -121384654, "||" },
        { -121382332, "[{0}]" },
        { -121384699, " " },
        { -121384675, "The formula names the column '{0}', which the table doesn't have." },
        { -121384452, "label_columnNameText" },
        { -121384457, "label_insertColumn" },
        { -121384508, "formattedText" },
        { -121384492, "listbox_columnNames" },
        { -121384544, "formulaOperators" },
        { -121384564, "ColumnFormulaDialog" },

        // Table size
        { -121383800, "groupBoxDimensions" },
        { -121384546, "numberOfColumnsInput" },
        { -121385364, "numberOfRowsInput" },
        { -121383945, "labelColumns" },
        { -121383911, "labelRows" },
        { -121385345, "Number of columns:" },
        { -121385403, "Number of rows:" },
        { -121385428, "NumericPairDialog" },
        { -121385438, "Table size" },
        { -121383653, "buttonCancel" },
        { -121383448, "Cancel" },
        { -121383563, "buttonOk" },
        { -121383602, "OK" },

        // Settings, autosave and crash report
        { -121382352, "RowHeaderWidth" },
        { -121388877, "The table was saved when the program stopped unexpectedly. Do you want it back?" },
        { -121388754, "Restore the table" },
        { -121387692, "The table could not be saved." },
        { -121387540, "EasyTables report {0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}.txt" },
        { -121387577, ":" },
        { -121387553, "." },
        { -121381807, "Columns" },
        { -121381856, "Name" },
        { -121381834, "Width" },
        { -121381881, "Formula" },
        { -121381649, "Footer" },
        { -121381638, "Lines" },
        { -121381688, "Visible" },
        { -121381669, "ColumnWidths" },
        { -121381724, "View" },
        { -121381712, "AlternateRowColor" },
        { -121381732, "ReportAddress" },
        { -121381507, "EasyTables error report" },
        { -121381542, "EasyTables met an error. The log is attached." },
        { -121381590, "ReportCompany" },
        { -121381624, "ReportSubject" },
        { -121381405, "MessageA" },
        { -121381390, "MessageB" },
        { -121381438, "MessageC" },
        { -121381424, "MessageD" },
        { -121381471, "MessageE" },
        { -121381491, "MessageF" },
        { -121381473, "MessageG" },
        { -121382294, "Error" },

        // Bitmaps
        { -121387561, "EasyTables.Properties.Resources" },
        { -121387635, "Ok" },
        { -121387642, "Cancel" },
        { -121387622, "Bold" },
        { -121388433, "Center" },
        { -121383294, "Close" },
        { -121388446, "Copy" },
        { -121388431, "Italic" },
        { -121388473, "Cut" },
        { -121388460, "Paste" },
        { -121388510, "Email" },
        { -121388490, "Find" },
        { -121388533, "Open" },
        { -121388517, "AlignLeft" },
        { -121388308, "Save" },
        { -121388317, "List" },
        { -121388340, "Delete" },
        { -121383241, "Undo" },
        { -121388352, "Next" },
        { -121383287, "Redo" },
        { -121385964, "Filter" },
        { -121388331, "New" },
        { -121388370, "Previous" },
        { -121388353, "Help" },
        { -121388365, "Print" },
        { -121388410, "PrintAll" },
        { -121388393, "PrintPreview" },
        { -121388192, "PageSetup" },
        { -121388173, "Font" },
        { -121388196, "Color" },
        { -121388207, "Table" },
        { -121388249, "AlignRight" },
        { -121388229, "Insert" },
        { -121388276, "Sort" },
        { -121388285, "Refresh" },
        { -121388269, "Settings" },
        { -121388057, "Underline" },
        { -121388042, "Zoom" },
        { -121388085, "Exit" },

        // Form letters
        { -121385501, "New form letter" },
        { -121385830, "Close" },
        { -121385512, "Delete the form letter" },
        { -121385585, "Send each row's letter by e-mail" },
        { -121386381, "Show the letter filled with each row" },
        { -121386483, "Next row" },
        { -121386469, "Previous row" },
        { -121386243, "Print this row's letter" },
        { -121386300, "Print the letters of all rows" },
        { -121386321, "Print preview" },
        { -121386310, "Page setup" },
        { -121386345, "Back to editing" },
        { -121386124, "Error" },
        { -121386168, "Delete the form letter '{0}'?" },
        { -121386179, "Delete" },
        { -121386230, "New form letter" },
        { -121386217, "Name of the new form letter:" },
        { -121386013, "Letter" },
        { -121386065, "The form letter has changed. Do you want to save it?" },
        { -121382067, "Save" },
        { -121386087, ".rtf" },
        { -121386094, "The form letter could not be saved. Go on anyway?" },
        { -121386970, "Save failed" },
        { -121386960, "Row {0} of {1}" },
        { -121386048, "DejaVu Sans" },
        { -121386028, "12" },

        // E-mail
        { -121386780, "The table has no column of that name for the e-mail addresses." },
        { -121386644, "E-mail" },
        { -121386633, "Sending the e-mails, please wait..." },
        { -121386657, "The e-mail could not be sent: {0}" },
        { -121386508, ", " },
        { -121386545, "These e-mail addresses are not valid: {0}. Go on sending?" },
        { -121386607, "Invalid e-mail addresses" },
        { -121387393, "There is no valid e-mail address to send to." },
        { -121387519, "The letter could not be converted to HTML: " },
    };

    #endregion

    #region Methods

    /// <summary>
    /// Gets the text of an id.
    /// </summary>
    /// <param name="id">Id of the text</param>
    /// <returns>The text</returns>
    public static string Get(int id)
    {
        // The lookup uses the dictionary's indexer, so an id that is not in the table throws
        // KeyNotFoundException rather than returning null or an empty string, and the caller gets
        // no fallback text. The string returned is the one stored in the table. Strings are
        // immutable, so a caller can't change the table through it. The lookup is by hash, so its
        // cost does not grow with the number of entries.
        return propTexts[id];
    }

    #endregion
}
