/*
 * Applies business rules for an employee's contact persons, qualifications, experience and skills,
 * and looks up single employee fields. Every method gets its data-access object from
 * SetupDataFactory. The plain Insert, Edit and Remove methods check required fields on the
 * envelope's master schema, throw an Exception with a user-facing message on the first missing
 * one, and return the data layer's own result. The contact-person and Ess qualification methods
 * run inside a TransactionScope instead: the main write must report more than zero rows before a
 * synclog row and any follow-up steps are written and the scope is completed. Any other path
 * disposes the scope without completing it, so enlisted work is rolled back.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

using System.Transactions;
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal partial class Employee : IBLEmployee
    {
        /// <summary>
        /// The envelope's master must be an EmployeeContactPersonSchema and its detail a single
        /// HRMSSynlogSchema, or the casts throw InvalidCastException. Validation runs inside the
        /// scope, so a validation exception leaves the scope uncompleted. Returns 1 when the
        /// contact row and the synclog row were both written and committed. Returns 0 when
        /// CreateSecContactPerson reports zero or fewer rows, whatever count it reported.
        /// </summary>
        public int InsertSecContactPerson(IEnvelope _envelope)
        {
            using (TransactionScope _transactionSCope = new TransactionScope())
            {
                IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
                EmployeeContactPersonSchema _empContactPerson = (EmployeeContactPersonSchema)_envelope.GetMaster();

                HRMSSynlogSchema _hrmsSynlog = (HRMSSynlogSchema)_envelope.GetDetail();

                validateEmployeeContactPerson(_empContactPerson);

                // The synclog is written only after the data layer reports at least one affected
                // row. A result of 0 or less skips it and falls through to return 0.
                if (_dbEmpContactPerson.CreateSecContactPerson(_envelope) > 0)
                {
                    ICRUDOperations _empSynlog = SetupDataFactory.GetHRMSSynclog();

                    // The synclog goes through a new envelope with the synclog schema as its
                    // master, separate from the incoming envelope whose master is the contact
                    // person.
                    IEnvelope _synlogEnv = new Envelope();
                    _synlogEnv.SetMaster(_hrmsSynlog);

                    _empSynlog.Create(_synlogEnv);

                    // Complete must be called before disposal for the contact-person write and the
                    // synclog write to commit together.
                    _transactionSCope.Complete();
                    _transactionSCope.Dispose();

                    return 1;
                }

                // Nothing was reported as created, so disposing without Complete rolls back any
                // work enlisted in the scope.
                _transactionSCope.Dispose();

                return 0;

            }
        }

        /// <summary>
        /// Passes the RecordStatus filter unchanged to the contact-person data object.
        /// </summary>
        public IEnvelope GetAllContactPerson(RecordStatus _status)
        {
            IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            return _dbEmpContactPerson.SelectAll(_status);
        }

        public IEnvelope GetContactPersonByEmpID(IEnvelope _envelope)
        {
            IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            return _dbEmpContactPerson.SelectByID(_envelope);
        }

        /// <summary>
        /// The employee ID and sequence number go straight to the data layer. No argument checks
        /// are made here, so null or non-positive values reach the query.
        /// </summary>
        public IEnvelope GetByEmpIDAndSeqNo(string empid, int seqno)
        {
            IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            return _dbEmpContactPerson.SelectByEmpIDAndSeqNo(empid,seqno);
        }

         /// <summary>
         /// Same pass-through shape as the lookups above, using the data layer's report query for
         /// one employee.
         /// </summary>
         public IEnvelope GetByEmpIDReport(string empid)
        {
            IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            return _dbEmpContactPerson.SelectByEmpIDReport(empid);
        }

        /// <summary>
        /// Same pass-through as GetByEmpIDAndSeqNo, using the data layer's aliased variant of the
        /// query.
        /// </summary>
        public IEnvelope GetByEmpIDAndSeqNoWithAlias(string empid, int seqno)
        {
            IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            return _dbEmpContactPerson.SelectByEmpIDAndSeqNoWithAlias(empid, seqno);
        }

        /// <summary>
        /// Follows the same commit pattern as InsertSecContactPerson, but no validation step runs
        /// before UpdateSecContactPerson and the master is never read here. The detail must still
        /// be an HRMSSynlogSchema.
        /// </summary>
        public int EditSecContactPerson(IEnvelope _envelope)
        {
            using (TransactionScope _transactionSCope = new TransactionScope())
            {
                IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();

                HRMSSynlogSchema _hrmsSynlog = (HRMSSynlogSchema)_envelope.GetDetail();

                if (_dbEmpContactPerson.UpdateSecContactPerson(_envelope) > 0)
                {
                    ICRUDOperations _empSynlog = SetupDataFactory.GetHRMSSynclog();

                    IEnvelope _synlogEnv = new Envelope();
                    _synlogEnv.SetMaster(_hrmsSynlog);

                    _empSynlog.Create(_synlogEnv);

                    _transactionSCope.Complete();
                    _transactionSCope.Dispose();

                    return 1;
                }

                // Reached when the update reports no rows; the scope is disposed uncompleted, so
                // enlisted work rolls back.
                _transactionSCope.Dispose();

                return 0;
            }
        }

        /// <summary>
        /// Checks the required fields in order and throws on the first missing one, then returns
        /// whatever Create returns, with no transaction or synclog. A Result of exactly "0" counts
        /// as not entered, so "0" fails while "00" passes.
        /// </summary>
        public int InsertQualification(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpQualification = SetupDataFactory.GetEmployeeQualification();
            EmployeeQualificationSchema _empQualification = (EmployeeQualificationSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empQualification.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_empQualification.QualificationId)) throw new Exception("Qualification can not be empty");
            if (string.IsNullOrEmpty(_empQualification.InstituteID)) throw new Exception("Institute can not be empty");
            if (string.IsNullOrEmpty(_empQualification.Result) || _empQualification.Result.ToString() == "0") throw new Exception("Please Enter Result");

            return _dbEmpQualification.Create(_envelope);
        }

        /// <summary>
        /// Validation runs before the transaction opens, so invalid input throws without starting
        /// one. After a successful CreateQual, the action tag, synclog and mail steps run in that
        /// order and their return values are ignored. Only an exception from one of them prevents
        /// Complete and rolls back the scope. Unlike the contact-person methods, the synclog schema
        /// is found in a list held in the envelope's detail.
        /// </summary>
        public int InsertEssQualification(IEnvelope _envelope)
        {
            IDBEmpQualification _dbEmpQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
            EmployeeQualificationSchema _empQualification = (EmployeeQualificationSchema)_envelope.GetMaster();


            EmployeeQualificationSchema _eQual = (EmployeeQualificationSchema)(_envelope.GetMaster());
            validateEmployeeQual(_eQual);
            using (TransactionScope _transactionScope = new TransactionScope())
            {
                // The three follow-up steps run only when CreateQual reports more than zero rows.
                // Otherwise the method returns 0 and nothing is committed.
                if (_dbEmpQualification.CreateQual(_envelope) > 0)
                {
                    EditActionTagInQualActualTable(_envelope);
                    InsertSycnlog(_envelope);
                    InsertMail(_envelope);

                    _transactionScope.Complete();
                    _transactionScope.Dispose();

                    return 1;
                }
                _transactionScope.Dispose();

                return 0;

            } 
        }

        /// <summary>
        /// The envelope's detail must be a List&lt;Object&gt;; a null detail is skipped. Only the
        /// first HRMSSynlogSchema in the list is written and the loop stops there, so later synclog
        /// entries are not written. It returns 1 on every path, including an empty or null list, so
        /// a failure shows only as an exception.
        /// </summary>
        public int InsertSycnlog(IEnvelope _envelope)
        {
            // A detail of any other type makes this cast throw InvalidCastException.
            List<Object> _objScema = (List<Object>)_envelope.GetDetail();
            IEnvelope _env = new Envelope();

            ICRUDOperations Hrms_synclog = SetupDataFactory.GetHRMSSynclog();

            if (_objScema != null)
            {
                foreach (Object type in _objScema)
                {

                    if (type is HRMSSynlogSchema)
                    {
                        // The synclog object becomes the master of a new envelope, and the
                        // caller's envelope is left untouched.
                        _env.SetMaster(type);

                        Hrms_synclog.Create(_env);

                        return 1;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// No validation runs here, unlike InsertEssQualification. The follow-up results decide the
        /// commit: the scope completes only if UpdateActionTagInActualTable, EditEmpSycnlog and
        /// InsertMail each return exactly 1. For example, a mail result of 0 with the other two at
        /// 1 returns 0 and rolls back the CreateQual write.
        /// </summary>
        public int EditEssQualification(IEnvelope _envelope)
        {
            int result, logResult;
            int mailResult = 0;

            using (TransactionScope _transactionScope = new TransactionScope())
            {
                IDBEmpQualification _dbEmpQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
                EmployeeQualificationSchema _empQualification = (EmployeeQualificationSchema)_envelope.GetMaster();
                IDBEmpQualification IDb_EmpQual = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();


                _envelope.SetMaster(_empQualification);
                // The edit is written through CreateQual, the same call InsertEssQualification
                // uses. The follow-up steps run only when it reports more than zero rows.
                if (_dbEmpQualification.CreateQual(_envelope) > 0)
                {
                    // Here the action tag is updated directly through the data object, whereas the
                    // insert and remove paths go through EditActionTagInQualActualTable.
                    result = IDb_EmpQual.UpdateActionTagInActualTable(_envelope);
                    logResult = EditEmpSycnlog(_envelope);
                    mailResult = this.InsertMail(_envelope);

                    if (result == 1 && logResult == 1 && mailResult == 1)
                    {
                        _transactionScope.Complete();
                        _transactionScope.Dispose();

                        return 1;
                    }
                }
                // Reached when CreateQual reports no rows or any follow-up result is not 1.
                // Disposing without Complete rolls back the enlisted writes.
                _transactionScope.Dispose();

                return 0;
            }
        }

        /// <summary>
        /// Applies the same required-field checks as InsertQualification, then returns the data
        /// layer's Update result as it is. No sequence number is checked here, unlike EditSkill and
        /// EditExperience.
        /// </summary>
        public int EditQualification(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpQualification = SetupDataFactory.GetEmployeeQualification();
            EmployeeQualificationSchema _empQualification = (EmployeeQualificationSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empQualification.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_empQualification.QualificationId)) throw new Exception("Qualification can not be empty");
            if (string.IsNullOrEmpty(_empQualification.InstituteID)) throw new Exception("Institute can not be empty");
            if (string.IsNullOrEmpty(_empQualification.Result) || _empQualification.Result.ToString() == "0") throw new Exception("Please Enter Result");

            return _dbEmpQualification.Update(_envelope);
        }

        /// <summary>
        /// Checks for an employee ID and a positive sequence number before any transaction starts.
        /// It then follows the InsertEssQualification sequence: CreateQual, and on a positive
        /// result the action tag, synclog and mail steps, whose results are ignored. Returns 1 or 0
        /// rather than a row count.
        /// </summary>
        public int RemoveEssQualification(IEnvelope _envelope)
        {
            IDBEmpQualification _dbEmpQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
            EmployeeQualificationSchema _empQualification = (EmployeeQualificationSchema)_envelope.GetMaster();

            if (string.IsNullOrEmpty(_empQualification.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (_empQualification.SequenceNumber <= 0) throw new Exception("Sequence Number must be greater than zero");

            using (TransactionScope _transactionScope = new TransactionScope())
            {

                if (_dbEmpQualification.CreateQual(_envelope) > 0)
                {
                    EditActionTagInQualActualTable(_envelope);
                    InsertSycnlog(_envelope);
                    InsertMail(_envelope);

                    _transactionScope.Complete();
                    _transactionScope.Dispose();

                    return 1;
                }
                _transactionScope.Dispose();

                return 0;
                


            }
        }

        /// <summary>
        /// Requires an employee ID and a sequence number of at least 1. A value of 0 or below
        /// throws before the data layer is called; otherwise Delete's result is returned.
        /// </summary>
        public int RemoveQualification(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpQualification = SetupDataFactory.GetEmployeeQualification();
            EmployeeQualificationSchema _empQualification = (EmployeeQualificationSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empQualification.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (_empQualification.SequenceNumber <= 0) throw new Exception("Sequence Number must be greater than zero");

            return _dbEmpQualification.Delete(_envelope);
        }

        /// <summary>
        /// Makes no checks and passes the whole envelope to DeleteAll, which decides which rows are
        /// removed.
        /// </summary>
        public int RemoveAllQualification(IEnvelope _envelope)
        {
            IDBEmpQualification _dbEmpQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();

            EmployeeQualificationSchema _empQualification = (EmployeeQualificationSchema)_envelope.GetMaster();

            return _dbEmpQualification.DeleteAll(_envelope);
        }

        /// <summary>
        /// Returns one more than the data layer's current highest sequence number for the employee,
        /// so a maximum of 3 gives 4.
        /// </summary>
        public int GetNextEmployeeQualificationId(string employeeId)
        {
            IDBEmpQualification _dbEmpQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
            return _dbEmpQualification.SelectMaxSequenceNumber(employeeId) + 1;
        }

        public IEnvelope GetQualificationByEmployeeId(string employeeId)
        {
            IDBEmpQualification _dbEmpQualification = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
            return _dbEmpQualification.SelectByEmployeeId(employeeId);
        }

        /// <summary>
        /// Both dates are required, and a date that formats as 01/01/0001, the default DateTime
        /// value, counts as not entered. FromDate may equal ToDate but may not come after it.
        /// Salaries are optional strings; when present they go through Convert.ToDecimal, which
        /// throws FormatException on non-numeric text, and only negative amounts are rejected, so
        /// "0" passes.
        /// </summary>
        public int InsertExperience(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpExperience = SetupDataFactory.GetEmployeeExperience();
            EmployeeExperienceSchema _empExperience = (EmployeeExperienceSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empExperience.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (_empExperience.FromDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter From Date");
            if (_empExperience.ToDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter To Date");
            if (_empExperience.FromDate > _empExperience.ToDate) throw new Exception("From Date must be less than or equal To End Date");

            if (!string.IsNullOrEmpty(_empExperience.StartingSalary) && Convert.ToDecimal(_empExperience.StartingSalary) < 0) throw new Exception("Salary must be greater than zero");
            if (!string.IsNullOrEmpty(_empExperience.LastSalary) && Convert.ToDecimal(_empExperience.LastSalary) < 0) throw new Exception("Salary must be greater than zero");

            return _dbEmpExperience.Create(_envelope);
        }

        /// <summary>
        /// Adds CompanyId and sequence number checks to the insert's date rules but makes no salary
        /// checks. A CompanyId of 0 passes; only negative values throw.
        /// </summary>
        public int EditExperience(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpExperience = SetupDataFactory.GetEmployeeExperience();
            EmployeeExperienceSchema _empExperience = (EmployeeExperienceSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empExperience.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (_empExperience.CompanyId < 0) throw new Exception("Company can not be empty");
            if (_empExperience.SequenceNumber <= 0) throw new Exception("Sequence Number must be greater than zero");
            if (_empExperience.FromDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter From Date");
            if (_empExperience.ToDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter To Date");
            if (_empExperience.FromDate > _empExperience.ToDate) throw new Exception("Start Date must be less than or equal to End Date");

            return _dbEmpExperience.Update(_envelope);
        }

        /// <summary>
        /// Requires an employee ID and a sequence number of at least 1 before Delete is called.
        /// </summary>
        public int RemoveExperience(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpExperience = SetupDataFactory.GetEmployeeExperience();
            EmployeeExperienceSchema _empExperience = (EmployeeExperienceSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empExperience.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (_empExperience.SequenceNumber <= 0) throw new Exception("Sequence Number must be greater than zero");

            return _dbEmpExperience.Delete(_envelope);
        }

        /// <summary>
        /// Makes no checks and hands the envelope to DeleteAll unchanged.
        /// </summary>
        public int RemoveAllExperience(IEnvelope _envelope)
        {
            IDBEmpExperience _dbEmpExperience = (IDBEmpExperience)SetupDataFactory.GetEmployeeExperience();

            EmployeeExperienceSchema _empExperience = (EmployeeExperienceSchema)_envelope.GetMaster();

            return _dbEmpExperience.DeleteAll(_envelope);
        }

        /// <summary>
        /// Same rule as the qualification counterpart: the data layer's highest sequence number for
        /// the employee plus one.
        /// </summary>
        public int GetNextEmployeeExperienceId(string employeeId)
        {
            IDBEmpExperience _dbEmpExperience = (IDBEmpExperience)SetupDataFactory.GetEmployeeExperience();
            return _dbEmpExperience.SelectMaxSequenceNumber(employeeId) + 1;
        }

        public IEnvelope GetExperienceByEmployeeId(string employeeId)
        {
            IDBEmpExperience _dbEmpExperience = (IDBEmpExperience)SetupDataFactory.GetEmployeeExperience();


            return _dbEmpExperience.SelectByEmployeeId(employeeId);
        }

        /// <summary>
        /// Employee, skill and skill level must be non-empty strings. The sequence number is not
        /// checked on insert, only on edit and remove.
        /// </summary>
        public int InsertSkill(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpSkill = SetupDataFactory.GetEmployeeSkills();
            EmployeeSkillsSchema _empSkill = (EmployeeSkillsSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empSkill.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_empSkill.SkillId)) throw new Exception("Skill can not be empty");
            if (string.IsNullOrEmpty(_empSkill.SkillLevel)) throw new Exception("Skill Level cannot be empty");


            return _dbEmpSkill.Create(_envelope);
        }

        /// <summary>
        /// Applies the insert checks and also requires a sequence number of at least 1 before
        /// Update is called.
        /// </summary>
        public int EditSkill(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpSkill = SetupDataFactory.GetEmployeeSkills();
            EmployeeSkillsSchema _empSkill = (EmployeeSkillsSchema)_envelope.GetMaster();


            if (string.IsNullOrEmpty(_empSkill.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_empSkill.SkillId)) throw new Exception("Skill can not be empty");
            if (string.IsNullOrEmpty(_empSkill.SkillLevel)) throw new Exception("Skill Level cannot be empty");
            if (_empSkill.SequenceNumber <= 0) throw new Exception("Sequence Number must be greater than zero");

            return _dbEmpSkill.Update(_envelope);
        }

        /// <summary>
        /// Only the employee ID and sequence number are checked, since the other fields are not
        /// needed to address the row for Delete.
        /// </summary>
        public int RemoveSkill(IEnvelope _envelope)
        {
            ICRUDOperations _dbEmpSkill = SetupDataFactory.GetEmployeeSkills();
            EmployeeSkillsSchema _empSkill = (EmployeeSkillsSchema)_envelope.GetMaster();

            if (string.IsNullOrEmpty(_empSkill.EmployeeID)) throw new Exception("Employee ID cannot be empty");
            if (_empSkill.SequenceNumber <= 0) throw new Exception("Sequence Number must be greater than zero");

            return _dbEmpSkill.Delete(_envelope);
        }

        /// <summary>
        /// Makes no checks; DeleteAll receives the envelope as it came.
        /// </summary>
        public int RemoveAllSkill(IEnvelope _envelope)
        {
            IDBEmpSkills _dbEmpSkill = (IDBEmpSkills)SetupDataFactory.GetEmployeeSkills();

            EmployeeSkillsSchema _empSkill = (EmployeeSkillsSchema)_envelope.GetMaster();

            return _dbEmpSkill.DeleteAll(_envelope);
        }

        /// <summary>
        /// Next skill sequence number, computed as the current maximum for the employee plus one.
        /// </summary>
        public int GetNextEmployeeSkillId(string employeeId)
        {
            IDBEmpSkills _dbEmpSkill = (IDBEmpSkills)SetupDataFactory.GetEmployeeSkills();
            return _dbEmpSkill.SelectMaxSequenceNumber(employeeId) + 1;
        }

        public IEnvelope GetSkillsByEmployeeId(string employeeId)
        {
            IDBEmpSkills _dbEmpSkill = (IDBEmpSkills)SetupDataFactory.GetEmployeeSkills();
            return _dbEmpSkill.SelectByEmployeeId(employeeId);
        }

        /// <summary>
        /// Uses the data layer's SelectSkilsByEmployeeId query, a different query from the one
        /// GetSkillsByEmployeeId calls.
        /// </summary>
        public IEnvelope GetEmpSkillsByEmployeeId(string employeeId)
        {
            IDBEmpSkills _dbEmpSkill = (IDBEmpSkills)SetupDataFactory.GetEmployeeSkills();
            return _dbEmpSkill.SelectSkilsByEmployeeId(employeeId);
        }

        /// <summary>
        /// Takes Emp_ID from the first row of the first table returned for the user, and ignores
        /// any extra rows. No table, no row, or an empty or DBNull value (whose ToString is empty)
        /// all give an empty string, so callers test for "" rather than null.
        /// </summary>
        public string GetEmployeeByUserId(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            // The returned envelope's master must be a DataSet, or this cast throws.
            DataSet _data = (DataSet)_dbEmployee.GetEmployeeByUserId(_envelope).GetMaster();
            string result = "";
            if (_data.Tables.Count > 0)
            {
                if (_data.Tables[0].Rows.Count > 0)
                {
                    if (_data.Tables[0].Rows[0]["Emp_ID"]==null || _data.Tables[0].Rows[0]["Emp_ID"].ToString() == "")
                    {
                        result = "";
                    }
                    else {
                        result= _data.Tables[0].Rows[0]["Emp_ID"].ToString();
                    }
                }
            }
            
            return result; 
        }

        /// <summary>
        /// Returns the same envelope that GetEmployeeByUserId reads, without extracting a field.
        /// </summary>
        public IEnvelope GetEmployeeDataByUserId(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            
            return _dbEmployee.GetEmployeeByUserId(_envelope); 
        }

        /// <summary>
        /// Returns the DataSet from ActiveEmployeeLogined as it was received.
        /// </summary>
        public DataSet GetActiveEmployeeLogined()
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            DataSet _data = (DataSet)_dbEmployee.ActiveEmployeeLogined().GetMaster();
            int result=0;
            if (_data.Tables.Count > 0)
            {
                if (_data.Tables[0].Rows.Count > 0)
                {
                    if (_data.Tables[0].Rows[0]["Emp_ID"] == null || _data.Tables[0].Rows[0]["Emp_ID"].ToString() == "")
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }
                }
            }

            return _data;
        }
        /// <summary>
        /// Returns PL_DEPARTMENT from the first row, or an empty string when there is no row or the
        /// value is empty or DBNull. It reads Tables[0] directly, so the DataSet must contain at
        /// least one table.
        /// </summary>
        public string GetEmployeeDeparmentByEmpId(string _empid)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            DataSet _data = (DataSet)_dbEmployee.GetEmployeeDeparmentByEmpId(_empid).GetMaster();
            string result="";
            if (_data.Tables[0].Rows.Count> 0)
            {
                if (_data.Tables[0].Rows[0]["PL_DEPARTMENT"] == null || _data.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString() == "")
                {
                    result = "";
                }
                else {
                    result = _data.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                }
            }
            
            return result; 
        }
        /// <summary>
        /// Same first-row rule as the department lookup, using the PL_DIVISION column; the DataSet
        /// must contain at least one table.
        /// </summary>
        public string GetEmployeeSectionByEmpId(string _empid)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            DataSet _data = (DataSet)_dbEmployee.GetEmployeeSectionByEmpId(_empid).GetMaster();
            string result = string.Empty;
            if (_data.Tables[0].Rows.Count > 0)
            {
                if (_data.Tables[0].Rows[0]["PL_DIVISION"] == null || _data.Tables[0].Rows[0]["PL_DIVISION"].ToString() == "")
                {
                    result = "";
                }
                else {
                    result = _data.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                }
            }
            
            return result; 
        }

        /// <summary>
        /// Returns EMP_CODE from the first row, or an empty string when there is no row or no
        /// value; at least one table must be present.
        /// </summary>
        public string GetEmployeeCodeByID(string _empId)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            DataSet _data = (DataSet)_dbEmployee.SelectEmployeeCodeByID(_empId).GetMaster();
            string result = string.Empty;
            if (_data.Tables[0].Rows.Count > 0)
            {
                if( _data.Tables[0].Rows[0]["EMP_CODE"]==null || _data.Tables[0].Rows[0]["EMP_CODE"].ToString()=="")
                {
                    result = "";
                }else{
                    result = _data.Tables[0].Rows[0]["EMP_CODE"].ToString();
                }
            }
            
            return result; 
        }

        /// <summary>
        /// Returns EMP_EMAIL from the first row, or an empty string when there is no row or no
        /// value; at least one table must be present.
        /// </summary>
        public string GetEmployeeEmailByID(string _empId)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            DataSet _data = (DataSet)_dbEmployee.SelectEmployeeEmailByID(_empId).GetMaster();
            string result = string.Empty;
            if( _data.Tables[0].Rows.Count > 0)
            {
                if(  _data.Tables[0].Rows[0]["EMP_EMAIL"]==null || _data.Tables[0].Rows[0]["EMP_EMAIL"].ToString()=="")
                {
                    result = "";
                }else{
                    result = _data.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                }
            }
            
            return result; 
        }

        
        /// <summary>
        /// The employee ID is wrapped as the master of a new envelope for the generic SelectByID.
        /// The result is EMP_FIRSTNAME and EMP_LASTNAME joined by one space. With no row it is
        /// empty, and with both columns DBNull it is a single space.
        /// </summary>
        public string GetEmployeeNameByID(string _empId)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();


            IEnvelope _env = new Envelope();
            _env.SetMaster(_empId);

            DataSet _data = (DataSet)_dbEmployee.SelectByID(_env).GetMaster();
            string _name = string.Empty;
            if (_data.Tables[0].Rows.Count > 0) _name = _data.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _data.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
            return _name;
        }
        public IEnvelope GetEmpFullNameById(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _dbEmployee.SelectFullNameByID(_envelope);
        }

        /// <summary>
        /// Uses an as cast, so a factory object that does not implement IDBEmployee becomes null
        /// before GetAllEmployees is called.
        /// </summary>
        public IEnvelope GetAllEmployees(RecordStatus _status)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _dbEmployee.GetAllEmployees(_status);
        }


        /// <summary>
        /// Passes the envelope through unchanged; the selection of employees is done entirely by
        /// the data layer.
        /// </summary>
        public IEnvelope GetEmpForSchGeneration(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _dbEmployee.GetEmpForSchGeneration(_envelope);
        }
    }
}
