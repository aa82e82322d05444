namespace TORSADEX.HR.HRIS.UX
{
    // The menu numbers the screens pass to UXUtilities.ShowMenus/ShowGroups by name: the module (M), the
    // module of the left menu and the link of the left menu that is marked active, as the menu links give them.

    /// <summary>Modules of the menu (M).</summary>
    public enum Menus
    {
        REQUISITION = 0
    }

    /// <summary>Modules whose left menu a screen shows.</summary>
    public enum SubMenus
    {
        Recruitment = 1,
        CoreSetup = 5
    }

    /// <summary>Module of the recruitment set-up menu (rec/Assessor.aspx?M=1&amp;S=0).</summary>
    public enum MenuItem
    {
        Administration = 1
    }

    /// <summary>Active link of the recruitment set-up menu: Assessor.</summary>
    public enum AdminGroup
    {
        Setup = 3
    }

    /// <summary>Active link of the evaluation form listing: in recruitment (M=1) and in training (M=3).</summary>
    public static class UXStartMenu
    {
        public const int Industrialist = 1;
        public const int FarmEmployee = 8;
    }

    /// <summary>Module numbers of the workflow types.</summary>
    public static class WorkflowTypeEnum
    {
        public const int RECRUITMENT = 1;
    }

    /// <summary>States of a candidate's application (CND_APPLICATIONSTATE).</summary>
    public enum ApplicationState
    {
        ShortListed = 3,
        Rejected = 4,
        Reviewed = 5,
        NotSuitable = 6,
        FutureInterest = 7,
        BeingProcessed = 8
    }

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

    /// <summary>Module of the job position set-up menu (jp/Qualification.aspx?M=0&amp;S=0).</summary>
    public enum RelativeMenu
    {
        Setups = 0
    }

    /// <summary>Active link of the job position set-up menu: Qualification.</summary>
    public enum AdminSubGroup
    {
        Zones = 4
    }

    /// <summary>Module whose menu the qualification level screen shows: HRIS set-up (M=5).</summary>
    public enum SubsystemType
    {
        Setup = 5
    }
}
