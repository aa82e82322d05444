/*
 * Runs business rules for regular attendance records and hands the actual work to the data object
 * that EssDataFactory.GetEmployeeAttendance returns. Insert and Edit read the envelope's master as
 * an EmployeeAttendanceSchema, pass it through validate, and only then call Create or Update. The
 * read methods cast the same factory result to IDBEmployeeAttendance and forward their arguments
 * unchanged. The class asks the factory for a data object on every call and keeps no fields, so no
 * state is shared between calls. The two team lookups at the end use the manual attendance data
 * object instead.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    /// <summary>
    /// Business rules for regular attendance. Unlike the manual request class, Insert and Edit run
    /// validate before writing, so a bad entry throws before any data call.
    /// </summary>
    class EmployeeAttendance : IBLEmployeeAttendance
    {

        /// <summary>
        /// If the master is not an EmployeeAttendanceSchema, the cast throws InvalidCastException
        /// before validate runs. The result is whatever Create returns.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetEmployeeAttendance();
            EmployeeAttendanceSchema _schema = (EmployeeAttendanceSchema)_envelope.GetMaster();
            // A validation failure throws here with a user-facing message. The data object has
            // already been fetched, but Create is never reached.
            validate(_schema);
            return _crudOper.Create(_envelope);
        }
        /// <summary>
        /// Same order as Insert: cast, then validate, then write. The only difference is that it
        /// calls Update.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetEmployeeAttendance();
            EmployeeAttendanceSchema _schema = (EmployeeAttendanceSchema)_envelope.GetMaster();
            validate(_schema);
            return _crudOper.Update(_envelope);
        }

        /// <summary>
        /// Deleting, fetching by ID and listing all are not offered for this class. Each of these
        /// three methods throws NotSupportedException.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// These checks are the same as the manual attendance ones. DateTime.MinValue formats as
        /// 01/01/0001, so unset dates are rejected. A time left at midnight counts as not entered,
        /// and the last rule compares only the departure date with the arrival date.
        /// </summary>
        void validate(EmployeeAttendanceSchema _schema)
        {

            if (string.IsNullOrEmpty(_schema.PeriodNo))
                throw new System.Exception("Period cannot be empty");
            // The null or empty test above must come first, or this comparison would throw on a
            // null PeriodNo. A period of "0" is rejected with a request to generate a calendar.
            if (_schema.PeriodNo.ToString() == "0")
                throw new System.Exception("Please generate new calendar");

            if (string.IsNullOrEmpty(_schema.EmployeeID))
                throw new System.Exception("Employee ID cannot be empty");

            if (_schema.Date.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new System.Exception("Please Enter Date");

            if (_schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new System.Exception("Please Enter Departure Date");

            if (string.IsNullOrEmpty(_schema.Day))
                throw new System.Exception("Please select Day");

            // HH is the 24-hour clock, so only midnight gives 00:00:00. A noon entry shows
            // 12:00:00 and passes, but a real entry at exactly midnight is rejected as missing.
            if (_schema.TimeIn.ToString("HH:mm:ss") == "00:00:00")
                throw new System.Exception("Please Enter TimeIn");

            if (_schema.TimeOut.ToString("HH:mm:ss") == "00:00:00")
                throw new System.Exception("Please Enter TimeOut");

            // TimeIn and TimeOut play no part here. With Date on day 5 and DepartureDate on day 4
            // this throws, but with both on day 5 it passes whatever the times are.
            if (_schema.DepartureDate < _schema.Date)
                throw new System.Exception("Time Out must be greater than Time In");



        }
        /// <summary>
        /// The range goes to the data layer as DateTime values. The overload below takes a criteria
        /// string instead.
        /// </summary>
        public IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectByEmpID(_empId, _startdt, _todt);
        }


        /// <summary>
        /// _cri is forwarded as is; nothing in this layer checks it.
        /// </summary>
        public IEnvelope GetByEmpID(string _empId, string _cri)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectByEmpID(_empId, _cri);
        }


        /// <summary>
        /// _dt is a string passed straight through; any date parsing happens in the data layer.
        /// </summary>
        public IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectFuncTeamAttendanceByLoginUser(_empId, _dt);
        }
        /// <summary>
        /// The admin team counterpart of the functional lookup above, with the same arguments
        /// passed through.
        /// </summary>
        public IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectAdminTeamAttendanceByLoginUser(_empId, _dt);
        }

        public IEnvelope GetTeamAttendaceByDate(string _empId, string _dt)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectTeamAttendaceByDate(_empId, _dt);
        }

        /// <summary>
        /// Takes only a criteria string with no employee ID, and forwards it unchanged.
        /// </summary>
        public IEnvelope GetTeamAttendaceByCri(string _cri)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectTeamAttendaceByCri(_cri);
        }

        /// <summary>
        /// Unlike the manual attendance report, this takes only a criteria string and no employee
        /// code.
        /// </summary>
        public IEnvelope GetAttendanceReport(string _cri)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectAttendanceReport(_cri);
        }

        public IEnvelope GetAllEmployeesAttendance(string _dt)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectAllEmployeesAttendance(_dt);
        }

        /// <summary>
        /// Roster attendance for one employee in one period. The period is passed as a string.
        /// </summary>
        public IEnvelope GetRosterAttenByEmpcodeandPeriod(string _empCode, string _period)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectRosterAttenByEmpcodeandPeriod(_empCode,_period);
        }

        /// <summary>
        /// The same roster lookup, but filtered by a criteria string instead of a period.
        /// </summary>
        public IEnvelope GetRosterAttenByEmpcodeandCri(string _empCode, string _cri)
        {
            IDBEmployeeAttendance _objDB = (IDBEmployeeAttendance)EssDataFactory.GetEmployeeAttendance();
            return _objDB.SelectRosterAttenByEmpcodeandCri(_empCode, _cri);
        }

        /// <summary>
        /// Team lookups here go through the manual attendance data object rather than the
        /// attendance one. This means both classes return the same team lists.
        /// </summary>
        public IEnvelope GetFunctionalToTeam(IEnvelope _envelope)
        {

            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectFunctionalToTeam(_envelope);


        }
        /// <summary>
        /// Uses the same manual attendance data object as GetFunctionalToTeam.
        /// </summary>
        public IEnvelope GetAdminstrativeToTeam(IEnvelope _envelope)
        {

            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAdminstrativeToTeam(_envelope);
        }
    }
}
