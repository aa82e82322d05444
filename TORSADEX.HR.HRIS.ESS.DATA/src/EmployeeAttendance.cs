/*
 * Writes attendance rows to SETUP_EMPLOYEE_ATTENDENCE and reads roster rows from HR_ROSTER_DETAIL,
 * binding values as named parameters on the default Database. Create and Update both fill their
 * commands through one AddParameters call on an EmployeeAttendanceSchema. As a result, the key
 * Update searches by is the same employee, period and date value that Create stored. The listing
 * members create a fresh LeaveFormDetail or EmployeeManualAttendance on each call and return its
 * envelope unchanged, so no state is kept here. Roster lookups return their DataSet as the master
 * of a new Envelope, ordered by entry time.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Description: Regular attendance rows (SETUP_EMPLOYEE_ATTENDENCE). The attendance queries
    /// stand in LeaveFormDetail, the team lists in EmployeeManualAttendance; this class hands on to them.
    /// </summary>
    internal class EmployeeAttendance : IDBEmployeeAttendance
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Returns the affected-row count. Nothing here checks for an existing row, so a second
        /// insert for the same employee, period and date is left to the table's own constraints.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            EmployeeAttendanceSchema schema = (EmployeeAttendanceSchema)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            DbCommand command = DB.GetSqlStringCommand("INSERT INTO SETUP_EMPLOYEE_ATTENDENCE (EMP_ID,CLP_ID,EA_DATE,EA_DEPARTURE_DATE,EA_DAY,EA_IN,EA_OUT,EA_WORK_HOURS,EA_STATUS,EA_REMARKS) VALUES ("
                + DB.BuildParameterName("EMP_ID") + "," + DB.BuildParameterName("CLP_ID") + "," + DB.BuildParameterName("EA_DATE") + "," + DB.BuildParameterName("EA_DEPARTURE_DATE") + ","
                + DB.BuildParameterName("EA_DAY") + "," + DB.BuildParameterName("EA_IN") + "," + DB.BuildParameterName("EA_OUT") + "," + DB.BuildParameterName("EA_WORK_HOURS") + ","
                + DB.BuildParameterName("EA_STATUS") + "," + DB.BuildParameterName("EA_REMARKS") + ")");
            AddParameters(DB, command, schema);
            return DB.ExecuteNonQuery(command);
        }

        public int Update(IEnvelope _envelope)
        {
            EmployeeAttendanceSchema schema = (EmployeeAttendanceSchema)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            // EMP_ID, CLP_ID and EA_DATE appear only in the WHERE clause, so Update cannot move a
            // row to another employee, period or day; a result of 0 means no row had that key.
            DbCommand command = DB.GetSqlStringCommand("UPDATE SETUP_EMPLOYEE_ATTENDENCE SET EA_DEPARTURE_DATE = " + DB.BuildParameterName("EA_DEPARTURE_DATE")
                + ", EA_DAY = " + DB.BuildParameterName("EA_DAY") + ", EA_IN = " + DB.BuildParameterName("EA_IN") + ", EA_OUT = " + DB.BuildParameterName("EA_OUT")
                + ", EA_WORK_HOURS = " + DB.BuildParameterName("EA_WORK_HOURS") + ", EA_STATUS = " + DB.BuildParameterName("EA_STATUS") + ", EA_REMARKS = " + DB.BuildParameterName("EA_REMARKS")
                + " WHERE EMP_ID = " + DB.BuildParameterName("EMP_ID") + " AND CLP_ID = " + DB.BuildParameterName("CLP_ID") + " AND EA_DATE = " + DB.BuildParameterName("EA_DATE"));
            AddParameters(DB, command, schema);
            return DB.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Binds all ten values by name: Create uses every one, while Update uses seven in SET and
        /// three in WHERE.
        /// </summary>
        private static void AddParameters(Database DB, DbCommand command, EmployeeAttendanceSchema schema)
        {
            DB.AddInParameter(command, "EMP_ID", DbType.String, schema.EmployeeID);
            DB.AddInParameter(command, "CLP_ID", DbType.String, schema.PeriodNo);
            // .Date drops the time part, so a Date of 9:30 on some day is stored and matched as
            // midnight of that day; Update finds the row Create wrote because both pass through
            // here.
            DB.AddInParameter(command, "EA_DATE", DbType.DateTime, schema.Date.Date);
            DB.AddInParameter(command, "EA_DEPARTURE_DATE", DbType.DateTime, schema.DepartureDate.Date);
            DB.AddInParameter(command, "EA_DAY", DbType.String, schema.Day);
            // In and out times keep their full date and time, unlike the two date columns above.
            DB.AddInParameter(command, "EA_IN", DbType.DateTime, schema.TimeIn);
            DB.AddInParameter(command, "EA_OUT", DbType.DateTime, schema.TimeOut);
            DB.AddInParameter(command, "EA_WORK_HOURS", DbType.Decimal, schema.WorkHours);
            DB.AddInParameter(command, "EA_STATUS", DbType.Int32, schema.Status);
            DB.AddInParameter(command, "EA_REMARKS", DbType.String, schema.Remarks);
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Each of these members builds a new helper object per call and passes its arguments
        /// through untouched.
        /// </summary>
        public IEnvelope SelectByEmpID(string _empID, DateTime _startdt, DateTime _todt) { return new LeaveFormDetail().SelectByEmpID(_empID, _startdt, _todt); }
        public IEnvelope SelectByEmpID(string _empID, string _cri) { return new LeaveFormDetail().SelectByEmpID(_empID, _cri); }
        public IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt) { return new LeaveFormDetail().SelectFuncTeamAttendanceByLoginUser(_empid, _dt); }
        public IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt) { return new LeaveFormDetail().SelectAdminTeamAttendanceByLoginUser(_empid, _dt); }
        public IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt) { return new LeaveFormDetail().SelectTeamAttendaceByDate(_empid, _dt); }
        public IEnvelope SelectTeamAttendaceByCri(string _cri) { return new LeaveFormDetail().SelectTeamAttendaceByCri(_cri); }
        public IEnvelope SelectAttendanceReport(string _cri) { return new LeaveFormDetail().SelectAttendanceReport(_cri); }
        public IEnvelope SelectAllEmployeesAttendance(string _dt) { return new LeaveFormDetail().SelectAllEmployeesAttendance(_dt); }
        public IEnvelope SelectFunctionalToTeam(IEnvelope _envelope) { return new EmployeeManualAttendance().SelectFunctionalToTeam(_envelope); }
        public IEnvelope SelectAdminstrativeToTeam(IEnvelope _envelope) { return new EmployeeManualAttendance().SelectAdminstrativeToTeam(_envelope); }

        /// <summary>
        /// Roster rows of one employee (code) in one period, as TempWFAttendence reads HR_ROSTER_DETAIL.
        /// </summary>
        public IEnvelope SelectRosterAttenByEmpcodeandPeriod(string _empCode, string _period)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            // The employee code and the period are both bound as strings; no match gives an empty
            // table.
            DbCommand command = DB.GetSqlStringCommand("SELECT * FROM HR_ROSTER_DETAIL WHERE RSD_SEMPLOYEE = " + DB.BuildParameterName("RSD_SEMPLOYEE")
                + " AND RSD_IPERIOD = " + DB.BuildParameterName("RSD_IPERIOD") + " ORDER BY RSD_DATEENTRYTIME");
            DB.AddInParameter(command, "RSD_SEMPLOYEE", DbType.String, _empCode);
            DB.AddInParameter(command, "RSD_IPERIOD", DbType.String, _period);
            IEnvelope _env = new Envelope();
            _env.SetMaster(DB.ExecuteDataSet(command));
            return _env;
        }

        /// <summary>
        /// Roster rows of one employee (code); _cri is the date condition the screen builds ("Between ... AND ...").
        /// </summary>
        public IEnvelope SelectRosterAttenByEmpcodeandCri(string _empCode, string _cri)
        {
            Database DB = DatabaseFactory.CreateDatabase();
            // When _cri is null or empty, the date condition is left out and every roster row of
            // the employee is returned. Otherwise _cri follows the column name directly, so
            // "BETWEEN x AND y" gives AND RSD_DATEENTRYTIME BETWEEN x AND y. It is not bound as a
            // parameter and must be valid SQL for the provider.
            DbCommand command = DB.GetSqlStringCommand("SELECT * FROM HR_ROSTER_DETAIL WHERE RSD_SEMPLOYEE = " + DB.BuildParameterName("RSD_SEMPLOYEE")
                + (string.IsNullOrEmpty(_cri) ? "" : " AND RSD_DATEENTRYTIME " + _cri) + " ORDER BY RSD_DATEENTRYTIME");
            DB.AddInParameter(command, "RSD_SEMPLOYEE", DbType.String, _empCode);
            IEnvelope _env = new Envelope();
            _env.SetMaster(DB.ExecuteDataSet(command));
            return _env;
        }
    }
}
