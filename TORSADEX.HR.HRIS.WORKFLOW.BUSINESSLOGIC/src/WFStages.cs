/*
 * Maintains workflow stages together with four kinds of child rows (actions, action employees,
 * action roles and role details), which all arrive mixed in one envelope detail list. Insert, Edit
 * and Remove each run inside a TransactionScope: the stage row goes through
 * WFDataFactory.GetWFStages, then helper methods pick their own schema type out of the detail
 * list, stamp each row with the stage ID and pass it to that type's data object. Edit replaces
 * children by clearing every child set for the stage and reinserting the envelope's rows, so the
 * envelope must carry the complete set. The read methods forward to the stage data object.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
using System.Transactions;


namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFStages : IBLWFStages
    {
       
        #region-------------------Basic Functions--------------------------------------

        /// <summary>
        /// Inserts a new data
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            // Nothing is committed unless Complete runs. If validate or any data call throws,
            // leaving the using block disposes the scope, and work by operations enlisted in the
            // ambient transaction is rolled back.
            using (var _scope = new TransactionScope())
            {
                ICRUDOperations _operation;
                WFStagesSchema _schema;

                _operation = WFDataFactory.GetWFStages();
                _schema = (WFStagesSchema)_envelope.GetMaster();
                // A fresh GUID string is written into the master before Create, overwriting any
                // caller-supplied ID. The same value becomes the stage ID of every child row.
                _schema.WFStageID = System.Guid.NewGuid().ToString();
                validate(_schema);
                // Only the stage row's count decides the result: children returning 0, for example
                // when the list holds no rows of that type, still yield 1.
                if (_operation.Create(_envelope) > 0)
                {
                    // Actions, employees, roles and role details are inserted in this order, and
                    // each helper scans the whole detail list for its own schema type.
                    InsertWFStageAction(_envelope, _schema.WFStageID);
                    InsertWFStageActionEmp(_envelope, _schema.WFStageID);
                    InsertWFStageActionRoles(_envelope, _schema.WFStageID);
                    InsertWFStageActionRolesDetail(_envelope, _schema.WFStageID);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    // Create affected no rows, so no child inserts are attempted and the scope
                    // ends without Complete.
                    _scope.Dispose();
                    return 0;
                }
            }
        }



        public int Edit(IEnvelope _envelope)
        {

            using (var _scope = new TransactionScope())
            {
                ICRUDOperations _operation;
                WFStagesSchema _schema;

                _operation = WFDataFactory.GetWFStages();
                _schema = (WFStagesSchema)_envelope.GetMaster();
                // Unlike Insert, the WFStageID already in the master is kept, and it is used both
                // for the update and to find the child rows to replace.
                validate(_schema);
                // If Update affects no rows, the children are left untouched and 0 is returned
                // without completing the scope.
                if (_operation.Update(_envelope) > 0)
                {
                    // The deletes, keyed only by the stage ID, must come before the reinserts. In
                    // the other order the new rows would be cleared or sit beside the old ones. A
                    // child type absent from the detail list ends up with no rows for this stage.
                    DeleteWFStageAction(_schema.WFStageID);
                    DeleteWFStageActionEmp(_schema.WFStageID);
                    DeleteWFStageActionRoles(_schema.WFStageID);
                    DeleteWFStageActionDetailRoles(_schema.WFStageID);
                    InsertWFStageAction(_envelope, _schema.WFStageID);
                    InsertWFStageActionEmp(_envelope, _schema.WFStageID);
                    InsertWFStageActionRoles(_envelope, _schema.WFStageID);
                    InsertWFStageActionRolesDetail(_envelope, _schema.WFStageID);
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;

                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }

        }

        public int Remove(IEnvelope _envelope)
        {
            using (var _scope = new TransactionScope())
            {
                ICRUDOperations _operation;
                WFStagesSchema _schema;

                _operation = WFDataFactory.GetWFStages();
                _schema = (WFStagesSchema)_envelope.GetMaster();
                // Child rows are cleared before the stage row, all keyed by the master's
                // WFStageID, so none referring to the stage remain once it is gone.
                DeleteWFStageAction(_schema.WFStageID);
                DeleteWFStageActionEmp(_schema.WFStageID);
                DeleteWFStageActionRoles(_schema.WFStageID);
                DeleteWFStageActionDetailRoles(_schema.WFStageID);
                // If the stage delete affects no rows, the scope is not completed, so the child
                // deletes above are not committed either, as far as they enlisted.
                if (_operation.Delete(_envelope) > 0)
                {
                    _scope.Complete();
                    _scope.Dispose();
                    return 1;
                }
                else
                {
                    _scope.Dispose();
                    return 0;
                }
            }
        }



        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _operation = WFDataFactory.GetWFStages();
            return _operation.SelectByID(_envelope);
        }

        public IEnvelope GetByWFID(IEnvelope _envelope)
        {
            IDBWFStages _operation = (IDBWFStages)WFDataFactory.GetWFStages();
            return _operation.SelectByWFID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _operation = WFDataFactory.GetWFStages();
            // The status is passed on; SETUP_WF_STAGES has no status column, so the data layer
            // returns every stage.
            return _operation.SelectAll(_status);
        }


        #endregion

        #region ------------------- Validate ------------------

        private void validate(WFStagesSchema _schema)
        {            
            // Checks run in order and throw on the first failure. For example, Title "Approval",
            // Description "" and SequenceNo 0 throws only "Please enter stage description".
            if ((_schema.Title == "") || (_schema.Title == null))
            {
                throw new Exception("Please enter stage Name");
            }
            else if ((_schema.Description == "") || (_schema.Description == null))
            {
                throw new Exception("Please enter stage description");
            }
            else if (_schema.SequenceNo == 0)
            {
                throw new Exception("Please select stage Precedence");
            }
        }

        #endregion

        #region ------------------WFStageAction Child Table-----------
        /// <summary>
        /// Inserts each WFStageActionSchema row from the detail list under StageID. It returns the
        /// count from the last Create, not a sum, or 0 when the list has no action rows.
        /// </summary>
        public int InsertWFStageAction(IEnvelope _envelope, String StageID)
        {
            IDBWFStageActions _operation = (IDBWFStageActions)WFDataFactory.GetWFStageActions();
            // The detail must be a List<object>. A null detail or another collection type throws
            // here or in the foreach, which inside Insert or Edit aborts the whole transaction.
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _oldEnvelope = new Envelope();
            int result=0;
            foreach (object _obj in _detail)
            {
                // The other child types share this list, so anything not of this schema type, null
                // included, is skipped.
                if (((_obj as WFStageActionSchema) == null))
                {
                    continue;
                }
                WFStageActionSchema _tmpSchema = (WFStageActionSchema)_obj;
                // The stage ID is set on the caller's own object, so the envelope's detail rows
                // are changed in place.
                _tmpSchema.WFStageID = StageID;
                // One scratch envelope is reused; each pass replaces its master before Create.
                _oldEnvelope.SetMaster(_obj);
                result = _operation.Create(_oldEnvelope);

            }
            return result;
        }
         /// <summary>
         /// Same scan as InsertWFStageAction, but calls Update for each action row. Edit above
         /// replaces children by delete and reinsert rather than through this method.
         /// </summary>
         public int EditWFStageAction(IEnvelope _envelope, String StageID)
        {
            IDBWFStageActions _operation = (IDBWFStageActions)WFDataFactory.GetWFStageActions();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _oldEnvelope = new Envelope();
            int result=0;
            foreach (object _obj in _detail)
            {
                if (((_obj as WFStageActionSchema) == null))
                {
                    continue;
                }
                WFStageActionSchema _tmpSchema = (WFStageActionSchema)_obj;
                _tmpSchema.WFStageID = StageID;
                _oldEnvelope.SetMaster(_obj);
                result=_operation.Update(_oldEnvelope);

            }
            return result;
        }
         public int DeleteWFStageAction(String StageID)
         {
             IDBWFStageActions _operation = (IDBWFStageActions)WFDataFactory.GetWFStageActions();
             IEnvelope _oldEnvelope = new Envelope();
             int result = 0;
                 // A new schema carrying only WFStageID is passed as master, so the data layer's
                 // Delete has just the stage ID to select rows by. Its count is returned
                 // unchanged.
                 WFStageActionSchema _tmpSchema=new WFStageActionSchema();
                 _tmpSchema.WFStageID = StageID;
                 _oldEnvelope.SetMaster(_tmpSchema);
                 result = _operation.Delete(_oldEnvelope);
             return result;
         }



        #endregion

      #region ------------------WFStageActionEmp Child Table-----------
        /// <summary>
        /// Same pattern for WFStageActionEmpSchema rows. Unlike WFStageActionsEmp.Insert, no
        /// EmployeeID check runs, so rows reach Create as they are.
        /// </summary>
        public int InsertWFStageActionEmp(IEnvelope _envelope, String StageID)
        {
            IDBWFStageActionsEmp _operation = (IDBWFStageActionsEmp)WFDataFactory.GetWFStageActionsEmp();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _oldEnvelope = new Envelope();
            int result=0;
            foreach (object _obj in _detail)
            {
                if (((_obj as WFStageActionEmpSchema) == null))
                {
                    continue;
                }
                WFStageActionEmpSchema _tmpSchema = (WFStageActionEmpSchema)_obj;
                _tmpSchema.WFStageID = StageID;
                _oldEnvelope.SetMaster(_obj);
                result= _operation.Create(_oldEnvelope);

            }
            return result;
        }
         /// <summary>
         /// Update counterpart for employee rows; returns the last Update count, or 0 when there
         /// are none.
         /// </summary>
         public int EditWFStageActionEmp(IEnvelope _envelope, String StageID)
        {
            IDBWFStageActionsEmp _operation = (IDBWFStageActionsEmp)WFDataFactory.GetWFStageActionsEmp();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _oldEnvelope = new Envelope();
            int result=0;
            foreach (object _obj in _detail)
            {
                if (((_obj as WFStageActionEmpSchema) == null))
                {
                    continue;
                }
                WFStageActionEmpSchema _tmpSchema = (WFStageActionEmpSchema)_obj;
                _tmpSchema.WFStageID = StageID;
                _oldEnvelope.SetMaster(_obj);
                result=_operation.Update(_oldEnvelope);

            }
            return result;
        }
         /// <summary>
         /// Clears employee rows by stage ID in the same way as DeleteWFStageAction.
         /// </summary>
         public int DeleteWFStageActionEmp(String StageID)
         {
             IDBWFStageActionsEmp _operation = (IDBWFStageActionsEmp)WFDataFactory.GetWFStageActionsEmp();
             IEnvelope _oldEnvelope = new Envelope();
             int result = 0;
                 WFStageActionEmpSchema _tmpSchema=new WFStageActionEmpSchema();
                 _tmpSchema.WFStageID = StageID;
                 _oldEnvelope.SetMaster(_tmpSchema);
                 result=_operation.Delete(_oldEnvelope);
             return result;
         }



        #endregion

        #region ------------------WFStageActionRoles Child Table-----------
        /// <summary>
        /// Inserts WFStageActionRolesSchema rows; returns the last Create count.
        /// </summary>
        public int InsertWFStageActionRoles(IEnvelope _envelope, String StageID)
        {
            IDBWFStageActionsRoles _operation = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _oldEnvelope = new Envelope();
            int result = 0;
            foreach (object _obj in _detail)
            {
                if (((_obj as WFStageActionRolesSchema) == null))
                {
                    continue;
                }
                WFStageActionRolesSchema _tmpSchema = (WFStageActionRolesSchema)_obj;
                _tmpSchema.WFStageID = StageID;
                _oldEnvelope.SetMaster(_obj);
                result = _operation.Create(_oldEnvelope);

            }
            return result;
        }
        public int InsertWFStageActionRolesDetail(IEnvelope _envelope, String StageID)
        {
            IDBWFStageActionsDetailRoles _operation = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _oldEnvelope = new Envelope();
            int result = 0;
            foreach (object _obj in _detail)
            {
                if (((_obj as WFStageActionRolesDetailSchema) == null))
                {
                    continue;
                }
                WFStageActionRolesDetailSchema _tmpSchema = (WFStageActionRolesDetailSchema)_obj;
                _tmpSchema.WFStageID = StageID;
                // SeqNo is queried once per row, just before that row's Create, so each row sees a
                // value that can reflect rows inserted earlier in this loop. In Edit the query
                // runs after DeleteWFStageActionDetailRoles has cleared the old details.
                _tmpSchema.SeqNo = _operation.SelectMaxSequenceNumber(_tmpSchema.WFStageID);
                _oldEnvelope.SetMaster(_obj);
                result = _operation.Create(_oldEnvelope);

            }
            return result;
        }
        /// <summary>
        /// Update counterpart for role rows; returns the last Update count, or 0 when there are
        /// none.
        /// </summary>
        public int EditWFStageActionRoles(IEnvelope _envelope, String StageID)
        {
            IDBWFStageActionsRoles _operation = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _oldEnvelope = new Envelope();
            int result = 0;
            foreach (object _obj in _detail)
            {
                if (((_obj as WFStageActionRolesSchema) == null))
                {
                    continue;
                }
                WFStageActionRolesSchema _tmpSchema = (WFStageActionRolesSchema)_obj;
                _tmpSchema.WFStageID = StageID;
                _oldEnvelope.SetMaster(_obj);
                result = _operation.Update(_oldEnvelope);

            }
            return result;
        }
        public int DeleteWFStageActionRoles(String StageID)
        {
            IDBWFStageActionsRoles _operation = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            IEnvelope _oldEnvelope = new Envelope();
            int result = 0;
            WFStageActionRolesSchema _tmpSchema = new WFStageActionRolesSchema();
                _tmpSchema.WFStageID = StageID;
                _oldEnvelope.SetMaster(_tmpSchema);
                result = _operation.Delete(_oldEnvelope);
            return result;
        }
        /// <summary>
        /// Clears role detail rows by stage ID; Edit calls it before
        /// InsertWFStageActionRolesDetail.
        /// </summary>
        public int DeleteWFStageActionDetailRoles(String StageID)
        {
            IDBWFStageActionsDetailRoles _operation = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            IEnvelope _oldEnvelope = new Envelope();
            int result = 0;
            WFStageActionRolesDetailSchema _tmpSchema = new WFStageActionRolesDetailSchema();
            _tmpSchema.WFStageID = StageID;
            _oldEnvelope.SetMaster(_tmpSchema);
            result = _operation.Delete(_oldEnvelope);
            return result;
        }


        #endregion
        public IEnvelope GetByWFAndSeqNo(string _wf_ID, int _seqNo)
        {
            IDBWFStages _operations = (IDBWFStages)WFDataFactory.GetWFStages();
            return _operations.SelectByWFAndSeqNo(_wf_ID, _seqNo);
        }

        /// <summary>
        /// This lookup and the next cast the factory object to IDBWFStages to reach queries the
        /// CRUD interface lacks, passing their string arguments through as given.
        /// </summary>
        public IEnvelope GetActorModifiableStage(string _wfId, string _stageNo)
        {
            IDBWFStages _operations = (IDBWFStages)WFDataFactory.GetWFStages();
            return _operations.SelectActorModifiableStage(_wfId, _stageNo);
        }

        public IEnvelope GetModifiableActors(string _wsgId, string _tmpId, string _tmpSeqNo)
        {
            IDBWFStages _operations = (IDBWFStages)WFDataFactory.GetWFStages();
            return _operations.SelectModifiableActors(_wsgId, _tmpId, _tmpSeqNo);
        }

        public IEnvelope GetAllImmediateActor()
        {
            IDBWFStages _operations = (IDBWFStages)WFDataFactory.GetWFStages();
            return _operations.SelectAllImmediateActor();
        }
    }
}
