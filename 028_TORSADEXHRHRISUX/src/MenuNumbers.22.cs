namespace TORSADEX.HR.HRIS.UX
{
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
