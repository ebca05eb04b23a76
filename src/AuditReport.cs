using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml;

internal sealed class AuditReport : ReportBase
{
    #region Definition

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

    private static Dictionary<string, RuleKind> ruleKinds;

    private string elementName = String.Empty;
    private string currentContext = String.Empty;
    /// <summary>
    /// The table loader is created with the report and supplies the master, transaction and rule
    /// tables.
    /// </summary>
    private TableLoader tableLoader = OptionFactory.gd(true);

    #endregion

    #region Constructor

    public AuditReport(string fileName, string entityName, DateTime startDate, DateTime endDate, Enums.AuditKind auditKind)
        : base(fileName, entityName, startDate, endDate, auditKind)
    {
        // The data set and the namespace manager must exist before BuildAuditTable runs any XPath,
        // because every query passes dpy.
        dpk = new ReportDataSet();
        dpy = new XmlNamespaceManager(dpx.NameTable);
        dpy.AddNamespace(NamespaceNames.cgx(-1368145527), NamespaceNames.cgx(-1368145507));
        if (auditKind == Enums.AuditKind.CostAudit)
        {
            dpy.AddNamespace(NamespaceNames.cgx(-1368219730), NamespaceNames.cgx(-1368219744));
        }
        else
        {
            dpy.AddNamespace(NamespaceNames.cgx(-1368219730), NamespaceNames.cgx(-1368219744));
        }
    }
    #endregion

    /// <summary>
    /// Builds the name-to-rule map on first use and reuses it on later calls. Adding a rule needs
    /// both an enum member and an entry here. Otherwise TryGetValue fails and the rule is silently
    /// skipped.
    /// </summary>
    private static Dictionary<string, RuleKind> GetRuleKinds()
    {
        if (ruleKinds == null)
        {
            // The capacity matches the 24 entries added below.
            Dictionary<string, RuleKind> kinds = new Dictionary<string, RuleKind>(24);
            kinds.Add(NamespaceNames.cgx(-1368140288), RuleKind.NotNillable);
            kinds.Add(NamespaceNames.cgx(-1368140301), RuleKind.ExNihilo);
            kinds.Add(NamespaceNames.cgx(-1368140392), RuleKind.DuplicateInstance);
            kinds.Add(NamespaceNames.cgx(-1368140354), RuleKind.WildCard);
            kinds.Add(NamespaceNames.cgx(-1368140444), RuleKind.UnitRef);
            kinds.Add(NamespaceNames.cgx(-1368140772), RuleKind.Date);
            kinds.Add(NamespaceNames.cgx(-1368140430), RuleKind.FutureDate);
            kinds.Add(NamespaceNames.cgx(-1368138799), RuleKind.RequiredWhenTrue);
            kinds.Add(NamespaceNames.cgx(-1368220095), RuleKind.RequiredForValue);
            kinds.Add(NamespaceNames.cgx(-1368140528), RuleKind.PanFormat);
            kinds.Add(NamespaceNames.cgx(-1368138839), RuleKind.RequiredWhenYes);
            kinds.Add(NamespaceNames.cgx(-1368140637), RuleKind.NotGreaterThan);
            kinds.Add(NamespaceNames.cgx(-1368138872), RuleKind.DistinctValue);
            kinds.Add(NamespaceNames.cgx(-1368138952), RuleKind.MandatoryElement);
            kinds.Add(NamespaceNames.cgx(-1368139069), RuleKind.RequiredDimension);
            kinds.Add(NamespaceNames.cgx(-1368139092), RuleKind.RequiredGroup);
            kinds.Add(NamespaceNames.cgx(-1368140583), RuleKind.PANValidation);
            kinds.Add(NamespaceNames.cgx(-1368139019), RuleKind.PureSum);
            kinds.Add(NamespaceNames.cgx(-1368220061), RuleKind.AtLeastOneTrue);
            kinds.Add(NamespaceNames.cgx(-1368138802), RuleKind.Order);
            kinds.Add(NamespaceNames.cgx(-1368139131), RuleKind.MonetaryUnit);
            kinds.Add(NamespaceNames.cgx(-1368220154), RuleKind.RowCount);
            kinds.Add(NamespaceNames.cgx(-1368220107), RuleKind.PreviousPeriod);
            kinds.Add(NamespaceNames.cgx(-1368220171), RuleKind.SpreadSheetChk);
            ruleKinds = kinds;
        }
        return ruleKinds;
    }

    public override DataTable BuildAuditTable()
    {
        // A true result means the duration context is missing. The error table then holds only the
        // NoContextFound row, so no rule runs and the rows are not renumbered.
        if (EnsureContexts() == true)
        {
            return dpl;
        }

        base.BuildAuditTable();

        new ReportDataSet();
        DataTable dtDefinition = dpk.auf();
        dpk.aum();
        String queryExpression = NamespaceNames.cgx(-1368139985);
        DataTable dt_Master = tableLoader.__ncf91edfed8c4117dcdd2a4de(queryExpression);
        queryExpression = NamespaceNames.cgx(-1368140091);
        DataTable dt_Transaction = tableLoader.__ncf91edfed8c4117dcdd2a4de(queryExpression);

        DataTable dtElementR2 = dpk.aui();
        dpk.aul();
        DataTable dtValidation = null;

        DataRow dr = null;
        XmlNodeList xnl = null;
        XmlNodeList xnl1 = null;
        string masterRandomstringIn = String.Empty;

        string deElement = String.Empty;
        string relativeElement = String.Empty;
        string reltnshipValues = String.Empty;
        string operatorValue = String.Empty;
        string validationType = String.Empty;
        string dcElement = String.Empty;
        int depRowCount = 0;
        string strQuery = String.Empty;
        string extraValue = String.Empty;

        if (dpk.ati == Enums.AuditKind.CostAudit)
        {
            strQuery = NamespaceNames.cgx(-1368219904);
            dtValidation = tableLoader.__ncf91edfed8c4117dcdd2a4de(strQuery);
        }
        else
        {
            strQuery = NamespaceNames.cgx(-1368219941);
            dtValidation = tableLoader.__ncf91edfed8c4117dcdd2a4de(strQuery);
        }
        for (int drCount = 0; drCount < dtValidation.Rows.Count; drCount++)
        {
            deElement = String.Empty; relativeElement = String.Empty; reltnshipValues = String.Empty; operatorValue = String.Empty;
            validationType = String.Empty; dcElement = String.Empty; extraValue = String.Empty;
            validationType = ValueConverter.cki(dtValidation.Rows[drCount][NamespaceNames.cgx(-1368140036)]);
            dcElement = ValueConverter.cki(dtValidation.Rows[drCount][NamespaceNames.cgx(-1368159485)]);
            deElement = ValueConverter.cki(dtValidation.Rows[drCount][NamespaceNames.cgx(-1368139461)]);
            relativeElement = ValueConverter.cki(dtValidation.Rows[drCount][NamespaceNames.cgx(-1368139579)]);
            reltnshipValues = ValueConverter.cki(dtValidation.Rows[drCount][NamespaceNames.cgx(-1368186441)]);
            operatorValue = ValueConverter.cki(dtValidation.Rows[drCount][NamespaceNames.cgx(-1368184972)]);
            extraValue = ValueConverter.cki(dtValidation.Rows[drCount][NamespaceNames.cgx(-1368220010)]);
            // Definition rows are keyed with '_' in place of ':', but the XPath below needs the
            // prefixed ':' form, so the name is converted both ways.
            dr = dtDefinition.Rows.Find(dcElement.Replace(':', '_'));
            if (dr != null)
            {
                // Chooses which expected context the ExNihilo rule compares against: 1 selects
                // dpv, any other value selects dpt.
                depRowCount = ValueConverter.cki(dr[NamespaceNames.cgx(-1368142075)]).ToLower() == NamespaceNames.cgx(-1368144221) ? 1 : 2;

                xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement.Replace('_', ':'), dpy);

                DataRow[] definitionRows = null;
                definitionRows = dtElementR2.Select(NamespaceNames.cgx(-1368140142) + dcElement.Replace(':', '_') + NamespaceNames.cgx(-1368147519));
                if (definitionRows != null)
                {
                    // With several definition rows, the last alternate that holds the marker for
                    // the current audit kind wins, because the loop does not stop at the first
                    // match. If none matches, masterRandomstringIn keeps the value it already had.
                    if (definitionRows.Length > 1)
                    {
                        for (int rowIndex = 0; rowIndex < definitionRows.Length; rowIndex++)
                        {
                            string alternate = ValueConverter.cki(definitionRows[rowIndex][NamespaceNames.cgx(-1368140123)]);
                            if (dpk.ati == Enums.AuditKind.CostAudit)
                            {
                                if (alternate.Contains(NamespaceNames.cgx(-1368219995)))
                                {
                                    masterRandomstringIn = alternate;
                                }
                            }
                            else if (dpk.ati == Enums.AuditKind.CostCompliance && alternate.Contains(NamespaceNames.cgx(-1368219981)))
                            {
                                masterRandomstringIn = alternate;
                            }
                        }
                    }
                    else
                    {
                        masterRandomstringIn = ValueConverter.cki(dtElementR2.Select(NamespaceNames.cgx(-1368140142) + dcElement.Replace(':', '_') + NamespaceNames.cgx(-1368147519))[0][NamespaceNames.cgx(-1368140123)]);
                    }
                }

                RuleKind ruleKind;
                // Cost audit rules whose alternate appears in ExcludedCodes.czw are skipped. Cost
                // compliance rules are never excluded here. A validation type with no entry in the
                // map is ignored.
                if ((dpk.ati != Enums.AuditKind.CostAudit || Array.IndexOf<string>(ExcludedCodes.czw, masterRandomstringIn) < 0) &&
                    validationType != null && GetRuleKinds().TryGetValue(validationType, out ruleKind))
                {
                    switch (ruleKind)
                    {
                        case RuleKind.NotNillable:
                            dqh(dcElement, xnl, depRowCount, false);
                            break;

                        case RuleKind.ExNihilo:
                            {
                                string myId = string.Empty;
                                // No fact for this element at all is reported once against the
                                // expected context, and the per-node check is skipped.
                                if (xnl.Count == 0)
                                {
                                    dqk(dcElement, NamespaceNames.cgx(-1368220443) + dpv.fl() + NamespaceNames.cgx(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ExNihilo, dpv.fl(), string.Empty, string.Empty, string.Empty);
                                    break;
                                }
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    XmlNode node = xnl[i];
                                    myId = dql(node, NamespaceNames.cgx(-1368145446));
                                    // Only ids accepted by dqm are compared. A fact in any other
                                    // context passes this rule.
                                    if (dqm(myId))
                                    {
                                        if (depRowCount == 1)
                                        {
                                            if (dpv.fx() != myId)
                                            {
                                                dqk(dcElement, NamespaceNames.cgx(-1368220523) + dpv.fl() + NamespaceNames.cgx(-1368144625), 3, string.Empty, dql(node, NamespaceNames.cgx(-1368145393)), ReportBase.ErrorCategory.ExNihilo, dpv.fl(), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                            }
                                        }
                                        else if (dpt.fx() != myId)
                                        {
                                            dqk(dcElement, NamespaceNames.cgx(-1368220523) + dpt.fl() + NamespaceNames.cgx(-1368144625), 3, string.Empty, dql(node, NamespaceNames.cgx(-1368145393)), ReportBase.ErrorCategory.ExNihilo, dpt.fl(), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.DuplicateInstance:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                // A tuple member is looked up within its own tuple reference. A
                                // plain fact is looked up by context alone.
                                if (dql(node, NamespaceNames.cgx(-1368145406)) != string.Empty)
                                {
                                    xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + dql(node, NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368186517) + dql(node, NamespaceNames.cgx(-1368145388)) + NamespaceNames.cgx(-1368138132), dpy);
                                }
                                else
                                {
                                    xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + dql(node, NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368138132), dpy);
                                }
                                // An error is raised only when no partner fact exists. Facts that
                                // do have one produce nothing.
                                if (xnl1.Count == 0)
                                {
                                    string contextText = dqn(dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368144256)));
                                    if (dql(node, NamespaceNames.cgx(-1368145406)) == string.Empty)
                                    {
                                        dqk(dcElement, NamespaceNames.cgx(-1368202329) + deElement + NamespaceNames.cgx(-1368202430) + contextText + NamespaceNames.cgx(-1368144625), 3, string.Empty, currentContext, ReportBase.ErrorCategory.DuplicateInstance, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)), deElement);
                                    }
                                    else
                                    {
                                        dqk(dcElement, NamespaceNames.cgx(-1368202329) + deElement + NamespaceNames.cgx(-1368202394) + dql(node, NamespaceNames.cgx(-1368145406)) + contextText + NamespaceNames.cgx(-1368144625), 3, string.Empty, currentContext, ReportBase.ErrorCategory.DuplicateInstance, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)), deElement);
                                    }
                                }
                            }
                            break;

                        case RuleKind.WildCard:
                            {
                                string[] names = null;
                                xnl1 = null;
                                xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368179413) + deElement.Replace(':', '_') + NamespaceNames.cgx(-1368183776), dpy);
                                // The array is sized to the node count. A name already seen leaves
                                // its slot null, so each distinct name is checked only once.
                                names = new string[xnl1.Count];
                                if (xnl1.Count > 0)
                                {
                                    for (int nc = 0; nc < xnl1.Count; nc++)
                                    {
                                        if (Array.IndexOf<string>(names, dql(xnl1[nc], NamespaceNames.cgx(-1368145388))) == -1)
                                        {
                                            names[nc] = dql(xnl1[nc], NamespaceNames.cgx(-1368145388));
                                        }
                                    }
                                }
                                if (names == null || names.Length <= 0) break;

