// Stand-in for the program's hidden string store. The code keeps its own strings hidden behind
// GetString(id); this stand-in decodes nothing and hands back the id's own decimal text, so a run
// stops wherever a hidden string has to be real text (an XPath, a filter, a table name).
using System.Globalization;

internal static class NamespaceNames
{
    public static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
