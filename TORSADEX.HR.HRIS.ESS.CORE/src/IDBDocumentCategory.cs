/*
 * Same shape as IDBDocumentAssignRights: ICRUDOperations plus Activate and Deactivate.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IDBDocumentCategory : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
    }
}
