/*
 * Declares the disciplinary contract over IBLOperations. Most lookups take plain strings, such as
 * _dscID, _cri or _empcode, and return an IEnvelope. Insert_History and GetMaxID return an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLDisciplinary
    /// </summary>
    public interface IBLDisciplinary : IBLOperations
    {
        IEnvelope GetByDisciplinaryID(string _dscID);
        IEnvelope GetDisciplinaryByCri(string _cri);
        IEnvelope GetDisciplinaryReport(string _disciplinarytype, string _cri);
        IEnvelope GetDesignationCodeByEmpcode(string _empcode);
        IEnvelope GetSectionCodeByEmpcode(string _empcode);
        IEnvelope GetDepartmentCodeByEmpcode(string _empcode);
        int Insert_History(IEnvelope _envelope);
        IEnvelope GetAllEmpWithDept(IEnvelope _envelope);
        /// <summary>
        /// Takes a table name as a string and returns an int.
        /// </summary>
        int GetMaxID(string _tablename);
    }
}
