using System;
using System.Data;
using System.Globalization;
using System.IO;

/// <summary>
/// The start: checks one instance file for one period and prints the error table, one row a line.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Arguments: the instance file, then the period's start and end dates (yyyy-MM-dd). A run that
    /// stops on an exception prints its message and exits with 1.
    /// </summary>
    internal static int Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.Error.WriteLine("usage: XbrlValidation.exe INSTANCE-FILE START-DATE END-DATE");
            return 2;
        }
        try
        {
            DateTime start = DateTime.Parse(args[1], CultureInfo.InvariantCulture);
            DateTime end = DateTime.Parse(args[2], CultureInfo.InvariantCulture);
            ReportBase report = Enums.LoadReportFromXml(Path.GetFileNameWithoutExtension(args[0]), args[0], start, end);
            DataTable errors = report.BuildReportTable();
            foreach (DataRow row in errors.Rows)
            {
                Console.WriteLine(string.Join("\t", row.ItemArray));
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }
}
