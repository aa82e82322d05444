/*
 * Declares course calendar queries on top of IBLOperations; each returns an IEnvelope, and four of
 * the seven take an IEnvelope as input.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IBLCourseCalendar : IBLOperations
    {
        IEnvelope GetCourseCalendarByID(IEnvelope _envelope);
        IEnvelope GetAllCalendarCourses();
        IEnvelope GetAllCourseCalendarInstitute(IEnvelope _envelope);
        IEnvelope GetCourseCalendarBySequence(IEnvelope _envelope);
        IEnvelope GetCourseNominationByCourseID(IEnvelope _envelope);
        /// <summary>
        /// Takes the course ID as a plain string rather than inside an envelope.
        /// </summary>
        IEnvelope GetMaxCalenderSeqNo(string CRSID);
        IEnvelope GetAllCalendarInstitute();
    }
}
