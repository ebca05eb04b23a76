/*
 * Runs table-driven audit rules against an XML instance document and adds every failure to
 * ResultTable through AddError. The constructor prepares Evaluator and the XPath namespace
 * manager. BuildReportTable then calls EnsureContexts, which can end the run early, and loads the
 * element, presentation, master, transaction and validation tables. It turns each validation row
 * into a RuleKind through the lazily built map from GetRuleKinds, and each rule case queries
 * Document with XPath and reports through AddError or the helpers. A relationship pass follows,
 * then the errors are sorted and numbered in a copied table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// The private helpers read Document, NamespaceManager and ResultTable, and ValidatePan and
/// ValidatePercent overwrite currentContext. A call to either one therefore changes the context
/// that later AddError calls in the same rule receive.
/// </summary>
internal sealed class AuditReport : ReportBase
{
    #region Definition

    /// <summary>
    /// Every member is the target of exactly one key in GetRuleKinds and has its own case in
    /// BuildReportTable's switch. A new member needs both: without a key its rows are ignored as
    /// unknown, and without a case they reach the default branch and do nothing.
    /// </summary>
    private enum RuleKind
    {
        NotNillable,
        ExNihilo,
        DuplicateInstance,
        WildCard,
        UnitRef,
        Date,
        FutureDate,
        RequiredWhenTrue,
        RequiredForValue,
        PanFormat,
        RequiredWhenYes,
        NotGreaterThan,
        DistinctValue,
        MandatoryElement,
        RequiredDimension,
        RequiredGroup,
        PANValidation,
        PureSum,
        AtLeastOneTrue,
        Order,
        MonetaryUnit,
        RowCount,
        PreviousPeriod,
        SpreadSheetChk
    }

    /// <summary>
    /// Filled on the first call to GetRuleKinds and stays null until then. Because it is static,
    /// every instance shares the same map afterwards.
    /// </summary>
    private static Dictionary<string, RuleKind> ruleKinds;

    private string elementName = String.Empty;
    /// <summary>
    /// Holds the currentContext attribute of the fact most recently examined, and many AddError
    /// calls pass it on. MandatoryElement, WildCard, AtLeastOneTrue, RowCount and RequiredGroup
    /// pass it without assigning it first. They therefore report whatever value the previous rule
    /// or helper left, or the empty initial value if nothing has set it yet.
    /// </summary>
    private string currentContext = String.Empty;
    /// <summary>
    /// Created together with the instance. BuildReportTable uses it for every table it loads by
    /// query text: the master, transaction and validation tables.
    /// </summary>
    private TableLoader tableLoader = OptionFactory.CreateLoader(true);

    #endregion

    #region Constructor

    /// <summary>
    /// All arguments are forwarded to the base constructor, and only the namespace setup happens
    /// here. Document has to be usable by the time this body runs, since its NameTable seeds the
    /// namespace manager.
    /// </summary>
    public AuditReport(string entityName, string fileName, DateTime startDate, DateTime endDate, Enums.AuditKind auditKind)
        : base(entityName, fileName, startDate, endDate, auditKind)
    {
        // The data set and the namespace manager must exist before BuildReportTable runs any XPath,
        // because every query passes NamespaceManager.
        Evaluator = new ReportDataSet();
        // Sharing the document's NameTable lets the manager resolve prefixes against the same
        // atomised names the document uses. Every SelectNodes call in this class passes this
        // manager. A prefix that appears in a query but is not registered here makes that query
        // throw an XPathException.
        NamespaceManager = new XmlNamespaceManager(Document.NameTable);
        // This first prefix and URI pair is registered for every audit kind before the kind is
        // tested.
        NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));
        if (auditKind == Enums.AuditKind.CostAudit)
        {
            NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368219730), NamespaceNames.GetString(-1368219744));
        }
        else
        {
            NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368219730), NamespaceNames.GetString(-1368219744));
        }
    }
    #endregion

    /// <summary>
    /// Builds the map on first use and returns the cached instance on every later call. Keys come
    /// from NamespaceNames and are matched with the default case-sensitive comparer, so a
    /// validation type that differs from a key only in letter case finds no rule. A repeated key
    /// would make Add throw ArgumentException during that first call.
    /// </summary>
    private static Dictionary<string, RuleKind> GetRuleKinds()
    {
        if (ruleKinds == null)
        {
            // The capacity equals the 24 entries added below, so the dictionary never has to grow
            // while it is filled.
            Dictionary<string, RuleKind> kinds = new Dictionary<string, RuleKind>(24);
            kinds.Add(NamespaceNames.GetString(-1368140288), RuleKind.NotNillable);
            kinds.Add(NamespaceNames.GetString(-1368140301), RuleKind.ExNihilo);
            kinds.Add(NamespaceNames.GetString(-1368140392), RuleKind.DuplicateInstance);
            kinds.Add(NamespaceNames.GetString(-1368140354), RuleKind.WildCard);
            kinds.Add(NamespaceNames.GetString(-1368140444), RuleKind.UnitRef);
            kinds.Add(NamespaceNames.GetString(-1368140772), RuleKind.Date);
            kinds.Add(NamespaceNames.GetString(-1368140430), RuleKind.FutureDate);
            kinds.Add(NamespaceNames.GetString(-1368138799), RuleKind.RequiredWhenTrue);
            kinds.Add(NamespaceNames.GetString(-1368220095), RuleKind.RequiredForValue);
            kinds.Add(NamespaceNames.GetString(-1368140528), RuleKind.PanFormat);
            kinds.Add(NamespaceNames.GetString(-1368138839), RuleKind.RequiredWhenYes);
            kinds.Add(NamespaceNames.GetString(-1368140637), RuleKind.NotGreaterThan);
            kinds.Add(NamespaceNames.GetString(-1368138872), RuleKind.DistinctValue);
            kinds.Add(NamespaceNames.GetString(-1368138952), RuleKind.MandatoryElement);
            kinds.Add(NamespaceNames.GetString(-1368139069), RuleKind.RequiredDimension);
            kinds.Add(NamespaceNames.GetString(-1368139092), RuleKind.RequiredGroup);
            kinds.Add(NamespaceNames.GetString(-1368140583), RuleKind.PANValidation);
            kinds.Add(NamespaceNames.GetString(-1368139019), RuleKind.PureSum);
            kinds.Add(NamespaceNames.GetString(-1368220061), RuleKind.AtLeastOneTrue);
            kinds.Add(NamespaceNames.GetString(-1368138802), RuleKind.Order);
            kinds.Add(NamespaceNames.GetString(-1368139131), RuleKind.MonetaryUnit);
            kinds.Add(NamespaceNames.GetString(-1368220154), RuleKind.RowCount);
            kinds.Add(NamespaceNames.GetString(-1368220107), RuleKind.PreviousPeriod);
            kinds.Add(NamespaceNames.GetString(-1368220171), RuleKind.SpreadSheetChk);
            // The field is assigned only after every Add has succeeded. If one throws, ruleKinds
            // stays null and the next call builds the map from scratch.
            ruleKinds = kinds;
        }
        // Callers get the shared instance itself, so anything that modified it would affect every
        // later run.
        return ruleKinds;
    }

    /// <summary>
    /// Returns a new DataTable holding ResultTable's rows, sorted and numbered. The exception is
    /// when EnsureContexts reports a missing duration: then ResultTable itself is returned
    /// unsorted. Each validation row is one rule instance. Its columns supply dcElement (the
    /// element whose facts are tested) and deElement, relativeElement, reltnshipValues,
    /// operatorValue and extraValue, whose roles change from one rule kind to the next.
    /// </summary>
    public override DataTable BuildReportTable()
    {
        // A true result means no current duration context exists. EnsureContexts has already added
        // a NoContextFound error, so the run stops before base.BuildReportTable, every rule, the
        // relationship pass and the numbering step.
        if (EnsureContexts() == true)
        {
            // Because this return skips the sort, rows returned here carry no sequence numbers
            // from this method.
            return ResultTable;
        }

        // Runs only after the contexts are settled. Its return value is not used, because this
        // method works on ResultTable directly.
        base.BuildReportTable();

        new ReportDataSet();
        // dtDefinition is searched with Rows.Find inside the loop. Find needs the table to carry a
        // primary key and throws MissingPrimaryKeyException otherwise.
        DataTable dtDefinition = Evaluator.GetElementTable();
        Evaluator.LoadElementDetails();
        // The master and transaction tables are loaded once per run. Only the relationship pass
        // after the rule loop reads them.
        String queryExpression = NamespaceNames.GetString(-1368139985);
        DataTable dt_Master = tableLoader.LoadTable(queryExpression);
        queryExpression = NamespaceNames.GetString(-1368140091);
        DataTable dt_Transaction = tableLoader.LoadTable(queryExpression);

        // Filtered with Select below to pick each element's role. Evaluator.GetPresentationTable
        // is also used later for group conditions and for the Rows.Find by row key in the
        // relationship pass.
        DataTable dtElementR2 = Evaluator.GetPresentationTable();
        Evaluator.LoadPresentation();
        DataTable dtValidation = null;

        // dr, the node lists and role are reused across rule rows. xnl and xnl1 are also
        // reassigned inside several cases, so their contents are only meaningful within the case
        // that last set them.
        DataRow dr = null;
        XmlNodeList xnl = null;
        XmlNodeList xnl1 = null;
        string role = String.Empty;

        string deElement = String.Empty;
        string relativeElement = String.Empty;
        string reltnshipValues = String.Empty;
        string operatorValue = String.Empty;
        string validationType = String.Empty;
        string dcElement = String.Empty;
        int periodKind = 0;
        string strQuery = String.Empty;
        string extraValue = String.Empty;

        // The validation query depends on Evaluator.Kind, not on the constructor argument
        // directly. Cost audit has its own query, and every other kind shares the second one.
        if (Evaluator.Kind == Enums.AuditKind.CostAudit)
        {
            strQuery = NamespaceNames.GetString(-1368219904);
            dtValidation = tableLoader.LoadTable(strQuery);
        }
        else
        {
            strQuery = NamespaceNames.GetString(-1368219941);
            dtValidation = tableLoader.LoadTable(strQuery);
        }
        // One iteration per validation row, in table order. RequiredGroup, Order and the
        // relationship pass search ResultTable before adding, so an earlier row can suppress an
        // identical message from a later one.
        for (int drCount = 0; drCount < dtValidation.Rows.Count; drCount++)
        {
            // Clearing every column value first stops a value from the previous row from leaking
            // into this row. This includes operatorValue, which FutureDate overwrites inside its
            // case.
            deElement = String.Empty; relativeElement = String.Empty; reltnshipValues = String.Empty; operatorValue = String.Empty;
            validationType = String.Empty; dcElement = String.Empty; extraValue = String.Empty; role = String.Empty;
            // Each column is read by name through ValueConverter.ToStr. validationType chooses the
            // rule, and dcElement names the element whose facts are tested.
            validationType = ValueConverter.ToStr(dtValidation.Rows[drCount][NamespaceNames.GetString(-1368140036)]);
            dcElement = ValueConverter.ToStr(dtValidation.Rows[drCount][NamespaceNames.GetString(-1368159485)]);
            deElement = ValueConverter.ToStr(dtValidation.Rows[drCount][NamespaceNames.GetString(-1368139461)]);
            relativeElement = ValueConverter.ToStr(dtValidation.Rows[drCount][NamespaceNames.GetString(-1368139579)]);
            reltnshipValues = ValueConverter.ToStr(dtValidation.Rows[drCount][NamespaceNames.GetString(-1368186441)]);
            operatorValue = ValueConverter.ToStr(dtValidation.Rows[drCount][NamespaceNames.GetString(-1368184972)]);
            extraValue = ValueConverter.ToStr(dtValidation.Rows[drCount][NamespaceNames.GetString(-1368220010)]);
            // Definition keys use '_' where the validation table may use ':', so an element
            // written p:Item is looked up as p_Item. A rule whose element has no definition row is
            // skipped silently, without any error.
            dr = dtDefinition.Rows.Find(dcElement.Replace(':', '_'));
            if (dr != null)
            {
                // Chooses which expected context the ExNihilo rule compares against: 1 selects
                // CurrentInstant, any other value selects CurrentDuration.
                periodKind = ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368142075)]).ToLower() == NamespaceNames.GetString(-1368144221) ? 1 : 2;

                // Replacing '_' with ':' turns the element back into a qualified name for XPath,
                // so p_Item and p:Item both select p:Item facts. Every underscore is converted,
                // including any in the local name itself. This list is the input of most cases,
                // though several replace it with a query of their own.
                xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement.Replace('_', ':'), NamespaceManager);

                DataRow[] definitionRows = null;
                // Selects this element's presentation rows using the '_' form of the key. The role
                // chosen from them feeds only the cost audit exclusion test below.
                definitionRows = dtElementR2.Select(NamespaceNames.GetString(-1368140142) + dcElement.Replace(':', '_') + NamespaceNames.GetString(-1368147519));
                if (definitionRows != null)
                {
                    // With several definition rows, the last alternate that holds the marker for
                    // the current audit kind wins, because the loop does not stop at the first
                    // match. If none matches, role stays empty.
                    if (definitionRows.Length > 1)
                    {
                        for (int rowIndex = 0; rowIndex < definitionRows.Length; rowIndex++)
                        {
                            string alternate = ValueConverter.ToStr(definitionRows[rowIndex][NamespaceNames.GetString(-1368140123)]);
                            // For audit kinds other than CostAudit and CostCompliance, no
                            // alternate is ever taken here, so role stays empty.
                            if (Evaluator.Kind == Enums.AuditKind.CostAudit)
                            {
                                if (alternate.Contains(NamespaceNames.GetString(-1368219995)))
                                {
                                    role = alternate;
                                }
                            }
                            else if (Evaluator.Kind == Enums.AuditKind.CostCompliance && alternate.Contains(NamespaceNames.GetString(-1368219981)))
                            {
                                role = alternate;
                            }
                        }
                    }
                    else if (definitionRows.Length == 1)
                    {
                        // With exactly one presentation row, that row's alternate becomes the role
                        // whatever the audit kind and without the marker test.
                        role = ValueConverter.ToStr(dtElementR2.Select(NamespaceNames.GetString(-1368140142) + dcElement.Replace(':', '_') + NamespaceNames.GetString(-1368147519))[0][NamespaceNames.GetString(-1368140123)]);
                    }
                }

                // TryGetValue fills ruleKind only when the validation type is a known key.
                // Otherwise the row is passed over.
                RuleKind ruleKind;
                // Cost audit rules whose alternate appears in Constants.ExcludedRoles are skipped. Cost
                // compliance rules are never excluded here. A validation type with no entry in the
                // map is ignored.
                if ((Evaluator.Kind != Enums.AuditKind.CostAudit || Array.IndexOf<string>(Constants.ExcludedRoles, role) < 0) &&
                    validationType != null && GetRuleKinds().TryGetValue(validationType, out ruleKind))
                {
                    switch (ruleKind)
                    {
                        // Handled entirely by CheckPeriod. It receives the element's facts, the
                        // periodKind taken from the definition row, and false as its last
                        // argument.
                        case RuleKind.NotNillable:
                            CheckPeriod(dcElement, xnl, periodKind, false);
                            break;

                        // Two outcomes are reported: no fact at all, or a fact placed in an
                        // accepted context other than the expected one. Facts already in the
                        // expected context add nothing.
                        case RuleKind.ExNihilo:
                            {
                                string myId = string.Empty;
                                // With no fact, one error names CurrentInstant even when
                                // periodKind selects the duration, and the case ends without
                                // entering the loop.
                                if (xnl.Count == 0)
                                {
                                    AddError(dcElement, NamespaceNames.GetString(-1368220443) + CurrentInstant.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ExNihilo, CurrentInstant.GetName(), string.Empty, string.Empty, string.Empty);
                                    break;
                                }
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    XmlNode node = xnl[i];
                                    // myId is the fact's context id, which is compared below with
                                    // the id of the expected context.
                                    myId = GetAttribute(node, NamespaceNames.GetString(-1368145446));
                                    // Only ids accepted by IsValidContext are compared. A fact in any other
                                    // context passes this rule.
                                    if (IsValidContext(myId))
                                    {
                                        // Example: periodKind 2, and a fact whose context id is
                                        // CurrentInstant's id and is accepted by IsValidContext.
                                        // That id differs from CurrentDuration's id, so the fact
                                        // is reported with CurrentDuration's name.
                                        if (periodKind == 1)
                                        {
                                            if (CurrentInstant.GetId() != myId)
                                            {
                                                AddError(dcElement, NamespaceNames.GetString(-1368220523) + CurrentInstant.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, GetAttribute(node, NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.ExNihilo, CurrentInstant.GetName(), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                            }
                                        }
                                        else if (CurrentDuration.GetId() != myId)
                                        {
                                            AddError(dcElement, NamespaceNames.GetString(-1368220523) + CurrentDuration.GetName() + NamespaceNames.GetString(-1368144625), 3, string.Empty, GetAttribute(node, NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.ExNihilo, CurrentDuration.GetName(), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                        }
                                    }
                                }
                            }
                            break;

                        // For each fact, looks for a deElement fact in the same context id. When
                        // the fact carries a tupleId attribute, the partner must also share its
                        // name attribute. The error is raised when no partner exists, so this rule
                        // reports a missing counterpart, not a repeated fact.
                        case RuleKind.DuplicateInstance:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                // currentContext is taken from each fact so that the error
                                // recorded for it carries that fact's value.
                                currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                // A non-empty tupleId attribute switches to the stricter query,
                                // which adds the name attribute to the match.
                                if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) != string.Empty)
                                {
                                    xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + GetAttribute(node, NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(node, NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                }
                                else
                                {
                                    xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + GetAttribute(node, NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                }
                                // Only the absence of any partner produces an error; how many
                                // partners exist beyond one is never examined.
                                if (xnl1.Count == 0)
                                {
                                    // contextText describes the fact's context id together with
                                    // its unitRef. Both messages below embed it.
                                    string contextText = DescribeContext(GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368144256)));
                                    // The two messages differ only in whether the tupleId
                                    // attribute is named. Both pass deElement as the final
                                    // argument.
                                    if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) == string.Empty)
                                    {
                                        AddError(dcElement, NamespaceNames.GetString(-1368202329) + deElement + NamespaceNames.GetString(-1368202430) + contextText + NamespaceNames.GetString(-1368144625), 3, string.Empty, currentContext, ReportBase.ErrorCategory.DuplicateInstance, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)), deElement);
                                    }
                                    else
                                    {
                                        AddError(dcElement, NamespaceNames.GetString(-1368202329) + deElement + NamespaceNames.GetString(-1368202394) + GetAttribute(node, NamespaceNames.GetString(-1368145406)) + contextText + NamespaceNames.GetString(-1368144625), 3, string.Empty, currentContext, ReportBase.ErrorCategory.DuplicateInstance, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)), deElement);
                                    }
                                }
                            }
                            break;

                        // Collects the distinct name attributes of nodes found by a query built
                        // from deElement in '_' form. It then requires at least one dcElement fact
                        // carrying each collected name.
                        case RuleKind.WildCard:
                            {
                                string[] names = null;
                                xnl1 = null;
                                xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368179413) + deElement.Replace(':', '_') + NamespaceNames.GetString(-1368183776), NamespaceManager);
                                // names has one slot per node, and a name seen earlier leaves its
                                // slot null. For example, names A, B, A give the array [A, B,
                                // null].
                                names = new string[xnl1.Count];
                                if (xnl1.Count > 0)
                                {
                                    for (int nc = 0; nc < xnl1.Count; nc++)
                                    {
                                        if (Array.IndexOf<string>(names, GetAttribute(xnl1[nc], NamespaceNames.GetString(-1368145388))) == -1)
                                        {
                                            names[nc] = GetAttribute(xnl1[nc], NamespaceNames.GetString(-1368145388));
                                        }
                                    }
                                }
                                // An empty query result ends the case with nothing reported.
                                if (names == null || names.Length <= 0) break;

                                for (int i = 0; i < names.Length; i++)
                                {
                                    if (names[i] != null || ValueConverter.ToStr(names[i]) != String.Empty)
                                    {
                                        // Looks for dcElement facts carrying the collected name
                                        // through a second fixed fragment of the query.
                                        XmlNodeList matches = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement + NamespaceNames.GetString(-1368185959) + names[i] + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        // A name with no dcElement fact is a WildCardNotAllowed
                                        // error. It is tied to CurrentDuration's id rather than to
                                        // any fact's context.
                                        if (matches.Count == 0)
                                        {
                                            AddError(dcElement, NamespaceNames.GetString(-1368202465) + deElement + NamespaceNames.GetString(-1368143788) + relativeElement.Replace(':', '_') + NamespaceNames.GetString(-1368185906), 3, string.Empty, currentContext, ReportBase.ErrorCategory.WildCardNotAllowed, string.Empty, CurrentDuration.GetId(), relativeElement.Replace(':', '_'), names[i], string.Empty);
                                        }
                                    }
                                }
                            }
                            break;

                        // CheckNumericValues runs only when the element has facts. Its boolean
                        // result, which NotGreaterThan relies on, is ignored here.
                        case RuleKind.UnitRef:
                            if (xnl.Count > 0)
                            {
                                CheckNumericValues(dcElement, xnl, false);
                            }
                            break;

                        // Three outcomes per fact. Text that is not a date is reported on
                        // dcElement. A date whose deElement partner with the same unitRef cannot
                        // be parsed is reported on deElement. Two valid dates more than 18
                        // calendar months apart, counting both ends, are reported on dcElement. A
                        // fact with no partner passes.
                        case RuleKind.Date:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                DateTime actualDate = new DateTime();
                                DateTime constraintDate = new DateTime();
                                // DateTime.TryParse follows the current culture, so the same text
                                // can parse differently, or not at all, on machines with other
                                // regional settings.
                                if (DateTime.TryParse(node.InnerText, out actualDate))
                                {
                                    // The partner is the deElement fact sharing this fact's
                                    // unitRef. Only the first such fact is used.
                                    xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138241) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    if (xnl1.Count != 0)
                                    {
                                        if (DateTime.TryParse(xnl1[0].InnerText, out constraintDate))
                                        {
                                            // Only years and months count: days are ignored, and
                                            // Math.Abs makes the order irrelevant. Example: month
                                            // 4 of year Y against month 9 of Y+1 gives 12*1 + 9 -
                                            // 4 = 17, plus 1 is 18, which passes. Month 10 of Y+1
                                            // gives 19, which fails.
                                            int maxMonths = Math.Abs(12 * (constraintDate.Year - actualDate.Year) + constraintDate.Month - actualDate.Month) + 1;
                                            if (maxMonths > 18)
                                            {
                                                ResultTable = AddError(dcElement, NamespaceNames.GetString(-1368186827) + deElement + NamespaceNames.GetString(-1368202445) + DescribeContext(GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368144256))), 20, string.Empty, currentContext, ReportBase.ErrorCategory.InvalidFutyDate, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                            }
                                        }
                                        else
                                        {
                                            // When the partner's text cannot be parsed, the error
                                            // names deElement and passes an empty context instead
                                            // of currentContext.
                                            ResultTable = AddError(deElement, NamespaceNames.GetString(-1368184919) + GetAttribute(node, NamespaceNames.GetString(-1368144256)), 20, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidDate, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                        }
                                    }
                                }
                                else
                                {
                                    // The fact's own text failed to parse, so no partner is looked
                                    // up for it.
                                    ResultTable = AddError(dcElement, NamespaceNames.GetString(-1368184919) + GetAttribute(node, NamespaceNames.GetString(-1368144256)), 20, string.Empty, currentContext, ReportBase.ErrorCategory.InvalidDate, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                }
                            }
                            break;

                        // Each parsable fact date is compared with DateTime.Now, which is local
                        // time including the time of day. A date-only value parses as midnight, so
                        // today's date passes and any later day fails. Text that does not parse is
                        // not reported by this rule.
                        case RuleKind.FutureDate:
                            if (xnl.Count > 0)
                            {
                                DateTime currentDate = DateTime.Now;
                                DateTime actualDate = new DateTime();
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    XmlNode node = xnl[i];
                                    currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                    // operatorValue is overwritten with the fact's tupleId
                                    // attribute. The change lasts only until the next validation
                                    // row resets it.
                                    operatorValue = GetAttribute(node, NamespaceNames.GetString(-1368145406));

                                    if (DateTime.TryParse(node.InnerText, out actualDate) && actualDate > currentDate)
                                    {
                                        AddError(dcElement, NamespaceNames.GetString(-1368202522) + DescribeContext(GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368144256))), 16, string.Empty, currentContext, ReportBase.ErrorCategory.FuturDate, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                    }
                                }
                            }
                            break;

                        case RuleKind.RequiredWhenTrue:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                // A fact that ValueConverter.ToBool reads as true requires a
                                // relativeElement fact with the same context id and unitRef. Facts
                                // read as false impose nothing.
                                if (ValueConverter.ToBool(node.InnerText))
                                {
                                    xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relativeElement + NamespaceNames.GetString(-1368138054) + GetAttribute(node, NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138170) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    // A missing partner adds a DependentMissing error against
                                    // relativeElement, not against the triggering element.
                                    if (xnl1.Count == 0)
                                    {
                                        string contextText = DescribeContext(GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368144256)));
                                        // Without a tupleId attribute the message omits it and an
                                        // empty value is passed. With one, the message names it
                                        // and deElement is passed in that position.
                                        if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) == string.Empty)
                                        {
                                            ResultTable = AddError(relativeElement, NamespaceNames.GetString(-1368186764) + dcElement + NamespaceNames.GetString(-1368185069) + node.InnerText + NamespaceNames.GetString(-1368147673) + contextText + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DependentMissing, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, string.Empty);
                                        }
                                        else
                                        {
                                            ResultTable = AddError(relativeElement, NamespaceNames.GetString(-1368186764) + dcElement + NamespaceNames.GetString(-1368185069) + node.InnerText + NamespaceNames.GetString(-1368143788) + GetAttribute(node, NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + contextText + NamespaceNames.GetString(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DependentMissing, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), deElement, string.Empty, string.Empty);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.RequiredForValue:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                // deElement is compared with the fact's text, ignoring case, so in
                                // this rule that column holds the triggering value rather than an
                                // element name. Only facts whose text equals it need a
                                // relativeElement partner.
                                if (ValueConverter.ToStr(node.InnerText).ToLower() == deElement.ToLower())
                                {
                                    // The partner query has three shapes. When operatorValue
                                    // equals the fixed string tested here, only the context id
                                    // must match. Otherwise a fact without a tupleId attribute
                                    // needs the same context id and unitRef, and one with a
                                    // tupleId attribute needs the same context id and name
                                    // attribute.
                                    if (operatorValue == NamespaceNames.GetString(-1368227484))
                                    {
                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relativeElement + NamespaceNames.GetString(-1368138054) + GetAttribute(node, NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    }
                                    else if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) == string.Empty)
                                    {
                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relativeElement + NamespaceNames.GetString(-1368138054) + GetAttribute(node, NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138170) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    }
                                    else
                                    {
                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relativeElement + NamespaceNames.GetString(-1368138054) + GetAttribute(node, NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368186517) + GetAttribute(node, NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    }
                                    if (xnl1.Count == 0)
                                    {
                                        string contextText = DescribeContext(GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368144256)));
                                        // The messages follow the same three-way split as the
                                        // queries. All are filed against relativeElement under the
                                        // DuplicateInstance category.
                                        if (operatorValue == NamespaceNames.GetString(-1368227484))
                                        {
                                            // tupleText is empty unless the fact has a tupleId
                                            // attribute, in which case that attribute is wrapped
                                            // in fixed text.
                                            string tupleText = GetAttribute(node, NamespaceNames.GetString(-1368145406)) == string.Empty ? string.Empty : NamespaceNames.GetString(-1368202295) + GetAttribute(node, NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368202604);
                                            AddError(relativeElement, NamespaceNames.GetString(-1368138141) + dcElement + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(node.InnerText) + NamespaceNames.GetString(-1368159545) + tupleText + NamespaceNames.GetString(-1368202570) + contextText, 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DuplicateInstance, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, string.Empty);
                                        }
                                        else if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) == string.Empty)
                                        {
                                            AddError(relativeElement, NamespaceNames.GetString(-1368138141) + dcElement + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(node.InnerText) + NamespaceNames.GetString(-1368138213) + contextText, 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DuplicateInstance, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                        }
                                        else
                                        {
                                            // The last argument joins dcElement and
                                            // relativeElement with a fixed separator.
                                            AddError(relativeElement, NamespaceNames.GetString(-1368138141) + dcElement + NamespaceNames.GetString(-1368138226) + ValueConverter.ToStr(node.InnerText) + NamespaceNames.GetString(-1368138190) + GetAttribute(node, NamespaceNames.GetString(-1368145406)) + contextText, 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DuplicateInstance, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)), dcElement + NamespaceNames.GetString(-1368139645) + relativeElement);
                                        }
                                    }
                                }
                            }
                            break;

                        // Format checking is done by ValidatePan, which also sets currentContext
                        // for each fact.
                        case RuleKind.PanFormat:
                            if (xnl.Count > 0)
                            {
                                ValidatePan(dcElement, xnl, false);
                            }
                            break;

                        case RuleKind.RequiredWhenYes:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                // Only facts whose lower-cased text equals a fixed string trigger
                                // the rule. Every other fact is ignored.
                                if (node.InnerText.ToLower() == NamespaceNames.GetString(-1368185184))
                                {
                                    string contextText = DescribeContext(GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368144256)));
                                    // A fact whose tupleId attribute equals operatorValue,
                                    // including the case where both are empty, is satisfied by
                                    // either a deElement or a relativeElement fact with the same
                                    // unitRef.
                                    if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) == operatorValue)
                                    {
                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138241) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        XmlNodeList relatedNodes = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relativeElement + NamespaceNames.GetString(-1368138241) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        // The error needs both partners to be missing; either one
                                        // alone satisfies the rule.
                                        if (xnl1.Count == 0 && relatedNodes.Count == 0)
                                        {
                                            ResultTable = AddError(dcElement, NamespaceNames.GetString(-1368202781) + deElement + NamespaceNames.GetString(-1368185281) + relativeElement + NamespaceNames.GetString(-1368185396) + contextText + NamespaceNames.GetString(-1368186193), 3, string.Empty, currentContext, ReportBase.ErrorCategory.ConditionalMissing, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)), deElement + NamespaceNames.GetString(-1368139645) + relativeElement);
                                        }
                                    }
                                    else
                                    {
                                        // Any other triggering fact needs a deElement fact with
                                        // the same unitRef, and relativeElement is not consulted.
                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138241) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        if (xnl1.Count == 0)
                                        {
                                            // In this branch the error is filed against deElement
                                            // rather than dcElement, and with an empty context.
                                            ResultTable = AddError(deElement, NamespaceNames.GetString(-1368202839) + dcElement + NamespaceNames.GetString(-1368202933) + contextText + NamespaceNames.GetString(-1368186193), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ConditionalMissing, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)), deElement);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.NotGreaterThan:
                            // Unit references are checked first. When CheckNumericValues returns false, the limit
                            // comparison is not run for this rule.
                            if (!CheckNumericValues(dcElement, xnl, false))
                            {
                                break;
                            }
                            // The limit is the first deElement fact that shares the fact's
                            // unitRef, and a missing limit means no check. Example: a fact of 150
                            // against a limit of 100 fails, while 100 against 100 passes, since
                            // only a strictly greater value is reported.
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138241) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                // Both sides go through ValueConverter.ToDecimal. Only xnl1[0] is
                                // used, even when several limit facts match.
                                if (xnl1.Count > 0 && ValueConverter.ToDecimal(node.InnerText) > ValueConverter.ToDecimal(xnl1[0].InnerText))
                                {
                                    string contextText = DescribeContext(GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368144256)));
                                    if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) == string.Empty)
                                    {
                                        AddError(dcElement, NamespaceNames.GetString(-1368186505) + deElement + NamespaceNames.GetString(-1368202886) + contextText + NamespaceNames.GetString(-1368185906), 6, string.Empty, currentContext, ReportBase.ErrorCategory.ExceedsLimit, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)), deElement);
                                    }
                                    else
                                    {
                                        AddError(dcElement, NamespaceNames.GetString(-1368186505) + deElement + NamespaceNames.GetString(-1368186674) + GetAttribute(node, NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368147673) + contextText + NamespaceNames.GetString(-1368185906), 6, string.Empty, currentContext, ReportBase.ErrorCategory.ExceedsLimit, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)), deElement);
                                    }
                                }
                            }
                            break;

                        case RuleKind.DistinctValue:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = GetAttribute(node, NamespaceNames.GetString(-1368145393));
                                // For each fact, the first deElement fact in the same context id
                                // is its comparison partner. Later deElement facts in that context
                                // are not compared.
                                xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + GetAttribute(node, NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                // Equal texts, ignoring case, produce a SameValue error. The
                                // message shows the unitRef without a tupleId attribute, or the
                                // tupleId when one is present.
                                if (xnl1.Count > 0 && node.InnerText.ToLower() == xnl1[0].InnerText.ToLower())
                                {
                                    if (GetAttribute(node, NamespaceNames.GetString(-1368145406)) == string.Empty)
                                    {
                                        ResultTable = AddError(dcElement, NamespaceNames.GetString(-1368185143) + deElement + NamespaceNames.GetString(-1368202995) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 12, string.Empty, currentContext, ReportBase.ErrorCategory.SameValue, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                    }
                                    else
                                    {
                                        ResultTable = AddError(dcElement, NamespaceNames.GetString(-1368185143) + deElement + NamespaceNames.GetString(-1368185216) + GetAttribute(node, NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368144625), 12, string.Empty, currentContext, ReportBase.ErrorCategory.SameValue, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                    }
                                }
                            }
                            break;

                        case RuleKind.MandatoryElement:
                            {
                                // elementPath is dcElement with one fixed substring replaced by
                                // another. The same conversion produces the path keys used by
                                // RequiredDimension, RowCount and several error rows.
                                string elementPath = dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                                if (operatorValue == string.Empty)
                                {
                                    // Replaces xnl with a query for elementPath under a different
                                    // path prefix. When operatorValue is set, it narrows that
                                    // query.
                                    xnl = Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementPath + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                }
                                else
                                {
                                    xnl = Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementPath + NamespaceNames.GetString(-1368184982) + operatorValue + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                }
                                // Zero matches produce a single MissingElement error tied to
                                // CurrentDuration's id, with operatorValue passed along.
                                if (xnl.Count == 0)
                                {
                                    AddError(dcElement, NamespaceNames.GetString(-1368183084), 18, string.Empty, currentContext, ReportBase.ErrorCategory.MissingElement, string.Empty, CurrentDuration.GetId(), elementPath, string.Empty, operatorValue);
                                }
                            }
                            break;

                        // Checks that facts meeting a condition have a matching elementPath entry
                        // in their own context. When deElement is set, its facts replace the
                        // tested facts, filtered by the first part of extraValue if extraValue is
                        // present. Otherwise the dcElement facts selected above are used.
                        case RuleKind.RequiredDimension:
                            {
                                string[] filterParts = null;
                                string elementPath = dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                                if (deElement != string.Empty)
                                {
                                    if (extraValue != string.Empty)
                                    {
                                        // Split on ','. The branch that later reads filterParts[1]
                                        // needs extraValue to contain at least one comma.
                                        filterParts = extraValue.Split(',');
                                        xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368202968) + filterParts[0] + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    }
                                    else
                                    {
                                        xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement, NamespaceManager);
                                    }
                                }
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    XmlNode node = xnl[i];
                                    string nodeContext = GetAttribute(node, NamespaceNames.GetString(-1368145446));
                                    // The mode is chosen by operatorValue. With the fixed string
                                    // tested here, only facts with relativeElement converting to
                                    // 0, a value above 0, and a context equal to the current
                                    // instant or duration are checked. The first one lacking
                                    // elementPath ends the loop with a single error.
                                    if (operatorValue == NamespaceNames.GetString(-1368137764))
                                    {
                                        if (ValueConverter.ToInt(relativeElement) != 0 || !(ValueConverter.ToDecimal(node.InnerText) > 0) || nodeContext != CurrentInstant.GetId() && nodeContext != CurrentDuration.GetId())
                                        {
                                            continue;
                                        }
                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementPath + NamespaceNames.GetString(-1368138358) + nodeContext + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        if (xnl1.Count != 0)
                                        {
                                            continue;
                                        }
                                        AddError(dcElement, NamespaceNames.GetString(-1368183443) + deElement + NamespaceNames.GetString(-1368183549) + DescribeContext(nodeContext, GetAttribute(node, NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, string.Empty);
                                        break;
                                    }
                                    // Otherwise, relativeElement converting to 0 checks every fact
                                    // with a value above 0. Each one lacking elementPath in its
                                    // context is reported, and the loop does not stop.
                                    if (ValueConverter.ToInt(relativeElement) == 0)
                                    {
                                        if (ValueConverter.ToDecimal(node.InnerText) > 0)
                                        {
                                            xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementPath + NamespaceNames.GetString(-1368138358) + nodeContext + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                            if (xnl1.Count == 0)
                                            {
                                                AddError(dcElement, NamespaceNames.GetString(-1368183443) + deElement + NamespaceNames.GetString(-1368183549) + DescribeContext(nodeContext, GetAttribute(node, NamespaceNames.GetString(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, string.Empty);
                                            }
                                        }
                                    }
                                    else if (ValueConverter.ToStr(relativeElement) == NamespaceNames.GetString(-1368143379) && ValueConverter.ToBool(node.InnerText))
                                    {
                                        // This branch runs for relativeElement equal to a fixed
                                        // string and a fact read as true. When filterParts exists,
                                        // the elementPath query is also narrowed by its second
                                        // part.
                                        if (filterParts != null)
                                        {
                                            if (ValueConverter.ToStr(filterParts[1]) != string.Empty)
                                            {
                                                xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementPath + NamespaceNames.GetString(-1368138358) + nodeContext + NamespaceNames.GetString(-1368184982) + filterParts[1] + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                            }
                                        }
                                        else
                                        {
                                            xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368183000) + elementPath + NamespaceNames.GetString(-1368138358) + nodeContext + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        }
                                        // The first fact lacking the entry adds one error and ends
                                        // the loop. If filterParts is present but its second part
                                        // is empty, the loop ends without an error.
                                        if (xnl1.Count == 0)
                                        {
                                            string message = NamespaceNames.GetString(-1368183443) + deElement + NamespaceNames.GetString(-1368202954) + DescribeContext(nodeContext, GetAttribute(node, NamespaceNames.GetString(-1368144256)));
                                            if (filterParts != null)
                                            {
                                                if (ValueConverter.ToStr(filterParts[1]) != string.Empty)
                                                {
                                                    AddError(dcElement, message, 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, ValueConverter.ToStr(filterParts[1]));
                                                }
                                                break;
                                            }
                                            AddError(dcElement, message, 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, string.Empty);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.RequiredGroup:
                            {
                                // deElement lists the group's members, separated by commas.
                                string[] groupElements = deElement.Split(',');
                                string ruleText = string.Empty;
                                string seenUnits = string.Empty;
                                string missingElements = string.Empty;
                                // The tested facts are re-selected from dcElement in '_' form and
                                // filtered by operatorValue. Each distinct unitRef is processed
                                // once. For it, every member must either have a fact with that
                                // unitRef or be covered by a presentation condition; otherwise it
                                // is listed in one MissingGroupElement error.
                                xnl = Document.SelectNodes(NamespaceNames.GetString(-1368183273) + dcElement.Replace(':', '_') + NamespaceNames.GetString(-1368184982) + operatorValue + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    bool allFound = true;
                                    XmlNodeList matchNodes = null;
                                    string unitValue = GetAttribute(xnl[i], NamespaceNames.GetString(-1368144256));
                                    string separator = NamespaceNames.GetString(-1368149281);
                                    // seenUnits accumulates processed units wrapped in separators
                                    // so that each unit is checked only once. Fixed substrings are
                                    // removed from both the stored text and the tested text first,
                                    // and the test ignores case.
                                    if (!seenUnits.ToLower().Contains(separator + unitValue.ToLower().Replace(NamespaceNames.GetString(-1368138672), string.Empty).Replace(NamespaceNames.GetString(-1368138649), string.Empty) + separator))
                                    {
                                        seenUnits = seenUnits + separator + unitValue.Replace(NamespaceNames.GetString(-1368142687), string.Empty).Replace(NamespaceNames.GetString(-1368142678), string.Empty) + separator;
                                        DataRow[] existingErrors = null;
                                        if (groupElements.GetLength(0) > 0)
                                        {
                                            // missingElements is reset for each unit, so every
                                            // error lists only the members missing for that unit.
                                            missingElements = string.Empty;
                                            for (int k = 0; k < groupElements.GetLength(0); k++)
                                            {
                                                ruleText = string.Empty;
                                                matchNodes = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + groupElements[k] + NamespaceNames.GetString(-1368138241) + unitValue + NamespaceNames.GetString(-1368181959), NamespaceManager);
                                                if (matchNodes.Count <= 0)
                                                {
                                                    // When no fact has the exact unit, a second search
                                                    // swaps one fixed substring of the unit for another,
                                                    // in whichever direction applies. Either spelling of
                                                    // the unit is therefore accepted.
                                                    string swappedUnit = unitValue.Contains(NamespaceNames.GetString(-1368142687))
                                                        ? unitValue.Replace(NamespaceNames.GetString(-1368142687), NamespaceNames.GetString(-1368142678))
                                                        : unitValue.Replace(NamespaceNames.GetString(-1368142678), NamespaceNames.GetString(-1368142687));
                                                    matchNodes = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + groupElements[k] + NamespaceNames.GetString(-1368138241) + swappedUnit + NamespaceNames.GetString(-1368181959), NamespaceManager);
                                                }
                                                ruleText = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145388));
                                                // The presentation rows linking this member to
                                                // dcElement supply attribute text. ContainsPath then
                                                // tests the group fact's name attribute, split at
                                                // '>', against that text.
                                                DataRow[] elementRows = Evaluator.GetPresentationTable().Select(NamespaceNames.GetString(-1368159474) + groupElements[k].Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368180721) + dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368180718));
                                                bool conditionMet = false;
                                                string attributes = string.Empty;
                                                for (int o = 0; o < elementRows.Length; o++)
                                                {
                                                    attributes += ValueConverter.ToStr(elementRows[o][NamespaceNames.GetString(-1368180697)]);
                                                }
                                                if (elementRows.Length > 0)
                                                {
                                                    conditionMet = Evaluator.ContainsPath(ruleText.Split('>'), attributes);
                                                }
                                                // A member counts as missing only if it has no fact
                                                // under either unit spelling and the presentation
                                                // condition also fails.
                                                if (matchNodes.Count <= 0 && !conditionMet)
                                                {
                                                    allFound = false;
                                                    missingElements = missingElements + ValueConverter.ToStr(groupElements[k]) + NamespaceNames.GetString(-1368139645);
                                                }
                                            }
                                            if (!allFound)
                                            {
                                                // The message lists the missing members after
                                                // trimming commas and spaces and removing three
                                                // fixed substrings.
                                                string message = NamespaceNames.GetString(-1368180681) + missingElements.Trim(',', ' ').Replace(NamespaceNames.GetString(-1368142714), string.Empty).Replace(NamespaceNames.GetString(-1368142697), string.Empty).Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368178725) + DescribeContext(GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446)), GetAttribute(xnl[i], NamespaceNames.GetString(-1368145568))) + NamespaceNames.GetString(-1368144625);
                                                // Before adding, ResultTable is searched for a row
                                                // with the same element, message, context id and
                                                // name attribute, so repeated group facts in one
                                                // context yield a single error.
                                                existingErrors = ResultTable.Select(NamespaceNames.GetString(-1368185915) + dcElement.Replace(':', '_') + NamespaceNames.GetString(-1368182826) + message + NamespaceNames.GetString(-1368185869) + GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446)) + NamespaceNames.GetString(-1368203134) + GetAttribute(xnl[i], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147519));
                                                if (existingErrors.Length <= 0)
                                                {
                                                    // The error carries the name attribute as ruleText,
                                                    // operatorValue, and the missing list converted to
                                                    // path form.
                                                    AddError(dcElement, message, 3, string.Empty, currentContext, ReportBase.ErrorCategory.MissingGroupElement, GetAttribute(xnl[i], NamespaceNames.GetString(-1368144256)), GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446)), GetAttribute(xnl[i], NamespaceNames.GetString(-1368145406)), ruleText, operatorValue, ValueConverter.ToStr(missingElements).Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.PANValidation:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                // Each fact whose upper-cased text differs from one fixed string
                                // is an InvalidPANValue error. Unlike PanFormat, no pattern is
                                // applied.
                                if (ValueConverter.ToStr(node.InnerText).ToUpper() != NamespaceNames.GetString(-1368186202))
                                {
                                    AddError(dcElement, NamespaceNames.GetString(-1368186180) + GetAttribute(node, NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 3, string.Empty, GetAttribute(node, NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.InvalidPANValue, GetAttribute(node, NamespaceNames.GetString(-1368144256)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), GetAttribute(node, NamespaceNames.GetString(-1368145367)));
                                }
                            }
                            break;

                        // Sums dcElement facts in two groups. Facts with a tupleId attribute count
                        // only when relativeElement, ignoring case, equals a fixed string; facts
                        // without one always count. If relativeElement matches and the totals
                        // differ, a PureInconsistency error is filed against deElement. Example:
                        // tuple facts 40 and 60 total 100, so a plain fact of 100 passes and one
                        // of 90 fails.
                        case RuleKind.PureSum:
                            {
                                double dblValue = 0, dblValue1 = 0;
                                string namespValue = String.Empty;
                                string unitNamespace = String.Empty;

                                // tempArr gathers distinct context ids using the same null-slot
                                // scheme as WildCard. The summing loop runs once per slot.
                                string[] tempArr = new string[xnl.Count];

                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    if (Array.IndexOf<string>(tempArr, GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446))) == -1)
                                    {
                                        tempArr[i] = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446));
                                    }
                                }

                                // An element with no facts leaves tempArr empty and ends the case.
                                if (tempArr == null || tempArr.Length <= 0) break;

                                for (int j = 0; j < tempArr.Length; j++)
                                {
                                    dblValue = 0; dblValue1 = 0;
                                    if (tempArr[j] != null || ValueConverter.ToStr(tempArr[j]) != String.Empty)
                                    {
                                        // The totals are taken over every dcElement fact in the
                                        // document, not only those in tempArr[j]'s context.
                                        XmlNodeList MyXnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement, NamespaceManager);
                                        for (int nodeCount = 0; nodeCount < MyXnl1.Count; nodeCount++)
                                        {
                                            unitNamespace = GetAttribute(MyXnl1[nodeCount], NamespaceNames.GetString(-1368145367));
                                            namespValue = GetAttribute(MyXnl1[nodeCount], NamespaceNames.GetString(-1368145406));
                                            // namespValue and unitNamespace keep the values of the
                                            // last fact scanned, and those are what the message
                                            // and error row use.
                                            if (relativeElement.ToLower() == NamespaceNames.GetString(-1368203091) && GetAttribute(MyXnl1[nodeCount], NamespaceNames.GetString(-1368145406)) != string.Empty)
                                            {
                                                dblValue1 = dblValue1 + ValueConverter.ToDouble(MyXnl1[nodeCount].InnerText);
                                            }
                                        }
                                        XmlNodeList MyXnl2 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement, NamespaceManager);
                                        for (int nodeCount = 0; nodeCount < MyXnl2.Count; nodeCount++)
                                        {
                                            if (GetAttribute(MyXnl2[nodeCount], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                            {
                                                dblValue = dblValue + ValueConverter.ToDouble(MyXnl2[nodeCount].InnerText);
                                            }
                                        }
                                        // The totals are compared as doubles for exact equality.
                                        // The error's context id comes from the first dcElement
                                        // fact.
                                        if (relativeElement.ToLower() == NamespaceNames.GetString(-1368203091) && ValueConverter.ToDouble(dblValue1) != ValueConverter.ToDouble(dblValue))
                                        {
                                            AddError(deElement, NamespaceNames.GetString(-1368203256) + dcElement + NamespaceNames.GetString(-1368203220) + dblValue1 + NamespaceNames.GetString(-1368203232) + namespValue.Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201266), 18, string.Empty, String.Empty, ReportBase.ErrorCategory.PureInconsistency, string.Empty, GetAttribute(MyXnl1[0], NamespaceNames.GetString(-1368145446)), string.Empty, string.Empty, unitNamespace, deElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)));
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.AtLeastOneTrue:
                            {
                                // contexts uses the same distinct-id scheme as PureSum, with one
                                // slot per fact.
                                string[] contexts = new string[xnl.Count];
                                bool anyTrue = false;
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    if (Array.IndexOf<string>(contexts, GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446))) == -1)
                                    {
                                        contexts[i] = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446));
                                    }
                                }
                                if (contexts == null || contexts.Length <= 0) break;

                                for (int j = 0; j < contexts.Length; j++)
                                {
                                    if (contexts[j] != null || ValueConverter.ToStr(contexts[j]) != string.Empty)
                                    {
                                        anyTrue = false;
                                        // Selects the element's facts in this context id only.
                                        XmlNodeList contextNodes = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement + NamespaceNames.GetString(-1368138054) + contexts[j] + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        for (int k = 0; k < contextNodes.Count; k++)
                                        {
                                            if (ValueConverter.ToBool(contextNodes[k].InnerText))
                                            {
                                                anyTrue = true;
                                            }
                                        }
                                        // A context is reported only if it holds facts and none of
                                        // them reads as true. The single error is built from the
                                        // first fact there and uses the WildCardNotAllowed
                                        // category.
                                        if (!anyTrue && contextNodes.Count > 0)
                                        {
                                            XmlNode first = contextNodes[0];
                                            AddError(dcElement, NamespaceNames.GetString(-1368147519) + deElement + NamespaceNames.GetString(-1368201227) + relativeElement.Replace(':', '_') + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(first, NamespaceNames.GetString(-1368145446)), GetAttribute(first, NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368201285), 3, string.Empty, currentContext, ReportBase.ErrorCategory.WildCardNotAllowed, GetAttribute(first, NamespaceNames.GetString(-1368144256)), GetAttribute(first, NamespaceNames.GetString(-1368145446)), relativeElement.Replace(':', '_'), string.Empty, operatorValue);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.Order:
                            {
                                List<string> arrList = new List<string>();

                                // Each fact's six attributes are copied into one row of chkOrder:
                                // 0 unitRef, 1 currentContext, 2 tupleId, 3 name, 4 tupleRef, 5
                                // context id.
                                string[,] chkOrder = new string[xnl.Count, 6];

                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    chkOrder[i, 0] = ValueConverter.ToStr(GetAttribute(xnl[i], NamespaceNames.GetString(-1368144256)));
                                    chkOrder[i, 1] = ValueConverter.ToStr(GetAttribute(xnl[i], NamespaceNames.GetString(-1368145393)));
                                    chkOrder[i, 2] = ValueConverter.ToStr(GetAttribute(xnl[i], NamespaceNames.GetString(-1368145406)));
                                    chkOrder[i, 3] = ValueConverter.ToStr(GetAttribute(xnl[i], NamespaceNames.GetString(-1368145388)));
                                    chkOrder[i, 4] = ValueConverter.ToStr(GetAttribute(xnl[i], NamespaceNames.GetString(-1368145367)));
                                    chkOrder[i, 5] = ValueConverter.ToStr(GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446)));
                                }
                                // With no facts, chkOrder has zero rows and the case ends.
                                if (chkOrder == null || chkOrder.GetLength(0) <= 0) break;
                                for (int j = 0; j < chkOrder.GetLength(0); j++)
                                {
                                    arrList.Clear();
                                    // Groups facts by context id and tupleRef, and passes the
                                    // texts of each group to CheckDuplicates when it holds at
                                    // least two. The same group is rebuilt once for each member
                                    // fact; CheckDuplicates' ResultTable lookup stops the repeat
                                    // from adding the same row again.
                                    XmlNodeList chkNode = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement + NamespaceNames.GetString(-1368138054) + chkOrder[j, 5] + NamespaceNames.GetString(-1368184982) + chkOrder[j, 4] + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    if (chkNode.Count > 0)
                                    {
                                        for (int nc = 0; nc < chkNode.Count; nc++)
                                        {
                                            arrList.Add(ValueConverter.ToStr(chkNode[nc].InnerText));
                                        }
                                    }
                                    if (arrList.Count > 1)
                                    {
                                        CheckDuplicates(dcElement, dcElement, arrList, chkOrder[j, 0], chkOrder[j, 2], chkOrder[j, 3], chkOrder[j, 4], chkOrder[j, 5]);
                                    }
                                }
                            }
                            break;

                        case RuleKind.MonetaryUnit:
                            {
                                // mainPath joins both elements in path form with a fixed
                                // separator, and every error row in this rule carries it.
                                string mainPath = deElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368139645) + dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                                string[] tempArr3 = new string[xnl.Count];
                                // Checks that positive dcElement values have a deElement partner
                                // in the same context, and then, in some cases, the reverse. The
                                // distinct context ids are collected first.
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    if (Array.IndexOf<string>(tempArr3, GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446))) == -1)
                                    {
                                        tempArr3[i] = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446));
                                    }
                                }
                                if (tempArr3 != null && tempArr3.Length > 0)
                                {
                                    for (int j = 0; j < tempArr3.Length; j++)
                                    {
                                        // operatorValue, when set, narrows the facts of each
                                        // context id.
                                        if (operatorValue != string.Empty)
                                        {
                                            xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368184982) + operatorValue + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        }
                                        else
                                        {
                                            xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        }

                                        for (int i1 = 0; i1 < xnl.Count; i1++)
                                        {
                                            // Only values above 0 need a partner. When the fact
                                            // has a tupleId attribute, the partner query also uses
                                            // its name attribute and operatorValue.
                                            if (ValueConverter.ToDecimal(xnl[i1].InnerText) > 0)
                                            {
                                                if (GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                {
                                                    xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368201295), NamespaceManager);
                                                }
                                                else
                                                {
                                                    xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368186517) + GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368201401) + operatorValue + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                                }
                                                if (xnl1.Count == 0)
                                                {
                                                    // Most error details come from the first fact in the
                                                    // context's list, while the name attribute comes
                                                    // from the fact being checked.
                                                    XmlNode first = xnl[0];
                                                    AddError(deElement, NamespaceNames.GetString(-1368186764) + dcElement + NamespaceNames.GetString(-1368180327) + ValueConverter.ToStr(GetAttribute(first, NamespaceNames.GetString(-1368145406))).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201392) + GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(first, NamespaceNames.GetString(-1368145446)), GetAttribute(first, NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MonetaryInconsistent, GetAttribute(first, NamespaceNames.GetString(-1368144256)), GetAttribute(first, NamespaceNames.GetString(-1368145446)), GetAttribute(first, NamespaceNames.GetString(-1368145406)), GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145388)), GetAttribute(first, NamespaceNames.GetString(-1368145367)), mainPath);
                                                }
                                            }
                                        }
                                    }
                                }
                                // At this point xnl holds the last list selected in the loop
                                // above, or the original facts if no context was collected. The
                                // reverse check from deElement to dcElement therefore runs when
                                // the element had no facts, or when the last context's filtered
                                // selection came back empty.
                                if (xnl.Count == 0)
                                {
                                    xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement, NamespaceManager);
                                    tempArr3 = new string[xnl.Count];
                                    for (int i = 0; i < xnl.Count; i++)
                                    {
                                        if (Array.IndexOf<string>(tempArr3, GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446))) == -1)
                                        {
                                            tempArr3[i] = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446));
                                        }
                                    }
                                    if (tempArr3 != null && tempArr3.Length > 0)
                                    {
                                        for (int j = 0; j < tempArr3.Length; j++)
                                        {
                                            if (operatorValue != string.Empty)
                                            {
                                                xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368184982) + operatorValue + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                            }
                                            else
                                            {
                                                xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                            }
                                            for (int i1 = 0; i1 < xnl.Count; i1++)
                                            {
                                                if (ValueConverter.ToDecimal(xnl[i1].InnerText) > 0)
                                                {
                                                    if (GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145406)) == string.Empty)
                                                    {
                                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368201295), NamespaceManager);
                                                    }
                                                    else
                                                    {
                                                        xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement + NamespaceNames.GetString(-1368138054) + ValueConverter.ToStr(tempArr3[j]) + NamespaceNames.GetString(-1368186517) + GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368201401) + operatorValue + NamespaceNames.GetString(-1368201295), NamespaceManager);
                                                    }
                                                    if (xnl1.Count == 0)
                                                    {
                                                        XmlNode first = xnl[0];
                                                        // In the reverse direction the error is filed
                                                        // against dcElement, and its unitRef comes from the
                                                        // fact being checked instead of the first fact.
                                                        AddError(dcElement, NamespaceNames.GetString(-1368186764) + deElement + NamespaceNames.GetString(-1368180327) + ValueConverter.ToStr(GetAttribute(first, NamespaceNames.GetString(-1368145406))).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368201392) + GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145388)) + NamespaceNames.GetString(-1368147673) + DescribeContext(GetAttribute(first, NamespaceNames.GetString(-1368145446)), GetAttribute(first, NamespaceNames.GetString(-1368144256))) + NamespaceNames.GetString(-1368144625), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MonetaryInconsistent, GetAttribute(xnl[i1], NamespaceNames.GetString(-1368144256)), GetAttribute(first, NamespaceNames.GetString(-1368145446)), GetAttribute(first, NamespaceNames.GetString(-1368145406)), GetAttribute(xnl[i1], NamespaceNames.GetString(-1368145388)), GetAttribute(first, NamespaceNames.GetString(-1368145367)), mainPath);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.RowCount:
                            {
                                string elementPath = dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                                // xnl counts the elementPath nodes in the current duration. This
                                // count is the actual number of rows.
                                xnl = Document.SelectNodes(NamespaceNames.GetString(-1368201347) + elementPath + NamespaceNames.GetString(-1368138358) + CurrentDuration.GetId() + NamespaceNames.GetString(-1368201456), NamespaceManager);
                                // The first deElement fact in the current instant holds the
                                // declared number of rows.
                                xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368138054) + CurrentInstant.GetId() + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                // Example: declared 5 with 3 rows present gives an error, while
                                // declared 3 with 5 rows passes, since only a shortfall is
                                // reported. With no declared fact there is no check.
                                if (xnl1.Count > 0 && ValueConverter.ToInt(xnl1[0].InnerText) > xnl.Count)
                                {
                                    AddError(dcElement, NamespaceNames.GetString(-1368201531) + deElement.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201512) + xnl1[0].InnerText + NamespaceNames.GetString(-1368201504) + xnl.Count + NamespaceNames.GetString(-1368201585) + elementPath + NamespaceNames.GetString(-1368144625), 18, string.Empty, currentContext, ReportBase.ErrorCategory.MissingElement, string.Empty, CurrentDuration.GetId(), elementPath, string.Empty, operatorValue);
                                }
                            }
                            break;

                        case RuleKind.PreviousPeriod:
                            {
                                // This rule needs the previous period; without PreviousDuration, it is skipped.
                                if (PreviousDuration == null)
                                {
                                    break;
                                }
                                // reltnshipValues, converted to path form, names the relationship
                                // through which both deElement and relativeElement nodes are
                                // selected.
                                string relationPath = reltnshipValues.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                                // Selects deElement nodes in that relationship for the current
                                // duration, narrowed by extraValue.
                                xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + deElement + NamespaceNames.GetString(-1368201553) + relationPath + NamespaceNames.GetString(-1368138358) + CurrentDuration.GetId() + NamespaceNames.GetString(-1368184982) + extraValue + NamespaceNames.GetString(-1368201541), NamespaceManager);
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    string rowName = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145388));
                                    // For each one, the relativeElement node with the same name
                                    // attribute in the same relationship is looked up.
                                    xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relativeElement + NamespaceNames.GetString(-1368201553) + relationPath + NamespaceNames.GetString(-1368138358) + CurrentDuration.GetId() + NamespaceNames.GetString(-1368184982) + extraValue + NamespaceNames.GetString(-1368186517) + rowName + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    if (xnl1.Count > 0)
                                    {
                                        // The partner's text is used to search for relativeElement
                                        // values under dcElement's path with operatorValue, in a
                                        // query built around CurrentDuration's id.
                                        XmlNodeList previousNodes = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + relativeElement + NamespaceNames.GetString(-1368181782) + dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)) + NamespaceNames.GetString(-1368184982) + operatorValue + NamespaceNames.GetString(-1368201633) + CurrentDuration.GetId() + NamespaceNames.GetString(-1368201630) + ValueConverter.ToStr(xnl1[0].InnerText) + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                        // Any node returned by that search produces a
                                        // PreviousPeriodRepeated error tied to PreviousDuration's
                                        // id. The error uses the first returned node's
                                        // currentContext and name attributes.
                                        if (previousNodes.Count > 0)
                                        {
                                            AddError(dcElement, NamespaceNames.GetString(-1368201531) + deElement.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201716) + xnl1[0].InnerText + NamespaceNames.GetString(-1368179005) + reltnshipValues.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201679), 18, string.Empty, GetAttribute(previousNodes[0], NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.PreviousPeriodRepeated, string.Empty, PreviousDuration.GetId(), dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825)), GetAttribute(previousNodes[0], NamespaceNames.GetString(-1368145388)), operatorValue);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.SpreadSheetChk:
                            // Re-selects every dcElement fact, ignoring the list built earlier.
                            xnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + dcElement, NamespaceManager);
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                // Each fact must equal 1 as a double. Values such as 0 or 2 are
                                // reported as SpreadSheet errors.
                                if (ValueConverter.ToDouble(node.InnerText) != ValueConverter.ToDouble(1d))
                                {
                                    AddError(dcElement, NamespaceNames.GetString(-1368201841) + dcElement.Replace(NamespaceNames.GetString(-1368142775), string.Empty) + NamespaceNames.GetString(-1368201825), 18, string.Empty, GetAttribute(node, NamespaceNames.GetString(-1368145393)), ReportBase.ErrorCategory.SpreadSheet, string.Empty, GetAttribute(node, NamespaceNames.GetString(-1368145446)), GetAttribute(node, NamespaceNames.GetString(-1368145406)), GetAttribute(node, NamespaceNames.GetString(-1368145388)), operatorValue);
                                }
                            }
                            break;

                        // Every RuleKind has a case above, so this is reached only if a member is
                        // mapped without a case.
                        default:
                            break;
                    }
                }
            }
        }
        /* Relationship Check Goes Here */
        xnl = Document.SelectNodes(NamespaceNames.GetString(-1368194991), NamespaceManager);
        // The relationship pass. For each node from the fixed query, its unitRef attribute locates
        // a definition node whose children list related elements. Each child is checked in two
        // ways. A condition element must exist unless a master row or a presentation path covers
        // it. Of the alternative elements not covered by transaction rows or paths, at least one
        // must have a fact.
        if (xnl.Count > 0)
        {
            string myId = string.Empty;
            string relDcElement = string.Empty;
            string operator1 = string.Empty;
            string relativefield = string.Empty;
            for (int i = 0; i < xnl.Count; i++)
            {
                xnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368194956) + GetAttribute(xnl[i], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368195026), NamespaceManager);
                // relDcElement, operator1 and relativefield are taken from the node's tupleId,
                // name and tupleRef attributes respectively.
                relDcElement = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145406));
                // A currentContext attribute equal to a fixed string is treated as no context and
                // stored as empty.
                currentContext = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145393)) == NamespaceNames.GetString(-1368145162) ? string.Empty : GetAttribute(xnl[i], NamespaceNames.GetString(-1368145393));
                operator1 = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145388));
                string contextId = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145446));
                relativefield = GetAttribute(xnl[i], NamespaceNames.GetString(-1368145367));
                // rowKey is the integer key for Rows.Find on the presentation table, which needs a
                // primary key for that lookup.
                int rowKey = ValueConverter.ToInt(GetAttribute(xnl[i], NamespaceNames.GetString(-1368195018)));
                string contextText = DescribeContext(contextId, GetAttribute(xnl[i], NamespaceNames.GetString(-1368144256)));
                if (xnl1.Count > 0)
                {
                    // Only the children of the first matching definition node are read.
                    for (int cCount = 0; cCount < xnl1[0].ChildNodes.Count; cCount++)
                    {
                        XmlNode subxnl = xnl1[0].ChildNodes[cCount];
                        // relElement is the child's text in path form, and reltnshipType is one of
                        // its attributes converted the same way.
                        string relElement = subxnl.InnerText.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                        string reltnshipType = GetAttribute(subxnl, NamespaceNames.GetString(-1368193087)).Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                        bool chkReltnshipValues = false, chkOperator = false;
                        // A dimension row for the pair relDcElement and relElement is required;
                        // without one, this child is skipped.
                        DataRow dimensionRow = Evaluator.SelectFirst(Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193071) + relDcElement + NamespaceNames.GetString(-1368193055) + relElement + NamespaceNames.GetString(-1368147519));
                        if (dimensionRow != null)
                        {
                            string conditionStr = ValueConverter.ToStr(dimensionRow[NamespaceNames.GetString(-1368193040)]);
                            // Splits the condition text at its last separator: for P sep Q sep R,
                            // conditionPrefix is P sep Q and conditionStr is R. The column must
                            // contain the separator, because otherwise LastIndexOf returns -1 and
                            // Substring throws ArgumentOutOfRangeException.
                            string conditionPrefix = conditionStr.Substring(0, conditionStr.LastIndexOf(NamespaceNames.GetString(-1368145266)));
                            conditionStr = conditionStr.Substring(conditionStr.LastIndexOf(NamespaceNames.GetString(-1368145266)) + 1);
                            // conditionStr needs its own dimension row, since the flags read below
                            // come from columns of that row.
                            DataRow conditionRow = Evaluator.SelectFirst(Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193151) + conditionStr + NamespaceNames.GetString(-1368147519));

                            // The master table is consulted only when the condition row's column
                            // contains a fixed marker. A master row for this condition,
                            // relationship type and relDcElement then turns the check off.
                            if ((ValueConverter.ToStr(conditionRow[NamespaceNames.GetString(-1368193130)])).ToLower().Contains(NamespaceNames.GetString(-1368193115)))
                            {
                                chkReltnshipValues = dt_Master.Select(NamespaceNames.GetString(-1368193096) + conditionStr + NamespaceNames.GetString(-1368193209) + reltnshipType + NamespaceNames.GetString(-1368193198) + relDcElement + NamespaceNames.GetString(-1368147519)).Length <= 0;
                            }
                            else
                            {
                                chkReltnshipValues = false;
                            }

                            // A transaction row for relElement, relationship type and relDcElement
                            // turns the alternatives check off.
                            chkOperator = dt_Transaction.Select(NamespaceNames.GetString(-1368193156) + relElement + NamespaceNames.GetString(-1368193209) + reltnshipType + NamespaceNames.GetString(-1368193269) + relDcElement + NamespaceNames.GetString(-1368147519)).Length <= 0;

                            DataRow relval = Evaluator.GetPresentationTable().Rows.Find(rowKey);
                            #region reltnshipValues
                            if (chkReltnshipValues == true)
                            {
                                bool chkMonUnit = false;
                                // Without a presentation row for rowKey the path test is skipped
                                // and counts as not found.
                                if (relval != null)
                                {
                                    // operator1, with relElement swapped for conditionStr and
                                    // split at '>', is tested as a path against the presentation
                                    // row's attribute text. A match means the condition is already
                                    // covered.
                                    chkMonUnit = Evaluator.ContainsPath(operator1.Replace(relElement, conditionStr).Split('>'), ValueConverter.ToStr(relval[NamespaceNames.GetString(-1368180697)]));
                                }
                                // The condition row's flag column must also read true for the
                                // check to continue.
                                if (ValueConverter.ToBool(conditionRow[NamespaceNames.GetString(-1368193259)]) && chkMonUnit == false)
                                {
                                    // myId is the node's unitRef with relElement swapped for
                                    // conditionStr. It locates the definition node that the
                                    // condition would use.
                                    myId = GetAttribute(xnl[i], NamespaceNames.GetString(-1368144256)).Replace(relElement, conditionStr);
                                    XmlNodeList chkXnl = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + xnl[i].Name + NamespaceNames.GetString(-1368193240) + conditionStr + NamespaceNames.GetString(-1368183183) + contextId + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    XmlNodeList chkXnl1 = Document.SelectNodes(NamespaceNames.GetString(-1368194956) + myId + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                    // An error follows only when no fact with the same node name
                                    // exists for conditionStr in this context, and ResultTable has
                                    // no row yet for relElement, this context id and relDcElement.
                                    if (chkXnl.Count <= 0)
                                    {
                                        DataRow chkDr = Evaluator.SelectFirst(ResultTable, NamespaceNames.GetString(-1368185915) + relElement + NamespaceNames.GetString(-1368185869) + contextId + NamespaceNames.GetString(-1368193334) + relDcElement + NamespaceNames.GetString(-1368147519));
                                        if (chkDr == null)
                                        {
                                            // The tenth argument starts with operator1 only when
                                            // no definition node exists for myId, followed by a
                                            // separator and the swapped name.
                                            AddError(xnl[i].Name, NamespaceNames.GetString(-1368193326) + conditionStr.Replace(NamespaceNames.GetString(-1368145825), NamespaceNames.GetString(-1368159868)) + NamespaceNames.GetString(-1368147673) + contextText + NamespaceNames.GetString(-1368144625), 100, string.Empty, currentContext, ReportBase.ErrorCategory.InvalidUnitRef, string.Empty, contextId, relDcElement, (chkXnl1.Count > 0 ? string.Empty : operator1) + NamespaceNames.GetString(-1368139645) + operator1.Replace(relElement, conditionStr), relativefield);
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region Operator
                            if (chkOperator == true)
                            {
                                // The alternatives are the dimension rows for relDcElement whose
                                // key is conditionPrefix followed by relElement.
                                DataRow[] relatedRows = Evaluator.GetDimensionTable().Select(NamespaceNames.GetString(-1368193383) + relDcElement + NamespaceNames.GetString(-1368193367) + conditionPrefix + NamespaceNames.GetString(-1368145266) + relElement + NamespaceNames.GetString(-1368147519));
                                if (relatedRows != null && relatedRows.Length > 0)
                                {
                                    bool allPresent = true;
                                    bool anyFound = false;
                                    string missingList = string.Empty;
                                    // expectedList starts with the original name and gains the
                                    // swapped name of each missing alternative.
                                    string expectedList = NamespaceNames.GetString(-1368185385) + operator1 + NamespaceNames.GetString(-1368139645);
                                    for (int rowIndex = 0; rowIndex < relatedRows.Length; rowIndex++)
                                    {
                                        string altElement = ValueConverter.ToStr(relatedRows[rowIndex][NamespaceNames.GetString(-1368145568)]);
                                        DataRow altRow = Evaluator.SelectFirst(Evaluator.GetDimensionTable(), NamespaceNames.GetString(-1368193151) + altElement + NamespaceNames.GetString(-1368147519));
                                        bool altMatched = false;
                                        if (relval != null)
                                        {
                                            altMatched = Evaluator.ContainsPath(operator1.Replace(relElement, altElement).Split('>'), ValueConverter.ToStr(relval[NamespaceNames.GetString(-1368180697)]));
                                        }
                                        // An alternative is considered only when its path is not
                                        // found, its row's flag reads true, and no transaction row
                                        // covers it.
                                        if (!altMatched && ValueConverter.ToBool(altRow[NamespaceNames.GetString(-1368193259)]))
                                        {
                                            if (dt_Transaction.Select(NamespaceNames.GetString(-1368193383) + relDcElement + NamespaceNames.GetString(-1368193358) + altElement + NamespaceNames.GetString(-1368147519)).Length <= 0)
                                            {
                                                allPresent = false;
                                                XmlNodeList altNodes = Document.SelectNodes(NamespaceNames.GetString(-1368140155) + xnl[i].Name + NamespaceNames.GetString(-1368193240) + altElement + NamespaceNames.GetString(-1368183183) + contextId + NamespaceNames.GetString(-1368138132), NamespaceManager);
                                                // A fact for any considered alternative sets
                                                // anyFound, which suppresses the error for the whole
                                                // child. Alternatives without a fact are added to
                                                // missingList and expectedList.
                                                if (altNodes.Count == 0)
                                                {
                                                    missingList = missingList + altElement + NamespaceNames.GetString(-1368184582);
                                                    expectedList = expectedList + operator1.Replace(relElement, altElement) + NamespaceNames.GetString(-1368184582);
                                                }
                                                else
                                                {
                                                    anyFound = true;
                                                }
                                            }
                                        }
                                    }
                                    // Example: alternatives A and B are both considered and
                                    // neither has a fact, so allPresent and anyFound are both
                                    // false and the error lists A and B. If B has a fact, anyFound
                                    // is true and nothing is reported.
                                    if (!allPresent && !anyFound)
                                    {
                                        DataRow existing = Evaluator.SelectFirst(ResultTable, NamespaceNames.GetString(-1368185915) + relElement + NamespaceNames.GetString(-1368193444) + contextId + NamespaceNames.GetString(-1368193334) + relDcElement + NamespaceNames.GetString(-1368147519));
                                        if (existing == null)
                                        {
                                            // DescribeMember renders operator1. Two fixed
                                            // substrings are removed from relElement and from the
                                            // missing list before they enter the message.
                                            string message = NamespaceNames.GetString(-1368193438) + DescribeMember(operator1) + NamespaceNames.GetString(-1368193493) + relElement.Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty) + NamespaceNames.GetString(-1368193570) + missingList.Trim(',', ' ').Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty) + NamespaceNames.GetString(-1368193559) + contextText + NamespaceNames.GetString(-1368144625);
                                            AddError(xnl[i].Name, message, 101, string.Empty, currentContext, ReportBase.ErrorCategory.Invalid, string.Empty, contextId, relDcElement, expectedList, relativefield);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
        }

        // Sorting the default view by a fixed column and writing 1, 2, 3 and so on into another
        // column numbers the errors in sorted order. The numbers are written through the view into
        // ResultTable's own rows.
        DataView dtDefaultView = ResultTable.DefaultView;
        dtDefaultView.Sort = NamespaceNames.GetString(-1368145322);
        for (int defaultCount = 0; defaultCount < dtDefaultView.Count; defaultCount++)
        {
            dtDefaultView[defaultCount][NamespaceNames.GetString(-1368145274)] = defaultCount + 1;
        }
        // ToTable copies the rows in view order, so the caller receives a separate, sorted table.
        DataTable dt_errorInfo = dtDefaultView.ToTable();

        return dt_errorInfo;
    }

    /// <summary>
    /// Compares two dates written as a two-digit day, separator, two-digit month, separator,
    /// four-digit year, by position: characters 6 to 9 first, then 3 to 4, then 0 to 1. Year
    /// therefore outranks month, and month outranks day. The result is negative, zero or positive,
    /// as with String.Compare.
    /// </summary>
    private int CompareDates(string first, string second)
    {
        // The culture-aware String.Compare gives the same order as comparing the numbers, provided
        // each field is zero-padded to its full width.
        int result = String.Compare(first, 6, second, 6, 4);
        if (result == 0)
            result = String.Compare(first, 3, second, 3, 2);
        if (result == 0)
            result = String.Compare(first, 0, second, 0, 2);
        return result;
    }

    /// <summary>
    /// Splits a comma-separated list after trimming leading and trailing commas, and keeps the
    /// entry that CompareDates ranks highest, starting from a fixed seed. That entry is parsed with
    /// ParseExact using a fixed format and, because the provider is null, the current culture.
    /// </summary>
    public DateTime ParseLatestDate(object value)
    {
        string text = ValueConverter.ToStr(value);
        var dates = text.Trim(',').Split(',');
        var earliest = NamespaceNames.GetString(-1368193641);
        var latest = NamespaceNames.GetString(-1368193626);
        foreach (var date in dates)
        {
            if (CompareDates(date, earliest) < 0) earliest = date;
            // If no entry ranks above the seed, the seed itself is what gets parsed.
            if (CompareDates(date, latest) > 0) latest = date;
        }
        // ParseExact throws FormatException when the chosen text does not match the format.
        DateTime result = DateTime.ParseExact(latest, NamespaceNames.GetString(-1368142843), null);
        return result;
    }

    /// <summary>
    /// Tests each node's text against a fixed regular expression and adds a ValidPANNumber error
    /// for each mismatch. useParent decides whether the reported node name is the parent's or the
    /// node's own, with ':' replaced by '_'.
    /// </summary>
    private void ValidatePan(string element, XmlNodeList nodes, bool useParent)
    {
        string nodeName = string.Empty;
        string pattern = NamespaceNames.GetString(-1368199671);
        for (int index = 0; index < nodes.Count; index++)
        {
            // currentContext is overwritten for every node, including nodes that pass the check.
            currentContext = GetAttribute(nodes[index], NamespaceNames.GetString(-1368145393));
            if (useParent == true)
            {
                nodeName = nodes[index].ParentNode.Name.Replace(':', '_');
            }
            else
            {
                nodeName = nodes[index].Name.Replace(':', '_');
            }
            // Regex.IsMatch succeeds when the pattern matches any part of the text, unless the
            // pattern itself is anchored.
            if (!Regex.IsMatch(ValueConverter.ToStr(nodes[index].InnerText), pattern))
            {
                // A node without a tupleId attribute gets its unitRef in the message. One with a
                // tupleId gets the tupleId instead and passes the extra attributes to AddError.
                if (GetAttribute(nodes[index], NamespaceNames.GetString(-1368145406)) == string.Empty)
                {
                    AddError(element, NamespaceNames.GetString(-1368193711) + nodes[index].InnerText + NamespaceNames.GetString(-1368193691) + GetAttribute(nodes[index], NamespaceNames.GetString(-1368144256)) + NamespaceNames.GetString(-1368144625), 13, nodeName, currentContext, ReportBase.ErrorCategory.ValidPANNumber, GetAttribute(nodes[index], NamespaceNames.GetString(-1368144256)));
                }
                else
                {
                    AddError(element, NamespaceNames.GetString(-1368193711) + nodes[index].InnerText + NamespaceNames.GetString(-1368193772) + GetAttribute(nodes[index], NamespaceNames.GetString(-1368145406)) + NamespaceNames.GetString(-1368144625), 13, nodeName, currentContext, ReportBase.ErrorCategory.ValidPANNumber, GetAttribute(nodes[index], NamespaceNames.GetString(-1368144256)), GetAttribute(nodes[index], NamespaceNames.GetString(-1368145406)), GetAttribute(nodes[index], NamespaceNames.GetString(-1368145388)), GetAttribute(nodes[index], NamespaceNames.GetString(-1368145367)));
                }
            }
        }
    }

    /// <summary>
    /// Reports each node whose numeric value lies outside 0 to 100. Both ends are allowed, so 100
    /// passes while 100.5 or -1 fail. Like ValidatePan, it overwrites currentContext for every
    /// node.
    /// </summary>
    private void ValidatePercent(string element, XmlNodeList nodes, bool useParent)
    {
        string nodeName = string.Empty;
        string unitRef = string.Empty;
        for (int index = 0; index < nodes.Count; index++)
        {
            currentContext = GetAttribute(nodes[index], NamespaceNames.GetString(-1368145393));
            unitRef = GetAttribute(nodes[index], NamespaceNames.GetString(-1368144256));
            if (ValueConverter.ToDouble(nodes[index].InnerText) > 100 || ValueConverter.ToDouble(nodes[index].InnerText) < 0)
            {
                AddError(element, NamespaceNames.GetString(-1368193848) + unitRef, 5, nodeName, currentContext, ReportBase.ErrorCategory.Percent, unitRef);
            }
        }
    }

    /// <summary>
    /// Compares every value with every other one using ordinal, case-sensitive string equality. For
    /// each value that has a twin, it builds a DuplicateElement message and first searches
    /// ResultTable for the same element key and message. Example: in x, y, x, the value x is found
    /// at index 0 and again at index 2; the second message is identical, so it is skipped.
    /// </summary>
    private void CheckDuplicates(string element, string dcElement, List<string> values, string unitRef, string tupleId, string name, string tupleRef, string contextRef)
    {
        bool found = false;
        string duplicate = string.Empty;

        if (values.Count > 1)
        {
            for (int first = 0; first < values.Count; first++)
            {
                found = false;
                // The inner loop stops at the first twin, so duplicate always holds values[first]
                // when found is true.
                for (int j = 0; j < values.Count; j++)
                {
                    if (first != j)
                    {
                        if (values[first] == values[j])
                        {
                            found = true;
                            duplicate = values[first];
                            break;
                        }
                    }
                }
                if (found)
                {
                    string message;
                    // elementKey is dcElement in the path form that the ResultTable filter
                    // compares against.
                    string elementKey = dcElement.Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368145825));
                    if (tupleId == string.Empty)
                    {
                        message = NamespaceNames.GetString(-1368193909) + duplicate + NamespaceNames.GetString(-1368193898) + DescribeContext(contextRef, unitRef) + NamespaceNames.GetString(-1368144625);
                        // Single quotes are doubled because the message becomes a string literal
                        // inside the DataTable filter expression. An unescaped quote would end the
                        // literal and make Select throw.
                        if (ResultTable.Select(NamespaceNames.GetString(-1368186811) + elementKey + NamespaceNames.GetString(-1368193859) + message.Replace("'", "''") + NamespaceNames.GetString(-1368147519)).Length <= 0)
                        {
                            ResultTable = AddError(dcElement, message, 10, dcElement.Replace(':', '_'), string.Empty, ReportBase.ErrorCategory.DuplicateElement, unitRef, contextRef);
                        }
                    }
                    else
                    {
                        // With a tupleId, three fixed substrings are removed from it before it
                        // enters the message, and the tupleId and tupleRef are passed to AddError.
                        message = NamespaceNames.GetString(-1368193909) + duplicate + NamespaceNames.GetString(-1368193982) + tupleId.Replace(NamespaceNames.GetString(-1368142973), string.Empty).Replace(NamespaceNames.GetString(-1368142956), string.Empty).Replace(NamespaceNames.GetString(-1368142664), string.Empty) + NamespaceNames.GetString(-1368147673) + DescribeContext(contextRef, unitRef) + NamespaceNames.GetString(-1368144625);
                        if (ResultTable.Select(NamespaceNames.GetString(-1368186811) + elementKey + NamespaceNames.GetString(-1368193859) + message.Replace("'", "''") + NamespaceNames.GetString(-1368147519)).Length <= 0)
                        {
                            ResultTable = AddError(dcElement, message, 10, dcElement.Replace(':', '_'), string.Empty, ReportBase.ErrorCategory.DuplicateElement, unitRef, contextRef, tupleId, string.Empty, tupleRef);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills in the instant contexts that can be missing, then reports whether the current duration
    /// is absent. It returns true only in that last case, after adding a NoContextFound error, and
    /// the caller must then stop, as BuildReportTable does.
    /// </summary>
    private bool EnsureContexts()
    {
        string text = String.Empty;
        PeriodInfo contxt = new PeriodInfo();
        // A missing current instant is built at PeriodEnd and named from the year before
        // PeriodEnd's year and that year itself. For a period ending in year Y, the name holds Y-1
        // and Y around fixed text.
        if (CurrentInstant == null)
        {
            text = String.Empty;
            contxt.SetType(Enums.CalcMode.Instant);
            contxt.SetInstant(ValueConverter.ToDateText(PeriodEnd));
            string prevFYear = ValueConverter.ToStr(PeriodEnd.Year - 1);
            contxt.SetName(NamespaceNames.GetString(-1368193921) + prevFYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(PeriodEnd.Year));
            text = NamespaceNames.GetString(-1368193921) + prevFYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(PeriodEnd.Year);
            // The instant is stored in Periods under the same text as its name, then installed as
            // CurrentInstant.
            Periods[text] = contxt;
            CurrentInstant = contxt;
        }

        // The previous instant is built the same way from PreviousPeriodEnd, but only when a
        // previous duration exists.
        if (PreviousDuration != null && PreviousInstant == null)
        {
            text = String.Empty;
            contxt = new PeriodInfo();
            contxt.SetType(Enums.CalcMode.Instant);
            contxt.SetInstant(ValueConverter.ToDateText(PreviousPeriodEnd));
            string prevFYear = ValueConverter.ToStr(PreviousPeriodEnd.Year - 1);
            contxt.SetName(NamespaceNames.GetString(-1368193921) + prevFYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(PreviousPeriodEnd.Year));
            text = NamespaceNames.GetString(-1368193921) + prevFYear + NamespaceNames.GetString(-1368193934) + ValueConverter.ToStr(PreviousPeriodEnd.Year);
            Periods[text] = contxt;
            PreviousInstant = contxt;
        }

        // A duration context cannot be built here. The error message gives PeriodStart and
        // PeriodEnd in a fixed format.
        if (CurrentDuration == null)
        {
            /* Duration context Missing*/
            string elementName = NamespaceNames.GetString(-1368194042);
            AddError(elementName, NamespaceNames.GetString(-1368194002) + PeriodStart.ToString(NamespaceNames.GetString(-1368142843)) + NamespaceNames.GetString(-1368142828) + PeriodEnd.ToString(NamespaceNames.GetString(-1368142843)) + NamespaceNames.GetString(-1368144625), 0, string.Empty, string.Empty, ReportBase.ErrorCategory.NoContextFound, string.Empty);
            return true;
        }
        // false means a current duration exists, so rule evaluation may proceed.
        return false;
    }
}
