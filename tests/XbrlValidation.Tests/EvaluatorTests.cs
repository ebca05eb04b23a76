/*
 * Tests the rule evaluator that Enums.CreateDataSource returns for a schema path. The first test
 * covers its table helpers SelectFirst and ContainsPath. The second calls Initialize with a
 * definitions table and a table of element rows, then checks the sheet that LayOutSheet builds.
 * The row table's column names are read from NamespaceNames rather than written out.
 */
using System.Data;
using System.Linq;
using Xunit;

public class EvaluatorTests
{
    /// <summary>
    /// Each column name comes from NamespaceNames, and Value is joined with the suffixes CY and PY
    /// to give one value column per year.
    /// </summary>
    private static readonly string Element = NamespaceNames.GetString(-1368130077);
    private static readonly string Label = NamespaceNames.GetString(-1368159576);
    private static readonly string Value = NamespaceNames.GetString(-1368159762);
    private static readonly string Type = NamespaceNames.GetString(-1368144800);

    [Fact]
    public void SelectFirstAndContainsPath()
    {
        RuleEvaluator evaluator = Enums.CreateDataSource("taxonomy.xsd");
        DataTable table = new DataTable();
        table.Columns.Add("Name");
        table.Rows.Add("a");
        table.Rows.Add("b");

        // SelectFirst filters with a DataTable expression: a fails Name > 'a', so the first match
        // is b, and when nothing matches it gives null.
        Assert.Equal("b", evaluator.SelectFirst(table, "Name > 'a'")["Name"]);
        Assert.Null(evaluator.SelectFirst(table, "Name = 'c'"));
        // The segments of ex:Axis>ex:Member are found even though the path starts with ex:Other,
        // while ex:Gone is absent from its path, so that check fails.
        Assert.True(evaluator.ContainsPath("ex:Axis>ex:Member".Split('>'), "ex:Other|ex:Axis|ex:Member"));
        Assert.False(evaluator.ContainsPath("ex:Axis>ex:Gone".Split('>'), "ex:Axis|ex:Member"));
    }

    [Fact]
    public void TheSheetLaysOutEachRowAndContextKey()
    {
        RuleEvaluator evaluator = Enums.CreateDataSource("taxonomy.xsd");
        DataTable definitions = new DataTable();
        definitions.Columns.Add("Name");
        definitions.Columns.Add(Type);
        // Definitions are keyed by the underscore form ex_Revenue, while the rows name elements
        // with a colon, ex:Revenue.
        definitions.PrimaryKey = new[] { definitions.Columns["Name"] };
        definitions.Rows.Add("ex_Revenue", "xbrli:monetaryItemType");
        definitions.Rows.Add("ex_Staff", "xbrli:decimalItemType");
        DataTable rows = new DataTable();
        rows.Columns.Add(Element);
        rows.Columns.Add(Label);
        rows.Columns.Add(Value + "CY");
        rows.Columns.Add(Value + "PY");
        rows.Rows.Add("ex:Revenue", "Revenue", "100", "90");
        rows.Rows.Add("ex:Staff", "Staff", "7", "6");
        // ex:Undefined has no definition row, and the expected sheet leaves it out.
        rows.Rows.Add("ex:Undefined", "Undefined", "1", "1");
        string dtt;

        Assert.True(evaluator.Initialize(true, definitions, null, null, rows, null, "", "", Enums.AuditKind.PL, false, "name", out dtt));
        SheetLayout sheet = evaluator.LayOutSheet();

        Assert.Equal(Enums.AuditKind.PL, evaluator.Kind);
        // Each defined row gives one sheet row per year column, in row order and CY before PY. For
        // example, Revenue with 100 and 90 gives 'Revenue CY 100 CY' and 'Revenue PY 90 PY', with
        // both Context and Note holding the suffix.
        Assert.Equal(
            new[] { "Revenue CY 100 CY", "Revenue PY 90 PY", "Staff CY 7 CY", "Staff PY 6 PY" },
            sheet.Rows.Cast<DataRow>().Select(r => r["Label"] + " " + r["Context"] + " " + r["Value"] + " " + r["Note"]));
    }
}
