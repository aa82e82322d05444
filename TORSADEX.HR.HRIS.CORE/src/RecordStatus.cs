/*
 * Record state filter: All is 0, Active 1, Inactive 2.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum RecordStatus
    {
        All = 0,
        Active = 1,
        Inactive = 2
    }
}
