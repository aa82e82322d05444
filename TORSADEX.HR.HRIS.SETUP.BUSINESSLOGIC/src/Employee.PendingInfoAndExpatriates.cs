/*
 * Employee business logic that mostly forwards reads and writes to data-access objects from
 * SetupDataFactory and returns their IEnvelope or int without change. The self-service update
 * workflows open a TransactionScope and create a pending record from the envelope's master. They
 * then pass the same envelope to helpers that pick items out of its detail list by runtime type:
 * employee and contact-person items update pending or actual rows, AdminMailQueueSchema items are
 * queued as mail, and EditEmpSycnlog runs alongside. Each workflow commits only after the pending
 * create reports rows and, except in the removal workflow, every checked helper returns 1.
 * Expatriate records go through a separate data object, validated before insert and update, with a
 * max-plus-one sequence number.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
     internal partial class Employee : IBLEmployee
     {
        /// <summary>
        /// Every getter from here through GetAllInterViewScheduledByLoginUserDptID follows one
        /// pattern: it asks SetupDataFactory for the employee data object, casts it to IDBEmployee
        /// and returns that object's Select result as is. The string arguments are not checked
        /// here. The cast throws InvalidCastException if the factory returns another type.
        /// </summary>
        public IEnvelope GetCalenderPeriodRange(string _type, string _clpid)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();

            return dbemployee.SelectCalenderPeriodRange(_type,_clpid);
        }

        public IEnvelope GetReportLoanInformation(string _empId, string _clpId, string _year)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectReportLoanInformation(_empId, _clpId, _year);
        }

        public IEnvelope GetReportProvidentFund(string _empId, string _clpId, string _year)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectReportProvidentFund(_empId, _clpId, _year);
        }

        public IEnvelope GetAllAppreciationLetter()
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllAppreciationLetter();
        }
        public IEnvelope GetAllExplanationLetter()
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllExplanationLetter();
        }
        public IEnvelope GetAllWarningLetter()
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllWarningLetter();
        }
        public IEnvelope GetAllGenCorrespondenceLetter()
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllGenCorrespondenceLetter();
        }

        public IEnvelope GetAllAppreciationLetterByEmpId(string empCode)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllAppreciationLetterByEmpId(empCode);
        }
        public IEnvelope GetAllExplanationLetterByEmpId(string empCode)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllExplanationLetterByEmpId(empCode);
        }
        public IEnvelope GetAllWarningLetterByEmpId(string empCode)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllWarningLetterByEmpId(empCode);
        }
        public IEnvelope GetAllGenCorrespondenceLetterByEmpId(string empCode)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllGenCorrespondenceLetterByEmpId(empCode);
        }

        public IEnvelope GetAllAppraisalFromDueDate(string _empId)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllAppraisalFromDueDate(_empId);
        }

        public IEnvelope GetAllAppraisalFromSchedule(string _empId)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllAppraisalFromSchedule(_empId);
        }

        public IEnvelope GetAllAppraisalFromOverDue(string _empId)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllAppraisalFromOverDue(_empId);
        }

        public IEnvelope GettAllEmpHasBirthDay()
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllEmpHasBirthDay();
        }

        public IEnvelope GetAllEmpEnrollments(string _empId)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllEmpEnrollments(_empId);
        }

        public IEnvelope GetAllJobRequestByLoginUserDptId(string _empDptId)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllJobRequestByLoginUserDptId(_empDptId);
        }

        public IEnvelope GetAllScheduledOfLoginUser(string _empId, string _todaydate)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllScheduledOfLoginUser(_empId, _todaydate);
        }

        public IEnvelope GetAllUpComingCourses()
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllUpComingCourses();
        }

        /// <summary>
        /// Forwards to SelectEmployeeFundType, so the envelope holds whatever that query returns
        /// for EmpId and _cri; no other lookup happens here.
        /// </summary>
        public IEnvelope GetProfitFund(string EmpId, string _cri)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectEmployeeFundType(EmpId, _cri);
        }

        public IEnvelope GettInterViewScheduledByLoginUserDptID(string _dptId)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectInterViewScheduledByLoginUserDptID(_dptId);
        }

        public IEnvelope GetAllInterViewScheduledByLoginUserDptID(string _dptId)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllInterViewScheduledByLoginUserDptID(_dptId);
        }



        #region UpdatePersonalInfo

        /// <summary>
        /// Returns 1 only when the pending row was created and all three follow-up steps report 1;
        /// then the scope is completed and its work commits. Any other outcome, including
        /// CreatePending returning 0 or less, leaves the scope uncompleted and returns 0. Work
        /// enlisted in the ambient transaction is then rolled back, which also happens when an
        /// exception escapes any step.
        /// </summary>
        public int UpdatePersonalInfo(IEnvelope _envelope)
        {
            int a1, a2;
            int a3 = 0;
            using (TransactionScope transaction = new TransactionScope())
            {
                IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();

                // The cast throws InvalidCastException when the master is not an EmployeeSchema; a
                // null master passes the cast and is set back unchanged.
                EmployeeSchema _master = (EmployeeSchema)_envelope.GetMaster();

                _envelope.SetMaster(_master);

                // The follow-up steps run only after CreatePending reports at least one row. All
                // three run even when an earlier one returns 0, and the combined test below then
                // decides whether to commit.
                if (dbemployee.CreatePending(_envelope) > 0)
                {
                    a1 = EditEmpBasicInfoPending(_envelope);
                    a2 = EditEmpSycnlog(_envelope);
                    a3 = InsertMail(_envelope);

                    if (a1 == 1 && a2 == 1 && a3==1)
                    {
                        // Complete must come before the scope is left; without it the Dispose that
                        // follows would roll the transaction back.
                        transaction.Complete();
                        transaction.Dispose();
                        return 1;
                    }
                }
                transaction.Dispose();
                return 0;
            }
        }


        public IEnvelope GetEmpPersonalInfoFromPending(string _empid)
        {

            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectEmpPersonalInfoFromPending(_empid);
        }

        public IEnvelope GetPersonalPendingData(string _empid)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectPersonalPendingData(_empid);

        }



        #endregion

        #region Basic Insurance


        /// <summary>
        /// Takes the first EmployeeSchema in the detail list, makes it the master of a fresh
        /// envelope and updates the pending personal-info row from it, returning 1. Later
        /// EmployeeSchema items are ignored. It returns 0 when the detail is null or holds no
        /// EmployeeSchema, which makes UpdatePersonalInfo roll back. A detail that is not a
        /// List&lt;object&gt; throws InvalidCastException at the cast.
        /// </summary>
        public int EditEmpBasicInfoPending(IEnvelope _envelope)
        {
            List<Object> oAllObjects = (List<object>)_envelope.GetDetail();
            IEnvelope oEnvelope = new Envelope();
            IDBEmployee dbqualif = (IDBEmployee)SetupDataFactory.GetEmployee();
            if (oAllObjects != null)
            {
                foreach (Object _detail in oAllObjects)
                {
                    if (_detail is EmployeeSchema)
                    {
                        // Using a separate envelope leaves the master of _envelope unchanged for
                        // the later steps that receive _envelope.
                        oEnvelope.SetMaster(_detail);
                        dbqualif.UpdateEmpPersonalInfoInPendingTable(oEnvelope);
                        return 1;
                    }
                }
            }
            return 0;

        }

        /// <summary>
        /// Queues every AdminMailQueueSchema in the detail list through the admin mail-queue
        /// business object, reusing one envelope whose master is replaced on each pass. It returns
        /// 1 whether the list is null, empty or full, so the callers' a3 == 1 test only fails if an
        /// exception escapes.
        /// </summary>
        public int InsertMail(IEnvelope _envelope)
        {
            List<Object> oAllObjects = (List<object>)_envelope.GetDetail();
            IEnvelope oEnvelope = new Envelope();
            IBLAdminMailQueue blqueue = (IBLAdminMailQueue)AdminBLFactory.GetAdminMailQueue();            
            if (oAllObjects != null)
            {
                foreach (Object _detail in oAllObjects)
                {
                    if (_detail is AdminMailQueueSchema)
                    {
                        oEnvelope.SetMaster(_detail);
                        ((IBLOperations)blqueue).Insert(oEnvelope);
                    }
                }
                return 1;
            }
            else return 1;
        }


        #endregion


        #region UpdatePrimaryContactInfo

        /// <summary>
        /// Uses the same first-match rule as EditEmpBasicInfoPending but writes through
        /// UpdateEmpPrimaryContactInPending. It returns 0 when the detail is null or holds no
        /// EmployeeSchema.
        /// </summary>
        public int EditEmpPrimaryContactPending(IEnvelope _envelope)
        {
            List<Object> oAllObjects = (List<object>)_envelope.GetDetail();
            IEnvelope oEnvelope = new Envelope();
            IDBEmployee dbqualif = (IDBEmployee)SetupDataFactory.GetEmployee();
            if (oAllObjects != null)
            {
                foreach (Object _detail in oAllObjects)
                {
                    if (_detail is EmployeeSchema)
                    {
                        oEnvelope.SetMaster(_detail);
                        dbqualif.UpdateEmpPrimaryContactInPending(oEnvelope);
                        return 1;
                    }
                }
            }
            return 0;

        }

        /// <summary>
        /// Unlike the first-match helpers, this processes every EmployeeQualificationSchema in the
        /// detail list. An UpdateTag equal to "P" (ordinal, case-sensitive) goes to
        /// UpdateQualification; any other tag, including null, goes to
        /// UpdateActionTagInActualTable. For example, items tagged "P" and "p" send the first to
        /// UpdateQualification and the second to UpdateActionTagInActualTable. Returns 1 whenever
        /// nothing throws, even when no item matched.
        /// </summary>
        public int UpdatefamilyInfoPending(IEnvelope _envelope)
        {

            List<Object> oAllObjects = (List<object>)_envelope.GetDetail();
            IEnvelope oEnvelope = new Envelope();

            IDBEmpQualification dbqualif = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();

            if (oAllObjects != null)
            {
                foreach (Object _detail in oAllObjects)
                {
                    if (_detail is EmployeeQualificationSchema)
                    {
                        oEnvelope.SetMaster(_detail);
                        if (((EmployeeQualificationSchema)_detail).UpdateTag == "P")
                            dbqualif.UpdateQualification(oEnvelope);
                        else
                            dbqualif.UpdateActionTagInActualTable(oEnvelope);
                    }
                }
            }
            return 1;
        }


        /// <summary>
        /// Follows the same transaction flow as UpdatePersonalInfo, with
        /// EditEmpPrimaryContactPending as the first follow-up step. It commits and returns 1 only
        /// when CreatePending reports rows and all three steps return 1; otherwise it rolls back
        /// and returns 0.
        /// </summary>
        public int UpdateEmpPrimaryContactInfo(IEnvelope _envelope)
        {
            int a1, a2;
            int a3 = 0;
            using (TransactionScope transaction = new TransactionScope())
            {
                IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();

                EmployeeSchema _master = (EmployeeSchema)_envelope.GetMaster();

                _envelope.SetMaster(_master);

                if (dbemployee.CreatePending(_envelope) > 0)
                {
                    a1 = EditEmpPrimaryContactPending(_envelope);
                    a2 = EditEmpSycnlog(_envelope);
                    a3 = InsertMail(_envelope);

                    if (a1 == 1 && a2 == 1 && a3 == 1)
                    {
                        transaction.Complete();
                        transaction.Dispose();
                        return 1;
                    }
                }
                transaction.Dispose();
                return 0;
            }

        }

        public IEnvelope GetEmpPrimaryContactFromPending(string _empid)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectEmpPrimaryContactFromPending(_empid);
        }

        public IEnvelope GetEmpPrimaryPendingData(string _empid)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectEmpPrimaryPendingData(_empid);
        }




        #endregion

        #region UpdateSecondaryInfo


        public IEnvelope GetEmpRefNoFromPending(string _empid, string _screentag)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectEmpRefNoFromPending(_empid,_screentag);
        }



        /// <summary>
        /// Creates a pending secondary contact-person row from the master, then logs sync and
        /// queues mail. Unlike UpdateEmpSecondaryInfo, no detail items are applied to pending or
        /// actual rows here. It commits and returns 1 only when the create reports rows and both
        /// steps return 1.
        /// </summary>
        public int InsertSecContactPersonPending(IEnvelope _envelope)
        {
            int a1;
            int a3 = 0;
            using (TransactionScope transaction = new TransactionScope())
            {
                IDBEmpContactPerson dbemployee = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();

                // Throws InvalidCastException if the master is not an EmployeeContactPersonSchema;
                // a null master passes.
                EmployeeContactPersonSchema _master = (EmployeeContactPersonSchema)_envelope.GetMaster();

                _envelope.SetMaster(_master);

                if (dbemployee.CreateSecContactPersonPending(_envelope) > 0)
                {
                    a1 = EditEmpSycnlog(_envelope);
                    a3 = InsertMail(_envelope);

                    if (a1 == 1 && a3 == 1)
                    {
                        transaction.Complete();
                        transaction.Dispose();
                        return 1;
                    }
                }
                transaction.Dispose();
                return 0;
            }
        }


        /// <summary>
        /// Takes the whole envelope rather than an id string and hands it unchanged to the
        /// contact-person data object.
        /// </summary>
        public IEnvelope GetActualSecContactUnionPendinByEmpID(IEnvelope _envelope)
        {
            IDBEmpContactPerson dbemployee = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            return dbemployee.SelectActualSecContactUnionPendinByEmpID(_envelope);
        }


        /// <summary>
        /// Writes the pending contact-person row, then applies each contact-person detail item
        /// through UpdateSecondaryInfoPending before logging sync and queuing mail. It commits and
        /// returns 1 only if all three step results equal 1; otherwise the scope rolls back and 0
        /// is returned.
        /// </summary>
        public int UpdateEmpSecondaryInfo(IEnvelope _envelope)
        {
            int a1, a2;
            int a3 = 0;
            using (TransactionScope transaction = new TransactionScope())
            {
                IDBEmpContactPerson dbemployee = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();

                EmployeeContactPersonSchema _master = (EmployeeContactPersonSchema)_envelope.GetMaster();

                _envelope.SetMaster(_master);

                if (dbemployee.CreateSecContactPersonPending(_envelope) > 0)
                {
                    a1 = UpdateSecondaryInfoPending(_envelope);
                    a2 = EditEmpSycnlog(_envelope);
                    a3 = InsertMail(_envelope);

                    if (a1 == 1 && a2 == 1 && a3 == 1)
                    {
                        transaction.Complete();
                        transaction.Dispose();
                        return 1;
                    }
                }
                transaction.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Contact-person counterpart of UpdatefamilyInfoPending. Every EmployeeContactPersonSchema
        /// tagged "P" updates the pending contact row, any other tag updates the action tag in the
        /// actual table, and the result is 1 whenever no exception occurs.
        /// </summary>
        public int UpdateSecondaryInfoPending(IEnvelope _envelope)
        {
            List<Object> oAllObjects = (List<object>)_envelope.GetDetail();
            IEnvelope oEnvelope = new Envelope();

            IDBEmpContactPerson dbqualif = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();

            if (oAllObjects != null)
            {
                foreach (Object _detail in oAllObjects)
                {
                    if (_detail is EmployeeContactPersonSchema)
                    {
                        oEnvelope.SetMaster(_detail);
                        if (((EmployeeContactPersonSchema)_detail).UpdateTag == "P")
                            dbqualif.UpdateSecContactPersonPending(oEnvelope);
                        else
                            dbqualif.UpdateActionTagInActualTable(oEnvelope);
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Removal is recorded as a new pending contact row plus an action-tag change on the actual
        /// row. Unlike the other workflows, the step results are ignored: once
        /// CreateSecContactPersonPending reports rows, the scope is completed and 1 is returned,
        /// even if EditActionTagInActualTable found no contact item.
        /// </summary>
        public int RemoveSecondaryInfoPending(IEnvelope _envelope)
        {
            IDBEmpContactPerson dbemployee = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();

            // The master is cast before the scope opens, so a wrong master type throws before any
            // transaction exists.
            EmployeeContactPersonSchema _master = (EmployeeContactPersonSchema)_envelope.GetMaster();

            using (TransactionScope transaction = new TransactionScope())
            {
                // This runs before the pending row is created; an exception from it leaves the
                // scope without Complete and before any write in this method.
                validateEmployeeContactPerson(_master);

                if (dbemployee.CreateSecContactPersonPending(_envelope) > 0)
                {
                    EditActionTagInActualTable(_envelope);

                    EditEmpSycnlog(_envelope);
                    InsertMail(_envelope);

                    transaction.Complete();
                    transaction.Dispose();
                    return 1;
                }
                transaction.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Updates the actual-table action tag from the first EmployeeContactPersonSchema in the
        /// detail list only and returns 1; it returns 0 for a null list or no match.
        /// </summary>
        public int EditActionTagInActualTable(IEnvelope _envelope)
        {
            List<Object> oAllObjects = (List<object>)_envelope.GetDetail();
            IEnvelope oEnvelope = new Envelope();
            IDBEmpContactPerson dbqualif = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            if (oAllObjects != null)
            {
                foreach (Object _detail in oAllObjects)
                {
                    if (_detail is EmployeeContactPersonSchema)
                    {
                        oEnvelope.SetMaster(_detail);
                        dbqualif.UpdateActionTagInActualTable(oEnvelope);
                        return 1;
                    }
                }
            }
            return 0;

        }


        /// <summary>
        /// Qualification version of EditActionTagInActualTable: it uses only the first
        /// EmployeeQualificationSchema and returns 1 when one is found, 0 otherwise. It opens no
        /// TransactionScope of its own.
        /// </summary>
        public int EditActionTagInQualActualTable(IEnvelope _envelope)
        {
            List<Object> oAllObjects = (List<object>)_envelope.GetDetail();
            IEnvelope oEnvelope = new Envelope();
            IDBEmpQualification dbqualif = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
            if (oAllObjects != null)
            {
                foreach (Object _detail in oAllObjects)
                {
                    if (_detail is EmployeeQualificationSchema)
                    {
                        oEnvelope.SetMaster(_detail);
                        dbqualif.UpdateActionTagInActualTable(oEnvelope);
                        return 1;
                    }
                }
            }
            return 0;

        }

        #endregion

        /// <summary>
        /// Passes the table name, employee id and reference number unchanged to
        /// SelectPendingDataByTableName.
        /// </summary>
        public IEnvelope GePendingDataByTableName(string _tableName, string _empid, string _refno)
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectPendingDataByTableName(_tableName, _empid,_refno);
        }


        public IEnvelope GetAllBank()
        {
            IDBEmployee dbemployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return dbemployee.SelectAllBank();
        }

        /// <summary>
        /// Casts and validates the ExpatriatEmployeeSchema master before Create, so
        /// validateExpatraiteEmployee runs ahead of any write. The int from Create is returned as
        /// is. No TransactionScope is opened.
        /// </summary>
        public int InsertExpatriatEmployee(IEnvelope _envelope)
        {
            ICRUDOperations dbemployee = SetupDataFactory.GetExpatriatEmployee();

            ExpatriatEmployeeSchema _master = (ExpatriatEmployeeSchema)_envelope.GetMaster();
            validateExpatraiteEmployee(_master);
            return dbemployee.Create(_envelope);

        }

        /// <summary>
        /// Uses the same cast-then-validate order as InsertExpatriatEmployee, ending in Update.
        /// </summary>
        public int EditExpatriatEmployee(IEnvelope _envelope)
        {

            ICRUDOperations dbemployee = SetupDataFactory.GetExpatriatEmployee();

            ExpatriatEmployeeSchema _master = (ExpatriatEmployeeSchema)_envelope.GetMaster();
            validateExpatraiteEmployee(_master);
            return dbemployee.Update(_envelope);
        }

        /// <summary>
        /// Unlike insert and edit, the master is neither cast nor validated before Delete.
        /// </summary>
        public int RemoveExpatriatEmployee(IEnvelope _envelope)
        {

            ICRUDOperations dbemployee = SetupDataFactory.GetExpatriatEmployee();

            return dbemployee.Delete(_envelope);
        }

        /// <summary>
        /// Reads the highest stored sequence number for the employee and adds one; for example, a
        /// highest value of 3 gives 4.
        /// </summary>
        public int GetNextExpatriatEmployeeSequenceId(string employeeId)
        {

            IDBExpatriatEmployee dbemployee = (IDBExpatriatEmployee)SetupDataFactory.GetExpatriatEmployee();

            return dbemployee.SelectMaxSequenceNo(employeeId) + 1;
        }

        public IEnvelope GetExpatriatEmployeeByID(IEnvelope _envelope)
        {
            ICRUDOperations dbemployee = SetupDataFactory.GetExpatriatEmployee();
            return dbemployee.SelectByID(_envelope);
        }

        public IEnvelope GetAllExpatriatEmployee(RecordStatus _status)
        {
            ICRUDOperations dbemployee = SetupDataFactory.GetExpatriatEmployee();
            return dbemployee.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Hands the criteria envelope unchanged to SelectExpatriatEmpByCriteria.
        /// </summary>
        public IEnvelope GetExpatriatEmpByCriteria(IEnvelope _envelope)
        {
            IDBExpatriatEmployee dbemployee = (IDBExpatriatEmployee)SetupDataFactory.GetExpatriatEmployee();
            return dbemployee.SelectExpatriatEmpByCriteria(_envelope);
        }

        public IEnvelope GetBasicInfoExpatriateEmp(string _empId)
        {
            IDBExpatriatEmployee dbemployee = (IDBExpatriatEmployee)SetupDataFactory.GetExpatriatEmployee();
            return dbemployee.SelectBasicInfoExpatriateEmp(_empId);
        }
    }
}
