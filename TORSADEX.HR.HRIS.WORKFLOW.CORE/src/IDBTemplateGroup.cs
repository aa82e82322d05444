/*
 * Data-layer contract for template groups, with Activate and Deactivate, criteria and id lookups,
 * employee filters and admin-group checks.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public interface IDBTemplateGroup : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectByCriteria(IEnvelope _envelope);
        IEnvelope SelectEmpGroupByID(IEnvelope _envelope);
        IEnvelope FilterEmployee();
        IEnvelope FilterEmployeeById(string _id);
        /// <summary>
        /// Takes an IEnvelope and returns an int.
        /// </summary>
        int DeleteEmpGPByID(IEnvelope _envelope);
        IEnvelope CheckAdminGroup(string _type);
        IEnvelope PerformanceAdminGroup();
        IEnvelope SelectAdminGroupEmployeeByID(IEnvelope _envelope);
        IEnvelope CheckEmpIsGeneralAdminGroup(IEnvelope _envelope);

    }
}
