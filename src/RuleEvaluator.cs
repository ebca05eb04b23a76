using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// The evaluator that a report reads its taxonomy through: the element, presentation and dimension
/// tables, lookups on them, the XBRL type tests, and the routine that lays a report's rows out in
/// the sheet through the hooks that a product's evaluator (ItemCollection and its siblings)
/// overrides. Tables handed to Initialize are the ones used; the others come from the program's
/// table store when first asked for.
/// </summary>
public class RuleEvaluator
{
    private readonly TableLoader tableLoader = OptionFactory.CreateLoader(true);
    private DataTable elementTable;
    private DataTable dimensionTable;
    private DataTable presentationTable;
    private DataTable sheetRows;
    private bool includePresentation;

    /// <summary>The kind of report the evaluator serves.</summary>
    public Enums.AuditKind Kind { get; set; }

    /// <summary>Standalone or consolidated statements.</summary>
    public Enums.ConsolidationMode ConsolidationMode;

    /// <summary>The primary context key of the sheet.</summary>
    public string PrimaryContext = string.Empty;

    public bool ats;

    public bool att;

    /// <summary>Overridden cells, keyed by the text that ItemCollection builds for a row and context.</summary>
    public Dictionary<string, string> OverrideDictionary = new Dictionary<string, string>();

    public RuleEvaluator()
    {
    }

    /// <summary>
    /// The schema path picks the evaluator in Enums.CreateDataSource; the base keeps nothing of it.
    /// </summary>
    public RuleEvaluator(string sCPath)
    {
    }

    /// <summary>
    /// The element definitions, keyed for Rows.Find by element name in '_' form.
    /// </summary>
    public DataTable GetElementTable()
    {
        LoadElementDetails();
        return elementTable;
    }

    public void LoadElementDetails()
    {
        elementTable = elementTable ?? tableLoader.LoadTable("Elements");
    }

    public DataTable GetPresentationTable()
    {
        LoadPresentation();
        return presentationTable;
    }

    public void LoadPresentation()
    {
        presentationTable = presentationTable ?? tableLoader.LoadTable("Presentation");
    }

    public DataTable GetDimensionTable()
    {
        dimensionTable = dimensionTable ?? tableLoader.LoadTable("Dimensions");
        return dimensionTable;
    }

    /// <summary>
    /// The first row that the filter selects, or null when none does.
    /// </summary>
    public DataRow SelectFirst(DataTable table, string filter)
    {
        DataRow[] rows = table.Select(filter);
        return rows.Length > 0 ? rows[0] : null;
    }

