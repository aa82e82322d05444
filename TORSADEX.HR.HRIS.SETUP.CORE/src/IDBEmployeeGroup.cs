/*
 * Declares the employee group data contract on top of ICRUDOperations. It mixes envelope-keyed
 * lookups, string-keyed lookups and parameterless reads, all returning an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeeGroup : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByCriteria(IEnvelope _envelope);
        IEnvelope SelectEmpGroupByID(IEnvelope _envelope);
        IEnvelope FilterEmployee();
        IEnvelope FilterEmployeeById(string _id);
        int DeleteEmpGPByID(IEnvelope _envelope);
        /// <summary>
        /// Takes a type string and returns an IEnvelope rather than a bool, so the caller reads the
        /// answer out of the returned data.
        /// </summary>
        IEnvelope CheckAdminGroup(string _type);
        IEnvelope PerformanceAdminGroup();
        IEnvelope SelectAdminGroupEmployeeByID(IEnvelope _envelope);
        IEnvelope CheckEmpIsGeneralAdminGroup(IEnvelope _envelope);

    }//IDBEmployeeGroup
}//Ns1
