/// <summary>
/// The element and context lists that ItemCollection checks for each consolidation mode. They are
/// product data that this source does not hold, so they start empty.
/// </summary>
internal static class ExportLists
{
    public static string[] ConsolidatedIncludedElements = new string[0];
    public static string[] ConsolidatedAbstractElements = new string[0];
    public static string[] ConsolidatedExcludedContexts = new string[0];
    public static string[] ConsolidatedAbstractContexts = new string[0];
    public static string[] StandaloneIncludedElements = new string[0];
    public static string[] StandaloneAbstractElements = new string[0];
    public static string[] StandaloneExcludedContexts = new string[0];
    public static string[] StandaloneAbstractContexts = new string[0];
    public static string[] PLExcludedElements = new string[0];
    public static string[] BalanceSheetExcludedElements = new string[0];
}

/// <summary>
/// Values that the reports' rules share. They are product data that this source does not hold, so
/// they start empty.
/// </summary>
internal static class Constants
{
    /// <summary>
    /// Roles (and contexts) exempt from the cost-audit rules.
    /// </summary>
    public static string[] ExcludedRoles = new string[0];

    /// <summary>
    /// The element whose fact a linked value is checked against.
    /// </summary>
    public static string LinkedElement = string.Empty;
}

/// <summary>
/// The map from a rule's action name to its case number, built by the first report that needs it.
/// </summary>
internal static class ActionIndex
{
    public static System.Collections.Generic.Dictionary<string, int> Map;
}
