/*
 * Reads and writes the delimiter text and mode in the application's user settings. The setters
 * change only the in-memory values, and SaveSettings persists them.
 */
#region NAMESPACES


#endregion

public sealed partial class DelimiterSettings
{
    public DelimiterSettings() { }

    public static string GetDelimiter()
    {
        return EasyTables.Properties.Settings.Default.Delimiter;
    }

    public static void SetDelimiter(string value)
    {
        EasyTables.Properties.Settings.Default.Delimiter = value;
    }

    public static DelimiterMode GetDelimiterMode()
    {
        // The mode is stored as an int and cast back to DelimiterMode.
        return (DelimiterMode)EasyTables.Properties.Settings.Default.DelimiterMode;
    }

    public static void SetDelimiterMode(DelimiterMode value)
    {
        EasyTables.Properties.Settings.Default.DelimiterMode = (int)value;
    }

    public static void SaveSettings()
    {
        EasyTables.Properties.Settings.Default.Save();
    }
}
