/*
 * Business layer for manual attendance requests, which are made of a master record and detail
 * rows, plus lookups used while filling them in. Each method takes the object from
 * EssDataFactory.GetEmployeeManualAttendance as ICRUDOperations or casts it to
 * IDBEmployeeManualAttendance, then forwards its arguments unchanged. The class has no fields and
 * keeps no state between calls. InsertMaster and EditMaster send a ManualAttendanceMasterSchema
 * master, and Insert and Edit send a ManualAttendanceDetailSchema master. Remove, GetByID and
 * GetAll throw NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class EmployeeManualAttendance : IBLEmployeeManualAttendance
    {

        /// <summary>
        /// The master must be a ManualAttendanceDetailSchema, so a detail row travels as the
        /// envelope's master. A wrong type throws InvalidCastException before Create runs, and Edit
        /// below behaves the same way.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetEmployeeManualAttendance();
            ManualAttendanceDetailSchema _schema = (ManualAttendanceDetailSchema)_envelope.GetMaster();
            return _crudOper.Create(_envelope);
        }
        /// <summary>
        /// Same pattern for the request header: the master must be a ManualAttendanceMasterSchema,
        /// and the factory object must implement IDBEmployeeManualAttendance, or a cast throws
        /// before InsertMaster runs.
        /// </summary>
        public int InsertMaster(IEnvelope _envelope)
        {
            IDBEmployeeManualAttendance _crudOper = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            ManualAttendanceMasterSchema _schema = (ManualAttendanceMasterSchema)_envelope.GetMaster();
            return _crudOper.InsertMaster(_envelope);
        }
        public int EditMaster(IEnvelope _envelope)
        {
            IDBEmployeeManualAttendance _crudOper = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            ManualAttendanceMasterSchema _schema = (ManualAttendanceMasterSchema)_envelope.GetMaster();
            return _crudOper.UpdateMaster(_envelope);
        }


        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetEmployeeManualAttendance();
            ManualAttendanceDetailSchema _schema = (ManualAttendanceDetailSchema)_envelope.GetMaster();
            return _crudOper.Update(_envelope);
        }


        /// <summary>
        /// Removing, fetching by id and listing all are refused with NotSupportedException, so
        /// callers must use the by-employee and by-request methods below.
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
        /// Checks a detail row field by field and throws a plain Exception carrying a user-facing
        /// message at the first failure.
        /// </summary>
        void validate(ManualAttendanceDetailSchema _schema)
        {

            if (string.IsNullOrEmpty(_schema.PeriodNo))
                throw new System.Exception("Period cannot be empty");
            // A period of "0" passes the empty check but is rejected separately with a request to
            // generate a new calendar.
            if (_schema.PeriodNo.ToString() == "0")
                throw new System.Exception("Please generate new calendar");

            if (string.IsNullOrEmpty(_schema.EmployeeID))
                throw new System.Exception("Employee ID cannot be empty");

            // An unset DateTime is DateTime.MinValue, whose date formats as 01/01/0001, so this
            // catches a date never filled in. The departure date below is checked the same way.
            if (_schema.Date.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new System.Exception("Please Enter Date");

            if (_schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001")
                throw new System.Exception("Please Enter Departure Date");

            if (string.IsNullOrEmpty(_schema.Day))
                throw new System.Exception("Please select Day");

            // A time left at its default (midnight) counts as not entered.
            if (_schema.TimeIn.ToString("HH:mm:ss") == "00:00:00")
                throw new System.Exception("Please Enter TimeIn");

            if (_schema.TimeOut.ToString("HH:mm:ss") == "00:00:00")
                throw new System.Exception("Please Enter TimeOut");

            // Compares whole DateTime values. With Date on the 5th and DepartureDate on the 4th
            // this throws, while a later departure passes no matter what TimeIn and TimeOut hold.
            if (_schema.DepartureDate < _schema.Date)
                throw new System.Exception("Time Out must be greater than Time In");



        }
        /// <summary>
        /// There are two overloads: this one narrows by a start and end date, and the next by a
        /// criterion string. Both go to SelectByEmpID on the data layer.
        /// </summary>
        public IEnvelope GetByEmpID(string _empId, DateTime _startdt, DateTime _todt)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectByEmpID(_empId, _startdt, _todt);
        }


        public IEnvelope GetByEmpID(string _empId, string _cri)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectByEmpID(_empId, _cri);
        }
        /// <summary>
        /// Period and date arrive as strings and are passed through unparsed, whereas
        /// CheckLeaveRequestDate below takes a DateTime.
        /// </summary>
        public IEnvelope CheckOffDays(string LvgID, string period, string date)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.CheckOffDays(LvgID, period, date);
        }
        public IEnvelope CheckGazetedholidays(string year, string date)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.CheckGazetedholidays(year, date);
        }
        public IEnvelope CheckLeaveRequestDate(string _empcode, DateTime _date)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.CheckLeaveRequestDate(_empcode, _date);

         }
         public IEnvelope GetLeaveType(string _empId, string _clpId)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectLeaveType(_empId, _clpId);
         }

        public IEnvelope GetEmployeeDatabyEmpID(string _empId)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectEmployeeDatabyEmpID(_empId);
        }
        /// <summary>
        /// The functional and administrative team queries take the same employee id and date string
        /// and differ only in the data-layer method they call.
        /// </summary>
        public IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectFuncTeamAttendanceByLoginUser(_empId, _dt);
        }
        public IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAdminTeamAttendanceByLoginUser(_empId, _dt);
        }

        public IEnvelope GetTeamAttendaceByDate(string _empId, string _dt)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectTeamAttendaceByDate(_empId, _dt);
        }

        public IEnvelope GetTeamAttendaceByCri(string _cri)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectTeamAttendaceByCri(_cri);
        }

        public IEnvelope GetAttendanceReport(string _empcode, string _Datecri)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAttendanceReport(_empcode, _Datecri);
        }

        public IEnvelope GetAllEmployeesAttendance(string _dt)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAllEmployeesAttendance(_dt);
        }

        public IEnvelope SelectLeaveInfoReport(string _empcode)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectLeaveInfoReport(_empcode);
        }

        /// <summary>
        /// Takes a full envelope rather than ids and forwards it untouched. GetAdminstrativeToTeam
        /// does the same with SelectAdminstrativeToTeam.
        /// </summary>
        public IEnvelope GetFunctionalToTeam(IEnvelope _envelope)
        {

            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectFunctionalToTeam(_envelope);


        }
        public IEnvelope GetAdminstrativeToTeam(IEnvelope _envelope)
        {

            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAdminstrativeToTeam(_envelope);
        }

        /// <summary>
        /// Returns the data layer's int unchanged, so nothing here adds to it or reserves it.
        /// </summary>
        public int GetMaxReqID()
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectMaxReqID();
        }


        public IEnvelope GetFunctionalbyEmpID(string _empId)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectFunctionalbyEmpID(_empId);

        }
        public IEnvelope GetAdminbyEmpID(string _empId)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAdminbyEmpID(_empId);
        }



        /// <summary>
        /// Returns the int from the data layer for the given employee as is.
        /// </summary>
        public int GetCount_Manual_Att_ReqByLoginUser(string _empId)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectCount_Manual_Att_ReqByLoginUser(_empId);
        }

        /// <summary>
        /// Master rows are selected by employee alone, while the detail query below also takes the
        /// request id as a separate int argument.
        /// </summary>
        public IEnvelope GetAttenReqMasterByEmpActID(string _empId)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAttenReqMasterByEmpActID(_empId);
        }

        public IEnvelope GetAttenReqDetailByEmpActID(string _empId, int _reqId)
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.SelectAttenReqDetailByEmpActID(_empId, _reqId);
        }


        /// <summary>
        /// Takes no arguments and returns the data layer's envelope unchanged.
        /// </summary>
        public IEnvelope GetWorkingFrom()
        {
            IDBEmployeeManualAttendance _objDB = (IDBEmployeeManualAttendance)EssDataFactory.GetEmployeeManualAttendance();
            return _objDB.GetWorkingFrom();
        }
    }
}
