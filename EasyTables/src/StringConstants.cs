/*
 * Supplies settings section and key names, report texts and message keys as static readonly
 * strings. Each is read once from ResourceStrings, at the latest when a field is first used.
 */
#region NAMESPACES


#endregion

public sealed class StringConstants
{
    public StringConstants() { }

    public static readonly string ColumnSectionA = ResourceStrings.Get(-121381807);
    /// <summary>
    /// ColumnKeyA and ColumnKeyG read the same id, so they hold equal strings.
    /// </summary>
    public static readonly string ColumnKeyA = ResourceStrings.Get(-121381856);
    public static readonly string ColumnKeyB = ResourceStrings.Get(-121381834);
    public static readonly string ColumnKeyC = ResourceStrings.Get(-121381881);
    public static readonly string ColumnKeyD = ResourceStrings.Get(-121381649);
    /// <summary>
    /// Read with the same id as the name Resources.GetBitmap13 looks up, so the two are the same
    /// string.
    /// </summary>
    public static readonly string ColumnKeyE = ResourceStrings.Get(-121381638);
    public static readonly string ColumnKeyF = ResourceStrings.Get(-121381688);
    /// <summary>
    /// ColumnWidthSettings stores widths under this section, and the alternate-row flag under
    /// AlternateRowSection and AlternateRowKey.
    /// </summary>
    public static readonly string ColumnWidthSection = ResourceStrings.Get(-121381669);
    public static readonly string AlternateRowSection = ResourceStrings.Get(-121381724);
    public static readonly string AlternateRowKey = ResourceStrings.Get(-121381712);
    public static readonly string ReportKeyA = ResourceStrings.Get(-121381732);
    /// <summary>
    /// Program's exception handler passes ReportSubject and ReportBody when it sends the log.
    /// </summary>
    public static readonly string ReportSubject = ResourceStrings.Get(-121381507);
    public static readonly string ReportBody = ResourceStrings.Get(-121381542);
    public static readonly string ReportKeyB = ResourceStrings.Get(-121381590);
    public static readonly string ReportKeyC = ResourceStrings.Get(-121381624);
    public static readonly string ColumnKeyG = ResourceStrings.Get(-121381856);
    public static readonly string MessageKeyA = ResourceStrings.Get(-121381405);
    public static readonly string MessageKeyB = ResourceStrings.Get(-121381390);
    public static readonly string MessageKeyC = ResourceStrings.Get(-121381438);
    public static readonly string MessageKeyD = ResourceStrings.Get(-121381424);
    public static readonly string MessageKeyE = ResourceStrings.Get(-121381471);
    public static readonly string MessageKeyF = ResourceStrings.Get(-121381491);
    public static readonly string MessageKeyG = ResourceStrings.Get(-121381473);
    public static readonly string ErrorKeyA = ResourceStrings.Get(-121382294);
}
