namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    /// <summary>
    /// Workflow actions (SYS_SETUP_WF_ACTIONS.WAC_ID) after which a template request counts as
    /// approved by the system.
    /// </summary>
    public enum TemplateStatus
    {
        Approved = 4,
        Updated = 7,
        Amended = 8,
        Executed = 9,
        Paid = 10,
        Verified = 11,
        Confirmed = 12
    }
}
