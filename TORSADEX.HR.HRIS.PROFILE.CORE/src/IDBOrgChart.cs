/*
 * Adds to ICRUDOperations Activate and Deactivate, a chart query taking a SQL string, and an
 * envelope-based hierarchy-level query.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.PROFILE.CORE
{
    public interface IDBOrgChart:ICRUDOperations
    {
        int Activate(IEnvelope _envelope);


        int Deactivate(IEnvelope _envelope);


        IEnvelope SelectChartRecords(string _sql);

        
        IEnvelope SelectAllHierachyLevel(IEnvelope _envelope);
    }
}
