/*
 * Declares the employee placement data contract on top of ICRUDOperations, covering reporting
 * lines, job descriptions, periods, grades and employee listings. Most reads take an IEnvelope and
 * return one, and writes return an int. Two lookups take an employee id and a period id as
 * separate strings instead of an envelope.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBEmployeePlacement : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        /// <summary>
        /// Returns an int and is keyed only by an employee id string, not by an envelope.
        /// </summary>
        int SelectMaxPeriod(string employeeId);
        int UpdateJD(IEnvelope _envelope);
        IEnvelope SelectFunctionalToAndAdministrativeToByJDID(IEnvelope _envelope);
        IEnvelope SelectAdministrativeToEmployee(IEnvelope _envelope);
        IEnvelope SelectFunctionalToEmployee(IEnvelope _envelope);
        IEnvelope SelectFunctionalToEmp(IEnvelope _envelope);
        IEnvelope SelectAdministrativeToEmp(IEnvelope _envelope);
        IEnvelope SelectFunctionalToEmployeeName(IEnvelope _envelope);
        IEnvelope SelectAdministrativeToEmployeeName(IEnvelope _envelope);
        IEnvelope SelectJDbyEmployee(IEnvelope _envelope);
        int UpdateEmpPlacement(IEnvelope _envelope);
        int CreatePlacement(IEnvelope _envelope);
        IEnvelope SelectFunctionalToTeam(IEnvelope _envelope);
        IEnvelope SelectAdminstrativeToTeam(IEnvelope _envelope);
        IEnvelope SelectAllAdminEmployees(IEnvelope _envelope);
        IEnvelope GetJdIdByReqID(string reqID);

        IEnvelope SelectAllByPeriodAndID(IEnvelope _envelope);
        IEnvelope SelectEmployeePlacementInformationOfCurrentUserReport(IEnvelope _envelope);
        /// <summary>
        /// Takes the employee id first and the period second, both as strings;
        /// SelectByEmpPLacementByIdAndPeriod uses the same order.
        /// </summary>
        IEnvelope SelectEmployeePlacementInformationOfCurrentUser(string _empid, string _iperiod);
        IEnvelope SelectEmployeePlacementInformationOfCurrentUserPeriod(IEnvelope _envelope);

        int UpdateRePortingAndJD(IEnvelope _envelope);
        IEnvelope SelectByEmpPLacementByIdAndPeriod(string _empId,string _periodId);
        IEnvelope SelectAdministiveEmpSelection(IEnvelope _envelope);
        IEnvelope SelectAllEmployee(IEnvelope _envelope);
        /// <summary>
        /// This is the only read in this interface that takes no parameter at all.
        /// </summary>
        IEnvelope SelectAllGrade();
        IEnvelope SelectiveGrade(IEnvelope _envelope);
        IEnvelope EmployeeInfoView(IEnvelope _envelope);

    }//IDBEmployeePlacement
}//Ns1
