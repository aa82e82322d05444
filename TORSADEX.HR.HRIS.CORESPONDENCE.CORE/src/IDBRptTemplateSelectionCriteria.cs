/*
 * Extends ICRUDOperations with Activate and Deactivate; its lookups and GetMaxID share their
 * signatures with members of IBLRptTemplateSelectionCriteria.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBRptTemplateSelectionCriteria : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetByTemplateID(IEnvelope _envelope);
        IEnvelope GetDetailByTemplateID(IEnvelope _envelope);
        IEnvelope GetDetailByTemplateIDAndEntityId(IEnvelope _envelope);
        int GetMaxID();
    }
}
