/*
 * Extends ICRUDOperations for disciplinary records with reads by id and by a criteria string, and
 * a report filtered by type and criteria. It also looks up designation, section and department
 * codes by employee code. Other members add a history insert, an envelope read of employees with
 * departments and a maximum-id query that takes a table name.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBDisciplinary : ICRUDOperations
    {
        IEnvelope SelectByDisciplinaryID(string _dscID);

        IEnvelope SelectDisciplinaryByCri(string _cri);

        IEnvelope SelectDisciplinaryReport(string _disciplinarytype,string _cri);

        IEnvelope SelectDesignationCodeByEmpcode(string _empcode);

        IEnvelope SelectSectionCodeByEmpcode(string _empcode);

        IEnvelope SelectDepartmentCodeByEmpcode(string _empcode);

        int InsertHistory(IEnvelope _envelope);

        IEnvelope SelectAllEmployeesWithDepartment(IEnvelope _envelope);

        int SelectMaxID(string _tablename);
    }
}
