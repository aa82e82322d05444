/*
 * Adds Activate, Deactivate and five queries returning IEnvelope to ICRUDOperations; two queries
 * take an IEnvelope, the rest take nothing.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBTRecommendation : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByCriteria(IEnvelope _envelope);
        IEnvelope SelectRecommendationByEmpID(IEnvelope _envelope);
        IEnvelope GetAllRecommendedEmployee();
        IEnvelope SelectAllCourseWithCalender();
        IEnvelope SelectMaxRecommendationCode();
    }
}
