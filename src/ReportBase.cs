using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Xml;

/// <summary>
/// The report that every audit report derives from. The constructor loads the instance and finds
/// its period contexts; the rules add their findings to ResultTable through AddError. A report kind
/// with no rules of its own returns that table as BuildReportTable prepares it.
/// </summary>
public class ReportBase
{
    public enum ErrorCategory
    {
        APIValueIsNotTrue, APIValueNotPresent, AmountExceeded, BalanceCarriedDownIncrease,
        BalanceCarriedDownNotEqual, CodeDescriptionMismatch, ConditionalMissing, ContextMismatch,
        CountMismatch, DefaultMemberMissing, DependentMissing, DimensionValueNotPresent,
        DueDateNotAgreed, DuplicateElement, DuplicateInstance, DuplicateMemberValue,
        DuplicateValue, ExNihilo, ExceedsLimit, FuturDate, FutureDate, InconsistentContext,
        InconsistentDefaultValue, Invalid, InvalidAllocationAmount, InvalidAllocationCost,
        InvalidAmount, InvalidAmountActivity, InvalidAxisNumber, InvalidContext,
        InvalidContextPeriod, InvalidDate, InvalidDimension, InvalidFutyDate, InvalidId,
        InvalidInstanceSpecificValue, InvalidInstanceValue, InvalidOverUnderAllocation,
        InvalidPANNumberWithDimension, InvalidPANValue, InvalidReconciledItem,
        InvalidUniqueIdentifier, InvalidUnitRef, InvalidUnitValue, InvalidValue,
        MandatoryDimensionMissing, MemberNotFound, MemberWrongDimension, MissingDimension,
        MissingElement, MissingGroupElement, MissingLinkedContext, MissingRelatedFact,
        MonetaryInconsistent, NoContextFound, NoFuture, NoMatch, Percent, PeriodExceedsLimit,
        PluralValueNotPresent, PreChangeInformationDifferent, PreviousPeriodRepeated,
        PreviousYearValueMissing, PureInconsistency, RelatedValueNotPresent, RequiredMemberMissing,
        SameValue, SiblingMemberMissing, SpreadSheet, Sum_ExtensionMiscast, TimePeriodMore,
        TotalMismatch, ValidPANNumber, ValueCarriedDownNotEqual, WildCardNotAllowed
    }

    private const string InstanceNamespace = "http://www.xbrl.org/2003/instance";
    private readonly Enums.AuditKind kind;
    private readonly HashSet<string> plainContexts = new HashSet<string>();
    private readonly HashSet<string> units = new HashSet<string>();

    /// <summary>
    /// Loads the instance file and registers the contexts of the period (CurrentDuration,
    /// CurrentInstant) and of the year before it (PreviousDuration, PreviousInstant): each is the
    /// first context without a segment or scenario whose period matches.
    /// </summary>
    public ReportBase(string name, string instancePath, DateTime periodStart, DateTime periodEnd, Enums.AuditKind kind)
    {
        this.kind = kind;
        PeriodStart = periodStart;
        PeriodEnd = periodEnd;
        PreviousPeriodEnd = periodStart.AddDays(-1);
        Periods = new Dictionary<string, PeriodInfo>();
        Evaluator = new RuleEvaluator();
        Document = new XmlDocument();
        // As in Enums.LoadReportFromXml, no external DTDs or entities are fetched.
        Document.XmlResolver = null;
        Document.Load(instancePath);
        FindPeriods();
    }

    public XmlDocument Document { get; set; }

    /// <summary>True once Enums.LoadReportFromXml has handed the report its parsed document.</summary>
    public bool LoadedFromXml { get; set; }

    public XmlNamespaceManager NamespaceManager { get; set; }

    public RuleEvaluator Evaluator { get; set; }

    /// <summary>The error table: one row for each finding.</summary>
    public DataTable ResultTable { get; set; }

    public PeriodInfo CurrentInstant { get; set; }

