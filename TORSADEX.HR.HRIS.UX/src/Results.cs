namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>What a save returns: the count of rows it wrote (one row updated).</summary>
    public enum Results
    {
        UPDATED = 1
    }
}
