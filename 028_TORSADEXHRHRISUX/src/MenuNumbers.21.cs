namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>Active link of the recruitment requisition menu (rec/RequestTracking.aspx?M=1&amp;S=1).</summary>
    public enum SubModule
    {
        Requisition = 1
    }

    /// <summary>Tabs of a set-up screen: the list of records, then the form of a new or edited record.</summary>
    public enum TabStrip
    {
        Record = 0,
        NewRecord = 1
    }

    /// <summary>Cells of a row of the rejection reason grid, in the order of its columns.</summary>
    public enum RejectionReasonGridColumns
    {
        ID = 2,
        CODE = 3,
        CODE_EXCLUDING_PREFIX = 5,
        TITLE = 4
    }
}
