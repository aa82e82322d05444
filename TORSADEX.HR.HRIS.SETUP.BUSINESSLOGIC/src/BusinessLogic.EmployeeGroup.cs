/*
 * Business rules for employee groups and the employees listed in them. Group rows go through the
 * data object from SetupDataFactory.GetEmployeeGroup, and member rows go through the
 * IDBEmployeeGroupDetail object from GetEmployeeGroupDetail. Insert and Edit keep both tables in
 * step inside one TransactionScope. They write the group row, then hand the envelope's detail list
 * to InsertEmployeeInGroup, which stamps each member row with the group ID and the next sequence
 * number. RemoveEmpGroupAndDetail deletes in the other order, members first and then the group.
 * Read methods pass the envelope or ID straight to the data objects without checks.
 */
namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Transactions;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.DATA;

    /// <summary>
    /// Holds no state: every method asks SetupDataFactory for a fresh data object on each call, so
    /// calls can be made in any order on one instance.
    /// </summary>
    internal class EmployeeGroup : IBLEmployeeGroup
    {
        #region IBLEmployeeGroup Members

        /// <summary>
        /// InsertMaster
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int InsertMaster(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroup();
            EmployeeGroupSchema objSchema = (EmployeeGroupSchema)_envelope.GetMaster();
            // A new GUID string replaces any EmpGroupID the caller set, so the key never comes
            // from input. Only the group row is written here, with no member rows and no
            // transaction.
            objSchema.EmpGroupID = Guid.NewGuid().ToString();
            validate(objSchema);
            return cruOper.Create(_envelope);
        }

        /// <summary>
        /// Returns 1 when the group row is created and 0 when Create reports no rows. The result of
        /// InsertEmployeeInGroup is not checked, so a null detail list still returns 1 and leaves
        /// the group with no members.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroup();
            EmployeeGroupSchema objSchema = (EmployeeGroupSchema)_envelope.GetMaster();
            // Leaving the scope without Complete rolls back, so a validation exception or a
            // throwing member Create also undoes the group row.
            using (TransactionScope scope = new TransactionScope())
            {
                // The ID is set before any member rows are written because InsertEmployeeInGroup
                // copies it into every one of them.
                objSchema.EmpGroupID = Guid.NewGuid().ToString();
                validate(objSchema);
                if (cruOper.Create(_envelope) > 0)
                {
                    InsertEmployeeInGroup(_envelope, objSchema.EmpGroupID);
                    scope.Complete();
                    scope.Dispose();
                    return 1;
                }

                scope.Dispose();
                return 0;
            }
        }
 
        /// <summary>
        /// InsertEmployeeInGroup
        /// </summary>
        /// <param name="_envelope"></param>
        /// <param name="_id"></param>
        /// <returns></returns>
        public int InsertEmployeeInGroup(IEnvelope _envelope, string _id)
        {
            // The detail slot must hold a List<object> or null, or this cast throws. Items that
            // are not EmployeeGroupDetailSchema are skipped.
            List<object> _lstInst = (List<object>)_envelope.GetDetail();
            // One envelope is reused for every member row, and SetMaster replaces its master
            // before each Create.
            IEnvelope objEnvelope = new Envelope();
            IDBEmployeeGroupDetail objIDBEmployeeGroupDetail = (IDBEmployeeGroupDetail)SetupDataFactory.GetEmployeeGroupDetail();
            if (_lstInst != null)
            {
                foreach (object obj in _lstInst)
                {
                    // The group ID is set before the sequence lookup, because that lookup is keyed
                    // by it. The lookup runs again after each Create, so with a stored maximum of
                    // 3 the rows get 4 and then 5, provided the next query counts the row just
                    // created.
                    if (obj is EmployeeGroupDetailSchema)
                    {
                        ((EmployeeGroupDetailSchema)obj).EmpGroupID = _id;
                        ((EmployeeGroupDetailSchema)obj).EmpGroupSeqNo = GetNextEmployeeGroupSeqId(_id);
                        objEnvelope.SetMaster(obj);
                        objIDBEmployeeGroupDetail.Create(objEnvelope);
                    }
                }

                // Returns 1 for any non-null list, even an empty one, and 0 only when the detail
                // slot is null.
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// EditMaster
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int EditMaster(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroup();
            EmployeeGroupSchema objSchema = (EmployeeGroupSchema)_envelope.GetMaster();
            // Validates and updates only the group row; member rows are left as they are.
            validate(objSchema);
            return cruOper.Update(_envelope);
        }

        /// <summary>
        /// Edit
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroup();
            EmployeeGroupSchema objSchema = (EmployeeGroupSchema)_envelope.GetMaster();
            // Deleting the listed members, updating the group and re-creating the members all
            // share this scope. If any step returns 0 or throws, Complete is skipped and the
            // earlier deletes roll back.
            using (TransactionScope scope = new TransactionScope())
            {
                validate(objSchema);
                // RemoveEmpDetail returns 0 only for a null detail slot, so an Edit without a
                // detail list changes nothing and returns 0.
                if (RemoveEmpDetail(_envelope, objSchema.EmpGroupID) > 0)
                {
                    if (cruOper.Update(_envelope) > 0)
                    {
                        // The same schema objects deleted above are created again, each with a new
                        // sequence number from GetNextEmployeeGroupSeqId.
                        InsertEmployeeInGroup(_envelope, objSchema.EmpGroupID);
                        scope.Complete();
                        scope.Dispose();
                        return 1;
                    }
                }

                scope.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Remove(IEnvelope _envelope)
        {
            // Uses the generic Delete only, so member rows are not touched here, unlike in
            // RemoveEmpGroupAndDetail.
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroup();
            return cruOper.Delete(_envelope);
        }

        /// <summary>
        /// Deletes member rows before the group row inside one scope. If RemoveDetail returns 0,
        /// the group delete is never tried and 0 is returned. If the group delete returns 0, the
        /// member deletes roll back.
        /// </summary>
        public int RemoveEmpGroupAndDetail(IEnvelope _envelope)
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            EmployeeGroupSchema objSchema = (EmployeeGroupSchema)_envelope.GetMaster();
            using (TransactionScope scope = new TransactionScope())
            {
                if (RemoveDetail(_envelope) > 0)
                {
                    if (cruOper.DeleteEmpGPByID(_envelope) > 0)
                    {
                        scope.Complete();
                        scope.Dispose();
                        return 1;
                    }
                }

                scope.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// GetByID
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroup();
            return cruOper.SelectByID(_envelope);
        }

        /// <summary>
        /// GetAll
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroup();
            return cruOper.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        ///     Validates the schema.
        /// </summary>
        /// <param name="_schema">The _schema.</param>
        private void validate(EmployeeGroupSchema _schema)
        {
            // Checks run in order and the first failure throws with its message. Trimming makes
            // blank or whitespace-only code and title fail, while a null code or title throws
            // NullReferenceException from Trim instead.
            if (_schema.EmpGroupCode.Trim() == string.Empty)
            {
                throw new Exception("Code cannot be empty");
            }
        
            if (_schema.EmpGroupTitle.Trim() == string.Empty)
            {
                throw new Exception("Title cannot be empty");
            }

            // IsNullOrEmpty rejects null or empty group types, but a whitespace-only type passes.
            if (string.IsNullOrEmpty(_schema.GroupType))
            {
                throw new Exception("Group Type cannot be empty");
            }
        }

        /// <summary>
        /// Returns the Records against the given criteria
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope GetByCriteria(IEnvelope _envelope)
        {
            // No checks are made here; the envelope goes to the data object as given.
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.SelectByCriteria(_envelope);
        }

        public IEnvelope GetEmpGroupByID(IEnvelope _envelope)
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.SelectEmpGroupByID(_envelope);
        }

        /// <summary>
        /// FilterEmployee
        /// </summary>
        /// <returns></returns>
        public IEnvelope FilterEmployee()
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.FilterEmployee();
        }

        public IEnvelope FilterEmployeeById(string _id)
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.FilterEmployeeById(_id);
        }

        public IEnvelope CheckAdminGroup(string _type)
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.CheckAdminGroup(_type);
        }

        public IEnvelope PerformanceAdminGroup()
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.PerformanceAdminGroup();
        }

        public IEnvelope GetAdminGroupEmployeeByID(IEnvelope _envelope)
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.SelectAdminGroupEmployeeByID(_envelope);
        }

        public IEnvelope CheckEmpIsGeneralAdminGroup(IEnvelope _envelope)
        {
            IDBEmployeeGroup cruOper = (IDBEmployeeGroup)SetupDataFactory.GetEmployeeGroup();
            return cruOper.CheckEmpIsGeneralAdminGroup(_envelope);
        }

        #endregion

        #region "Implemented Methods Group Detail"

        /// <summary>
        /// InsertDetail
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int InsertDetail(IEnvelope _envelope)
        {
            // Writes the member row in the master slot as it stands. Unlike InsertEmployeeInGroup,
            // it sets neither the group ID nor the sequence number, so the values already on the
            // schema are used.
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroupDetail();
            EmployeeGroupDetailSchema objSchema = (EmployeeGroupDetailSchema)_envelope.GetMaster();
            return cruOper.Create(_envelope);
        }

        /// <summary>
        /// EditDetail
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int EditDetail(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroupDetail();
            EmployeeGroupDetailSchema objSchema = (EmployeeGroupDetailSchema)_envelope.GetMaster();
            return cruOper.Update(_envelope);
        }

        /// <summary>
        /// RemoveDetail
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int RemoveDetail(IEnvelope _envelope)
        {
            IDBEmployeeGroupDetail cruOper = (IDBEmployeeGroupDetail)SetupDataFactory.GetEmployeeGroupDetail();
            // Here the detail slot must be null or a single EmployeeGroupDetailSchema, or this
            // cast throws. DeleteById then receives the whole envelope.
            EmployeeGroupDetailSchema objSchema = (EmployeeGroupDetailSchema)_envelope.GetDetail();
            return cruOper.DeleteById(_envelope);
        }
        /// <summary>
        /// RemoveEmpDetail
        /// </summary>
        /// <param name="_envelope"></param>
        /// <param name="_id"></param>
        /// <returns></returns>
        public int RemoveEmpDetail(IEnvelope _envelope, string _id)
        {
            // Mirrors InsertEmployeeInGroup: each schema item in the detail list gets the group ID
            // and is deleted through one reused envelope. It returns 1 for any non-null list,
            // however many rows Delete removed.
            List<object> _lstInst = (List<object>)_envelope.GetDetail();
            IEnvelope objEnvelope = new Envelope();
            IDBEmployeeGroupDetail objIDBEmployeeGroupDetail = (IDBEmployeeGroupDetail)SetupDataFactory.GetEmployeeGroupDetail();
            if (_lstInst != null)
            {
                foreach (object obj in _lstInst)
                {
                    if (obj is EmployeeGroupDetailSchema)
                    {
                        ((EmployeeGroupDetailSchema)obj).EmpGroupID = _id;
                        objEnvelope.SetMaster(obj);
                        objIDBEmployeeGroupDetail.Delete(objEnvelope);
                    }
                }

                return 1;
            }

            return 0;
        }

        /// <summary>
        /// GetByIDDetail
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope GetByIDDetail(IEnvelope _envelope)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroupDetail();
            return cruOper.SelectByID(_envelope);
        }

        /// <summary>
        /// GetEmpByIDDetail
        /// </summary>
        /// <param name="_empGroupId"></param>
        /// <returns></returns>
        public IEnvelope GetEmpByIDDetail(string _empGroupId)
        {
            IDBEmployeeGroupDetail cruOper = (IDBEmployeeGroupDetail)SetupDataFactory.GetEmployeeGroupDetail();
            return cruOper.SelectEmpByID(_empGroupId); 
        }
        /// <summary>
        /// GetAllDetail
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope GetAllDetail(RecordStatus _status)
        {
            ICRUDOperations cruOper = SetupDataFactory.GetEmployeeGroupDetail();
            return cruOper.SelectAll(RecordStatus.Active);
        }

        #endregion

        /// <summary>
        /// Adds 1 to the highest sequence number the data object reports for the given ID, and
        /// InsertEmployeeInGroup passes a group ID. A stored maximum of 7 gives 8.
        /// </summary>
        public int GetNextEmployeeGroupSeqId(string employeeId)
        {
            IDBEmployeeGroupDetail cruOper = (IDBEmployeeGroupDetail)SetupDataFactory.GetEmployeeGroupDetail();
            return cruOper.SelectMaxSeqNo(employeeId) + 1;
        }

        /// <summary>
        /// To find what employee group is assigned to employee is performance admin or not
        /// </summary>
        /// <param name="EmployeeId"></param>
        /// <returns></returns>
        public bool IsPerformanceAdminGroup(string EmployeeId)
        {
            // The answer comes entirely from the data object; nothing is cached, so each call asks
            // it again.
            IDBEmployeeGroupDetail cruOper = (IDBEmployeeGroupDetail)SetupDataFactory.GetEmployeeGroupDetail();
            return cruOper.IsPerformanceAdminGroup(EmployeeId);
        }

        /// <summary>
        /// To find what employee group is assigned to employee is general admin or not
        /// </summary>
        /// <param name="EmployeeId"></param>
        /// <returns></returns>
        public bool IsGeneralAdminGroup(string EmployeeId)
        {
            IDBEmployeeGroupDetail cruOper = (IDBEmployeeGroupDetail)SetupDataFactory.GetEmployeeGroupDetail();
            return cruOper.IsGeneralAdminGroup(EmployeeId);
        }
    }
}
