using System.Configuration;
using System.Data;
using System.IO;

/// <summary>
/// The program's store of named tables: one XML DataSet file, named by the TablesFile setting,
/// whose tables (with the keys that its inline schema gives them) the reports and evaluators load
/// by name. Creating a loader touches nothing; the file is read on the first LoadTable.
/// </summary>
internal sealed class TableLoader
{
    private DataSet tables;

    internal TableLoader()
    {
    }

    /// <summary>
    /// A copy of the named table, so that what a caller changes (keys, filters, rows) stays its own.
    /// </summary>
    public DataTable LoadTable(string name)
    {
        if (tables == null)
        {
            string file = ConfigurationManager.AppSettings["TablesFile"];
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                throw new FileNotFoundException("The table store named by the setting TablesFile is missing: '" + file + "'.", file);
            }
            DataSet store = new DataSet();
            store.ReadXml(file);
            tables = store;
        }
        if (!tables.Tables.Contains(name))
        {
            throw new DataException("The table store has no table named '" + name + "'.");
        }
        return tables.Tables[name].Copy();
    }
}

/// <summary>
/// Creates the table loader that each report and evaluator keeps.
/// </summary>
internal static class OptionFactory
{
    /// <summary>
    /// Every caller asks for a read-only loader, the only kind the store has.
    /// </summary>
    public static TableLoader CreateLoader(bool readOnly)
    {
        return new TableLoader();
    }
}
