/// <summary>
/// The report of mode akv, with its evaluator cl. It has no rules of its own, so BuildReportTable
/// returns the base table.
/// </summary>
internal sealed class j : ReportBase
{
	public j(string name, string fileName, System.DateTime startDate, System.DateTime endDate, Enums.AuditKind auditKind)
		: base(name, fileName, startDate, endDate, auditKind)
	{
		Evaluator = new cl();
		NamespaceManager = new System.Xml.XmlNamespaceManager(Document.NameTable);
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139840), NamespaceNames.GetString(-1368139820));
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139877), NamespaceNames.GetString(-1368139859));
	}
}