                                for (int i = 0; i < names.Length; i++)
                                {
                                    // Null slots left by repeated names are skipped here.
                                    if (names[i] != null || ValueConverter.cki(names[i]) != String.Empty)
                                    {
                                        XmlNodeList matches = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement + NamespaceNames.cgx(-1368185959) + names[i] + NamespaceNames.cgx(-1368138132), dpy);
                                        // Every distinct name found under the related element must
                                        // also appear for dcElement, or one error is raised per
                                        // missing name.
                                        if (matches.Count == 0)
                                        {
                                            dqk(dcElement, NamespaceNames.cgx(-1368202465) + deElement + NamespaceNames.cgx(-1368143788) + relativeElement.Replace(':', '_') + NamespaceNames.cgx(-1368185906), 3, string.Empty, currentContext, ReportBase.ErrorCategory.WildCardNotAllowed, string.Empty, dpt.fx(), relativeElement.Replace(':', '_'), names[i], string.Empty);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.UnitRef:
                            if (xnl.Count > 0)
                            {
                                dqi(dcElement, xnl, false);
                            }
                            break;

                        case RuleKind.Date:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                DateTime actualDate = new DateTime();
                                DateTime constraintDate = new DateTime();
                                // DateTime.TryParse uses the current culture. Text it cannot read
                                // is reported as an invalid date against dcElement.
                                if (DateTime.TryParse(node.InnerText, out actualDate))
                                {
                                    xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138241) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368138132), dpy);
                                    // Without a constraint fact in the same unit, the span check
                                    // is skipped and no error is raised.
                                    if (xnl1.Count != 0)
                                    {
                                        if (DateTime.TryParse(xnl1[0].InnerText, out constraintDate))
                                        {
                                            // Counts calendar months from one date to the other,
                                            // both months included, in either order. Example: 15
                                            // Jan 2015 against 10 Mar 2016 gives |12*1 + 3 - 1| +
                                            // 1 = 15, which passes. Only a span above 18 such
                                            // months is reported; days within a month are ignored.
                                            int maxMonths = Math.Abs(12 * (constraintDate.Year - actualDate.Year) + constraintDate.Month - actualDate.Month) + 1;
                                            if (maxMonths > 18)
                                            {
                                                dpl = dqk(dcElement, NamespaceNames.cgx(-1368186827) + deElement + NamespaceNames.cgx(-1368202445) + dqn(dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368144256))), 20, string.Empty, currentContext, ReportBase.ErrorCategory.InvalidFutyDate, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                            }
                                        }
                                        else
                                        {
                                            // An unreadable constraint date is reported against
                                            // deElement, not dcElement, so that the row points at
                                            // the field holding the bad text.
                                            dpl = dqk(deElement, NamespaceNames.cgx(-1368184919) + dql(node, NamespaceNames.cgx(-1368144256)), 20, string.Empty, string.Empty, ReportBase.ErrorCategory.InvalidDate, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                        }
                                    }
                                }
                                else
                                {
                                    dpl = dqk(dcElement, NamespaceNames.cgx(-1368184919) + dql(node, NamespaceNames.cgx(-1368144256)), 20, string.Empty, currentContext, ReportBase.ErrorCategory.InvalidDate, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                }
                            }
                            break;

                        case RuleKind.FutureDate:
                            if (xnl.Count > 0)
                            {
                                // Read once per rule so that every fact is measured against the
                                // same moment. The comparison uses local time and is strictly
                                // greater, so today's date passes.
                                DateTime currentDate = DateTime.Now;
                                DateTime actualDate = new DateTime();
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    XmlNode node = xnl[i];
                                    currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                    operatorValue = dql(node, NamespaceNames.cgx(-1368145406));

                                    if (DateTime.TryParse(node.InnerText, out actualDate) && actualDate > currentDate)
                                    {
                                        dqk(dcElement, NamespaceNames.cgx(-1368202522) + dqn(dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368144256))), 16, string.Empty, currentContext, ReportBase.ErrorCategory.FuturDate, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                    }
                                }
                            }
                            break;

                        case RuleKind.RequiredWhenTrue:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                // The dependent fact is required only when this flag converts to
                                // true. A false or unreadable flag requires nothing.
                                if (ValueConverter.ckb(node.InnerText))
                                {
                                    xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + relativeElement + NamespaceNames.cgx(-1368138054) + dql(node, NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368138170) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368138132), dpy);
                                    if (xnl1.Count == 0)
                                    {
                                        string contextText = dqn(dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368144256)));
                                        if (dql(node, NamespaceNames.cgx(-1368145406)) == string.Empty)
                                        {
                                            // The message wording depends on whether the flag sits
                                            // in a tuple. The tuple form also records deElement as
                                            // the related field.
                                            dpl = dqk(relativeElement, NamespaceNames.cgx(-1368186764) + dcElement + NamespaceNames.cgx(-1368185069) + node.InnerText + NamespaceNames.cgx(-1368147673) + contextText + NamespaceNames.cgx(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DependentMissing, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), string.Empty, string.Empty, string.Empty);
                                        }
                                        else
                                        {
                                            dpl = dqk(relativeElement, NamespaceNames.cgx(-1368186764) + dcElement + NamespaceNames.cgx(-1368185069) + node.InnerText + NamespaceNames.cgx(-1368143788) + dql(node, NamespaceNames.cgx(-1368145406)) + NamespaceNames.cgx(-1368147673) + contextText + NamespaceNames.cgx(-1368144625), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DependentMissing, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), deElement, string.Empty, string.Empty);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.RequiredForValue:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                // The trigger value is compared case-insensitively with the
                                // configured deElement text.
                                if (ValueConverter.cki(node.InnerText).ToLower() == deElement.ToLower())
                                {
                                    // This operator value widens the search to the whole context.
                                    // The other two branches narrow it to the unit, or to the
                                    // tuple row when the fact is a tuple member.
                                    if (operatorValue == NamespaceNames.cgx(-1368227484))
                                    {
                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + relativeElement + NamespaceNames.cgx(-1368138054) + dql(node, NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368138132), dpy);
                                    }
                                    else if (dql(node, NamespaceNames.cgx(-1368145406)) == string.Empty)
                                    {
                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + relativeElement + NamespaceNames.cgx(-1368138054) + dql(node, NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368138170) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368138132), dpy);
                                    }
                                    else
                                    {
                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + relativeElement + NamespaceNames.cgx(-1368138054) + dql(node, NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368186517) + dql(node, NamespaceNames.cgx(-1368145388)) + NamespaceNames.cgx(-1368138132), dpy);
                                    }
                                    if (xnl1.Count == 0)
                                    {
                                        string contextText = dqn(dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368144256)));
                                        if (operatorValue == NamespaceNames.cgx(-1368227484))
                                        {
                                            string tupleText = dql(node, NamespaceNames.cgx(-1368145406)) == string.Empty ? string.Empty : NamespaceNames.cgx(-1368202295) + dql(node, NamespaceNames.cgx(-1368145406)) + NamespaceNames.cgx(-1368202604);
                                            // Each search scope has its own message form, so that
                                            // the text names the scope in which the required fact
                                            // was missing.
                                            dqk(relativeElement, NamespaceNames.cgx(-1368138141) + dcElement + NamespaceNames.cgx(-1368138226) + ValueConverter.cki(node.InnerText) + NamespaceNames.cgx(-1368159545) + tupleText + NamespaceNames.cgx(-1368202570) + contextText, 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DuplicateInstance, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), string.Empty, string.Empty, string.Empty);
                                        }
                                        else if (dql(node, NamespaceNames.cgx(-1368145406)) == string.Empty)
                                        {
                                            dqk(relativeElement, NamespaceNames.cgx(-1368138141) + dcElement + NamespaceNames.cgx(-1368138226) + ValueConverter.cki(node.InnerText) + NamespaceNames.cgx(-1368138213) + contextText, 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DuplicateInstance, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                        }
                                        else
                                        {
                                            dqk(relativeElement, NamespaceNames.cgx(-1368138141) + dcElement + NamespaceNames.cgx(-1368138226) + ValueConverter.cki(node.InnerText) + NamespaceNames.cgx(-1368138190) + dql(node, NamespaceNames.cgx(-1368145406)) + contextText, 3, string.Empty, string.Empty, ReportBase.ErrorCategory.DuplicateInstance, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)), dcElement + NamespaceNames.cgx(-1368139645) + relativeElement);
                                        }
                                    }
                                }
                            }
                            break;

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
                                currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                if (node.InnerText.ToLower() == NamespaceNames.cgx(-1368185184))
                                {
                                    string contextText = dqn(dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368144256)));
                                    // When the tuple matches operatorValue, either deElement or
                                    // relativeElement is enough, and the error needs both to be
                                    // absent. Otherwise deElement alone is required.
                                    if (dql(node, NamespaceNames.cgx(-1368145406)) == operatorValue)
                                    {
                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138241) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368138132), dpy);
                                        XmlNodeList relatedNodes = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + relativeElement + NamespaceNames.cgx(-1368138241) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368138132), dpy);
                                        if (xnl1.Count == 0 && relatedNodes.Count == 0)
                                        {
                                            dpl = dqk(dcElement, NamespaceNames.cgx(-1368202781) + deElement + NamespaceNames.cgx(-1368185281) + relativeElement + NamespaceNames.cgx(-1368185396) + contextText + NamespaceNames.cgx(-1368186193), 3, string.Empty, currentContext, ReportBase.ErrorCategory.ConditionalMissing, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)), deElement + NamespaceNames.cgx(-1368139645) + relativeElement);
                                        }
                                    }
                                    else
                                    {
                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138241) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368138132), dpy);
                                        if (xnl1.Count == 0)
                                        {
                                            dpl = dqk(deElement, NamespaceNames.cgx(-1368202839) + dcElement + NamespaceNames.cgx(-1368202933) + contextText + NamespaceNames.cgx(-1368186193), 3, string.Empty, string.Empty, ReportBase.ErrorCategory.ConditionalMissing, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)), deElement);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.NotGreaterThan:
                            // Unit references are checked first. When dqi returns false, the limit
                            // comparison is not run for this rule.
                            if (!dqi(dcElement, xnl, false))
                            {
                                break;
                            }
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138241) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368138132), dpy);
                                // Only the first limit fact in the same unit is used. Equal values
                                // pass, and no limit fact means no check.
                                if (xnl1.Count > 0 && ValueConverter.ckc(node.InnerText) > ValueConverter.ckc(xnl1[0].InnerText))
                                {
                                    string contextText = dqn(dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368144256)));
                                    if (dql(node, NamespaceNames.cgx(-1368145406)) == string.Empty)
                                    {
                                        dqk(dcElement, NamespaceNames.cgx(-1368186505) + deElement + NamespaceNames.cgx(-1368202886) + contextText + NamespaceNames.cgx(-1368185906), 6, string.Empty, currentContext, ReportBase.ErrorCategory.ExceedsLimit, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)), deElement);
                                    }
                                    else
                                    {
                                        dqk(dcElement, NamespaceNames.cgx(-1368186505) + deElement + NamespaceNames.cgx(-1368186674) + dql(node, NamespaceNames.cgx(-1368145406)) + NamespaceNames.cgx(-1368147673) + contextText + NamespaceNames.cgx(-1368185906), 6, string.Empty, currentContext, ReportBase.ErrorCategory.ExceedsLimit, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)), deElement);
                                    }
                                }
                            }
                            break;

                        case RuleKind.DistinctValue:
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                currentContext = dql(node, NamespaceNames.cgx(-1368145393));
                                xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + dql(node, NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368138132), dpy);
                                // Only the first related fact in the same context is compared, and
                                // the comparison ignores letter case. Example: "ABC" against "abc"
                                // is reported as the same value.
                                if (xnl1.Count > 0 && node.InnerText.ToLower() == xnl1[0].InnerText.ToLower())
                                {
                                    if (dql(node, NamespaceNames.cgx(-1368145406)) == string.Empty)
                                    {
                                        dpl = dqk(dcElement, NamespaceNames.cgx(-1368185143) + deElement + NamespaceNames.cgx(-1368202995) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368144625), 12, string.Empty, currentContext, ReportBase.ErrorCategory.SameValue, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                    }
                                    else
                                    {
                                        dpl = dqk(dcElement, NamespaceNames.cgx(-1368185143) + deElement + NamespaceNames.cgx(-1368185216) + dql(node, NamespaceNames.cgx(-1368145406)) + NamespaceNames.cgx(-1368144625), 12, string.Empty, currentContext, ReportBase.ErrorCategory.SameValue, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                    }
                                }
                            }
                            break;

                        case RuleKind.MandatoryElement:
                            {
                                // The mandatory rule replaces xnl with its own query, so the node
                                // list from the element lookup above is not used here.
                                string elementPath = dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                                if (operatorValue == string.Empty)
                                {
                                    xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368183000) + elementPath + NamespaceNames.cgx(-1368138132), dpy);
                                }
                                else
                                {
                                    xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368183000) + elementPath + NamespaceNames.cgx(-1368184982) + operatorValue + NamespaceNames.cgx(-1368138132), dpy);
                                }
                                if (xnl.Count == 0)
                                {
                                    // A missing mandatory element is reported once per rule,
                                    // against the duration context.
                                    dqk(dcElement, NamespaceNames.cgx(-1368183084), 18, string.Empty, currentContext, ReportBase.ErrorCategory.MissingElement, string.Empty, dpt.fx(), elementPath, string.Empty, operatorValue);
                                }
                            }
                            break;

                        case RuleKind.RequiredDimension:
                            {
                                string[] filterParts = null;
                                string elementPath = dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                                // With an empty deElement, xnl keeps the dcElement nodes selected
                                // above the switch.
                                if (deElement != string.Empty)
                                {
                                    if (extraValue != string.Empty)
                                    {
                                        // When extraValue is given, its first part filters the
                                        // source facts. Its second part, read below, filters the
                                        // dimension rows, so extraValue must then hold at least
                                        // one comma.
                                        filterParts = extraValue.Split(',');
                                        xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368202968) + filterParts[0] + NamespaceNames.cgx(-1368138132), dpy);
                                    }
                                    else
                                    {
                                        xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement, dpy);
                                    }
                                }
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    XmlNode node = xnl[i];
                                    string nodeContext = dql(node, NamespaceNames.cgx(-1368145446));
                                    if (operatorValue == NamespaceNames.cgx(-1368137764))
                                    {
                                        // For this operator value, only positive amounts whose
                                        // context is one of the two report contexts are checked,
                                        // and only when relativeElement converts to 0.
                                        if (ValueConverter.ckf(relativeElement) != 0 || !(ValueConverter.ckc(node.InnerText) > 0) || nodeContext != dpv.fx() && nodeContext != dpt.fx())
                                        {
                                            continue;
                                        }
                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368183000) + elementPath + NamespaceNames.cgx(-1368138358) + nodeContext + NamespaceNames.cgx(-1368138132), dpy);
                                        if (xnl1.Count != 0)
                                        {
                                            continue;
                                        }
                                        dqk(dcElement, NamespaceNames.cgx(-1368183443) + deElement + NamespaceNames.cgx(-1368183549) + dqn(nodeContext, dql(node, NamespaceNames.cgx(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, string.Empty);
                                        // Stops after the first missing dimension, so this branch
                                        // raises at most one error per rule.
                                        break;
                                    }
                                    // A numeric value of 0 means any positive amount needs a
                                    // matching dimension row in its context.
                                    if (ValueConverter.ckf(relativeElement) == 0)
                                    {
                                        if (ValueConverter.ckc(node.InnerText) > 0)
                                        {
                                            xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368183000) + elementPath + NamespaceNames.cgx(-1368138358) + nodeContext + NamespaceNames.cgx(-1368138132), dpy);
                                            if (xnl1.Count == 0)
                                            {
                                                dqk(dcElement, NamespaceNames.cgx(-1368183443) + deElement + NamespaceNames.cgx(-1368183549) + dqn(nodeContext, dql(node, NamespaceNames.cgx(-1368144256))), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, string.Empty);
                                            }
                                        }
                                    }
                                    else if (ValueConverter.cki(relativeElement) == NamespaceNames.cgx(-1368143379) && ValueConverter.ckb(node.InnerText))
                                    {
                                        if (filterParts != null)
                                        {
                                            if (ValueConverter.cki(filterParts[1]) != string.Empty)
                                            {
                                                xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368183000) + elementPath + NamespaceNames.cgx(-1368138358) + nodeContext + NamespaceNames.cgx(-1368184982) + filterParts[1] + NamespaceNames.cgx(-1368138132), dpy);
                                            }
                                        }
                                        else
                                        {
                                            xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368183000) + elementPath + NamespaceNames.cgx(-1368138358) + nodeContext + NamespaceNames.cgx(-1368138132), dpy);
                                        }
                                        if (xnl1.Count == 0)
                                        {
                                            string message = NamespaceNames.cgx(-1368183443) + deElement + NamespaceNames.cgx(-1368202954) + dqn(nodeContext, dql(node, NamespaceNames.cgx(-1368144256)));
                                            if (filterParts != null)
                                            {
                                                if (ValueConverter.cki(filterParts[1]) != string.Empty)
                                                {
                                                    dqk(dcElement, message, 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, ValueConverter.cki(filterParts[1]));
                                                }
                                                // With a filter given, the error is raised only when
                                                // its second part is non-empty. Either way, only the
                                                // first missing row is reported.
                                                break;
                                            }
                                            dqk(dcElement, message, 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MissingDimension, string.Empty, nodeContext, elementPath, string.Empty, string.Empty);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.RequiredGroup:
                            {
                                string[] groupElements = deElement.Split(',');
                                string ruleText = string.Empty;
                                string seenUnits = string.Empty;
                                string missingElements = string.Empty;
                                xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368183273) + dcElement.Replace(':', '_') + NamespaceNames.cgx(-1368184982) + operatorValue + NamespaceNames.cgx(-1368138132), dpy);
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    bool allFound = true;
                                    XmlNodeList matchNodes = null;
                                    string unitValue = dql(xnl[i], NamespaceNames.cgx(-1368144256));
                                    string separator = NamespaceNames.cgx(-1368149281);
                                    // Units already handled are held as one string, each wrapped
                                    // in the separator. Testing for the separator plus the name
                                    // plus the separator keeps one unit name that is a prefix of
                                    // another from matching it.
                                    if (!seenUnits.ToLower().Contains(separator + unitValue.ToLower().Replace(NamespaceNames.cgx(-1368138672), string.Empty).Replace(NamespaceNames.cgx(-1368138649), string.Empty) + separator))
                                    {
                                        seenUnits = seenUnits + separator + unitValue.Replace(NamespaceNames.cgx(-1368142687), string.Empty).Replace(NamespaceNames.cgx(-1368142678), string.Empty) + separator;
                                        DataRow[] existingErrors = null;
                                        if (groupElements.GetLength(0) > 0)
                                        {
                                            missingElements = string.Empty;
                                            for (int k = 0; k < groupElements.GetLength(0); k++)
                                            {
                                                ruleText = string.Empty;
                                                matchNodes = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + groupElements[k] + NamespaceNames.cgx(-1368138241) + unitValue + NamespaceNames.cgx(-1368181959), dpy);
                                                if (matchNodes.Count <= 0)
                                                {
                                                    // When a group element is not found under the unit
                                                    // as written, the lookup is retried with the two
                                                    // alternative markers swapped before the element is
                                                    // counted as missing.
                                                    string swappedUnit = unitValue.Contains(NamespaceNames.cgx(-1368142687))
                                                        ? unitValue.Replace(NamespaceNames.cgx(-1368142687), NamespaceNames.cgx(-1368142678))
                                                        : unitValue.Replace(NamespaceNames.cgx(-1368142678), NamespaceNames.cgx(-1368142687));
                                                    matchNodes = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + groupElements[k] + NamespaceNames.cgx(-1368138241) + swappedUnit + NamespaceNames.cgx(-1368181959), dpy);
                                                }
                                                ruleText = dql(xnl[i], NamespaceNames.cgx(-1368145388));
                                                DataRow[] elementRows = dpk.aui().Select(NamespaceNames.cgx(-1368159474) + groupElements[k].Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)) + NamespaceNames.cgx(-1368180721) + dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)) + NamespaceNames.cgx(-1368180718));
                                                bool conditionMet = false;
                                                string attributes = string.Empty;
                                                for (int o = 0; o < elementRows.Length; o++)
                                                {
                                                    attributes += ValueConverter.cki(elementRows[o][NamespaceNames.cgx(-1368180697)]);
                                                }
                                                if (elementRows.Length > 0)
                                                {
                                                    // A group element can also count as present when the
                                                    // rule text split on '>' satisfies the attributes of
                                                    // its definition rows. With no definition rows, this
                                                    // never applies.
                                                    conditionMet = dpk.avp(ruleText.Split('>'), attributes);
                                                }
                                                if (matchNodes.Count <= 0 && !conditionMet)
                                                {
                                                    allFound = false;
                                                    missingElements = missingElements + ValueConverter.cki(groupElements[k]) + NamespaceNames.cgx(-1368139645);
                                                }
                                            }
                                            if (!allFound)
                                            {
                                                string message = NamespaceNames.cgx(-1368180681) + missingElements.Trim(',', ' ').Replace(NamespaceNames.cgx(-1368142714), string.Empty).Replace(NamespaceNames.cgx(-1368142697), string.Empty).Replace(NamespaceNames.cgx(-1368142775), string.Empty) + NamespaceNames.cgx(-1368178725) + dqn(dql(xnl[i], NamespaceNames.cgx(-1368145446)), dql(xnl[i], NamespaceNames.cgx(-1368145568))) + NamespaceNames.cgx(-1368144625);
                                                // Looks for an identical error already raised for
                                                // the same element, message, context and row. It is
                                                // added only when none exists, so repeated units do
                                                // not repeat the row.
                                                existingErrors = dpl.Select(NamespaceNames.cgx(-1368185915) + dcElement.Replace(':', '_') + NamespaceNames.cgx(-1368182826) + message + NamespaceNames.cgx(-1368185869) + dql(xnl[i], NamespaceNames.cgx(-1368145446)) + NamespaceNames.cgx(-1368203134) + dql(xnl[i], NamespaceNames.cgx(-1368145388)) + NamespaceNames.cgx(-1368147519));
                                                if (existingErrors.Length <= 0)
                                                {
                                                    dqk(dcElement, message, 3, string.Empty, currentContext, ReportBase.ErrorCategory.MissingGroupElement, dql(xnl[i], NamespaceNames.cgx(-1368144256)), dql(xnl[i], NamespaceNames.cgx(-1368145446)), dql(xnl[i], NamespaceNames.cgx(-1368145406)), ruleText, operatorValue, ValueConverter.cki(missingElements).Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.PANValidation:
                            // Each value is compared in upper case against one fixed text.
                            // Anything else is reported as an invalid value.
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                if (ValueConverter.cki(node.InnerText).ToUpper() != NamespaceNames.cgx(-1368186202))
                                {
                                    dqk(dcElement, NamespaceNames.cgx(-1368186180) + dql(node, NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368144625), 3, string.Empty, dql(node, NamespaceNames.cgx(-1368145393)), ReportBase.ErrorCategory.InvalidPANValue, dql(node, NamespaceNames.cgx(-1368144256)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), dql(node, NamespaceNames.cgx(-1368145367)));
                                }
                            }
                            break;

                        case RuleKind.PureSum:
                            {
                                double dblValue = 0, dblValue1 = 0;
                                string namespValue = String.Empty;
                                string unitNamespace = String.Empty;

                                // As with the other rule arrays, repeated contexts leave null
                                // slots, and those are skipped below.
                                string[] tempArr = new string[xnl.Count];

                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    if (Array.IndexOf<string>(tempArr, dql(xnl[i], NamespaceNames.cgx(-1368145446))) == -1)
                                    {
                                        tempArr[i] = dql(xnl[i], NamespaceNames.cgx(-1368145446));
                                    }
                                }

                                if (tempArr == null || tempArr.Length <= 0) break;

                                for (int j = 0; j < tempArr.Length; j++)
                                {
                                    dblValue = 0; dblValue1 = 0;
                                    if (tempArr[j] != null || ValueConverter.cki(tempArr[j]) != String.Empty)
                                    {
                                        XmlNodeList MyXnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement, dpy);
                                        for (int nodeCount = 0; nodeCount < MyXnl1.Count; nodeCount++)
                                        {
                                            unitNamespace = dql(MyXnl1[nodeCount], NamespaceNames.cgx(-1368145367));
                                            namespValue = dql(MyXnl1[nodeCount], NamespaceNames.cgx(-1368145406));
                                            // Tuple members are summed only when relativeElement
                                            // holds the configured mode.
                                            if (relativeElement.ToLower() == NamespaceNames.cgx(-1368203091) && dql(xnl[nodeCount], NamespaceNames.cgx(-1368145406)) != string.Empty)
                                            {
                                                dblValue1 = dblValue1 + ValueConverter.ckd(xnl[nodeCount].InnerText);
                                            }
                                        }
                                        XmlNodeList MyXnl2 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement, dpy);
                                        for (int nodeCount = 0; nodeCount < MyXnl2.Count; nodeCount++)
                                        {
                                            if (dql(MyXnl2[nodeCount], NamespaceNames.cgx(-1368145406)) == string.Empty)
                                            {
                                                dblValue = dblValue + ValueConverter.ckd(MyXnl2[0].InnerText);
                                            }
                                        }
                                        // A mismatch between the tuple total and the plain total
                                        // is reported, with the tuple total in the message.
                                        if (relativeElement.ToLower() == NamespaceNames.cgx(-1368203091) && ValueConverter.ckd(dblValue1) != ValueConverter.ckd(dblValue))
                                        {
                                            dqk(deElement, NamespaceNames.cgx(-1368203256) + dcElement + NamespaceNames.cgx(-1368203220) + dblValue1 + NamespaceNames.cgx(-1368203232) + namespValue.Replace(NamespaceNames.cgx(-1368142664), string.Empty) + NamespaceNames.cgx(-1368201266), 18, string.Empty, String.Empty, ReportBase.ErrorCategory.PureInconsistency, string.Empty, dql(MyXnl1[0], NamespaceNames.cgx(-1368145446)), string.Empty, string.Empty, unitNamespace, deElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)) + NamespaceNames.cgx(-1368139645) + dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)));
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.AtLeastOneTrue:
                            {
                                // The array is indexed by node, so a repeated context leaves a
                                // null slot that is skipped below.
                                string[] contexts = new string[xnl.Count];
                                bool anyTrue = false;
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    if (Array.IndexOf<string>(contexts, dql(xnl[i], NamespaceNames.cgx(-1368145446))) == -1)
                                    {
                                        contexts[i] = dql(xnl[i], NamespaceNames.cgx(-1368145446));
                                    }
                                }
                                if (contexts == null || contexts.Length <= 0) break;

                                for (int j = 0; j < contexts.Length; j++)
                                {
                                    if (contexts[j] != null || ValueConverter.cki(contexts[j]) != string.Empty)
                                    {
                                        anyTrue = false;
                                        XmlNodeList contextNodes = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement + NamespaceNames.cgx(-1368138054) + contexts[j] + NamespaceNames.cgx(-1368138132), dpy);
                                        for (int k = 0; k < contextNodes.Count; k++)
                                        {
                                            if (ValueConverter.ckb(contextNodes[k].InnerText))
                                            {
                                                anyTrue = true;
                                            }
                                        }
                                        // Each context with at least one fact needs one of them to
                                        // convert to true. A context with no facts is never
                                        // reported.
                                        if (!anyTrue && contextNodes.Count > 0)
                                        {
                                            XmlNode first = contextNodes[0];
                                            dqk(dcElement, NamespaceNames.cgx(-1368147519) + deElement + NamespaceNames.cgx(-1368201227) + relativeElement.Replace(':', '_') + NamespaceNames.cgx(-1368147673) + dqn(dql(first, NamespaceNames.cgx(-1368145446)), dql(first, NamespaceNames.cgx(-1368144256))) + NamespaceNames.cgx(-1368201285), 3, string.Empty, currentContext, ReportBase.ErrorCategory.WildCardNotAllowed, dql(first, NamespaceNames.cgx(-1368144256)), dql(first, NamespaceNames.cgx(-1368145446)), relativeElement.Replace(':', '_'), string.Empty, operatorValue);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.Order:
                            {
                                List<string> arrList = new List<string>();

                                // The six columns hold unit, context text, tuple id, row name,
                                // tuple reference and context id, in that order. CheckDuplicates
                                // takes them in a different order.
                                string[,] chkOrder = new string[xnl.Count, 6];

                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    chkOrder[i, 0] = ValueConverter.cki(dql(xnl[i], NamespaceNames.cgx(-1368144256)));
                                    chkOrder[i, 1] = ValueConverter.cki(dql(xnl[i], NamespaceNames.cgx(-1368145393)));
                                    chkOrder[i, 2] = ValueConverter.cki(dql(xnl[i], NamespaceNames.cgx(-1368145406)));
                                    chkOrder[i, 3] = ValueConverter.cki(dql(xnl[i], NamespaceNames.cgx(-1368145388)));
                                    chkOrder[i, 4] = ValueConverter.cki(dql(xnl[i], NamespaceNames.cgx(-1368145367)));
                                    chkOrder[i, 5] = ValueConverter.cki(dql(xnl[i], NamespaceNames.cgx(-1368145446)));
                                }
                                if (chkOrder == null || chkOrder.GetLength(0) <= 0) break;
                                for (int j = 0; j < chkOrder.GetLength(0); j++)
                                {
                                    arrList.Clear();
                                    XmlNodeList chkNode = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement + NamespaceNames.cgx(-1368138054) + chkOrder[j, 5] + NamespaceNames.cgx(-1368184982) + chkOrder[j, 4] + NamespaceNames.cgx(-1368138132), dpy);
                                    if (chkNode.Count > 0)
                                    {
                                        for (int nc = 0; nc < chkNode.Count; nc++)
                                        {
                                            arrList.Add(ValueConverter.cki(chkNode[nc].InnerText));
                                        }
                                    }
                                    // Values are collected per context and tuple reference. Fewer
                                    // than two values cannot hold a duplicate.
                                    if (arrList.Count > 1)
                                    {
                                        CheckDuplicates(dcElement, dcElement, arrList, chkOrder[j, 0], chkOrder[j, 2], chkOrder[j, 3], chkOrder[j, 4], chkOrder[j, 5]);
                                    }
                                }
                            }
                            break;

                        case RuleKind.MonetaryUnit:
                            {
                                // The stored path lists both elements with their prefixes
                                // converted, so that the row points at both sides of the pair.
                                string mainPath = deElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)) + NamespaceNames.cgx(-1368139645) + dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                                string[] tempArr3 = new string[xnl.Count];
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    if (Array.IndexOf<string>(tempArr3, dql(xnl[i], NamespaceNames.cgx(-1368145446))) == -1)
                                    {
                                        tempArr3[i] = dql(xnl[i], NamespaceNames.cgx(-1368145446));
                                    }
                                }
                                if (tempArr3 != null && tempArr3.Length > 0)
                                {
                                    for (int j = 0; j < tempArr3.Length; j++)
                                    {
                                        // When operatorValue is set, only the facts in that tuple
                                        // are checked.
                                        if (operatorValue != string.Empty)
                                        {
                                            xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368184982) + operatorValue + NamespaceNames.cgx(-1368138132), dpy);
                                        }
                                        else
                                        {
                                            xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368138132), dpy);
                                        }

                                        for (int i1 = 0; i1 < xnl.Count; i1++)
                                        {
                                            // Only positive amounts need a counterpart. Zero,
                                            // negative or unreadable amounts pass.
                                            if (ValueConverter.ckc(xnl[i1].InnerText) > 0)
                                            {
                                                if (dql(xnl[i1], NamespaceNames.cgx(-1368145406)) == string.Empty)
                                                {
                                                    xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368201295), dpy);
                                                }
                                                else
                                                {
                                                    xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368186517) + dql(xnl[i1], NamespaceNames.cgx(-1368145388)) + NamespaceNames.cgx(-1368201401) + operatorValue + NamespaceNames.cgx(-1368138132), dpy);
                                                }
                                                if (xnl1.Count == 0)
                                                {
                                                    XmlNode first = xnl[0];
                                                    dqk(deElement, NamespaceNames.cgx(-1368186764) + dcElement + NamespaceNames.cgx(-1368180327) + ValueConverter.cki(dql(first, NamespaceNames.cgx(-1368145406))).Replace(NamespaceNames.cgx(-1368142664), string.Empty) + NamespaceNames.cgx(-1368201392) + dql(xnl[i1], NamespaceNames.cgx(-1368145388)) + NamespaceNames.cgx(-1368147673) + dqn(dql(first, NamespaceNames.cgx(-1368145446)), dql(first, NamespaceNames.cgx(-1368144256))) + NamespaceNames.cgx(-1368144625), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MonetaryInconsistent, dql(first, NamespaceNames.cgx(-1368144256)), dql(first, NamespaceNames.cgx(-1368145446)), dql(first, NamespaceNames.cgx(-1368145406)), dql(xnl[i1], NamespaceNames.cgx(-1368145388)), dql(first, NamespaceNames.cgx(-1368145367)), mainPath);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The reverse direction runs only when the last forward query
                                // found nothing. Then every positive deElement amount needs a
                                // dcElement counterpart.
                                if (xnl.Count == 0)
                                {
                                    xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement, dpy);
                                    tempArr3 = new string[xnl.Count];
                                    for (int i = 0; i < xnl.Count; i++)
                                    {
                                        if (Array.IndexOf<string>(tempArr3, dql(xnl[i], NamespaceNames.cgx(-1368145446))) == -1)
                                        {
                                            tempArr3[i] = dql(xnl[i], NamespaceNames.cgx(-1368145446));
                                        }
                                    }
                                    if (tempArr3 != null && tempArr3.Length > 0)
                                    {
                                        for (int j = 0; j < tempArr3.Length; j++)
                                        {
                                            if (operatorValue != string.Empty)
                                            {
                                                xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368184982) + operatorValue + NamespaceNames.cgx(-1368138132), dpy);
                                            }
                                            else
                                            {
                                                xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368138132), dpy);
                                            }
                                            for (int i1 = 0; i1 < xnl.Count; i1++)
                                            {
                                                if (ValueConverter.ckc(xnl[i1].InnerText) > 0)
                                                {
                                                    if (dql(xnl[i1], NamespaceNames.cgx(-1368145406)) == string.Empty)
                                                    {
                                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368201295), dpy);
                                                    }
                                                    else
                                                    {
                                                        xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement + NamespaceNames.cgx(-1368138054) + ValueConverter.cki(tempArr3[j]) + NamespaceNames.cgx(-1368186517) + dql(xnl[i1], NamespaceNames.cgx(-1368145388)) + NamespaceNames.cgx(-1368201401) + operatorValue + NamespaceNames.cgx(-1368201295), dpy);
                                                    }
                                                    if (xnl1.Count == 0)
                                                    {
                                                        XmlNode first = xnl[0];
                                                        dqk(dcElement, NamespaceNames.cgx(-1368186764) + deElement + NamespaceNames.cgx(-1368180327) + ValueConverter.cki(dql(first, NamespaceNames.cgx(-1368145406))).Replace(NamespaceNames.cgx(-1368142664), string.Empty) + NamespaceNames.cgx(-1368201392) + dql(xnl[i1], NamespaceNames.cgx(-1368145388)) + NamespaceNames.cgx(-1368147673) + dqn(dql(first, NamespaceNames.cgx(-1368145446)), dql(first, NamespaceNames.cgx(-1368144256))) + NamespaceNames.cgx(-1368144625), 18, string.Empty, string.Empty, ReportBase.ErrorCategory.MonetaryInconsistent, dql(xnl[i1], NamespaceNames.cgx(-1368144256)), dql(first, NamespaceNames.cgx(-1368145446)), dql(first, NamespaceNames.cgx(-1368145406)), dql(xnl[i1], NamespaceNames.cgx(-1368145388)), dql(first, NamespaceNames.cgx(-1368145367)), mainPath);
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
                                string elementPath = dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                                // Counts the rows present for the element in the duration context.
                                xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368201347) + elementPath + NamespaceNames.cgx(-1368138358) + dpt.fx() + NamespaceNames.cgx(-1368201456), dpy);
                                xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368138054) + dpv.fx() + NamespaceNames.cgx(-1368138132), dpy);
                                // The declared count is read from deElement in the instant
                                // context. Example: a declared 5 with 3 rows present is reported,
                                // while 3 rows with a declared 2 passes, because only a shortfall
                                // is checked.
                                if (xnl1.Count > 0 && ValueConverter.ckf(xnl1[0].InnerText) > xnl.Count)
                                {
                                    dqk(dcElement, NamespaceNames.cgx(-1368201531) + deElement.Replace(NamespaceNames.cgx(-1368142775), string.Empty) + NamespaceNames.cgx(-1368201512) + xnl1[0].InnerText + NamespaceNames.cgx(-1368201504) + xnl1[0].InnerText + NamespaceNames.cgx(-1368201585) + elementPath + NamespaceNames.cgx(-1368144625), 18, string.Empty, currentContext, ReportBase.ErrorCategory.MissingElement, string.Empty, dpt.fx(), elementPath, string.Empty, operatorValue);
                                }
                            }
                            break;

                        case RuleKind.PreviousPeriod:
                            {
                                // This rule needs the previous period; without dpu, it is skipped.
                                if (dpu == null)
                                {
                                    break;
                                }
                                string relationPath = reltnshipValues.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                                xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + deElement + NamespaceNames.cgx(-1368201553) + relationPath + NamespaceNames.cgx(-1368138358) + dpt.fx() + NamespaceNames.cgx(-1368184982) + extraValue + NamespaceNames.cgx(-1368201541), dpy);
                                for (int i = 0; i < xnl.Count; i++)
                                {
                                    string rowName = dql(xnl[i], NamespaceNames.cgx(-1368145388));
                                    xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + relativeElement + NamespaceNames.cgx(-1368201553) + relationPath + NamespaceNames.cgx(-1368138358) + dpt.fx() + NamespaceNames.cgx(-1368184982) + extraValue + NamespaceNames.cgx(-1368186517) + rowName + NamespaceNames.cgx(-1368138132), dpy);
                                    if (xnl1.Count > 0)
                                    {
                                        // A related value already seen in a context other than the
                                        // current duration is reported as repeated from the
                                        // previous period.
                                        XmlNodeList previousNodes = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + relativeElement + NamespaceNames.cgx(-1368181782) + dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)) + NamespaceNames.cgx(-1368184982) + operatorValue + NamespaceNames.cgx(-1368201633) + dpt.fx() + NamespaceNames.cgx(-1368201630) + ValueConverter.cki(xnl1[0].InnerText) + NamespaceNames.cgx(-1368138132), dpy);
                                        if (previousNodes.Count > 0)
                                        {
                                            dqk(dcElement, NamespaceNames.cgx(-1368201531) + deElement.Replace(NamespaceNames.cgx(-1368142775), string.Empty) + NamespaceNames.cgx(-1368201716) + xnl1[0].InnerText + NamespaceNames.cgx(-1368179005) + reltnshipValues.Replace(NamespaceNames.cgx(-1368142775), string.Empty) + NamespaceNames.cgx(-1368201679), 18, string.Empty, dql(previousNodes[0], NamespaceNames.cgx(-1368145393)), ReportBase.ErrorCategory.PreviousPeriodRepeated, string.Empty, dpu.fx(), dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825)), dql(previousNodes[0], NamespaceNames.cgx(-1368145388)), operatorValue);
                                        }
                                    }
                                }
                            }
                            break;

                        case RuleKind.SpreadSheetChk:
                            xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + dcElement, dpy);
                            for (int i = 0; i < xnl.Count; i++)
                            {
                                XmlNode node = xnl[i];
                                // The value must equal exactly 1. Any other number, or unreadable
                                // text, is reported.
                                if (ValueConverter.ckd(node.InnerText) != ValueConverter.ckd(1d))
                                {
                                    dqk(dcElement, NamespaceNames.cgx(-1368201841) + dcElement.Replace(NamespaceNames.cgx(-1368142775), string.Empty) + NamespaceNames.cgx(-1368201825), 18, string.Empty, dql(node, NamespaceNames.cgx(-1368145393)), ReportBase.ErrorCategory.SpreadSheet, string.Empty, dql(node, NamespaceNames.cgx(-1368145446)), dql(node, NamespaceNames.cgx(-1368145406)), dql(node, NamespaceNames.cgx(-1368145388)), operatorValue);
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
        }
        /* Relationship Check Goes Here */
        xnl = dpx.SelectNodes(NamespaceNames.cgx(-1368194991), dpy);
        if (xnl.Count > 0)
        {
            string myId = string.Empty;
            string relDcElement = string.Empty;
            string operator1 = string.Empty;
            string relativefield = string.Empty;
            for (int i = 0; i < xnl.Count; i++)
            {
                xnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368194956) + dql(xnl[i], NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368195026), dpy);
                relDcElement = dql(xnl[i], NamespaceNames.cgx(-1368145406));
                // A context text equal to the fixed marker is stored as empty in the error row.
                currentContext = dql(xnl[i], NamespaceNames.cgx(-1368145393)) == NamespaceNames.cgx(-1368145162) ? string.Empty : dql(xnl[i], NamespaceNames.cgx(-1368145393));
                operator1 = dql(xnl[i], NamespaceNames.cgx(-1368145388));
                string contextId = dql(xnl[i], NamespaceNames.cgx(-1368145446));
                relativefield = dql(xnl[i], NamespaceNames.cgx(-1368145367));
                int rowKey = ValueConverter.ckf(dql(xnl[i], NamespaceNames.cgx(-1368195018)));
                string contextText = dqn(contextId, dql(xnl[i], NamespaceNames.cgx(-1368144256)));
                if (xnl1.Count > 0)
                {
                    for (int cCount = 0; cCount < xnl1[0].ChildNodes.Count; cCount++)
                    {
                        XmlNode subxnl = xnl1[0].ChildNodes[cCount];
                        string relElement = subxnl.InnerText.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                        string reltnshipType = dql(subxnl, NamespaceNames.cgx(-1368193087)).Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                        bool chkReltnshipValues = false, chkOperator = false;
                        // Relationship facts are checked only when the definition table holds a
                        // row pairing this element with the related element.
                        DataRow dr321 = dpk.avc(dpk.auk(), NamespaceNames.cgx(-1368193071) + relDcElement + NamespaceNames.cgx(-1368193055) + relElement + NamespaceNames.cgx(-1368147519));
                        if (dr321 != null)
                        {
                            string conditionStr = ValueConverter.cki(dr321[NamespaceNames.cgx(-1368193040)]);
                            // The condition text must contain the separator. The part before its
                            // last occurrence is the prefix used below, and the part after it is
                            // the condition element.
                            string conditionPrefix = conditionStr.Substring(0, conditionStr.LastIndexOf(NamespaceNames.cgx(-1368145266)));
                            conditionStr = conditionStr.Substring(conditionStr.LastIndexOf(NamespaceNames.cgx(-1368145266)) + 1);
                            DataRow dr123 = dpk.avc(dpk.auk(), NamespaceNames.cgx(-1368193151) + conditionStr + NamespaceNames.cgx(-1368147519));

                            // Relationship values are checked only when the condition element's
                            // definition holds the marker and the master table has no entry for
                            // this type and element.
                            if ((ValueConverter.cki(dr123[NamespaceNames.cgx(-1368193130)])).ToLower().Contains(NamespaceNames.cgx(-1368193115)))
                            {
                                chkReltnshipValues = dt_Master.Select(NamespaceNames.cgx(-1368193096) + conditionStr + NamespaceNames.cgx(-1368193209) + reltnshipType + NamespaceNames.cgx(-1368193198) + relDcElement + NamespaceNames.cgx(-1368147519)).Length <= 0;
                            }
                            else
                            {
                                chkReltnshipValues = false;
                            }

                            // The operator check is needed only when the transaction table has no
                            // entry for the related element, type and source element.
                            chkOperator = dt_Transaction.Select(NamespaceNames.cgx(-1368193156) + relElement + NamespaceNames.cgx(-1368193209) + reltnshipType + NamespaceNames.cgx(-1368193269) + relDcElement + NamespaceNames.cgx(-1368147519)).Length <= 0;

                            DataRow relval = dpk.aui().Rows.Find(rowKey);
                            #region reltnshipValues
                            if (chkReltnshipValues == true)
                            {
                                bool chkMonUnit = false;
                                if (relval != null)
                                {
                                    // The relationship counts as met when the rule text, with the
                                    // related element replaced by the condition element, satisfies
                                    // the row's attributes.
                                    chkMonUnit = dpk.avp(operator1.Replace(relElement, conditionStr).Split('>'), ValueConverter.cki(relval[NamespaceNames.cgx(-1368180697)]));
                                }
                                if (ValueConverter.ckb(dr123[NamespaceNames.cgx(-1368193259)]) && chkMonUnit == false)
                                {
                                    myId = dql(xnl[i], NamespaceNames.cgx(-1368144256)).Replace(relElement, conditionStr);
                                    // The fact is expected under the same element name in the same
                                    // context, with the condition element as its value.
                                    XmlNodeList chkXnl = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + xnl[i].Name + NamespaceNames.cgx(-1368193240) + conditionStr + NamespaceNames.cgx(-1368183183) + contextId + NamespaceNames.cgx(-1368138132), dpy);
                                    XmlNodeList chkXnl1 = dpx.SelectNodes(NamespaceNames.cgx(-1368194956) + myId + NamespaceNames.cgx(-1368138132), dpy);
                                    if (chkXnl.Count <= 0)
                                    {
                                        // Skips an error that was already raised for the same
                                        // element, context and source, so a relationship is
                                        // reported only once.
                                        DataRow chkDr = dpk.avc(dpl, NamespaceNames.cgx(-1368185915) + relElement + NamespaceNames.cgx(-1368185869) + contextId + NamespaceNames.cgx(-1368193334) + relDcElement + NamespaceNames.cgx(-1368147519));
                                        if (chkDr == null)
                                        {
                                            // When the expected relation already exists elsewhere,
                                            // the expected-text field drops the original rule and
                                            // keeps only the substituted one.
                                            dqk(xnl[i].Name, NamespaceNames.cgx(-1368193326) + conditionStr.Replace(NamespaceNames.cgx(-1368145825), NamespaceNames.cgx(-1368159868)) + NamespaceNames.cgx(-1368147673) + contextText + NamespaceNames.cgx(-1368144625), 100, string.Empty, currentContext, ReportBase.ErrorCategory.InvalidUnitRef, string.Empty, contextId, relDcElement, (chkXnl1.Count > 0 ? string.Empty : operator1) + NamespaceNames.cgx(-1368139645) + operator1.Replace(relElement, conditionStr), relativefield);
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region Operator
                            if (chkOperator == true)
                            {
                                // Lists every alternate that shares the condition prefix, to test
                                // whether any of them is present.
                                DataRow[] relatedRows = dpk.auk().Select(NamespaceNames.cgx(-1368193383) + relDcElement + NamespaceNames.cgx(-1368193367) + conditionPrefix + NamespaceNames.cgx(-1368145266) + relElement + NamespaceNames.cgx(-1368147519));
                                if (relatedRows != null && relatedRows.Length > 0)
                                {
                                    bool allPresent = true;
                                    bool anyFound = false;
                                    string missingList = string.Empty;
                                    string expectedList = NamespaceNames.cgx(-1368185385) + operator1 + NamespaceNames.cgx(-1368139645);
                                    for (int rowIndex = 0; rowIndex < relatedRows.Length; rowIndex++)
                                    {
                                        string altElement = ValueConverter.cki(relatedRows[rowIndex][NamespaceNames.cgx(-1368145568)]);
                                        DataRow altRow = dpk.avc(dpk.auk(), NamespaceNames.cgx(-1368193151) + altElement + NamespaceNames.cgx(-1368147519));
                                        bool altMatched = false;
                                        if (relval != null)
                                        {
                                            altMatched = dpk.avp(operator1.Replace(relElement, altElement).Split('>'), ValueConverter.cki(relval[NamespaceNames.cgx(-1368180697)]));
                                        }
                                        // An alternate counts only when its definition is flagged
                                        // and its rule text does not match. Alternates that the
                                        // transaction table already covers are passed over.
                                        if (!altMatched && ValueConverter.ckb(altRow[NamespaceNames.cgx(-1368193259)]))
                                        {
                                            if (dt_Transaction.Select(NamespaceNames.cgx(-1368193383) + relDcElement + NamespaceNames.cgx(-1368193358) + altElement + NamespaceNames.cgx(-1368147519)).Length <= 0)
                                            {
                                                allPresent = false;
                                                XmlNodeList altNodes = dpx.SelectNodes(NamespaceNames.cgx(-1368140155) + xnl[i].Name + NamespaceNames.cgx(-1368193240) + altElement + NamespaceNames.cgx(-1368183183) + contextId + NamespaceNames.cgx(-1368138132), dpy);
                                                if (altNodes.Count == 0)
                                                {
                                                    missingList = missingList + altElement + NamespaceNames.cgx(-1368184582);
                                                    expectedList = expectedList + operator1.Replace(relElement, altElement) + NamespaceNames.cgx(-1368184582);
                                                }
                                                else
                                                {
                                                    anyFound = true;
                                                }
                                            }
                                        }
                                    }
                                    // An error is raised only when at least one counted alternate
                                    // was missing and none of them was found in the context.
                                    if (!allPresent && !anyFound)
                                    {
                                        DataRow existing = dpk.avc(dpl, NamespaceNames.cgx(-1368185915) + relElement + NamespaceNames.cgx(-1368193444) + contextId + NamespaceNames.cgx(-1368193334) + relDcElement + NamespaceNames.cgx(-1368147519));
                                        if (existing == null)
                                        {
                                            // The message names each missing alternate, with the
                                            // trailing separators trimmed.
                                            string message = NamespaceNames.cgx(-1368193438) + dqo(operator1) + NamespaceNames.cgx(-1368193493) + relElement.Replace(NamespaceNames.cgx(-1368142973), string.Empty).Replace(NamespaceNames.cgx(-1368142956), string.Empty) + NamespaceNames.cgx(-1368193570) + missingList.Trim(',', ' ').Replace(NamespaceNames.cgx(-1368142973), string.Empty).Replace(NamespaceNames.cgx(-1368142956), string.Empty) + NamespaceNames.cgx(-1368193559) + contextText + NamespaceNames.cgx(-1368144625);
                                            dqk(xnl[i].Name, message, 101, string.Empty, currentContext, ReportBase.ErrorCategory.Invalid, string.Empty, contextId, relDcElement, expectedList, relativefield);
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

        // Rows are sorted, then numbered from 1 in that order. ToTable copies them in the view's
        // order, so the returned numbering is contiguous.
        DataView dtDefaultView = dpl.DefaultView;
        dtDefaultView.Sort = NamespaceNames.cgx(-1368145322);
        for (int defaultCount = 0; defaultCount < dtDefaultView.Count; defaultCount++)
        {
            dtDefaultView[defaultCount][NamespaceNames.cgx(-1368145274)] = defaultCount + 1;
        }
        DataTable dt_errorInfo = dtDefaultView.ToTable();

        return dt_errorInfo;
    }

    private int CompareDates(string first, string second)
    {
        // Compares the year, then the month, then the day, reading fixed positions from text laid
        // out with the day at 0-1, the month at 3-4 and the year at 6-9. Example: the text at 6
        // reads 2016 in one value and 2015 in the other, so the first is later whatever the day
        // and month. Every value must be at least ten characters long.
        int result = String.Compare(first, 6, second, 6, 4);
        if (result == 0)
            result = String.Compare(first, 3, second, 3, 2);
        if (result == 0)
            result = String.Compare(first, 0, second, 0, 2);
        return result;
    }

    public DateTime ParseLatestDate(object value)
    {
        string text = ValueConverter.cki(value);
        // Trimming commas first keeps a leading or trailing comma from producing an empty entry at
        // either end of the list.
        var dates = text.Trim(',').Split(',');
        var earliest = NamespaceNames.cgx(-1368193641);
        var latest = NamespaceNames.cgx(-1368193626);
        foreach (var date in dates)
        {
            if (CompareDates(date, earliest) < 0) earliest = date;
            if (CompareDates(date, latest) > 0) latest = date;
        }
        // Only the latest date is parsed and returned. ParseExact throws a FormatException when
        // that text does not match the format, so every entry in the list must use the same fixed
        // layout CompareDates reads.
        DateTime result = DateTime.ParseExact(latest, NamespaceNames.cgx(-1368142843), null);
        return result;
    }

    /// <summary>
    /// Each value must match the pattern. A tuple member's error also carries the tuple fields, so
    /// that the row points at the exact tuple row.
    /// </summary>
    private void ValidatePan(string element, XmlNodeList nodes, bool useParent)
    {
        string nodeName = string.Empty;
        string pattern = NamespaceNames.cgx(-1368199671);
        for (int index = 0; index < nodes.Count; index++)
        {
            currentContext = dql(nodes[index], NamespaceNames.cgx(-1368145393));
            // With useParent set, the error names the parent element instead of the fact itself.
            if (useParent == true)
            {
                nodeName = nodes[index].ParentNode.Name.Replace(':', '_');
            }
            else
            {
                nodeName = nodes[index].Name.Replace(':', '_');
            }
            if (!Regex.IsMatch(ValueConverter.cki(nodes[index].InnerText), pattern))
            {
                if (dql(nodes[index], NamespaceNames.cgx(-1368145406)) == string.Empty)
                {
                    dqk(element, NamespaceNames.cgx(-1368193711) + nodes[index].InnerText + NamespaceNames.cgx(-1368193691) + dql(nodes[index], NamespaceNames.cgx(-1368144256)) + NamespaceNames.cgx(-1368144625), 13, nodeName, currentContext, ReportBase.ErrorCategory.ValidPANNumber, dql(nodes[index], NamespaceNames.cgx(-1368144256)));
                }
                else
                {
                    dqk(element, NamespaceNames.cgx(-1368193711) + nodes[index].InnerText + NamespaceNames.cgx(-1368193772) + dql(nodes[index], NamespaceNames.cgx(-1368145406)) + NamespaceNames.cgx(-1368144625), 13, nodeName, currentContext, ReportBase.ErrorCategory.ValidPANNumber, dql(nodes[index], NamespaceNames.cgx(-1368144256)), dql(nodes[index], NamespaceNames.cgx(-1368145406)), dql(nodes[index], NamespaceNames.cgx(-1368145388)), dql(nodes[index], NamespaceNames.cgx(-1368145367)));
                }
            }
        }
    }

    private void ValidatePercent(string element, XmlNodeList nodes, bool useParent)
    {
        string nodeName = string.Empty;
        string unitRef = string.Empty;
        for (int index = 0; index < nodes.Count; index++)
        {
            currentContext = dql(nodes[index], NamespaceNames.cgx(-1368145393));
            unitRef = dql(nodes[index], NamespaceNames.cgx(-1368144256));
            // Values from 0 to 100, ends included, pass. Anything outside that range is reported
            // once per fact.
            if (ValueConverter.ckd(nodes[index].InnerText) > 100 || ValueConverter.ckd(nodes[index].InnerText) < 0)
            {
                dqk(element, NamespaceNames.cgx(-1368193848) + unitRef, 5, nodeName, currentContext, ReportBase.ErrorCategory.Percent, unitRef);
            }
        }
    }

    /// <summary>
    /// Every value that occurs more than once gets one error. Example: [A, B, A] finds A at index 0
    /// and again at index 2, and the second report is dropped by the existing-row check below.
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
                    string elementKey = dcElement.Replace(NamespaceNames.cgx(-1368159868), NamespaceNames.cgx(-1368145825));
                    if (tupleId == string.Empty)
                    {
                        message = NamespaceNames.cgx(-1368193909) + duplicate + NamespaceNames.cgx(-1368193898) + dqn(contextRef, unitRef) + NamespaceNames.cgx(-1368144625);
                        // Avoids adding an identical message for this element twice.
                        if (dpl.Select(NamespaceNames.cgx(-1368186811) + elementKey + NamespaceNames.cgx(-1368193859) + message + NamespaceNames.cgx(-1368147519)).Length <= 0)
                        {
                            dpl = dqk(dcElement, message, 10, dcElement.Replace(':', '_'), string.Empty, ReportBase.ErrorCategory.DuplicateElement, unitRef, contextRef);
                        }
                    }
                    else
                    {
                        message = NamespaceNames.cgx(-1368193909) + duplicate + NamespaceNames.cgx(-1368193982) + tupleId.Replace(NamespaceNames.cgx(-1368142973), string.Empty).Replace(NamespaceNames.cgx(-1368142956), string.Empty).Replace(NamespaceNames.cgx(-1368142664), string.Empty) + NamespaceNames.cgx(-1368147673) + dqn(contextRef, unitRef) + NamespaceNames.cgx(-1368144625);
                        if (dpl.Select(NamespaceNames.cgx(-1368186811) + elementKey + NamespaceNames.cgx(-1368193859) + message + NamespaceNames.cgx(-1368147519)).Length <= 0)
                        {
                            dpl = dqk(dcElement, message, 10, dcElement.Replace(':', '_'), string.Empty, ReportBase.ErrorCategory.DuplicateElement, unitRef, contextRef, tupleId, string.Empty, tupleRef);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Creates the instant contexts when they are absent and registers them under a key built from
    /// the year before and the year of the date. Example: a date in 2016 is keyed with 2015 and
    /// 2016. Returns true only when the duration context is missing, after recording that error.
    /// </summary>
    private bool EnsureContexts()
    {
        string text = String.Empty;
        PeriodInfo contxt = new PeriodInfo();
        if (dpv == null)
        {
            text = String.Empty;
            contxt.fo(Enums.CalcMode.Instant);
            contxt.fu(ValueConverter.cko(dpq));
            string prevFYear = ValueConverter.cki(dpq.Year - 1);
            contxt.fm(NamespaceNames.cgx(-1368193921) + prevFYear + NamespaceNames.cgx(-1368193934) + ValueConverter.cki(dpq.Year));
            text = NamespaceNames.cgx(-1368193921) + prevFYear + NamespaceNames.cgx(-1368193934) + ValueConverter.cki(dpq.Year);
            dpm[text] = contxt;
            dpv = contxt;
        }

        // The previous-period instant context is built only when a previous period exists.
        if (dpu != null && dpw == null)
        {
            text = String.Empty;
            contxt.fo(Enums.CalcMode.Instant);
            contxt.fu(ValueConverter.cko(dps));
            string prevFYear = ValueConverter.cki(dps.Year - 1);
            contxt.fm(NamespaceNames.cgx(-1368193921) + prevFYear + NamespaceNames.cgx(-1368193934) + ValueConverter.cki(dps.Year));
            text = NamespaceNames.cgx(-1368193921) + prevFYear + NamespaceNames.cgx(-1368193934) + ValueConverter.cki(dps.Year);
            dpm[text] = contxt;
            dpw = contxt;
        }

        if (dpt == null)
        {
            /* Duration context Missing*/
            string elementName = NamespaceNames.cgx(-1368194042);
            // Records the missing-context error with the period start and end in the message, so
            // that the caller can return at once.
            dqk(elementName, NamespaceNames.cgx(-1368194002) + dpp.ToString(NamespaceNames.cgx(-1368142843)) + NamespaceNames.cgx(-1368142828) + dpq.ToString(NamespaceNames.cgx(-1368142843)) + NamespaceNames.cgx(-1368144625), 0, string.Empty, string.Empty, ReportBase.ErrorCategory.NoContextFound, string.Empty);
            return true;
        }
        return false;
    }
}
