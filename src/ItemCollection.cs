/*
 * Specialises RuleEvaluator to decide which rows and elements go into an export and how their
 * values are written. A company table loaded at construction drives ShouldIncludeElement.
 * ShouldSkipRow layers flag, context, override-dictionary and kind checks, calling
 * ShouldIncludeElement, IsHeaderCode and IsDisplayable along the way, and it consults a director
 * table only after Initialize has set bAdd and tDirector together. FormatValue, BuildLabel and
 * ResolveNote shape the output text, and CopyCompanyValues fills a row's value column for one
 * context from director and other source rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

public sealed class ItemCollection : RuleEvaluator
{
    /// <summary>
    /// Keyed on one column; it is null unless the latest Initialize call had bAddNewElement true.
    /// </summary>
    DataTable tDirector = null;
    /// <summary>
    /// Loaded once per instance by either constructor, read by ShouldIncludeElement and returned by
    /// GetAccountTable.
    /// </summary>
    DataTable tCompany = null;
    /// <summary>
    /// Copy of Initialize's bAddNewElement; ShouldSkipRow looks up tDirector only when it is true.
    /// </summary>
    bool bAdd = false;

    /// <summary>
    /// Loads the company table eagerly, so a loader failure surfaces during construction.
    /// </summary>
    public ItemCollection()
    {
        tCompany = OptionFactory.CreateLoader(true).LoadTable(NamespaceNames.GetString(-1368164275));
    }

    /// <summary>
    /// Passes sCPath to the base constructor and loads the same company table as the parameterless
    /// constructor.
    /// </summary>
    public ItemCollection(string sCPath)
        : base(sCPath)
    {
        tCompany = OptionFactory.CreateLoader(true).LoadTable(NamespaceNames.GetString(-1368164275));
    }



    /// <summary>
    /// Returns the same table instance that ShouldIncludeElement filters, not a copy.
    /// </summary>
    public override DataTable GetAccountTable()
    {
        return tCompany;
    }

    /// <summary>
    /// Check if this element should be included in export.
    /// </summary>
    public override bool ShouldIncludeElement(string sElement, string sContext, bool bAbstract)
    {

        // Selects company rows for this element. The name, with two substrings replaced, is
        // spliced between a fixed prefix and suffix to form the DataTable filter expression.
        DataRow[] drr = tCompany.Select(NamespaceNames.GetString(-1368164340) + sElement.Replace(NamespaceNames.GetString(-1368142956), NamespaceNames.GetString(-1368142697)).Replace(NamespaceNames.GetString(-1368142973), NamespaceNames.GetString(-1368142714)) + NamespaceNames.GetString(-1368147519));
        foreach (DataRow dr in drr)
        {
            // A matching row whose column equals the constant, compared case-insensitively, blocks
            // the element outright in consolidated mode. In standalone mode it blocks the element
            // unless bAbstract is true, and an abstract standalone element goes on to the list
            // checks below.
            if (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368140036)]).ToLower() == NamespaceNames.GetString(-1368164328).ToLower())
            {
                if (ConsolidationMode == Enums.ConsolidationMode.Consolidated)
                {
                    return false;
                }
                else
                {
                    if (!bAbstract)
                    {
                        return false;
                    }
                }
            }
        }


        // List checks run in a fixed order and the first hit decides. Included elements win even
        // when their context is excluded, and abstract-only elements are kept only for abstract
        // rows. After that, excluded contexts and abstract-only contexts are rejected.
        // Array.IndexOf matches exact, case-sensitive strings.
        if (ConsolidationMode == Enums.ConsolidationMode.Consolidated)
        {
            if (Array.IndexOf(ExportLists.ConsolidatedIncludedElements, sElement) >= 0)
            {
                return true;
            }

            if (Array.IndexOf(ExportLists.ConsolidatedAbstractElements, sElement) >= 0)
            {
                if (bAbstract)
                {
                    return true;
                }
                return false;
            }

            // For example, a consolidated element absent from both element lists but with its
            // context in ConsolidatedExcludedContexts returns false; if neither the element nor
            // the context is listed, the method falls through to true.
            if (Array.IndexOf(ExportLists.ConsolidatedExcludedContexts, sContext) >= 0)
            {
                return false;
            }

            if (Array.IndexOf(ExportLists.ConsolidatedAbstractContexts, sContext) >= 0 && !bAbstract)
            {
                return false;
            }
        }
        else if (ConsolidationMode == Enums.ConsolidationMode.Standalone)
        {
            if (Array.IndexOf(ExportLists.StandaloneIncludedElements, sElement) >= 0)
            {
                return true;
            }

            if (Array.IndexOf(ExportLists.StandaloneAbstractElements, sElement) >= 0)
            {
                if (bAbstract)
                {
                    return true;
                }
                return false;
            }

            if (Array.IndexOf(ExportLists.StandaloneExcludedContexts, sContext) >= 0)
            {
                return false;
            }

            if (Array.IndexOf(ExportLists.StandaloneAbstractContexts, sContext) >= 0 && !bAbstract)
            {
                return false;
            }
        }

        // Reached when no rule above decided, including for any ConsolidationMode value other than
        // the two named members.
        return true;
    }

    /// <summary>
    /// Maps a lowercased key to a fixed code. The constants are compared as returned, so only
    /// lowercase constants can match. Unmatched keys return sDefultColor unchanged.
    /// </summary>
    public override string ResolveCode(string sColor, string sDefultColor)
    {
        sColor = sColor.ToLower();
        if (sColor == NamespaceNames.GetString(-1368168607))
        {
            return NamespaceNames.GetString(-1368168692);
        }
        else if (sColor == NamespaceNames.GetString(-1368168824))
        {
            return NamespaceNames.GetString(-1368164303);
        }
        else if (sColor == NamespaceNames.GetString(-1368168673) || sColor == NamespaceNames.GetString(-1368168663) || sColor == NamespaceNames.GetString(-1368168768))
        {
            return NamespaceNames.GetString(-1368168726);
        }
        return sDefultColor;
    }

    /// <summary>
    /// Uses the same keys as the second and third branches of ResolveCode and caps them at 100; the
    /// first ResolveCode key is not listed here and gets iDefultSize.
    /// </summary>
    public override int ResolveMaxLength(string sColor, int iDefultSize)
    {
        sColor = sColor.ToLower();
        if (sColor == NamespaceNames.GetString(-1368168824))
        {
            return 100;
        }
        else if (sColor == NamespaceNames.GetString(-1368168673) || sColor == NamespaceNames.GetString(-1368168663) || sColor == NamespaceNames.GetString(-1368168768))
        {
            return 100;
        }
        return iDefultSize;
    }

    public override bool Initialize(bool bInclude, DataTable tElements,
                                        DataTable tLables, DataTable tMember, DataTable tPreElements, DataTable tPre,
                                        string sPreRole, string sNegPreRole, Enums.AuditKind rType, bool bAddNewElement, string sCName, out string dtt)
    {
        // Reset on every call so that a director table from an earlier call does not survive a
        // call with bAddNewElement false.
        tDirector = null;
        Kind = rType;
        bAdd = bAddNewElement;
        if (bAddNewElement)
        {
            tDirector = OptionFactory.CreateLoader(true).LoadTable(NamespaceNames.GetString(-1368246732));
            // The primary key on this column is what lets ShouldSkipRow call Rows.Find; Find
            // throws MissingPrimaryKeyException on a table without one.
            tDirector.PrimaryKey = new DataColumn[] { tDirector.Columns[NamespaceNames.GetString(-1368162371)] };
        }

        // Kind, bAdd and tDirector are set before delegating, and the out value comes straight
        // from the base implementation.
        return base.Initialize(bInclude, tElements, tLables, tMember, tPreElements, tPre, sPreRole, sNegPreRole, rType, bAddNewElement, sCName, out dtt);
    }


    protected override SheetLayout CreateLayout()
    {
        return base.CreateLayout();
    }

    /// <summary>
    /// Returns true to leave the row out of the export for context sContext. Checks run top to
    /// bottom and the first one that returns decides, so reordering them changes which rows
    /// survive.
    /// </summary>
    protected override bool ShouldSkipRow(DataRow dr, string sContext, bool bConsiderPre)
    {
        // Rows with the flag column set, or whose column holds the constant (lowercased before
        // comparing), are skipped before anything else.
        if (ValueConverter.ToBool(dr[NamespaceNames.GetString(-1368159797)]) || ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368144241)]).ToLower() == NamespaceNames.GetString(-1368173230))
        {
            return true;
        }
        DataRow drDir = null;
        if (bAdd)
        {
            // The lookup key is the element name with the same two substitutions
            // ShouldIncludeElement applies. Find returns null when no row has that key, and a null
            // drDir keeps the large block below from running.
            drDir = tDirector.Rows.Find(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).Replace(NamespaceNames.GetString(-1368142956), NamespaceNames.GetString(-1368142697)).Replace(NamespaceNames.GetString(-1368142973), NamespaceNames.GetString(-1368142714)));
        }


        // When either ats or att is set, every row in this one context is skipped.
        if (ats || att)
        {
            if (sContext == NamespaceNames.GetString(-1368165073))
            {
                return true;
            }
        }
        // The element check treats the row as abstract exactly when sContext equals PrimaryContext.
        if (!ShouldIncludeElement(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]), ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368165621)]), sContext == PrimaryContext))
        {
            return true;
        }
        // Four elements are always dropped from this context, in addition to the ats/att rule
        // above.
        if (sContext == NamespaceNames.GetString(-1368165073))
        {
            if (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower() == NamespaceNames.GetString(-1368162485).ToLower()
                || ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower() == NamespaceNames.GetString(-1368162450).ToLower()
                || ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower() == NamespaceNames.GetString(-1368162547).ToLower()
                || ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower() == NamespaceNames.GetString(-1368162541).ToLower())
            {
                return true;
            }
        }

        // For balance-sheet exports these two elements are dropped unless their value in this
        // context is positive. For example, 0 or -250 in the value column skips the row, while 10
        // leaves it for later checks.
        if (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower() == NamespaceNames.GetString(-1368162508).ToLower()
            || ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower() == NamespaceNames.GetString(-1368162578).ToLower())
        {
            if (Kind == Enums.AuditKind.BalanceSheet && ValueConverter.ToDouble(dr[NamespaceNames.GetString(-1368159762) + sContext]) <= 0)
            {
                return true;
            }
        }



        // Entered only for newly added elements: the per-context flag is off, one column is blank,
        // the kind column is not the constant, the row has no override entry and a director row
        // exists. Every path inside returns, so such rows never reach the checks after the block.
        if (!ValueConverter.ToBool(dr[NamespaceNames.GetString(-1368159775) + sContext]) && bAdd && (ValueConverter.IsBlank(dr[NamespaceNames.GetString(-1368247012)]) && (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368189749)]).ToLower() != NamespaceNames.GetString(-1368165162).ToLower()) && (!IsInOverrideDictionary(dr, sContext)) && drDir != null))
        {
            // The director row's mode column ties the element to standalone only, to consolidated
            // only, or to the primary context only.
            if (ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368246994)]).ToLower() == NamespaceNames.GetString(-1368140272).ToLower() && ConsolidationMode != Enums.ConsolidationMode.Standalone)
            {
                return true;
            }

            if (ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368246994)]).ToLower() == NamespaceNames.GetString(-1368140234).ToLower() && ConsolidationMode != Enums.ConsolidationMode.Consolidated)
            {
                return true;
            }

            if (ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368246994)]).ToLower() == NamespaceNames.GetString(-1368140301).ToLower() && sContext != PrimaryContext)
            {
                return true;
            }

            // This element is kept in the primary context before the type check below can drop it. The
            // same rule is repeated after this block for the other rows.
            if (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]) == NamespaceNames.GetString(-1368167190) && sContext == PrimaryContext)
            {
                return false;
            }

            // Only text-typed elements can be kept here; any other type is skipped.
            if (!RuleEvaluator.IsTextType(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368144800)])))
            {
                return true;
            }
            // Text elements that reach this point are still skipped in the special context.
            if (sContext == NamespaceNames.GetString(-1368165073))
            {
                return true;
            }


            // PL keeps header codes and BalanceSheet keeps displayable names. For any other Kind,
            // or for a name that fails its test, the row is skipped at the final return.
            if (Kind == Enums.AuditKind.PL && IsHeaderCode(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368165621)])))
            {
                return false;
            }
            if (Kind == Enums.AuditKind.BalanceSheet && 
                IsDisplayable(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368165621)])))
            {
                return false;
            }

            return true;
        }

        if (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]) == NamespaceNames.GetString(-1368167190) && sContext == PrimaryContext)
        {
            return false;
        }


        // Rows with the flag set for this context and both value columns blank are dropped.
        if (ValueConverter.ToBool(dr[NamespaceNames.GetString(-1368159775) + sContext])
            && ValueConverter.IsBlank(dr[NamespaceNames.GetString(-1368159762) + sContext])
            && ValueConverter.IsBlank(dr[NamespaceNames.GetString(-1368165525) + sContext]))
        {
            return true;
        }

        // Any row whose flag is off for this context, or that has an override entry, is skipped,
        // so rows that reach the kind checks below have the flag set.
        if (!ValueConverter.ToBool(dr[NamespaceNames.GetString(-1368159775) + sContext])
            || IsInOverrideDictionary(dr, sContext))
        {
            return true;
        }

        // Flagged rows whose kind column equals the constant are skipped as well; this is the same
        // constant that IsInOverrideDictionary treats specially.
        if (ValueConverter.ToBool(dr[NamespaceNames.GetString(-1368159775) + sContext])
            && ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368189749)]).ToLower() == NamespaceNames.GetString(-1368165162).ToLower())
        {
            return true;
        }


        if (Kind == Enums.AuditKind.PL)
        {
            // The list lookup uses the lowercased element name, so entries in PLExcludedElements
            // (and BalanceSheetExcludedElements below) have to be lowercase to match.
            if (!IsHeaderCode(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368165621)]))
                || Array.IndexOf(ExportLists.PLExcludedElements, ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower()) > -1)
            {
                return true;
            }
        }
        // Balance-sheet rows are kept only when IsDisplayable accepts the name and the lowercased
        // element is not in BalanceSheetExcludedElements.
        if (Kind == Enums.AuditKind.BalanceSheet)
        {
            if (!IsDisplayable(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368165621)]))
                || Array.IndexOf(ExportLists.BalanceSheetExcludedElements, ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower()) > -1)
            {
                return true;
            }
        }
        // Rows of the other Kind values that survive all the checks above are kept.
        return false;
    }

    /// <summary>
    /// Builds the lookup key from up to three parts joined by the same separator: the optional
    /// column value, the element name, then the context. For a row of the special kind, the context
    /// is replaced by the fixed context used elsewhere in ShouldSkipRow, so every context of that
    /// row checks one shared key.
    /// </summary>
    protected override bool IsInOverrideDictionary(DataRow dr, string sContext)
    {

        if (dr.Table.Columns.Contains(NamespaceNames.GetString(-1368189749)) && ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368189749)]).ToLower() == NamespaceNames.GetString(-1368165162).ToLower())
        {
            sContext = NamespaceNames.GetString(-1368165073);
        }

        if (dr.Table.Columns.Contains(NamespaceNames.GetString(-1368159576)))
        {
            return OverrideDictionary.ContainsKey(ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368159576)]) + NamespaceNames.GetString(-1368165605) + ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]) + NamespaceNames.GetString(-1368165605) + sContext);
        }


        // Without that column the key starts with the bare separator (separator + element +
        // separator + context), so only entries stored with an empty first part can match.
        return OverrideDictionary.ContainsKey(NamespaceNames.GetString(-1368165605) + (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)])) + NamespaceNames.GetString(-1368165605) + sContext);
    }

    /// <summary>
    /// A name counts as displayable when it is not a header code or is also a footer code. Several
    /// names appear in both lists, so both tests are true for them and they stay displayable. A
    /// name that is only a header code is the one case that returns false.
    /// </summary>
    public bool IsDisplayable(string sName)
    {
        sName = sName.ToLower();
        if (!IsHeaderCode(sName) || IsFooterCode(sName))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both sides of every comparison are lowercased, so header and footer matching ignores case.
    /// </summary>
    public bool IsHeaderCode(string sName)
    {
        sName = sName.ToLower();
        if (sName == NamespaceNames.GetString(-1368246985).ToLower() || sName == NamespaceNames.GetString(-1368247159).ToLower() || sName == NamespaceNames.GetString(-1368247192).ToLower() || sName == NamespaceNames.GetString(-1368247258).ToLower()
            || sName == NamespaceNames.GetString(-1368245345).ToLower() || sName == NamespaceNames.GetString(-1368245385).ToLower()
            || sName == NamespaceNames.GetString(-1368245522).ToLower() || sName == NamespaceNames.GetString(-1368245691).ToLower()
            || sName == NamespaceNames.GetString(-1368245700).ToLower()
            || sName == NamespaceNames.GetString(-1368245869).ToLower() || sName == NamespaceNames.GetString(-1368246006).ToLower()
            || sName == NamespaceNames.GetString(-1368175912).ToLower() || sName == NamespaceNames.GetString(-1368246038).ToLower()
            || sName == NamespaceNames.GetString(-1368246166).ToLower() || sName == NamespaceNames.GetString(-1368246209).ToLower())
        {
            return true;
        }
        return false;
    }

    public bool IsFooterCode(string sName)
    {
        sName = sName.ToLower();
        if (sName == NamespaceNames.GetString(-1368244237).ToLower() || sName == NamespaceNames.GetString(-1368139295).ToLower() || sName == NamespaceNames.GetString(-1368139456).ToLower() || sName == NamespaceNames.GetString(-1368244303).ToLower() || sName == NamespaceNames.GetString(-1368244470).ToLower()
            || sName == NamespaceNames.GetString(-1368244515).ToLower() || sName == NamespaceNames.GetString(-1368244584).ToLower() || sName == NamespaceNames.GetString(-1368244632).ToLower() || sName == NamespaceNames.GetString(-1368244677).ToLower()
            || sName == NamespaceNames.GetString(-1368244847).ToLower()
            || sName == NamespaceNames.GetString(-1368244877).ToLower() || sName == NamespaceNames.GetString(-1368245046).ToLower() || sName == NamespaceNames.GetString(-1368245089).ToLower()
            || sName == NamespaceNames.GetString(-1368245160).ToLower() || sName == NamespaceNames.GetString(-1368245210).ToLower() || sName == NamespaceNames.GetString(-1368140102).ToLower()
            || sName == NamespaceNames.GetString(-1368259681).ToLower()
            || sName == NamespaceNames.GetString(-1368259759).ToLower()
            || sName == NamespaceNames.GetString(-1368259804).ToLower() || sName == NamespaceNames.GetString(-1368259956).ToLower() || sName == NamespaceNames.GetString(-1368246038).ToLower()
            || sName == NamespaceNames.GetString(-1368246166).ToLower()
            || sName == NamespaceNames.GetString(-1368246209).ToLower() || sName == NamespaceNames.GetString(-1368260002).ToLower() || sName == NamespaceNames.GetString(-1368260033).ToLower()
            || sName == NamespaceNames.GetString(-1368260100).ToLower() || sName == NamespaceNames.GetString(-1368260165).ToLower() || sName == NamespaceNames.GetString(-1368260234).ToLower()
            || sName == NamespaceNames.GetString(-1368260405).ToLower() || sName == NamespaceNames.GetString(-1368194294).ToLower() || sName == NamespaceNames.GetString(-1368260477).ToLower()
            || sName == NamespaceNames.GetString(-1368260527).ToLower() || sName == NamespaceNames.GetString(-1368258593).ToLower() || sName == NamespaceNames.GetString(-1368258664).ToLower()
            || sName == NamespaceNames.GetString(-1368258709).ToLower() || sName == NamespaceNames.GetString(-1368258757).ToLower() || sName == NamespaceNames.GetString(-1368258832).ToLower()
            || sName == NamespaceNames.GetString(-1368258981).ToLower() || sName == NamespaceNames.GetString(-1368259020).ToLower() || sName == NamespaceNames.GetString(-1368175912).ToLower())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Takes the row's text from the column that IsInOverrideDictionary uses as its optional first
    /// key part, and replaces each occurrence of a placeholder with sKey wrapped in a fixed prefix
    /// and suffix.
    /// </summary>
    protected override string BuildLabel(DataRow dr, string sKey)
    {
        return ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368159576)]).Replace(NamespaceNames.GetString(-1368159868), NamespaceNames.GetString(-1368147673) + sKey + NamespaceNames.GetString(-1368175839));
    }

    protected override string FormatValue(DataRow dr, DataRow drY, string sKey)
    {
        // The special element ignores its stored value. BalanceSheet and PL get fixed strings,
        // while other kinds fall through to the raw value at the end.
        if (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]) == NamespaceNames.GetString(-1368167190))
        {
            if (Kind == Enums.AuditKind.BalanceSheet)
            {
                return NamespaceNames.GetString(-1368192166);
            }
            else if (Kind == Enums.AuditKind.PL)
            {
                return NamespaceNames.GetString(-1368259195);
            }
        }
        else
        {
            // The data type is read from drY, but the value is read from dr, from the column
            // suffixed with sKey.
            if (RuleEvaluator.IsBooleanType(ValueConverter.ToStr(drY[NamespaceNames.GetString(-1368144800)])))
            {
                return ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368159762) + sKey]).ToLower();
            }
            else if (RuleEvaluator.IsPercentType(ValueConverter.ToStr(drY[NamespaceNames.GetString(-1368144800)])) || RuleEvaluator.IsPureType(ValueConverter.ToStr(drY[NamespaceNames.GetString(-1368144800)])))
            {
                // Percent and pure values are divided by 100 and rounded to four places with
                // Decimal.Round's default banker's rounding: 12.5 gives 0.125, and 12.345 gives
                // 0.12345, which rounds to 0.1234. ToString uses the current culture's decimal
                // separator.
                return Decimal.Round(ValueConverter.ToDecimal(dr[NamespaceNames.GetString(-1368159762) + sKey]) / 100, 4).ToString();
            }
            else if (RuleEvaluator.IsTextBlockType(ValueConverter.ToStr(drY[NamespaceNames.GetString(-1368144800)])))
            {
                // Text blocks come from a separate column rather than the value column.
                return ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368165525) + sKey]);
            }
        }
        // Any other type returns the value column as text, unconverted.
        return ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368159762) + sKey]);
    }

    /// <summary>
    /// ReSets the context
    /// </summary>
    protected override string ResolveNote(DataRow dr, DataRow drY, string sContext, string sContextInFile)
    {
        // When Settings.UseFixedNote is set, this element gets a fixed note in place of the
        // context read from the file.
        if (Settings.UseFixedNote && ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower() == NamespaceNames.GetString(-1368166240).ToLower())
        {
            return NamespaceNames.GetString(-1368166330);
        }
        return sContextInFile;
    }

    /// <summary>
    /// Copies director and company values into the row's value column for context sContext. Only
    /// rows whose kind column matches one of two constants are touched. At most one write happens, and
    /// the method returns after it.
    /// </summary>
    public override void CopyCompanyValues(DataRow dr, DataRow drDir, DataRow drEmpty, string sContext, DateTime tPYear, DateTime tCYear, Enums.ConsolidationMode mode)
    {
        // Lowercased once here; every element test below also lowercases its constant, so element
        // matching ignores case.
        string sElement = ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368130077)]).ToLower();

        if (ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368163277)]).ToLower() == NamespaceNames.GetString(-1368175912).ToLower() ||
            ValueConverter.ToStr(dr[NamespaceNames.GetString(-1368163277)]).ToLower() == NamespaceNames.GetString(-1368206968).ToLower())
        {
            // Two element names share one director source column here and in several later pairs.
            // The write happens only in the primary context; in any other context the code drops
            // through to the next test.
            if (sElement == NamespaceNames.GetString(-1368166240).ToLower() || sElement == NamespaceNames.GetString(-1368205206).ToLower())
            {
                if (sContext == PrimaryContext)
                {
                    // An empty source value leaves the row unchanged.
                    if (ValueConverter.IsEmpty(drDir[NamespaceNames.GetString(-1368175942)]))
                    {
                        return;
                    }
                    // The value column for this context is named by a fixed prefix plus sContext,
                    // the same naming that ShouldSkipRow and FormatValue use.
                    dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368175942)]);
                    return;
                }
            }
            // Same shape as above, with a different source column of drDir.
            if (sElement == NamespaceNames.GetString(-1368176055).ToLower() || sElement == NamespaceNames.GetString(-1368205298).ToLower())
            {
                if (sContext == PrimaryContext)
                {
                    if (ValueConverter.IsEmpty(drDir[NamespaceNames.GetString(-1368176027)]))
                    {
                        return;
                    }
                    dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368176027)]);
                    return;
                }
            }
            // The else chains mean later elements are tested only when this element-and-context
            // pair does not match. A match whose source is empty leaves the method
            // without writing.
            if (sElement == NamespaceNames.GetString(-1368176005).ToLower() && sContext == PrimaryContext)
            {
                if (!ValueConverter.IsEmpty(drDir[NamespaceNames.GetString(-1368176112)]))
                {
                    dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368176112)]);
                    return;
                }
            }
            else
            {
                if (sElement == NamespaceNames.GetString(-1368176090).ToLower() || sElement == NamespaceNames.GetString(-1368203322).ToLower())
                {
                    if (sContext == PrimaryContext)
                    {
                        if (ValueConverter.IsEmpty(drDir[NamespaceNames.GetString(-1368176169)]))
                        {
                            return;
                        }
                        dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368176169)]);
                        return;
                    }
                }
                if (sElement == NamespaceNames.GetString(-1368176151).ToLower() && sContext == PrimaryContext)
                {
                    if (!ValueConverter.IsEmpty(drDir[NamespaceNames.GetString(-1368176242)]))
                    {
                        dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drDir[NamespaceNames.GetString(-1368176242)]);
                        return;
                    }
                }
                else
                {
                    if (sElement == NamespaceNames.GetString(-1368176231).ToLower())
                    {
                        // Written in every context, not only the primary one: the previous year, then a
                        // separator, then the current year, both in the same format.
                        dr[NamespaceNames.GetString(-1368159762) + sContext] = tPYear.ToString(NamespaceNames.GetString(-1368153990)) + NamespaceNames.GetString(-1368147741) + tCYear.ToString(NamespaceNames.GetString(-1368153990));
                        return;
                    }
                    if (sElement == NamespaceNames.GetString(-1368176310).ToLower() || sElement == NamespaceNames.GetString(-1368203374).ToLower())
                    {
                        if (!ValueConverter.IsEmpty(drEmpty[NamespaceNames.GetString(-1368176287)]))
                        {
                            // The previous year is written only when the drEmpty column is not
                            // empty. The current year below is written unconditionally in any
                            // context.
                            dr[NamespaceNames.GetString(-1368159762) + sContext] = tPYear.ToString(NamespaceNames.GetString(-1368148357));
                            return;
                        }
                    }
                    else
                    {
                        if (sElement == NamespaceNames.GetString(-1368176369).ToLower() || sElement == NamespaceNames.GetString(-1368203449).ToLower())
                        {
                            dr[NamespaceNames.GetString(-1368159762) + sContext] = tCYear.ToString(NamespaceNames.GetString(-1368148357));
                            return;
                        }
                        // Writes the enum name, so Standalone mode stores "Standalone" and
                        // Consolidated stores "Consolidated".
                        if (sElement == NamespaceNames.GetString(-1368176344).ToLower() && sContext == PrimaryContext)
                        {
                            dr[NamespaceNames.GetString(-1368159762) + sContext] = mode.ToString();
                            return;
                        }
                        if (sElement == NamespaceNames.GetString(-1368176425).ToLower() || sElement == NamespaceNames.GetString(-1368203394).ToLower())
                        {
                            if (sContext == PrimaryContext)
                            {
                                // A fixed constant, independent of any source row.
                                dr[NamespaceNames.GetString(-1368159762) + sContext] = NamespaceNames.GetString(-1368186202);
                                return;
                            }
                        }
                        // These remaining sources come from drEmpty, not drDir.
                        if (sElement == NamespaceNames.GetString(-1368176503).ToLower() || sElement == NamespaceNames.GetString(-1368203498).ToLower())
                        {
                            if (sContext == PrimaryContext)
                            {
                                if (ValueConverter.IsEmpty(drEmpty[NamespaceNames.GetString(-1368176460)]))
                                {
                                    return;
                                }
                                dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drEmpty[NamespaceNames.GetString(-1368176460)]);
                                return;
                            }
                        }
                        // Only the first matching branch of this else-if chain runs.
                        if (sElement == NamespaceNames.GetString(-1368176571).ToLower() && sContext == PrimaryContext)
                        {
                            if (!ValueConverter.IsEmpty(drEmpty[NamespaceNames.GetString(-1368176538)]))
                            {
                                dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drEmpty[NamespaceNames.GetString(-1368176538)]);
                                return;
                            }
                        }
                        else if (sElement == NamespaceNames.GetString(-1368176521).ToLower() && sContext == PrimaryContext)
                        {
                            if (!ValueConverter.IsEmpty(drEmpty[NamespaceNames.GetString(-1368176619)]))
                            {
                                dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drEmpty[NamespaceNames.GetString(-1368176619)]);
                                return;
                            }
                        }
                        else if (sElement == NamespaceNames.GetString(-1368176602).ToLower() && sContext == PrimaryContext && !ValueConverter.IsEmpty(drEmpty[NamespaceNames.GetString(-1368174654)]))
                        {
                            if (ValueConverter.ToStr(drEmpty[NamespaceNames.GetString(-1368174654)]).ToLower() == NamespaceNames.GetString(-1368259164))
                            {
                                dr[NamespaceNames.GetString(-1368159762) + sContext] = string.Empty;
                            }
                            else
                            {
                                dr[NamespaceNames.GetString(-1368159762) + sContext] = ValueConverter.ToStr(drEmpty[NamespaceNames.GetString(-1368174654)]);
                            }
                        }
                    }
                }
            }
        }
    }
}
