/*
 * Builds a table of validation errors for an XML instance document. It runs rules read from a
 * table over the document's facts, then makes a separate pass over dimension members. The
 * constructor sets up the evaluator and the namespace manager that every XPath query needs.
 * BuildReportTable checks the period contexts, lets the base class prepare the error table, loads
 * lookup and rule tables, and sends each rule row by name to one of 31 numbered checks. Each check
 * selects facts, compares them with related facts or tables, and records failures through
 * AddError. Finally the errors are sorted, numbered and returned as a new table.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Sealed subclass of ReportBase. Members used here but not declared, such as Document,
/// NamespaceManager, Evaluator, ResultTable, the period contexts and Periods, come from the base
/// class, so the base constructor must set them up. This class keeps little state of its own: a
/// table loader and the context label of the fact most recently examined. The private helpers
/// further down are called from the rule switch or from BuildReportTable, and each records its
/// findings through AddError.
/// </summary>
internal sealed class AuditReportBuilder : ReportBase
{
    private string extraText = string.Empty;
    /// <summary>
    /// Holds the context label attribute of the fact under check. Rules and helpers assign it from
    /// the fact just before calling AddError and pass it in as the reference argument. It is not
    /// reset between rule rows or between facts, so a call that passes it without assigning it
    /// first passes the value left by the most recent assignment, which may come from an earlier
    /// rule or fact.
    /// </summary>
    private string currentContextRef = string.Empty;
    /// <summary>
    /// Loader for every named table this class reads: the rule table chosen by audit kind, the
    /// element and member lookup tables used in the dimension pass, and the default-value table
    /// used by rule 24. It is created with the instance and reused by each BuildReportTable call,
    /// so any caching it does is shared across runs.
    /// </summary>
    private TableLoader tableLoader = OptionFactory.CreateLoader(true);

    /// <summary>
    /// The namespace manager must exist before any XPath call in BuildReportTable, because every
    /// SelectNodes passes NamespaceManager to resolve prefixes.
    /// </summary>
    public AuditReportBuilder(string name, string instancePath, System.DateTime periodStart, System.DateTime periodEnd, Enums.AuditKind kind) : base(name, instancePath, periodStart, periodEnd, kind)
    {
        // Evaluator supplies the element, presentation and dimension tables, the ContainsPath and
        // SelectFirst helpers, and the Kind that decides which rule table BuildReportTable loads.
        // A fresh instance is made for each builder, so builders do not share loaded tables
        // through it.
        Evaluator = new ReportDataSource();
        // The manager is built over the document's own name table, as XmlNamespaceManager expects
        // for prefix lookups to match. Document must therefore already be loaded when the base
        // constructor returns; a null Document makes this line throw before any rule can run.
        NamespaceManager = new System.Xml.XmlNamespaceManager(Document.NameTable);
        // One prefix and URI pair is registered for every audit kind. SelectNodes throws an
        // XPathException when a query uses a prefix the manager does not know, so every query
        // string that uses this prefix depends on this call.
        NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));

        // A second pair is registered in each branch, so queries that use that prefix resolve
        // whichever audit kind was passed in. Both registrations happen before BuildReportTable
        // can issue any query.
        if (kind == Enums.AuditKind.CostAudit)
        {
            NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368219730), NamespaceNames.GetString(-1368219744));
        }
        else
        {
            NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368219730), NamespaceNames.GetString(-1368219744));
        }
    }

    /// <summary>
    /// Order matters: contexts are checked first, the base table is prepared next, then the rule
    /// loop runs, then the dimension pass, and last the rows are sorted and numbered. Rules that
    /// look up earlier errors in ResultTable to avoid repeats depend on errors from earlier rules already
    /// being in it.
    /// </summary>
    public override System.Data.DataTable BuildReportTable()
    {
        // When EnsureContexts reports that no current duration context exists, ResultTable is
        // returned at once. On that path there is no base preparation, no rule, no dimension
        // check, and no sorting or numbering, so callers receive the table exactly as AddError
        // left it.
        if (this.EnsureContexts())
        {
            return this.ResultTable;
        }
        // The base call prepares the error table that AddError appends to; rules that search ResultTable for
        // earlier errors rely on it existing.
        base.BuildReportTable();
        new ReportDataSource();

        // The element table is keyed by element name with colons turned into underscores. The rule
        // loop finds each rule's element in it with Rows.Find, which needs the table's primary key
        // to be set. The reference is taken before LoadElementDetails runs, but no row is read
        // from it until after that call.
        DataTable elementTable = Evaluator.GetElementTable();
        Evaluator.LoadElementDetails();
        // The element lookup table is read only in the dimension pass. There, a missing row for a
        // parent member, the dimension value and the dimension marks that parent as needing a
        // check.
        string elementLookupName = NamespaceNames.GetString(-1368139985);
        DataTable elementLookup = this.tableLoader.LoadTable(elementLookupName);
        // The member lookup table is also read only in the dimension pass. It decides whether a
        // member needs its siblings checked and which siblings are exempt from that check.
        string memberLookupName = NamespaceNames.GetString(-1368140091);
        DataTable memberLookup = this.tableLoader.LoadTable(memberLookupName);
        // Rule 24 filters this table's DefaultView by a value taken from the document and compares
        // the first visible row with the fact. The RowFilter it sets stays on the view until the
        // next assignment replaces it, including between rule rows.
        string defaultValueTableName = NamespaceNames.GetString(-1368219798);
        DataTable defaultValueTable = this.tableLoader.LoadTable(defaultValueTableName);

        // The presentation table gives each element its context rows. The rule loop selects from
        // it by element name, and rule 15 and the dimension pass read it again through
        // Evaluator.GetPresentationTable. The dimension pass also calls Rows.Find on it with a row
        // number, so it relies on that table having a primary key.
        DataTable contextTable = Evaluator.GetPresentationTable();
        Evaluator.LoadPresentation();
        // These working variables live outside the loop. The string ones are reset to empty at the
        // top of each rule row, so one row's values never leak into the next. periodKind and nodes
        // are not reset, but every rule runs inside the branch that assigns both, so stale values
        // never reach a rule.
        DataTable ruleTable = null;
        DataRow elementRow = null;
        System.Xml.XmlNodeList nodes = null;
        System.Xml.XmlNodeList relatedNodes = null;
        string contextName = string.Empty;
        string targetElement = string.Empty;
        string referenceElement = string.Empty;
        string argument1 = string.Empty;
        string argument2 = string.Empty;
        string ruleName = string.Empty;
        string elementName = string.Empty;
        int periodKind = 0;
        string ruleTableName = string.Empty;
        string argument3 = string.Empty;
        // A cost audit uses one rule table; every other kind, cost compliance included, uses the
        // other. The choice reads Evaluator.Kind, not the kind passed to the constructor, so both
        // have to agree for the namespace setup and the rules to match.
        if (Evaluator.Kind == Enums.AuditKind.CostAudit)
        {
            ruleTableName = NamespaceNames.GetString(-1368219904);
            ruleTable = this.tableLoader.LoadTable(ruleTableName);
        }
        else
        {
            ruleTableName = NamespaceNames.GetString(-1368219941);
            ruleTable = this.tableLoader.LoadTable(ruleTableName);
        }
        // Each row applies one rule to one element. The rule name picks the check; the target,
        // reference and three argument columns carry values whose meaning depends on that check.
        // Rows are handled in table order. Several checks search ResultTable for an identical
        // earlier error, so moving a row can change which errors appear.
        for (int row = 0; row < ruleTable.Rows.Count; row++)
        {
            targetElement = string.Empty;
            referenceElement = string.Empty;
            argument1 = string.Empty;
            argument2 = string.Empty;
            ruleName = string.Empty;
            elementName = string.Empty;
            argument3 = string.Empty;
            contextName = string.Empty;
            // Columns are read by name. The DataRow indexer throws ArgumentException if the rule
            // table lacks any of these seven columns, so each rule table needs all of them even
            // when a given rule ignores some.
            ruleName = ValueConverter.ToStr(ruleTable.Rows[row][NamespaceNames.GetString(-1368140036)]);
            elementName = ValueConverter.ToStr(ruleTable.Rows[row][NamespaceNames.GetString(-1368159485)]);
            targetElement = ValueConverter.ToStr(ruleTable.Rows[row][NamespaceNames.GetString(-1368139461)]);
            referenceElement = ValueConverter.ToStr(ruleTable.Rows[row][NamespaceNames.GetString(-1368139579)]);
            argument1 = ValueConverter.ToStr(ruleTable.Rows[row][NamespaceNames.GetString(-1368186441)]);
            argument2 = ValueConverter.ToStr(ruleTable.Rows[row][NamespaceNames.GetString(-1368184972)]);
            argument3 = ValueConverter.ToStr(ruleTable.Rows[row][NamespaceNames.GetString(-1368220010)]);
            // Element table keys use underscores where rule rows may use colons, so the name is
            // converted before the lookup; for example an entry written prefix:Name is found as
            // prefix_Name. When no row is found the whole rule is skipped without any error, so a
            // misspelt element name in the rule table silently turns that rule off.
            elementRow = elementTable.Rows.Find(elementName.Replace(':', '_'));
            if (elementRow != null)
            {
                // Period kind 1 means the element's period type matches the instant value read
                // here and ties the element to CurrentInstant; 2 ties it to CurrentDuration. Rules 0 and 1 use it to
                // choose the expected context.
                periodKind = (ValueConverter.ToStr(elementRow[NamespaceNames.GetString(-1368142075)]).ToLower() == NamespaceNames.GetString(-1368144221)) ? 1 : 2;
                ValueConverter.ToStr((periodKind == 1) ? this.CurrentInstant.GetName() : this.CurrentDuration.GetName());
                // Facts for the element are selected with every underscore turned back into a
                // colon, giving the prefixed form that NamespaceManager resolves. An underscore
                // anywhere in the name becomes a colon, not only the one after the prefix. Most
                // rules loop over this list; several replace nodes with their own selection first.
                nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName.Replace('_', ':'), this.NamespaceManager);
                DataRow[] contextRows = null;
                // The filter picks the element's rows from the presentation table. Their context
                // column then supplies the context name that decides whether cost-audit rules are
                // skipped.
                contextRows = contextTable.Select(NamespaceNames.GetString(-1368140142) + elementName.Replace(':', '_') + NamespaceNames.GetString(-1368147519));
                if (contextRows != null && contextRows.Length > 0)
                {
                    // Every row is scanned and each match overwrites contextName, so with several
                    // matching rows the last one in the returned order wins. A cost audit looks
                    // for one constant and cost compliance for another. Any other kind never
                    // assigns a name. If no row matches, the name stays empty from the reset at
                    // the top of the row.
                    for (int c = 0; c < contextRows.Length; c++)
                    {
                        if (Evaluator.Kind == Enums.AuditKind.CostAudit)
                        {
                            if (ValueConverter.ToStr(contextRows[c][NamespaceNames.GetString(-1368140123)]).Contains(NamespaceNames.GetString(-1368219995)))
                            {
                                contextName = ValueConverter.ToStr(contextRows[c][NamespaceNames.GetString(-1368140123)]);
                            }
                        }
                        else if (Evaluator.Kind == Enums.AuditKind.CostCompliance && ValueConverter.ToStr(contextRows[c][NamespaceNames.GetString(-1368140123)]).Contains(NamespaceNames.GetString(-1368219981)))
                        {
                            contextName = ValueConverter.ToStr(contextRows[c][NamespaceNames.GetString(-1368140123)]);
                        }
                    }
                }
                else
                {
                    // With no matching row, the element has no context name.
                    contextName = string.Empty;
                }

                // For cost audits, contexts listed in Constants.ExcludedRoles are exempt from every
                // rule.
                if (!(Evaluator.Kind == Enums.AuditKind.CostAudit && System.Array.IndexOf(Constants.ExcludedRoles, contextName) >= 0))
                {
                    // The null check guards Dictionary.TryGetValue, which throws
                    // ArgumentNullException for a null key. A rule name that is present but absent
                    // from the map simply skips the rule.
                    string ruleKey = ruleName;
                    if (ruleKey != null)
                    {
                        // The name-to-index map is built the first time it is found null and
                        // stored on ActionIndex, so later rows and later runs reuse it.
                        // Dictionary.Add throws on a repeated key, so the 31 names must all be
                        // distinct. The indexes run from 0 to 30, one for each case below.
                        if (ActionIndex.Map == null)
                        {
                            var ruleIndexes = new System.Collections.Generic.Dictionary<string, int>(31);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140288), 0);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140301), 1);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140392), 2);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140354), 3);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140444), 4);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140772), 5);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140430), 6);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368138799), 7);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220095), 8);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140528), 9);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368138839), 10);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140637), 11);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368138872), 12);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368138952), 13);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368139069), 14);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368139092), 15);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368140583), 16);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368139019), 17);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220061), 18);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368138802), 19);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368139131), 20);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220154), 21);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220107), 22);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220171), 23);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220266), 24);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220232), 25);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220327), 26);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220302), 27);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220372), 28);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220359), 29);
                            ruleIndexes.Add(NamespaceNames.GetString(-1368220478), 30);
                            ActionIndex.Map = ruleIndexes;
                        }
                        int ruleIndex;
                        // A rule name not in the map is ignored without an error. Every index the
                        // map built here can return has its own case, so the default branch
                        // matters only if ActionIndex.Map holds other values.
                        if (ActionIndex.Map.TryGetValue(ruleKey, out ruleIndex))
                        {
                            switch (ruleIndex)
                            {
                                case 0:
                                    // Rule 0 hands the element's facts and the period kind worked
                                    // out above to CheckPeriod, with false as the last argument.
                                    this.CheckPeriod(elementName, nodes, periodKind, false);
                                    break;
                                case 1:
                                    {
                                        string contextId = string.Empty;
                                        // With no facts, the rule records one InvalidContext error
                                        // named after CurrentInstant, whatever the period kind,
                                        // with empty reference and detail values. The break then
                                        // leaves the switch, so the loop below never runs.
                                        if (nodes.Count == 0)
                                        {
                                            this.AddError(elementName, NamespaceNames.GetString(-1368220443) + CurrentInstant.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidContext, CurrentInstant.GetName(), new string[]
                                            {
                                                string.Empty,
                                                string.Empty,
                                                string.Empty
                                            });
                                            break;
                                        }
                                        // Each fact's context id is compared with the id the
                                        // period kind expects: CurrentInstant for kind 1,
                                        // CurrentDuration for kind 2. A fact whose id
                                        // IsValidContext rejects is skipped silently. One error is
                                        // added for each accepted fact that sits in the other
                                        // context, so an element with three misplaced facts gets
                                        // three errors.
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            contextId = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            // Only contexts that IsValidContext accepts are checked against
                                            // the expected context for the element's period kind.
                                            if (this.IsValidContext(contextId))
                                            {
                                                if (periodKind == 1)
                                                {
                                                    if (CurrentInstant.GetId() != contextId)
                                                    {
                                                        // The error carries the fact's context label as its
                                                        // reference and the segment, member and axis
                                                        // attributes as details, so the report can point at
                                                        // the exact fact.
                                                        this.AddError(elementName, NamespaceNames.GetString(-1368220523) + CurrentInstant.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidContext, CurrentInstant.GetName(), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                                        });
                                                    }
                                                }
                                                else if (CurrentDuration.GetId() != contextId)
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368220523) + CurrentDuration.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidContext, CurrentDuration.GetName(), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 2:
                                    // Rule 2 may narrow the facts first. A non-empty
                                    // referenceElement is placed into the query; otherwise, if
                                    // argument1's first comma part converts to 0, its second part
                                    // is used. For example, argument1 '0,X' selects with X, while
                                    // '1,X' keeps the element's facts. When the first part
                                    // converts to 0, argument1 must contain a comma, because the
                                    // second part is read.
                                    if (referenceElement != string.Empty)
                                    {
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                    }
                                    else if (argument1 != string.Empty)
                                    {
                                        if (ValueConverter.ToInt(argument1.Split(new char[] { ',' })[0]) == 0)
                                        {
                                            nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + argument1.Split(new char[] { ',' })[1] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        }
                                    }

                                    // The loop runs over the narrowed list when a narrowing query
                                    // ran, and otherwise over the facts selected for the element
                                    // before the switch.
                                    for (int i = 0; i < nodes.Count; i++)
                                    {
                                        // With a comma in argument1, facts whose value converts to
                                        // zero or less are skipped; without one, every fact is
                                        // checked. For example, under '0,X' a fact of -5 or 0 is
                                        // ignored, while a fact of 12 is checked.
                                        if (!(argument1.Contains(',') && ValueConverter.ToDouble(nodes[i].InnerText) <= 0d))
                                        {
                                            // The fact's context label is stored first so that
                                            // every error branch below reports it through
                                            // currentContextRef.
                                            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                            // The related target fact must share the fact's
                                            // context id. When argument1 has a comma, or the fact
                                            // has non-empty segment text, the query also matches
                                            // the fact's member attribute; otherwise the context
                                            // id alone is matched. So an unsegmented fact is
                                            // satisfied by any target fact in its context.
                                            if (argument1.Contains(','))
                                            {
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            else if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) != string.Empty)
                                            {
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            else
                                            {
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            // Only a missing target fact is an error. The message
                                            // form is picked in this order: argument2 equal to a
                                            // constant gives a weight-80 error on the target;
                                            // otherwise a comma in argument1 gives one that shows
                                            // the fact's value and argument3; otherwise the error
                                            // goes on the element, with or without the fact's
                                            // segment text.
                                            if (relatedNodes.Count == 0)
                                            {
                                                if (argument2 == NamespaceNames.GetString(-1368220588))
                                                {
                                                    // The member shown is the text after the last '#',
                                                    // with '~' turned into spaces, and the reference
                                                    // element is cut after its last '/'. For example, a
                                                    // member attribute 'p#Cost~Centre' shows as 'Cost
                                                    // Centre'. When no '#' exists, LastIndexOf returns
                                                    // -1 and Substring(0) keeps the whole string.
                                                    this.AddError(targetElement, NamespaceNames.GetString(-1368220569) + elementName + NamespaceNames.GetString(-1368220648) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368220613) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368202295) + referenceElement.Substring(referenceElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 80, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        string.Empty,
                                                        argument1,
                                                        targetElement
                                                    });
                                                }
                                                else if (argument1.Contains(','))
                                                {
                                                    this.AddError(targetElement, NamespaceNames.GetString(-1368138141) + elementName + NamespaceNames.GetString(-1368202274) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368202258) + argument3 + NamespaceNames.GetString(-1368220613) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368202295) + argument2.Substring(argument2.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        argument3,
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        argument2,
                                                        targetElement
                                                    });
                                                }
                                                else if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                {
                                                    // A fact without segment text gets the shorter
                                                    // message, which names only the target and the
                                                    // described context. The detail array still lists
                                                    // the context id, segment, member, axis and the
                                                    // target.
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368202329) + targetElement + NamespaceNames.GetString(-1368202430) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                        targetElement
                                                    });
                                                }
                                                else
                                                {
                                                    // When segment text is present, it goes into the
                                                    // message before the context description, so facts
                                                    // that share a context id can be told apart in the
                                                    // report.
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368202329) + targetElement + NamespaceNames.GetString(-1368202394) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                        targetElement
                                                    });
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case 3:
                                    {
                                        string[] members = null;
                                        relatedNodes = null;
                                        // Rule 3 collects the member values carried by the
                                        // target's nodes. They are found with a different query
                                        // prefix, and the target's colons are turned into
                                        // underscores.
                                        relatedNodes = Document.SelectNodes(NamespaceNames.GetString(-1368179413) + targetElement.Replace(':', '_') + NamespaceNames.GetString(-1368183776), NamespaceManager);
                                        // The array has one slot per related node, and a value
                                        // already present is not stored again, so repeats leave
                                        // null slots. For example, members A, B, A give A, B,
                                        // null.
                                        members = new string[relatedNodes.Count];
                                        if (relatedNodes.Count > 0)
                                        {
                                            for (int i = 0; i < relatedNodes.Count; i++)
                                            {
                                                if (System.Array.IndexOf(members, this.GetAttribute(relatedNodes[i], NamespaceNames.GetString(-1368145388))) == -1)
                                                {
                                                    members[i] = this.GetAttribute(relatedNodes[i], NamespaceNames.GetString(-1368145388));
                                                }
                                            }
                                        }
                                        // No related nodes means an empty array, and the rule ends
                                        // without checking anything.
                                        if (members == null || members.Length <= 0)
                                        {
                                            break;
                                        }
                                        for (int k = 0; k < members.Length; k++)
                                        {
                                            if (members[k] != null || ValueConverter.ToStr(members[k]) != string.Empty)
                                            {
                                                // For each distinct member, the element must have a
                                                // fact carrying that member. Each member without one
                                                // gets its own InconsistentContext error, whose
                                                // details hold the current duration id, the
                                                // reference element with underscores, and the
                                                // member.
                                                System.Xml.XmlNodeList memberNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368185959) + members[k] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (memberNodes.Count == 0)
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368202465) + targetElement + NamespaceNames.GetString(-1368143788) + referenceElement.Replace(':', '_') + NamespaceNames.GetString(-1368185906), 3, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.InconsistentContext, string.Empty, new string[]
                                                    {
                                                        this.CurrentDuration.GetId(),
                                                        referenceElement.Replace(':', '_'),
                                                        members[k],
                                                        string.Empty
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 4:
                                    // Rule 4 delegates to CheckNumericValues only when the element has facts.
                                    if (nodes.Count > 0)
                                    {
                                        this.CheckNumericValues(elementName, nodes, false);
                                    }
                                    break;
                                case 5:
                                    {
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            // Rule 5 treats each fact as a start date and the
                                            // target fact with the same context reference as the
                                            // end date.
                                            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                            System.DateTime startDate = default(System.DateTime);
                                            System.DateTime endDate = default(System.DateTime);
                                            // DateTime.TryParse uses the current culture, so the
                                            // same text can parse differently under another
                                            // regional setting. A start that does not parse is
                                            // reported as InvalidDate on the element. A missing
                                            // end fact produces no error at all.
                                            if (System.DateTime.TryParse(nodes[i].InnerText, out startDate))
                                            {
                                                // The end fact must share the start fact's context
                                                // reference, and only the first match is read.
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138241) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (relatedNodes.Count != 0)
                                                {
                                                    if (System.DateTime.TryParse(relatedNodes[0].InnerText, out endDate))
                                                    {
                                                        // Months are counted inclusively and the day is
                                                        // ignored: 12 times the year difference, plus the
                                                        // month difference, made positive, plus one. A start
                                                        // in month 4 and an end in month 9 of the next year
                                                        // give 12 + 5 + 1 = 18, which passes; ending in
                                                        // month 10 gives 19, which is reported. Swapping
                                                        // start and end gives the same count because of
                                                        // Math.Abs.
                                                        int months = System.Math.Abs(12 * (endDate.Year - startDate.Year) + endDate.Month - startDate.Month) + 1;
                                                        if (months > 18)
                                                        {
                                                            // The limit is 18 months and the weight 20. The
                                                            // result of AddError is assigned back to ResultTable
                                                            // here, as in several other rules.
                                                            this.ResultTable = this.AddError(elementName, NamespaceNames.GetString(-1368186827) + targetElement + NamespaceNames.GetString(-1368202445) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 20, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.TimePeriodMore, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                            {
                                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                                            });
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An end date that does not parse is reported on the
                                                        // target rather than the element, with an empty
                                                        // reference. The three detail values still come from
                                                        // the start fact.
                                                        string[] errorValues = new string[3];
                                                        errorValues[0] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                                                        errorValues[1] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                                        errorValues[2] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367));
                                                        this.ResultTable = this.AddError(targetElement, NamespaceNames.GetString(-1368184919) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), 20, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidDate, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), errorValues);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                string[] errorValues = new string[3];
                                                errorValues[0] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                                                errorValues[1] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                                errorValues[2] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367));
                                                this.ResultTable = this.AddError(elementName, NamespaceNames.GetString(-1368184919) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), 20, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.InvalidDate, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), errorValues);
                                            }
                                        }
                                        break;
                                    }
                                case 6:
                                    {
                                        if (nodes.Count > 0)
                                        {
                                            // DateTime.Now is read once, in local time, so every
                                            // fact in this rule is judged against the same moment.
                                            // A parsed value later than that moment is reported as
                                            // NoFuture with weight 16, and text that does not
                                            // parse is skipped without error.
                                            System.DateTime now = System.DateTime.Now;
                                            System.DateTime value = default(System.DateTime);
                                            for (int i = 0; i < nodes.Count; i++)
                                            {
                                                this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                                // argument2 is overwritten with the fact's segment
                                                // text. The reset at the top of each rule row means
                                                // the change lasts only for this row, and this rule
                                                // does not read argument2 again.
                                                argument2 = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                                                if (System.DateTime.TryParse(nodes[i].InnerText, out value) && value > now)
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368202522) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 16, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.NoFuture, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 7:
                                    {
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                            // Rule 7 acts only on facts that ValueConverter.ToBool
                                            // reads as true. For each such fact, a reference fact
                                            // must exist with both the same context id and the
                                            // same context reference.
                                            if (ValueConverter.ToBool(nodes[i].InnerText))
                                            {
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138170) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (relatedNodes.Count == 0)
                                                {
                                                    // Both error forms go on the reference element with
                                                    // an empty reference argument and weight 3. The form
                                                    // for facts with segment text adds that text to the
                                                    // message and the target to the details.
                                                    if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                    {
                                                        this.ResultTable = this.AddError(referenceElement, NamespaceNames.GetString(-1368186764) + elementName + NamespaceNames.GetString(-1368185069) + nodes[i].InnerText + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingLinkedContext, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            string.Empty,
                                                            string.Empty,
                                                            string.Empty
                                                        });
                                                    }
                                                    else
                                                    {
                                                        this.ResultTable = this.AddError(referenceElement, NamespaceNames.GetString(-1368186764) + elementName + NamespaceNames.GetString(-1368185069) + nodes[i].InnerText + NamespaceNames.GetString(-1368143788) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingLinkedContext, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            targetElement,
                                                            string.Empty,
                                                            string.Empty
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 8:
                                    {
                                        bool matched = false;
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                            // Rule 8 compares the fact's text with targetElement,
                                            // ignoring case; here targetElement holds an expected
                                            // value, not an element name. A match sets matched and
                                            // then requires a reference fact.
                                            if (ValueConverter.ToStr(nodes[i].InnerText).ToLower() == targetElement.ToLower())
                                            {
                                                matched = true;
                                                // The reference query has three forms. With
                                                // argument2 equal to a constant, only the context id
                                                // must match. For facts without segment text, the
                                                // context id and context reference must match.
                                                // Otherwise the context id and member attribute must
                                                // match.
                                                if (argument2 == NamespaceNames.GetString(-1368227484))
                                                {
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                else if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                {
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138170) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                else
                                                {
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                if (relatedNodes.Count == 0)
                                                {
                                                    // The error branch mirrors the query choice, so the
                                                    // message states which kind of link was not found.
                                                    // The last form also records the element and
                                                    // reference pair, joined by a separator, in the
                                                    // details.
                                                    if (argument2 == NamespaceNames.GetString(-1368227484))
                                                    {
                                                        this.AddError(referenceElement, NamespaceNames.GetString(-1368138141) + elementName + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(nodes[i].InnerText) + NamespaceNames.GetString(-1368159545) + ((this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty) ? string.Empty : (NamespaceNames.GetString(-1368202295) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368202604))) + NamespaceNames.GetString(-1368202570) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            string.Empty,
                                                            string.Empty,
                                                            string.Empty
                                                        });
                                                    }
                                                    else if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                    {
                                                        this.AddError(referenceElement, NamespaceNames.GetString(-1368138141) + elementName + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(nodes[i].InnerText) + NamespaceNames.GetString(-1368138213) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                                        });
                                                    }
                                                    else
                                                    {
                                                        this.AddError(referenceElement, NamespaceNames.GetString(-1368138141) + elementName + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(nodes[i].InnerText) + NamespaceNames.GetString(-1368138190) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                            elementName + NamespaceNames.GetString(-1368139645) + referenceElement
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                        // Reverse check: no fact carried the expected value, the
                                        // element name contains a given constant, and facts exist.
                                        // If a reference fact is then found in the first fact's
                                        // context, it is reported. Only the first fact is used, so
                                        // at most one such error is added per rule row.
                                        if (!matched && elementName.Contains(NamespaceNames.GetString(-1368202642)) && nodes.Count > 0)
                                        {
                                            relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            if (relatedNodes.Count > 0)
                                            {
                                                this.AddError(elementName, NamespaceNames.GetString(-1368202750) + referenceElement + NamespaceNames.GetString(-1368202794) + this.DescribeContext(this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ContextMismatch, this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256)), new string[]
                                                {
                                                    this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)),
                                                    this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)),
                                                    this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145388)),
                                                    this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367))
                                                });
                                            }
                                        }
                                        break;
                                    }
                                case 9:
                                    if (nodes.Count > 0)
                                    {
                                        // Rule 9 passes any non-empty fact list to CheckPattern,
                                        // which tests each value against one fixed regular
                                        // expression.
                                        this.CheckPattern(elementName, nodes, false);
                                    }
                                    break;
                                case 10:
                                    {
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                            // Rule 10 acts on facts whose lowercased text equals a
                                            // constant. If the fact's segment text equals
                                            // argument2, the rule is satisfied when either the
                                            // target fact or the reference fact exists with the
                                            // same context reference. Otherwise the target alone
                                            // is required. Empty segment text and an empty
                                            // argument2 count as equal.
                                            if (nodes[i].InnerText.ToLower() == NamespaceNames.GetString(-1368185184))
                                            {
                                                if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == argument2)
                                                {
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138241) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    System.Xml.XmlNodeList referenceNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368138241) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    if (relatedNodes.Count == 0 && referenceNodes.Count == 0)
                                                    {
                                                        // The error is raised only when both facts are
                                                        // absent. The details join target and reference with
                                                        // a separator so the report can name both.
                                                        this.ResultTable = this.AddError(elementName, NamespaceNames.GetString(-1368202781) + targetElement + NamespaceNames.GetString(-1368185281) + referenceElement + NamespaceNames.GetString(-1368185396) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368186193), 3, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.MissingRelatedFact, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                            targetElement + NamespaceNames.GetString(-1368139645) + referenceElement
                                                        });
                                                    }
                                                }
                                                else
                                                {
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138241) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    if (relatedNodes.Count == 0)
                                                    {
                                                        // In this branch the error is recorded on the target
                                                        // element, with an empty reference argument, rather
                                                        // than on the fact's own element.
                                                        this.ResultTable = this.AddError(targetElement, NamespaceNames.GetString(-1368202839) + elementName + NamespaceNames.GetString(-1368202933) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368186193), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingRelatedFact, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                            targetElement
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 11:
                                    // Rule 11 runs only when CheckNumericValues returns true for the facts, then
                                    // reports each one that is larger than the target element in
                                    // the same context reference.
                                    if (this.CheckNumericValues(elementName, nodes, false))
                                    {
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                            relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138241) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            // Amounts are compared as decimals, and only against
                                            // the first target fact with the same context
                                            // reference. For example, a fact of 150 with a target
                                            // of 100 is reported, while 100 against 100 passes. A
                                            // missing target fact is never reported by this rule.
                                            if (relatedNodes.Count > 0 && ValueConverter.ToDecimal(nodes[i].InnerText) > ValueConverter.ToDecimal(relatedNodes[0].InnerText))
                                            {
                                                // The two error forms differ only in whether the
                                                // fact's segment text appears in the message; both
                                                // use weight 6 and AmountExceeded.
                                                if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368186505) + targetElement + NamespaceNames.GetString(-1368202886) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 6, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.AmountExceeded, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                        targetElement
                                                    });
                                                }
                                                else
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368186505) + targetElement + NamespaceNames.GetString(-1368186674) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 6, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.AmountExceeded, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                        targetElement
                                                    });
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case 12:
                                    {
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
                                            // Rule 12 looks up the target fact with the same
                                            // context id and compares the text without regard to
                                            // case; equal values are reported as DuplicateValue.
                                            // For example, 'ABC' against 'abc' is reported. Only
                                            // the first target fact is compared.
                                            relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            if (relatedNodes.Count > 0 && nodes[i].InnerText.ToLower() == relatedNodes[0].InnerText.ToLower())
                                            {
                                                if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                {
                                                    // The two messages differ: the first quotes the
                                                    // fact's context reference, the second its segment
                                                    // text. Both use weight 12 and assign the result
                                                    // back to ResultTable.
                                                    this.ResultTable = this.AddError(elementName, NamespaceNames.GetString(-1368185143) + targetElement + NamespaceNames.GetString(-1368202995) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 12, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.DuplicateValue, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                                    });
                                                }
                                                else
                                                {
                                                    this.ResultTable = this.AddError(elementName, NamespaceNames.GetString(-1368185143) + targetElement + NamespaceNames.GetString(-1368185216) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368144625), 12, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.DuplicateValue, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 13:
                                    if (argument2 == string.Empty)
                                    {
                                        // Rule 13 replaces the fact list with a query that uses
                                        // another prefix and the element name with one substring
                                        // swapped for another. A non-empty argument2 narrows the
                                        // query further.
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                    }
                                    else
                                    {
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368184982) + argument2 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                    }
                                    if (nodes.Count == 0)
                                    {
                                        // Finding nothing gives one InvalidId error with weight
                                        // 18. The details hold the current duration id, the
                                        // converted element name and argument2. The reference
                                        // passed is currentContextRef as it stands, since this
                                        // rule does not assign it.
                                        this.AddError(elementName, NamespaceNames.GetString(-1368183084), 18, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.InvalidId, string.Empty, new string[]
                                        {
                                            CurrentDuration.GetId(),
                                            elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                                            string.Empty,
                                            argument2
                                        });
                                    }
                                    break;
                                case 14:
                                    {
                                        string[] parts = null;
                                        // When a target is set, rule 14 checks the target's facts
                                        // instead, narrowed by the first comma part of argument3
                                        // when argument3 is given; parts stays null otherwise.
                                        // Without a target, the element's own facts are used.
                                        if (targetElement != string.Empty)
                                        {
                                            if (argument3 != string.Empty)
                                            {
                                                parts = argument3.Split(new char[]
                                                {
                                                    ','
                                                });
                                                nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368202968) + parts[0] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            else
                                            {
                                                nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement, this.NamespaceManager);
                                            }
                                        }
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            // With argument2 equal to a constant, a fact is
                                            // checked only if referenceElement converts to 0, its
                                            // value is above zero, and its context is the current
                                            // instant or current duration. The first such fact
                                            // without a matching record gets an error, and the
                                            // break ends the fact loop, so this mode adds at most
                                            // one error.
                                            if (argument2 == NamespaceNames.GetString(-1368137764))
                                            {
                                                if (!(ValueConverter.ToInt(referenceElement) == 0 && ValueConverter.ToDecimal(nodes[i].InnerText) > 0m && (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) == this.CurrentInstant.GetId() || this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) == this.CurrentDuration.GetId())))
                                                {
                                                    continue;
                                                }
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (relatedNodes.Count != 0)
                                                {
                                                    continue;
                                                }
                                                this.AddError(elementName, NamespaceNames.GetString(-1368183443) + targetElement + NamespaceNames.GetString(-1368183549) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidDimension, string.Empty, new string[]
                                                {
                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                    elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                                                    string.Empty,
                                                    string.Empty
                                                });
                                                break;
                                            }
                                            // Without that constant, a reference of 0 means each
                                            // positive fact needs a matching record in its
                                            // context. Every fact without one is reported, because
                                            // this branch does not stop the loop. For example,
                                            // facts of 5, 0 and 7 with no records give two errors.
                                            if (ValueConverter.ToInt(referenceElement) == 0)
                                            {
                                                if (ValueConverter.ToDecimal(nodes[i].InnerText) > 0m)
                                                {
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    if (relatedNodes.Count == 0)
                                                    {
                                                        this.AddError(elementName, NamespaceNames.GetString(-1368183443) + targetElement + NamespaceNames.GetString(-1368183549) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidDimension, string.Empty, new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                                                            string.Empty,
                                                            string.Empty
                                                        });
                                                    }
                                                }
                                            }
                                            else if (ValueConverter.ToStr(referenceElement) == NamespaceNames.GetString(-1368143379) && ValueConverter.ToBool(nodes[i].InnerText))
                                            {
                                                // This branch runs when the reference equals a
                                                // constant and the fact reads as true. When parts is
                                                // set, the record must also carry parts[1], so
                                                // argument3 then needs a comma; when parts is null,
                                                // the context alone is matched.
                                                if (parts != null)
                                                {
                                                    if (ValueConverter.ToStr(parts[1]) != string.Empty)
                                                    {
                                                        relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368184982) + parts[1] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    }
                                                }
                                                else
                                                {
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                // Every error in this branch is followed by a break,
                                                // so the fact loop stops at the first fact found
                                                // without a record.
                                                if (relatedNodes.Count == 0)
                                                {
                                                    if (parts != null)
                                                    {
                                                        if (!(ValueConverter.ToStr(parts[1]) != string.Empty))
                                                        {
                                                            break;
                                                        }
                                                        this.AddError(elementName, NamespaceNames.GetString(-1368183443) + targetElement + NamespaceNames.GetString(-1368202954) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidDimension, string.Empty, new string[]
                                                        {
                                                            this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                            elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                                                            string.Empty,
                                                            ValueConverter.ToStr(parts[1])
                                                        });
                                                        break;
                                                    }
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368183443) + targetElement + NamespaceNames.GetString(-1368202954) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidDimension, string.Empty, new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                                                        string.Empty,
                                                        string.Empty
                                                    });
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 15:
                                    {
                                        string[] targets = null;
                                        // Rule 15 reads targetElement as a comma-separated list.
                                        // Each listed element must have a fact for the context
                                        // reference of every element fact, unless a
                                        // combined-context row covers it. For example, with 'A,B'
                                        // and only A present, B is recorded as missing.
                                        targets = targetElement.Split(new char[]
                                        {
                                            ','
                                        });
                                        string memberPath = string.Empty;
                                        string seenContexts = string.Empty;
                                        string missing = string.Empty;
                                        // The element's facts are selected again with a different
                                        // prefix, colons turned into underscores, and argument2
                                        // narrowing the match.
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368183273) + elementName.Replace(':', '_') + NamespaceNames.GetString(-1368184982) + argument2 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            // When referenceElement equals a constant, only facts
                                            // in the current instant or current duration context
                                            // are checked; otherwise every selected fact is.
                                            if (!(referenceElement == NamespaceNames.GetString(-1368145696) && (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) != this.CurrentInstant.GetId() && this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) != this.CurrentDuration.GetId())))
                                            {
                                                bool allFound = true;
                                                System.Xml.XmlNodeList valueNodes = null;
                                                string contextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256));
                                                // seenContexts is a running list of delimited
                                                // context references, so each reference is handled
                                                // once and a later fact with a reference already
                                                // listed is skipped. Both sides are lowercased and
                                                // two substrings are stripped before matching.
                                                // References that differ only in case or in those
                                                // substrings therefore count as the same.
                                                if (!seenContexts.ToLower().Contains(NamespaceNames.GetString(-1368149281) + contextRef.ToLower().Replace(NamespaceNames.GetString(-1368138672), string.Empty).Replace(NamespaceNames.GetString(-1368138649), string.Empty) + NamespaceNames.GetString(-1368149281)))
                                                {
                                                    // The stored form strips two substrings without
                                                    // lowercasing; since the lookup lowercases the whole
                                                    // list, the match stays case-insensitive.
                                                    seenContexts = seenContexts + NamespaceNames.GetString(-1368149281) + contextRef.Replace(NamespaceNames.GetString(-1368142687), string.Empty).Replace(NamespaceNames.GetString(-1368142678), string.Empty) + NamespaceNames.GetString(-1368149281);
                                                    DataRow[] errorRows = null;
                                                    if (targets.GetLength(0) > 0)
                                                    {
                                                        missing = string.Empty;
                                                        for (int j = 0; j < targets.GetLength(0); j++)
                                                        {
                                                            memberPath = string.Empty;
                                                            // Each target is first looked up with the exact
                                                            // context reference. If it is absent, the query is
                                                            // retried with one substring of the reference
                                                            // swapped for another, in whichever direction
                                                            // applies.
                                                            valueNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targets[j] + NamespaceNames.GetString(-1368138241) + contextRef + NamespaceNames.GetString(-1368181959), this.NamespaceManager);
                                                            if (valueNodes.Count <= 0)
                                                            {
                                                                valueNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targets[j] + NamespaceNames.GetString(-1368138241) + (contextRef.Contains(NamespaceNames.GetString(-1368142687)) ? contextRef.Replace(NamespaceNames.GetString(-1368142687), NamespaceNames.GetString(-1368142678)) : contextRef.Replace(NamespaceNames.GetString(-1368142678), NamespaceNames.GetString(-1368142687))) + NamespaceNames.GetString(-1368181959), this.NamespaceManager);
                                                            }

                                                            // memberPath is the fact's member attribute.
                                                            // ContainsPath receives it split on '>' into path
                                                            // steps.
                                                            memberPath = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                                            DataTable combinedTable = this.Evaluator.GetPresentationTable();
                                                            DataRow[] combinedRows;
                                                            // A combined-context row for the target and element
                                                            // pair can stand in for a missing fact; Evaluator.ContainsPath
                                                            // decides whether the fact's member path is covered
                                                            // by it.
                                                            combinedRows = combinedTable.Select(NamespaceNames.GetString(-1368159474) + targets[j].Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368180721) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368180718));
                                                            bool combined = false;
                                                            string combinedText = string.Empty;
                                                            // The text column of every matching combined-context
                                                            // row is joined into one string before ContainsPath
                                                            // searches it, so a path found in any of those rows
                                                            // counts as covered.
                                                            for (int k = 0; k < combinedRows.Length; k++)
                                                            {
                                                                combinedText += ValueConverter.ToStr(combinedRows[k][NamespaceNames.GetString(-1368180697)]);
                                                            }
                                                            if (combinedRows.Length > 0)
                                                            {
                                                                combined = this.Evaluator.ContainsPath(memberPath.Split('>'), combinedText);
                                                            }
                                                            // A target counts as missing only when neither query
                                                            // form found a fact and no combined row covers the
                                                            // path. Its name is then appended to missing with a
                                                            // separator.
                                                            if (valueNodes.Count <= 0 && !combined)
                                                            {
                                                                allFound = false;
                                                                missing = missing + ValueConverter.ToStr(targets[j]) + NamespaceNames.GetString(-1368139645);
                                                            }
                                                        }
                                                        if (!allFound)
                                                        {
                                                            // The message lists the missing targets, with
                                                            // leading and trailing commas and spaces trimmed and
                                                            // three substrings removed. It then shows the member
                                                            // text after the last '#', with '~' as spaces, and
                                                            // the described context.
                                                            string message = NamespaceNames.GetString(-1368180681) + missing.Trim(new char[]
                                                            {
                                                                ',',
                                                                ' '
                                                            }).Replace(NamespaceNames.GetString(-1368142714), string.Empty).Replace(NamespaceNames.GetString(-1368142697), string.Empty).Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368203050) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368203039) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625);
                                                            // Before adding, ResultTable is searched for an
                                                            // error with the same element, message, context id
                                                            // and member. Only when none exists is a new one
                                                            // added, so two facts that build an identical
                                                            // message produce a single error.
                                                            errorRows = this.ResultTable.Select(NamespaceNames.GetString(-1368185915) + elementName.Replace(':', '_') + NamespaceNames.GetString(-1368182826) + message + NamespaceNames.GetString(-1368185869) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368203134) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147519));
                                                            if (errorRows.Length <= 0)
                                                            {
                                                                // The details carry the member path with argument2
                                                                // removed, argument2 itself, and the missing list
                                                                // with one substring swapped, so a consumer of the
                                                                // report can locate each missing target.
                                                                this.AddError(elementName, message, 3, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.InconsistentDefaultValue, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                                {
                                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                                    memberPath.Replace(argument2, string.Empty),
                                                                    argument2,
                                                                    ValueConverter.ToStr(missing).Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                                });
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 16:
                                    for (int i = 0; i < nodes.Count; i++)
                                    {
                                        // Rule 16 accepts only text that, once uppercased, equals
                                        // a constant; any other text is reported as InvalidValue
                                        // with weight 3. Lowercase or mixed-case spellings of the
                                        // constant pass.
                                        if (ValueConverter.ToStr(nodes[i].InnerText).ToUpper() != NamespaceNames.GetString(-1368186202))
                                        {
                                            this.AddError(elementName, NamespaceNames.GetString(-1368186180) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 3, string.Empty, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidValue, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                                            {
                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                                            });
                                        }
                                    }
                                    break;
                                case 17:
                                    {
                                        double subtotal = 0.0;
                                        double segmentTotal = 0.0;
                                        string segmentName = string.Empty;
                                        string axisName = string.Empty;
                                        // contexts holds each distinct context id once, in the
                                        // slot of the first fact that carries it; later facts with
                                        // the same id leave their slots null. For example, ids C1,
                                        // C2, C1 give C1, C2, null.
                                        string[] contexts = new string[nodes.Count];
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            if (System.Array.IndexOf(contexts, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446))) == -1)
                                            {
                                                contexts[i] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            }
                                        }
                                        if (contexts != null)
                                        {
                                            for (int k = 0; k < contexts.Length; k++)
                                            {
                                                subtotal = 0.0;
                                                segmentTotal = 0.0;
                                                if (contexts[k] != null || ValueConverter.ToStr(contexts[k]) != string.Empty)
                                                {
                                                    // For each distinct context, every fact of the
                                                    // element is scanned, not only the facts in that
                                                    // context. When referenceElement, lowercased, equals
                                                    // a constant, facts with segment text are summed
                                                    // into segmentTotal.
                                                    System.Xml.XmlNodeList allNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName, this.NamespaceManager);
                                                    for (int m = 0; m < allNodes.Count; m++)
                                                    {
                                                        axisName = this.GetAttribute(allNodes[m], NamespaceNames.GetString(-1368145367));
                                                        segmentName = this.GetAttribute(allNodes[m], NamespaceNames.GetString(-1368145406));
                                                        if (referenceElement.ToLower() == NamespaceNames.GetString(-1368203091) && this.GetAttribute(allNodes[m], NamespaceNames.GetString(-1368145406)) != string.Empty)
                                                        {
                                                            segmentTotal += ValueConverter.ToDouble(allNodes[m].InnerText);
                                                        }
                                                    }
                                                    relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName, this.NamespaceManager);
                                                    for (int m = 0; m < relatedNodes.Count; m++)
                                                    {
                                                        // Facts without segment text add to subtotal. With
                                                        // an empty referenceElement, each fact is then
                                                        // compared with the target's first fact in context
                                                        // k, and subtotal is cleared straight after. Each
                                                        // comparison therefore uses one fact's value, or
                                                        // zero for a segmented fact, and only facts in
                                                        // context k can be reported.
                                                        if (this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                        {
                                                            subtotal += ValueConverter.ToDouble(relatedNodes[m].InnerText);
                                                        }
                                                        if (referenceElement.ToLower() == string.Empty)
                                                        {
                                                            System.Xml.XmlNodeList totalNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                            // Example with an empty reference: an unsegmented
                                                            // fact of 40 in context C and a target of 50 in C
                                                            // differ, so an InvalidAmount error is added; a
                                                            // target of 40 passes. Values are compared exactly
                                                            // as doubles.
                                                            if (totalNodes.Count > 0 && ValueConverter.ToDouble(subtotal) != ValueConverter.ToDouble(totalNodes[0].InnerText) && this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368145446)) == ValueConverter.ToStr(contexts[k]))
                                                            {
                                                                this.AddError(elementName, NamespaceNames.GetString(-1368203101) + subtotal + NamespaceNames.GetString(-1368203190) + targetElement + NamespaceNames.GetString(-1368203139) + this.DescribeContext(this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368145446)), this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAmount, this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368145446)), new string[]
                                                                {
                                                                    this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368145446)),
                                                                    string.Empty,
                                                                    string.Empty,
                                                                    this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368145367)),
                                                                    targetElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                                });
                                                            }
                                                            subtotal = 0.0;
                                                        }
                                                    }
                                                    // In the constant mode, subtotal is not cleared, so
                                                    // it ends as the sum of all unsegmented facts and is
                                                    // compared with the sum of the segmented ones. For
                                                    // example, 100 unsegmented against 60 + 40 segmented
                                                    // passes, while against 60 + 30 it is reported. Any
                                                    // other referenceElement value reports nothing.
                                                    if (referenceElement.ToLower() == NamespaceNames.GetString(-1368203091) && ValueConverter.ToDouble(segmentTotal) != ValueConverter.ToDouble(subtotal))
                                                    {
                                                        // The message uses segmentName and the details use
                                                        // axisName, both taken from the last fact scanned,
                                                        // plus the context id of the element's first fact.
                                                        this.AddError(targetElement, NamespaceNames.GetString(-1368203256) + elementName + NamespaceNames.GetString(-1368203220) + segmentTotal + NamespaceNames.GetString(-1368203232) + segmentName.Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201266), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAmount, string.Empty, new string[]
                                                        {
                                                            this.GetAttribute(allNodes[0], NamespaceNames.GetString(-1368145446)),
                                                            string.Empty,
                                                            string.Empty,
                                                            axisName,
                                                            targetElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 18:
                                    {
                                        // Rule 18 builds the same distinct-context array as rule
                                        // 17, with null slots where an id repeats.
                                        string[] contexts = new string[nodes.Count];
                                        bool hasTrueValue = false;
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            if (System.Array.IndexOf(contexts, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446))) == -1)
                                            {
                                                contexts[i] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            }
                                        }
                                        if (contexts == null || contexts.Length <= 0)
                                        {
                                            break;
                                        }
                                        for (int k = 0; k < contexts.Length; k++)
                                        {
                                            if (contexts[k] != null || ValueConverter.ToStr(contexts[k]) != string.Empty)
                                            {
                                                hasTrueValue = false;
                                                // In each distinct context, at least one of the
                                                // element's facts must read as true. For example,
                                                // false, false in a context is reported once for
                                                // that context, while false, true passes. A context
                                                // with no facts is skipped.
                                                System.Xml.XmlNodeList contextNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368138054) + contexts[k] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                for (int m = 0; m < contextNodes.Count; m++)
                                                {
                                                    if (ValueConverter.ToBool(contextNodes[m].InnerText))
                                                    {
                                                        hasTrueValue = true;
                                                    }
                                                }
                                                if (!hasTrueValue && contextNodes.Count > 0)
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368147519) + targetElement + NamespaceNames.GetString(-1368201227) + referenceElement.Replace(':', '_') + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368145446)), this.GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368201285), 3, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.InconsistentContext, this.GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368144256)), new string[]
                                                    {
                                                        this.GetAttribute(contextNodes[0], NamespaceNames.GetString(-1368145446)),
                                                        referenceElement.Replace(':', '_'),
                                                        string.Empty,
                                                        argument2
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 19:
                                    {
                                        System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
                                        // Rule 19 captures each fact's context reference, context
                                        // label, segment, member, axis and context id before the
                                        // loop, because GetAttribute is read once per fact.
                                        string[,] attributes = new string[nodes.Count, 6];
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            attributes[i, 0] = ValueConverter.ToStr(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)));
                                            attributes[i, 1] = ValueConverter.ToStr(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)));
                                            attributes[i, 2] = ValueConverter.ToStr(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)));
                                            attributes[i, 3] = ValueConverter.ToStr(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)));
                                            attributes[i, 4] = ValueConverter.ToStr(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)));
                                            attributes[i, 5] = ValueConverter.ToStr(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)));
                                        }
                                        if (attributes == null || attributes.GetLength(0) <= 0)
                                        {
                                            break;
                                        }
                                        // Each fact, not each distinct context, gathers the texts
                                        // of all element facts sharing its context id and axis
                                        // attribute, and groups of two or more go to
                                        // CheckDuplicates. A group is therefore checked once per
                                        // fact in it; CheckDuplicates's own ResultTable lookup
                                        // stops the repeats from adding identical errors.
                                        for (int k = 0; k < attributes.GetLength(0); k++)
                                        {
                                            values.Clear();
                                            relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368138054) + attributes[k, 5] + NamespaceNames.GetString(-1368184982) + attributes[k, 4] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            if (relatedNodes.Count > 0)
                                            {
                                                for (int m = 0; m < relatedNodes.Count; m++)
                                                {
                                                    values.Add(ValueConverter.ToStr(relatedNodes[m].InnerText));
                                                }
                                            }
                                            if (values.Count > 1)
                                            {
                                                // The element name is passed as both the element and
                                                // the context-element argument, so the errors are
                                                // recorded on the element itself.
                                                this.CheckDuplicates(elementName, elementName, values, attributes[k, 0], attributes[k, 2], attributes[k, 3], attributes[k, 4], attributes[k, 5]);
                                            }
                                        }
                                        break;
                                    }
                                case 20:
                                    {
                                        // Rule 20 checks both directions. First, for each distinct
                                        // context of the element, every positive element fact
                                        // needs a target fact in the same context; a segmented
                                        // fact also needs the same member and argument2.
                                        string[] contexts = new string[nodes.Count];
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            if (System.Array.IndexOf(contexts, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446))) == -1)
                                            {
                                                contexts[i] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            }
                                        }
                                        if (contexts != null && contexts.Length > 0)
                                        {
                                            for (int k = 0; k < contexts.Length; k++)
                                            {
                                                if (argument2 != string.Empty)
                                                {
                                                    // nodes is replaced inside the loop with the
                                                    // element's facts in context k, narrowed by
                                                    // argument2 when it is given. After the loop, it
                                                    // holds the selection for the last context visited.
                                                    nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368184982) + argument2 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                else
                                                {
                                                    nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                for (int m = 0; m < nodes.Count; m++)
                                                {
                                                    if (ValueConverter.ToDecimal(nodes[m].InnerText) > 0m)
                                                    {
                                                        if (this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                        {
                                                            relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368201295), this.NamespaceManager);
                                                        }
                                                        else
                                                        {
                                                            relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368201401) + argument2 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                        }
                                                        if (relatedNodes.Count == 0)
                                                        {
                                                            // The message and most details come from the first
                                                            // fact of the current selection, while the member
                                                            // comes from fact m. The error uses weight 18 and
                                                            // InvalidReconciledItem.
                                                            this.AddError(targetElement, NamespaceNames.GetString(-1368186764) + elementName + NamespaceNames.GetString(-1368180327) + ValueConverter.ToStr(this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406))).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201392) + this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidReconciledItem, this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256)), new string[]
                                                            {
                                                                this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)),
                                                                this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)),
                                                                this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145388)),
                                                                this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367)),
                                                                targetElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                            });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The second direction runs only when nodes is empty at
                                        // this point: either the element had no facts at all, or
                                        // the last context's selection found none. It then checks
                                        // that each positive target fact has an element fact in
                                        // its context.
                                        if (nodes.Count != 0)
                                        {
                                            break;
                                        }
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement, this.NamespaceManager);
                                        contexts = new string[nodes.Count];
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            if (System.Array.IndexOf(contexts, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446))) == -1)
                                            {
                                                contexts[i] = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            }
                                        }
                                        if (contexts == null || contexts.Length <= 0)
                                        {
                                            break;
                                        }
                                        for (int k = 0; k < contexts.Length; k++)
                                        {
                                            if (argument2 != string.Empty)
                                            {
                                                nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368184982) + argument2 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            else
                                            {
                                                nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            for (int m = 0; m < nodes.Count; m++)
                                            {
                                                if (ValueConverter.ToDecimal(nodes[m].InnerText) > 0m)
                                                {
                                                    if (this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                    {
                                                        relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368201295), this.NamespaceManager);
                                                    }
                                                    else
                                                    {
                                                        relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(contexts[k]) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368201401) + argument2 + NamespaceNames.GetString(-1368201295), this.NamespaceManager);
                                                    }
                                                    if (relatedNodes.Count == 0)
                                                    {
                                                        // This mirror of the first pass records the error on
                                                        // the element and names the target in the message.
                                                        this.AddError(elementName, NamespaceNames.GetString(-1368186764) + targetElement + NamespaceNames.GetString(-1368180327) + ValueConverter.ToStr(this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406))).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201392) + this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidReconciledItem, this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368144256)), new string[]
                                                        {
                                                            this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)),
                                                            this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)),
                                                            this.GetAttribute(nodes[m], NamespaceNames.GetString(-1368145388)),
                                                            this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367)),
                                                            targetElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 21:
                                    {
                                        // Rule 21 counts the element facts in the current duration
                                        // context, selected with another prefix and a substring
                                        // swapped in the name. It compares that count with the
                                        // integer in the target's fact for the current instant.
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368201347) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + this.CurrentDuration.GetId() + NamespaceNames.GetString(-1368201456), this.NamespaceManager);
                                        relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.CurrentInstant.GetId() + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        // Only a declared number above the actual count is
                                        // reported. For example, a target of 5 with 3 facts is
                                        // reported, and the message shows both numbers; a target
                                        // of 3 or less passes. A missing target fact reports
                                        // nothing.
                                        if (relatedNodes.Count > 0 && ValueConverter.ToInt(relatedNodes[0].InnerText) > nodes.Count)
                                        {
                                            this.AddError(elementName, NamespaceNames.GetString(-1368201531) + targetElement.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201512) + relatedNodes[0].InnerText + NamespaceNames.GetString(-1368201504) + nodes.Count + NamespaceNames.GetString(-1368201585) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368144625), 18, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.InvalidId, string.Empty, new string[]
                                            {
                                                CurrentDuration.GetId(),
                                                elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                                                string.Empty,
                                                argument2
                                            });
                                        }
                                        break;
                                    }
                                case 22:
                                    {
                                        // Rule 22 runs only when a previous-duration context
                                        // exists. It takes, one at a time, the target facts that
                                        // carry argument1 in the current duration, narrowed by
                                        // argument3.
                                        if (this.PreviousDuration != null)
                                        {
                                            nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368201553) + argument1.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + this.CurrentDuration.GetId() + NamespaceNames.GetString(-1368184982) + argument3 + NamespaceNames.GetString(-1368201541), this.NamespaceManager);
                                            for (int i = 0; i < nodes.Count; i++)
                                            {
                                                string memberRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                                // For each target fact, a reference fact with the
                                                // same member is looked up. Its value is then used
                                                // to find activity facts that tie the reference to
                                                // the element under argument2 in the current
                                                // duration. Finding any activity fact produces one
                                                // error, reported with that activity fact's context
                                                // label and member.
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368201553) + argument1.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368138358) + this.CurrentDuration.GetId() + NamespaceNames.GetString(-1368184982) + argument3 + NamespaceNames.GetString(-1368186517) + memberRef + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (relatedNodes.Count > 0)
                                                {
                                                    System.Xml.XmlNodeList activityNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368181782) + elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368184982) + argument2 + NamespaceNames.GetString(-1368201633) + this.CurrentDuration.GetId() + NamespaceNames.GetString(-1368201630) + ValueConverter.ToStr(relatedNodes[0].InnerText) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    if (activityNodes.Count > 0)
                                                    {
                                                        // The first detail is the previous duration id. The
                                                        // message strips one substring from the target and
                                                        // from argument1 before showing them. Weight 18,
                                                        // InvalidAmountActivity.
                                                        this.AddError(elementName, NamespaceNames.GetString(-1368201531) + targetElement.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201716) + relatedNodes[0].InnerText + NamespaceNames.GetString(-1368179005) + argument1.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201679), 18, string.Empty, this.GetAttribute(activityNodes[0], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidAmountActivity, string.Empty, new string[]
                                                        {
                                                            this.PreviousDuration.GetId(),
                                                            elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                                                            this.GetAttribute(activityNodes[0], NamespaceNames.GetString(-1368145388)),
                                                            argument2
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 23:
                                    // Rule 23 selects every fact of the element again, with no
                                    // filter, and requires each one to equal 1 as a double. For
                                    // example, '1' and '1.0' pass, while '0' and '2' are reported.
                                    nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName, this.NamespaceManager);
                                    for (int i = 0; i < nodes.Count; i++)
                                    {
                                        if (ValueConverter.ToDouble(nodes[i].InnerText) != ValueConverter.ToDouble(1d))
                                        {
                                            this.AddError(elementName, NamespaceNames.GetString(-1368201841) + elementName.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201825), 18, string.Empty, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidInstanceValue, string.Empty, new string[]
                                            {
                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                argument2
                                            });
                                        }
                                    }
                                    break;
                                case 24:
                                    {
                                        string[] members = null;
                                        relatedNodes = null;
                                        System.Xml.XmlNodeList elementNodes = null;
                                        // Rule 24 compares each element fact with the text the
                                        // default-value table stores for the code found in the
                                        // matching target fact. The target fact must share the
                                        // element fact's context id, member and axis.
                                        elementNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName, this.NamespaceManager);
                                        members = new string[elementNodes.Count];
                                        for (int i = 0; i < elementNodes.Count; i++)
                                        {
                                            members[i] = this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145388));
                                            System.Xml.XmlNodeList valueNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368201822) + this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145367)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            if (valueNodes.Count > 0)
                                            {
                                                // The DefaultView filter selects rows whose key
                                                // equals the target value read as an integer. The
                                                // element's text, with two substrings removed and
                                                // lowercased, must equal the first row's text with
                                                // one substring removed and lowercased. No matching
                                                // row means no error. The filter stays on the view
                                                // after the rule ends.
                                                defaultValueTable.DefaultView.RowFilter = NamespaceNames.GetString(-1368201892) + ValueConverter.ToInt(valueNodes[0].InnerText);
                                                if (defaultValueTable.DefaultView.Count > 0 && elementNodes[i].InnerText.Replace(NamespaceNames.GetString(-1368161600), string.Empty).Replace(NamespaceNames.GetString(-1368147673), string.Empty).ToLower() != defaultValueTable.DefaultView[0][NamespaceNames.GetString(-1368201884)].ToString().Replace(NamespaceNames.GetString(-1368147673), string.Empty).ToLower())
                                                {
                                                    // The error uses weight 70 and
                                                    // InvalidInstanceSpecificValue. The message shows
                                                    // both columns of the matched row, and the member
                                                    // detail has the axis text removed.
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368201971) + this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145406)).Replace(':', '_') + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368202015) + defaultValueTable.DefaultView[0][NamespaceNames.GetString(-1368201884)].ToString() + NamespaceNames.GetString(-1368202071) + defaultValueTable.DefaultView[0][NamespaceNames.GetString(-1368202169)].ToString() + NamespaceNames.GetString(-1368202160), 70, string.Empty, this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidInstanceSpecificValue, this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                    {
                                                        this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145388)).Replace(this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145367)), string.Empty),
                                                        this.GetAttribute(elementNodes[i], NamespaceNames.GetString(-1368145367)),
                                                        elementName.Replace(':', '_')
                                                    });
                                                }
                                            }
                                        }
                                        // The reverse direction runs only when the element has no
                                        // facts. Each target fact is then checked against the
                                        // default-value row found through the text of an element
                                        // fact with the same member.
                                        if (elementNodes.Count != 0)
                                        {
                                            break;
                                        }
                                        elementNodes = null;
                                        members = null;
                                        System.Xml.XmlNodeList targetNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement, this.NamespaceManager);
                                        members = new string[targetNodes.Count];
                                        for (int i = 0; i < targetNodes.Count; i++)
                                        {
                                            members[i] = this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145388));
                                            elementNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368185959) + this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            if (elementNodes.Count > 0)
                                            {
                                                // Single quotes in the value are doubled so the text
                                                // stays inside the filter's quoted literal; for
                                                // example, it's becomes it''s. Without that, a quote
                                                // would end the literal early and RowFilter would
                                                // throw.
                                                defaultValueTable.DefaultView.RowFilter = NamespaceNames.GetString(-1368202138) + ValueConverter.ToStr(elementNodes[0].InnerText).Replace("'", "''") + NamespaceNames.GetString(-1368147519);
                                                // This comparison is exact and case-sensitive,
                                                // unlike the forward direction, which lowercases
                                                // both sides.
                                                if (defaultValueTable.DefaultView.Count > 0 && targetNodes[i].InnerText.ToString() != defaultValueTable.DefaultView[0][NamespaceNames.GetString(-1368202169)].ToString())
                                                {
                                                    this.AddError(targetElement, NamespaceNames.GetString(-1368202227) + this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145406)).Replace(':', '_') + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368202015) + defaultValueTable.DefaultView[0][NamespaceNames.GetString(-1368201884)].ToString() + NamespaceNames.GetString(-1368200219) + defaultValueTable.DefaultView[0][NamespaceNames.GetString(-1368202169)].ToString() + NamespaceNames.GetString(-1368202160), 70, string.Empty, this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidInstanceSpecificValue, this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                    {
                                                        this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145388)).Replace(this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145367)), string.Empty),
                                                        this.GetAttribute(targetNodes[i], NamespaceNames.GetString(-1368145367)),
                                                        targetElement.Replace(':', '_')
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 25:
                                    {
                                        // Rule 25 reads argument2 as a comma-separated list of
                                        // axes, the first of which is the base. The starting
                                        // points are reference facts for the base axis that are in
                                        // the current duration and read as true.
                                        string[] axes = argument2.Split(new char[]
                                        {
                                            ','
                                        });
                                        string memberRef = string.Empty;
                                        int expectedCount = 0;
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + referenceElement + NamespaceNames.GetString(-1368220603) + axes[0] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            if (!(ValueConverter.ToStr(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446))) != this.CurrentDuration.GetId()) && ValueConverter.ToBool(nodes[i].InnerText))
                                            {
                                                memberRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                                System.Xml.XmlNodeList countNodes = null;
                                                // The expected count is the integer in the target
                                                // fact for the starting fact's context, the base
                                                // axis and the fact's member.
                                                countNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + axes[0] + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + axes[0] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (countNodes.Count > 0)
                                                {
                                                    expectedCount = ValueConverter.ToInt(countNodes[0].InnerText);
                                                }
                                                // Axes after the base are compared with that count.
                                                // For positions 1 to 3, a different count or a
                                                // missing count fact is reported as
                                                // InvalidAxisNumber with weight 71. For example,
                                                // with axes 'A,B,C,D' and a count of 4 under A, B
                                                // showing 4 passes, C showing 3 is reported, and D
                                                // with no fact is reported.
                                                for (int j = 0; j < axes.Length; j++)
                                                {
                                                    if (j != 0)
                                                    {
                                                        if (j > 3)
                                                        {
                                                            countNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200317) + axes[j] + memberRef + NamespaceNames.GetString(-1368200282) + axes[j] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                        }
                                                        else
                                                        {
                                                            countNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200369) + axes[j] + memberRef + NamespaceNames.GetString(-1368184982) + axes[j] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                        }
                                                        if (j <= 3)
                                                        {
                                                            if (countNodes.Count > 0)
                                                            {
                                                                if (expectedCount != ValueConverter.ToInt(countNodes[0].InnerText))
                                                                {
                                                                    // The message shows the expected count, the member
                                                                    // after its last '#' with '~' as spaces, the segment
                                                                    // with colons as underscores, and the axis after its
                                                                    // last '/'.
                                                                    this.AddError(targetElement, NamespaceNames.GetString(-1368200358) + expectedCount + NamespaceNames.GetString(-1368200434) + memberRef.Substring(memberRef.LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200430) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)).Replace(':', '_') + NamespaceNames.GetString(-1368202295) + axes[j].Substring(axes[j].LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368200385) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 71, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAxisNumber, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                                    {
                                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                                        memberRef,
                                                                        axes[j],
                                                                        targetElement.Replace(':', '_')
                                                                    });
                                                                }
                                                            }
                                                            else
                                                            {
                                                                this.AddError(targetElement, NamespaceNames.GetString(-1368200358) + expectedCount + NamespaceNames.GetString(-1368200434) + memberRef.Substring(memberRef.LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200430) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)).Replace(':', '_') + NamespaceNames.GetString(-1368202295) + axes[j].Substring(axes[j].LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368200385) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 71, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAxisNumber, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                                {
                                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                                    memberRef,
                                                                    axes[j],
                                                                    targetElement.Replace(':', '_')
                                                                });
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
                                        // Rule 26 reads argument2 as axes and argument1 as labels
                                        // for the messages. labels needs at least as many parts as
                                        // there are axes that reach a labelled message.
                                        string[] axes = argument2.Split(new char[]
                                        {
                                            ','
                                        });
                                        string[] labels = argument1.Split(new char[]
                                        {
                                            ','
                                        });
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            System.Xml.XmlNodeList valueNodes = null;
                                            // The value fact for the fact's member is looked up
                                            // first with the reference. If that finds nothing, it
                                            // is looked up with the first, then the second, then
                                            // the third axis in turn, so argument2 needs three
                                            // parts whenever the earlier lookups come back empty.
                                            valueNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200506) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368200282) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            // The element named by Constants.LinkedElement, with
                                            // one substring swapped, gives an assigned flag for
                                            // the same context and member. Below, a missing flag
                                            // counts the same as a true one.
                                            string assignedElement = Constants.LinkedElement;
                                            System.Xml.XmlNodeList assignedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + assignedElement.Replace(NamespaceNames.GetString(-1368145825), NamespaceNames.GetString(-1368159868)) + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200506) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368200282) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            if (valueNodes.Count == 0)
                                            {
                                                valueNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + argument2.Split(new char[] { ',' })[0] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            if (valueNodes.Count == 0)
                                            {
                                                valueNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + argument2.Split(new char[] { ',' })[1] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            if (valueNodes.Count == 0)
                                            {
                                                valueNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + argument2.Split(new char[] { ',' })[2] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                            }
                                            System.Xml.XmlNodeList priorNodes = null;
                                            for (int j = 0; j < axes.Length; j++)
                                            {
                                                // Each axis is checked against the previous duration
                                                // only when that context exists. Position 3 queries
                                                // without the member; the other positions include
                                                // it.
                                                if (this.PreviousDuration != null)
                                                {
                                                    if (j == 3)
                                                    {
                                                        priorNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.PreviousDuration.GetId() + NamespaceNames.GetString(-1368184982) + axes[j] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    }
                                                    else
                                                    {
                                                        priorNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + targetElement + NamespaceNames.GetString(-1368138054) + this.PreviousDuration.GetId() + NamespaceNames.GetString(-1368186517) + axes[j] + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + axes[j] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                    }
                                                    string memberName = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                                                    memberName = memberName.Substring(memberName.LastIndexOf('#') + 1).Replace('~', ' ');
                                                    // A true fact needs prior-period facts. When none
                                                    // exists for an axis other than position 3, and the
                                                    // assigned flag is absent or true, an
                                                    // InvalidAllocationCost error with weight 72 is
                                                    // added.
                                                    if (ValueConverter.ToBool(nodes[i].InnerText))
                                                    {
                                                        if (priorNodes.Count == 0 && j != 3 && (assignedNodes.Count <= 0 || ValueConverter.ToBool(assignedNodes[0].InnerText)))
                                                        {
                                                            // The message shows the value fact's text, or
                                                            // nothing when no value fact was found, then the
                                                            // member after its last '#' with spaces, then the
                                                            // axis after its last '/'.
                                                            this.AddError(targetElement, NamespaceNames.GetString(-1368200472) + (valueNodes.Count > 0 ? valueNodes[0].InnerText : string.Empty) + NamespaceNames.GetString(-1368200549) + memberName + NamespaceNames.GetString(-1368200514) + axes[j].Substring(axes[j].LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368200526), 72, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAllocationCost, this.PreviousDuration.GetId(), new string[]
                                                            {
                                                                this.PreviousDuration.GetId(),
                                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                                axes[j],
                                                                targetElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                            });
                                                        }
                                                    }
                                                    else if (!ValueConverter.ToBool(nodes[i].InnerText))
                                                    {
                                                        // A false fact must have no prior facts. At position
                                                        // 3, each prior fact whose integer equals the
                                                        // current value is reported. At any other position,
                                                        // the first prior fact found is reported.
                                                        if (j == 3)
                                                        {
                                                            for (int m = 0; m < priorNodes.Count; m++)
                                                            {
                                                                if (valueNodes.Count > 0 && ValueConverter.ToInt(valueNodes[0].InnerText) == ValueConverter.ToInt(priorNodes[m].InnerText))
                                                                {
                                                                    this.AddError(targetElement, NamespaceNames.GetString(-1368200616) + priorNodes[m].InnerText + NamespaceNames.GetString(-1368200692) + this.GetAttribute(priorNodes[m], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(priorNodes[m], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200702) + labels[j] + NamespaceNames.GetString(-1368200667), 72, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAllocationCost, this.PreviousDuration.GetId(), new string[]
                                                                    {
                                                                        this.PreviousDuration.GetId(),
                                                                        this.GetAttribute(priorNodes[m], NamespaceNames.GetString(-1368145406)),
                                                                        this.GetAttribute(priorNodes[m], NamespaceNames.GetString(-1368145388)),
                                                                        axes[j],
                                                                        targetElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                                    });
                                                                }
                                                            }
                                                        }
                                                        else if (priorNodes.Count > 0)
                                                        {
                                                            this.AddError(targetElement, NamespaceNames.GetString(-1368200616) + priorNodes[0].InnerText + NamespaceNames.GetString(-1368200692) + this.GetAttribute(priorNodes[0], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(priorNodes[0], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200702) + labels[j] + NamespaceNames.GetString(-1368200667), 72, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAllocationCost, this.PreviousDuration.GetId(), new string[]
                                                            {
                                                                this.PreviousDuration.GetId(),
                                                                this.GetAttribute(priorNodes[0], NamespaceNames.GetString(-1368145406)),
                                                                this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                                axes[j],
                                                                targetElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                            });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 27:
                                    {
                                        // Rule 27 compares each selected fact with a total built
                                        // from other facts. With argument1 equal to a constant,
                                        // the total sums every argument2 fact in the same context
                                        // that carries the target. Otherwise each comma part of
                                        // targetElement adds its first fact with the same member
                                        // and reference.
                                        string[] parts = targetElement.Split(new char[]
                                        {
                                            ','
                                        });
                                        // In the constant mode all of the element's facts are
                                        // selected; otherwise only those matching
                                        // referenceElement.
                                        if (argument1 == NamespaceNames.GetString(-1368200758))
                                        {
                                            nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName, this.NamespaceManager);
                                        }
                                        else if (argument3 == NamespaceNames.GetString(-1368200739) || argument2 == NamespaceNames.GetString(-1368200731))
                                        {
                                            nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        }
                                        else
                                        {
                                            nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        }
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            double total = 0.0;
                                            System.Xml.XmlNodeList partNodes = null;
                                            if (argument1 == NamespaceNames.GetString(-1368200758))
                                            {
                                                partNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + argument2 + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368200821) + targetElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                for (int m = 0; m < partNodes.Count; m++)
                                                {
                                                    total += ValueConverter.ToDouble(partNodes[m].InnerText);
                                                }
                                            }
                                            else
                                            {
                                                for (int j = 0; j < parts.Length; j++)
                                                {
                                                    // With argument3 equal to a constant, a part that
                                                    // has no fact under the reference is retried under
                                                    // argument1. With argument2 equal to either of two
                                                    // constants, no retry happens. When none of these
                                                    // constants is set, no part is added and the total
                                                    // stays 0, so every nonzero fact is reported.
                                                    if (argument3 == NamespaceNames.GetString(-1368200739))
                                                    {
                                                        partNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[j] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                        if (partNodes.Count == 0)
                                                        {
                                                            partNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[j] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + argument1 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                        }
                                                        if (partNodes.Count > 0)
                                                        {
                                                            total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                                        }
                                                    }
                                                    else if (argument2 == NamespaceNames.GetString(-1368200731))
                                                    {
                                                        partNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[j] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                        if (partNodes.Count > 0)
                                                        {
                                                            total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                                        }
                                                    }
                                                    else if (argument2 == NamespaceNames.GetString(-1368200810))
                                                    {
                                                        if (parts[j] == NamespaceNames.GetString(-1368200772) && argument3 != NamespaceNames.GetString(-1368200739))
                                                        {
                                                            partNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[j] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                            if (partNodes.Count > 0)
                                                            {
                                                                total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            partNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[j] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                            if (partNodes.Count > 0)
                                                            {
                                                                total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Both sides go through ValueConverter.ToDouble before the
                                            // compare, so equal amounts written in different forms
                                            // still match.
                                            if (ValueConverter.ToDouble(nodes[i].InnerText) != ValueConverter.ToDouble(total))
                                            {
                                                // Example in part mode: parts 'P,Q' holding 30 and
                                                // 20 make 50, so a fact of 50 passes and 60 is
                                                // reported. The constant-mode message shows the
                                                // total and the fact; the other message shows the
                                                // fact, its member, the target and the segment.
                                                if (argument1 == NamespaceNames.GetString(-1368200758))
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368200873) + argument2 + NamespaceNames.GetString(-1368202295) + targetElement.Substring(targetElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368200863) + ValueConverter.ToDouble(total) + NamespaceNames.GetString(-1368200953) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368179005) + referenceElement.Substring(referenceElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 73, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAllocationAmount, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        string.Empty,
                                                        string.Empty,
                                                        referenceElement,
                                                        elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                    });
                                                }
                                                else
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368200900) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368201392) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200995) + targetElement + NamespaceNames.GetString(-1368200976) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 73, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAllocationAmount, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367)),
                                                        elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 28:
                                    {
                                        // Rule 28 is a simpler form of the part mode. Facts
                                        // matching argument1 must equal the sum of the first fact
                                        // found for each comma part of targetElement with the same
                                        // context, member and reference.
                                        string[] parts = targetElement.Split(new char[]
                                        {
                                            ','
                                        });
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + argument1 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            double total = 0.0;
                                            System.Xml.XmlNodeList partNodes = null;
                                            for (int j = 0; j < parts.Length; j++)
                                            {
                                                partNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + parts[j] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (partNodes.Count > 0)
                                                {
                                                    total += ValueConverter.ToDouble(partNodes[0].InnerText);
                                                }
                                            }
                                            // Parts without a fact add nothing. For example, parts
                                            // 'P,Q,R' holding 10, nothing and 5 make 15, so a fact
                                            // of 15 passes and 20 is reported with weight 73.
                                            if (ValueConverter.ToDouble(nodes[i].InnerText) != ValueConverter.ToDouble(total))
                                            {
                                                this.AddError(elementName, NamespaceNames.GetString(-1368200900) + ValueConverter.ToDouble(nodes[i].InnerText) + NamespaceNames.GetString(-1368201392) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1).Replace('~', ' ') + NamespaceNames.GetString(-1368200995) + targetElement + NamespaceNames.GetString(-1368200976) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368202295) + referenceElement.Substring(referenceElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 73, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAllocationAmount, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)), new string[]
                                                {
                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)),
                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                                                    this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                                                    referenceElement,
                                                    elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                });
                                            }
                                        }
                                        break;
                                    }
                                case 29:
                                    {
                                        // Rule 29 sums element facts by a key read from another
                                        // element and compares two such sums: one over facts
                                        // matching targetElement, one over facts matching
                                        // argument1. argument2 lists the key element and an
                                        // optional cap element; argument3 lists three fallback
                                        // dimensions.
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + targetElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        string[] totals = argument2.Split(new char[]
                                        {
                                            ','
                                        });
                                        double sum = 0.0;
                                        string[] contexts = new string[nodes.Count];
                                        string[] dimensions = argument3.Split(new char[]
                                        {
                                            ','
                                        });
                                        System.Collections.Hashtable firstTotals = new System.Collections.Hashtable();
                                        double running = 0.0;
                                        string segment = string.Empty;
                                        string contextRef = string.Empty;
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            running = 0.0;
                                            string contextId = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            // Only facts in the current instant or the current
                                            // duration context are counted.
                                            if (!(contextId != this.CurrentInstant.GetId()) || !(contextId != this.CurrentDuration.GetId()))
                                            {
                                                // contexts records each distinct context id once, in
                                                // the slot of its first fact. It is rebuilt in the
                                                // second pass, and only that rebuilt version feeds
                                                // the cap check.
                                                if (System.Array.IndexOf<string>(contexts, contextId) == -1)
                                                {
                                                    contexts[i] = contextId;
                                                }
                                                segment = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                                                // The key is the text of the first totals[0] fact in
                                                // the same context whose member matches. The lookup
                                                // tries referenceElement first, then each of the
                                                // three dimensions, so argument3 needs three parts
                                                // when earlier forms fail. A fact with no key is
                                                // skipped.
                                                System.Xml.XmlNodeList keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + referenceElement + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + referenceElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (keyNodes.Count == 0)
                                                {
                                                    keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + dimensions[0] + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + dimensions[0] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                if (keyNodes.Count == 0)
                                                {
                                                    keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + dimensions[1] + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + dimensions[1] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                if (keyNodes.Count == 0)
                                                {
                                                    keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + dimensions[2] + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + dimensions[2] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                if (keyNodes.Count == 0)
                                                {
                                                    continue;
                                                }
                                                // Sums are kept per key text and context id, in a
                                                // Hashtable whose key wraps the key text in
                                                // constants. A first value is stored as it is; a
                                                // later value with the same key is added to it. For
                                                // example, facts of 30 and 20 under the same key and
                                                // context give 50.
                                                if (i == 0)
                                                {
                                                    firstTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId] = ValueConverter.ToDouble(nodes[i].InnerText);
                                                }
                                                else if (firstTotals.ContainsKey(NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId))
                                                {
                                                    // running is cleared for every fact, so the stored
                                                    // sum becomes the previous sum plus this fact's
                                                    // value.
                                                    running += (double)firstTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId];
                                                    firstTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId] = running + ValueConverter.ToDouble(nodes[i].InnerText);
                                                }
                                                else
                                                {
                                                    firstTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId] = ValueConverter.ToDouble(nodes[i].InnerText);
                                                }
                                            }
                                        }
                                        System.Collections.Hashtable secondTotals = new System.Collections.Hashtable();
                                        // The second map repeats the process for facts matching
                                        // argument1, with slightly different lookup forms.
                                        // contexts and contextRef are rebuilt from this pass.
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + argument1 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        contexts = new string[nodes.Count];
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            running = 0.0;
                                            string contextId = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            if (!(contextId != this.CurrentInstant.GetId()) || !(contextId != this.CurrentDuration.GetId()))
                                            {
                                                if (System.Array.IndexOf<string>(contexts, contextId) == -1)
                                                {
                                                    contexts[i] = contextId;
                                                }
                                                segment = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                                                contextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256));
                                                System.Xml.XmlNodeList keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + argument1 + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + argument1 + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (keyNodes.Count == 0)
                                                {
                                                    keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + dimensions[0] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                if (keyNodes.Count == 0)
                                                {
                                                    keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + dimensions[1] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                if (keyNodes.Count == 0)
                                                {
                                                    keyNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[0] + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368201905) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368184982) + dimensions[2] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                }
                                                // As in the first map, facts with no key are
                                                // skipped.
                                                if (keyNodes.Count != 0)
                                                {
                                                    if (i == 0)
                                                    {
                                                        secondTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId] = ValueConverter.ToDouble(nodes[i].InnerText);
                                                    }
                                                    else if (secondTotals.ContainsKey(NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId))
                                                    {
                                                        running += (double)secondTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId];
                                                        secondTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId] = running + ValueConverter.ToDouble(nodes[i].InnerText);
                                                    }
                                                    else
                                                    {
                                                        secondTotals[NamespaceNames.GetString(-1368188424) + keyNodes[0].InnerText + NamespaceNames.GetString(-1368188424) + contextId] = ValueConverter.ToDouble(nodes[i].InnerText);
                                                    }
                                                }
                                            }
                                        }
                                        foreach (System.Collections.DictionaryEntry entry in firstTotals)
                                        {
                                            double otherTotal = ValueConverter.ToDouble(secondTotals[entry.Key]);
                                            if (ValueConverter.ToDouble(firstTotals[entry.Key]) != otherTotal)
                                            {
                                                // Parts of the message are cut from the map key at
                                                // fixed offsets and after its last '#', so they
                                                // depend on the key layout built above. The
                                                // described context uses contextRef from the last
                                                // fact of the second pass.
                                                this.AddError(elementName, NamespaceNames.GetString(-1368201059) + argument1.Substring(argument1.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368201025) + otherTotal + NamespaceNames.GetString(-1368201035) + ValueConverter.ToDouble(firstTotals[entry.Key]) + NamespaceNames.GetString(-1368201129) + entry.Key.ToString().Substring(1, 4) + NamespaceNames.GetString(-1368201207) + targetElement.Substring(targetElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(entry.Key.ToString().Substring(entry.Key.ToString().LastIndexOf('#') + 1), contextRef) + NamespaceNames.GetString(-1368185906), 74, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidOverUnderAllocation, entry.Key.ToString().Substring(6), new string[]
                                                {
                                                    entry.Key.ToString().Substring(6),
                                                    segment,
                                                    string.Empty,
                                                    argument1,
                                                    elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                });
                                            }
                                        }
                                        // Without a second part in argument2 there is no cap, and
                                        // the rule ends here.
                                        if (totals.Length <= 1 || contexts == null)
                                        {
                                            break;
                                        }
                                        for (int k = 0; k < contexts.Length; k++)
                                        {
                                            if (contexts[k] != null && (!(contexts[k] != this.CurrentInstant.GetId()) || !(contexts[k] != this.CurrentDuration.GetId())))
                                            {
                                                // For each distinct current instant or duration
                                                // context from the second pass, the element facts
                                                // matching the target are summed and compared with
                                                // the cap fact, totals[1], in that context. For
                                                // example, a cap of 100 with a sum of 120 is
                                                // reported, while a sum of 80 passes. With no cap
                                                // fact, any positive sum is reported.
                                                nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368201822) + contexts[k] + NamespaceNames.GetString(-1368200821) + targetElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                sum = 0.0;
                                                for (int m = 0; m < nodes.Count; m++)
                                                {
                                                    sum += ValueConverter.ToDouble(nodes[m].InnerText);
                                                }
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + totals[1] + NamespaceNames.GetString(-1368201822) + contexts[k] + NamespaceNames.GetString(-1368159545), this.NamespaceManager);
                                                if (relatedNodes.Count > 0)
                                                {
                                                    if (ValueConverter.ToDouble(relatedNodes[0].InnerText) < ValueConverter.ToDouble(sum))
                                                    {
                                                        this.AddError(totals[1], NamespaceNames.GetString(-1368201188) + ValueConverter.ToDouble(relatedNodes[0].InnerText) + NamespaceNames.GetString(-1368201178) + ValueConverter.ToDouble(sum) + NamespaceNames.GetString(-1368199216) + elementName + NamespaceNames.GetString(-1368199172) + segment + NamespaceNames.GetString(-1368202295) + targetElement.Substring(targetElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368147673) + this.DescribeContext(this.GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145446)), this.GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 74, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidOverUnderAllocation, this.GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145446)), new string[]
                                                        {
                                                            this.GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145446)),
                                                            this.GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145406)),
                                                            string.Empty,
                                                            this.GetAttribute(relatedNodes[0], NamespaceNames.GetString(-1368145367)),
                                                            totals[1].Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                        });
                                                    }
                                                }
                                                else if (ValueConverter.ToDouble(sum) > 0.0)
                                                {
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368199257) + ValueConverter.ToDouble(sum) + NamespaceNames.GetString(-1368199243) + segment + NamespaceNames.GetString(-1368202295) + targetElement.Substring(targetElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368199409) + totals[1] + NamespaceNames.GetString(-1368199387) + this.DescribeContext(this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368185906), 74, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidOverUnderAllocation, this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)), new string[]
                                                    {
                                                        this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145446)),
                                                        this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145406)),
                                                        string.Empty,
                                                        this.GetAttribute(nodes[0], NamespaceNames.GetString(-1368145367)),
                                                        elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 30:
                                    {
                                        string[] contexts = new string[nodes.Count];
                                        string existing = string.Empty;
                                        System.Collections.Hashtable missingByContext = new System.Collections.Hashtable();
                                        // Rule 30 takes the element facts matching targetElement.
                                        // Each positive fact in the current duration must have a
                                        // related fact, under the first comma part of
                                        // referenceElement, whose member matches the fact's own
                                        // member.
                                        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368220603) + targetElement + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                        for (int i = 0; i < nodes.Count; i++)
                                        {
                                            existing = string.Empty;
                                            string contextId = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                                            if (!(ValueConverter.ToDouble(nodes[i].InnerText) <= 0d) && !(contextId != this.CurrentDuration.GetId()))
                                            {
                                                if (System.Array.IndexOf<string>(contexts, contextId) == -1)
                                                {
                                                    contexts[i] = contextId;
                                                }
                                                // The member name is the text after the last '#' of
                                                // the member attribute, kept with its '~' characters
                                                // for matching.
                                                string memberName = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).Substring(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)).LastIndexOf('#') + 1);
                                                relatedNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + elementName + NamespaceNames.GetString(-1368201822) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368199472) + memberName + NamespaceNames.GetString(-1368200282) + referenceElement.Split(new char[] { ',' })[0] + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                string foundMembers = string.Empty;
                                                if (relatedNodes.Count > 0)
                                                {
                                                    for (int m = 0; m < relatedNodes.Count; m++)
                                                    {
                                                        // Found members are joined into one delimited
                                                        // string, so the test below is a substring search
                                                        // for the member plus the delimiter. Each related
                                                        // member attribute needs at least two '#'
                                                        // characters, because the third part of the split is
                                                        // read.
                                                        foundMembers = foundMembers + this.GetAttribute(relatedNodes[m], NamespaceNames.GetString(-1368145388)).Split(new char[] { '#' })[2] + NamespaceNames.GetString(-1368149281);
                                                    }
                                                }
                                                if (relatedNodes.Count == 0 || !foundMembers.Contains(memberName + NamespaceNames.GetString(-1368149281)))
                                                {
                                                    // Missing members are collected per context id. For
                                                    // example, members X and Y both missing in context C
                                                    // become a single entry joining X and Y with a
                                                    // separator, with '~' shown as spaces.
                                                    if (missingByContext.ContainsKey(contextId))
                                                    {
                                                        existing = (string)missingByContext[contextId];
                                                        missingByContext[contextId] = existing + NamespaceNames.GetString(-1368139645) + memberName.Replace('~', ' ');
                                                    }
                                                    else
                                                    {
                                                        missingByContext[contextId] = memberName.Replace('~', ' ');
                                                    }
                                                }
                                            }
                                        }
                                        for (int k = 0; k < contexts.Length; k++)
                                        {
                                            if (contexts[k] != null)
                                            {
                                                string missingList = ValueConverter.ToStr(missingByContext[contexts[k]]);
                                                if (missingList != string.Empty)
                                                {
                                                    // One InvalidAllocationAmount error per context
                                                    // lists all of its missing members. referenceElement
                                                    // needs a comma, because its second part is shown in
                                                    // the message and stored in the details.
                                                    this.AddError(elementName, NamespaceNames.GetString(-1368199436) + targetElement.Substring(targetElement.LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368199493) + missingList + NamespaceNames.GetString(-1368199591) + referenceElement.Split(new char[] { ',' })[1] + NamespaceNames.GetString(-1368199564) + referenceElement.Split(new char[] { ',' })[0].Substring(referenceElement.Split(new char[] { ',' })[0].LastIndexOf('/') + 1) + NamespaceNames.GetString(-1368144625), 73, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidAllocationAmount, contexts[k], new string[]
                                                    {
                                                        contexts[k],
                                                        referenceElement.Split(new char[] { ',' })[1],
                                                        string.Empty,
                                                        referenceElement.Split(new char[] { ',' })[0],
                                                        elementName.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825))
                                                    });
                                                }
                                            }
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        // The dimension pass runs after all the rules. A fixed query selects the facts it
        // examines. For each one, the first context node found by the fact's context reference
        // supplies child elements, each giving a member and a dimension value.
        nodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368194991), this.NamespaceManager);
        if (nodes.Count > 0)
        {
            string dimensionRef = string.Empty;
            string dimensionName = string.Empty;
            string memberPath = string.Empty;
            string axisName = string.Empty;

            for (int i = 0; i < nodes.Count; i++)
            {
                nodes[i].Name.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                System.Xml.XmlNodeList contextNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368194956) + this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368195026), this.NamespaceManager);
                dimensionName = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406));
                // currentContextRef becomes empty when the context label attribute equals a
                // constant; otherwise it takes that attribute. The errors below pass it on.
                this.currentContextRef = ((this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)) == NamespaceNames.GetString(-1368145162)) ? string.Empty : this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393)));
                memberPath = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388));
                string contextId = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145446));
                axisName = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367));
                // The row-number attribute, converted to an integer, is the key used with
                // Rows.Find on the presentation table.
                int rowNumber = ValueConverter.ToInt(this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368195018)));
                string periodText = this.DescribeContext(contextId, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)));
                if (contextNodes.Count > 0)
                {
                    for (int j = 0; j < contextNodes[0].ChildNodes.Count; j++)
                    {
                        System.Xml.XmlNode child = contextNodes[0].ChildNodes[j];
                        string memberName = child.InnerText.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                        string dimensionValue = this.GetAttribute(child, NamespaceNames.GetString(-1368193087)).Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                        bool needsParent = false;
                        bool needsDefault = false;
                        // The member's row in the dimension table is found by the fact's segment
                        // and the member name, and it names the member's parent. A member with no
                        // row is not checked further.
                        DataRow memberRow = this.Evaluator.SelectFirst(this.Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193071) + dimensionName + NamespaceNames.GetString(-1368193055) + memberName + NamespaceNames.GetString(-1368147519));
                        if (memberRow != null)
                        {
                            string parentName = ValueConverter.ToStr(memberRow[NamespaceNames.GetString(-1368193040)]);
                            // The parent name is split at the last occurrence of a separator into
                            // a prefix and a local name. The name must contain that separator,
                            // since a LastIndexOf result of -1 makes Substring throw. The prefix
                            // is reused later to find siblings.
                            string parentPrefix = parentName.Substring(0, parentName.LastIndexOf(NamespaceNames.GetString(-1368145266)));
                            parentName = parentName.Substring(parentName.LastIndexOf(NamespaceNames.GetString(-1368145266)) + 1);
                            DataRow parentRow = this.Evaluator.SelectFirst(this.Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193151) + parentName + NamespaceNames.GetString(-1368147519));
                            // A parent needs checking when its row's column contains a constant
                            // and the element lookup has no row for that parent, dimension value
                            // and dimension.
                            needsParent = ValueConverter.ToStr(parentRow[NamespaceNames.GetString(-1368193130)]).ToLower().Contains(NamespaceNames.GetString(-1368193115)) && elementLookup.Select(NamespaceNames.GetString(-1368193096) + parentName + NamespaceNames.GetString(-1368193209) + dimensionValue + NamespaceNames.GetString(-1368193198) + dimensionName + NamespaceNames.GetString(-1368147519)).Length <= 0;
                            // A member needs its siblings checked when the member lookup has no
                            // row for the member, dimension value and dimension.
                            needsDefault = memberLookup.Select(NamespaceNames.GetString(-1368193156) + memberName + NamespaceNames.GetString(-1368193209) + dimensionValue + NamespaceNames.GetString(-1368193269) + dimensionName + NamespaceNames.GetString(-1368147519)).Length <= 0;
                            DataRow contextRow = this.Evaluator.GetPresentationTable().Rows.Find(rowNumber);
                            if (needsParent)
                            {
                                bool covered = false;
                                // The presentation row, when found, can cover the parent:
                                // ContainsPath receives the member path with the member swapped
                                // for the parent.
                                if (contextRow != null)
                                {
                                    covered = this.Evaluator.ContainsPath(memberPath.Replace(memberName, parentName).Split('>'), ValueConverter.ToStr(contextRow[NamespaceNames.GetString(-1368180697)]));
                                }
                                // Only parents whose flag column reads true and that are not
                                // covered are checked. Such a parent must have a fact of the same
                                // element with the same context id.
                                if (ValueConverter.ToBool(parentRow[NamespaceNames.GetString(-1368193259)]) && !covered)
                                {
                                    // dimensionRef is the fact's context reference with the member
                                    // swapped for the parent. It is used to test whether such a
                                    // context exists, which decides how the details list the
                                    // paths.
                                    dimensionRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)).Replace(memberName, parentName);
                                    System.Xml.XmlNodeList parentNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + nodes[i].Name + NamespaceNames.GetString(-1368193240) + parentName + NamespaceNames.GetString(-1368183183) + contextId + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                    System.Xml.XmlNodeList referenceNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368194956) + dimensionRef + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                    if (parentNodes.Count <= 0)
                                    {
                                        // An earlier error for the same member, context and
                                        // dimension suppresses this one, so each combination is
                                        // reported once across all facts.
                                        DataRow reportedRow = this.Evaluator.SelectFirst(this.ResultTable, NamespaceNames.GetString(-1368185915) + memberName + NamespaceNames.GetString(-1368185869) + contextId + NamespaceNames.GetString(-1368193334) + dimensionName + NamespaceNames.GetString(-1368147519));
                                        if (reportedRow == null)
                                        {
                                            // The details list the member path, left out when a
                                            // context exists under the parent's reference, then
                                            // the path with the parent in place of the member.
                                            // Weight 100, MemberNotFound.
                                            this.AddError(nodes[i].Name, NamespaceNames.GetString(-1368193326) + parentName.Replace(NamespaceNames.GetString(-1368145825), NamespaceNames.GetString(-1368159868)) + NamespaceNames.GetString(-1368147673) + periodText + NamespaceNames.GetString(-1368144625), 100, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.MemberNotFound, string.Empty, new string[]
                                            {
                                                contextId,
                                                dimensionName,
                                                ((referenceNodes.Count > 0) ? string.Empty : memberPath) + NamespaceNames.GetString(-1368139645) + memberPath.Replace(memberName, parentName),
                                                axisName
                                            });
                                        }
                                    }
                                }
                            }
                            if (needsDefault)
                            {
                                // Siblings are the dimension rows that the filter picks by
                                // dimension name and by the parent prefix joined to the member
                                // name.
                                DataRow[] siblingRows = this.Evaluator.GetDimensionTable().Select(NamespaceNames.GetString(-1368193383) + dimensionName + NamespaceNames.GetString(-1368193367) + parentPrefix + NamespaceNames.GetString(-1368145266) + memberName + NamespaceNames.GetString(-1368147519));
                                if (siblingRows != null && siblingRows.Length > 0)
                                {
                                    bool allCovered = true;
                                    bool anyPresent = false;
                                    string missingMembers = string.Empty;
                                    // missingPaths starts with a constant and the member's own
                                    // path, so the details list the member first and then each
                                    // missing sibling path.
                                    string missingPaths = NamespaceNames.GetString(-1368185385) + memberPath + NamespaceNames.GetString(-1368139645);
                                    for (int k = 0; k < siblingRows.Length; k++)
                                    {
                                        string siblingName = ValueConverter.ToStr(siblingRows[k][NamespaceNames.GetString(-1368145568)]);
                                        DataRow siblingRow = this.Evaluator.SelectFirst(this.Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193151) + siblingName + NamespaceNames.GetString(-1368147519));
                                        bool siblingCovered = false;
                                        if (contextRow != null)
                                        {
                                            siblingCovered = this.Evaluator.ContainsPath(memberPath.Replace(memberName, siblingName).Split('>'), ValueConverter.ToStr(contextRow[NamespaceNames.GetString(-1368180697)]));
                                        }
                                        // A sibling counts only when the presentation row does not
                                        // cover it, its flag reads true, and the member lookup has
                                        // no row for it under this dimension. Such a sibling
                                        // clears allCovered, and it is added to the missing lists
                                        // when it has no fact in the same context.
                                        if (!siblingCovered && ValueConverter.ToBool(siblingRow[NamespaceNames.GetString(-1368193259)]))
                                        {
                                            if (memberLookup.Select(NamespaceNames.GetString(-1368193383) + dimensionName + NamespaceNames.GetString(-1368193358) + siblingName + NamespaceNames.GetString(-1368147519)).Length <= 0)
                                            {
                                                allCovered = false;
                                                dimensionRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)).Replace(memberName, siblingName);
                                                System.Xml.XmlNodeList siblingNodes = this.Document.SelectNodes(NamespaceNames.GetString(-1368140155) + nodes[i].Name + NamespaceNames.GetString(-1368193240) + siblingName + NamespaceNames.GetString(-1368183183) + contextId + NamespaceNames.GetString(-1368138132), this.NamespaceManager);
                                                if (siblingNodes.Count == 0)
                                                {
                                                    missingMembers = missingMembers + siblingName + NamespaceNames.GetString(-1368184582);
                                                    missingPaths = missingPaths + memberPath.Replace(memberName, siblingName) + NamespaceNames.GetString(-1368184582);
                                                }
                                                else
                                                {
                                                    anyPresent = true;
                                                }
                                            }
                                        }
                                    }
                                    // An error needs at least one counted sibling and no counted
                                    // sibling with a fact. For example, counted siblings S1 and S2
                                    // both without facts give one error listing both; if S2 has a
                                    // fact, nothing is reported.
                                    if (!allCovered && !anyPresent)
                                    {
                                        DataRow reportedRow = this.Evaluator.SelectFirst(this.ResultTable, NamespaceNames.GetString(-1368185915) + memberName + NamespaceNames.GetString(-1368193444) + contextId + NamespaceNames.GetString(-1368193334) + dimensionName + NamespaceNames.GetString(-1368147519));
                                        if (reportedRow == null)
                                        {
                                            // The message describes the member path and removes
                                            // two substrings from the member and the missing
                                            // names. The details carry the member path followed by
                                            // each missing sibling path. Weight 101,
                                            // MemberWrongDimension; an earlier error for the same
                                            // combination suppresses it.
                                            this.AddError(nodes[i].Name, NamespaceNames.GetString(-1368193438) + this.DescribeMember(memberPath) + NamespaceNames.GetString(-1368193493) + memberName.Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty) + NamespaceNames.GetString(-1368193570) + missingMembers.Trim(new char[]
                                            {
                                                ',',
                                                ' '
                                            }).Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty) + NamespaceNames.GetString(-1368193559) + periodText + NamespaceNames.GetString(-1368144625), 101, string.Empty, this.currentContextRef, ReportBase.ErrorCategory.MemberWrongDimension, string.Empty, new string[]
                                            {
                                                contextId,
                                                dimensionName,
                                                missingPaths,
                                                axisName
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // The default view is sorted by one column. Each row, in view order, gets a sequence
        // number starting at 1, and ToTable copies the rows in that order. For example, three
        // errors get 1, 2 and 3 following the sort. The numbers are written through the view onto
        // ResultTable's own rows, while the returned table is a separate copy.
        DataView sortedView = this.ResultTable.DefaultView;
        sortedView.Sort = NamespaceNames.GetString(-1368145322);
        {
            for (int counter = 0; counter < sortedView.Count; counter++)
            {
                sortedView[counter][NamespaceNames.GetString(-1368145274)] = counter + 1;
            }
            DataTable dataTable;
            dataTable = sortedView.ToTable();
            return dataTable;
        }
    }

    /// <summary>
    /// Compares two strings by three fixed-position slices, most significant first: four characters
    /// from offset 6, then two from offset 3, then two from offset 0, stopping at the first nonzero
    /// result. string.Compare treats the slices as text, so digits must be zero-padded: '9' sorts
    /// after '10'.
    /// </summary>
    private int CompareDateParts(string first, string second)
    {
        int num = string.Compare(first, 6, second, 6, 4);
        if (num == 0)
        {
            num = string.Compare(first, 3, second, 3, 2);
        }
        if (num == 0)
        {
            num = string.Compare(first, 0, second, 0, 2);
        }
        return num;
    }

    /// <summary>
    /// Returns the greatest item of a comma-separated list, by CompareDateParts, parsed with a
    /// fixed format. Leading and trailing commas are trimmed before the split. Each item is
    /// compared with running earliest and latest values that start from two constant seeds, so when
    /// no item exceeds the latest seed, the seed itself is parsed and returned.
    /// </summary>
    public System.DateTime ParseLatestDate(object value)
    {
        string text = ValueConverter.ToStr(value);
        char[] trimChars = new char[]
        {
            ','
        };
        string trimmed = text.Trim(trimChars);
        char[] separators = new char[]
        {
            ','
        };
        string[] array = trimmed.Split(separators);
        string earliest = NamespaceNames.GetString(-1368193641);
        string latest = NamespaceNames.GetString(-1368193626);
        string[] dates = array;
        for (int i = 0; i < dates.Length; i++)
        {
            string date = dates[i];
            if (this.CompareDateParts(date, earliest) < 0)
            {
                earliest = date;
            }
            if (this.CompareDateParts(date, latest) > 0)
            {
                latest = date;
            }
        }
        // ParseExact with a null provider uses the current culture, and it throws FormatException
        // when the chosen text does not fit the format exactly.
        return System.DateTime.ParseExact(latest, NamespaceNames.GetString(-1368142843), null);
    }

    /// <summary>
    /// Checks each fact's text against one fixed regular expression and records a weight-13 error
    /// for every fact that fails. useParent decides whether the element column shows the fact's
    /// parent name or its own name, with colons turned into underscores. Regex.IsMatch succeeds on
    /// a match anywhere in the text unless the pattern is anchored.
    /// </summary>
    private void CheckPattern(string elementName, System.Xml.XmlNodeList nodes, bool useParent)
    {
        string context = string.Empty;
        string pattern = NamespaceNames.GetString(-1368199671);
        for (int i = 0; i < nodes.Count; i++)
        {
            // Stored on the instance because AddError reads the current context reference when it
            // records the error.
            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
            if (useParent)
            {
                context = nodes[i].ParentNode.Name.Replace(':', '_');
            }
            else
            {
                context = nodes[i].Name.Replace(':', '_');
            }
            if (!Regex.IsMatch(ValueConverter.ToStr(nodes[i].InnerText), pattern))
            {
                // Facts without segment text get a ValidPANNumber error that names the context
                // reference and carries no details. Facts with segment text get NoMatch, which
                // names the segment and carries the segment, member and axis as details.
                if (this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)) == string.Empty)
                {
                    this.AddError(elementName, string.Concat(new string[]
                    {
                        NamespaceNames.GetString(-1368193711),
                        nodes[i].InnerText,
                        NamespaceNames.GetString(-1368193691),
                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)),
                        NamespaceNames.GetString(-1368144625)
                    }), 13, context, this.currentContextRef, ReportBase.ErrorCategory.ValidPANNumber, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[0]);
                }
                else
                {
                    this.AddError(elementName, string.Concat(new string[]
                    {
                        NamespaceNames.GetString(-1368193711),
                        nodes[i].InnerText,
                        NamespaceNames.GetString(-1368193772),
                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                        NamespaceNames.GetString(-1368144625)
                    }), 13, context, this.currentContextRef, ReportBase.ErrorCategory.NoMatch, this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256)), new string[]
                    {
                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145406)),
                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145388)),
                        this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145367))
                    });
                }
            }
        }
    }

    /// <summary>
    /// Flags values outside 0 to 100 inclusive. Exactly 0 and exactly 100 pass; 100.5 or -0.1 are
    /// reported. Text that does not convert is judged on whatever number ValueConverter.ToDouble returns
    /// for it.
    /// </summary>
    private void CheckPercentRange(string elementName, System.Xml.XmlNodeList nodes, bool useParent)
    {
        string context = string.Empty;
        string contextRef = string.Empty;
        for (int i = 0; i < nodes.Count; i++)
        {
            this.currentContextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368145393));
            contextRef = this.GetAttribute(nodes[i], NamespaceNames.GetString(-1368144256));
            if (ValueConverter.ToDouble(nodes[i].InnerText) > 100d || ValueConverter.ToDouble(nodes[i].InnerText) < 0d)
            {
                // The element-column argument is always empty here, because context is never
                // assigned in this method. The error uses weight 5, the Percent category and no
                // details.
                this.AddError(elementName, NamespaceNames.GetString(-1368193848) + contextRef, 5, context, this.currentContextRef, ReportBase.ErrorCategory.Percent, contextRef, new string[0]);
            }
        }
    }

    /// <summary>
    /// Reports each value that appears more than once in values, comparing every pair with ordinal
    /// string equality, so 'A' and 'a' differ. Before adding, ResultTable is searched for an error
    /// with the same element and message, so a repeated value is reported once. For example, with
    /// values A, B, A, the first A adds an error, and the second builds the same message and is
    /// skipped.
    /// </summary>
    private void CheckDuplicates(string elementName, string contextElement, System.Collections.Generic.List<string> values, string contextRef, string segment, string member, string axis, string contextId)
    {
        bool duplicate = false;
        string duplicateValue = string.Empty;
        if (values.Count > 1)
        {
            for (int i = 0; i < values.Count; i++)
            {
                duplicate = false;
                for (int j = 0; j < values.Count; j++)
                {
                    // The inner scan stops at the first twin, so duplicateValue is the current
                    // item. An item with no twin adds nothing.
                    if (i != j && values[i] == values[j])
                    {
                        duplicate = true;
                        duplicateValue = values[i];
                        break;
                    }
                }
                if (duplicate)
                {
                    if (segment == string.Empty)
                    {
                        string message = string.Concat(new string[]
                        {
                            NamespaceNames.GetString(-1368193909),
                            duplicateValue,
                            NamespaceNames.GetString(-1368193898),
                            this.DescribeContext(contextId, contextRef),
                            NamespaceNames.GetString(-1368144625)
                        });
                        // The lookup filter embeds the element, with one substring swapped, and
                        // the message, so an identical message from an earlier rule or group
                        // blocks this one.
                        System.Data.DataRow[] existingRows = this.ResultTable.Select(string.Concat(new string[]
                        {
                            NamespaceNames.GetString(-1368186811),
                            contextElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                            NamespaceNames.GetString(-1368193859),
                            message,
                            NamespaceNames.GetString(-1368147519)
                        }));
                        if (existingRows.Length <= 0)
                        {
                            // Weight 10, InvalidUniqueIdentifier. The context id is the only
                            // detail when there is no segment.
                            this.ResultTable = this.AddError(contextElement, message, 10, contextElement.Replace(':', '_'), string.Empty, ReportBase.ErrorCategory.InvalidUniqueIdentifier, contextRef, new string[]
                            {
                                contextId
                            });
                        }
                    }
                    else
                    {
                        // With segment text, the message also shows the segment after three
                        // substrings are removed, and the details add the segment and the axis.
                        string message = string.Concat(new string[]
                        {
                            NamespaceNames.GetString(-1368193909),
                            duplicateValue,
                            NamespaceNames.GetString(-1368193982),
                            segment.Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty).Replace(NamespaceNames.GetString(-1368142664), string.Empty),
                            NamespaceNames.GetString(-1368147673),
                            this.DescribeContext(contextId, contextRef),
                            NamespaceNames.GetString(-1368144625)
                        });
                        System.Data.DataRow[] existingRows = this.ResultTable.Select(string.Concat(new string[]
                        {
                            NamespaceNames.GetString(-1368186811),
                            contextElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)),
                            NamespaceNames.GetString(-1368193859),
                            message,
                            NamespaceNames.GetString(-1368147519)
                        }));
                        if (existingRows.Length <= 0)
                        {
                            this.ResultTable = this.AddError(contextElement, message, 10, contextElement.Replace(':', '_'), string.Empty, ReportBase.ErrorCategory.InvalidUniqueIdentifier, contextRef, new string[]
                            {
                                contextId,
                                segment,
                                string.Empty,
                                axis
                            });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Makes sure the period contexts the rules need exist, and returns true only when no current
    /// duration context is available. A missing current instant is built from PeriodEnd. A missing
    /// previous instant is built from PreviousPeriodEnd, but only when a previous duration exists.
    /// Each new context is stored in Periods under a name made from the year before and the year
    /// itself.
    /// </summary>
    private bool EnsureContexts()
    {
        string key = string.Empty;
        PeriodInfo period = new PeriodInfo();
        if (this.CurrentInstant == null)
        {
            key = string.Empty;
            period.SetType(Enums.CalcMode.Instant);
            // The instant is PeriodEnd as date text. For a period ending in year Y, the name and
            // the key join Y-1 and Y with constant pieces, and assigning by key replaces any entry
            // Periods already holds under that key.
            period.SetInstant(ValueConverter.ToDateText(this.PeriodEnd));
            string previousYear = ValueConverter.ToStr(this.PeriodEnd.Year - 1);
            period.SetName(NamespaceNames.GetString(-1368193921) + previousYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(this.PeriodEnd.Year));
            key = NamespaceNames.GetString(-1368193921) + previousYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(this.PeriodEnd.Year);
            this.Periods[key] = period;
            this.CurrentInstant = period;
        }
        // The previous instant is built only when a previous duration exists and no previous
        // instant has been set yet.
        if (this.PreviousDuration != null && this.PreviousInstant == null)
        {
            key = string.Empty;
            period = new PeriodInfo();
            period.SetType(Enums.CalcMode.Instant);
            period.SetInstant(ValueConverter.ToDateText(this.PreviousPeriodEnd));
            string priorYear = ValueConverter.ToStr(this.PreviousPeriodEnd.Year - 1);
            period.SetName(NamespaceNames.GetString(-1368193921) + priorYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(this.PreviousPeriodEnd.Year));
            key = NamespaceNames.GetString(-1368193921) + priorYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(this.PreviousPeriodEnd.Year);
            this.Periods[key] = period;
            this.PreviousInstant = period;
        }
        // Without this context every rule that compares against CurrentDuration.GetId() would have nothing to
        // compare with, so the run stops here.
        if (this.CurrentDuration == null)
        {
            string elementName = NamespaceNames.GetString(-1368194042);
            string[] array = new string[5];
            array[0] = NamespaceNames.GetString(-1368194002);
            array[1] = this.PeriodStart.ToString(NamespaceNames.GetString(-1368142843));
            array[2] = NamespaceNames.GetString(-1368142828);
            array[3] = this.PeriodEnd.ToString(NamespaceNames.GetString(-1368142843));
            array[4] = NamespaceNames.GetString(-1368144625);
            // The error names both period bounds, formatted with a fixed format, and uses weight 0
            // and NoContextFound. Returning true makes BuildReportTable return straight away.
            this.AddError(elementName, string.Concat(array), 0, string.Empty, string.Empty, ReportBase.ErrorCategory.NoContextFound, string.Empty, new string[0]);
            return true;
        }
        return false;
    }
}
