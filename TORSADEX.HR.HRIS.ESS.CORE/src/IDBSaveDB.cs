/*
 * Extends ICRUDOperations with Activate, Deactivate, update and updateImgInEmployeeInfo; the last
 * two share signatures with edit and editImgInEmpInfo in IBLSaveDB.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
   public interface IDBSaveDB:ICRUDOperations
    {
       int Activate(IEnvelope _envelope);
       int Deactivate(IEnvelope _envelope);
       IEnvelope update(IEnvelope _envelope);
       int updateImgInEmployeeInfo(IEnvelope _envelope);
    }
}
