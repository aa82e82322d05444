/*
 * Form or page mode: PageLoad 0, Edit 1, Delete 2, Insert 3.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum CurrentStatus
    {
        PageLoad = 0,
        Edit = 1,
        Delete = 2,
        Insert = 3
    }
}
