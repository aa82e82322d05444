namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>Module number JobsListing passes to UXUtilities.ShowMenus/ShowGroups: the job profile menu (jp/, M=0).</summary>
    public static class ApplicationPageType
    {
        public const int Master = Global.Module.JP;
    }
}
