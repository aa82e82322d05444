/*
 * Extends ICRUDOperations with activation, a parameterless int max id, and reads by tables and by
 * a criteria envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBTeam : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        int SelectMaxID();
        IEnvelope SelectAllByTables();
        IEnvelope SelectAllByCriteria(IEnvelope _envelope);

    }//IDBTeam
}//Ns1
