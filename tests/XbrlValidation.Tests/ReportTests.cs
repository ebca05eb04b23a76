/*
 * Tests ReportBase and the reports that Enums.CreateReport builds from instance files written by
 * TestFiles. Without the schema marker the factory gives a plain ReportBase. With
 * TestFiles.MarkedSchema, the ProductMode setting picks the report type, so those tests run in
 * their own application domain. Other tests check how the current and previous durations and
 * instants are chosen from the contexts, and how AddError fills the result table. They also check
 * what CheckPeriod and CheckNumericValues record for missing values, units and non-numeric text.
 * ResultTable stays null until the first error is added.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;
using Xunit;

public class ReportTests
{
    /// <summary>
    /// A segment member makes a context dimensional; such a context is neither chosen as a period
    /// context nor accepted by IsValidContext.
    /// </summary>
    private static readonly string Segment = "<xbrli:segment><ex:Member>A</ex:Member></xbrli:segment>";

    private static ReportBase PlainReport(params string[] parts)
    {
        return Enums.CreateReport("taxonomy.xsd", "name", TestFiles.Instance(parts), TestFiles.Start, TestFiles.End, Enums.AuditKind.PL);
    }

    /// <summary>
    /// The ex prefix must map to the same namespace URI that TestFiles.Instance declares, or no
    /// facts are selected.
    /// </summary>
    private static XmlNodeList Facts(ReportBase report, string element)
    {
        XmlNamespaceManager names = new XmlNamespaceManager(report.Document.NameTable);
        names.AddNamespace("ex", "http://example.com/ex");
        return report.Document.SelectNodes("//ex:" + element, names);
    }

    /// <summary>
    /// Each mode yields one report type. With only a previous-year context present,
    /// BuildReportTable returns a single NoContextFound row.
    /// </summary>
    [Theory]
    [InlineData("atk", "AuditReport")]
    [InlineData("drm", "AuditReport2")]
    [InlineData("acz", "AuditReportBuilder")]
    public void NoContextForThePeriodGivesOneNoContextFoundRow(string mode, string reportType)
    {
        string path = TestFiles.Instance(TestFiles.Duration("D2023", "2022-04-01", "2023-03-31"));
        // The instance path travels through Args, because the delegate runs in another application
        // domain.
        string[] result = (string[])TestFiles.RunWithSettings(new[] { "ProductMode=" + mode }, () =>
        {
            ReportBase report = Enums.CreateReport(TestFiles.MarkedSchema, "name", (string)TestFiles.Args[0], TestFiles.Start, TestFiles.End, Enums.AuditKind.BalanceSheet);
            DataTable errors = report.BuildReportTable();
            TestFiles.Return(new[] { report.GetType().Name }.Concat(errors.Rows.Cast<DataRow>().Select(r => (string)r["Category"])).ToArray());
        }, path);

        Assert.Equal(new[] { reportType, "NoContextFound" }, result);
    }

    [Theory]
    [InlineData("atk")]
    [InlineData("drm")]
    [InlineData("acz")]
    public void BothYearsDurationsWithoutInstantsLeaveCurrentInstantOnTheCurrentYear(string mode)
    {
        // Both years have durations but neither has an instant. The expected instant names still
        // pair the current instant with 2023–2024 and the previous instant with 2022–2023.
        string path = TestFiles.Instance(TestFiles.Duration("D2024", "2023-04-01", "2024-03-31"), TestFiles.Duration("D2023", "2022-04-01", "2023-03-31"));
        string[] result = (string[])TestFiles.RunWithSettings(new[] { "ProductMode=" + mode }, () =>
        {
            ReportBase report = Enums.CreateReport(TestFiles.MarkedSchema, "name", (string)TestFiles.Args[0], TestFiles.Start, TestFiles.End, Enums.AuditKind.BalanceSheet);
            string stop = string.Empty;
            try
            {
                report.BuildReportTable();
            }
            catch (System.IO.FileNotFoundException e)
            {
                // With no table store the run stops at the first rule table, after the contexts.
                stop = e.Message;
            }
            TestFiles.Return(new[] { report.CurrentInstant.GetName(), report.PreviousInstant.GetName(), stop });
        }, path);

        // Each expected name is a NamespaceNames prefix, then the earlier year, then another
        // NamespaceNames string, then the later year.
        string years = NamespaceNames.GetString(-1368193934);
        Assert.Equal(NamespaceNames.GetString(-1368193921) + "2023" + years + "2024", result[0]);
        Assert.Equal(NamespaceNames.GetString(-1368193921) + "2022" + years + "2023", result[1]);
        Assert.Contains("TablesFile", result[2]);
    }

    [Fact]
    public void ThePeriodContextsAreFoundInTheInstance()
    {
        // D2024 and I2024 end on the report end date and become current. D2023 and I2023 end a
        // year earlier and become previous, which sets PreviousPeriodEnd to 2023-03-31. DIM is
        // dimensional and H2024 covers only the last six months.
        ReportBase report = PlainReport(
            TestFiles.Duration("DIM", "2023-04-01", "2024-03-31", Segment),
            TestFiles.Duration("D2024", "2023-04-01", "2024-03-31"),
            TestFiles.Instant("I2024", "2024-03-31"),
            TestFiles.Duration("D2023", "2022-04-01", "2023-03-31"),
            TestFiles.Instant("I2023", "2023-03-31"),
            TestFiles.Duration("H2024", "2023-10-01", "2024-03-31"));

        Assert.Equal("D2024", report.CurrentDuration.GetId());
        Assert.Equal("I2024", report.CurrentInstant.GetId());
        Assert.Equal("D2023", report.PreviousDuration.GetId());
        Assert.Equal("I2023", report.PreviousInstant.GetId());
        Assert.Equal(new DateTime(2023, 3, 31), report.PreviousPeriodEnd);
        // Periods holds only the four chosen contexts. Even so, IsValidContext accepts the
        // half-year H2024 and rejects the dimensional DIM.
        Assert.Equal(new[] { "D2023", "D2024", "I2023", "I2024" }, report.Periods.Keys.OrderBy(k => k));
        Assert.True(report.IsValidContext("H2024"));
        Assert.False(report.IsValidContext("DIM"));
    }

    [Fact]
    public void CreateReportWithoutTheMarkerGivesAReportBase()
    {
        ReportBase report = PlainReport(TestFiles.Duration("D2024", "2023-04-01", "2024-03-31"));

        // With no marker the report yields no errors, and the evaluator takes the audit kind
        // passed to CreateReport.
        DataTable errors = report.BuildReportTable();

        Assert.Equal(typeof(ReportBase), report.GetType());
        Assert.Empty(errors.Rows);
        Assert.Equal(Enums.AuditKind.PL, report.Evaluator.Kind);
    }

    [Fact]
    public void AddErrorAddsOneRowForEachLengthOfDetails()
    {
        ReportBase report = PlainReport();
        string[] details = { "d1", "d2", "d3", "d4", "d5" };

        // The counts 0, 1, 3, 4 and 5 add five rows, each with that many details, so the third row
        // has d1 to d3 and DBNull in Detail4. Each call returns ResultTable itself, and the
        // element is stored with _ in place of :.
        foreach (int count in new[] { 0, 1, 3, 4, 5 })
        {
            DataTable table = report.AddError("ex:Revenue", "message", count, "node", "fact", ReportBase.ErrorCategory.InvalidValue, "context", details.Take(count).ToArray());
            Assert.Same(report.ResultTable, table);
        }

        Assert.Equal(5, report.ResultTable.Rows.Count);
        DataRow three = report.ResultTable.Rows[2];
        Assert.Equal("ex_Revenue", three["Element"]);
        Assert.Equal("InvalidValue", three["Category"]);
        Assert.Equal("d3", three["Detail3"]);
        Assert.Equal(DBNull.Value, three["Detail4"]);
        Assert.Equal("d5", report.ResultTable.Rows[4]["Detail5"]);
        // The result table also has a column whose name comes from NamespaceNames.
        Assert.True(report.ResultTable.Columns.Contains(NamespaceNames.GetString(-1368145274)));
    }

    [Fact]
    public void CheckPeriodWantsAValueInTheExpectedContext()
    {
        ReportBase report = PlainReport(
            TestFiles.Duration("D2024", "2023-04-01", "2024-03-31"),
            TestFiles.Instant("I2024", "2024-03-31"),
            TestFiles.Duration("D2023", "2022-04-01", "2023-03-31"),
            "<ex:Cash contextRef=\"I2024\">5</ex:Cash>",
            "<ex:Sales contextRef=\"D2023\">7</ex:Sales><ex:Sales contextRef=\"D2024\"> </ex:Sales>");

        // With 1, the I2024 Cash fact satisfies the check, and no error means no table is created.
        report.CheckPeriod("ex:Cash", Facts(report, "Cash"), 1, false);
        Assert.Null(report.ResultTable);

        // With 2, the blank D2024 Sales value counts as missing, and the instant-only Cash fails
        // too. Both errors name D2024 as their context, in call order.
        report.CheckPeriod("ex:Sales", Facts(report, "Sales"), 2, false);
        report.CheckPeriod("ex:Cash", Facts(report, "Cash"), 2, false);
        Assert.Equal(new[] { "ex_Sales", "ex_Cash" }, report.ResultTable.Rows.Cast<DataRow>().Select(r => (string)r["Element"]));
        Assert.All(report.ResultTable.Rows.Cast<DataRow>(), r => Assert.Equal("D2024", r["ContextRef"]));
    }

    [Fact]
    public void CheckNumericValuesWantsADeclaredUnitAndANumber()
    {
        ReportBase report = PlainReport(
            TestFiles.Duration("D2024", "2023-04-01", "2024-03-31"),
            TestFiles.Unit,
            "<ex:Good contextRef=\"D2024\" unitRef=\"INR\" id=\"f1\">1000.50</ex:Good>",
            "<ex:Bad contextRef=\"D2024\" id=\"f2\">1</ex:Bad><ex:Bad contextRef=\"D2024\" unitRef=\"USD\" id=\"f3\">1</ex:Bad><ex:Bad contextRef=\"D2024\" unitRef=\"INR\" id=\"f4\">abc</ex:Bad>");

        // A fact whose unitRef INR is declared by TestFiles.Unit and whose text is numeric passes,
        // so the method returns true.
        Assert.True(report.CheckNumericValues("ex:Good", Facts(report, "Good"), false));
        Assert.Null(report.ResultTable);

        // A missing unitRef and an undeclared USD each give InvalidUnitRef, and INR with the text
        // abc gives InvalidUnitValue. That is one row per bad fact, in document order.
        Assert.False(report.CheckNumericValues("ex:Bad", Facts(report, "Bad"), false));
        Assert.Equal(new[] { "f2 InvalidUnitRef", "f3 InvalidUnitRef", "f4 InvalidUnitValue" }, report.ResultTable.Rows.Cast<DataRow>().Select(r => r["FactId"] + " " + r["Category"]));
    }
}
