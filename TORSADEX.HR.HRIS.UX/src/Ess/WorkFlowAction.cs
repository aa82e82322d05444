namespace TORSADEX.HR.HRIS.UX.Ess
{
    /// <summary>
    /// Workflow actions by their WAC_ID, as the request screens compare them
    /// (Empstatusfrm, PFWithDrawFrm: 1 accept, 2 reject, 3 inquiry, 4 approve, 6 close).
    /// </summary>
    public enum WorkFlowAction
    {
        Accept = 1,
        Reject = 2,
        Inquiry = 3,
        Approve = 4,
        Close = 6
    }
}
