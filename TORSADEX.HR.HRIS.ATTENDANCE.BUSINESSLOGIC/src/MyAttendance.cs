/*
 * Exposes attendance-schedule and personal-attendance operations as thin wrappers that each get a
 * data object from AttendanceDataFactory and forward the call. Schedule work goes through
 * GetAttendanceSchedule, cast to IDBAttendanceSchedule where a query goes beyond plain CRUD, while
 * manual-attendance updates and per-user attendance reads go through GetMyAttendance, cast to
 * IDBMyAttendance. No fields are kept, so every method fetches its data object anew. Only
 * InsertAttendanceSchedule wraps its work in a transaction, so a batch of schedule rows from
 * InsertAttenSchedule commits together or not at all.
 */
using System;
using System.Collections.Generic;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.DATA;

namespace TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC
{
    class MyAttendance : IBLMyAttendance, IBLOperations
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations crudOperations = AttendanceDataFactory.GetAttendanceSchedule();
            // The cast throws InvalidCastException if the envelope's master is not an
            // AttendanceScheduleSchema, so Create is reached only for schedule masters or a null
            // master.
            AttendanceScheduleSchema attendanceScheduleSchema = (AttendanceScheduleSchema)_envelope.GetMaster();
            return crudOperations.Create(_envelope);
        }

        public int InsertAttendanceSchedule(IEnvelope _envelope)
        {
            // Create, DeleteByEmpIdAndDates and SelectMaxIdNumber calls made inside this scope
            // join the ambient transaction.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {
                if (InsertAttenSchedule(_envelope) > 0)
                {
                    // Complete runs only when InsertAttenSchedule returns a positive value, which
                    // happens whenever the master list is non-null, even an empty one.
                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }

                // Disposing without Complete rolls back whatever work joined the ambient
                // transaction.
                scope.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Replaces schedule rows: for each schedule in the list, the old rows for that employee
        /// and date are removed before the new row is created.
        /// </summary>
        public int InsertAttenSchedule(IEnvelope _envelope)
        {
            // The master must be a List<Object>, otherwise this cast throws. Any other list type
            // is rejected here as well.
            List<Object> list = (List<Object>)_envelope.GetMaster();
            IEnvelope envelopeC = new Envelope();
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            if (list != null)
            {
                foreach (Object obj in list)
                {
                    // Items that are not AttendanceScheduleSchema are skipped without error and do
                    // not change the return value.
                    if (obj is AttendanceScheduleSchema)
                    {
                        // Deleting first makes a repeated employee and date pair replace the
                        // earlier row. The ID that follows is read after the previous item's
                        // Create, so with a current maximum of 40, two schedules get 41 and 42.
                        _dbAtteandance.DeleteByEmpIdAndDates(((AttendanceScheduleSchema)obj).EmployeeID, ((AttendanceScheduleSchema)obj).ScheduleDate);
                        ((AttendanceScheduleSchema)obj).ID = _dbAtteandance.SelectMaxIdNumber() + 1;
                        // One envelope is reused, with its master set to the current item just
                        // before each Create.
                        envelopeC.SetMaster(obj);
                        _dbAtteandance.Create(envelopeC);
                    }
                }
                // Returns 1 regardless of how many items were schedules or how many were created.
                return 1;
            }
            else
                return 0;
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations crudOperations = AttendanceDataFactory.GetAttendanceSchedule();
            // The cast throws if the master is not an AttendanceScheduleSchema, before Update
            // runs.
            AttendanceScheduleSchema attendanceScheduleSchema = (AttendanceScheduleSchema)_envelope.GetMaster();
            return crudOperations.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations crudOperations = AttendanceDataFactory.GetAttendanceSchedule();
            return crudOperations.Delete(_envelope);
        }

        public int RemoveByEmpIdAndDates(string _emp, DateTime _schdate)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.DeleteByEmpIdAndDates(_emp, _schdate);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations crudOperations = AttendanceDataFactory.GetAttendanceSchedule();
            return crudOperations.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations crudOperations = AttendanceDataFactory.GetAttendanceSchedule();
            // Always requests RecordStatus.All from the data layer, whatever status is passed in.
            return crudOperations.SelectAll(RecordStatus.All);
        }


        public int GetNextMaxIdNumber()
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // The value is the current maximum plus one, so a maximum of 57 yields 58. It is only
            // read here.
            return (_dbAtteandance.SelectMaxIdNumber() + 1);
        }




        public IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.SelectFuncTeamAttendanceByLoginUser(_empId, _dt);
        }


        public IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.SelectAdminTeamAttendanceByLoginUser(_empId, _dt);
        }

        public IEnvelope GetTeamAttendaceByDate(string _empId, string _dt)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.SelectTeamAttendaceByDate(_empId, _dt);
        }

        public IEnvelope GetTeamAttendaceByCri(string _cri)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.SelectTeamAttendaceByCri(_cri);
        }

        public IEnvelope GetAttendanceReport(string _cri)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.SelectAttendanceReport(_cri);
        }

        public IEnvelope GetAllEmployeesAttendance(string _dt)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.SelectAllEmployeesAttendance(_dt);
        }


        public IEnvelope GetLeaveTypeByEmpId(string _emp)
        {
            IDBAttendanceSchedule _dbAtteandance = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _dbAtteandance.SelectLeaveTypeByEmpId(_emp);
        }


        public int EditTeamManualAttendance(IEnvelope _envelope)
        {
            IDBMyAttendance _dBMyAtt = (IDBMyAttendance)AttendanceDataFactory.GetMyAttendance();
            // The cast throws unless the master is a MyAttendanceSchema, so Update is reached only
            // for that type or a null master.
            MyAttendanceSchema myAttendanceSchema = (MyAttendanceSchema)_envelope.GetMaster();
            return _dBMyAtt.UpdateTeamManualAttendance(_envelope);
        }


        public IEnvelope SelectMyAttendanceByLoginUser(string _empId, string _dt)
        {
            IDBMyAttendance _dbAtt = (IDBMyAttendance)AttendanceDataFactory.GetMyAttendance();
            return _dbAtt.SelectMyAttendanceByLoginUser(_empId, _dt);
        }


        public IEnvelope GetByEmpID(string _empId, string _cri)
        {
            IDBMyAttendance _dbAtt = (IDBMyAttendance)AttendanceDataFactory.GetMyAttendance();
            return _dbAtt.SelectByEmpID(_empId, _cri);
        }


        /// <summary>
        /// Calls the same SelectByEmpID as GetByEmpID, so both return the same result for the same
        /// arguments.
        /// </summary>
        public IEnvelope GetAttendanceDashboard(string _empId, string _cri)
        {
            IDBMyAttendance _dbAtt = (IDBMyAttendance)AttendanceDataFactory.GetMyAttendance();
            return _dbAtt.SelectByEmpID(_empId, _cri);
        }

    }
}
