/*
 * Declares the calendar-period contract over IBLOperations. Periods are looked up by year, date,
 * _clpId or a pair of ids. Results come back as an IEnvelope, an int, a string or a bool,
 * depending on the member.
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
    /// Summary description for IBLCalenderPeriod
    /// </summary>
    public interface IBLCalenderPeriod : IBLOperations
    {
        /// <summary>
        /// This overload takes a _startID and _endID pair. The next one takes a single _year, so
        /// callers pick a form by how many ints they pass.
        /// </summary>
        IEnvelope GetPeriodByYear(int _startID,int _endID);
        IEnvelope GetPeriodByYear(int _year);
        /// <summary>
        /// GetPeriodByDate is overloaded further down with a DateTime form. Both forms return an
        /// int.
        /// </summary>
        int GetPeriodByDate(IEnvelope _envelope);
        IEnvelope GetCurrentPeriod();
        IEnvelope GetActivePeriod();
        int GetPeriodByCurrentDate();
        IEnvelope GetTrainingYear(int _clpId);
        IEnvelope GetAllTrainingYear();
        IEnvelope GetStartPeriodOfYear(int _clpId);
        IEnvelope GetEndPeriodOfYear(int _clpId);
        IEnvelope GetAllCalendarYear();
        IEnvelope GetAllYear();
        int GetActivePeriodID();
        IEnvelope GetPeriodIdsByYear(int _year);
        int GetPeriodByDate(DateTime _dt);
        /// <summary>
        /// GetReimbursementYear, SelectLeaveYear and SelectReimYearIDbyPeriodID each take an int
        /// _clpId and return a string rather than an envelope.
        /// </summary>
        string GetReimbursementYear(int _clpId);
        string SelectLeaveYear(int _clpId);
        IEnvelope GetPeriodAndStartDateByDate(DateTime _dt);
        /// <summary>
        /// Takes the query text itself as a string instead of an IEnvelope.
        /// </summary>
        IEnvelope GetExecutedQuerry(string query);
        IEnvelope GetFinancialYear(string CalenderYearType);
        string SelectReimYearIDbyPeriodID(int _clpId);
        IEnvelope GetLeaveCalenderPayroll();
        /// <summary>
        /// Takes the leave type id as a string and answers with a bool.
        /// </summary>
        bool CheckLeaveTypeisLWP(string _leaveTypeID);
    }
}
