/*
 * Business-layer gateway for TempWF attendance and manual attendance requests, routing calls to
 * two data objects from EssDataFactory. Roster and TempWF entries go to GetTempWFAttendence:
 * Insert, the roster detail methods, the max serial number and the criteria lookup. Request
 * masters, detail edits, off-day and holiday checks, team and report queries and the max request
 * ID go to GetEmployeeManualAttendance. Each implemented method forwards its arguments unchanged
 * and returns the data layer's count, ID or envelope, and the class holds no fields. Remove,
 * GetByID and GetAll throw NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.DATA;
namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class TempWFAttendence : IBLTempWFAttendence
    {
        #region IBLTempWFAttendence Members
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetTempWFAttendence();
            // Throws InvalidCastException when the master is not a TempWFSchema, so only that
            // record shape reaches Create.
            TempWFSchema S = (TempWFSchema)_envelope.GetMaster();
            return db.Create(_envelope);
        }
        #endregion

        #region IBLOperations Members

        /// <summary>
        /// Writes a request master through the manual-attendance data object rather than the TempWF
        /// one. The master must be a ManualAttendanceMasterSchema, or the cast throws before the
        /// insert, and the int result is whatever InsertMaster reports.
        /// </summary>
        public int InsertMaster(IEnvelope _envelope)
        {

            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            ManualAttendanceMasterSchema S = (ManualAttendanceMasterSchema)_envelope.GetMaster();
            return db.InsertMaster(_envelope);
        }
        /// <summary>
        /// Adds a roster attendance row through the TempWF data object; the master must be a
        /// RosterAttendenceSchema, which the cast checks before the insert.
        /// </summary>
        public int InsertRosterDetail(IEnvelope _envelope)
        {
            IDBTempWFAttendence db = (IDBTempWFAttendence)EssDataFactory.GetTempWFAttendence();
            RosterAttendenceSchema S = (RosterAttendenceSchema)_envelope.GetMaster();
            return db.InsertRosterDetail(_envelope);
        }
        /// <summary>
        /// Counterpart of InsertRosterDetail with the same master-type check, but it updates
        /// instead of inserting.
        /// </summary>
        public int UpdateRosterDetail(IEnvelope _envelope)
        {
            IDBTempWFAttendence db = (IDBTempWFAttendence)EssDataFactory.GetTempWFAttendence();
            RosterAttendenceSchema S = (RosterAttendenceSchema)_envelope.GetMaster();
            return db.UpdateRosterDetail(_envelope);
        }
        /// <summary>
        /// Updates a request master through the manual-attendance object; it pairs with
        /// InsertMaster and uses the same ManualAttendanceMasterSchema check.
        /// </summary>
        public int EditMaster(IEnvelope _envelope)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            ManualAttendanceMasterSchema S = (ManualAttendanceMasterSchema)_envelope.GetMaster();
            return db.UpdateMaster(_envelope);
        }
        /// <summary>
        /// Edit calls the generic Update on the manual-attendance object and expects a detail
        /// schema, not a TempWF or master schema, so the envelope's master must be a
        /// ManualAttendanceDetailSchema.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations db = EssDataFactory.GetEmployeeManualAttendance();
            ManualAttendanceDetailSchema S = (ManualAttendanceDetailSchema)_envelope.GetMaster();
            return db.Update(_envelope);
        }

        /// <summary>
        /// Remove, GetByID and GetAll are not offered here, and any caller reaching them gets
        /// NotSupportedException.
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
        #endregion
        #region Validation
        private void validate(ManualAttendanceDetailSchema _schema)
        {
            if (string.IsNullOrEmpty(_schema.PeriodNo)) throw new Exception("Period cannot be empty");
            if (_schema.PeriodNo.ToString() == "0") throw new Exception("Please generate new calendar");
            if (string.IsNullOrEmpty(_schema.EmployeeID)) throw new Exception("Employee ID cannot be empty");

            if (_schema.Date.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Date");
            if (_schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Departure Date");
            if (string.IsNullOrEmpty(_schema.Day)) throw new Exception("Please select Day");
            if (_schema.TimeIn.ToString("HH:mm:ss") == "00:00:00") throw new Exception("Please Enter TimeIn");
            if (_schema.TimeOut.ToString("HH:mm:ss") == "00:00:00") throw new Exception("Please Enter TimeOut");
            if (_schema.DepartureDate < _schema.Date) throw new Exception("Time Out must be greater than Time In");
        }
        #endregion
        /// <summary>
        /// This overload takes a date range; the next one sends a free-form criterion string
        /// instead, so any filtering syntax in that string is the data layer's concern.
        /// </summary>
        public IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectByEmpID(_empId, _startdt, _todt);
        }
        public IEnvelope GetByEmpID(string _empId, string _cri)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectByEmpID(_empId, _cri);
        }
        /// <summary>
        /// Roster lookup through the TempWF data object, keyed by employee code, period string and
        /// a date.
        /// </summary>
        public IEnvelope SelectRosterAttenByEmpcodeandCri(string _empCode, string _period, DateTime _date)
        {
            IDBTempWFAttendence db = (IDBTempWFAttendence)EssDataFactory.GetTempWFAttendence();
            return db.SelectRosterAttenByEmpcodeandCri(_empCode, _period, _date);

        }
        /// <summary>
        /// Returns the int reported by GetMaxSNOTempWFAttendence unchanged; no increment is applied
        /// here.
        /// </summary>
        public int GetMaxSNOTempWFAttendence()
        {
            IDBTempWFAttendence db = (IDBTempWFAttendence)EssDataFactory.GetTempWFAttendence();
            return db.GetMaxSNOTempWFAttendence();
        }
        /// <summary>
        /// All three keys are passed as strings, so the sequence number is not parsed or
        /// range-checked here.
        /// </summary>
        public IEnvelope GetTempWFAttbyCriteria(string _WfID, string _TmpID, string _SeqNO)
        {
            IDBTempWFAttendence db = (IDBTempWFAttendence)EssDataFactory.GetTempWFAttendence();
            return db.GetTempWFAttbyCriteria(_WfID, _TmpID, _SeqNO);

        }
        /// <summary>
        /// This off-day check differs from the LeaveFormDetail version by taking an extra LvgID
        /// key; period and date stay strings and are not parsed in this layer.
        /// </summary>
        public IEnvelope CheckOffDays(string LvgID,string period, string date)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.CheckOffDays(LvgID, period, date);
        }
        /// <summary>
        /// Holiday lookup by year and date strings; any format rules for them are applied by the
        /// data layer, not here.
        /// </summary>
        public IEnvelope CheckGazetedholidays(string year, string date)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.CheckGazetedholidays(year, date);
        }
        /// <summary>
        /// Unlike the string-based checks above, this one takes a DateTime together with the
        /// employee code.
        /// </summary>
        public IEnvelope CheckLeaveRequestDate(string _empcode, DateTime _date)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.CheckLeaveRequestDate(_empcode, _date);
        }
        public IEnvelope GetLeaveType(string _empId, string _clpId)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectLeaveType(_empId, _clpId);
        }
        public IEnvelope GetEmployeeDatabyEmpID(string _empId)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectEmployeeDatabyEmpID(_empId);
        }
        /// <summary>
        /// The team-attendance and report queries below mirror those in LeaveFormDetail but are
        /// served by the manual-attendance data object, and GetAttendanceReport here also takes an
        /// employee code alongside the date criterion.
        /// </summary>
        public IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectFuncTeamAttendanceByLoginUser(_empId, _dt);
        }
        public IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectAdminTeamAttendanceByLoginUser(_empId, _dt);
        }
        public IEnvelope GetTeamAttendaceByDate(string _empId, string _dt)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectTeamAttendaceByDate(_empId, _dt);
        }
        public IEnvelope GetTeamAttendaceByCri(string _cri)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectTeamAttendaceByCri(_cri);
        }
        public IEnvelope GetAttendanceReport(string _empcode, string _Datecri)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectAttendanceReport(_empcode, _Datecri);
        }
        public IEnvelope GetAllEmployeesAttendance(string _dt)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectAllEmployeesAttendance(_dt);
        }
        public IEnvelope SelectLeaveInfoReport(string _empcode)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectLeaveInfoReport(_empcode);
        }
        /// <summary>
        /// These two take a whole envelope rather than keys, so the data layer decides which of its
        /// fields select the team.
        /// </summary>
        public IEnvelope GetFunctionalToTeam(IEnvelope _envelope)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectFunctionalToTeam(_envelope);
        }
        public IEnvelope GetAdminstrativeToTeam(IEnvelope _envelope)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectAdminstrativeToTeam(_envelope);
        }
        /// <summary>
        /// Returns the data layer's maximum request ID as is; no increment or locking happens in
        /// this layer.
        /// </summary>
        public int GetMaxReqID()
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectMaxReqID();
        }
        public IEnvelope GetFunctionalbyEmpID(string _empId)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectFunctionalbyEmpID(_empId);
        }
        public IEnvelope GetAdminbyEmpID(string _empId)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectAdminbyEmpID(_empId);
        }
        /// <summary>
        /// The count comes straight from the data layer for the given employee.
        /// </summary>
        public int GetCount_Manual_Att_ReqByLoginUser(string _empId)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectCount_Manual_Att_ReqByLoginUser(_empId);
        }
        public IEnvelope GetAttenReqMasterByEmpActID(string _empId)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectAttenReqMasterByEmpActID(_empId);
        }

        /// <summary>
        /// The detail lookup needs both the employee ID and a request ID, such as one taken from
        /// the master rows returned by the method above.
        /// </summary>
        public IEnvelope GetAttenReqDetailByEmpActID(string _empId, int _reqId)
        {
            IDBEmployeeManualAttendance db = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return db.SelectAttenReqDetailByEmpActID(_empId, _reqId);
        }
    }
}