    public PeriodInfo CurrentDuration { get; set; }

    public PeriodInfo PreviousInstant { get; set; }

    public PeriodInfo PreviousDuration { get; set; }

    /// <summary>The period contexts by name.</summary>
    public Dictionary<string, PeriodInfo> Periods { get; private set; }

    public DateTime PeriodStart { get; private set; }

    public DateTime PeriodEnd { get; private set; }

    /// <summary>The day before PeriodStart: the end of the year before the period.</summary>
    public DateTime PreviousPeriodEnd { get; private set; }

    private void FindPeriods()
    {
        XmlNamespaceManager xbrli = new XmlNamespaceManager(Document.NameTable);
        xbrli.AddNamespace("xbrli", InstanceNamespace);
        foreach (XmlNode unit in Document.SelectNodes("//xbrli:unit", xbrli))
        {
            units.Add(GetAttribute(unit, "id"));
        }
        foreach (XmlNode context in Document.SelectNodes("//xbrli:context[not(xbrli:entity/xbrli:segment) and not(xbrli:scenario)]", xbrli))
        {
            string id = GetAttribute(context, "id");
            plainContexts.Add(id);
            XmlNode instant = context.SelectSingleNode("xbrli:period/xbrli:instant", xbrli);
            XmlNode start = context.SelectSingleNode("xbrli:period/xbrli:startDate", xbrli);
            XmlNode end = context.SelectSingleNode("xbrli:period/xbrli:endDate", xbrli);
            if (instant != null)
            {
                DateTime date = ReadDate(instant);
                if (CurrentInstant == null && date == PeriodEnd.Date)
                {
                    CurrentInstant = Register(id, Enums.CalcMode.Instant, date);
                }
                else if (PreviousInstant == null && date == PreviousPeriodEnd.Date)
                {
                    PreviousInstant = Register(id, Enums.CalcMode.Instant, date);
                }
            }
            else if (start != null && end != null)
            {
                DateTime from = ReadDate(start);
                DateTime to = ReadDate(end);
                if (CurrentDuration == null && from == PeriodStart.Date && to == PeriodEnd.Date)
                {
                    CurrentDuration = Register(id, Enums.CalcMode.DateRange, to);
                }
                else if (PreviousDuration == null && from == PeriodStart.Date.AddYears(-1) && to == PreviousPeriodEnd.Date)
                {
                    PreviousDuration = Register(id, Enums.CalcMode.DateRange, to);
                }
            }
        }
    }

    private static DateTime ReadDate(XmlNode node)
    {
        return DateTime.Parse(node.InnerText.Trim(), CultureInfo.InvariantCulture).Date;
    }

    private PeriodInfo Register(string contextId, Enums.CalcMode calcMode, DateTime date)
    {
        PeriodInfo period = new PeriodInfo(contextId, calcMode);
        period.SetInstant(ValueConverter.ToDateText(date));
        Periods[period.GetName()] = period;
        return period;
    }

    /// <summary>
    /// Prepares ResultTable (keeping any finding already in it) and hands the report's kind to its
    /// Evaluator. Reports with rules call it before their rule loop.
    /// </summary>
    public virtual DataTable BuildReportTable()
    {
        if (ResultTable == null)
        {
            ResultTable = CreateResultTable();
        }
        Evaluator.Kind = kind;
        return ResultTable;
    }

    private static DataTable CreateResultTable()
    {
        DataTable table = new DataTable();
        // The reports number their findings through this same name.
        table.Columns.Add(NamespaceNames.GetString(-1368145274), typeof(int));
        table.Columns.Add("Element");
        table.Columns.Add("Message");
        table.Columns.Add("Code", typeof(int));
        table.Columns.Add("NodeName");
        table.Columns.Add("FactId");
        table.Columns.Add("Category");
        table.Columns.Add("ContextRef");
        for (int i = 1; i <= 5; i++)
        {
            table.Columns.Add("Detail" + i);
        }
        return table;
    }

