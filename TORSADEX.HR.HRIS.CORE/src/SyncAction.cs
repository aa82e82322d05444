/*
 * Three members with implicit values 0, 1 and 2, in order.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum SyncAction
    {
        A,
        E,
        D
    }
}
