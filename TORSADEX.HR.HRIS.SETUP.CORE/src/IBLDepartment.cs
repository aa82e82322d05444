/*
 * Declares the department contract over IBLOperations. It adds WithSyncLog insert, edit and
 * delete, and lookups by course, company, department id and Uc, most of which return an IEnvelope.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLDepartment
    /// </summary>
    public interface IBLDepartment : IBLOperations
    {
        /// <summary>
        /// Takes courseID and instituteID as two strings. The compiler will not catch them passed
        /// in the wrong order.
        /// </summary>
        IEnvelope GetDepartmentByCourseID(string courseID, string instituteID);
        int EditWithSyncLog(IEnvelope _envelope);
        int InsertWithSyncLog(IEnvelope _envelope);
        int DeleteWithSyncLog(IEnvelope _envelope);
        IEnvelope SelectDeptByCpyId(IEnvelope _envelope);
        IEnvelope GetEmpByDptId(string _dpt);
        IEnvelope GetAllUc();
        IEnvelope GetUcByDptID(IEnvelope _envelope);
    }
}
