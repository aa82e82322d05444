/*
 * Implements the business-layer employee operations: most methods get a data object from
 * SetupDataFactory on each call and pass the envelope or arguments straight to it, returning its
 * result unchanged. The placement and payroll salary master write paths run a validator first, so
 * an invalid schema throws an Exception with a user-facing message before any data call is made.
 * Placement and salary action updates run inside a TransactionScope and, when rows change, also
 * write a sync log record built from the envelope's detail, then commit both together. Each
 * validator throws on the first failing check, so its message names only that one field.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;
using System;
using System.Transactions;
using System.Configuration;
using System.Text.RegularExpressions;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    partial class Employee : IBLEmployee
    {
        /// <summary>
        /// Pure pass-through to the employee data object with no checks, like the other Get methods
        /// that follow it.
        /// </summary>
        public IEnvelope GetEmployeeInfo(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _dbEmployee.GetEmployeeInfo(_envelope);
        }

        public IEnvelope GetEmployeeProbationInfo(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _dbEmployee.GetEmployeeProbationInfo(_envelope);
        }

        public IEnvelope UpdateActionEmpProbation(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _dbEmployee.UpdateActionEmpProbation(_envelope);
        }

        /// <summary>
        /// Returns 1 only after the placement update reports a positive count, the sync log record
        /// is created and the scope is completed. Otherwise it returns 0 and the scope is disposed
        /// without Complete, so the ambient transaction is not committed.
        /// </summary>
        public int UpdateActionEmpPlacement(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;
                // The detail must be an HRMSSynlogSchema. The cast runs before the update, so a
                // wrong detail type throws InvalidCastException before anything is written.
                HRMSSynlogSchema _schema = (HRMSSynlogSchema)_envelope.GetDetail();
                // A count of 0 or less skips the sync log entirely and leaves the using block
                // uncompleted, which abandons the transaction.
                if (_dbEmployee.UpdateActionEmpPlacement(_envelope) > 0)
                {
                    // The sync log is written inside the same scope. An exception from Create
                    // leaves Complete uncalled, so the placement update is not committed on its
                    // own.
                    ICRUDOperations _synclogData = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _synclogEnvelope = new Envelope();
                    _synclogEnvelope.SetMaster(_schema);
                    _synclogData.Create(_synclogEnvelope);

                    // Complete must run before the scope is disposed. Disposing a scope that was
                    // never completed ends the transaction without committing it.
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Same transaction and sync log sequence as UpdateActionEmpPlacement, with the salary
        /// update as the guarded write: 1 on commit, 0 when the update changes no rows.
        /// </summary>
        public int UpdateActionEmpSalary(IEnvelope _envelope)
        {
            using (TransactionScope _scope = new TransactionScope())
            {
                IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;
                HRMSSynlogSchema _schema = (HRMSSynlogSchema)_envelope.GetDetail();
                if (_dbEmployee.UpdateActionEmpSalary(_envelope) > 0)
                {
                    ICRUDOperations _synclogData = SetupDataFactory.GetHRMSSynclog();
                    IEnvelope _synclogEnvelope = new Envelope();
                    _synclogEnvelope.SetMaster(_schema);
                    _synclogData.Create(_synclogEnvelope);

                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
            }
            return 0;
        }

        public IEnvelope GetEmployeeByDeptSecLoc(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;
            return _dbEmployee.GetEmployeeByDeptSecLoc(_envelope);
        }

        /// <summary>
        /// Rejects a blank Code, FirstName, LeaveGroupId or AccessGroupId. Trim runs before the
        /// emptiness test, so a whitespace-only value like "  " counts as empty, while a null field
        /// throws from Trim before its message can be raised.
        /// </summary>
        private void validate(EmployeeSchema _schema)
        {
            if (string.IsNullOrEmpty(_schema.Code.Trim()) == true)
            {
                throw new Exception("Employee Code cannot be empty");
            }
            // Runs only after the blank check, so Utilities.CheckCode always receives a non-blank
            // code.
            Utilities.CheckCode(_schema.Code);
            if (string.IsNullOrEmpty(_schema.FirstName.Trim()) == true)
            {
                throw new Exception("First Name cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.LeaveGroupId.Trim()) == true)
            {
                throw new Exception("Leave Group cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.AccessGroupId.Trim()) == true)
            {
                throw new Exception("Access Group cannot be empty");
            }
        }

        #region "Selections"


        /// <summary>
        /// Calls the data object without an envelope, so the caller supplies no filter here.
        /// </summary>
        public IEnvelope GetAllDataByTables()
        {
            IDBEmployee _data = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _data.SelectAllByTables();
        }

        /// <summary>
        /// The criteria travel inside the envelope, and the data object alone interprets them.
        /// </summary>
        public IEnvelope GetAllDataByCriteria(IEnvelope _envelope)
        {
            IDBEmployee _data = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _data.SelectAllByCriteria(_envelope);
        }

        public IEnvelope GetEmpByCriteria(IEnvelope _envelope)
        {
            IDBEmployee _data = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _data.SelectEmpByCriteria(_envelope);
        }

        public IEnvelope GetEmpByCriterias(IEnvelope _envelope)
        {
            IDBEmployee _data = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _data.SelectEmpByCriterias(_envelope);
        }

        public IEnvelope GetFullNameEmpByCriteria(IEnvelope _envelope)
        {
            IDBEmployee _data = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _data.SelectEmpFullNameByCriteria(_envelope);
        }


        #endregion


        #region Employee Placement

        public IEnvelope GetEmployeePlacement(IEnvelope _envelope)
        {

            IDBEmployee _data = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _data.SelectEmployeePlacement(_envelope);
                
        }


        #endregion

        /// <summary>
        /// Validation runs before Create, so a placement missing a required selection throws and no
        /// row is created. The return value is whatever count Create reports.
        /// </summary>
        public int InsertPlacement(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmployeePlacement();
            EmployeePlacementSchema _schemaPlacement  =(EmployeePlacementSchema)_envelope.GetMaster();
            validateEmployeePlacement(_schemaPlacement);
            return _crud.Create(_envelope);
        }
        /// <summary>
        /// Differs from InsertPlacement only in the validator it runs. The write still goes through
        /// the shared Create path.
        /// </summary>
        public int InsertPlacementFromEmployee(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmployeePlacement();
            EmployeePlacementSchema _schemaPlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            validateEmployeePlacementFromEmployee(_schemaPlacement);
            return _crud.Create(_envelope);
        }

        /// <summary>
        /// Uses the edit-specific validator, then writes through
        /// IDBEmployeePlacement.CreatePlacement instead of ICRUDOperations.Create. The cast throws
        /// if the factory's object does not implement that interface.
        /// </summary>
        public int InsertPlace(IEnvelope _envelope)
        {
            IDBEmployeePlacement _dbEmployee = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            EmployeePlacementSchema _schemaPlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            validateEmployeePlacementForEmployeeEdit(_schemaPlacement);
            return _dbEmployee.CreatePlacement(_envelope);
        }

        /// <summary>
        /// Takes the requisition id as a raw string rather than an envelope and returns the data
        /// layer's envelope as is.
        /// </summary>
        public IEnvelope SelectJD_IDByReq_ID(string _reqID)
        {
            IDBEmployeePlacement _data = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _data.GetJdIdByReqID(_reqID);
        }

        /// <summary>
        /// Shares validateEmployeePlacement with InsertPlacement, so inserts and edits through
        /// these two methods enforce the same required fields.
        /// </summary>
        public int EditPlacement(IEnvelope _envelope)
        {

            ICRUDOperations _crud = SetupDataFactory.GetEmployeePlacement();
            EmployeePlacementSchema _schemaPlacement = (EmployeePlacementSchema)_envelope.GetMaster();
            validateEmployeePlacement(_schemaPlacement);
            return _crud.Update(_envelope);
        }

        /// <summary>
        /// Runs no validation. The envelope is handed directly to Delete.
        /// </summary>
        public int RemovePlacement(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmployeePlacement();
            return _crud.Delete(_envelope);
        }

       

        public IEnvelope GetPlacementByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmployeePlacement();
            return _crud.SelectByID(_envelope);
        }

        /// <summary>
        /// The data call is made with RecordStatus.All.
        /// </summary>
        public IEnvelope GetAllPlacement(RecordStatus _status)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmployeePlacement();
            return _crud.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Derives the next period as the stored maximum plus one. For example, an employee whose
        /// highest placement period is 3 gets 4.
        /// </summary>
        public int GetNextEmployeePlacementPeriod(string employeeId)
        {
            IDBEmployeePlacement _data = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();

            return _data.SelectMaxPeriod(employeeId) + 1;
        }
        #region "PayRollSalMaster"


        /// <summary>
        /// validatePayRollSalMaster is the gate here, and a failure throws before Create is
        /// reached.
        /// </summary>
        public int InsertPayRollSalMaster(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetPayRollSalMaster();
            PayRollSalMasterSchema _schemaPayRollSalMaster = (PayRollSalMasterSchema)_envelope.GetMaster();
            validatePayRollSalMaster(_schemaPayRollSalMaster);
            return _crud.Create(_envelope);
        }

        /// <summary>
        /// Uses the same validator as InsertPayRollSalMaster, so updates meet the same rules as
        /// inserts.
        /// </summary>
        public int EditPayRollSalMaster(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetPayRollSalMaster();
            PayRollSalMasterSchema _schemaPayRollSalMaster = (PayRollSalMasterSchema)_envelope.GetMaster();
            validatePayRollSalMaster(_schemaPayRollSalMaster);
            return _crud.Update(_envelope);
        }

        public int RemovePayRollSalMaster(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetPayRollSalMaster();
            return _crud.Delete(_envelope);
        }

        public IEnvelope GetPayRollSalMasterByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetPayRollSalMaster();
            return _crud.SelectByID(_envelope);
        }

        public IEnvelope GetAllPayRollSalMaster(RecordStatus _status)
        {
            ICRUDOperations _crud = SetupDataFactory.GetPayRollSalMaster();
            return _crud.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Same max-plus-one rule as placements, but read from the payroll salary master data. A
        /// stored maximum of 5 yields 6.
        /// </summary>
        public int GetNextPayRollSalMasterPeriod(string employeeId)
        {
            IDBPayRollSalMaster _data = (IDBPayRollSalMaster)SetupDataFactory.GetPayRollSalMaster();

            return _data.SelectMaxPeriod(employeeId) + 1;
        }
        #endregion

        #region "EmployeeQualifications"

        /// <summary>
        /// Qualification reads go through the general employee data object, not the qualification
        /// data object used by EditEvidenceRefOnQualification.
        /// </summary>
        public IEnvelope GetEmployeeQualification(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeQualification(_envelope);
        }
        public IEnvelope GetEmployeeQualificationReport(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeQualificationReport(_envelope);
        }
        public IEnvelope GetEmployeeClearanceReport(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeClearanceReport(_envelope);
        }

        public IEnvelope GetQualification(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectQualification(_envelope);
        }
        /// <summary>
        /// The three identifiers are passed positionally, so the caller must supply them in
        /// employee, sequence, reference order.
        /// </summary>
        public IEnvelope SelectEmployeeQualificationById(string empid, string SeqNo, string Refno)
        {
            IDBEmployee _dbemployeeQualification = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _dbemployeeQualification.SelectEmployeeQualificationById(empid, SeqNo, Refno);
        }

        public IEnvelope SelectEmployeePendingQualiById(string empid, string SeqNo, string Refno)
        {
            IDBEmployee _dbEmpQualification = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _dbEmpQualification.SelectEmployeePendingQualiById(empid, SeqNo, Refno);
        }

        /// <summary>
        /// The write goes through the qualification data object's UpdateQualRefNo, and its count is
        /// returned directly.
        /// </summary>
        public int EditEvidenceRefOnQualification(IEnvelope _envelope)
        {
            IDBEmpQualification _crud = (IDBEmpQualification)SetupDataFactory.GetEmployeeQualification();
            EmployeeQualificationSchema _schemaEmpQual = (EmployeeQualificationSchema)_envelope.GetMaster();
            return _crud.UpdateQualRefNo(_envelope);
        }


        #endregion

        #region "EmployeeExperience"

        public IEnvelope GetEmployeeExperience(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeExperience(_envelope);
        }
        #endregion

        #region "EmployeeContactPerson"

        /// <summary>
        /// The contact person data object is reached through two casts: first to
        /// IDBEmpContactPerson, then to ICRUDOperations for SelectByID. Each cast throws if the
        /// object lacks that interface.
        /// </summary>
        public IEnvelope GetEmployeeContactPerson(IEnvelope _envelope)
        {
            IDBEmpContactPerson _dbEmpContactPerson = (IDBEmpContactPerson)SetupDataFactory.GetEmployeeContactPerson();
            return ((ICRUDOperations)_dbEmpContactPerson).SelectByID(_envelope);
        }
        #endregion

        #region "EmployeeDrivingLicense"

        public IEnvelope GetEmployeeDrivingLicense(IEnvelope _envelope)
        {

            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeDrivingLicense(_envelope);
        }
        /// <summary>
        /// The report variant calls a separate data method from GetEmployeeDrivingLicense. Both
        /// receive the same kind of envelope.
        /// </summary>
        public IEnvelope GetEmployeeDrivingLicenseReport(IEnvelope _envelope)
        {

            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeDrivingLicenseReport(_envelope);
        }
        #endregion

        #region "EmployeeHealth"

        public IEnvelope GetEmployeeHealthHistory(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeHealthHistory(_envelope);
        }
        #endregion

        #region "EmployeeSkills"

        public IEnvelope GetEmployeeSkills(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeeSkills(_envelope);
        }
        #endregion
        #region "EmployeePassport

        public IEnvelope GetEmployeePassPort(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeePassPort(_envelope);
        }
        public IEnvelope GetEmployeePassPortReport(IEnvelope _envelope)
        {
            IDBEmployee _dbEmployee = SetupDataFactory.GetEmployee() as IDBEmployee;

            return _dbEmployee.SelectEmployeePassPortReport(_envelope);
        }
        #endregion


        /// <summary>
        /// Full applicant validation, checked in a fixed order. OutSourceTag == 0 adds personal and
        /// identity fields, and the ContractualTag, EOBIMember, SESSIMember and MultiBankTag flags
        /// equal to 1 add their own dependent fields. The first failing check throws.
        /// </summary>
        private void validateEmployee(EmployeeSchema _schema)
        {
            // A DateTime that was never set holds its default, 0001-01-01, and formats as
            // "01/01/0001". Such a date is treated as not entered.
            if (_schema.JoiningDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Joining Date");
            // Contract dates are required only for contractual employees, and the start must not
            // be later than the end. For example, a start of 2 March and an end of 1 March throws
            // the start-date message.
            if (_schema.ContractualTag == 1)
            {
                if (_schema.ContractualStartDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Contractual Start Date");
                if (_schema.ContractualEndDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Contractual End Date");
                if (_schema.ContractualStartDate > _schema.ContractualEndDate) throw new Exception("Contractual Start Date Should Be Less Than End Date");
                if (_schema.ContractualEndDate < _schema.ContractualStartDate) throw new Exception("Contractual End Date Should Be Greater Than Start Date");
            }
            // The ShowPrefixSetup app setting must exist. A missing key returns null, and ToString
            // then throws. Only the value "1" makes the prefix required.
            if (ConfigurationManager.AppSettings["ShowPrefixSetup"].ToString() == "1")
            {
                if (_schema.EMP_PFXNAME == null) throw new Exception("Please Enter Prefix Of Applicant ");
            }
            if (_schema.FirstName == null) throw new Exception("Please Enter Applicant First Name");
            if (_schema.LastName == null) throw new Exception("Please Enter Applicant Last Name");
            // Non-outsourced employees (OutSourceTag 0) must also give a father name. The same
            // flag gates birth place, address, present city and country, and the NIC fields below.
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.FatherName == null) throw new Exception("Please Enter Applicant Father Name");
            }
            if (_schema.DateOfBirth.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Applicant Date Of Birth");
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.BirthPlace == null) throw new Exception("Please Enter Applicant Birth Place");
            }
            if (_schema.GenderId == null) throw new Exception("Please Select Applicant Gender");
            if (_schema.MaritalStatusId == null) throw new Exception("Please Select Applicant Marital Status");
            if (_schema.ReligionId == null) throw new Exception("Please Select Applicant Religion");
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.PermanentAddress == null || _schema.PermanentAddress == "") throw new Exception("Please Enter Applicant Permanent Address");
                if (_schema.CityIdPresent == null) throw new Exception("Please Select Present City");
                if (_schema.CountryIdPresent == null) throw new Exception("Please Select Present Country");
            }
            // The whitespace check runs first, so IsEmailValid never receives a null or blank
            // string.
            if (string.IsNullOrWhiteSpace(_schema.Email)) throw new Exception("Please Enter Email");
            if (IsEmailValid(_schema.Email) == false) throw new Exception("Please Enter Valid Email");
            if (_schema.CellNumber == null) throw new Exception("Please Enter Mobile Number");
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.NIC == null) throw new Exception("Please Enter NIC");
                if (_schema.NICExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter NIC Expiry Date");
            }
            // EOBI number and join date are required only when EOBIMember is 1. A number
            // consisting only of spaces counts as missing.
            if (_schema.EOBIMember == 1)
            {
                if (_schema.EOBINumber == null || _schema.EOBINumber.ToString().Trim() == string.Empty) throw new Exception("Please Enter Applicant EOBINumber");
                if (_schema.EOBIJoinDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter EOBI Date");
            }

            // SESSIMember set to 1 requires a non-blank SESSINumber and a set join date, reported
            // to the user as SSN.
            if (_schema.SESSIMember == 1)
            {
                if (_schema.SESSINumber == null || _schema.SESSINumber.ToString().Trim() == string.Empty) throw new Exception("Please Enter Applicant SSN");

                if (_schema.SESSIJoinDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter SSN Date");
            }
            if (_schema.LeaveGroupId == null) throw new Exception("Please Select Leave Group");

            if (_schema.AccessGroupId == null) throw new Exception("Please Select Access Group");

            // When MultiBankTag is 1, both an account number and a bank branch are required.
            if (_schema.MultiBankTag == 1)
            {
                if (_schema.BankAccountNo == null || _schema.BankAccountNo.ToString().Trim() == string.Empty) throw new Exception("Please Enter Bank Account No");
                if (string.IsNullOrEmpty(_schema.BankId)) throw new Exception("Please Select Bank Branch");

            }
        }
        bool IsEmailValid(string Email)
        {
            string sFormat = "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";
            Regex rRegExp = new Regex(sFormat);
            if (rRegExp.IsMatch(Email)) return true; else return false;

        }
        /// <summary>
        /// Requires the employee, qualification and institute ids and a result. Null and empty
        /// strings are both rejected.
        /// </summary>
        private void validateEmployeeQual(EmployeeQualificationSchema _schemaQualification)
        {
            if (string.IsNullOrEmpty(_schemaQualification.EmployeeID) == true)
            {
                throw new Exception("Employee ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_schemaQualification.QualificationId) == true)
            {
                throw new Exception("Qualification can not be empty");
            }
            if (string.IsNullOrEmpty(_schemaQualification.InstituteID) == true)
            {
                throw new Exception("Institute can not be empty");
            }
            // A result of "0" is treated the same as a missing result.
            if (string.IsNullOrEmpty(_schemaQualification.Result) == true || _schemaQualification.Result.ToString() == "0")
            {
                throw new Exception("Please Enter Result");
            }

        }
        
        /// <summary>
        /// Requires the core identity, contact and group fields for every employee, without the
        /// OutSourceTag or membership flags that validateEmployee uses.
        /// </summary>
        private void validateEmployeeBasicInfo(EmployeeSchema _schema)
        {
            if (_schema.Code == null || _schema.Code == "") throw new Exception("Please Enter Code");
            if (_schema.FirstName == null || _schema.FirstName == "") throw new Exception("Please Enter First Name");
            if (_schema.LastName == null || _schema.LastName == "") throw new Exception("Please Enter Last Name");
            if (_schema.FatherName == null || _schema.FatherName == "") throw new Exception("Please Enter Father Name");
            if (_schema.DateOfBirth.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Date Of Birth");
            if (_schema.JoiningDate.ToString("MM/dd/yyyy") == "01/01/0001") throw new Exception("Please Enter Joining Date");
            // Fails when GenderId is null or when the Gender text is empty.
            if (_schema.GenderId == null || _schema.Gender == "") throw new Exception("Please select Gender");
            if (_schema.MaritalStatusId == null) throw new Exception("Please Select Marital Status");
            if (_schema.ReligionId == null) throw new Exception("Please Select Religion");
            if (_schema.PermanentAddress == null || _schema.PermanentAddress == "") throw new Exception("Please Enter Permanent Address");
            if (_schema.CellNumber == null) throw new Exception("Please Enter Cell Number");
            if (string.IsNullOrWhiteSpace(_schema.Email)) throw new Exception("Please Enter Email");
            if (IsEmailValid(_schema.Email) == false) throw new Exception("Please Enter Valid Email");
            if (_schema.NIC == null) throw new Exception("Please Enter NIC");
            // City becomes required only when both the NIC issue date and the NIC expiry date are
            // unset. If either date is set, no city check is made.
            if (_schema.NICIssueDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                if (_schema.NICExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    if (_schema.CityId == null) throw new Exception("Please Select City");
                }
            }
            if (_schema.CountryId == null) throw new Exception("Please Select Country");
            if (_schema.LeaveGroupId == null) throw new Exception("Please Select Leave Group");
            if (_schema.AccessGroupId == null) throw new Exception("Please Select Access Group");
        }
        /// <summary>
        /// Each selection fails only when it is null, while Period fails when it is zero. For
        /// example, Period 0 throws "Please Select Placement Period" even when every other
        /// selection is filled.
        /// </summary>
        private void validateEmployeePlacement(EmployeePlacementSchema _schema)
        {
            if (_schema.Location == null) throw new Exception("Please Select Placement Location ");
            if (_schema.Department == null) throw new Exception("Please Select Placement Department");
            if (_schema.Shift == null) throw new Exception("Please Select Placement Shift ");
            if (_schema.SectionDivision == null) throw new Exception("Please Select Placement Section ");
            if (_schema.EmployeeType == null) throw new Exception("Please Select Placement Employee Type ");
            if (_schema.Period == 0) throw new Exception("Please Select Placement Period");
            if (_schema.SalaryGroup == null) throw new Exception("Please Select Placement Salary Group ");

        }
        
    }
}
