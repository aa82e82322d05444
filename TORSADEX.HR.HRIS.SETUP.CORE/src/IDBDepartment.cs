using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Department data contract, including lookups by course, company and unit cost.
    /// </summary>
    public interface IDBDepartment : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        /// <summary>
        /// Both the course id and the institute id are required.
        /// </summary>
        IEnvelope SelectDepartmentByCourseID(string courseID,string instituteID);

        IEnvelope SelectDeptByCpyId(IEnvelope _envelope);

        IEnvelope SelectEmpByDptId(string _dpt);

        IEnvelope SelectAllUc();

        /// <summary>
        /// Select all unit cost code and unit cost title by department.
        /// </summary>
        IEnvelope SelectUcByDptID(IEnvelope _envelope);

    }
}
