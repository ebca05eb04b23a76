using System;
using System.Xml;

/// <summary>
/// Sets up one report type with its own buffer and namespace prefixes.
/// </summary>
internal sealed class ContentRecord : ReportBase
{
    private string ganShu_prefix = string.Empty;
    private string qiYeZhuTiLeiXing_prefix = string.Empty;
    private string dingQiHuoBiaoZhunYuanDingYi_prefix = string.Empty;
    private string yuZhunZeQiBiaoZhunYingYongZhiYin_prefix = string.Empty;
    private string chuoHuoDingQiHuoBiaoZhunYingYong_prefix = string.Empty;
    private string yuQiBaoZhongLeiXing_prefix = string.Empty;
    private TableLoader tableLoader = OptionFactory.CreateLoader(true);

    public ContentRecord(string name, string fileName, DateTime startDate, DateTime endDate, Enums.AuditKind auditKind)
        : base(name, fileName, startDate, endDate, auditKind)
    {
        Evaluator = new NodeBuffer();
        // The manager shares Document's name table, so prefixes resolve against the same atomized
        // names the document uses; this requires Document to be set by the base constructor.
        NamespaceManager = new XmlNamespaceManager(Document.NameTable);
        // Report XPath queries use these three prefixes; a prefix not registered here fails when a
        // query is evaluated.
        NamespaceManager.AddNamespace("gs2018cor", "http://xbrl.mof.gov.cn/taxonomy/gs2018cor_2015-09-28");
        NamespaceManager.AddNamespace("xbrli", "http://www.xbrl.org/2003/instance");
        NamespaceManager.AddNamespace("xbrldi", "http://xbrl.org/2006/xbrldi");
    }
}