    /// <summary>
    /// True when every part of a member path occurs in the paths text.
    /// </summary>
    public bool ContainsPath(string[] parts, string paths)
    {
        foreach (string part in parts)
        {
            if (paths.IndexOf(part.Trim(), StringComparison.Ordinal) < 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>A text type: string item types and text blocks.</summary>
    public static bool IsTextType(string type)
    {
        return IsType(type, "stringItemType") || IsTextBlockType(type);
    }

    /// <summary>A percent type.</summary>
    public static bool IsPercentType(string type)
    {
        return IsType(type, "percentItemType");
    }

    /// <summary>A pure (ratio) type, written like a percent.</summary>
    public static bool IsPureType(string type)
    {
        return IsType(type, "pureItemType");
    }

    /// <summary>A text block, whose value is the text column.</summary>
    public static bool IsTextBlockType(string type)
    {
        return IsType(type, "textBlockItemType");
    }

    /// <summary>A boolean type.</summary>
    public static bool IsBooleanType(string type)
    {
        return IsType(type, "booleanItemType");
    }

    private static bool IsType(string type, string itemType)
    {
        return type.EndsWith(itemType, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The base evaluator has no account table of its own.
    /// </summary>
    public virtual DataTable GetAccountTable()
    {
        return null;
    }

    /// <summary>
    /// Whether the element goes into the export; the base keeps every element.
    /// </summary>
    public virtual bool ShouldIncludeElement(string sElement, string sContext, bool bAbstract)
    {
        return true;
    }

    public virtual string ResolveCode(string sColor, string sDefultColor)
    {
        return sDefultColor;
    }

    public virtual int ResolveMaxLength(string sColor, int iDefultSize)
    {
        return iDefultSize;
    }

    /// <summary>
    /// Keeps the tables and the report kind it is handed: tElements as the element definitions,
    /// tMember as the dimension table, tPre as the presentation table and tPreElements as the rows
    /// that LayOutSheet lays out. dtt is left empty.
    /// </summary>
    public virtual bool Initialize(bool bInclude, DataTable tElements, DataTable tLables, DataTable tMember, DataTable tPreElements, DataTable tPre, string sPreRole, string sNegPreRole, Enums.AuditKind rType, bool bAddNewElement, string sCName, out string dtt)
    {
        includePresentation = bInclude;
        elementTable = tElements;
        dimensionTable = tMember;
        sheetRows = tPreElements;
        presentationTable = tPre;
        Kind = rType;
        dtt = string.Empty;
        return true;
    }

    /// <summary>
    /// Lays the rows handed to Initialize out in the sheet: for each row and each context key (the
    /// rows' value columns name them), a row that ShouldSkipRow keeps and whose element has a
    /// definition becomes one line with its label, value, note, code and length.
    /// </summary>
    public SheetLayout LayOutSheet()
    {
        SheetLayout layout = CreateLayout();
        string valuePrefix = NamespaceNames.GetString(-1368159762);
        List<string> keys = new List<string>();
        foreach (DataColumn column in sheetRows.Columns)
        {
            if (column.ColumnName.StartsWith(valuePrefix, StringComparison.Ordinal) && column.ColumnName != valuePrefix)
            {
                keys.Add(column.ColumnName.Substring(valuePrefix.Length));
            }
        }
        DataTable definitions = GetElementTable();
        foreach (DataRow dr in sheetRows.Rows)
        {
            string element = ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]);
            DataRow drY = definitions.Rows.Find(element.Replace(':', '_'));
            if (drY == null)
            {
                continue;
            }
            string type = ValueConverter.ToStr(drY[NamespaceNames.GetString(-1368144800)]);
            foreach (string sKey in keys)
            {
                if (!ShouldSkipRow(dr, sKey, includePresentation))
                {
                    layout.Rows.Add(element, sKey, BuildLabel(dr, sKey), FormatValue(dr, drY, sKey), ResolveNote(dr, drY, sKey, sKey), ResolveCode(type, string.Empty), ResolveMaxLength(type, 0));
                }
            }
        }
        return layout;
    }

    protected virtual SheetLayout CreateLayout()
    {
        return new SheetLayout();
    }

    /// <summary>
    /// True to leave the row out of the sheet; the base keeps every row.
    /// </summary>
    protected virtual bool ShouldSkipRow(DataRow dr, string sContext, bool bConsiderPre)
    {
        return false;
    }

    /// <summary>
    /// True when the row's cell in this context is overridden; the base overrides none.
    /// </summary>
    protected virtual bool IsInOverrideDictionary(DataRow dr, string sContext)
    {
        return false;
    }

    /// <summary>
    /// The row's label as it stands.
    /// </summary>
    protected virtual string BuildLabel(DataRow dr, string sKey)
    {
        return ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368159576)]);
    }

    /// <summary>
    /// The row's value in this context as it stands.
    /// </summary>
    protected virtual string FormatValue(DataRow dr, DataRow drY, string sKey)
    {
        return ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368159762) + sKey]);
    }

    /// <summary>
    /// The note for the cell: the context as the file names it.
    /// </summary>
    protected virtual string ResolveNote(DataRow dr, DataRow drY, string sContext, string sContextInFile)
    {
        return sContextInFile;
    }

    /// <summary>
    /// Copies director and company values into a row; the base has none to copy.
    /// </summary>
    public virtual void CopyCompanyValues(DataRow dr, DataRow drDir, DataRow drEmpty, string sContext, DateTime tPYear, DateTime tCYear, Enums.ConsolidationMode mode)
    {
    }
}
