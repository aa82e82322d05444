/*
 * Extends ICRUDOperations for courses with activation toggles and a maximum-code query. Its reads
 * cover whole tables, criteria, active courses and courses that have a calendar. There is also a
 * calendar-expiry read taking a DateTime and a lookup by course and competency ids.
 */
using System;

using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBCourse : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        int SelectMaxCode();

        IEnvelope SelectAllByTables();
        IEnvelope SelectAllByCriteria(IEnvelope _envelope);

        IEnvelope SelectAllActiveCourses();

        IEnvelope SelectCoursesHasCalendar();

        IEnvelope SelectCoursesHasCalendarExpiry(DateTime _date);

        IEnvelope SelectCoursesbyCompetencyID(string _CourseID, string _CompetencyID);
    }
}
