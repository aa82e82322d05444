/*
 * Extends ICRUDOperations for calendar periods. It offers activation toggles, period lookups by
 * year, by start and end ids, by date or by the current date, and reads of the current and active
 * periods. Further members give the start and end periods of a year and cover training,
 * reimbursement, leave, fiscal and calendar years. Many members take an int _clpId, and
 * CheckLeaveTypeisLWP returns bool for a leave type id.
 */
using System;

using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBCalenderPeriod : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);

        /// <summary>
        /// Two overloads share this name: this one takes start and end ids, and the next takes a
        /// single year.
        /// </summary>
        IEnvelope GetPeriodByYear(int _startID, int _endID);
        IEnvelope GetPeriodByYear(int _year);

        /// <summary>
        /// This is overloaded with the DateTime version further down, and both return an int rather
        /// than an envelope.
        /// </summary>
        int GetPeriodByDate(IEnvelope _envelope);

        IEnvelope SelectCurrentPeriod();
        IEnvelope SelectActivePeriod();

        int GetPeriodByCurrentDate();

        IEnvelope SelectTrainingYear(int _clpId);
        IEnvelope SelectAllTrainingYear();
        
        IEnvelope SelectStartPeriodOfYear(int _clpId);
        IEnvelope SelectEndPeriodOfYear(int _clpId);

        IEnvelope SelectAllCalendarYear();
        IEnvelope SelectAllYear();

        int SelectActivePeriodID();

        IEnvelope SelectPeriodIdsByYear(int _year);

        int GetPeriodByDate(DateTime _dt);

        //For Reimbursement Module
        String SelectReimbursementYear(int _clpId);

        //For Leave Module
        String SelectLeaveYear(int _clpId);

        IEnvelope GetPeriodAndStartDateByDate(DateTime _dt);

        IEnvelope ExecutedQuerry(string querry);

        IEnvelope SelectFiscalYear(string CalenderYearType);

        string SelectReimYearIDbyPeriodID(int _clpId);

        IEnvelope GetLeaveCalenderPayroll();

        bool CheckLeaveTypeisLWP(string _leaveTypeID);
    }
}
