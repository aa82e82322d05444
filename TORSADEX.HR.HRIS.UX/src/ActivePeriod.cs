namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>The calendar period flag CLP_ACTIVEPERIOD: 1 marks the active period.</summary>
    public enum ActivePeriod
    {
        Yes = 1
    }
}
