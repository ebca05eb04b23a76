using System.Data;

/// <summary>
/// The sheet layout that RuleEvaluator lays a report's rows out in: one line for each row and
/// context key that the evaluator keeps, with the cell's label, value, note, code and length.
/// </summary>
public class SheetLayout : DataTable
{
    public SheetLayout()
    {
        Columns.Add("Element");
        Columns.Add("Context");
        Columns.Add("Label");
        Columns.Add("Value");
        Columns.Add("Note");
        Columns.Add("Code");
        Columns.Add("MaxLength", typeof(int));
    }
}
