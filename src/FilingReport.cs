internal sealed partial class FilingReport : ReportBase
{
	private string firstValue = string.Empty;

	private string secondValue = string.Empty;

	private string thirdValue = string.Empty;

	private string fourthValue = string.Empty;

	private string fifthValue = string.Empty;

	private string sixthValue = string.Empty;

	private TableLoader tableLoader = OptionFactory.gd(true);

	/// <summary>
	/// Passes every argument straight to ReportBase, so the period dates and audit kind are held by
	/// the base class rather than this type.
	/// </summary>
	public FilingReport(string entityId, string fileName, System.DateTime startDate, System.DateTime endDate, Enums.AuditKind auditKind)
		: base(entityId, fileName, startDate, endDate, auditKind)
	{
		dpk = new ElementCollection();
		// The namespace manager must share dpx's name table, and the prefixes are added before any
		// query uses dpy.
		dpy = new System.Xml.XmlNamespaceManager(dpx.NameTable);
		dpy.AddNamespace(NamespaceNames.cgx(-1368145527), NamespaceNames.cgx(-1368145507));
		dpy.AddNamespace(NamespaceNames.cgx(-1368139840), NamespaceNames.cgx(-1368139820));
		dpy.AddNamespace(NamespaceNames.cgx(-1368139877), NamespaceNames.cgx(-1368139859));
	}
}
