/*
 * Business logic for recruitment employment contracts: it validates contract and candidate data
 * and forwards reads and writes to data-layer objects from RecruitmentDataFactory and
 * SetupDataFactory. GenerateContract, EditGeneratedContract, RemoveGeneratedContract and
 * GenerateContractForNewEmployee each run in a TransactionScope. They split the incoming
 * envelope's detail list into an employee envelope, a candidate and leftover rows, write the
 * employee through the setup IBLEmployee first, copy the employee ID onto the ContractSchema
 * master, then write the contract and, for generate and remove, pass the candidate to
 * IBLCandidate. A zero result or an exception leaves the scope uncompleted, so the writes roll
 * back together. Contract and serial numbers are taken as the stored maximum plus one.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.RECRUITMENT.DATA;
using sh = TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC
{
    /// <summary>
    /// Implements IBLContract and holds no fields, so each call gets its data-layer objects from
    /// the factories.
    /// </summary>
    class Contract : IBLContract
    {
        /// <summary>
        /// Creates an employee from a candidate, creates a contract for that employee and then
        /// marks the candidate appointed, with nothing kept unless all three succeed. The caller's
        /// envelope carries the ContractSchema as master and, as detail, the EmployeeSchema, the
        /// CandidateSchema and any rows that belong with the employee. Returns 1 when all three
        /// writes report success, otherwise 0.
        /// </summary>
        public int GenerateContract(IEnvelope envelope)
        {
            // Writes made by the called business and data objects enlist in this ambient
            // transaction. Leaving the block without Complete rolls them back, including when a
            // validation exception propagates out of the block.
            using (TransactionScope _ts = new TransactionScope())
            {
                // The cast requires the detail to be a List<object>; a null detail is tolerated by
                // the check below and simply yields an employee envelope with no master.
                List<object> _lstEnvelope = (List<object>)envelope.GetDetail();
                List<object> _detaillst = new List<object>();
                IEnvelope _envelope = new Envelope();
                CandidateSchema _candidateSchema = null;                
                if (_lstEnvelope!= null && _lstEnvelope.Count>0)
                {                    
                    // Routes each detail item: an EmployeeSchema becomes the master of the
                    // employee envelope (a later one replaces an earlier one), the CandidateSchema
                    // is kept aside, and anything else goes to the employee's detail list.
                    foreach (object obj in _lstEnvelope)
                    {
                        if (obj is sh.EmployeeSchema)
                        {
                            _envelope.SetMaster((sh.EmployeeSchema)obj);
                        }
                        else if (obj is CandidateSchema)
                        {
                            _candidateSchema = (CandidateSchema)obj;                            
                        }
                        else
                        {
                            _detaillst.Add(obj);
                        }
                    }
                }
                // Detail is set on the employee envelope only when leftover items exist, so an
                // empty list is never passed on.
                if (_detaillst.Count > 0)
                {
                    _envelope.SetDetail(_detaillst);
                }

                sh.IBLEmployee _iblO = SetupBLFactory.GetEmployee();
                if (_iblO.Insert(_envelope) > 0)
                {
                    // Reads the master back from the employee envelope after Insert, so any ID the
                    // employee logic stored on that same schema object is picked up.
                    sh.EmployeeSchema _empSchema = (sh.EmployeeSchema)_envelope.GetMaster();
                    ContractSchema _contractSchema = (ContractSchema)envelope.GetMaster();
                    
                    // Validation runs after the employee insert; an exception here unwinds the
                    // scope and undoes that insert.
                    this.ValidateContract(_contractSchema);

                    // EmployeeID is overwritten only when the employee has an ID. Otherwise it
                    // keeps its incoming value, and Insert rejects it if that value is empty.
                    if (!string.IsNullOrEmpty(_empSchema.ID))
                    {
                        _contractSchema.EmployeeID = _empSchema.ID;
                    }

                    if (this.Insert(envelope) > 0)
                    {
                        // The parameter is reused for a new envelope that holds only the
                        // candidate, because the contract envelope is not needed after Insert. A
                        // CandidateSchema must have been in the detail list, since its EmployeeId
                        // is set next.
                        envelope = new Envelope();
                        _candidateSchema.EmployeeId = _empSchema.ID;
                        envelope.SetMaster(_candidateSchema);
                        TORSADEX.HR.HRIS.RECRUITMENT.CORE.IBLCandidate _iblO1 = RecruitmentBLFactory.GetCandidate();
                        if (_iblO1.AppointCandidate(envelope) > 0)
                        {
                            // Complete is reached only here; every other path disposes the scope
                            // without it, which rolls back.
                            _ts.Complete();
                            _ts.Dispose();
                            return 1;
                        }
                    }
                }
                _ts.Dispose();
            }
            return 0; 
        }

        /// <summary>
        /// Edits the employee and then the contract in one transaction. Unlike GenerateContract, it
        /// neither runs ValidateContract nor calls the candidate logic, and a CandidateSchema in
        /// the detail list is dropped rather than passed to the employee edit. Returns 1 only when
        /// both edits report success.
        /// </summary>
        public int EditGeneratedContract(IEnvelope envelope)
        {
            using (TransactionScope _ts = new TransactionScope())
            {
                List<object> _lstEnvelope = (List<object>)envelope.GetDetail();
                List<object> _detaillst = new List<object>();
                IEnvelope _envelope = new Envelope();
                if (_lstEnvelope != null && _lstEnvelope.Count > 0)
                {
                    foreach (object obj in _lstEnvelope)
                    {
                        if (obj is sh.EmployeeSchema)
                        {
                            _envelope.SetMaster((sh.EmployeeSchema)obj);
                        }
                        else if (obj is CandidateSchema)
                        {
                            CandidateSchema _candidateSchema = (CandidateSchema)obj;
                        }
                        else
                        {
                            _detaillst.Add(obj);
                        }
                    }
                }
                if (_detaillst.Count > 0)
                {
                    _envelope.SetDetail(_detaillst);
                }

                sh.IBLEmployee _iblO = SetupBLFactory.GetEmployee();
                if (_iblO.Edit(_envelope) > 0)
                {
                    sh.EmployeeSchema _empSchema = (sh.EmployeeSchema)_envelope.GetMaster();
                    ContractSchema _contractSchema = (ContractSchema)envelope.GetMaster();

                    if (!string.IsNullOrEmpty(_empSchema.ID))
                    {
                        _contractSchema.EmployeeID = _empSchema.ID;
                    }
                    
                    if (this.Edit(envelope) > 0)
                    {
                        _ts.Complete();
                        _ts.Dispose();
                        return 1;

                    }
                }
                _ts.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Removes the employee and the contract, then passes the candidate to AppointCandidate,
        /// all inside one transaction. Returns 1 only when all three calls succeed.
        /// </summary>
        public int RemoveGeneratedContract(IEnvelope envelope)
        {
            using (TransactionScope _ts = new TransactionScope())
            {
                List<object> _lstEnvelope = (List<object>)envelope.GetDetail();
                List<object> _detaillst = new List<object>();
                IEnvelope _envelope = new Envelope();
                CandidateSchema _candidateSchema = null;
                if (_lstEnvelope != null && _lstEnvelope.Count > 0)
                {
                    foreach (object obj in _lstEnvelope)
                    {
                        if (obj is sh.EmployeeSchema)
                        {
                            _envelope.SetMaster((sh.EmployeeSchema)obj);
                        }
                        else if (obj is CandidateSchema)
                        {
                            _candidateSchema = (CandidateSchema)obj;
                        }
                        else
                        {
                            _detaillst.Add(obj);
                        }
                    }
                }
                if (_detaillst.Count > 0)
                {
                    _envelope.SetDetail(_detaillst);
                }

                sh.IBLEmployee _iblO = SetupBLFactory.GetEmployee();
                if (_iblO.Remove(_envelope) > 0)
                {
                    sh.EmployeeSchema _empSchema = (sh.EmployeeSchema)_envelope.GetMaster();
                    ContractSchema _contractSchema = (ContractSchema)envelope.GetMaster();

                    // When the removed employee had an ID, EmployeeID is set to the four-letter
                    // text "NULL" rather than a null reference. Remove checks only ContractID, so
                    // this value does not block the delete.
                    if (!string.IsNullOrEmpty(_empSchema.ID))
                    {
                        _contractSchema.EmployeeID = "NULL";
                    }

                    if (this.Remove(envelope) > 0)
                    {
                        envelope = new Envelope();
                        
                        // The candidate's EmployeeId is not changed here, so AppointCandidate
                        // receives the CandidateSchema exactly as it came in the detail list, or
                        // null if none was there.
                        envelope.SetMaster(_candidateSchema);
                        TORSADEX.HR.HRIS.RECRUITMENT.CORE.IBLCandidate _iblO1 = RecruitmentBLFactory.GetCandidate();
                        if (_iblO1.AppointCandidate(envelope) > 0)
                        {
                            _ts.Complete();
                            _ts.Dispose();
                            return 1;
                        }
                    }
                }
                _ts.Dispose();
            }
            return 0;
        }
        /// <summary>
        /// Validates the ContractSchema master and creates the contract row. ContractID is assigned
        /// from GetNextContractNumber before the checks, so the schema is changed even when a check
        /// then throws. JobOfferID must be positive, and EmployeeID and JobDescriptionId must be
        /// non-empty; the first failing check throws. Returns the data layer's Create result.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            ICRUDOperations iCrudO = RecruitmentDataFactory.GetContract();

            ContractSchema _contractSchema = (ContractSchema)envelope.GetMaster();

            _contractSchema.ContractID = GetNextContractNumber();

            DateTime Date = _contractSchema.ContractDate;

            if (_contractSchema.JobOfferID <=0)
            {
                throw new Exception("Job Offer ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_contractSchema.EmployeeID))
            {
                throw new Exception("Employee ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_contractSchema.JobDescriptionId))
            {
                throw new Exception("Job Position cannot be empty");
            }            

            return iCrudO.Create(envelope);
        }


        /// <summary>
        /// Passes the envelope straight to the data layer with no validation, unlike
        /// InsertParkingCandidates.
        /// </summary>
        public int InsertPendingCandidates(IEnvelope _env)
        {
            // The contract data object from the factory must also implement IDBContract for this
            // cast to succeed; the same holds for every IDBContract cast below.
            IDBContract iDBContract = (IDBContract)RecruitmentDataFactory.GetContract();
            return iDBContract.InsertPendingCandidates(_env);
        }

        /// <summary>
        /// Requires a PendingCandidateSchema master; validateEmployee throws on the first missing
        /// or inconsistent field before anything is written.
        /// </summary>
        public int InsertParkingCandidates(IEnvelope _env)
        {

            PendingCandidateSchema _schema = (PendingCandidateSchema)_env.GetMaster();
            this.validateEmployee(_schema);

            IDBContract iDBContract = (IDBContract)RecruitmentDataFactory.GetContract();
            return iDBContract.InsertParkingCandidates(_env);
        }

        public int GetMaxEMPReqNOParking()
        {
            IDBContract iDBContract = (IDBContract)RecruitmentDataFactory.GetContract();
            return iDBContract.GetMaxEMPReqNOParking();
        }

        public IEnvelope GetPendingCandidates(string emp_id)
        {
            IDBContract iDBContract = (IDBContract)RecruitmentDataFactory.GetContract();
            return iDBContract.GetPendingCandidates(emp_id);
        }

        public int UpdateEmpPendingCandidates(IEnvelope envelope)
        {
            IDBContract iDBContract = (IDBContract)RecruitmentDataFactory.GetContract();
            return iDBContract.UpdateEmpPendingCandidates(envelope);
        }

        /// <summary>
        /// Updates an existing contract. ContractID must already be positive, and the same
        /// JobOfferID, EmployeeID and JobDescriptionId checks as Insert apply before Update is
        /// called.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            ICRUDOperations iCrudO = RecruitmentDataFactory.GetContract();

            ContractSchema _schema = (ContractSchema)envelope.GetMaster();

            if (_schema.ContractID <= 0)
            {
                throw new Exception("ID must be greater than zero");
            }
            DateTime Date = _schema.ContractDate;

            if (_schema.JobOfferID <= 0)
            {
                throw new Exception("Job Offer ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.EmployeeID))
            {
                throw new Exception("Employee ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_schema.JobDescriptionId))
            {
                throw new Exception("Job Position cannot be empty");
            }

            return iCrudO.Update(envelope);
        }

        /// <summary>
        /// Only ContractID is checked before Delete, so the other fields, including EmployeeID, may
        /// hold any value.
        /// </summary>
        public int Remove(IEnvelope envelope)
        {
            ICRUDOperations iCrudO = RecruitmentDataFactory.GetContract();
            ContractSchema _schema = (ContractSchema)envelope.GetMaster();
            if (_schema.ContractID <= 0)
            {
                throw new Exception("ID must be greater than zero");
            }
            return iCrudO.Delete(envelope);
        }

        public IEnvelope GetByID(IEnvelope envelope)
        {
            ICRUDOperations iCrudO = RecruitmentDataFactory.GetContract();
            return iCrudO.SelectByID(envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations iCrudO = RecruitmentDataFactory.GetContract();
            return iCrudO.SelectAll(RecordStatus.All);
        }
        /// <summary>
        /// Derives the next contract number as the stored maximum plus one; for example, a stored
        /// maximum of 41 gives 42.
        /// </summary>
        public int GetNextContractNumber()
        {
            IDBContract iDBContractno = (IDBContract)RecruitmentDataFactory.GetContract();
            return iDBContractno.SelectMaxContractNumber() + 1;
        }

       
        /// <summary>
        /// Creates the employee through the setup data layer directly, bypassing the IBLEmployee
        /// logic that the generate methods use.
        /// </summary>
        public int InsertEmployee(IEnvelope envelope)
        {
            ICRUDOperations iCrudO = SetupDataFactory.GetEmployee();
            return iCrudO.Create(envelope);
        }

        public IEnvelope GetAllDetails(IEnvelope envelope)
        {
            IDBContract iDBContract = (IDBContract)RecruitmentDataFactory.GetContract();
            return iDBContract.SelectAllDetails(envelope);
        }

        /// <summary>
        /// Checks contract fields in a fixed order and throws on the first gap, so the message
        /// names only the earliest missing field. A date counts as missing when it formats to the
        /// same text as default(DateTime), which is how an unset DateTime appears.
        /// </summary>
        private void ValidateContract(ContractSchema _schema)
        {
            if (_schema.ContractTypeID == null)
            {
                throw new Exception("Select Contract Type");
            }
            else if (_schema.AppointmentDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                throw new Exception("Enter Appointment Date");
            }
            else if (_schema.ProbationDays.ToString() == null)
            {
                throw new Exception("Enter Probation Days");
            }
            else if (_schema.ConfirmationDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                throw new Exception("Enter Confirmation Date");
            }
            else if (_schema.JobDescriptionId == null)
            {
                throw new Exception("Enter Job Description");
            }
        }

        /// <summary>
        /// Same as Insert except that JobOfferID is not required; ContractID is still assigned
        /// first from GetNextContractNumber.
        /// </summary>
        public int InsertContractForNewEmployee(IEnvelope envelope)
        {
            ICRUDOperations iCrudO = RecruitmentDataFactory.GetContract();

            ContractSchema _contractSchema = (ContractSchema)envelope.GetMaster();

            _contractSchema.ContractID = GetNextContractNumber();
            DateTime Date = _contractSchema.ContractDate;
            if (string.IsNullOrEmpty(_contractSchema.EmployeeID))
            {
                throw new Exception("Employee ID cannot be empty");
            }
            if (string.IsNullOrEmpty(_contractSchema.JobDescriptionId))
            {
                throw new Exception("Job Position cannot be empty");
            }

            return iCrudO.Create(envelope);
        }

        /// <summary>
        /// Stamps a ContractDetailSchema from the envelope's detail list with the given employee ID
        /// and the next serial number for that employee and period, then creates it. The loop
        /// returns as soon as the first ContractDetailSchema is created, so the result is that
        /// Create value. Items of other types are skipped, and with no matching item it returns 0.
        /// The detail list must be non-null.
        /// </summary>
        public int InsertContractDetailForNewEmployee(IEnvelope envelope, string _empID)
        {
            int _retVal = 0;
            IDBContractDetail iDBContractDetail = (IDBContractDetail)RecruitmentDataFactory.GetContractDetail();

            List<object> lstContractDetail = (List<object>)envelope.GetDetail();
            IEnvelope _envelope = null;
            foreach (object obj in lstContractDetail)
            {
                _envelope = new Envelope();
                if (obj is ContractDetailSchema)
                {
                    ((ContractDetailSchema)obj).EmployeeID = _empID;
                    ((ContractDetailSchema)obj).SerialNo = GetNextSerialNumber(_empID, ((ContractDetailSchema)obj).Period);
                    _envelope.SetMaster((ContractDetailSchema)obj);

                    return _retVal = iDBContractDetail.Create(_envelope);
                }
            }

            return _retVal;
        }

        /// <summary>
        /// Works like GenerateContract but without a candidate step. The employee is inserted, the
        /// contract is created through InsertContractForNewEmployee, and contract detail rows are
        /// added, all in one transaction.
        /// </summary>
        public int GenerateContractForNewEmployee(IEnvelope envelope)
        {
            using (TransactionScope _ts = new TransactionScope())
            {
                List<object> _lstEnvelope = (List<object>)envelope.GetDetail();
                List<object> _detaillst = new List<object>();
                IEnvelope _envelope = new Envelope();
                if (_lstEnvelope != null && _lstEnvelope.Count > 0)
                {
                    // CandidateSchema and ContractDetailSchema items are kept out of the
                    // employee's detail list. The contract details stay in the caller's envelope,
                    // where InsertContractDetailForNewEmployee reads them later.
                    foreach (object obj in _lstEnvelope)
                    {
                        if (obj is sh.EmployeeSchema)
                        {
                            _envelope.SetMaster((sh.EmployeeSchema)obj);
                        }
                        else if (obj is CandidateSchema)
                        {
                            CandidateSchema _candidateSchema = (CandidateSchema)obj;
                        }
                        else if (obj is ContractDetailSchema)
                        {
                            ContractDetailSchema _contractDetailSchema = (ContractDetailSchema)obj;
                        }
                        else
                        {
                            _detaillst.Add(obj);
                        }
                    }
                }
                if (_detaillst.Count > 0)
                {
                    _envelope.SetDetail(_detaillst);
                }

                sh.IBLEmployee _iblO = SetupBLFactory.GetEmployee();
                if (_iblO.Insert(_envelope) > 0)
                {
                    sh.EmployeeSchema _empSchema = (sh.EmployeeSchema)_envelope.GetMaster();
                    ContractSchema _contractSchema = (ContractSchema)envelope.GetMaster();                    

                    this.ValidateContract(_contractSchema);

                    if (!string.IsNullOrEmpty(_empSchema.ID))
                    {
                        _contractSchema.EmployeeID = _empSchema.ID;
                    }

                    if (this.InsertContractForNewEmployee(envelope) > 0)
                    {
                        // The detail insert's result is not checked; success depends on the
                        // employee and contract inserts, though an exception here still rolls
                        // everything back.
                        this.InsertContractDetailForNewEmployee(envelope, _contractSchema.EmployeeID);
                        _ts.Complete();
                        _ts.Dispose();
                        return 1;
                    }
                }
                _ts.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Serial numbers run per employee and period: with a stored maximum of 3 for one employee
        /// and period, the next is 4.
        /// </summary>
        public int GetNextSerialNumber(string _empid, int _period)
        {
            IDBContractDetail iDBContract = (IDBContractDetail)RecruitmentDataFactory.GetContractDetail();
            return iDBContract.SelectMaxSerialNumber(_empid, _period) + 1;
        }

        /// <summary>
        /// Checks a pending candidate in a fixed order and throws on the first failure. Some
        /// requirements depend on flags. ContractualTag 1 needs both contractual dates, with the
        /// start not after the end. OutSourceTag 0 needs father name, birth place, permanent
        /// address, present city and country, NIC and NIC expiry. EOBIMember 1 and SESSIMember 1
        /// each need their number and join date, and MultiBankTag 1 needs an account number and
        /// bank.
        /// </summary>
        private void validateEmployee(PendingCandidateSchema _schema)
        {
            if (_schema.JoiningDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                throw new System.Exception("Please Enter Joining Date");
            }
            if (_schema.ContractualTag == 1)
            {
                if (_schema.ContractualStartDate.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    throw new System.Exception("Please Enter Contractual Start Date");
                }
                if (_schema.ContractualEndDate.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    throw new System.Exception("Please Enter Contractual End Date");
                }
                // Equal start and end dates pass both this comparison and the next.
                if (_schema.ContractualStartDate > _schema.ContractualEndDate)
                {
                    throw new System.Exception("Contractual Start Date Should Be Less Than End Date");
                }
                if (_schema.ContractualEndDate < _schema.ContractualStartDate)
                {
                    throw new System.Exception("Contractual End Date Should Be Greater Than Start Date");
                }
            }
            if (_schema.FirstName == null)
            {
                throw new System.Exception("Please Enter Applicant First Name");
            }
            if (_schema.LastName == null)
            {
                throw new System.Exception("Please Enter Applicant Last Name");
            }
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.FatherName == null)
                {
                    throw new System.Exception("Please Enter Applicant Father Name");
                }
            }
            if (_schema.DateOfBirth.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                throw new System.Exception("Please Enter Applicant Date Of Birth");
            }
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.BirthPlace == null)
                {
                    throw new System.Exception("Please Enter Applicant Birth Place");
                }
            }
            if (_schema.GenderId == null)
            {
                throw new System.Exception("Please Select Applicant Gender");
            }
            if (_schema.MaritalStatusId == null)
            {
                throw new System.Exception("Please Select Applicant Marital Status");
            }
            if (_schema.ReligionId == null)
            {
                throw new System.Exception("Please Select Applicant Religion");
            }
            if (_schema.OutSourceTag == 0)
            {
                if ((_schema.PermanentAddress == null) || (_schema.PermanentAddress == ""))
                {
                    throw new System.Exception("Please Enter Applicant Permanent Address");
                }
                if (_schema.CityIdPresent == null)
                {
                    throw new System.Exception("Please Select Present City");
                }
                if (_schema.CountryIdPresent == null)
                {
                    throw new System.Exception("Please Select Present Country");
                }
            }
            // The blank check comes first, so the regular expression never receives null or
            // whitespace-only text.
            if (string.IsNullOrWhiteSpace(_schema.Email))
            {
                throw new System.Exception("Please Enter Email");
            }
            if (IsEmailValid(_schema.Email) == false)
            {
                throw new System.Exception("Please Enter Valid Email");
            }
            if (_schema.CellNumber == null)
            {
                throw new System.Exception("Please Enter Mobile Number");
            }
            if (_schema.OutSourceTag == 0)
            {
                if (_schema.NIC == null)
                {
                    throw new System.Exception("Please Enter NIC");
                }
                if (_schema.NICExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    throw new System.Exception("Please Enter NIC Expiry Date");
                }
            }
            if (_schema.EOBIMember == 1)
            {
                if ((_schema.EOBINumber == null) || (_schema.EOBINumber.ToString().Trim() == String.Empty))
                {
                    throw new System.Exception("Please Enter Applicant EOBINumber");
                }
                if (_schema.EOBIJoinDate.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    throw new System.Exception("Please Enter EOBI Date");
                }
            }
            if (_schema.SESSIMember == 1)
            {
                if ((_schema.SESSINumber == null) || (_schema.SESSINumber.ToString().Trim() == String.Empty))
                {
                    throw new System.Exception("Please Enter Applicant SSN");
                }
                if (_schema.SESSIJoinDate.ToString("MM/dd/yyyy") == "01/01/0001")
                {
                    throw new System.Exception("Please Enter SSN Date");
                }
            }
            if (_schema.LeaveGroupId == null)
            {
                throw new System.Exception("Please Select Leave Group");
            }
            if (_schema.AccessGroupId == null)
            {
                throw new System.Exception("Please Select Access Group");
            }
            // BankAccountNo also rejects whitespace-only text, while BankId is rejected only when
            // null or empty.
            if (_schema.MultiBankTag == 1)
            {
                if ((_schema.BankAccountNo == null) || (_schema.BankAccountNo.ToString().Trim() == String.Empty))
                {
                    throw new System.Exception("Please Enter Bank Account No");
                }
                if (string.IsNullOrEmpty(_schema.BankId))
                {
                    throw new System.Exception("Please Select Bank Branch");
                }
            }
        }

        /// <summary>
        /// Matches a local part of letters, digits, underscore, hyphen or dot, then '@', then
        /// either a bracketed dotted-number prefix or one or more dotted labels. The address must
        /// end in two to four letters or one to three digits, with an optional closing bracket. A
        /// domain whose last label has two letters matches, while one whose last label has five or
        /// more letters does not.
        /// </summary>
        private bool IsEmailValid(string Email)
        {
            string RegExpression = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(RegExpression);
            if (regex.IsMatch(Email))
                return true;
            else
                return false;
        }
    }
}
