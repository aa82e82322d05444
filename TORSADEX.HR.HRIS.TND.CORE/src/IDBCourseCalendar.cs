/*
 * Declares data-access calls for course calendars on top of ICRUDOperations: Activate and
 * Deactivate return int, and each of the seven queries returning IEnvelope pairs with one in
 * IBLCourseCalendar.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.CORE
{
    public interface IDBCourseCalendar : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectCourseCalendarByID(IEnvelope _envelope);
        IEnvelope GetAllCalendarCourses();
        IEnvelope GetAllCourseCalendarInstitute(IEnvelope _envelope);
        IEnvelope GetCourseCalendarBySequence(IEnvelope _envelope);
        IEnvelope SelectCourseNominationByCourseID(IEnvelope _envelope);
        IEnvelope SelectMaxCalenderSeqNo(string CRSID);
        IEnvelope SelectAllCalendarInstitute();
    }
}
