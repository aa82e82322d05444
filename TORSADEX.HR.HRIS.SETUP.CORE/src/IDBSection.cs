/*
 * Extends ICRUDOperations with activation and two envelope-in, envelope-out reads, one by
 * department id and one by company id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBSection : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        IEnvelope SelectByDepartmentID(IEnvelope _envelope);
        IEnvelope SelectSecByCpyID(IEnvelope _envelope);
    }//IDBSection
}//Ns1
