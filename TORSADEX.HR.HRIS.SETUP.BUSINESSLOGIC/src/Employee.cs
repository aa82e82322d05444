/*
 * Business-level create and update operations for employee records, built on data-layer objects
 * from SetupDataFactory. Insert writes the master row under a fresh GUID, then passes the detail
 * list to addAgainContractEmp. That method dispatches each item by its runtime type to a per-kind
 * insert helper, after stamping the item with the employee ID and, for most kinds, a sequence
 * number. Edit walks the same kind of list inside a TransactionScope and chooses insert or edit
 * per item from its Period or SequenceNumber. Every operation returns an int where a value of 0 or
 * less means failure and stops further work. The remaining methods are thin pass-throughs or
 * single-record updates, some of them wrapped in their own TransactionScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.ESS.CORE;
using System.Transactions;
using System.Data;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    partial class Employee : IBLEmployee
    {
        #region IBLOperations Members

        /// <summary>
        /// Each call gives the master row a new GUID before validation and create, so any ID sent
        /// by the caller is overwritten. A detail list holds the records passed with it (placement,
        /// salary, contact person...), stored through addAgainContractEmp. Returns 3 when these
        /// report rows written, and 0 otherwise.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            string _sWhere;
            // The detail is turned into a string; a null detail gives an empty string.
            _sWhere = Convert.ToString(_envelope.GetDetail());

            int _nResult = 0;
            ICRUDOperations _iDA = SetupDataFactory.GetEmployee();
            EmployeeSchema _envMaster = (EmployeeSchema)_envelope.GetMaster();
            // Every detail item is later stamped with this value, so it has to be set before
            // Create and before the detail pass in addAgainContractEmp.
            _envMaster.ID = Guid.NewGuid().ToString();
            // Validation runs after the new ID is assigned, so it sees the master as it will be
            // written.
            validateEmployee(_envMaster);
            // The && short-circuits, so details are written only after the master Create reports a
            // row. A null detail, or one that is not a List<object>, skips the detail pass and
            // counts as success. Note that an empty list reaches addAgainContractEmp, which
            // returns 0 for it, so Insert then returns 0 even though the master row was created.
            if (_iDA.Create(_envelope) > 0 && (!(_envelope.GetDetail() is List<object>) || addAgainContractEmp(_envelope) > 0))
            {
                _nResult = 3;
            }
            return _nResult;
        }
        //For inserting Againcontract Employee
        public int addAgainContractEmp(IEnvelope _envelope)
        {
            string _sWhere;
            _sWhere = Convert.ToString(_envelope.GetDetail());

            int _nResult = 0;
            // Guards the sync-log step so that it runs at most once per call, even when the list
            // holds several HRMSSynlogSchema items.
            bool iflog = false;
            ICRUDOperations _iDA = SetupDataFactory.GetEmployee();
            EmployeeSchema _envMaster = (EmployeeSchema)_envelope.GetMaster();
            // A null detail casts to null and is handled at the else branch below. A non-null
            // detail that is not a List<object> throws InvalidCastException here.
            List<object> _envDetails = (List<object>)_envelope.GetDetail();            

            if (_envDetails != null)
            {
                // An empty list skips the loop and leaves _nResult at 0, so the method returns 0.
                // A null list, by contrast, returns 1.
                if (_envDetails.Count > 0)
                {
                    IEnvelope _envelopeChild = null;
                    foreach (object _detailItem in _envDetails)
                    {
                        // Each list item gets a new child envelope. The array branches reuse that
                        // one envelope for every element, replacing its master on each pass.
                        _envelopeChild = new Envelope();

                        // For placement rows, the ID field itself carries the employee's ID. No
                        // sequence number is assigned to this kind.
                        if (_detailItem is EmployeePlacementSchema)
                        {
                            ((EmployeePlacementSchema)_detailItem).ID = _envMaster.ID;
                            _envelopeChild.SetMaster((EmployeePlacementSchema)_detailItem);
                            _nResult = InsertPlacement(_envelopeChild);
                        }

                        // Besides the ID, the salary master row also takes the employee Code from
                        // the master. Like placement, it gets no sequence number.
                        if (_detailItem is PayRollSalMasterSchema)
                        {
                            ((PayRollSalMasterSchema)_detailItem).ID = _envMaster.ID;
                            ((PayRollSalMasterSchema)_detailItem).Code = _envMaster.Code;
                            _envelopeChild.SetMaster((PayRollSalMasterSchema)_detailItem);
                            _nResult = InsertPayRollSalMaster(_envelopeChild);
                        }

                        if (_detailItem is EmployeeContactPersonSchema)
                        {
                            ((EmployeeContactPersonSchema)_detailItem).EmployeeID = _envMaster.ID;
                            ((EmployeeContactPersonSchema)_detailItem).SequenceNumber = GetNextEmployeeContactPersonId(_envMaster.ID);
                            _envelopeChild.SetMaster((EmployeeContactPersonSchema)_detailItem);
                            _nResult = InsertContactPerson(_envelopeChild);
                        }

                        else if (_detailItem is EmployeePassportSchema)
                        {
                            ((EmployeePassportSchema)_detailItem).EmployeeID = _envMaster.ID;
                            ((EmployeePassportSchema)_detailItem).SequenceNumber = GetNextEmployeePassportId(_envMaster.ID);
                            _envelopeChild.SetMaster((EmployeePassportSchema)_detailItem);
                            _nResult = InsertPassport(_envelopeChild);
                        }

                        else if (_detailItem is EmployeeDrivingLicenseSchema)
                        {
                            ((EmployeeDrivingLicenseSchema)_detailItem).EmployeeID = _envMaster.ID;
                            ((EmployeeDrivingLicenseSchema)_detailItem).SequenceNumber = GetNextEmployeeDrivingLicenseId(_envMaster.ID);
                            _envelopeChild.SetMaster((EmployeeDrivingLicenseSchema)_detailItem);
                            _nResult = InsertDrivingLicense(_envelopeChild);
                        }

                        else if (_detailItem is EmployeeHealthHistorySchema)
                        {
                            ((EmployeeHealthHistorySchema)_detailItem).EmployeeID = _envMaster.ID;
                            ((EmployeeHealthHistorySchema)_detailItem).SequenceNumber = GetNextEmployeeHealthHistoryId(_envMaster.ID);
                            _envelopeChild.SetMaster((EmployeeHealthHistorySchema)_detailItem);
                            _nResult = InsertHealthHistory(_envelopeChild);
                        }
                        else if (_detailItem is EmployeeQualificationSchema[])
                        {
                            if ((EmployeeQualificationSchema[])_detailItem != null)
                            {
                                if (((EmployeeQualificationSchema[])_detailItem).Length > 0)
                                {
                                    // The next sequence is read once per array and then
                                    // incremented locally. For example, if the lookup returns 4,
                                    // three qualifications are inserted as 4, 5 and 6.
                                    int _nNextSequence = GetNextEmployeeQualificationId(_envMaster.ID);
                                    foreach (EmployeeQualificationSchema _detailItemQ in (EmployeeQualificationSchema[])_detailItem)
                                    {
                                        _detailItemQ.EmployeeID = _envMaster.ID;
                                        _detailItemQ.SequenceNumber = _nNextSequence;
                                        _envelopeChild.SetMaster(_detailItemQ);
                                        // Inside an array only the last element's result survives
                                        // to the failure check at the bottom of the loop, because
                                        // each insert overwrites _nResult.
                                        _nResult = InsertQualification(_envelopeChild);
                                        _nNextSequence += 1;
                                    }
                                }
                            }
                        }

                        else if (_detailItem is AssignJdSchema[])
                        {
                            if ((AssignJdSchema[])_detailItem != null)
                            {
                                if (((AssignJdSchema[])_detailItem).Length > 0)
                                {
                                    foreach (AssignJdSchema _detailItemJD in (AssignJdSchema[])_detailItem)
                                    {
                                        // Job-description rows get only the employee ID, with no
                                        // sequence number, and are written through
                                        // CreateAssignJdU.
                                        _detailItemJD.EmployeeId = _envMaster.ID;
                                        _envelopeChild.SetMaster(_detailItemJD);
                                        _nResult = CreateAssignJdU(_envelopeChild);
                                    }
                                }
                            }
                        }

                        else if (_detailItem is EmployeeExperienceSchema[])
                        {
                            if ((EmployeeExperienceSchema[])_detailItem != null)
                            {
                                if (((EmployeeExperienceSchema[])_detailItem).Length > 0)
                                {
                                    // Uses the same read-once, increment-locally sequencing as the
                                    // qualification branch.
                                    int _nNextSequence = GetNextEmployeeExperienceId(_envMaster.ID);
                                    foreach (EmployeeExperienceSchema _detailItemE in (EmployeeExperienceSchema[])_detailItem)
                                    {
                                        _detailItemE.EmployeeID = _envMaster.ID;
                                        _detailItemE.SequenceNumber = _nNextSequence;
                                        _envelopeChild.SetMaster(_detailItemE);
                                        _nResult = InsertExperience(_envelopeChild);
                                        _nNextSequence += 1;
                                    }
                                }
                            }
                        }
                        else if (_detailItem is EmployeeSkillsSchema[])
                        {
                            if ((EmployeeSkillsSchema[])_detailItem != null)
                            {
                                if (((EmployeeSkillsSchema[])_detailItem).Length > 0)
                                {
                                    // Uses the same read-once, increment-locally sequencing as the
                                    // qualification branch.
                                    int _nNextSequence = GetNextEmployeeSkillId(_envMaster.ID);
                                    foreach (EmployeeSkillsSchema _detailItemS in (EmployeeSkillsSchema[])_detailItem)
                                    {
                                        _detailItemS.EmployeeID = _envMaster.ID;
                                        _detailItemS.SequenceNumber = _nNextSequence;
                                        _envelopeChild.SetMaster(_detailItemS);
                                        _nResult = InsertSkill(_envelopeChild);
                                        _nNextSequence += 1;
                                    }
                                }
                            }
                        }
                        else if (_detailItem is HRMSSynlogSchema)
                        {
                            if (iflog == false)
                            {
                                // The whole parent envelope is passed here, not the
                                // HRMSSynlogSchema item, so the log works from the employee master
                                // rather than from the item's own fields.
                                _nResult = InsertSyncLogEmployee(_envelope);
                                if (_nResult >0)
                                {
                                    // The hospital step runs only after the sync log reports
                                    // success. Its result then replaces _nResult and so decides
                                    // whether the loop continues.
                                    if (CheckIfHospitalIntregrate())
                                    {
                                        TORSADEX.HR.HRIS.SETUP.DATA.Employee _functEmpl;
                                        // A data-layer Employee is created directly for this call
                                        // instead of being obtained from SetupDataFactory.
                                        _functEmpl = new TORSADEX.HR.HRIS.SETUP.DATA.Employee(); 
                                        _nResult= _functEmpl.CreateHospitalEmployee(_envelope);
                                    }

                                }
                                // The flag is set after the first attempt whatever its outcome. A
                                // failed attempt still stops the loop at the check below.
                                iflog = true;
                            }
                        }

                        // Any result of 0 or less stops the remaining items. This method opens no
                        // transaction of its own, so rows already written stay as they are. An
                        // item of an unmatched type leaves _nResult unchanged: as the first item
                        // it yields 0 and stops the loop, and later it carries the previous result
                        // forward.
                        if (_nResult <= 0)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Reached only when the detail is null, which counts as success with nothing to
                // write.
                _nResult = 1;
            }

            return _nResult;
        }

        public int UpdatePendingEmployeeStatus(string _code)
        {

            // Pass-through to the data layer. The cast throws if the factory's object does not
            // implement IDBEmployee, and the same holds for the next three methods.
            IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _dEmp.UpdatePendingEmployeeStatus(_code);
        }

        public int UpdateEmployeeCode(string _code)
        {
            IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _dEmp.UpdateEmployeeCode(_code);
        }

        public int RejectPendingEmployees(string _code)
        {
            IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();

            return _dEmp.RejectPendingEmployees(_code);
        }

        public int UpdateEmployeeUserID(IEnvelope _envelope)
        {
            IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();
            return _dEmp.UpdateEmployeeUserID(_envelope);
        }

        public IEnvelope SelectAllByPeriodAndID(IEnvelope _env)
        {
            // Served by the placement data object rather than the employee one.
            IDBEmployeePlacement _dEmp = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            return _dEmp.SelectAllByPeriodAndID(_env);
        }

        public int UpdateEmployeePlacement(IEnvelope _envelope)
        {
            int _nResult = 0;
            // Groups all placement updates into one transaction, so a failure rolls back the
            // updates made before it.
            using (TransactionScope _oScope = new TransactionScope())
            {
                IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();
                // The master here is an array of placements, not a single schema. One child
                // envelope is reused for each of them.
                EmployeePlacementSchema[] _sEmp = (EmployeePlacementSchema[])_envelope.GetMaster();

                IEnvelope _envelopeChild = new Envelope();
                foreach (EmployeePlacementSchema _detailItem in _sEmp)
                {
                    // Rows without an ID are skipped and leave the running result untouched.
                    if (string.IsNullOrEmpty(_detailItem.ID))
                    {
                        continue;
                    }
                    _envelopeChild.SetMaster(_detailItem);
                    _nResult = _dEmp.UpdateEmployeePlacement(_envelopeChild);

                    // The first failing update stops the loop, so later rows are never attempted.
                    if (_nResult <= 0)
                    {
                        break;
                    }
                }
                // Disposing without Complete rolls the transaction back. If the array is empty, or
                // every row lacks an ID, _nResult stays 0 and nothing is committed. For example,
                // with rows [ID "", ID "E1"] where the update of E1 returns 1, the first row is
                // skipped and the scope commits with result 1.
                if (_nResult <= 0)
                {
                    _oScope.Dispose();
                }
                else
                {
                    _oScope.Complete();
                }
            }
            return _nResult;
        }

        public int UpdateAssignJD(IEnvelope _envelope)
        {
            int _nResult = 0;
            using (TransactionScope _oScope = new TransactionScope())
            {
                IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();
                // Only the master is copied into a new envelope, so any detail on the incoming
                // envelope is not passed on.
                AssignJdSchema _sEmp = (AssignJdSchema)_envelope.GetMaster();
                IEnvelope _envelopeChild = new Envelope();

                _envelopeChild.SetMaster(_sEmp);
                _nResult = _dEmp.UpdateAssignJD(_envelopeChild);

                // Commits only when the update reports rows. Otherwise the scope is disposed
                // uncommitted and rolls back.
                if (_nResult <= 0)
                {
                    _oScope.Dispose();
                }
                else
                {
                    _oScope.Complete();
                }
            }
            return _nResult;
        }

        public int InsertAssignJD(IEnvelope _envelope)
        {
            int _nResult = 0;
            using (TransactionScope _oScope = new TransactionScope())
            {
                IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();
                // Same single-record pattern as UpdateAssignJD, but the data layer inserts instead
                // of updating.
                AssignJdSchema _sEmp = (AssignJdSchema)_envelope.GetMaster();
                IEnvelope _envelopeChild = new Envelope();

                _envelopeChild.SetMaster(_sEmp);
                _nResult = _dEmp.InsertAssignJD(_envelopeChild);

                if (_nResult <= 0)
                {
                    _oScope.Dispose();
                }
                else
                {
                    _oScope.Complete();
                }
            }
            return _nResult;
        }
        public int Is_UserID_Exist(IEnvelope _envelope)
        {
            EmployeeSchema _oSchema = (EmployeeSchema)_envelope.GetMaster();
            IDBEmployee _dEmp = (IDBEmployee)SetupDataFactory.GetEmployee();
            // Assumes the returned DataSet has at least one table; only the first table and its
            // first row are examined.
            DataSet _ds = (DataSet)_dEmp.Is_UserID_Exist(_envelope).GetMaster();

            // Returns 1 when the user ID is free, or when it already belongs to this same
            // employee. For example, if the first row holds Emp_ID "A" and the schema's ID is "A",
            // the result is 1; if the row holds "B", the result is 0.
            if (_ds.Tables[0].Rows.Count <= 0 || _ds.Tables[0].Rows[0]["Emp_ID"].ToString() == _oSchema.ID)
                return 1;
            else
                return 0;

        }

        public int Edit(IEnvelope _envelope)
        {
            int _nResult = 0;
            bool iflog = false;
            // The master update and all detail writes share this scope and commit together or not
            // at all.
            using (TransactionScope _oScope = new TransactionScope())
            {
                ICRUDOperations _iDA = SetupDataFactory.GetEmployee();
                EmployeeSchema _envMaster = (EmployeeSchema)_envelope.GetMaster();
                // Validation happens before the update, inside the scope.
                validateEmployee(_envMaster);
                // If the master update reports no rows, the else branch disposes the scope
                // uncommitted and the method returns 0 without touching the details.
                if (_iDA.Update(_envelope) > 0)
                {
                    List<object> _envDetails = (List<object>)_envelope.GetDetail();
                    if (_envDetails != null)
                    {
                        if (_envDetails.Count > 0)
                        {
                            IEnvelope _envelopeChild = null;
                            foreach (object _detailItem in _envDetails)
                            {
                                _envelopeChild = new Envelope();

                                if (_detailItem is EmployeePlacementSchema)
                                {

                                    ((EmployeePlacementSchema)_detailItem).ID = _envMaster.ID;
                                    // A Period of 0 or less marks a new placement to insert. A
                                    // positive Period marks an existing one to edit. Salary master
                                    // rows below follow the same rule.
                                    if (((EmployeePlacementSchema)_detailItem).Period <= 0)
                                    {
                                        _envelopeChild.SetMaster((EmployeePlacementSchema)_detailItem);
                                        _nResult = InsertPlacement(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((EmployeePlacementSchema)_detailItem);
                                        _nResult = EditPlacement(_envelopeChild);
                                    }
                                }
                                if (_detailItem is PayRollSalMasterSchema)
                                {

                                    ((PayRollSalMasterSchema)_detailItem).ID = _envMaster.ID;
                                    ((PayRollSalMasterSchema)_detailItem).Code = _envMaster.Code;
                                    if (((PayRollSalMasterSchema)_detailItem).Period <= 0)
                                    {
                                        _envelopeChild.SetMaster((PayRollSalMasterSchema)_detailItem);
                                        _nResult = InsertPayRollSalMaster(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((PayRollSalMasterSchema)_detailItem);
                                        _nResult = EditPayRollSalMaster(_envelopeChild);
                                    }

                                }
                                else if (_detailItem is EmployeeContactPersonSchema)
                                {
                                    ((EmployeeContactPersonSchema)_detailItem).EmployeeID = _envMaster.ID;
                                    // A SequenceNumber of 0 or less marks a new record, which gets
                                    // the next sequence and is inserted. A positive SequenceNumber
                                    // is edited in place. Passport, driving licence, health
                                    // history, experience and skill items use the same test.
                                    if (((EmployeeContactPersonSchema)_detailItem).SequenceNumber <= 0)
                                    {
                                        ((EmployeeContactPersonSchema)_detailItem).SequenceNumber = GetNextEmployeeContactPersonId(_envMaster.ID);
                                        _envelopeChild.SetMaster((EmployeeContactPersonSchema)_detailItem);
                                        _nResult = InsertContactPerson(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((EmployeeContactPersonSchema)_detailItem);
                                        _nResult = EditContactPerson(_envelopeChild);
                                    }
                                }
                                else if (_detailItem is EmployeePassportSchema)
                                {
                                    ((EmployeePassportSchema)_detailItem).EmployeeID = _envMaster.ID;
                                    if (((EmployeePassportSchema)_detailItem).SequenceNumber <= 0)
                                    {
                                        ((EmployeePassportSchema)_detailItem).SequenceNumber = GetNextEmployeePassportId(_envMaster.ID);
                                        _envelopeChild.SetMaster((EmployeePassportSchema)_detailItem);
                                        _nResult = InsertPassport(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((EmployeePassportSchema)_detailItem);
                                        _nResult = EditPassport(_envelopeChild);
                                    }
                                }
                                else if (_detailItem is EmployeeDrivingLicenseSchema)
                                {
                                    ((EmployeeDrivingLicenseSchema)_detailItem).EmployeeID = _envMaster.ID;
                                    if (((EmployeeDrivingLicenseSchema)_detailItem).SequenceNumber <= 0)
                                    {
                                        ((EmployeeDrivingLicenseSchema)_detailItem).SequenceNumber = GetNextEmployeeDrivingLicenseId(_envMaster.ID);
                                        _envelopeChild.SetMaster((EmployeeDrivingLicenseSchema)_detailItem);
                                        _nResult = InsertDrivingLicense(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((EmployeeDrivingLicenseSchema)_detailItem);
                                        _nResult = EditDrivingLicense(_envelopeChild);
                                    }
                                }
                                else if (_detailItem is EmployeeHealthHistorySchema)
                                {
                                    ((EmployeeHealthHistorySchema)_detailItem).EmployeeID = _envMaster.ID;
                                    if (((EmployeeHealthHistorySchema)_detailItem).SequenceNumber <= 0)
                                    {
                                        ((EmployeeHealthHistorySchema)_detailItem).SequenceNumber = GetNextEmployeeHealthHistoryId(_envMaster.ID);
                                        _envelopeChild.SetMaster((EmployeeHealthHistorySchema)_detailItem);
                                        _nResult = InsertHealthHistory(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((EmployeeHealthHistorySchema)_detailItem);
                                        _nResult = EditHealthHistory(_envelopeChild);
                                    }
                                }
                                else if (_detailItem is EmployeeQualificationSchema[])
                                {
                                    // Unlike addAgainContractEmp, a new qualification calls
                                    // GetNextEmployeeQualificationId once per item rather than
                                    // incrementing a local counter. Each element's result
                                    // overwrites the previous one, and an empty array leaves
                                    // _nResult unchanged.
                                    foreach (EmployeeQualificationSchema _detailItemQ in (EmployeeQualificationSchema[])_detailItem)
                                    {
                                        _detailItemQ.EmployeeID = _envMaster.ID;
                                        if (_detailItemQ.SequenceNumber <= 0)
                                        {
                                            _detailItemQ.SequenceNumber = GetNextEmployeeQualificationId(_envMaster.ID);
                                            _envelopeChild.SetMaster(_detailItemQ);
                                            _nResult = InsertQualification(_envelopeChild);
                                        }
                                        else
                                        {
                                            _envelopeChild.SetMaster(_detailItemQ);
                                            _nResult = EditQualification(_envelopeChild);
                                        }
                                    }
                                }
                                else if (_detailItem is EmployeeExperienceSchema)
                                {
                                    ((EmployeeExperienceSchema)_detailItem).EmployeeID = _envMaster.ID;
                                    // Edit matches a single experience record here, while
                                    // addAgainContractEmp expects an array of them. Skills are
                                    // handled the same way. Arrays of these kinds, and
                                    // AssignJdSchema arrays, match no branch in this method.
                                    if (((EmployeeExperienceSchema)_detailItem).SequenceNumber <= 0)
                                    {
                                        ((EmployeeExperienceSchema)_detailItem).SequenceNumber = GetNextEmployeeExperienceId(_envMaster.ID);
                                        _envelopeChild.SetMaster((EmployeeExperienceSchema)_detailItem);
                                        _nResult = InsertExperience(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((EmployeeExperienceSchema)_detailItem);
                                        _nResult = EditExperience(_envelopeChild);
                                    }
                                }
                                else if (_detailItem is EmployeeSkillsSchema)
                                {
                                    ((EmployeeSkillsSchema)_detailItem).EmployeeID = _envMaster.ID;
                                    if (((EmployeeSkillsSchema)_detailItem).SequenceNumber <= 0)
                                    {
                                        ((EmployeeSkillsSchema)_detailItem).SequenceNumber = GetNextEmployeeSkillId(_envMaster.ID);
                                        _envelopeChild.SetMaster((EmployeeSkillsSchema)_detailItem);
                                        _nResult = InsertSkill(_envelopeChild);
                                    }
                                    else
                                    {
                                        _envelopeChild.SetMaster((EmployeeSkillsSchema)_detailItem);
                                        _nResult = EditSkill(_envelopeChild);
                                    }
                                }

                                else if (_detailItem is HRMSSynlogSchema)
                                {
                                    // The sync log is updated at most once per call, again from
                                    // the whole parent envelope. No hospital step follows it here.
                                    if (iflog == false)
                                    {
                                        _nResult = EditSyncLogEmployee(_envelope);
                                        iflog = true;
                                    }
                                }
                                // A failing item stops the loop. An item of an unmatched type in
                                // first place also leaves 0 and stops it, which then rolls back
                                // even the master update.
                                if (_nResult <= 0)
                                {
                                    break;
                                }
                            }
                            // Rolls back the master and every detail written so far. Otherwise the
                            // scope is completed, and the Dispose that follows commits it.
                            if (_nResult <= 0)
                            {
                                _oScope.Dispose();
                            }
                            else
                            {
                                _oScope.Complete();
                                _oScope.Dispose();
                            }
                        }
                        else
                        {
                            // An empty detail list commits the master update and returns 1. By
                            // contrast, addAgainContractEmp returns 0 for an empty list.
                            _oScope.Complete();
                            _oScope.Dispose();
                            _nResult = 1;
                        }
                    }
                    else
                    {
                        // A null detail also commits the master-only update, with result 1.
                        _oScope.Complete();
                        _oScope.Dispose();
                        _nResult = 1;
                    }
                }
                else
                {
                    _oScope.Dispose();
                }
            }
            return _nResult;
        }

       //For update Employee Placement
        public int EditEmpPlacement(IEnvelope _envelope)
        {
            // Single placement update straight to the data layer, with no validation and no
            // transaction. The cast to EmployeePlacementSchema throws if the master is of another
            // type.
            IDBEmployeePlacement dbEmpPlacement = (IDBEmployeePlacement)SetupDataFactory.GetEmployeePlacement();
            EmployeePlacementSchema _oSchema = (EmployeePlacementSchema)_envelope.GetMaster();
            return dbEmpPlacement.UpdateEmpPlacement(_envelope);

        }

       //For update Employee Basic Info
        public int EditEmployeeBasicInfo(IEnvelope _envelope)
        {
            IDBEmployee dbemp = (IDBEmployee)SetupDataFactory.GetEmployee();
            EmployeeSchema _oSchema = (EmployeeSchema)_envelope.GetMaster();
            // Uses the basic-info validation and the data layer's UpdateEmployee rather than the
            // full Update used by Edit. No details are processed and no transaction is opened.
            validateEmployeeBasicInfo(_oSchema);
            return dbemp.UpdateEmployee(_envelope);

        }

        #endregion
    }
}
