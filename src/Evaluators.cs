// The product's evaluators that Enums.CreateDataSource pairs with a report by mode. This source
// holds no rules of their own, so each one evaluates as the base RuleEvaluator does.

public sealed class cl : RuleEvaluator
{
}

public sealed class XmlWriterOptions : RuleEvaluator
{
}

public sealed class NodeBuffer : RuleEvaluator
{
}

public sealed class ElementCollection : RuleEvaluator
{
}

public sealed class ReportDataSet : RuleEvaluator
{
}

public sealed class ReportDataSource : RuleEvaluator
{
}

public sealed class ReportContext : RuleEvaluator
{
}

public sealed class AuditDataStore : RuleEvaluator
{
}
