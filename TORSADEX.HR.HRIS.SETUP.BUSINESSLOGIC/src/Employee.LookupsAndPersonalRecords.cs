/*
 * Handles employee records by passing nearly every request to a data-layer object from
 * SetupDataFactory. That object is used either through the generic ICRUDOperations interface or
 * cast with as to a narrower interface such as IDBEmployee or IDBEmployeePlacement. Most methods
 * are one-line pass-throughs that return the data layer's envelope or count unchanged. The
 * exceptions are Remove, which deletes an employee's child records one type at a time and then the
 * master row inside one TransactionScope, and RemoveContact, which deletes a contact person and
 * writes a sync-log row in one scope. Insert and edit methods for child records run a validator on
 * the master schema before writing, and the next-id methods add one to the stored maximum sequence
 * number.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    partial class Employee : IBLEmployee
    {
        #region IBLOperations Members

        /// <summary>
        /// Deletes an employee and its child records as one unit; the master is an EmployeeSchema
        /// and the detail a List&lt;Object&gt; of child schemas. The return value is the count from
        /// the last child remove, or from the master delete when the list is empty, and it is 0 or
        /// less whenever nothing is committed. A null detail list leaves count at 0, and the scope
        /// is disposed without Complete.
        /// </summary>
        public int Remove(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // Each child remove overwrites count instead of adding to it, so it holds only the
            // latest step's result, and both the loop exit and the commit test read it that way.
            int count = 0;
            // Makes the sync-log delete run at most once, even when the detail list holds several
            // HRMSSynlogSchema entries.
            bool isSynLog = false;

            // Data calls made while this scope is ambient can enlist in it; if Complete is never
            // reached, disposal rolls the transaction back.
            using (TransactionScope _scope = new TransactionScope())
            {
                ICRUDOperations _DB = SetupDataFactory.GetEmployee();

                // A master of another type makes this cast throw InvalidCastException, while a
                // null master skips all work and returns 0.
                EmployeeSchema _schema = (EmployeeSchema)_envelope.GetMaster();
                if (_schema != null)
                {
                    // The detail must be a List<Object>, or this cast throws before anything is
                    // deleted.
                    List<Object> _childtable = (List<Object>)_envelope.GetDetail();
                    if (_childtable != null)
                    {
                        if (_childtable.Count > 0)
                        {

                            IEnvelope _childenv=null;
                            foreach (Object _obj in _childtable)
                            {
                                // A fresh envelope per child means each remove call sees only that
                                // child as its master.
                                _childenv = new Envelope();

                                // Each branch copies the parent's ID onto the child's key field
                                // before removing it, so the delete targets this employee whatever
                                // value the caller left there; placement and payroll salary use
                                // ID, the other types use EmployeeID.
                                if (_obj is EmployeePlacementSchema)
                                {
                                    ((EmployeePlacementSchema)_obj).ID = _schema.ID;
                                    _childenv.SetMaster((EmployeePlacementSchema)_obj);
                                    count = RemovePlacement(_childenv);
                                }

                                if (_obj is PayRollSalMasterSchema)
                                {
                                    ((PayRollSalMasterSchema)_obj).ID = _schema.ID;
                                    _childenv.SetMaster((PayRollSalMasterSchema)_obj);
                                    count = RemovePayRollSalMaster(_childenv);
                                }

                                if (_obj is EmployeeContactPersonSchema)
                                {
                                    ((EmployeeContactPersonSchema)_obj).EmployeeID = _schema.ID;
                                    _childenv.SetMaster((EmployeeContactPersonSchema)_obj);
                                    count = RemoveContactPerson(_childenv);
                                }

                                if (_obj is EmployeePassportSchema)
                                {
                                    ((EmployeePassportSchema)_obj).EmployeeID = _schema.ID;
                                    _childenv.SetMaster((EmployeePassportSchema)_obj);
                                    count = RemovePassport(_childenv);
                                }

                                if (_obj is EmployeeDrivingLicenseSchema)
                                {
                                    ((EmployeeDrivingLicenseSchema)_obj).EmployeeID = _schema.ID;
                                    _childenv.SetMaster((EmployeeDrivingLicenseSchema)_obj);
                                    count = RemoveDrivingLicense(_childenv);
                                }

                                if (_obj is EmployeeHealthHistorySchema)
                                {
                                    ((EmployeeHealthHistorySchema)_obj).EmployeeID = _schema.ID;
                                    _childenv.SetMaster((EmployeeHealthHistorySchema)_obj);
                                    count = RemoveHealthHistory(_childenv);
                                }

                                if (_obj is EmployeeQualificationSchema)
                                {
                                    ((EmployeeQualificationSchema)_obj).EmployeeID = _schema.ID;
                                    _childenv.SetMaster((EmployeeQualificationSchema)_obj);
                                    count = RemoveAllQualification(_childenv);
                                }

                                if (_obj is EmployeeExperienceSchema)
                                {
                                    ((EmployeeExperienceSchema)_obj).EmployeeID = _schema.ID;
                                    _childenv.SetMaster((EmployeeExperienceSchema)_obj);
                                    count = RemoveAllExperience(_childenv);
                                }

                                if (_obj is EmployeeSkillsSchema)
                                {
                                    ((EmployeeSkillsSchema)_obj).EmployeeID = _schema.ID;
                                    _childenv.SetMaster((EmployeeSkillsSchema)_obj);
                                    count = RemoveAllSkill(_childenv);
                                }

                                // For a sync-log entry, the whole employee envelope, not
                                // _childenv, goes to DeleteSyncLogEmployee, and the child object
                                // itself is neither stamped nor used.
                                if (_obj is HRMSSynlogSchema)
                                {
                                    if (!isSynLog )
                                    {
                                        count = DeleteSyncLogEmployee(_envelope);
                                        isSynLog = true;
                                    }
                                    
                                }


                                // Stops at the first step reporting zero or fewer rows. An object
                                // matching none of the types leaves count unchanged, so if such an
                                // object comes first, count is still 0 and the loop ends. For
                                // example, if placement returns 2 and passport then returns 0, the
                                // loop stops and nothing commits.
                                if (count <= 0) break;
                            }

                           

                            // Reached only when the last processed child reported a positive
                            // count; the master delete then decides whether the transaction
                            // commits.
                            if (count > 0)
                            {
                                // If the master delete returns 0, count is reset to 0 and nothing
                                // is committed.
                                if (_DB.Delete(_envelope) > 0) _scope.Complete();
                                else count = 0;
                                // Disposing after Complete commits; disposing without it rolls the
                                // transaction back.
                                _scope.Dispose();
                            }
                            else
                            {
                                // A failed child step ends here with count at 0 or less and the
                                // scope disposed without Complete.
                                _scope.Dispose();
                            }
                        }
                        else
                        {
                            // An empty detail list deletes only the master and commits when that
                            // delete reports rows.
                            count = _DB.Delete(_envelope);
                            if (count > 0) _scope.Complete();
                            else count = 0;
                            _scope.Dispose();
                        }
                    }
                }
                else
                {
                    // Null master: no deletes run, and count stays 0.
                    _scope.Dispose();
                }
            }

            // A positive value means the scope was completed, and zero or less means it was not.
            return count;
        }

        /// <summary>
        /// Passes the envelope unchanged to the employee data object's SelectByID.
        /// </summary>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployee();
            return _DB.SelectByID(_envelope);
        }

        #endregion

        public IEnvelope GetClearanceEmployee()
        {
            // The as cast yields null if the factory's object does not implement IDBEmployee, and
            // the next call would then throw NullReferenceException; the same holds for every as
            // cast in this class.
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.GetAllClearanceEmployee();
        }

        public IEnvelope GetEmpAllInfoByID(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmpAllInfoByID(_envelope);
        }

        public IEnvelope GetEmpAllInfoWithAliasByID(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmpAllInfoWithAliasByID(_envelope);
        }

        #region CommanAPI
        /// <summary>
        /// The methods in this region pass the envelope unchanged to the employee-placement data
        /// object, except GetEmployeeByID, which uses the employee data object.
        /// </summary>
        public IEnvelope GetFunctionalToAndAdministrativeTo(IEnvelope _envelope)
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectFunctionalToAndAdministrativeToByJDID(_envelope);
        }

        public IEnvelope GetAdministrativeToEmployee(IEnvelope _envelope) //09 Jun 2015
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectAdministrativeToEmployee(_envelope);
        }

        public IEnvelope GetAdministrativeToEmployeeSelection(IEnvelope _envelope) //15 Mar 2017
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectAdministiveEmpSelection(_envelope);
        }

        public IEnvelope GetFunctionalToEmployee(IEnvelope _envelope)
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectFunctionalToEmployee(_envelope);
        }

        public IEnvelope GetAdministrativeToEmp(IEnvelope _envelope)
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectAdministrativeToEmp(_envelope);
        }

        public IEnvelope GetFunctionalToEmp(IEnvelope _envelope)
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectFunctionalToEmp(_envelope);
        }

        

        public IEnvelope GetFunctionalToEmployeeName(IEnvelope _envelope)
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectFunctionalToEmployeeName(_envelope);
        }

        public IEnvelope GetJDbyEmployee(IEnvelope _envelope)
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectJDbyEmployee(_envelope);
        }

        public IEnvelope GetAdministrativeToEmployeeName(IEnvelope _envelope)
        {
            IDBEmployeePlacement _DB = SetupDataFactory.GetEmployeePlacement() as IDBEmployeePlacement;
            return _DB.SelectAdministrativeToEmployeeName(_envelope);
        }

        public IEnvelope GetEmployeeByID(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.GetEmployeeByID(_envelope);
        }
        #endregion
        public IEnvelope SelectEmpAccessGroupByEmpId(IEnvelope _id)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            IEnvelope _env = new Envelope();
            
            return _DB.SelectEmpAccessGroupByEmpId(_id);
        }

        public IEnvelope HrmsAuditLog_Report(string usrID, string _cri)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            IEnvelope _env = new Envelope();
            return _DB.HrmsAuditLog_Report(usrID, _cri);
        }

        /// <summary>
        /// Returns the data layer's count for the NIC and employee code pair without interpreting
        /// it, so callers decide what a nonzero value means.
        /// </summary>
        public int SelectNICByEmpCode(string nic, string emp_code)
        {
            int _count = 0;
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            _count = _DB.SelectNICByEmpCode(nic, emp_code);
            return _count;
        }

        //Added 04April2017

        public int CheckMultipleBankAccountNo(string accNo, string emp_code)
        {
            // Like SelectNICByEmpCode, this passes the account number and employee code through
            // and returns the count as reported.
            int _count = 0;
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            _count = _DB.CheckMultipleBankAccountNo(accNo, emp_code);
            return _count;
        }

        public IEnvelope GetEmails(IEnvelope _env)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.GetEmails(_env);
        }

       

        public IEnvelope GetByCandidateID(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.GetByCandidateID(_envelope);
        }

        //16 Apr 2014
        public IEnvelope GetEmployeeByCourseID(string courseID, string instituteID)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmployeeByCourseID(courseID, instituteID);
        }

        public IEnvelope GetEmployeeDataCollectionByEmpID(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmployeeDataCollectionByEmpID(_envelope);
        }

       
        public IEnvelope SelectEmployeeDataCollectionByCri(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmployeeDataCollectionByCri(_envelope);
        }

        //30 Jun 2016
        public IEnvelope GetAll(RecordStatus _status)
        {
            // The data layer receives RecordStatus.Active regardless of the argument.
            ICRUDOperations _DB = SetupDataFactory.GetEmployee() as ICRUDOperations;
            return _DB.SelectAll(RecordStatus.Active);
        }
        

        #region PIM Module

        public IEnvelope GetEmployeeFullName()
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmployeeFullName();
        }

        public IEnvelope GetEmployeeFullNameForWorkFlow() //Added 12 Jul 2014
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmployeeFullNameForWorkFlow();
        }

        public IEnvelope GetAllEmployeeFullNameForWorkFlow() //Added 27 Aug 2014
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectAllEmployeeFullNameForWorkFlow();
        }

        public IEnvelope GetAllEmp()
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectAllEmp();
        } 

        #endregion

        //25 Jan 2013
        public IEnvelope GetALLEmployeeByDeptID(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.GetALLEmployeeByDeptID(_envelope);
        }

        #region Salary Forwarding
        public IEnvelope GetDataWithDetails(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.GetDataWithDetails(_envelope);
        }

        public IEnvelope GetCurrentGrossSal(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.GetCurrentGrossSal(_envelope);
        } 
        #endregion

        #region Job Declaration
        public IEnvelope GetEmployeeForJD(IEnvelope _envelope)
        {
            IDBEmployee _DB = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _DB.SelectEmployeeForJD(_envelope);
        } 
        #endregion

        #region EmployeePassport
        /// <summary>
        /// Validation runs on the master schema before Create, so an exception from
        /// validateEmployeePassport stops the insert before anything is written. A master that is
        /// not an EmployeePassportSchema fails the cast even earlier.
        /// </summary>
        public int InsertPassport(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeePassport();
            EmployeePassportSchema _schema = (EmployeePassportSchema)_envelope.GetMaster();
            validateEmployeePassport(_schema);
            return _DB.Create(_envelope);
        }

        /// <summary>
        /// Applies the same validation as insert, then calls Update and returns the data layer's
        /// count.
        /// </summary>
        public int EditPassport(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeePassport();
            EmployeePassportSchema _schema = (EmployeePassportSchema)_envelope.GetMaster();
            validateEmployeePassport(_schema);
            return _DB.Update(_envelope); 
        }

        /// <summary>
        /// Remove calls this for each passport child after copying the parent's ID into EmployeeID.
        /// It uses the generic Delete, whereas RemovePass calls DeletePassport on the narrower
        /// interface.
        /// </summary>
        public int RemovePassport(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeePassport();
            return _DB.Delete(_envelope);
        }

        public int RemovePass(IEnvelope _envelope)
        {
            IDBEmpPassport _DB = SetupDataFactory.GetEmployeePassport() as IDBEmpPassport;
            return _DB.DeletePassport(_envelope);
        }
        

        /// <summary>
        /// The next id is the stored maximum plus one: if SelectMaxSequenceNumber returns 3 for the
        /// employee, this returns 4, and a result of 0 gives 1.
        /// </summary>
        public int GetNextEmployeePassportId(string employeeId)
        {
            IDBEmpPassport _DB = SetupDataFactory.GetEmployeePassport() as IDBEmpPassport;
            return _DB.SelectMaxSequenceNumber(employeeId) + 1; ;
        } 
        #endregion

        #region Employee Driving License
        /// <summary>
        /// Follows the passport pattern of validating the master schema and then calling Create.
        /// </summary>
        public int InsertDrivingLicense(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeDrivingLicense();
            EmployeeDrivingLicenseSchema _schema = (EmployeeDrivingLicenseSchema)_envelope.GetMaster();
            validateEmployeeDrivingLicence(_schema);
            return _DB.Create(_envelope);
        }

        public int EditDrivingLicense(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeDrivingLicense();
            EmployeeDrivingLicenseSchema _schema = (EmployeeDrivingLicenseSchema)_envelope.GetMaster();
            validateEmployeeDrivingLicence(_schema);
            return _DB.Update(_envelope); 
        }

        /// <summary>
        /// Remove calls this for each driving-licence child, with EmployeeID already set to the
        /// parent's ID.
        /// </summary>
        public int RemoveDrivingLicense(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeDrivingLicense();
            return _DB.Delete(_envelope);
        }


        public int RemoveDriving(IEnvelope _envelope)
        {
            IDBEmpDrivingLicense _DB = SetupDataFactory.GetEmployeeDrivingLicense() as IDBEmpDrivingLicense;
            return _DB.DeleteDriving(_envelope);
        }


        /// <summary>
        /// Uses the same max-plus-one rule as the passport id, counted over one employee's driving
        /// licences.
        /// </summary>
        public int GetNextEmployeeDrivingLicenseId(string employeeId)
        {
            IDBEmpDrivingLicense _DB = SetupDataFactory.GetEmployeeDrivingLicense() as IDBEmpDrivingLicense;
            return _DB.SelectMaxSequenceNumber(employeeId) + 1; ;
        } 
        #endregion

        #region EmployeeHealthHistory
        public int InsertHealthHistory(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeHealthHistory();
            EmployeeHealthHistorySchema _schema = (EmployeeHealthHistorySchema)_envelope.GetMaster();
            // Insert rejects a null or empty description before the shared validator runs. String
            // == handles null, so the order of the two tests does not matter. A description made
            // only of spaces passes this check.
            if (_schema.Description == String.Empty || _schema.Description == null) throw new Exception("Health Description cannot be empty");
            validateEmployeeHealthHistory(_schema);
            return _DB.Create(_envelope);
        }

        public int EditHealthHistory(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeHealthHistory();
            EmployeeHealthHistorySchema _schema = (EmployeeHealthHistorySchema)_envelope.GetMaster();

            // Edit applies only validateEmployeeHealthHistory, not the empty-description check
            // made on insert.
            validateEmployeeHealthHistory(_schema);
            return _DB.Update(_envelope); 
        }

        public int RemoveHealthHistory(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeHealthHistory();
            return _DB.Delete(_envelope);
        }

        public int RemoveHealth(IEnvelope _envelope)
        {
            IDBEmpHealthHistory _DB = SetupDataFactory.GetEmployeeHealthHistory() as IDBEmpHealthHistory;
            return _DB.DeleteHealthHistory(_envelope);
        }
        

        /// <summary>
        /// Uses the max-plus-one rule over the employee's health history entries; for example, a
        /// maximum of 5 gives 6.
        /// </summary>
        public int GetNextEmployeeHealthHistoryId(string employeeId)
        {
            IDBEmpHealthHistory _DB = SetupDataFactory.GetEmployeeHealthHistory() as IDBEmpHealthHistory;
            return _DB.SelectMaxSequenceNumber(employeeId) + 1; ;
        }

        #endregion

        #region EmployeeContactPerson
        /// <summary>
        /// Uses the same validate-then-Create pattern as the other child record types.
        /// </summary>
        public int InsertContactPerson(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeContactPerson();
            EmployeeContactPersonSchema _schema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            validateEmployeeContactPerson(_schema);
            return _DB.Create(_envelope);
        }

        public int EditContactPerson(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeContactPerson();
            EmployeeContactPersonSchema _schema = (EmployeeContactPersonSchema)_envelope.GetMaster();
            validateEmployeeContactPerson(_schema);
            return _DB.Update(_envelope); 
        }

        /// <summary>
        /// Remove uses this method. Unlike RemoveContact, it opens no scope of its own and writes
        /// no sync-log row, so it runs under the caller's ambient scope when one exists.
        /// </summary>
        public int RemoveContactPerson(IEnvelope _envelope)
        {
            ICRUDOperations _DB = SetupDataFactory.GetEmployeeContactPerson();
            return _DB.Delete(_envelope);
        }

        /// <summary>
        /// Deletes a contact person and records a sync-log row as one transaction. Here the detail
        /// is a single HRMSSynlogSchema, not a list as in Remove. The method returns 1 on commit,
        /// however many rows were deleted, and 0 when the delete reports none.
        /// </summary>
        public int RemoveContact(IEnvelope _envelope)
        {
            // The detail is read before the scope opens, so a detail of another type makes this
            // cast throw before any delete.
            HRMSSynlogSchema _synSchema = (HRMSSynlogSchema)_envelope.GetDetail();
            IDBEmpContactPerson _DB = SetupDataFactory.GetEmployeeContactPerson() as IDBEmpContactPerson;
            using (TransactionScope _scope = new TransactionScope() )
            {
                bool isSuccessful = _DB.DeletePerson(_envelope) > 0;
                
                if (isSuccessful)
                {
                    // The result of the sync-log Create is not checked; only an exception from it
                    // prevents Complete and rolls back the delete.
                    ICRUDOperations   _DBSyn = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope _synenv = new Envelope();

                    _synenv.SetMaster(_synSchema);
                    _DBSyn.Create(_synenv);                  //End Sync

                     // Complete followed by Dispose commits the delete and the sync-log row
                     // together.
                     _scope.Complete();
                    _scope.Dispose();
                    return 1;
                   
                }
                else
                {
                    // No row was deleted, so the scope ends without Complete and no sync-log row
                    // is written.
                    _scope.Dispose();
                    return 0;
                }
            }
                       
        }



        /// <summary>
        /// Uses the same max-plus-one rule through the contact-person interface's
        /// SelecttMaxSequenceNumber.
        /// </summary>
        public int GetNextEmployeeContactPersonId(string employeeId)
        {
            IDBEmpContactPerson _DB = SetupDataFactory.GetEmployeeContactPerson() as IDBEmpContactPerson;
            return _DB.SelecttMaxSequenceNumber(employeeId) + 1; ;
        }
        #endregion
    }
}
