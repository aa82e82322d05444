/*
 * Adds Activate, Deactivate and three document queries to ICRUDOperations: one by user id string
 * and two driven by criteria carried in an envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBDocumentUpload : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectAllUsers(string _userId);
        IEnvelope SelectDocumentsByCriteria(IEnvelope _envelope);
        IEnvelope GetDocumentsByCriteriaRights(IEnvelope _envelope);
    }


}