    /// <summary>
    /// Adds one finding, with the element in '_' form and up to five details, and returns
    /// ResultTable, which it creates when there is none yet.
    /// </summary>
    public DataTable AddError(string element, string message, int code, string nodeName, string factId, ErrorCategory category, string contextRef, params string[] details)
    {
        if (ResultTable == null)
        {
            ResultTable = CreateResultTable();
        }
        DataRow row = ResultTable.NewRow();
        row["Element"] = element.Replace(':', '_');
        row["Message"] = message;
        row["Code"] = code;
        row["NodeName"] = nodeName;
        row["FactId"] = factId;
        row["Category"] = category.ToString();
        row["ContextRef"] = contextRef;
        for (int i = 0; i < details.Length; i++)
        {
            row["Detail" + (i + 1)] = details[i];
        }
        ResultTable.Rows.Add(row);
        return ResultTable;
    }

    /// <summary>
    /// The attribute's value, or "" when the node has no such attribute.
    /// </summary>
    public string GetAttribute(XmlNode node, string name)
    {
        XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
        return attribute == null ? string.Empty : attribute.Value;
    }

    /// <summary>
    /// True for the id of a context without a segment or scenario: the contexts whose period the
    /// rules compare with the period contexts. Facts in dimensional contexts are not compared.
    /// </summary>
    public bool IsValidContext(string contextRef)
    {
        return plainContexts.Contains(contextRef);
    }

    /// <summary>
    /// The text that a message shows for a fact's context: the context, and the fact's second
    /// reference after it when it has one.
    /// </summary>
    public string DescribeContext(string contextRef, string reference)
    {
        return reference.Length == 0 ? contextRef : contextRef + ", " + reference;
    }

    /// <summary>
    /// The text that a message shows for a member path (parts joined by '>').
    /// </summary>
    public string DescribeMember(string memberPath)
    {
        return string.Join(" > ", memberPath.Split('>'));
    }

    /// <summary>
    /// The NotNillable rule: the element needs a fact with a value in the expected period context,
    /// the current instant for periodKind 1 and the current duration otherwise. useParent: every
    /// caller passes false, and the fact's own context is read.
    /// </summary>
    public void CheckPeriod(string element, XmlNodeList facts, int periodKind, bool useParent)
    {
        PeriodInfo expected = periodKind == 1 ? CurrentInstant : CurrentDuration;
        foreach (XmlNode fact in facts)
        {
            if (GetAttribute(fact, "contextRef") == expected.GetId() && fact.InnerText.Trim().Length > 0)
            {
                return;
            }
        }
        AddError(element, element + " has no value in context " + expected.GetName() + ".", 18, string.Empty, string.Empty, ErrorCategory.MissingElement, expected.GetName());
    }

    /// <summary>
    /// The UnitRef rule: each fact needs a unit that the instance declares and a number for its
    /// value. Adds a finding for each fact that fails and returns true when all pass. useParent:
    /// every caller passes false, and the fact's own context is read.
    /// </summary>
    public bool CheckNumericValues(string element, XmlNodeList facts, bool useParent)
    {
        bool passed = true;
        foreach (XmlNode fact in facts)
        {
            string unitRef = GetAttribute(fact, "unitRef");
            string text = fact.InnerText.Trim();
            decimal number;
            if (!units.Contains(unitRef))
            {
                AddError(element, element + " refers to no unit of the instance: '" + unitRef + "'.", 100, string.Empty, GetAttribute(fact, "id"), ErrorCategory.InvalidUnitRef, GetAttribute(fact, "contextRef"), unitRef);
                passed = false;
            }
            else if (text.Length > 0 && !decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                AddError(element, element + " is not a number: '" + text + "'.", 100, string.Empty, GetAttribute(fact, "id"), ErrorCategory.InvalidUnitValue, GetAttribute(fact, "contextRef"), unitRef);
                passed = false;
            }
        }
        return passed;
    }
}
