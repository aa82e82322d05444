namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    /// <summary>
    /// Workflow actions (SYS_SETUP_WF_ACTIONS.WAC_ID) after which a template request counts as
    /// approved by the system.
    /// </summary>
    public enum TemplateStatus
    {
        Approved = 1,
        Updated = 2,
        Amended = 3,
        Executed = 4,
        Paid = 5,
        Verified = 6,
        Confirmed = 7
    }
}
