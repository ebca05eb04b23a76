internal sealed partial class XmlNamespaceContext : ReportBase {
    /// <summary>
    /// These text fields start as empty strings rather than null, so reads before any assignment
    /// see no null.
    /// </summary>
    private string textValue1 = string.Empty;
    private string textValue2 = string.Empty;
    private string textValue3 = string.Empty;
    private string textValue4 = string.Empty;
    private string textValue5 = string.Empty;
    private string textValue6 = string.Empty;
    /// <summary>
    /// Field initializers run before the base constructor, so this loader exists once the
    /// constructor body runs.
    /// </summary>
    private TableLoader tableLoader = OptionFactory.CreateLoader(true);
    public XmlNamespaceContext(string name, string fileName, System.DateTime startDate, System.DateTime endDate, Enums.AuditKind auditKind) : base(name, fileName, startDate, endDate, auditKind) {
        Evaluator = new XmlWriterOptions();
        // Using the document's NameTable lets this manager share the name strings that the
        // document's nodes use.
        NamespaceManager = new System.Xml.XmlNamespaceManager(Document.NameTable);
        // Registers three prefix and URI pairs, each fetched through NamespaceNames.GetString.
        NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368145527), NamespaceNames.GetString(-1368145507));
        NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139840), NamespaceNames.GetString(-1368139820));
        NamespaceManager.AddNamespace(NamespaceNames.GetString(-1368139877), NamespaceNames.GetString(-1368139859));
    }
}
