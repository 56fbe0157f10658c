/// <summary>
/// How the delimiter of the CSV files is chosen.
/// </summary>
public enum DelimiterMode
{
    /// <summary>The delimiter of the settings.</summary>
    Fixed,
    /// <summary>The delimiter found in the file.</summary>
    Detect
}
