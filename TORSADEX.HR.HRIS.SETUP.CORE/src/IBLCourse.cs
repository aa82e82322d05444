/*
 * Declares the course contract over IBLOperations. It adds course-detail insert, edit and remove,
 * several course queries returning an IEnvelope, and GetMaxCode returning an int.
 */
using System;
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
    /// Summary description for IBLCourse
    /// </summary>
    public interface IBLCourse : IBLOperations
    {
        int InsertCourseDetail(IEnvelope _envelope);
        int EditCourseDetail(IEnvelope _envelope);
        int RemoveCourseDetail(IEnvelope _envelope);
        IEnvelope GetCourseDetailByID(IEnvelope _envelope);
        /// <summary>
        /// The no-argument form has an overload below that takes a CRSID string. Callers pick
        /// between them by whether they pass that string.
        /// </summary>
        IEnvelope GetAllCourseDetail();
        int GetMaxCode();
        IEnvelope GetAllCourseDetail(string CRSID);
        IEnvelope GetAllDataByTables();
        IEnvelope GetAllDataByCriteria(IEnvelope _envelope);
        IEnvelope GetMaxCourseDetailID(string CRSID);
        IEnvelope GetAllActiveCourses();
        IEnvelope GetCoursesHasCalendar();
        /// <summary>
        /// This is the only member here that takes a DateTime, passed as _date.
        /// </summary>
        IEnvelope GetCoursesHasCalendarExpiry(DateTime _date);
        /// <summary>
        /// Both ids are strings, so swapping _CourseID and _CompetencyID still compiles.
        /// </summary>
        IEnvelope SelectCoursesbyCompetencyID(string _CourseID, string _CompetencyID);
    }
}
