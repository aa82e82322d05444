namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Who may view an attached employee document, as stored in DOC_VIEW_RIGHTS:
    /// 0 None, 1 Employee, 2 Admin, 3 Both.
    /// </summary>
    public enum DocViewRight
    {
        None = 0,
        Employee = 1,
        Admin = 2,
        Both = 3
    }
}
