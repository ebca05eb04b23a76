internal sealed partial class FilingReport : ReportBase
{
	/// <summary>
	/// All six string fields start as empty strings rather than null, so reading one before it is
	/// assigned yields an empty string.
	/// </summary>
	private string firstValue = string.Empty;

	private string secondValue = string.Empty;

	private string thirdValue = string.Empty;

	private string fourthValue = string.Empty;

	private string fifthValue = string.Empty;

	private string sixthValue = string.Empty;

	/// <summary>
	/// Field initializers run before the base constructor call, so this loader already exists while
	/// ReportBase is being constructed.
	/// </summary>
	private TableLoader tableLoader = OptionFactory.CreateLoader(true);

	/// <summary>
	/// All five arguments go unchanged to ReportBase; the body only creates the evaluator and
	/// registers the namespace prefixes.
	/// </summary>
	public FilingReport(string entityId, string fileName, System.DateTime startDate, System.DateTime endDate, Enums.AuditKind auditKind)
		: base(entityId, fileName, startDate, endDate, auditKind)
	{
		Evaluator = new ElementCollection();
		// The namespace manager must share Document's name table, and the prefixes are added before any
		// query uses NamespaceManager.
		NamespaceManager = new System.Xml.XmlNamespaceManager(Document.NameTable);
		// Each prefix and its URI are looked up from NamespaceNames by key, giving three
		// prefix-to-URI pairs.
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139840), NamespaceNames.GetString(-1368139820));
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139877), NamespaceNames.GetString(-1368139859));
	}
}
