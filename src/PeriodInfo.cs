/// <summary>
/// One period context of the instance: its type, its instant, its name and the id of the
/// xbrli:context that facts refer to. The name is the key the period is registered under in
/// ReportBase.Periods and the text that messages show.
/// </summary>
public sealed class PeriodInfo
{
    private Enums.CalcMode type;
    private string instant = string.Empty;
    private string name = string.Empty;
    private readonly string id = string.Empty;

    /// <summary>
    /// A period with no context in the instance; its id stays empty.
    /// </summary>
    public PeriodInfo()
    {
    }

    /// <summary>
    /// The period of the instance's context with this id, named by it.
    /// </summary>
    internal PeriodInfo(string contextId, Enums.CalcMode calcMode)
    {
        id = contextId;
        name = contextId;
        type = calcMode;
    }

    public void SetType(Enums.CalcMode calcMode)
    {
        type = calcMode;
    }

    public void SetInstant(string date)
    {
        instant = date;
    }

    public void SetName(string periodName)
    {
        name = periodName;
    }

    public string GetName()
    {
        return name;
    }

    public string GetId()
    {
        return id;
    }
}
