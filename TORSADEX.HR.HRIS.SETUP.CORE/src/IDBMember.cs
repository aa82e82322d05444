/*
 * Extends ICRUDOperations with activation, reads by tables and by criteria, a lookup by employee
 * id in an envelope, and a DeleteAll write that returns an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBMember : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectAllByTables();
        int DeleteAll(IEnvelope _envelope);
        IEnvelope SelectAllByCriteria(IEnvelope _envelope);
        IEnvelope SelectByEmployeeID(IEnvelope _envelope);
    }//IDBMember
}//Ns1
