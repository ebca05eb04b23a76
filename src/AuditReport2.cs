/*
 * Runs a table-driven set of checks over the XML document held by ReportBase and returns the
 * findings as a numbered DataTable. The constructor sets up an evaluator and a namespace manager.
 * BuildReportTable first makes sure the period contexts exist through EnsurePeriods, then loads
 * lookup tables and walks the rule table chosen by audit kind. For each rule it maps the action
 * text to an index through a static dictionary and runs one of 31 switch cases; each case selects
 * facts by XPath and calls AddError for every finding. After the rules, a second pass checks
 * default and sibling dimension members, and the rows are sorted and numbered before a copy is
 * returned. CheckPanNumbers and CheckDuplicates are called from switch cases, CompareDates serves
 * ParseLatestDate, and the currentFactId field carries the last fact id from one check to the
 * next, across rules too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// The class keeps only two fields of its own. The document, namespace manager, evaluator, period
/// contexts and result table are all reached through base members. Every check records its findings
/// by calling AddError, and some call sites store AddError's return value back into ResultTable.
/// </summary>
internal sealed class AuditReport2 : ReportBase
{
    /// <summary>
    /// Id of the fact being checked, read from a node attribute. Cases 2, 5, 6, 7, 8, 10, 11 and
    /// 12, CheckPanNumbers and the default-member pass set it for each node. Cases 3, 13, 15, 18
    /// and 21 pass it to AddError without setting it, so there it holds whatever the last setter
    /// stored, possibly during an earlier rule. Nothing clears it between rules.
    /// </summary>
    private string currentFactId = string.Empty;
    /// <summary>
    /// Created with the instance, before the constructor body runs. BuildReportTable loads the
    /// member, exception, code and rule tables by name through this loader, once per build.
    /// </summary>
    private TableLoader tableLoader = OptionFactory.CreateLoader(true);

    /// <summary>
    /// Passes every argument to ReportBase, then replaces the evaluator and builds the namespace
    /// manager. base.Document is read here, so the base constructor has to have set it already.
    /// </summary>
    public AuditReport2(string reportName, string filePath, DateTime startDate, DateTime endDate, Enums.AuditKind kind) : base(reportName, filePath, startDate, endDate, kind)
    {
        base.Evaluator = new ReportContext();
        // The manager is built over the document's own NameTable, so prefixes and element names
        // resolve against the same atomized strings. The SelectNodes calls in this class pass this
        // manager, and an XPath whose prefix is not registered here makes that call throw an
        // XPathException.
        base.NamespaceManager = new XmlNamespaceManager(base.Document.NameTable);
        base.NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));
        if (kind == Enums.AuditKind.CostAudit)
        {
            base.NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368219730), NamespaceNames.GetString(-1368219744));
        }
        else
        {
            base.NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368219730), NamespaceNames.GetString(-1368219744));
        }
    }

    /// <summary>
    /// Produces the report. When EnsurePeriods finds no current duration, it returns ResultTable
    /// untouched. Otherwise it runs every row of the kind's rule table, then the default and
    /// sibling member pass, and returns a sorted, numbered copy of ResultTable. A rule whose
    /// element is not in the element table, whose role is excluded, or whose action has no index is
    /// skipped without adding any row.
    /// </summary>
    public override DataTable BuildReportTable()
    {
        // When EnsurePeriods returns true it may already have added instant periods and a
        // NoContextFound row. In that case base.BuildReportTable is never called, no lookup table
        // is loaded and no rule runs.
        if (this.EnsurePeriods())
        {
            return base.ResultTable;
        }
        // The base preparation runs only after the period check succeeds, and before any lookup
        // table is loaded or any rule is evaluated.
        base.BuildReportTable();
        new ReportContext();
        // The element table is searched with Rows.Find inside the rule loop. That call needs a
        // primary key on the table and throws MissingPrimaryKeyException without one.
        DataTable elementTable = base.Evaluator.GetElementTable();
        base.Evaluator.LoadElementDetails();
        // Three lookup tables are loaded once per build and reused by every rule. memberTable and
        // exceptionTable are used by the default and sibling member pass after the loop, and
        // codeTable is used by case 24.
        string defaultTableName = NamespaceNames.GetString(-1368139985);
        DataTable memberTable = this.tableLoader.LoadTable(defaultTableName);
        string exceptionTableName = NamespaceNames.GetString(-1368140091);
        DataTable exceptionTable = this.tableLoader.LoadTable(exceptionTableName);
        string codeTableName = NamespaceNames.GetString(-1368219798);
        DataTable codeTable = this.tableLoader.LoadTable(codeTableName);
        // The presentation table serves three lookups: the role rows of each rule's element, the
        // path rows in case 15, and Rows.Find by presentation id in the final pass. Rows.Find
        // requires the table to have a primary key.
        DataTable presentationTable = base.Evaluator.GetPresentationTable();
        base.Evaluator.LoadPresentation();
        // These locals are declared once and reused by every rule. The text fields are cleared at
        // the top of each iteration and nodes is re-selected for each rule. relatedNodes is only
        // reassigned, so a branch that skips its own query still sees the selection some earlier
        // code left there.
        DataTable rulesTable = null;
        DataRow elementRow = null;
        XmlNodeList nodes = null;
        XmlNodeList relatedNodes = null;
        string role = string.Empty;
        string related = string.Empty;
        string option1 = string.Empty;
        string option2 = string.Empty;
        string option3 = string.Empty;
        string action = string.Empty;
        string element = string.Empty;
        int periodKind = 0;
        string ruleTableName = string.Empty;
        string option4 = string.Empty;
        // The audit kind picks the rule table that drives the loop. Any kind other than CostAudit
        // gets the second table, while the role test below separates CostAudit from CostCompliance
        // explicitly.
        if (base.Evaluator.Kind == Enums.AuditKind.CostAudit)
        {
            ruleTableName = NamespaceNames.GetString(-1368219904);
            rulesTable = this.tableLoader.LoadTable(ruleTableName);
        }
        else
        {
            ruleTableName = NamespaceNames.GetString(-1368219941);
            rulesTable = this.tableLoader.LoadTable(ruleTableName);
        }
        // One pass per rule row, in table order. Rows add errors independently. Order matters only
        // where a case reads currentFactId, or where it looks in ResultTable for a row an earlier
        // rule may already have added (case 15, CheckDuplicates and the final pass).
        for (int ruleIndex = 0; ruleIndex < rulesTable.Rows.Count; ruleIndex++)
        {
            related = string.Empty;
            option1 = string.Empty;
            option2 = string.Empty;
            option3 = string.Empty;
            action = string.Empty;
            element = string.Empty;
            option4 = string.Empty;
            role = string.Empty;
            // Seven columns are read as text. action picks the switch case; element and related
            // name the facts being compared. option1 to option4 carry filters, fixed texts or
            // comma lists whose meaning differs from case to case, so a column may be unused by a
            // given action.
            action = ValueConverter.ToStr(rulesTable.Rows[ruleIndex][NamespaceNames.GetString(-1368140036)]);
            element = ValueConverter.ToStr(rulesTable.Rows[ruleIndex][NamespaceNames.GetString(-1368159485)]);
            related = ValueConverter.ToStr(rulesTable.Rows[ruleIndex][NamespaceNames.GetString(-1368139461)]);
            option1 = ValueConverter.ToStr(rulesTable.Rows[ruleIndex][NamespaceNames.GetString(-1368139579)]);
            option2 = ValueConverter.ToStr(rulesTable.Rows[ruleIndex][NamespaceNames.GetString(-1368186441)]);
            option3 = ValueConverter.ToStr(rulesTable.Rows[ruleIndex][NamespaceNames.GetString(-1368184972)]);
            option4 = ValueConverter.ToStr(rulesTable.Rows[ruleIndex][NamespaceNames.GetString(-1368220010)]);
            // The element table is keyed by the '_' form of the name, so every ':' is turned into
            // '_' before Rows.Find. A rule whose element is not found is skipped entirely, before
            // any fact is selected.
            elementRow = elementTable.Rows.Find(element.Replace(':', '_'));
            if (elementRow == null)
            {
                continue;
            }
            // periodKind is 1 when the element row's period column, lower-cased, equals the fixed
            // text, and 2 for any other value, empty included. Case 0 passes it on, and case 1
            // uses it to choose between the current instant and the current duration.
            periodKind = (ValueConverter.ToStr(elementRow[NamespaceNames.GetString(-1368142075)]).ToLower() == NamespaceNames.GetString(-1368144221)) ? 1 : 2;
            // The XPath uses the ':' form, the reverse of the Find key: every '_' in the rule's
            // element becomes ':'. So a rule written as p_X selects p:X facts. This selection is
            // what cases that do not re-query start from.
            nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element.Replace('_', ':'), base.NamespaceManager);
            DataRow[] roleRows = null;
            // The role filter is built by plain concatenation around the '_' form of the element.
            // Element text that breaks DataTable filter syntax, such as an unpaired single quote,
            // makes Select throw.
            roleRows = presentationTable.Select(NamespaceNames.GetString(-1368140142) + element.Replace(':', '_') + NamespaceNames.GetString(-1368147519));
            if ((roleRows != null) && (roleRows.Length > 0))
            {
                // The role that is kept is the last matching row in table order. When no row
                // matches, role stays empty.
                for (int roleIndex = 0; roleIndex < roleRows.Length; roleIndex++)
                {
                    // Only CostAudit and CostCompliance can set a role, each by looking for its
                    // own fixed text in the role column. For any other kind the loop runs but role
                    // stays empty.
                    if (base.Evaluator.Kind == Enums.AuditKind.CostAudit)
                    {
                        if (ValueConverter.ToStr(roleRows[roleIndex][NamespaceNames.GetString(-1368140123)]).Contains(NamespaceNames.GetString(-1368219995)))
                        {
                            role = ValueConverter.ToStr(roleRows[roleIndex][NamespaceNames.GetString(-1368140123)]);
                        }
                    }
                    else if ((base.Evaluator.Kind == Enums.AuditKind.CostCompliance) && ValueConverter.ToStr(roleRows[roleIndex][NamespaceNames.GetString(-1368140123)]).Contains(NamespaceNames.GetString(-1368219981)))
                    {
                        role = ValueConverter.ToStr(roleRows[roleIndex][NamespaceNames.GetString(-1368140123)]);
                    }
                }
            }
            else
            {
                // The select above returned no rows, so the element has no role.
                role = string.Empty;
            }
            // Only CostAudit rules are skipped by role. Under CostCompliance a matching role is
            // still kept, but role is read nowhere else, so it has no effect there.
            if ((base.Evaluator.Kind == Enums.AuditKind.CostAudit) && (Array.IndexOf<string>(Constants.ExcludedRoles, role) >= 0))
            {
                continue;
            }
            if (action == null)
            {
                continue;
            }
            // The action map is static and is built once, by the first rule that reaches this
            // point. Later rules and later reports reuse it. Map is assigned only after all
            // entries are added, so if an Add throws on a duplicate action text, Map stays null
            // and the next build tries again.
            if (ActionIndex.Map == null)
            {
                // Capacity 31 matches the 31 entries, indexes 0 to 30, one for each case of the
                // switch below. Adding an action means adding both an entry here and a case with
                // that index.
                Dictionary<string, int> actionIndexes = new Dictionary<string, int>(31);
                actionIndexes.Add(NamespaceNames.GetString(-1368140288), 0);
                actionIndexes.Add(NamespaceNames.GetString(-1368140301), 1);
                actionIndexes.Add(NamespaceNames.GetString(-1368140392), 2);
                actionIndexes.Add(NamespaceNames.GetString(-1368140354), 3);
                actionIndexes.Add(NamespaceNames.GetString(-1368140444), 4);
                actionIndexes.Add(NamespaceNames.GetString(-1368140772), 5);
                actionIndexes.Add(NamespaceNames.GetString(-1368140430), 6);
                actionIndexes.Add(NamespaceNames.GetString(-1368138799), 7);
                actionIndexes.Add(NamespaceNames.GetString(-1368220095), 8);
                actionIndexes.Add(NamespaceNames.GetString(-1368140528), 9);
                actionIndexes.Add(NamespaceNames.GetString(-1368138839), 10);
                actionIndexes.Add(NamespaceNames.GetString(-1368140637), 11);
                actionIndexes.Add(NamespaceNames.GetString(-1368138872), 12);
                actionIndexes.Add(NamespaceNames.GetString(-1368138952), 13);
                actionIndexes.Add(NamespaceNames.GetString(-1368139069), 14);
                actionIndexes.Add(NamespaceNames.GetString(-1368139092), 15);
                actionIndexes.Add(NamespaceNames.GetString(-1368140583), 16);
                actionIndexes.Add(NamespaceNames.GetString(-1368139019), 17);
                actionIndexes.Add(NamespaceNames.GetString(-1368220061), 18);
                actionIndexes.Add(NamespaceNames.GetString(-1368138802), 19);
                actionIndexes.Add(NamespaceNames.GetString(-1368139131), 20);
                actionIndexes.Add(NamespaceNames.GetString(-1368220154), 21);
                actionIndexes.Add(NamespaceNames.GetString(-1368220107), 22);
                actionIndexes.Add(NamespaceNames.GetString(-1368220171), 23);
                actionIndexes.Add(NamespaceNames.GetString(-1368220266), 24);
                actionIndexes.Add(NamespaceNames.GetString(-1368220232), 25);
                actionIndexes.Add(NamespaceNames.GetString(-1368220327), 26);
                actionIndexes.Add(NamespaceNames.GetString(-1368220302), 27);
                actionIndexes.Add(NamespaceNames.GetString(-1368220372), 28);
                actionIndexes.Add(NamespaceNames.GetString(-1368220359), 29);
                actionIndexes.Add(NamespaceNames.GetString(-1368220478), 30);
                ActionIndex.Map = actionIndexes;
            }
            int actionIndex;
            // The dictionary uses the default string comparer, which is ordinal and
            // case-sensitive. An action spelled with different case or with extra spaces finds no
            // index, and the rule is skipped without any error row.
            if (!ActionIndex.Map.TryGetValue(action, out actionIndex))
            {
                continue;
            }
            // Each case reads the rule fields and the nodes selection, and several first replace
            // nodes with their own query. Unless a case says otherwise, one error is added for
            // each offending fact. The message, the numeric argument and the detail array passed
            // to AddError differ from case to case.
            switch (actionIndex)
            {
                // Delegates the period check to CheckPeriod, passing the facts selected for the
                // element and its periodKind.
                case 0:
                    this.CheckPeriod(element, nodes, periodKind, false);
                    break;

                case 1:
                {
                    string contextRef = string.Empty;
                    // Having no fact at all for the element is itself an error. Here the message
                    // and detail always use the current instant's name, whatever periodKind is,
                    // and the loop below does not run.
                    if (nodes.Count == 0)
                    {
                        AddError(element, NamespaceNames.GetString(-1368220443) + base.CurrentInstant.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ErrorCategory.InvalidContextPeriod, base.CurrentInstant.GetName(), new string[] { string.Empty, string.Empty, string.Empty });
                        break;
                    }
                    // Each fact whose contextRef passes IsValidContext must point at the current
                    // context of its kind: the instant when periodKind is 1, the duration
                    // otherwise. A fact in any other context adds one InvalidContextPeriod row
                    // carrying its dimension, member path and typed value. Facts that fail
                    // IsValidContext are ignored.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        contextRef = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                        if (IsValidContext(contextRef))
                        {
                            if (periodKind == 1)
                            {
                                if (base.CurrentInstant.GetId() != contextRef)
                                {
                                    AddError(element, NamespaceNames.GetString(-1368220523) + base.CurrentInstant.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ErrorCategory.InvalidContextPeriod, base.CurrentInstant.GetName(), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                                }
                            }
                            else if (base.CurrentDuration.GetId() != contextRef)
                            {
                                AddError(element, NamespaceNames.GetString(-1368220523) + base.CurrentDuration.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ErrorCategory.InvalidContextPeriod, base.CurrentDuration.GetName(), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                            }
                        }
                    }
                    break;
                }
                case 2:
                {
                    // The fact set is narrowed in this order. If option1 is set, it is the filter.
                    // Otherwise, if option2's first comma field converts to 0, option2's second
                    // field is the filter. Otherwise the element's full selection stays. Reaching
                    // that Split(...)[1] with an option2 that has no comma throws
                    // IndexOutOfRangeException.
                    if (option1 != string.Empty)
                    {
                        nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    }
                    else if (option2 != string.Empty)
                    {
                        if (ValueConverter.ToInt(option2.Split(new char[] { ',' })[0]) == 0)
                        {
                            nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + option2.Split(new char[] { ',' })[1] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                    }
                    // currentFactId is set from each fact that reaches the related lookup, so the
                    // rows of this case carry the id of the fact they are about.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // When option2 is a comma list, only positive values are checked; a fact
                        // whose value is 0 or below is skipped before any related lookup.
                        if (option2.Contains(',') && (ValueConverter.ToDouble(nodes[i].InnerText) <= 0.0))
                        {
                            continue;
                        }
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        // The related fact must share the fact's contextRef. It must also share
                        // the member path when option2 is a comma list or the fact has a
                        // dimension. A fact with no dimension and a plain option2 is matched on
                        // context alone.
                        if (option2.Contains(','))
                        {
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        else if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) != string.Empty)
                        {
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        else
                        {
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        // A missing related fact adds one error, worded by the first test that
                        // holds. If option3 equals the fixed text, the row is reported on related
                        // with numeric argument 80. Otherwise a comma-list option2 reports on
                        // related, and a fact without or with a dimension reports on element.
                        // Member paths are cut after their last '#', and '~' becomes a space.
                        if (relatedNodes.Count == 0)
                        {
                            if (option3 == NamespaceNames.GetString(-1368220588))
                            {
                                AddError(related, NamespaceNames.GetString(-1368220569) + element + NamespaceNames.GetString(-1368220648) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368220613) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368202295) + option1.Substring(option1.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 80, string.Empty, this.currentFactId, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), string.Empty, option2, related });
                            }
                            else if (option2.Contains(','))
                            {
                                AddError(related, NamespaceNames.GetString(-1368138141) + element + NamespaceNames.GetString(-1368202274) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368202258) + option4 + NamespaceNames.GetString(-1368220613) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368202295) + option3.Substring(option3.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.currentFactId, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), option4, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), option3, related });
                            }
                            else if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                            {
                                AddError(element, NamespaceNames.GetString(-1368202329) + related + NamespaceNames.GetString(-1368202430) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.currentFactId, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), related });
                            }
                            else
                            {
                                AddError(element, NamespaceNames.GetString(-1368202329) + related + NamespaceNames.GetString(-1368202394) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.currentFactId, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), related });
                            }
                        }
                    }
                    break;
                }
                case 3:
                {
                    string[] members = null;
                    relatedNodes = null;
                    // Collects the distinct member paths of the related element's facts, selected
                    // under another query prefix with the '_' form of related. Then every such
                    // member must also have an element fact.
                    relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368179413) + related.Replace(':', '_') + NamespaceNames.GetString(-1368183776), base.NamespaceManager);
                    // The array is as long as the related selection. A path already present leaves
                    // its slot null, so paths P, Q, P give [P, Q, null]. An empty selection gives
                    // a zero-length array, and the break below ends the case.
                    members = new string[relatedNodes.Count];
                    if (relatedNodes.Count > 0)
                    {
                        for (int j = 0; j < relatedNodes.Count; j++)
                        {
                            if (Array.IndexOf<string>(members, GetAttribute(relatedNodes[j], NamespaceNames.GetString(-1368145388))) == -1)
                            {
                                members[j] = GetAttribute(relatedNodes[j], NamespaceNames.GetString(-1368145388));
                            }
                        }
                    }
                    if ((members == null) || (members.Length <= 0))
                    {
                        break;
                    }
                    for (int j = 0; j < members.Length; j++)
                    {
                        // Null slots left by de-duplication fall to the second test, which passes
                        // them only if ValueConverter.ToStr turns null into non-empty text. Each
                        // remaining member with no element fact adds one
                        // PreChangeInformationDifferent row, detailed with the current duration
                        // id, option1 in '_' form and the member.
                        if ((members[j] != null) || (ValueConverter.ToStr(members[j]) != string.Empty))
                        {
                            XmlNodeList memberNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368185959) + members[j] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            if (memberNodes.Count == 0)
                            {
                                AddError(element, NamespaceNames.GetString(-1368202465) + related + NamespaceNames.GetString(-1368143788) + option1.Replace(':', '_') + NamespaceNames.GetString(-1368185906), 3, string.Empty, this.currentFactId, ErrorCategory.PreChangeInformationDifferent, string.Empty, new string[] { base.CurrentDuration.GetId(), option1.Replace(':', '_'), members[j], string.Empty });
                            }
                        }
                    }
                    break;
                }
                case 4:
                    // Numeric checks are delegated only when facts exist. The boolean
                    // CheckNumericValues returns is not used here, unlike case 11, where it gates
                    // the comparison.
                    if (nodes.Count <= 0)
                    {
                        break;
                    }
                    this.CheckNumericValues(element, nodes, false);
                    break;

                case 5:
                {
                    // Each element fact is parsed as a start date and paired with the first
                    // related fact sharing its factId attribute, whose text is parsed as the end
                    // date. DateTime.TryParse uses the current culture, so the accepted date
                    // layouts follow the machine's settings.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        DateTime fromDate;
                        DateTime toDate;
                        if (DateTime.TryParse(nodes[i].InnerText, out fromDate))
                        {
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138241) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            // With no related fact nothing is reported. An unparsable end date
                            // adds an InvalidDate row on related, and an unparsable start date
                            // adds one on element; only the latter carries currentFactId.
                            if (relatedNodes.Count != 0)
                            {
                                if (DateTime.TryParse(relatedNodes[0].InnerText, out toDate))
                                {
                                    // Months are counted inclusively from month numbers only; days
                                    // are ignored, and Abs makes the order of the two dates
                                    // irrelevant. A start in month 4 of year Y and an end in month
                                    // 3 of Y+1 give 12·1 + 3 − 4 = 11, plus 1 is 12, which passes.
                                    // A start in month 1 of Y and an end in month 7 of Y+1 give 12
                                    // + 6 + 1 = 19, which exceeds 18 and adds a PeriodExceedsLimit
                                    // row.
                                    int months = Math.Abs((12 * (toDate.Year - fromDate.Year)) + toDate.Month - fromDate.Month) + 1;
                                    if (months > 18)
                                    {
                                        this.ResultTable = AddError(element, NamespaceNames.GetString(-1368186827) + related + NamespaceNames.GetString(-1368202445) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 20, string.Empty, this.currentFactId, ErrorCategory.PeriodExceedsLimit, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                                    }
                                }
                                else
                                {
                                    this.ResultTable = AddError(related, NamespaceNames.GetString(-1368184919) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), 20, string.Empty, string.Empty, ErrorCategory.InvalidDate, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                                }
                            }
                        }
                        else
                        {
                            this.ResultTable = AddError(element, NamespaceNames.GetString(-1368184919) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), 20, string.Empty, this.currentFactId, ErrorCategory.InvalidDate, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                        }
                    }
                    break;
                }
                case 6:
                {
                    if (nodes.Count <= 0)
                    {
                        break;
                    }
                    // Now is read once, so every fact in this rule is compared with the same local
                    // time. A date-only text parses to midnight, so the current day passes and any
                    // later day adds a FutureDate row. Text that TryParse rejects is ignored.
                    DateTime now = DateTime.Now;
                    DateTime reportedDate;
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        // option3 is overwritten with the fact's dimension. Nothing later in this
                        // case reads it, and it is cleared again at the start of the next rule.
                        option3 = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                        if (DateTime.TryParse(nodes[i].InnerText, out reportedDate) && (reportedDate > now))
                        {
                            AddError(element, NamespaceNames.GetString(-1368202522) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 16, string.Empty, this.currentFactId, ErrorCategory.FutureDate, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                        }
                    }
                    break;
                }
                case 7:
                {
                    // Only facts whose text ValueConverter.ToBool reads as true are checked. Each
                    // needs an option1 fact with the same contextRef and factId attribute. When
                    // none exists, the row is reported on option1, and the message includes the
                    // dimension only if the fact has one.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        if (ValueConverter.ToBool(nodes[i].InnerText))
                        {
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138170) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            if (relatedNodes.Count == 0)
                            {
                                if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                {
                                    this.ResultTable = AddError(option1, NamespaceNames.GetString(-1368186764) + element + NamespaceNames.GetString(-1368185069) + nodes[i].InnerText + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ErrorCategory.APIValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, string.Empty });
                                }
                                else
                                {
                                    this.ResultTable = AddError(option1, NamespaceNames.GetString(-1368186764) + element + NamespaceNames.GetString(-1368185069) + nodes[i].InnerText + NamespaceNames.GetString(-1368143788) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ErrorCategory.APIValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), related, string.Empty, string.Empty });
                                }
                            }
                        }
                    }
                    break;
                }
                case 8:
                {
                    bool found = false;
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        // Only facts whose text equals related, ignoring case, are checked; found
                        // records that at least one matched, for the reverse test after the loop.
                        if (ValueConverter.ToStr(nodes[i].InnerText).ToLower() == related.ToLower())
                        {
                            found = true;
                            // The option1 fact is looked for in one of three ways. If option3 is
                            // the fixed text, contextRef alone must match. If the fact has no
                            // dimension, contextRef and factId must match. Otherwise contextRef
                            // and member path must match.
                            if (option3 == NamespaceNames.GetString(-1368227484))
                            {
                                relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            else if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                            {
                                relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138170) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            else
                            {
                                relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            // The three error texts mirror those three lookups, and each is
                            // reported on option1. Only the dimensioned form adds element, a
                            // separator and option1 as a fifth detail.
                            if (relatedNodes.Count == 0)
                            {
                                if (option3 == NamespaceNames.GetString(-1368227484))
                                {
                                    AddError(option1, NamespaceNames.GetString(-1368138141) + element + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(nodes[i].InnerText) + NamespaceNames.GetString(-1368159545) + ((GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty) ? string.Empty : (NamespaceNames.GetString(-1368202295) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368202604))) + NamespaceNames.GetString(-1368202570) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, string.Empty });
                                }
                                else if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                {
                                    AddError(option1, NamespaceNames.GetString(-1368138141) + element + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(nodes[i].InnerText) + NamespaceNames.GetString(-1368138213) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                                }
                                else
                                {
                                    AddError(option1, NamespaceNames.GetString(-1368138141) + element + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(nodes[i].InnerText) + NamespaceNames.GetString(-1368138190) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), element + NamespaceNames.GetString(-1368139645) + option1 });
                                }
                            }
                        }
                    }
                    // The reverse test runs only when no fact matched related, the element name
                    // contains the fixed text, and at least one fact exists. It then reports if
                    // option1 is present in the first fact's context. Only that one context is
                    // examined, so at most one row is added.
                    if (found || !element.Contains(NamespaceNames.GetString(-1368202642)) || (nodes.Count <= 0))
                    {
                        break;
                    }
                    relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    if (relatedNodes.Count <= 0)
                    {
                        break;
                    }
                    AddError(element, NamespaceNames.GetString(-1368202750) + option1 + NamespaceNames.GetString(-1368202794) + DescribeContext(GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ErrorCategory.RelatedValueNotPresent, GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367)) });
                    break;
                }
                case 9:
                    if (nodes.Count <= 0)
                    {
                        break;
                    }
                    // Text-format checking is delegated to CheckPanNumbers with useParent false,
                    // so the reported name comes from each fact's own node name.
                    this.CheckPanNumbers(element, nodes, false);
                    break;

                case 10:
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        // Only facts whose lower-cased text equals the fixed text are checked.
                        // currentFactId is set for every fact, matched or not.
                        if (nodes[i].InnerText.ToLower() == NamespaceNames.GetString(-1368185184))
                        {
                            // A fact whose dimension equals option3 needs either a related or an
                            // option1 fact with its factId, and is reported only when both are
                            // missing. Any other matching fact needs a related fact, and a miss is
                            // reported on related.
                            if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == option3)
                            {
                                relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138241) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                XmlNodeList secondNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368138241) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                if ((relatedNodes.Count == 0) && (secondNodes.Count == 0))
                                {
                                    this.ResultTable = AddError(element, NamespaceNames.GetString(-1368202781) + related + NamespaceNames.GetString(-1368185281) + option1 + NamespaceNames.GetString(-1368185396) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368186193), 3, string.Empty, this.currentFactId, ErrorCategory.BalanceCarriedDownNotEqual, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), related + NamespaceNames.GetString(-1368139645) + option1 });
                                }
                            }
                            else
                            {
                                relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138241) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                if (relatedNodes.Count == 0)
                                {
                                    this.ResultTable = AddError(related, NamespaceNames.GetString(-1368202839) + element + NamespaceNames.GetString(-1368202933) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368186193), 3, string.Empty, string.Empty, ErrorCategory.BalanceCarriedDownNotEqual, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), related });
                                }
                            }
                        }
                    }
                    break;
                }
                case 11:
                {
                    // The comparison is skipped for the whole rule when CheckNumericValues returns
                    // false. Otherwise a fact whose decimal value exceeds the first related fact
                    // with the same factId is reported. For example, 120 against 100 adds a
                    // BalanceCarriedDownIncrease row, while 100 against 100, or a missing related
                    // fact, adds nothing.
                    if (!this.CheckNumericValues(element, nodes, false))
                    {
                        break;
                    }
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138241) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        // ValueConverter.ToDecimal is applied to both texts, so whatever it
                        // returns for non-numeric text takes part in the comparison as a number.
                        if ((relatedNodes.Count > 0) && (ValueConverter.ToDecimal(nodes[i].InnerText) > ValueConverter.ToDecimal(relatedNodes[0].InnerText)))
                        {
                            if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                            {
                                AddError(element, NamespaceNames.GetString(-1368186505) + related + NamespaceNames.GetString(-1368202886) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 6, string.Empty, this.currentFactId, ErrorCategory.BalanceCarriedDownIncrease, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), related });
                            }
                            else
                            {
                                AddError(element, NamespaceNames.GetString(-1368186505) + related + NamespaceNames.GetString(-1368186674) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 6, string.Empty, this.currentFactId, ErrorCategory.BalanceCarriedDownIncrease, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), related });
                            }
                        }
                    }
                    break;
                }
                case 12:
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                        relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        // A row is added when the first related fact in the same context has the
                        // same text, ignoring case. A different value, or no related fact at all,
                        // passes. The message includes the dimension only when the fact has one.
                        if ((relatedNodes.Count > 0) && (nodes[i].InnerText.ToLower() == relatedNodes[0].InnerText.ToLower()))
                        {
                            if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                            {
                                this.ResultTable = AddError(element, NamespaceNames.GetString(-1368185143) + related + NamespaceNames.GetString(-1368202995) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 12, string.Empty, this.currentFactId, ErrorCategory.ValueCarriedDownNotEqual, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                            }
                            else
                            {
                                this.ResultTable = AddError(element, NamespaceNames.GetString(-1368185143) + related + NamespaceNames.GetString(-1368185216) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368144625), 12, string.Empty, this.currentFactId, ErrorCategory.ValueCarriedDownNotEqual, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                            }
                        }
                    }
                    break;
                }
                case 13:
                {
                    // Looks for the element, with the replacement pair applied to its name, under
                    // another query prefix, filtered by option3 when it is set. If nothing
                    // matches, one MandatoryDimensionMissing row is added against the current
                    // duration, with currentFactId as left by earlier code.
                    if (option3 == string.Empty)
                    {
                        nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    }
                    else
                    {
                        nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368184982) + option3 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    }
                    if (nodes.Count != 0)
                    {
                        break;
                    }
                    AddError(element, NamespaceNames.GetString(-1368183084), 18, string.Empty, this.currentFactId, ErrorCategory.MandatoryDimensionMissing, string.Empty, new string[] { base.CurrentDuration.GetId(), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), string.Empty, option3 });
                    break;
                }
                case 14:
                {
                    string[] optionParts = null;
                    // When related is set, the checked facts become related's facts, filtered by
                    // option4's first comma field if option4 is set. When related is empty, the
                    // element's selection from the top of the rule stays.
                    if (related != string.Empty)
                    {
                        if (option4 != string.Empty)
                        {
                            optionParts = option4.Split(new char[] { ',' });
                            nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368202968) + optionParts[0] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        else
                        {
                            nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related, base.NamespaceManager);
                        }
                    }
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // When option3 is the fixed text, only positive facts in the current
                        // instant or duration are checked, and only if option1 converts to 0. The
                        // first such fact with no element match under the case-13 prefix in its
                        // context adds a DimensionValueNotPresent row. The break then leaves the
                        // node loop, so at most one row is added.
                        if (option3 == NamespaceNames.GetString(-1368137764))
                        {
                            if ((ValueConverter.ToInt(option1) != 0) || !(ValueConverter.ToDecimal(nodes[i].InnerText) > new decimal(0)) || ((GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) != base.CurrentInstant.GetId()) && (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) != base.CurrentDuration.GetId())))
                            {
                                continue;
                            }
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            if (relatedNodes.Count != 0)
                            {
                                continue;
                            }
                            AddError(element, NamespaceNames.GetString(-1368183443) + related + NamespaceNames.GetString(-1368183549) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ErrorCategory.DimensionValueNotPresent, string.Empty, new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), string.Empty, string.Empty });
                            break;
                        }
                        // When option1 converts to 0 and option3 is not the fixed text, every
                        // positive fact is checked the same way. There is no current-context
                        // filter, and the loop does not stop after the first row.
                        if (ValueConverter.ToInt(option1) == 0)
                        {
                            if (ValueConverter.ToDecimal(nodes[i].InnerText) > new decimal(0))
                            {
                                relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                if (relatedNodes.Count == 0)
                                {
                                    AddError(element, NamespaceNames.GetString(-1368183443) + related + NamespaceNames.GetString(-1368183549) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ErrorCategory.DimensionValueNotPresent, string.Empty, new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), string.Empty, string.Empty });
                                }
                            }
                        }
                        else if ((ValueConverter.ToStr(option1) == NamespaceNames.GetString(-1368143379)) && ValueConverter.ToBool(nodes[i].InnerText))
                        {
                            // When option1 equals the fixed text and the fact reads as true, a set
                            // option4 must have a second comma field, or Split(...)[1] throws. A
                            // non-empty second field is then required as an extra filter. An empty
                            // option4 runs the plain context query. An empty second field runs no
                            // query and leaves relatedNodes as it was.
                            if (optionParts != null)
                            {
                                if (ValueConverter.ToStr(optionParts[1]) != string.Empty)
                                {
                                    relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368184982) + optionParts[1] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                }
                            }
                            else
                            {
                                relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            // The first fact with no match adds one row, carrying option4's second
                            // field as detail when there is one, and the break leaves the node
                            // loop. If that second field is empty, the loop ends without a row.
                            if (relatedNodes.Count == 0)
                            {
                                if (optionParts != null)
                                {
                                    if (ValueConverter.ToStr(optionParts[1]) == string.Empty)
                                    {
                                        break;
                                    }
                                    AddError(element, NamespaceNames.GetString(-1368183443) + related + NamespaceNames.GetString(-1368202954) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ErrorCategory.DimensionValueNotPresent, string.Empty, new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), string.Empty, ValueConverter.ToStr(optionParts[1]) });
                                    break;
                                }
                                AddError(element, NamespaceNames.GetString(-1368183443) + related + NamespaceNames.GetString(-1368202954) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ErrorCategory.DimensionValueNotPresent, string.Empty, new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), string.Empty, string.Empty });
                                break;
                            }
                        }
                    }
                    break;
                }
                case 15:
                {
                    string[] relatedElements = null;
                    relatedElements = related.Split(new char[] { ',' });
                    string memberPath = string.Empty;
                    string seenIds = string.Empty;
                    string missingElements = string.Empty;
                    // The checked facts come from another query prefix over the '_' form of
                    // element, filtered by option3. related is a comma list of elements that must
                    // each accompany every such fact.
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368183273) + element.Replace(':', '_') + NamespaceNames.GetString(-1368184982) + option3 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // When option1 is the fixed text, only facts in the current instant or
                        // duration are checked; any other option1 lets every context through.
                        if ((option1 != NamespaceNames.GetString(-1368145696)) || ((GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) == base.CurrentInstant.GetId()) || (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) == base.CurrentDuration.GetId())))
                        {
                            bool allPresent = true;
                            XmlNodeList foundNodes = null;
                            string factId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256));
                            // seenIds is one string of ids, each wrapped in the delimiter on both
                            // sides, so the lookup cannot match inside a longer id. A fact whose
                            // normalised id is already listed is skipped, so each fact id is
                            // checked once per rule.
                            if (!seenIds.ToLower().Contains(NamespaceNames.GetString(-1368149281) + factId.ToLower().Replace(NamespaceNames.GetString(-1368138672), string.Empty).Replace(NamespaceNames.GetString(-1368138649), string.Empty) + NamespaceNames.GetString(-1368149281)))
                            {
                                seenIds = seenIds + NamespaceNames.GetString(-1368149281) + factId.Replace(NamespaceNames.GetString(-1368142687), string.Empty).Replace(NamespaceNames.GetString(-1368142678), string.Empty) + NamespaceNames.GetString(-1368149281);
                                DataRow[] existingRows = null;
                                if (relatedElements.GetLength(0) > 0)
                                {
                                    missingElements = string.Empty;
                                    for (int n = 0; n < relatedElements.GetLength(0); n++)
                                    {
                                        memberPath = string.Empty;
                                        // A related element counts as present when it has a fact
                                        // with the same factId. When the first query finds
                                        // nothing, it is retried with the two fixed substrings of
                                        // the id swapped.
                                        foundNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relatedElements[n] + NamespaceNames.GetString(-1368138241) + factId + NamespaceNames.GetString(-1368181959), base.NamespaceManager);
                                        if (foundNodes.Count <= 0)
                                        {
                                            foundNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relatedElements[n] + NamespaceNames.GetString(-1368138241) + (factId.Contains(NamespaceNames.GetString(-1368142687)) ? factId.Replace(NamespaceNames.GetString(-1368142687), NamespaceNames.GetString(-1368142678)) : factId.Replace(NamespaceNames.GetString(-1368142678), NamespaceNames.GetString(-1368142687))) + NamespaceNames.GetString(-1368181959), base.NamespaceManager);
                                        }
                                        memberPath = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                        // Failing that, the element still counts as present when
                                        // the presentation rows for this related element and
                                        // element, concatenated into one path string, contain the
                                        // fact's member path split at '>'. Evaluator.ContainsPath
                                        // makes that decision. With no rows, pathMatched stays
                                        // false.
                                        DataRow[] pathRows = base.Evaluator.GetPresentationTable().Select(NamespaceNames.GetString(-1368159474) + relatedElements[n].Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368180721) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368180718));
                                        bool pathMatched = false;
                                        string paths = string.Empty;
                                        for (int r = 0; r < pathRows.Length; r++)
                                        {
                                            paths = paths + ValueConverter.ToStr(pathRows[r][NamespaceNames.GetString(-1368180697)]);
                                        }
                                        if (pathRows.Length > 0)
                                        {
                                            pathMatched = base.Evaluator.ContainsPath(memberPath.Split(new char[] { '>' }), paths);
                                        }
                                        // Only an element with neither a fact nor a presentation
                                        // path is missing. Its name is appended with a separator,
                                        // and allPresent turns false for this fact.
                                        if ((foundNodes.Count <= 0) && !pathMatched)
                                        {
                                            allPresent = false;
                                            missingElements = missingElements + ValueConverter.ToStr(relatedElements[n]) + NamespaceNames.GetString(-1368139645);
                                        }
                                    }
                                    if (!allPresent)
                                    {
                                        string message = NamespaceNames.GetString(-1368180681) + missingElements.Trim(new char[] { ',', ' ' }).Replace(NamespaceNames.GetString(-1368142714), string.Empty).Replace(NamespaceNames.GetString(-1368142697), string.Empty).Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368203050) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368203039) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625);
                                        // Before adding, ResultTable is searched for a row with
                                        // the same element, message, context and member path. So a
                                        // rule listed twice, or a repeat of the same text for the
                                        // same fact, adds one row only. The message goes into the
                                        // filter without quote doubling.
                                        existingRows = base.ResultTable.Select(NamespaceNames.GetString(-1368185915) + element.Replace(':', '_') + NamespaceNames.GetString(-1368182826) + message + NamespaceNames.GetString(-1368185869) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368203134) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147519));
                                        if (existingRows.Length <= 0)
                                        {
                                            AddError(element, message, 3, string.Empty, this.currentFactId, ErrorCategory.RequiredMemberMissing, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), memberPath.Replace(option3, string.Empty), option3, ValueConverter.ToStr(missingElements).Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
                case 16:
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // Any fact whose upper-cased text differs from the fixed text adds an
                        // APIValueIsNotTrue row, empty text included.
                        if (ValueConverter.ToStr(nodes[i].InnerText).ToUpper() != NamespaceNames.GetString(-1368186202))
                        {
                            AddError(element, NamespaceNames.GetString(-1368186180) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 3, string.Empty, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ErrorCategory.APIValueIsNotTrue, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                        }
                    }
                    break;
                }
                case 17:
                {
                    double ownTotal = 0.0;
                    double dimensionTotal = 0.0;
                    string dimension = string.Empty;
                    string typedValue = string.Empty;
                    // contexts holds each distinct contextRef once, in the slot of its first fact,
                    // and later duplicates leave null slots. For contexts C1, C1, C2 the array is
                    // [C1, null, C2].
                    string[] contexts = new string[nodes.Count];
                    for (int j = 0; j < nodes.Count; j++)
                    {
                        if (Array.IndexOf<string>(contexts, GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446))) == -1)
                        {
                            contexts[j] = GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446));
                        }
                    }
                    if (contexts == null)
                    {
                        break;
                    }
                    for (int c = 0; c < contexts.Length; c++)
                    {
                        ownTotal = 0.0;
                        dimensionTotal = 0.0;
                        if ((contexts[c] != null) || (ValueConverter.ToStr(contexts[c]) != string.Empty))
                        {
                            // Neither query in this block filters on contexts[c]. Both totals
                            // therefore cover every fact of element in the document, and the
                            // comparison is repeated once per distinct context.
                            XmlNodeList elementNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element, base.NamespaceManager);
                            for (int k = 0; k < elementNodes.Count; k++)
                            {
                                typedValue = GetAttribute(elementNodes[k], NamespaceNames.GetString(-1368145367));
                                dimension = GetAttribute(elementNodes[k], NamespaceNames.GetString(-1368145406));
                                // dimensionTotal sums the facts that carry a dimension, and only
                                // when option1 is the fixed text. dimension and typedValue end up
                                // holding the last fact's values, which the message below uses.
                                if ((option1.ToLower() == NamespaceNames.GetString(-1368203091)) && (GetAttribute(elementNodes[k], NamespaceNames.GetString(-1368145406)) != string.Empty))
                                {
                                    dimensionTotal += ValueConverter.ToDouble(elementNodes[k].InnerText);
                                }
                            }
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element, base.NamespaceManager);
                            // ownTotal sums facts without a dimension. When option1 is empty, it
                            // is cleared after each fact, so every fact is compared on its own
                            // with the first related fact in contexts[c]: its value if it has no
                            // dimension, 0 if it has one. Only facts whose own context is
                            // contexts[c] are reported.
                            for (int k = 0; k < relatedNodes.Count; k++)
                            {
                                if (GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                {
                                    ownTotal += ValueConverter.ToDouble(relatedNodes[k].InnerText);
                                }
                                if (option1.ToLower() == string.Empty)
                                {
                                    XmlNodeList totalNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    if ((totalNodes.Count > 0) && (ValueConverter.ToDouble(ownTotal) != ValueConverter.ToDouble(totalNodes[0].InnerText)) && (GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368145446)) == ValueConverter.ToStr(contexts[c])))
                                    {
                                        AddError(element, NamespaceNames.GetString(-1368203101) + ownTotal + NamespaceNames.GetString(-1368203190) + related + NamespaceNames.GetString(-1368203139) + DescribeContext(GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368145446)), GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ErrorCategory.Sum_ExtensionMiscast, GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368145367)), related.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                    }
                                    ownTotal = 0.0;
                                }
                            }
                            // When option1 is the fixed text, the dimensioned sum must equal the
                            // undimensioned one, compared exactly as doubles. 40 + 60 against 100
                            // passes; 40 + 60 against 90 adds a Sum_ExtensionMiscast row on
                            // related. elementNodes[0] exists whenever the sums differ, because
                            // both come from the same selection.
                            if ((option1.ToLower() == NamespaceNames.GetString(-1368203091)) && (ValueConverter.ToDouble(dimensionTotal) != ValueConverter.ToDouble(ownTotal)))
                            {
                                AddError(related, NamespaceNames.GetString(-1368203256) + element + NamespaceNames.GetString(-1368203220) + dimensionTotal + NamespaceNames.GetString(-1368203232) + dimension.Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201266), 18, string.Empty, string.Empty, ErrorCategory.Sum_ExtensionMiscast, string.Empty, new string[] { GetAttribute(elementNodes[0], NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, typedValue, related.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                            }
                        }
                    }
                    break;
                }
                case 18:
                {
                    string[] contexts = new string[nodes.Count];
                    bool hasValue = false;
                    for (int j = 0; j < nodes.Count; j++)
                    {
                        if (Array.IndexOf<string>(contexts, GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446))) == -1)
                        {
                            contexts[j] = GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446));
                        }
                    }
                    if ((contexts == null) || (contexts.Length <= 0))
                    {
                        break;
                    }
                    for (int c = 0; c < contexts.Length; c++)
                    {
                        if ((contexts[c] != null) || (ValueConverter.ToStr(contexts[c]) != string.Empty))
                        {
                            hasValue = false;
                            // For each distinct context, the rule is met when any element fact in
                            // that context reads as true.
                            XmlNodeList contextNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368138054) + contexts[c] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            for (int k = 0; k < contextNodes.Count; k++)
                            {
                                if (ValueConverter.ToBool(contextNodes[k].InnerText))
                                {
                                    hasValue = true;
                                }
                            }
                            // If facts exist in the context but none reads as true, one
                            // PreChangeInformationDifferent row is added for that context, with
                            // currentFactId as left by earlier code. A context with no facts adds
                            // nothing.
                            if (!hasValue && (contextNodes.Count > 0))
                            {
                                AddError(element, NamespaceNames.GetString(-1368147519) + related + NamespaceNames.GetString(-1368201227) + option1.Replace(':', '_') + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368201285), 3, string.Empty, this.currentFactId, ErrorCategory.PreChangeInformationDifferent, GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368145446)), option1.Replace(':', '_'), string.Empty, option3 });
                            }
                        }
                    }
                    break;
                }
                case 19:
                {
                    List<string> values = new List<string>();
                    // Each fact's factId, currentFactId attribute, dimension, member path, typed
                    // value and contextRef are copied into one row of an n×6 array. The later
                    // queries read the attributes from there, kept together per fact.
                    string[,] facts = new string[nodes.Count, 6];
                    for (int j = 0; j < nodes.Count; j++)
                    {
                        facts[j, 0] = ValueConverter.ToStr(GetAttribute(nodes[j], NamespaceNames.GetString(-1368144256)));
                        facts[j, 1] = ValueConverter.ToStr(GetAttribute(nodes[j], NamespaceNames.GetString(-1368145393)));
                        facts[j, 2] = ValueConverter.ToStr(GetAttribute(nodes[j], NamespaceNames.GetString(-1368145406)));
                        facts[j, 3] = ValueConverter.ToStr(GetAttribute(nodes[j], NamespaceNames.GetString(-1368145388)));
                        facts[j, 4] = ValueConverter.ToStr(GetAttribute(nodes[j], NamespaceNames.GetString(-1368145367)));
                        facts[j, 5] = ValueConverter.ToStr(GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446)));
                    }
                    if ((facts == null) || (facts.GetLength(0) <= 0))
                    {
                        break;
                    }
                    for (int j = 0; j < facts.GetLength(0); j++)
                    {
                        values.Clear();
                        // For each fact, all element facts sharing its context and typed value are
                        // gathered. With two or more, CheckDuplicates looks for repeated texts.
                        // Each fact of a group repeats the same query, and CheckDuplicates skips
                        // any message ResultTable already holds.
                        relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368138054) + facts[j, 5] + NamespaceNames.GetString(-1368184982) + facts[j, 4] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        if (relatedNodes.Count > 0)
                        {
                            for (int k = 0; k < relatedNodes.Count; k++)
                            {
                                values.Add(ValueConverter.ToStr(relatedNodes[k].InnerText));
                            }
                        }
                        if (values.Count > 1)
                        {
                            this.CheckDuplicates(element, element, values, facts[j, 0], facts[j, 2], facts[j, 3], facts[j, 4], facts[j, 5]);
                        }
                    }
                    break;
                }
                case 20:
                {
                    // The check runs in two directions. First, each positive element fact needs a
                    // related fact in its context. Then, only if the last per-context selection of
                    // element is empty, each positive related fact needs an element fact.
                    string[] contexts = new string[nodes.Count];
                    for (int j = 0; j < nodes.Count; j++)
                    {
                        if (Array.IndexOf<string>(contexts, GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446))) == -1)
                        {
                            contexts[j] = GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446));
                        }
                    }
                    if ((contexts != null) && (contexts.Length > 0))
                    {
                        for (int c = 0; c < contexts.Length; c++)
                        {
                            // nodes is replaced for each context, filtered by option3 when it is
                            // set. After the loop it holds the last context's selection, which is
                            // what the Count test below reads. contexts keeps the length of the
                            // selection taken at the top of the rule.
                            if (option3 != string.Empty)
                            {
                                nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368184982) + option3 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            else
                            {
                                nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            for (int k = 0; k < nodes.Count; k++)
                            {
                                if (ValueConverter.ToDecimal(nodes[k].InnerText) > new decimal(0))
                                {
                                    // A fact without a dimension matches any related fact in the
                                    // context; a dimensioned fact needs the same member path and
                                    // option3 filter. A miss adds a PluralValueNotPresent row on
                                    // related. Dimension, context and typed value come from the
                                    // selection's first fact, and the member path from the current
                                    // one.
                                    if (GetAttribute(nodes[k], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                    {
                                        relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368201295), base.NamespaceManager);
                                    }
                                    else
                                    {
                                        relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[k], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368201401) + option3 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    }
                                    if (relatedNodes.Count == 0)
                                    {
                                        AddError(related, NamespaceNames.GetString(-1368186764) + element + NamespaceNames.GetString(-1368180327) + ValueConverter.ToStr(GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406))).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201392) + GetAttribute(nodes[k], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ErrorCategory.PluralValueNotPresent, GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[k], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367)), related.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                    }
                                }
                            }
                        }
                    }
                    // The reverse pass runs only when that last selection is empty. Otherwise the
                    // case ends here.
                    if (nodes.Count != 0)
                    {
                        break;
                    }
                    // The reverse pass rebuilds contexts from every related fact and applies the
                    // same tests with element and related swapped, reporting on element.
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related, base.NamespaceManager);
                    contexts = new string[nodes.Count];
                    for (int j = 0; j < nodes.Count; j++)
                    {
                        if (Array.IndexOf<string>(contexts, GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446))) == -1)
                        {
                            contexts[j] = GetAttribute(nodes[j], NamespaceNames.GetString(-1368145446));
                        }
                    }
                    if ((contexts == null) || (contexts.Length <= 0))
                    {
                        break;
                    }
                    for (int c = 0; c < contexts.Length; c++)
                    {
                        if (option3 != string.Empty)
                        {
                            nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368184982) + option3 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        else
                        {
                            nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        for (int k = 0; k < nodes.Count; k++)
                        {
                            if (ValueConverter.ToDecimal(nodes[k].InnerText) > new decimal(0))
                            {
                                if (GetAttribute(nodes[k], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                {
                                    relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368201295), base.NamespaceManager);
                                }
                                else
                                {
                                    relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[c]) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[k], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368201401) + option3 + NamespaceNames.GetString(-1368201295), base.NamespaceManager);
                                }
                                if (relatedNodes.Count == 0)
                                {
                                    AddError(element, NamespaceNames.GetString(-1368186764) + related + NamespaceNames.GetString(-1368180327) + ValueConverter.ToStr(GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406))).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201392) + GetAttribute(nodes[k], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ErrorCategory.PluralValueNotPresent, GetAttribute(nodes[k], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[k], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367)), related.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                }
                            }
                        }
                    }
                    break;
                }
                case 21:
                {
                    // Counts the element's facts under another query prefix in the current
                    // duration, with the replacement pair applied to the name.
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368201347) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + base.CurrentDuration.GetId() + NamespaceNames.GetString(-1368201456), base.NamespaceManager);
                    relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + base.CurrentInstant.GetId() + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    // The count is compared with the integer value of the first related fact in
                    // the current instant. Related 5 against 3 facts adds one
                    // MandatoryDimensionMissing row. Related 3 against 3, fewer than the count, or
                    // no related fact at all adds nothing.
                    if ((relatedNodes.Count <= 0) || (ValueConverter.ToInt(relatedNodes[0].InnerText) <= nodes.Count))
                    {
                        break;
                    }
                    AddError(element, NamespaceNames.GetString(-1368201531) + related.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201512) + relatedNodes[0].InnerText + NamespaceNames.GetString(-1368201504) + nodes.Count + NamespaceNames.GetString(-1368201585) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368144625), 18, string.Empty, this.currentFactId, ErrorCategory.MandatoryDimensionMissing, string.Empty, new string[] { base.CurrentDuration.GetId(), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), string.Empty, option3 });
                    break;
                }
                case 22:
                {
                    // Runs only when a previous duration exists. The queries use the current
                    // duration id, and only the error details carry the previous duration id.
                    if (base.PreviousDuration == null)
                    {
                        break;
                    }
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368201553) + option2.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + base.CurrentDuration.GetId() + NamespaceNames.GetString(-1368184982) + option4 + NamespaceNames.GetString(-1368201541), base.NamespaceManager);
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        string member = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                        relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368201553) + option2.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + base.CurrentDuration.GetId() + NamespaceNames.GetString(-1368184982) + option4 + NamespaceNames.GetString(-1368186517) + member + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        if (relatedNodes.Count > 0)
                        {
                            // For each related fact filtered by option2 and option4, the option1
                            // fact with the same member path supplies a value. Any option1 fact
                            // under element and option3 in the current duration with that same
                            // value is then reported as DuplicateMemberValue, using the
                            // currentFactId attribute of the first such fact.
                            XmlNodeList matchingNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368181782) + element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368184982) + option3 + NamespaceNames.GetString(-1368201633) + base.CurrentDuration.GetId() + NamespaceNames.GetString(-1368201630) + ValueConverter.ToStr(relatedNodes[0].InnerText) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            if (matchingNodes.Count > 0)
                            {
                                AddError(element, NamespaceNames.GetString(-1368201531) + related.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201716) + relatedNodes[0].InnerText + NamespaceNames.GetString(-1368179005) + option2.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201679), 18, string.Empty, GetAttribute(matchingNodes[0], NamespaceNames.GetString(-1368145393)), ErrorCategory.DuplicateMemberValue, string.Empty, new string[] { base.PreviousDuration.GetId(), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), GetAttribute(matchingNodes[0], NamespaceNames.GetString(-1368145388)), option3 });
                            }
                        }
                    }
                    break;
                }
                case 23:
                {
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element, base.NamespaceManager);
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // Every element fact must have the numeric value 1, compared exactly as
                        // doubles. 1.0 passes, while 0 or 2 adds an InvalidUnitValue row naming
                        // the element.
                        if (ValueConverter.ToDouble(nodes[i].InnerText) != ValueConverter.ToDouble(1.0))
                        {
                            AddError(element, NamespaceNames.GetString(-1368201841) + element.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201825), 18, string.Empty, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ErrorCategory.InvalidUnitValue, string.Empty, new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), option3 });
                        }
                    }
                    break;
                }
                case 24:
                {
                    relatedNodes = null;
                    XmlNodeList elementNodes = null;
                    elementNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element, base.NamespaceManager);
                    for (int i = 0; i < elementNodes.Count; i++)
                    {
                        // For each element fact, the related fact with the same context, member
                        // path and typed value supplies a code. With no such fact, the element
                        // fact is not checked.
                        XmlNodeList codeNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368201822) + GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145367)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        if (codeNodes.Count > 0)
                        {
                            // RowFilter is set on the table's single DefaultView and is never
                            // cleared, so the filter persists after this rule. The code is
                            // converted to int first, so the filter needs no quoting.
                            codeTable.DefaultView.RowFilter = NamespaceNames.GetString(-1368201892) + ValueConverter.ToInt(codeNodes[0].InnerText);
                            // The element text, with two fixed substrings removed and lower-cased,
                            // must equal one column of the first matching code row after the same
                            // cleaning. A mismatch adds a CodeDescriptionMismatch row that quotes
                            // both columns of the code row.
                            if ((codeTable.DefaultView.Count > 0) && (elementNodes[i].InnerText.Replace(NamespaceNames.GetString(-1368161600), string.Empty).Replace(NamespaceNames.GetString(-1368147673), string.Empty).ToLower() != codeTable.DefaultView[0][NamespaceNames.GetString(-1368201884)].ToString().Replace(NamespaceNames.GetString(-1368147673), string.Empty).ToLower()))
                            {
                                AddError(element, NamespaceNames.GetString(-1368201971) + GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145406)).Replace(':', '_') + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368202015) + codeTable.DefaultView[0][NamespaceNames.GetString(-1368201884)].ToString() + NamespaceNames.GetString(-1368202071) + codeTable.DefaultView[0][NamespaceNames.GetString(-1368202169)].ToString() + NamespaceNames.GetString(-1368202160), 70, string.Empty, GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145393)), ErrorCategory.CodeDescriptionMismatch, GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145388)).Replace(GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145367)), string.Empty), GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145367)), element.Replace(':', '_') });
                            }
                        }
                    }
                    // Only when element has no facts at all does the lookup run the other way.
                    // Each related fact finds the element fact with its member path, filters
                    // codeTable by that element's text, and compares its own text exactly with
                    // another column of the first row.
                    if (elementNodes.Count != 0)
                    {
                        break;
                    }
                    elementNodes = null;
                    XmlNodeList relatedElementNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related, base.NamespaceManager);
                    for (int i = 0; i < relatedElementNodes.Count; i++)
                    {
                        elementNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368185959) + GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        if (elementNodes.Count > 0)
                        {
                            // Single quotes are doubled because DataView filter literals are
                            // delimited by single quotes; a lone quote in the text would otherwise
                            // break the filter expression.
                            codeTable.DefaultView.RowFilter = NamespaceNames.GetString(-1368202138) + ValueConverter.ToStr(elementNodes[0].InnerText).Replace("'", "''") + NamespaceNames.GetString(-1368147519);
                            if ((codeTable.DefaultView.Count > 0) && (relatedElementNodes[i].InnerText.ToString() != codeTable.DefaultView[0][NamespaceNames.GetString(-1368202169)].ToString()))
                            {
                                AddError(related, NamespaceNames.GetString(-1368202227) + GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145406)).Replace(':', '_') + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368202015) + codeTable.DefaultView[0][NamespaceNames.GetString(-1368201884)].ToString() + NamespaceNames.GetString(-1368200219) + codeTable.DefaultView[0][NamespaceNames.GetString(-1368202169)].ToString() + NamespaceNames.GetString(-1368202160), 70, string.Empty, GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145393)), ErrorCategory.CodeDescriptionMismatch, GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145388)).Replace(GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145367)), string.Empty), GetAttribute(relatedElementNodes[i], NamespaceNames.GetString(-1368145367)), related.Replace(':', '_') });
                            }
                        }
                    }
                    break;
                }
                case 25:
                {
                    // option3 is a comma list of columns. The first column filters the option1
                    // facts and locates the expected count. Only columns 1 to 3 are compared
                    // against that count.
                    string[] columns = option3.Split(new char[] { ',' });
                    string memberPath = string.Empty;
                    int expected = 0;
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option1 + NamespaceNames.GetString(-1368220603) + columns[0] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // Only option1 facts in the current duration whose text reads as true are
                        // checked; memberPath is their member path.
                        if ((ValueConverter.ToStr(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446))) == base.CurrentDuration.GetId()) && ValueConverter.ToBool(nodes[i].InnerText))
                        {
                            memberPath = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                            XmlNodeList countNodes = null;
                            countNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + columns[0] + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + columns[0] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            // expected is declared outside the node loop and set only when the
                            // count fact exists. A node without one therefore compares against the
                            // previous node's count, or 0 for the first node.
                            if (countNodes.Count > 0)
                            {
                                expected = ValueConverter.ToInt(countNodes[0].InnerText);
                            }
                            for (int l = 0; l < columns.Length; l++)
                            {
                                if (l != 0)
                                {
                                    if (l > 3)
                                    {
                                        countNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200317) + columns[l] + memberPath + NamespaceNames.GetString(-1368200282) + columns[l] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    }
                                    else
                                    {
                                        countNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200369) + columns[l] + memberPath + NamespaceNames.GetString(-1368184982) + columns[l] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    }
                                    if (l <= 3)
                                    {
                                        // A column with no fact, or whose integer differs from
                                        // expected, adds a CountMismatch row on related. With
                                        // expected 4, a column value of 3 or no fact adds a row,
                                        // and 4 passes.
                                        if ((countNodes.Count <= 0) || (expected != ValueConverter.ToInt(countNodes[0].InnerText)))
                                        {
                                            AddError(related, NamespaceNames.GetString(-1368200358) + expected + NamespaceNames.GetString(-1368200434) + memberPath.Substring(memberPath.LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200430) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)).Replace(':', '_') + NamespaceNames.GetString(-1368202295) + columns[l].Substring(columns[l].LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368200385) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 71, string.Empty, string.Empty, ErrorCategory.CountMismatch, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), memberPath, columns[l], related.Replace(':', '_') });
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
                case 26:
                {
                    // columns and labels are parallel comma lists from option3 and option2, and
                    // labels[t] is read for every column index reached in the false branch.
                    // option3 also needs three entries, because the fallback lookups read indexes
                    // 0 to 2.
                    string[] columns = option3.Split(new char[] { ',' });
                    string[] labels = option2.Split(new char[] { ',' });
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        XmlNodeList valueNodes = null;
                        // valueNodes is the related fact for this fact's context and member under
                        // option1. If nothing is found, each of the first three option3 columns is
                        // tried in turn. linkedNodes reads the element named in
                        // Constants.LinkedElement, with the replacement pair reversed, for the
                        // same context and member.
                        valueNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200506) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368200282) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        string linkedElement = Constants.LinkedElement;
                        XmlNodeList linkedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + linkedElement.Replace(NamespaceNames.GetString(-1368145825), NamespaceNames.GetString(-1368159868)) + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200506) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368200282) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        if (valueNodes.Count == 0)
                        {
                            valueNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option3.Split(new char[] { ',' })[0] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        if (valueNodes.Count == 0)
                        {
                            valueNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option3.Split(new char[] { ',' })[1] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        if (valueNodes.Count == 0)
                        {
                            valueNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option3.Split(new char[] { ',' })[2] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                        }
                        XmlNodeList previousNodes = null;
                        for (int t = 0; t < columns.Length; t++)
                        {
                            // Columns are checked only when a previous duration exists. Column
                            // index 3 is looked up in the previous duration without the member
                            // path; the other columns include it.
                            if (base.PreviousDuration != null)
                            {
                                if (t == 3)
                                {
                                    previousNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + base.PreviousDuration.GetId() + NamespaceNames.GetString(-1368184982) + columns[t] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                }
                                else
                                {
                                    previousNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + related + NamespaceNames.GetString(-1368138054) + base.PreviousDuration.GetId() + NamespaceNames.GetString(-1368186517) + columns[t] + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + columns[t] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                }
                                string memberLabel = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                memberLabel = memberLabel.Substring(memberLabel.LastIndexOf('#') + 1).Replace('~', ' ');
                                // For a fact that reads as true, a column other than 3 with no
                                // previous-duration fact is reported. The exception is a linked
                                // fact that exists and reads as false, which suppresses the row.
                                if (ValueConverter.ToBool(nodes[i].InnerText))
                                {
                                    if ((previousNodes.Count == 0) && (t != 3) && ((linkedNodes.Count <= 0) || ValueConverter.ToBool(linkedNodes[0].InnerText)))
                                    {
                                        AddError(related, NamespaceNames.GetString(-1368200472) + (valueNodes.Count > 0 ? valueNodes[0].InnerText : string.Empty) + NamespaceNames.GetString(-1368200549) + memberLabel + NamespaceNames.GetString(-1368200514) + columns[t].Substring(columns[t].LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368200526), 72, string.Empty, string.Empty, ErrorCategory.PreviousYearValueMissing, base.PreviousDuration.GetId(), new string[] { base.PreviousDuration.GetId(), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), columns[t], related.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                    }
                                }
                                else if (!ValueConverter.ToBool(nodes[i].InnerText))
                                {
                                    // For a fact that reads as false, column 3 reports each
                                    // previous fact whose integer equals the integer of the first
                                    // value fact. The other columns report the first previous fact
                                    // when one exists. All rows use PreviousYearValueMissing and
                                    // the previous duration id.
                                    if (t == 3)
                                    {
                                        for (int v = 0; v < previousNodes.Count; v++)
                                        {
                                            if ((valueNodes.Count > 0) && (ValueConverter.ToInt(valueNodes[0].InnerText) == ValueConverter.ToInt(previousNodes[v].InnerText)))
                                            {
                                                AddError(related, NamespaceNames.GetString(-1368200616) + previousNodes[v].InnerText + NamespaceNames.GetString(-1368200692) + GetAttribute(previousNodes[v], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(previousNodes[v], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200702) + labels[t] + NamespaceNames.GetString(-1368200667), 72, string.Empty, string.Empty, ErrorCategory.PreviousYearValueMissing, base.PreviousDuration.GetId(), new string[] { base.PreviousDuration.GetId(), GetAttribute(previousNodes[v], NamespaceNames.GetString(-1368145406)), GetAttribute(previousNodes[v], NamespaceNames.GetString(-1368145388)), columns[t], related.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                            }
                                        }
                                    }
                                    else if (previousNodes.Count > 0)
                                    {
                                        AddError(related, NamespaceNames.GetString(-1368200616) + previousNodes[0].InnerText + NamespaceNames.GetString(-1368200692) + GetAttribute(previousNodes[0], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(previousNodes[0], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200702) + labels[t] + NamespaceNames.GetString(-1368200667), 72, string.Empty, string.Empty, ErrorCategory.PreviousYearValueMissing, base.PreviousDuration.GetId(), new string[] { base.PreviousDuration.GetId(), GetAttribute(previousNodes[0], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), columns[t], related.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
                case 27:
                {
                    // related is a comma list of part elements whose values are added up and
                    // compared with each element fact. option2, option3 and option4 hold fixed
                    // texts that choose how the parts are found.
                    string[] parts = related.Split(new char[] { ',' });
                    if (option2 == NamespaceNames.GetString(-1368200758))
                    {
                        nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element, base.NamespaceManager);
                    }
                    else if ((option4 == NamespaceNames.GetString(-1368200739)) || (option3 == NamespaceNames.GetString(-1368200731)))
                    {
                        nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    }
                    else
                    {
                        nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    }
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        double total = 0.0;
                        XmlNodeList partNodes = null;
                        // When option2 is the fixed text, every option3 fact in the fact's context
                        // that matches related is summed. Otherwise each part contributes only its
                        // first fact found.
                        if (option2 == NamespaceNames.GetString(-1368200758))
                        {
                            partNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + option3 + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200821) + related + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            for (int k = 0; k < partNodes.Count; k++)
                            {
                                total += ValueConverter.ToDouble(partNodes[k].InnerText);
                            }
                        }
                        else
                        {
                            // For each part, an option4 equal to its fixed text looks under
                            // option1 and falls back to option2. An option3 equal to either of two
                            // fixed texts looks under option1 only. When no fixed text matches, no
                            // part is read and total stays 0.
                            for (int p = 0; p < parts.Length; p++)
                            {
                                if (option4 == NamespaceNames.GetString(-1368200739))
                                {
                                    partNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[p] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    if (partNodes.Count == 0)
                                    {
                                        partNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[p] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option2 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    }
                                    if (partNodes.Count > 0)
                                    {
                                        total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                    }
                                }
                                else if (option3 == NamespaceNames.GetString(-1368200731))
                                {
                                    partNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[p] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    if (partNodes.Count > 0)
                                    {
                                        total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                    }
                                }
                                else if (option3 == NamespaceNames.GetString(-1368200810))
                                {
                                    if ((parts[p] == NamespaceNames.GetString(-1368200772)) && (option4 != NamespaceNames.GetString(-1368200739)))
                                    {
                                        partNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[p] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                        if (partNodes.Count > 0)
                                        {
                                            total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                        }
                                    }
                                    else
                                    {
                                        partNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[p] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                        if (partNodes.Count > 0)
                                        {
                                            total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                        }
                                    }
                                }
                            }
                        }
                        // The comparison is exact on doubles. Element 100 with parts 60 and 30
                        // gives a total of 90 and one DueDateNotAgreed row; parts 60 and 40 give
                        // 100 and pass. A part with no fact adds 0.
                        if (ValueConverter.ToDouble(nodes[i].InnerText) != ValueConverter.ToDouble(total))
                        {
                            if (option2 == NamespaceNames.GetString(-1368200758))
                            {
                                AddError(element, NamespaceNames.GetString(-1368200873) + option3 + NamespaceNames.GetString(-1368202295) + related.Substring(related.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368200863) + ValueConverter.ToDouble(total) + NamespaceNames.GetString(-1368200953) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368179005) + option1.Substring(option1.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 73, string.Empty, string.Empty, ErrorCategory.DueDateNotAgreed, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, option1, element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                            }
                            else
                            {
                                AddError(element, NamespaceNames.GetString(-1368200900) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368201392) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200995) + related + NamespaceNames.GetString(-1368200976) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 73, string.Empty, string.Empty, ErrorCategory.DueDateNotAgreed, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                            }
                        }
                    }
                    break;
                }
                case 28:
                {
                    // The same sum check as case 27, with one fixed lookup. Element facts are
                    // filtered by option2, and each part contributes its first fact with the same
                    // context and member path under option1.
                    string[] parts = related.Split(new char[] { ',' });
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + option2 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        double total = 0.0;
                        XmlNodeList partNodes = null;
                        for (int p = 0; p < parts.Length; p++)
                        {
                            partNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[p] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            if (partNodes.Count > 0)
                            {
                                total += ValueConverter.ToDouble(partNodes[0].InnerText);
                            }
                        }
                        if (ValueConverter.ToDouble(nodes[i].InnerText) != ValueConverter.ToDouble(total))
                        {
                            AddError(element, NamespaceNames.GetString(-1368200900) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368201392) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200995) + related + NamespaceNames.GetString(-1368200976) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368202295) + option1.Substring(option1.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 73, string.Empty, string.Empty, ErrorCategory.DueDateNotAgreed, GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), option1, element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                        }
                    }
                    break;
                }
                case 29:
                {
                    // Compares two sets of subtotals keyed by a lookup value plus context. Element
                    // facts filtered by related are summed into currentTotals, and those filtered
                    // by option2 into previousTotals. Keys whose totals differ are reported, and
                    // then, if option3 lists a second total element, each context's sum is checked
                    // against it.
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + related + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    string[] totalElements = option3.Split(new char[] { ',' });
                    double sum = 0.0;
                    string[] contexts = new string[nodes.Count];
                    string[] alternatives = option4.Split(new char[] { ',' });
                    Hashtable currentTotals = new Hashtable();
                    double runningTotal = 0.0;
                    string dimension = string.Empty;
                    string factId = string.Empty;
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        runningTotal = 0.0;
                        string contextRef = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                        // Only facts in the current instant or duration are counted. The key fact
                        // is totalElements[0] in the fact's context, first with option1 prefixed
                        // to the member path, then with each of the first three option4 entries in
                        // its place. A fact with no key fact is left out of the totals.
                        if ((contextRef == base.CurrentInstant.GetId()) || (contextRef == base.CurrentDuration.GetId()))
                        {
                            if (Array.IndexOf<string>(contexts, contextRef) == -1)
                            {
                                contexts[i] = contextRef;
                            }
                            dimension = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                            XmlNodeList keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + option1 + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option1 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            if (keyNodes.Count == 0)
                            {
                                keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + alternatives[0] + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + alternatives[0] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            if (keyNodes.Count == 0)
                            {
                                keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + alternatives[1] + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + alternatives[1] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            if (keyNodes.Count == 0)
                            {
                                keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + alternatives[2] + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + alternatives[2] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            if (keyNodes.Count == 0)
                            {
                                continue;
                            }
                            // The key is the delimiter, the key fact's text, the delimiter again
                            // and contextRef. Equal key values in different contexts are therefore
                            // kept apart.
                            string key = NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextRef;
                            // Facts with the same key are summed: values 10, 20 and 5 under key K
                            // give 10, then 30, then 35. When i is 0 the table is still empty, so
                            // the first branch stores the value exactly as the last branch would.
                            if (i == 0)
                            {
                                currentTotals[key] = ValueConverter.ToDouble(nodes[i].InnerText);
                            }
                            else if (currentTotals.ContainsKey(key))
                            {
                                runningTotal += (double)currentTotals[key];
                                currentTotals[key] = runningTotal + ValueConverter.ToDouble(nodes[i].InnerText);
                            }
                            else
                            {
                                currentTotals[key] = ValueConverter.ToDouble(nodes[i].InnerText);
                            }
                        }
                    }
                    // The second pass builds previousTotals the same way from facts filtered by
                    // option2, but its fallbacks keep the member path without a prefix. It also
                    // reassigns contexts, so the total-element check below uses this pass's
                    // contexts. factId and dimension end up holding its last fact's values.
                    Hashtable previousTotals = new Hashtable();
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + option2 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    contexts = new string[nodes.Count];
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        runningTotal = 0.0;
                        string contextRef = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                        if ((contextRef == base.CurrentInstant.GetId()) || (contextRef == base.CurrentDuration.GetId()))
                        {
                            if (Array.IndexOf<string>(contexts, contextRef) == -1)
                            {
                                contexts[i] = contextRef;
                            }
                            dimension = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                            factId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256));
                            XmlNodeList keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + option2 + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + option2 + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            if (keyNodes.Count == 0)
                            {
                                keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + alternatives[0] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            if (keyNodes.Count == 0)
                            {
                                keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + alternatives[1] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            if (keyNodes.Count == 0)
                            {
                                keyNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[0] + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + alternatives[2] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            }
                            if (keyNodes.Count != 0)
                            {
                                string key = NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextRef;
                                if (i == 0)
                                {
                                    previousTotals[key] = ValueConverter.ToDouble(nodes[i].InnerText);
                                }
                                else if (previousTotals.ContainsKey(key))
                                {
                                    runningTotal += (double)previousTotals[key];
                                    previousTotals[key] = runningTotal + ValueConverter.ToDouble(nodes[i].InnerText);
                                }
                                else
                                {
                                    previousTotals[key] = ValueConverter.ToDouble(nodes[i].InnerText);
                                }
                            }
                        }
                    }
                    foreach (DictionaryEntry entry in currentTotals)
                    {
                        sum = ValueConverter.ToDouble(previousTotals[entry.Key]);
                        if (ValueConverter.ToDouble(currentTotals[entry.Key]) != sum)
                        {
                            // With a one-character delimiter and a four-character key text,
                            // Substring(1, 4) is the key text and Substring(6) is contextRef.
                            // Other lengths cut the key elsewhere, and a key shorter than five
                            // characters makes Substring throw.
                            AddError(element, NamespaceNames.GetString(-1368201059) + option2.Substring(option2.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368201025) + sum + NamespaceNames.GetString(-1368201035) + ValueConverter.ToDouble(currentTotals[entry.Key]) + NamespaceNames.GetString(-1368201129) + entry.Key.ToString().Substring(1, 4) + NamespaceNames.GetString(-1368201207) + related.Substring(related.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + DescribeContext(entry.Key.ToString().Substring(entry.Key.ToString().LastIndexOf('#') + 1), factId) + NamespaceNames.GetString(-1368185906), 74, string.Empty, string.Empty, ErrorCategory.TotalMismatch, entry.Key.ToString().Substring(6), new string[] { entry.Key.ToString().Substring(6), dimension, string.Empty, option2, element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                        }
                    }
                    // The total-element check runs only when option3 lists at least two elements.
                    if ((totalElements.Length <= 1) || (contexts == null))
                    {
                        break;
                    }
                    for (int c = 0; c < contexts.Length; c++)
                    {
                        if ((contexts[c] != null) && ((contexts[c] == base.CurrentInstant.GetId()) || (contexts[c] == base.CurrentDuration.GetId())))
                        {
                            // For each context, the element facts matching related are summed and
                            // compared with the first totalElements[1] fact in that context. A
                            // total of 80 against a sum of 100 adds a TotalMismatch row on the
                            // total element, while a total of 100 or more passes.
                            nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368201822) + contexts[c] + NamespaceNames.GetString(-1368200821) + related + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            sum = 0.0;
                            for (int k = 0; k < nodes.Count; k++)
                            {
                                sum += ValueConverter.ToDouble(nodes[k].InnerText);
                            }
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totalElements[1] + NamespaceNames.GetString(-1368201822) + contexts[c] + NamespaceNames.GetString(-1368159545), base.NamespaceManager);
                            // With no total fact, a positive sum is reported on element. nodes[0]
                            // then exists, because a positive sum needs at least one fact.
                            if (relatedNodes.Count > 0)
                            {
                                if (ValueConverter.ToDouble(relatedNodes[0].InnerText) < ValueConverter.ToDouble(sum))
                                {
                                    AddError(totalElements[1], NamespaceNames.GetString(-1368201188) + ValueConverter.ToDouble(relatedNodes[0].InnerText) + NamespaceNames.GetString(-1368201178) + ValueConverter.ToDouble(sum) + NamespaceNames.GetString(-1368199216) + element + NamespaceNames.GetString(-1368199172) + dimension + NamespaceNames.GetString(-1368202295) + related.Substring(related.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 74, string.Empty, string.Empty, ErrorCategory.TotalMismatch, GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145406)), string.Empty, GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145367)), totalElements[1].Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                                }
                            }
                            else if (ValueConverter.ToDouble(sum) > 0.0)
                            {
                                AddError(element, NamespaceNames.GetString(-1368199257) + ValueConverter.ToDouble(sum) + NamespaceNames.GetString(-1368199243) + dimension + NamespaceNames.GetString(-1368202295) + related.Substring(related.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368199409) + totalElements[1] + NamespaceNames.GetString(-1368199387) + DescribeContext(GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 74, string.Empty, string.Empty, ErrorCategory.TotalMismatch, GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), new string[] { GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)), string.Empty, GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367)), element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                            }
                        }
                    }
                    break;
                }
                case 30:
                {
                    string[] contexts = new string[nodes.Count];
                    string listed = string.Empty;
                    Hashtable missingMembers = new Hashtable();
                    // Selects element facts filtered by related. Positive ones in the current
                    // duration are checked for a matching fact under option1's first comma field,
                    // and missing member names are gathered per context.
                    nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368220603) + related + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        listed = string.Empty;
                        string contextRef = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                        if (!(ValueConverter.ToDouble(nodes[i].InnerText) <= 0.0) && (contextRef == base.CurrentDuration.GetId()))
                        {
                            if (Array.IndexOf<string>(contexts, contextRef) == -1)
                            {
                                contexts[i] = contextRef;
                            }
                            // memberName is the part of the member path after the last '#'; a path
                            // without '#' is used whole, since LastIndexOf then returns -1.
                            string memberName = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1);
                            relatedNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + element + NamespaceNames.GetString(-1368201822) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368199472) + memberName + NamespaceNames.GetString(-1368200282) + option1.Split(new char[] { ',' })[0] + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                            string foundMembers = string.Empty;
                            if (relatedNodes.Count > 0)
                            {
                                for (int k = 0; k < relatedNodes.Count; k++)
                                {
                                    // Each found member path is split at '#' and its third piece
                                    // kept, so those paths need at least two '#'. Every name is
                                    // followed by the delimiter, and the test below appends the
                                    // same delimiter, so a name cannot match a longer name that
                                    // starts with it.
                                    foundMembers = foundMembers + GetAttribute(relatedNodes[k], NamespaceNames.GetString(-1368145388)).Split(new char[] { '#' })[2] + NamespaceNames.GetString(-1368149281);
                                }
                            }
                            if ((relatedNodes.Count == 0) || !foundMembers.Contains(memberName + NamespaceNames.GetString(-1368149281)))
                            {
                                // missingMembers maps each context to a growing text list. Members
                                // M1 then M2 in one context give "M1", then "M1", the separator
                                // and "M2", with '~' turned into spaces.
                                if (missingMembers.ContainsKey(contextRef))
                                {
                                    listed = (string)missingMembers[contextRef];
                                    missingMembers[contextRef] = listed + NamespaceNames.GetString(-1368139645) + memberName.Replace('~', ' ');
                                }
                                else
                                {
                                    missingMembers[contextRef] = memberName.Replace('~', ' ');
                                }
                            }
                        }
                    }
                    // One DueDateNotAgreed row per recorded context lists all of its missing
                    // members. It uses option1's second comma field as the dimension detail, and
                    // the text after the last '/' of option1's first field in the message.
                    for (int i = 0; i < contexts.Length; i++)
                    {
                        if (contexts[i] != null)
                        {
                            string memberList = ValueConverter.ToStr(missingMembers[contexts[i]]);
                            if (memberList != string.Empty)
                            {
                                AddError(element, NamespaceNames.GetString(-1368199436) + related.Substring(related.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368199493) + memberList + NamespaceNames.GetString(-1368199591) + option1.Split(new char[] { ',' })[1] + NamespaceNames.GetString(-1368199564) + option1.Split(new char[] { ',' })[0].Substring(option1.Split(new char[] { ',' })[0].LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368144625), 73, string.Empty, string.Empty, ErrorCategory.DueDateNotAgreed, contexts[i], new string[] { contexts[i], option1.Split(new char[] { ',' })[1], string.Empty, option1.Split(new char[] { ',' })[0], element.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) });
                            }
                        }
                    }
                    break;
                }
                default:
                    break;
            }
        }
        // After all rules, a fixed query selects facts for the default and sibling member checks.
        // Each fact looks up nodes by its factId attribute, and every child of the first node
        // found gives a member name (child text) and an axis name (child attribute).
        nodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368194991), base.NamespaceManager);
        if (nodes.Count > 0)
        {
            string otherFactId = string.Empty;
            string dimension = string.Empty;
            string memberPath = string.Empty;
            string typedValue = string.Empty;
            for (int i = 0; i < nodes.Count; i++)
            {
                // dimension, member path, context, typed value, presentation id and a context
                // description are read once per fact and shared by all of its child members.
                XmlNodeList defaultNodes = base.Document.SelectNodes(NamespaceNames.GetString(-1368194956) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368195026), base.NamespaceManager);
                dimension = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                // currentFactId is set to empty when the attribute equals the fixed text, so such
                // facts are reported without an id.
                this.currentFactId = (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)) == NamespaceNames.GetString(-1368145162)) ? string.Empty : GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                memberPath = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                string contextRef = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                typedValue = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367));
                // presentationId is used for Rows.Find on the presentation table below. An id that
                // is not in the table leaves presentationRow null, which keeps both path tests
                // false.
                int presentationId = ValueConverter.ToInt(GetAttribute(nodes[i], NamespaceNames.GetString(-1368195018)));
                string contextDescription = DescribeContext(contextRef, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)));
                if (defaultNodes.Count > 0)
                {
                    for (int t = 0; t < defaultNodes[0].ChildNodes.Count; t++)
                    {
                        XmlNode child = defaultNodes[0].ChildNodes[t];
                        string memberName = child.InnerText.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                        string axisName = GetAttribute(child, NamespaceNames.GetString(-1368193087)).Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                        // Each child member is looked up in the dimension table by dimension and
                        // member name. A member with no row is skipped.
                        DataRow memberRow = base.Evaluator.SelectFirst(base.Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193071) + dimension + NamespaceNames.GetString(-1368193055) + memberName + NamespaceNames.GetString(-1368147519));
                        if (memberRow != null)
                        {
                            string defaultMember = ValueConverter.ToStr(memberRow[NamespaceNames.GetString(-1368193040)]);
                            // The row's value is split at its last separator, giving the domain
                            // path before it and the default member after it. The value must
                            // contain the separator; otherwise LastIndexOf returns -1 and
                            // Substring(0, -1) throws.
                            string domainPath = defaultMember.Substring(0, defaultMember.LastIndexOf(NamespaceNames.GetString(-1368145266)));
                            defaultMember = defaultMember.Substring(defaultMember.LastIndexOf(NamespaceNames.GetString(-1368145266)) + 1);
                            DataRow defaultRow = base.Evaluator.SelectFirst(base.Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193151) + defaultMember + NamespaceNames.GetString(-1368147519));
                            bool checkDefault;
                            // The default check applies only when one column of the default
                            // member's row contains the fixed text, ignoring case, and memberTable
                            // has no row for that default member, axis and dimension.
                            if (ValueConverter.ToStr(defaultRow[NamespaceNames.GetString(-1368193130)]).ToLower().Contains(NamespaceNames.GetString(-1368193115)))
                            {
                                checkDefault = memberTable.Select(NamespaceNames.GetString(-1368193096) + defaultMember + NamespaceNames.GetString(-1368193209) + axisName + NamespaceNames.GetString(-1368193198) + dimension + NamespaceNames.GetString(-1368147519)).Length <= 0;
                            }
                            else
                            {
                                checkDefault = false;
                            }
                            // The sibling check applies unless exceptionTable has a row for this
                            // member, axis and dimension. It is decided independently of the
                            // default check, so both can run for the same member.
                            bool checkAlternatives = exceptionTable.Select(NamespaceNames.GetString(-1368193156) + memberName + NamespaceNames.GetString(-1368193209) + axisName + NamespaceNames.GetString(-1368193269) + dimension + NamespaceNames.GetString(-1368147519)).Length <= 0;
                            DataRow presentationRow = base.Evaluator.GetPresentationTable().Rows.Find(presentationId);
                            if (checkDefault)
                            {
                                bool pathMatched = false;
                                if (presentationRow != null)
                                {
                                    // The presentation path is tested with the member path
                                    // rewritten to use the default member. A match lifts the
                                    // requirement for a default-member fact.
                                    pathMatched = base.Evaluator.ContainsPath(memberPath.Replace(memberName, defaultMember).Split(new char[] { '>' }), ValueConverter.ToStr(presentationRow[NamespaceNames.GetString(-1368180697)]));
                                }
                                // A default member whose flag column reads true, and whose path is
                                // not in the presentation, must have a fact under the same element
                                // name and context.
                                if (ValueConverter.ToBool(defaultRow[NamespaceNames.GetString(-1368193259)]) && !pathMatched)
                                {
                                    // otherFacts is selected by the factId with memberName
                                    // replaced by defaultMember. It only decides whether the first
                                    // part of the path detail is empty.
                                    otherFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)).Replace(memberName, defaultMember);
                                    XmlNodeList defaultFacts = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + nodes[i].Name + NamespaceNames.GetString(-1368193240) + defaultMember + NamespaceNames.GetString(-1368183183) + contextRef + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    XmlNodeList otherFacts = base.Document.SelectNodes(NamespaceNames.GetString(-1368194956) + otherFactId + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                    if (defaultFacts.Count <= 0)
                                    {
                                        // A row is added only if ResultTable has none yet for this
                                        // member, context and dimension. So several facts sharing
                                        // them add a single DefaultMemberMissing row.
                                        DataRow existing = base.Evaluator.SelectFirst(base.ResultTable, NamespaceNames.GetString(-1368185915) + memberName + NamespaceNames.GetString(-1368185869) + contextRef + NamespaceNames.GetString(-1368193334) + dimension + NamespaceNames.GetString(-1368147519));
                                        if (existing == null)
                                        {
                                            AddError(nodes[i].Name, NamespaceNames.GetString(-1368193326) + defaultMember.Replace(NamespaceNames.GetString(-1368145825), NamespaceNames.GetString(-1368159868)) + NamespaceNames.GetString(-1368147673) + contextDescription + NamespaceNames.GetString(-1368144625), 100, string.Empty, this.currentFactId, ErrorCategory.DefaultMemberMissing, string.Empty, new string[] { contextRef, dimension, ((otherFacts.Count > 0) ? string.Empty : memberPath) + NamespaceNames.GetString(-1368139645) + memberPath.Replace(memberName, defaultMember), typedValue });
                                        }
                                    }
                                }
                            }
                            if (checkAlternatives)
                            {
                                // Siblings are the dimension-table rows found under the domain
                                // path, the separator and memberName.
                                DataRow[] siblingRows = base.Evaluator.GetDimensionTable().Select(NamespaceNames.GetString(-1368193383) + dimension + NamespaceNames.GetString(-1368193367) + domainPath + NamespaceNames.GetString(-1368145266) + memberName + NamespaceNames.GetString(-1368147519));
                                if ((siblingRows != null) && (siblingRows.Length > 0))
                                {
                                    bool noneRequired = true;
                                    bool anyReported = false;
                                    string missing = string.Empty;
                                    string missingPaths = NamespaceNames.GetString(-1368185385) + memberPath + NamespaceNames.GetString(-1368139645);
                                    for (int n = 0; n < siblingRows.Length; n++)
                                    {
                                        string siblingMember = ValueConverter.ToStr(siblingRows[n][NamespaceNames.GetString(-1368145568)]);
                                        DataRow siblingRow = base.Evaluator.SelectFirst(base.Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193151) + siblingMember + NamespaceNames.GetString(-1368147519));
                                        bool siblingMatched = false;
                                        if (presentationRow != null)
                                        {
                                            siblingMatched = base.Evaluator.ContainsPath(memberPath.Replace(memberName, siblingMember).Split(new char[] { '>' }), ValueConverter.ToStr(presentationRow[NamespaceNames.GetString(-1368180697)]));
                                        }
                                        // A sibling is required when its flag column reads true,
                                        // its rewritten path is not in the presentation, and
                                        // exceptionTable has no row for it under this dimension.
                                        if (!siblingMatched && ValueConverter.ToBool(siblingRow[NamespaceNames.GetString(-1368193259)]))
                                        {
                                            if (exceptionTable.Select(NamespaceNames.GetString(-1368193383) + dimension + NamespaceNames.GetString(-1368193358) + siblingMember + NamespaceNames.GetString(-1368147519)).Length <= 0)
                                            {
                                                noneRequired = false;
                                                // Each required sibling is looked for under the same
                                                // element name and context. A missing one is added
                                                // to both the name list and the path list, which
                                                // starts with the fact's own member path.
                                                XmlNodeList siblingFacts = base.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + nodes[i].Name + NamespaceNames.GetString(-1368193240) + siblingMember + NamespaceNames.GetString(-1368183183) + contextRef + NamespaceNames.GetString(-1368138132), base.NamespaceManager);
                                                if (siblingFacts.Count == 0)
                                                {
                                                    missing = missing + siblingMember + NamespaceNames.GetString(-1368184582);
                                                    missingPaths = missingPaths + memberPath.Replace(memberName, siblingMember) + NamespaceNames.GetString(-1368184582);
                                                }
                                                else
                                                {
                                                    anyReported = true;
                                                }
                                            }
                                        }
                                    }
                                    // A row is added only when at least one sibling is required
                                    // and none of the required siblings is reported. With A, B and
                                    // C required and B reported, nothing is added; with none
                                    // reported, the message lists A, B and C. An existing row for
                                    // the same member, context and dimension also prevents it.
                                    if (!noneRequired && !anyReported)
                                    {
                                        DataRow existing = base.Evaluator.SelectFirst(base.ResultTable, NamespaceNames.GetString(-1368185915) + memberName + NamespaceNames.GetString(-1368193444) + contextRef + NamespaceNames.GetString(-1368193334) + dimension + NamespaceNames.GetString(-1368147519));
                                        if (existing == null)
                                        {
                                            AddError(nodes[i].Name, NamespaceNames.GetString(-1368193438) + this.DescribeMember(memberPath) + NamespaceNames.GetString(-1368193493) + memberName.Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty) + NamespaceNames.GetString(-1368193570) + missing.Trim(new char[] { ',', ' ' }).Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty) + NamespaceNames.GetString(-1368193559) + contextDescription + NamespaceNames.GetString(-1368144625), 101, string.Empty, this.currentFactId, ErrorCategory.SiblingMemberMissing, string.Empty, new string[] { contextRef, dimension, missingPaths, typedValue });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The view is sorted on one column, and the numbering column is then written through the
        // view. Writing through a DataRowView changes the underlying ResultTable rows, so the
        // numbers 1, 2, 3 follow the sorted order.
        DataView view = base.ResultTable.DefaultView;
        view.Sort = NamespaceNames.GetString(-1368145322);
        for (int i = 0; i < view.Count; i++)
        {
            view[i][NamespaceNames.GetString(-1368145274)] = i + 1;
        }
        // ToTable returns a new table in view order. ResultTable keeps its own row order, but its
        // DefaultView stays sorted.
        return view.ToTable();
    }

    /// <summary>
    /// Compares two date texts by fixed character positions: 6 to 9 first, then 3 to 4, then 0 to
    /// 1, stopping at the first difference. For text laid out as dd?MM?yyyy this orders by year,
    /// then month, then day. It is a culture-sensitive string comparison, so positions holding
    /// digits of equal width compare like numbers.
    /// </summary>
    private int CompareDates(string first, string second)
    {
        int result = string.Compare(first, 6, second, 6, 4);
        if (result == 0)
        {
            result = string.Compare(first, 3, second, 3, 2);
        }
        if (result == 0)
        {
            result = string.Compare(first, 0, second, 0, 2);
        }
        return result;
    }

    /// <summary>
    /// Returns the latest date in a comma-separated text. Outer commas are trimmed, and each entry
    /// is compared with CompareDates against a running latest that starts at a fixed seed text. The
    /// winner is parsed with a fixed format, using the current culture because the provider is
    /// null.
    /// </summary>
    public DateTime ParseLatestDate(object value)
    {
        string text = ValueConverter.ToStr(value);
        string[] dates = text.Trim(new char[] { ',' }).Split(new char[] { ',' });
        // If no entry sorts after the seed, the seed itself is parsed and returned. A later entry
        // must also match the fixed format, or ParseExact throws FormatException.
        string latest = NamespaceNames.GetString(-1368193626);
        foreach (string date in dates)
        {
            if (this.CompareDates(date, latest) > 0)
            {
                latest = date;
            }
        }
        return DateTime.ParseExact(latest, NamespaceNames.GetString(-1368142843), null);
    }

    /// <summary>
    /// Tests each fact's text against a fixed regular expression and adds an error for each fact
    /// that does not match. Regex.IsMatch succeeds on a match anywhere in the text unless the
    /// pattern is anchored. Facts without a dimension use ValidPANNumber; dimensioned facts use
    /// InvalidPANNumberWithDimension, with dimension, member path and typed value as detail.
    /// </summary>
    private void CheckPanNumbers(string element, XmlNodeList nodes, bool useParent)
    {
        string name = string.Empty;
        string pattern = NamespaceNames.GetString(-1368199671);
        for (int i = 0; i < nodes.Count; i++)
        {
            this.currentFactId = GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
            // useParent picks whether the reported name comes from the parent node or from the
            // fact's own node; ':' becomes '_' either way.
            if (useParent)
            {
                name = nodes[i].ParentNode.Name.Replace(':', '_');
            }
            else
            {
                name = nodes[i].Name.Replace(':', '_');
            }
            // currentFactId was set just above, so both error forms carry the id of the fact being
            // reported.
            if (!Regex.IsMatch(ValueConverter.ToStr(nodes[i].InnerText), pattern))
            {
                if (GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                {
                    AddError(element, NamespaceNames.GetString(-1368193711) + nodes[i].InnerText + NamespaceNames.GetString(-1368193691) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 13, name, this.currentFactId, ErrorCategory.ValidPANNumber, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[0]);
                }
                else
                {
                    AddError(element, NamespaceNames.GetString(-1368193711) + nodes[i].InnerText + NamespaceNames.GetString(-1368193772) + GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368144625), 13, name, this.currentFactId, ErrorCategory.InvalidPANNumberWithDimension, GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[] { GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)) });
                }
            }
        }
    }

    /// <summary>
    /// Adds a DuplicateValue row for each distinct repeated text in values. Each value is compared
    /// with every other using ordinal, case-sensitive equality. A message is added only if
    /// ResultTable has no row with the same element and message. For values X, Y, X the first X
    /// adds the row and the second X finds it, so one row results.
    /// </summary>
    private void CheckDuplicates(string sourceElement, string elementName, List<string> values, string factId, string dimension, string member, string typedValue, string contextRef)
    {
        bool duplicate = false;
        string duplicateValue = string.Empty;
        if (values.Count > 1)
        {
            // For each position the inner loop stops at the first other equal value. A text that
            // occurs n times is therefore found n times, and the ResultTable check keeps it to one
            // row.
            for (int a = 0; a < values.Count; a++)
            {
                duplicate = false;
                for (int b = 0; b < values.Count; b++)
                {
                    if ((a != b) && (values[a] == values[b]))
                    {
                        duplicate = true;
                        duplicateValue = values[a];
                        break;
                    }
                }
                if (duplicate)
                {
                    if (dimension == string.Empty)
                    {
                        string message = NamespaceNames.GetString(-1368193909) + duplicateValue + NamespaceNames.GetString(-1368193898) + DescribeContext(contextRef, factId) + NamespaceNames.GetString(-1368144625);
                        // The message goes into the filter with single quotes doubled, because
                        // DataTable.Select delimits string literals with single quotes. The
                        // dimensioned form below adds the cleaned dimension and typed value as
                        // detail.
                        if (base.ResultTable.Select(NamespaceNames.GetString(-1368186811) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368193859) + message.Replace("'", "''") + NamespaceNames.GetString(-1368147519)).Length <= 0)
                        {
                            this.ResultTable = AddError(elementName, message, 10, elementName.Replace(':', '_'), string.Empty, ErrorCategory.DuplicateValue, factId, new string[] { contextRef });
                        }
                    }
                    else
                    {
                        string message = NamespaceNames.GetString(-1368193909) + duplicateValue + NamespaceNames.GetString(-1368193982) + dimension.Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368147673) + DescribeContext(contextRef, factId) + NamespaceNames.GetString(-1368144625);
                        if (base.ResultTable.Select(NamespaceNames.GetString(-1368186811) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368193859) + message.Replace("'", "''") + NamespaceNames.GetString(-1368147519)).Length <= 0)
                        {
                            this.ResultTable = AddError(elementName, message, 10, elementName.Replace(':', '_'), string.Empty, ErrorCategory.DuplicateValue, factId, new string[] { contextRef, dimension, string.Empty, typedValue });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Makes sure instant periods exist before the rules run, and reports whether the build must
    /// stop. A missing current instant is created from PeriodEnd. A missing previous instant is
    /// created from PreviousPeriodEnd, but only when a previous duration exists. Returns true,
    /// after adding a NoContextFound row, when there is no current duration.
    /// </summary>
    private bool EnsurePeriods()
    {
        string key = string.Empty;
        PeriodInfo period = new PeriodInfo();
        // The name and the Periods key are the fixed prefix, the year before the end year, the
        // separator and the end year. An end in year Y gives the parts Y−1 and Y. Storing under
        // that key replaces any entry already held there, and the new period becomes
        // CurrentInstant.
        if (base.CurrentInstant == null)
        {
            key = string.Empty;
            period.SetType(Enums.CalcMode.Instant);
            period.SetInstant(ValueConverter.ToDateText(base.PeriodEnd));
            string previousYear = ValueConverter.ToStr(base.PeriodEnd.Year - 1);
            period.SetName(NamespaceNames.GetString(-1368193921) + previousYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(base.PeriodEnd.Year));
            key = NamespaceNames.GetString(-1368193921) + previousYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(base.PeriodEnd.Year);
            base.Periods[key] = period;
            base.CurrentInstant = period;
        }
        // The previous instant is built the same way from PreviousPeriodEnd. It is skipped when
        // there is no previous duration, so later checks that read PreviousInstant may find it
        // null.
        if ((base.PreviousDuration != null) && (base.PreviousInstant == null))
        {
            key = string.Empty;
            period = new PeriodInfo();
            period.SetType(Enums.CalcMode.Instant);
            period.SetInstant(ValueConverter.ToDateText(base.PreviousPeriodEnd));
            string previousYear = ValueConverter.ToStr(base.PreviousPeriodEnd.Year - 1);
            period.SetName(NamespaceNames.GetString(-1368193921) + previousYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(base.PreviousPeriodEnd.Year));
            key = NamespaceNames.GetString(-1368193921) + previousYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(base.PreviousPeriodEnd.Year);
            base.Periods[key] = period;
            base.PreviousInstant = period;
        }
        // The instants are created before this test, so even a build that stops here has already
        // changed Periods and CurrentInstant. The message spans PeriodStart to PeriodEnd in the
        // fixed format.
        if (base.CurrentDuration == null)
        {
            string elementName = NamespaceNames.GetString(-1368194042);
            AddError(elementName, NamespaceNames.GetString(-1368194002) + base.PeriodStart.ToString(NamespaceNames.GetString(-1368142843)) + NamespaceNames.GetString(-1368142828) + base.PeriodEnd.ToString(NamespaceNames.GetString(-1368142843)) + NamespaceNames.GetString(-1368144625), 0, string.Empty, string.Empty, ErrorCategory.NoContextFound, string.Empty, new string[0]);
            return true;
        }
        return false;
    }
}
