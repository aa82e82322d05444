/*
 * Business rules for template employee groups and their member rows, passed between callers and
 * the data layer in IEnvelope objects that carry a master record and a detail list. The public
 * methods get a data object from WFDataFactory on every call and cast it to ICRUDOperations,
 * IDBTemplateGroupDetail or IDBTemplateGroup for the call they need, so the class holds no state
 * of its own. InsertMaster and EditMaster run validate before writing a group. Member writes stamp
 * each detail row with the group id and, on insert, a sequence number. Multi-step changes, such as
 * replacing members or deleting a group with its members, run inside a TransactionScope, and a
 * scope left without Complete rolls back the writes enlisted in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;

namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class TemplateGroupDetail : IBLTemplateGroupDetail, IBLOperations
    {
        #region Member Methods

        #region IBLOperations Members

        #region TemplateGroup

        /// <summary>
        /// Gives the group a new GUID string as EmpGroupID before validation, so the id is set on
        /// the master object even when validate throws; Create then receives the envelope holding
        /// that object.
        /// </summary>
        public int InsertMaster(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            TemplateGroupSchema tempGrpDetSchema = (TemplateGroupSchema)_envelope.GetMaster();
            tempGrpDetSchema.EmpGroupID = Guid.NewGuid().ToString();
            validate(tempGrpDetSchema);
            return oper.Create(_envelope);
        }

        /// <summary>
        /// Adds the envelope's detail rows to the group named by the master's EmpGroupID.
        /// InsertEmployeeInGroup returns 0 only for a null detail list, so the scope commits
        /// whenever a list is present, even an empty one. An exception from a row insert leaves the
        /// scope uncompleted, so the writes enlisted in it roll back.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            TemplateGroupSchema tempGrpSchema = (TemplateGroupSchema)_envelope.GetMaster();
            using (TransactionScope _ts = new TransactionScope())
            {
                int re = InsertEmployeeInGroup(_envelope, tempGrpSchema.EmpGroupID);
                if (re > 0)
                {
                    _ts.Complete();
                    _ts.Dispose();
                    return 1;
                }
                else
                {
                    _ts.Dispose();
                    return 0;
                }
            }

        }

        /// <summary>
        /// Returns 1 when the detail list is present, whatever its items, and 0 when it is null;
        /// items that are not TemplateGroupDetailSchema are skipped, and the counts returned by
        /// Create are not checked.
        /// </summary>
        public int InsertEmployeeInGroup(IEnvelope _envelope, string _id)
        {
            List<object> objList = (List<object>)_envelope.GetDetail();
            // One envelope is reused for every row, with its master replaced before each Create
            // call.
            IEnvelope _envMasterDtl = new Envelope();
            IDBTemplateGroupDetail dbTempGrpDtl = (IDBTemplateGroupDetail)WFDataFactory.GetTemplateGroupDetail();
            if (objList != null)
            {
                foreach (object obj in objList)
                {
                    // The sequence number is fetched for each row after the previous row's insert,
                    // so with a stored maximum of 3, two rows would get 4 and 5 if the query sees
                    // rows written earlier in the same scope.
                    if (obj is TemplateGroupDetailSchema)
                    {
                        ((TemplateGroupDetailSchema)obj).EmpGroupID = _id;
                        ((TemplateGroupDetailSchema)obj).EmpGroupSeqNo = GetNextEmployeeGroupSeqId(_id);
                        _envMasterDtl.SetMaster(obj);
                        dbTempGrpDtl.Create(_envMasterDtl);
                    }
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Keeps the existing EmpGroupID, unlike InsertMaster, and applies the same validation
        /// before Update.
        /// </summary>
        public int EditMaster(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            TemplateGroupSchema tempGrpDetSchema = (TemplateGroupSchema)_envelope.GetMaster();
            validate(tempGrpDetSchema);
            return oper.Update(_envelope);

        }

        /// <summary>
        /// Replaces the listed members: each is deleted by group id and then inserted again, which
        /// gives it a fresh sequence number from GetNextEmployeeGroupSeqId. The insert result is
        /// not checked because a non-null list has already made RemoveEmpDetail return 1; a null
        /// list skips both steps and returns 0 without committing.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            TemplateGroupDetailSchema tempGrpSchema = (TemplateGroupDetailSchema)_envelope.GetMaster();
            using (TransactionScope _ts = new TransactionScope())
            {
                int re = RemoveEmpDetail(_envelope, tempGrpSchema.EmpGroupID);
                if (re > 0)
                {
                    InsertEmployeeInGroup(_envelope, tempGrpSchema.EmpGroupID);
                    _ts.Complete();
                    _ts.Dispose();
                    return 1;
                }
                else
                {
                    _ts.Dispose();
                    return 0;
                }
            }
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();

            return oper.Delete(_envelope);
        }

        /// <summary>
        /// Deletes a group's members, if any, and then the group itself; the group delete must
        /// report an affected row or the whole scope rolls back.
        /// </summary>
        public int RemoveEmpGroupAndDetail(IEnvelope _envelope)
        {
            // The group delete goes through the template data object, while member rows are
            // removed by RemoveDetail through the group-detail data object.
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();

            TemplateGroupSchema tempGrpSchema = (TemplateGroupSchema)_envelope.GetMaster();
            using (TransactionScope _ts = new TransactionScope())
            {
                // Because && short-circuits, a negative count from RemoveDetail means the group
                // delete is never attempted.
                int re = RemoveDetail(_envelope);
                // A group with no member rows is still removed; the group delete must affect a row.
                if (re >= 0 && dbTempGrp.DeleteEmpGPByID(_envelope) > 0)
                {
                    _ts.Complete();
                    _ts.Dispose();
                    return 1;
                }
                else
                {
                    _ts.Dispose();
                    return 0;
                }
            }

        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            return oper.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            return oper.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="_schema">Employee group to validate</param>
        private void validate(TemplateGroupSchema _schema)
        {
            // Checks run in order and the first failure throws, so a caller sees one message at a
            // time. Code and title are trimmed before the comparison, so values of only spaces are
            // rejected, and a null code or title raises a NullReferenceException from Trim instead
            // of these messages.
            if (_schema.EmpGroupCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }
            if (_schema.EmpGroupTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
            // GroupType uses IsNullOrEmpty without trimming, so a value of only spaces passes.
            if (String.IsNullOrEmpty(_schema.GroupType))
            {
                throw new Exception("Group Type cannot be empty");
            }
        }

        #endregion TemplateGroup

        #region TemplateGroup!

        /// <summary>
        /// Get TemplateGroup By Criteria
        /// </summary>
        /// <param name="_envelope">Criteria</param>
        /// <returns>Envelope</returns>
        public IEnvelope GetByCriteria(IEnvelope _envelope)
        {
            // Criteria searches on groups go to the template data object rather than the
            // group-detail one used by the CRUD methods above.
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.SelectByCriteria(_envelope);

        }

        /// <summary>
        /// Get EmployeeGroup By ID
        /// </summary>
        /// <param name="_envelope">TemplateGroup insert UId</param>
        /// <returns>Envelope</returns>
        public IEnvelope GetEmpGroupByID(IEnvelope _envelope)
        {
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.SelectEmpGroupByID(_envelope);
        }
        /// <summary>
        /// Filter Employee
        /// </summary>
        /// <returns>Envelope</returns>
        public IEnvelope FilterEmployee()
        {
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.FilterEmployee();
        }

        /// <summary>
        /// FInd EmployeeBy Id
        /// </summary>
        /// <returns>Envelope</returns>
        public IEnvelope FilterEmployeeById(string _id)
        {
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.FilterEmployeeById(_id);
        }

        /// <summary>
        /// Check Admin Group
        /// </summary>
        /// <returns>Envelope</returns>
        /// <param name="_type">Check Admin</param>
        public IEnvelope CheckAdminGroup(string _type)
        {
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.CheckAdminGroup(_type);
        }
        /// <summary>
        /// Performance Admin Group
        /// </summary>
        /// <returns>Envelope</returns>
        public IEnvelope PerformanceAdminGroup()
        {
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.PerformanceAdminGroup();
        }

        public IEnvelope GetAdminGroupEmployeeByID(IEnvelope _envelope)
        {
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.SelectAdminGroupEmployeeByID(_envelope);
        }

        public IEnvelope CheckEmpIsGeneralAdminGroup(IEnvelope _envelope)
        {
            IDBTemplateGroup dbTempGrp = (IDBTemplateGroup)WFDataFactory.GetWFTemplate();
            return dbTempGrp.CheckEmpIsGeneralAdminGroup(_envelope);
        }

        #endregion TemplateGroup!

            #region TemplateGroupDetail

        /// <summary>
        /// Writes a single member row as given, without assigning a group id or sequence number as
        /// InsertEmployeeInGroup does.
        /// </summary>
        public int InsertDetail(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            TemplateGroupDetailSchema tempGrpSchema = (TemplateGroupDetailSchema)_envelope.GetMaster();
            return oper.Create(_envelope);
        }

        public int EditDetail(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            TemplateGroupDetailSchema tempGrpSchema = (TemplateGroupDetailSchema)_envelope.GetMaster();
            return oper.Update(_envelope);
        }

        /// <summary>
        /// Returns the data layer's DeleteById count, which RemoveEmpGroupAndDetail requires to be
        /// zero or more before it deletes the group itself.
        /// </summary>
        public int RemoveDetail(IEnvelope _envelope)
        {
            IDBTemplateGroupDetail dbTempGrpDtl = (IDBTemplateGroupDetail)WFDataFactory.GetTemplateGroupDetail();
            TemplateGroupDetailSchema tempGrpSchema = (TemplateGroupDetailSchema)_envelope.GetDetail();
            return dbTempGrpDtl.DeleteById(_envelope);
        }

        /// <summary>
        /// Mirrors InsertEmployeeInGroup for deletes: every TemplateGroupDetailSchema item is
        /// stamped with the given group id and passed to Delete through one reused envelope. It
        /// returns 1 for any non-null list, even when nothing matched, and 0 for null.
        /// </summary>
        public int RemoveEmpDetail(IEnvelope _envelope, string _id)
        {
            List<object> objList = (List<object>)_envelope.GetDetail();
            IEnvelope _envMasterDtl = new Envelope();
            IDBTemplateGroupDetail dbTempGrpDtl = (IDBTemplateGroupDetail)WFDataFactory.GetTemplateGroupDetail();
            if (objList != null)
            {
                foreach (object obj in objList)
                {
                    if (obj is TemplateGroupDetailSchema)
                    {
                        ((TemplateGroupDetailSchema)obj).EmpGroupID = _id;
                        _envMasterDtl.SetMaster(obj);
                        dbTempGrpDtl.Delete(_envMasterDtl);
                    }
                }
                return 1;
            }
            return 0;
        }

        public IEnvelope GetByIDDetail(IEnvelope _envelope)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            return oper.SelectByID(_envelope);
        }

        /// <summary>
        /// Get EmployeeInfo By Id
        /// </summary>
        /// <returns>IEnvelope</returns>
        /// <param name="_empGroupId">Id</param>
        public IEnvelope GetEmpByIDDetail(string _empGroupId)
        {
            IDBTemplateGroupDetail dbTempGrp = (IDBTemplateGroupDetail)WFDataFactory.GetWFTemplate();
            return dbTempGrp.SelectEmpByID(_empGroupId);
        }

        public IEnvelope GetAllDetail(RecordStatus _status)
        {
            ICRUDOperations oper = WFDataFactory.GetTemplateGroupDetail();
            return oper.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Get max sequence no
        /// </summary>
        public int GetNextEmployeeGroupSeqId(string employeeId)
        {
            IDBTemplateGroupDetail dbTempGrp = (IDBTemplateGroupDetail)WFDataFactory.GetTemplateGroupDetail();
            int seqNo = dbTempGrp.SelectMaxSeqNo(employeeId);            
            // Returns one past the stored maximum for the id passed in, which
            // InsertEmployeeInGroup supplies as the group id; a maximum of 7 yields 8.
            return (seqNo + 1);
        }

        public bool IsPerformanceAdminGroup(string EmployeeId)
        {
            IDBTemplateGroupDetail dbTempGrp = (IDBTemplateGroupDetail)WFDataFactory.GetWFTemplate();
            return dbTempGrp.IsPerformanceAdminGroup(EmployeeId);
        }
        #endregion TemplateGroupDetail


        #endregion IBLOperations Members

        #endregion Member Methods
    }
}
