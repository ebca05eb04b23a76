/// <summary>
/// The element and context lists that ItemCollection checks for each consolidation mode. They are
/// product data that this source does not hold, so they start empty.
/// </summary>
internal static class da
{
    public static string[] dje = new string[0];
    public static string[] djd = new string[0];
    public static string[] dja = new string[0];
    public static string[] diz = new string[0];
    public static string[] djb = new string[0];
    public static string[] djc = new string[0];
    public static string[] diy = new string[0];
    public static string[] dix = new string[0];
    public static string[] diw = new string[0];
    public static string[] div = new string[0];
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
