/*
 * Adds a single GetMaxID query returning an int to IBLOperations.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLReportGroup : IBLOperations
    {
        int GetMaxID();
    }
}
