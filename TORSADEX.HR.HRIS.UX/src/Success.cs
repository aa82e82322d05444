namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>The outcome of a save as the business layer returns it (rows written): 1 is success; a
    /// sync log entry starts with its sync tag at No.</summary>
    public enum Success
    {
        No = 0,
        Yes = 1
    }
}
