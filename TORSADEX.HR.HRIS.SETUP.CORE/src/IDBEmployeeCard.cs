/*
 * Declares a contract extending ICRUDOperations with two lookups returning IEnvelope;
 * GetEmpPicture takes an envelope and GetEmployeeFullName takes no argument.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeCard : ICRUDOperations
    {
        IEnvelope GetEmpPicture(IEnvelope _envelope);
        IEnvelope GetEmployeeFullName();
    }
}
