/*
 * Extends ICRUDOperations with entity operations: activation toggles, lookups by title or id list,
 * and key and join queries.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IDBEntities : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope GetExternalRefrences();
        /// <summary>
        /// Takes several ids as one string, as GetFK does.
        /// </summary>
        IEnvelope GetByIDList(string IdList);
        IEnvelope GetJoins(int FKEntityId);
        IEnvelope GetPK(int EntityId);
        string GetNameByTitle(string Title);
        IEnvelope GetEntityByTitle(String Title);
        IEnvelope GetFK(string IdList);
        IEnvelope GetAllPrimaryEntities();
    }
}
