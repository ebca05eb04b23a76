using System;
using System.IO;
using System.Linq;

/// <summary>
/// Writes the files a test runs on: instance files, and settings files for a run in its own
/// application domain, where the program reads its settings as it does when started.
/// </summary>
internal static class TestFiles
{
    public static readonly DateTime Start = new DateTime(2023, 4, 1);
    public static readonly DateTime End = new DateTime(2024, 3, 31);
    public const string Unit = "<xbrli:unit id=\"INR\"><xbrli:measure>iso4217:INR</xbrli:measure></xbrli:unit>";

    /// <summary>A schema path with the product's marker, which picks the report by mode.</summary>
    public static string MarkedSchema
    {
        get { return "taxonomy" + NamespaceNames.GetString(-1368191616) + ".xsd"; }
    }

    public static string Instance(params string[] parts)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        File.WriteAllText(path, "<xbrli:xbrl xmlns:xbrli=\"http://www.xbrl.org/2003/instance\" xmlns:iso4217=\"http://www.xbrl.org/2003/iso4217\" xmlns:ex=\"http://example.com/ex\">" + string.Concat(parts) + "</xbrli:xbrl>");
        return path;
    }

    public static string Duration(string id, string start, string end, string dimensions = "")
    {
        return Context(id, "<xbrli:startDate>" + start + "</xbrli:startDate><xbrli:endDate>" + end + "</xbrli:endDate>", dimensions);
    }

    public static string Instant(string id, string date, string dimensions = "")
    {
        return Context(id, "<xbrli:instant>" + date + "</xbrli:instant>", dimensions);
    }

    private static string Context(string id, string period, string dimensions)
    {
        return "<xbrli:context id=\"" + id + "\"><xbrli:entity><xbrli:identifier scheme=\"http://example.com\">X</xbrli:identifier>" + dimensions + "</xbrli:entity><xbrli:period>" + period + "</xbrli:period></xbrli:context>";
    }

    /// <summary>
    /// Runs work in a new application domain whose App.config holds the settings ("key=value"
    /// pairs). The work reads its arguments with Args and hands its result back with Return.
    /// </summary>
    public static object RunWithSettings(string[] settings, CrossAppDomainDelegate work, params object[] args)
    {
        string config = Path.GetTempFileName();
        File.WriteAllText(config, "<configuration><appSettings>" + string.Concat(settings.Select(s => "<add key=\"" + s.Split('=')[0] + "\" value=\"" + s.Split('=')[1] + "\"/>")) + "</appSettings></configuration>");
        AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(new Uri(typeof(TestFiles).Assembly.CodeBase).LocalPath), ConfigurationFile = config };
        AppDomain domain = AppDomain.CreateDomain("settings", null, setup);
        try
        {
            domain.SetData("args", args);
            domain.DoCallBack(work);
            return domain.GetData("result");
        }
        finally
        {
            AppDomain.Unload(domain);
            File.Delete(config);
        }
    }

    public static object[] Args
    {
        get { return (object[])AppDomain.CurrentDomain.GetData("args"); }
    }

    public static void Return(object result)
    {
        AppDomain.CurrentDomain.SetData("result", result);
    }
}
