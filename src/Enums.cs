/*
 * Holds the calculation, audit-kind and consolidation enums, plus static factories that pick
 * concrete evaluator and report types. Both factories lowercase the path and test it for one
 * marker string. Only a path that contains it is routed by Settings.GetProductMode() to a
 * mode-specific subclass. LoadReportFromXml parses a report file, takes the path from an attribute
 * of one node, hands it to CreateReport, and then attaches the parsed document to the returned
 * report.
 */
using System;
using System.Linq;
using System.Xml;

public sealed class Enums
{
    /// <summary>
    /// Values start at 1, so default(CalcMode), which is 0, is not a named member.
    /// </summary>
    public enum CalcMode
    {
        Instant = 1, DateRange = 2
    }

    public enum AuditKind
    {
        /// <summary>
        /// Members have explicit values, so any int cast to or from AuditKind depends on these
        /// numbers. BalanceSheet is 0 and is therefore the default.
        /// </summary>
        BalanceSheet = 0, PL = 1 , General =  2 , CostAudit = 3 , CostCompliance = 4
    }

    public enum ConsolidationMode
    {
        /// <summary>
        /// Standalone is 0 and so is the default value of a ConsolidationMode field.
        /// </summary>
        Standalone = 0, Consolidated = 1
    }

    /// <summary>
    /// The path is lowercased, so the marker test ignores case. Only paths with the marker get a
    /// specialised evaluator chosen by Settings.GetProductMode(). Every other case gets the base
    /// RuleEvaluator.
    /// </summary>
    public static RuleEvaluator CreateDataSource(string sCPath)
    {
        sCPath = sCPath.ToLower();
        if (sCPath.Contains(NamespaceNames.GetString(-1368191616)))
        {
            if (Settings.GetProductMode() == Settings.ProductMode.akv)
            {
                return new cl();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.amw)
            {
                return new XmlWriterOptions();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.w2)
            {
                return new NodeBuffer();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.ei)
            {
                return new ItemCollection();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.apb)
            {
                return new ElementCollection();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.atk)
            {
                return new ReportDataSet();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.acz)
            {
                return new ReportDataSource();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.drm)
            {
                return new ReportContext();
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.dpj)
            {
                return new AuditDataStore();
            }

            // A marker path whose product mode matches none of the listed modes falls back to the
            // base evaluator, the same result as a path without the marker.
            return new RuleEvaluator();
        }
        return new RuleEvaluator();
    }

    /// <summary>
    /// Routes like CreateDataSource but builds reports, passing all five remaining arguments
    /// unchanged to the chosen constructor. A path without the marker gets a plain ReportBase.
    /// </summary>
    public static ReportBase CreateReport(string sCPath, string sCName, string sFilePath, System.DateTime dtStart, System.DateTime dtEnd, Enums.AuditKind rType)
    {
        sCPath = sCPath.ToLower();
        if (sCPath.Contains(NamespaceNames.GetString(-1368191616)))
        {
            if (Settings.GetProductMode() == Settings.ProductMode.akv)
            {
                return new j(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.amw)
            {
                return new XmlNamespaceContext(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.w2)
            {
                return new ContentRecord(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.ei)
            {
                return new FeedDocument(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.apb)
            {
                return new FilingReport(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.atk)
            {
                return new AuditReport(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.acz)
            {
                return new AuditReportBuilder(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.drm)
            {
                return new AuditReport2(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            else if (Settings.GetProductMode() == Settings.ProductMode.dpj)
            {
                return new CostAuditReport(sCName, sFilePath, dtStart, dtEnd, rType);
            }
            // Unlike CreateDataSource, a marker path with an unlisted product mode yields null
            // here rather than a base instance.
            return null;
        }
        else
        {
            return new ReportBase(sCName, sFilePath, dtStart, dtEnd, rType);
        }
    }

    public static ReportBase LoadReportFromXml(string sCName, string sFilePath, DateTime dtStart, DateTime dtEnd)
    {
        string sCPath = string.Empty;
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        // With no resolver, Load does not fetch external resources such as DTDs or external
        // entities referenced by the file.
        doc.XmlResolver = null;
        // Load throws if the file is missing or is not well-formed XML, and nothing in this method
        // catches it.
        doc.Load(sFilePath);

        System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(doc.NameTable);
        // Registers the one prefix-to-namespace mapping that the XPath query below is resolved
        // against.
        nsmgr.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));
        // A missing node or attribute leaves sCPath empty, and the report is chosen from that.
        System.Xml.XmlNode schemaRef = doc.SelectSingleNode(NamespaceNames.GetString(-1368292044), nsmgr);
        System.Xml.XmlAttribute schemaRefName;
        if (schemaRef != null)
        {
            schemaRefName = schemaRef.Attributes[NamespaceNames.GetString(-1368292106)];
            if (schemaRefName != null)
            {
                // The attribute value becomes the path that decides the report subclass in
                // CreateReport.
                sCPath = ValueConverter.ToStr(schemaRefName.Value);
            }
        }
        sCPath = sCPath.ToLower();

        // Reports loaded from XML always start as balance-sheet reports. The parsed document is
        // handed to the report and LoadedFromXml is set.
        ReportBase report = CreateReport(sCPath, sCName, sFilePath, dtStart, dtEnd, Enums.AuditKind.BalanceSheet);
        report.Document = doc;
        report.LoadedFromXml = true;
        return report;
    }
}
