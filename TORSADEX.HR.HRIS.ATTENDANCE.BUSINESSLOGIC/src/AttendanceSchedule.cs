/*
 * Business logic for attendance schedules. Each method gets a data object from
 * AttendanceDataFactory.GetAttendanceSchedule, casts it to ICRUDOperations or
 * IDBAttendanceSchedule as needed, and passes it an IEnvelope or plain arguments. Single-record
 * methods expect the envelope master to be an AttendanceScheduleSchema. The list-based methods
 * expect a List<object> master and wrap each schema item in an inner envelope before calling the
 * data layer. The class has no fields, so nothing carries over between calls, and only the two
 * bulk methods open a TransactionScope.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Configuration;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.DATA;


namespace TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC
{
    /// <summary>
    /// Holds no state; each method gets its own data object from the factory, so methods can be
    /// called in any order.
    /// </summary>
    internal class AttendanceSchedule : IBLAttendanceSchedule
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations AttendanceScheduleData = AttendanceDataFactory.GetAttendanceSchedule();
            // The cast throws InvalidCastException when the master is not an
            // AttendanceScheduleSchema, so Create is only reached for schedule masters.
            AttendanceScheduleSchema e = (AttendanceScheduleSchema)_envelope.GetMaster();
            // Returns whatever count Create reports for the envelope passed in.
            return AttendanceScheduleData.Create(_envelope);
            
        }

        public int InsertAttendanceSchedule(IEnvelope _envelope)
        {
            // InsertAttenSchedule only returns 1 or 0, so this gives the same value: 1 for a
            // non-null list and 0 for a null one.
            if (InsertAttenSchedule(_envelope) > 0)
            {
                return 1;
            }
            else return 0;
        }

        public int InsertAttenSchedule(IEnvelope _envelope)
        {
            // The master must be a List<object> or null; a typed list such as
            // List<AttendanceScheduleSchema> fails this cast with InvalidCastException.
            List<object> list = (List<object>)_envelope.GetMaster();
            // One envelope is reused for every item, and SetMaster replaces the previous item
            // before each Create.
            IEnvelope inenvelope = new Envelope();
            IDBAttendanceSchedule cruddata = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            if (list != null)
            {
                foreach (object e in list)
                {
                    // Items of any other type are skipped and do not change the result.
                    if (e is AttendanceScheduleSchema)
                    {
                        // Deleting the employee's rows for that ScheduleDate first means the
                        // insert replaces an existing schedule for the same employee and day
                        // rather than adding a second one.
                        cruddata.DeleteByEmpIdAndDates(((AttendanceScheduleSchema)e).EmployeeID, ((AttendanceScheduleSchema)e).ScheduleDate);
                        ((AttendanceScheduleSchema)e).ID = (cruddata.SelectMaxIdNumber() + 1);
                        // The ID set just above is read fresh for each item from the current
                        // maximum: with a maximum of 41 the first item gets 42, and the next gets
                        // 43 once that row is stored.
                        inenvelope.SetMaster(e);
                        // No TransactionScope surrounds this loop, so rows deleted and created for
                        // earlier items remain if a later call throws.
                        cruddata.Create(inenvelope);
                    }
                }
                // Returns 1 for any non-null list, even an empty one or one with no schedule
                // items; the counts from the data calls are not checked.
                return 1;
            }
            else return 0;

        }

        public int UpdateLeavesOnPosting(IEnvelope _envelope)
        {
            // Same mapping as InsertAttendanceSchedule: EditLeavesOnPosting returns 1 for a
            // non-null list and 0 for null.
            if (EditLeavesOnPosting(_envelope) > 0)
            {
                return 1;
            }
            else return 0;
        }

        public int EditLeavesOnPosting(IEnvelope _envelope)
        {
            List<object> list = (List<object>)_envelope.GetMaster();
            IEnvelope inenvelope = new Envelope();
            IDBAttendanceSchedule cruddata = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            if (list != null)
            {
                foreach (object e in list)
                {
                    if (e is AttendanceScheduleSchema)
                    {
                        // For each schedule item, the optional leave-type update runs first and
                        // then the roster detail row is upserted. A SelectFromHRRosterDetail
                        // result of exactly 1 updates the existing row; any other result, 0
                        // included, creates one.
                        inenvelope.SetMaster(e);
                        // The setting is read again for each item. The AttendanceModule key must
                        // exist, since a missing key gives null and ToString then throws, and only
                        // the exact value "1" runs the leave-type update.
                        if (ConfigurationManager.AppSettings["AttendanceModule"].ToString() == "1")
                        {
                            cruddata.UpdateLeaveTypeOnPosting(inenvelope);
                        }


                        //for attendance od LeaveType form HrRosterDetail..
                        if (cruddata.SelectFromHRRosterDetail(inenvelope) == 1)
                            cruddata.UpdateLeavesInHrRosterDetailOnPosting(inenvelope);
                        else
                            cruddata.CreateLeavesInRosterOnPosting(inenvelope);
                    }
                }
                // As in InsertAttenSchedule, 1 only means the list was not null.
                return 1;
            }
            else return 0;

        }
        
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations AttendanceScheduleData = AttendanceDataFactory.GetAttendanceSchedule();
            // As in Insert, the cast rejects masters that are not AttendanceScheduleSchema before
            // Update runs.
            AttendanceScheduleSchema e = (AttendanceScheduleSchema)_envelope.GetMaster();
            return AttendanceScheduleData.Update(_envelope);
        }

        /// <summary>
        /// Function to edit Absent status by Id and Date
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int EditScheduleByDateAndEmpId(IEnvelope _envelope)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            AttendanceScheduleSchema e = (AttendanceScheduleSchema)_envelope.GetMaster();
            // Returns the data layer's count, which UpdateBulkSchedule adds up across items.
            return AttendanceScheduleData.UpdateScheduleByDateAndEmpId(_envelope);
        }

        /// <summary>
        /// Function to edit Bulk Absent status by list of Id and Date
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int UpdateBulkSchedule(IEnvelope _envelope)
        {
            int rows = 0;
            // Every update runs in one ambient transaction, and the row counts of all items are
            // summed. If no item updates anything, the scope is rolled back; if any item updates a
            // row, the whole batch commits even when other items matched nothing.
            using (TransactionScope oScope = new System.Transactions.TransactionScope())
            {
                IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
                List<object> _list = (List<object>)_envelope.GetMaster();
                if (_list != null)
                {
                    if (_list.Count > 0)
                    {
                        IEnvelope _inenvelope = null;
                        foreach (object _item in _list)
                        {
                            // A fresh envelope for each item keeps each update's master separate.
                            _inenvelope = new Envelope();
                            if (_item is AttendanceScheduleSchema)
                            {
                                _inenvelope.SetMaster((AttendanceScheduleSchema)_item);
                                // Non-schema items add nothing to rows, so a list holding only
                                // other types rolls back just like an empty one.
                                rows += AttendanceScheduleData.UpdateScheduleByDateAndEmpId(_inenvelope);
                            }

                        }
                    }
                }
                if (rows > 0)
                {
                    oScope.Complete();
                    oScope.Dispose();
                }
                else
                {
                    oScope.Dispose();
                }
            }
            // Callers get the total row count, the same value that decided commit or rollback, so
            // 0 means nothing was kept.
            return rows;
        }

        /// <summary>
        /// Function to Delete Bulk Schedule by list of Id and Date
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int DeleteBulkSchedule(IEnvelope _envelope)
        {
            int rows = 0;
            // Same commit rule as UpdateBulkSchedule: rows holds the summed count of every
            // Delete, so that total decides whether all deletes in the scope commit or roll
            // back. An empty or null list leaves rows at 0 and nothing is committed.
            using (TransactionScope oScope = new System.Transactions.TransactionScope())
            {
                IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
                List<object> _list = (List<object>)_envelope.GetMaster();
                if (_list != null)
                {
                    if (_list.Count > 0)
                    {
                        IEnvelope _inenvelope = null;
                        foreach (object _item in _list)
                        {
                            _inenvelope = new Envelope();
                            if (_item is AttendanceScheduleSchema)
                            {
                                _inenvelope.SetMaster((AttendanceScheduleSchema)_item);
                                // Delete receives one schema per envelope, the same per-item call
                                // Remove makes with its single envelope.
                                rows += AttendanceScheduleData.Delete(_inenvelope);
                            }

                        }
                    }
                }
                if (rows > 0)
                {
                    oScope.Complete();
                    oScope.Dispose();
                }
                else
                {
                    oScope.Dispose();
                }
            }
            // Returns the summed delete count; 0 means the scope was not completed.
            return rows;
        }


        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations AttendanceScheduleData = AttendanceDataFactory.GetAttendanceSchedule();
            // No TransactionScope is opened here, and Delete's count is returned directly.
            return AttendanceScheduleData.Delete(_envelope);
        }

        public int RemoveByEmpIdAndDates(string _emp, DateTime _schdate)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // This is the same delete InsertAttenSchedule issues before each insert, exposed for a
            // single employee and date.
            return AttendanceScheduleData.DeleteByEmpIdAndDates(_emp,_schdate);
        }

        
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations AttendanceScheduleData = AttendanceDataFactory.GetAttendanceSchedule();
            // The envelope is passed on as is; this layer does not look at its master.
            return AttendanceScheduleData.SelectByID(_envelope);

               
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations AttendanceScheduleData = AttendanceDataFactory.GetAttendanceSchedule();
            // The _status argument is ignored here; only Active records are ever requested.
            return AttendanceScheduleData.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        /// The number comes from a separate read, so it can differ from the ID InsertAttenSchedule
        /// assigns later, which reads the maximum again for each item.
        /// </summary>
        public int GetNextMaxIdNumber()
        {
            // The result is the maximum ID plus one, so an empty table with a maximum of 0 gives 1.
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return AttendanceScheduleData.SelectMaxIdNumber() + 1;
        }

        public IEnvelope GetByEmpID(string _empId, string _cri)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // _cri is passed through unchanged, so its format is up to the data layer.
            return AttendanceScheduleData.SelectByEmpID(_empId, _cri);
        }


        /// <summary>
        /// IBL Method to get Team Attendace list by Login User from InDB
        /// </summary>
        /// <param name="_empId"></param>
        /// <returns></returns>
        public IEnvelope GetFuncTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            // The employee ID and the date string are passed through as given; nothing is parsed
            // or checked here.
            IDBAttendanceSchedule _data = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _data.SelectFuncTeamAttendanceByLoginUser(_empId, _dt);
        }
        public IEnvelope GetAdminTeamAttendanceByLoginUser(string _empId, string _dt)
        {
            // Takes the same arguments as the functional variant but sends them to the admin query
            // instead.
            IDBAttendanceSchedule _data = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _data.SelectAdminTeamAttendanceByLoginUser(_empId, _dt);
        }

        public IEnvelope GetTeamAttendaceByDate(string _empId, string _dt)
        {
            IDBAttendanceSchedule _data = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _data.SelectTeamAttendaceByDate(_empId, _dt);
        }

        public IEnvelope GetTeamAttendaceByCri(string _cri)
        {
            IDBAttendanceSchedule _data = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _data.SelectTeamAttendaceByCri(_cri);
        }

        public IEnvelope GetAttendanceReport(string _cri)
        {
            IDBAttendanceSchedule _data = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return _data.SelectAttendanceReport(_cri);

        }


        /// <summary>
        /// Get All Employees Attendance 
        /// </summary>
        /// <param name="_dt">specify the date</param>
        /// <returns>attendance details on specific date</returns>
        public IEnvelope GetAllEmployeesAttendance(string _dt)
        {
            IDBAttendanceSchedule _data = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // The date stays a string here and reaches the data layer unparsed.
            return _data.SelectAllEmployeesAttendance(_dt);
        } 


        public int EditTeamManualAttendance(IEnvelope _envelope)
        {
            IDBAttendanceSchedule _data = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // The cast rejects non-schema masters before UpdateTeamManualAttendance runs.
            AttendanceScheduleSchema e = (AttendanceScheduleSchema)_envelope.GetMaster();
            return _data.UpdateTeamManualAttendance(_envelope);
        }

        public IEnvelope GetLeaveTypeByEmpId(string _emp)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return AttendanceScheduleData.SelectLeaveTypeByEmpId(_emp);
        }

        public IEnvelope GetSchedulesbyDateAndEmp(string _emp, DateTime _startdate, DateTime _enddate)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // The start and end dates are passed on as given; this layer does not check that the
            // start comes before the end.
            return AttendanceScheduleData.SelectSchedulesbyDateAndEmp(_emp, _startdate, _enddate);
            
        }

        public IEnvelope GetSchedulesbyCri(string _cri, DateTime _startdate, DateTime _enddate, int _status)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // _status is an int passed straight through, unlike GetAll, which always asks for
            // Active records.
            return AttendanceScheduleData.SelectSchedulesbyCri(_cri, _startdate, _enddate,_status);

        }

        public IEnvelope SelectAttendancebyCri(string _cri, DateTime _startdate, DateTime _enddate)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return AttendanceScheduleData.SelectAttendancebyCri(_cri, _startdate, _enddate);
        }

        public IEnvelope GetEmployee(IEnvelope _envelope)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return AttendanceScheduleData.SelectEmployee(_envelope);
        }

        public int EditScheduleTimeInOutOnPosting(IEnvelope _envelope)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            AttendanceScheduleSchema e = (AttendanceScheduleSchema)_envelope.GetMaster();
            // Like Edit, the cast fails for non-schema masters before the data layer is called.
            return AttendanceScheduleData.UpdateScheduleTimeInOutOnPosting(_envelope);

        }

        public IEnvelope GetByIdAndDate(IEnvelope _envelope)
        { 
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            AttendanceScheduleSchema e = (AttendanceScheduleSchema)_envelope.GetMaster();
            // The master must be an AttendanceScheduleSchema, or the cast throws before the select
            // runs.
            return AttendanceScheduleData.SelectByIdAndDate(_envelope);
        }

        public IEnvelope GetLeaveCodeByID(IEnvelope _envelope)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            return AttendanceScheduleData.SelectLeaveCodeByID(_envelope);


        }

        public int GetFromLeaveDetail(IEnvelope _envelope)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // Returns the raw count; InsertLeavesInLeaveDetailOnPosting treats exactly 1 as
            // meaning a leave detail row already exists.
            return AttendanceScheduleData.SelectFromLeaveDetail(_envelope);


        }

        public int EditLeavesInLeaveDetailOnPosting(IEnvelope _envelope)
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            AttendanceScheduleSchema e = (AttendanceScheduleSchema)_envelope.GetMaster();
            // The cast rejects non-schema masters before the leave detail update runs.
            return AttendanceScheduleData.UpdateLeavesInLeaveDetailOnPosting(_envelope);

        }

        public int InsertLeavesInLeaveDetailOnPosting(IEnvelope _envelope)
        {
            // List handling matches EditLeavesOnPosting, with a shared envelope and non-schema
            // items skipped, but the upsert targets leave detail and the AttendanceModule setting
            // is not read.
            List<object> list = (List<object>)_envelope.GetMaster();
            IEnvelope inenvelope = new Envelope();
            IDBAttendanceSchedule cruddata = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            if (list != null)
            {
                foreach (object e in list)
                {
                    if (e is AttendanceScheduleSchema)
                    {
                        inenvelope.SetMaster(e);
                        // Exactly 1 updates the existing leave detail row; any other count, 0
                        // included, creates a new one.
                        if (cruddata.SelectFromLeaveDetail(inenvelope) == 1)
                            cruddata.UpdateLeavesInLeaveDetailOnPosting(inenvelope);
                        else
                            cruddata.CreateLeavesInLeaveDetailOnPosting(inenvelope);
                    }
                }
                // 1 for any non-null list and 0 for null; per-item results are discarded.
                return 1;
            }
            else return 0;

        }

        public bool CheckRosterEnabledonPayroll()
        {
            IDBAttendanceSchedule AttendanceScheduleData = (IDBAttendanceSchedule)AttendanceDataFactory.GetAttendanceSchedule();
            // Nothing is cached here, so each call goes to the data layer again and returns its
            // answer unchanged.
            return AttendanceScheduleData.CheckRosterEnabledonPayroll();
        }
    }
}
