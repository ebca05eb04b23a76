using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml; // XmlNamespaceManager

internal sealed partial class FeedDocument : ReportBase
{
	private string _value1 = string.Empty;
	private string _value2 = string.Empty;
	private string _value3 = string.Empty;
	private string _value4 = string.Empty;
	private string _value5 = string.Empty;
	private string _value6 = string.Empty;
	private TableLoader _tableLoader = OptionFactory.CreateLoader(true);
	/// <summary>
	/// Evaluator and the namespace manager are set up here rather than in the base constructor, so each
	/// document gets its own item list and a manager bound to its own Document's name table.
	/// </summary>
	public FeedDocument(string name, string path, DateTime startDate, DateTime endDate, Enums.AuditKind auditKind) : base(name, path, startDate, endDate, auditKind)
	{
		Evaluator = new ItemCollection();
		// The manager must share Document.NameTable so that prefixed XPath queries against this
		// document resolve.
		NamespaceManager = new System.Xml.XmlNamespaceManager(Document.NameTable);
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139840), NamespaceNames.GetString(-1368139820));
		NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139877), NamespaceNames.GetString(-1368139859));
	}
}
