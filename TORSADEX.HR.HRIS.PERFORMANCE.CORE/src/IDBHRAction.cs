/*
 * Extends ICRUDOperations with action activation, a parameterless list of action types, envelope
 * lookups by id or employee, and a compensation check.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    //--- <tool>PSGEN v1.0</tool>
    //--- <date>10/27/2013</date>
    //--- <remarks>Interface for DBHRAction</remarks>
    public interface IDBHRAction : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
      /// <summary>
      /// Takes no input and returns all action types in one envelope.
      /// </summary>
      IEnvelope GetAllActionTypes();
        IEnvelope GetActionById(IEnvelope _envelope);
        IEnvelope GetActionTypeById(IEnvelope _envelope);
        IEnvelope GetActionByEmployee(IEnvelope _envelope);
        /// <summary>
        /// Even as a check it returns an envelope, not a bool.
        /// </summary>
        IEnvelope CheckCompensationByCri(IEnvelope _envelope);
    }
}
