/*
 * Business logic for workflow template fields and their value rows. Insert, Edit and Remove each
 * run in a TransactionScope and treat the envelope's master as a WFTemplateFieldSchema and its
 * detail as an optional List<Object>, of which only WFTemplateFieldValueSchema entries are acted
 * on. The field row and its value rows are written or deleted together, and a failed step or
 * exception rolls both back. Field values carry a per-field integer ID taken as one above the
 * current maximum. The remaining methods are pass-through queries and deletes on data objects from
 * WFDataFactory.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
using System.Data;
using System.Transactions;

namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFTemplateField : TORSADEX.HR.HRIS.WORKFLOW.CORE.IBLWFTemplateField, TORSADEX.HR.HRIS.CORE.IBLOperations
    {

        #region IBLOperations Members
        public int Insert(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmpField = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
                WFTemplateFieldSchema wfTp = (WFTemplateFieldSchema)(_envelope.GetMaster());
                // The detail must be a List<Object> or null; a null detail means the field is
                // saved without value rows.
                List<Object> details = (List<Object>)(_envelope.GetDetail());

                // The new GUID is set on the master before validation and the duplicate check, so
                // both the check and Create see it. It is later passed to InsertFieldValue as the
                // parent ID of every value row.
                wfTp.FieldID = Guid.NewGuid().ToString();     // To Generate ID
                validate(wfTp);
                // Both checks throw before any write; leaving the using block by an exception
                // disposes the scope without Complete, so nothing is committed.
                CheckFieldNameExist(_envelope);
                
                // A Create result of 0 or less returns 0 and rolls back. After a successful Create
                // the method returns 1 whatever InsertFieldValue reports, e.g. a detail list
                // holding no value schemas still commits the field alone.
                if (dbWfTmpField.Create(_envelope) > 0)
                {
                    if (details != null)
                    {
                        InsertFieldValue(_envelope, wfTp.FieldID);
                        ts.Complete();
                        ts.Dispose();
                        return 1;
                    }
                    else
                    {
                        ts.Complete();
                        ts.Dispose();
                        return 1;
                    }
                }
                ts.Dispose();
                return 0;
            }
        }

        public int Edit(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmpField = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
                WFTemplateFieldSchema wfTp = (WFTemplateFieldSchema)(_envelope.GetMaster());
                List<Object> details = (List<Object>)(_envelope.GetDetail());
                
                validate(wfTp);
                
                // An Update count of 0, such as when no row matches, returns 0 and the value rows
                // are left untouched.
                if (dbWfTmpField.Update(_envelope) > 0)
                {
                    if (details != null)
                    {
                        // Value rows are written under the master's existing FieldID;
                        // EditFieldvalue updates rows that already have an ID and creates the
                        // rest, and it does not delete rows missing from the list.
                        EditFieldvalue(_envelope, wfTp.FieldID);
                        ts.Complete();
                        ts.Dispose();
                        return 1;
                    }
                    else
                    {
                        ts.Complete();
                        ts.Dispose();
                        return 1;
                    }
                }
                ts.Dispose();
                return 0; 
            }
        }

        public int Remove(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            using (TransactionScope ts = new TransactionScope())
            {

                TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmpField = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
                WFTemplateFieldSchema wfTp = (WFTemplateFieldSchema)(_envelope.GetMaster());
                List<Object> details = (List<Object>)(_envelope.GetDetail());

                // With value schemas present, the field row is deleted only after its value rows; a zero
                // count from that delete returns 0 and rolls back.
                if (details != null && details.Exists(delegate(Object o) { return o is WFTemplateFieldValueSchema; }))
                {
                    if (RemoveAllFieldvalue(_envelope, wfTp.FieldID) > 0)
                    {
                        // Once the value deletes report success, the scope commits and 1 is
                        // returned whatever this Delete reports.
                        dbWfTmpField.Delete(_envelope);
                        ts.Complete();
                        ts.Dispose();
                        return 1;
                    }
                }
                else
                {
                    // Without value schemas the field row is deleted and the method returns 1
                    // whatever Delete reports.
                    dbWfTmpField.Delete(_envelope);
                    ts.Complete();
                    ts.Dispose();
                    return 1;
                }
                ts.Dispose();
                return 0;
            }
        }

        /// <summary>
        /// Opens no TransactionScope of its own; a caller's ambient scope, if any, covers this
        /// delete.
        /// </summary>
        public int RemoveFieldsByTemplateID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField dbTemplateField = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbTemplateField.DeleteFieldsByTemplateID(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmpField = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbWfTmpField.SelectByID(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmpField = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbWfTmpField.SelectAll(RecordStatus.All);
        }

        #endregion

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws a System.Exception carrying
        /// the message. The caption is trimmed, so spaces alone fail, and a zero sort order counts
        /// as unset.
        /// </summary>
        private void validate(WFTemplateFieldSchema _schema)
        {
            if (_schema.TemplateID == "")
            {
                throw new System.Exception("Template ID cannot be empty");
            }
            if (_schema.FieldCaption.Trim() == "")
            {
                throw new System.Exception("Caption cannot be empty");
            }
            if (_schema.FieldSortOrder == 0)
            {
                throw new System.Exception("Please Select Placement Order");
            }
            if (_schema.FieldElementID == null)
            {
                throw new System.Exception("Please Select Field Element");
            }
            // Element-specific rules: "1" needs a type and size; "2" needs a type, column count,
            // row count and size; "4" needs a size; "6" a fixed value; "7" a non-zero entity and
            // an attribute; "8" a grid. Any other element ID passes after the common checks.
            // Within each element the first missing item is reported, e.g. element "2" with a type
            // set but column count 0 fails on column count even if size is also 0.
            if (_schema.FieldElementID == "1")
            {
                if (_schema.FieldTypeID == null)
                {
                    throw new System.Exception("Please Select Field Type");
                }
                else if (_schema.FieldSelectSize == 0)
                {
                    throw new System.Exception("Please Enter Size");
                }
            }
            if (_schema.FieldElementID == "2")
            {
                if (_schema.FieldTypeID == null)
                {
                    throw new System.Exception("Please Select Field Type");
                }
                else if (_schema.FieldColumnCount == 0)
                {
                    throw new System.Exception("Please Enter Column Count");
                }
                else if (_schema.FieldRowCount == 0)
                {
                    throw new System.Exception("Please Row Count");
                }
                else if (_schema.FieldSelectSize == 0)
                {
                    throw new System.Exception("Please Enter Size");
                }
            }
            if (_schema.FieldElementID == "4" && _schema.FieldSelectSize == 0)
            {
                throw new System.Exception("Please Enter Size");
            }
            if (_schema.FieldElementID == "6" && string.IsNullOrEmpty(_schema.FixedValue))
            {
                throw new System.Exception("Please Enter Fixed Value");
            }
            if (_schema.FieldElementID == "7")
            {
                if (_schema.Entiity == 0)
                {
                    throw new System.Exception("Please Select Entity");
                }
                else if (string.IsNullOrEmpty(_schema.Attribute))
                {
                    throw new System.Exception("Please Select Attribute");
                }
            }
            if (_schema.FieldElementID == "8" && string.IsNullOrEmpty(_schema.Grid))
            {
                throw new System.Exception("Please Select Grid");
            }

        }

        #region WFTemplate Field Value
        public int InsertValue(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            WFTemplateFieldValueSchema wfTp = (WFTemplateFieldValueSchema)(_envelope.GetMaster());
            // The ID is one above the current maximum for the schema's own FieldID, so the caller
            // must set that FieldID first.
            wfTp.FieldValueID = GetMaxFieldValueID(wfTp.FieldID);
            return dbWfTmp.Create(_envelope);
        }

        /// <summary>
        /// Updates a single value row as given; unlike EditFieldvalue, it neither sets FieldID nor
        /// assigns a new ID.
        /// </summary>
        public int EditValue(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            WFTemplateFieldValueSchema wfTp = (WFTemplateFieldValueSchema)(_envelope.GetMaster());
            return dbWfTmp.Update(_envelope);
        }

        public int InsertFieldValue(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope, string FLD_ID)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            List<Object> details = (List<Object>)(_envelope.GetDetail());
            TORSADEX.HR.HRIS.CORE.IEnvelope envDetail = new Envelope();
            int iRetunDetail = 0;
            // The detail list must be non-null, otherwise the foreach throws; Insert checks this
            // before calling.
            foreach (Object objScema in details)
            {
                if (objScema is WFTemplateFieldValueSchema)
                {
                    WFTemplateFieldValueSchema schWfTp = (WFTemplateFieldValueSchema)objScema;
                    // The maximum is read again for each value after the previous Create. So with
                    // IDs 1 to 3 stored, the first new value gets 4, and the next gets 5 provided
                    // the read sees the row just inserted.
                    schWfTp.FieldValueID = GetMaxFieldValueID(FLD_ID);
                    schWfTp.FieldID = FLD_ID;
                    envDetail.SetMaster(objScema);
                    iRetunDetail = dbWfTmp.Create(envDetail);
                }
            }
            // Returns the count from the last Create only, or 0 when the list holds no value
            // schemas.
            return iRetunDetail;
        }

        public int EditFieldvalue(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope, string FLD_ID)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            List<Object> details = (List<Object>)(_envelope.GetDetail());
            TORSADEX.HR.HRIS.CORE.IEnvelope envDetail = new Envelope();
            int iRetunDetail = 0;

            foreach (Object objScema in details)
            {
                if (objScema is WFTemplateFieldValueSchema)
                {
                    WFTemplateFieldValueSchema schWfTp = (WFTemplateFieldValueSchema)objScema;
                    schWfTp.FieldID = FLD_ID;
                    // A FieldValueID above 0 marks an existing row to update; 0 or a negative
                    // value marks a new row that gets the next ID and is created.
                    if (schWfTp.FieldValueID > 0)
                    {
                        envDetail.SetMaster(objScema);
                        iRetunDetail = dbWfTmp.Update(envDetail);
                    }
                    else
                    {
                        schWfTp.FieldValueID = GetMaxFieldValueID(schWfTp.FieldID);
                        envDetail.SetMaster(objScema);
                        iRetunDetail = dbWfTmp.Create(envDetail);
                    }
                }
            }
            // As with insert, only the count from the last Create or Update is returned.
            return iRetunDetail;
        }

        public int RemoveFieldvalue(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            WFTemplateFieldValueSchema wfTp = (WFTemplateFieldValueSchema)(_envelope.GetMaster());
            return dbWfTmp.Delete(_envelope);
        }

        public int RemoveFieldValuesByTemplateID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // Deletes value rows by template in one data-layer call rather than field by field,
            // with no TransactionScope opened here.
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateFieldValue dbTemplateFieldValue = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateFieldValue)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            return dbTemplateFieldValue.DeleteFieldValuesByTemplateID(_envelope);
        }



        public TORSADEX.HR.HRIS.CORE.IEnvelope GetFieldvalueByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            return dbWfTmp.SelectByID(_envelope);
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetAllFieldvalue(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            TORSADEX.HR.HRIS.CORE.ICRUDOperations dbWfTmp = TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            return dbWfTmp.SelectAll(RecordStatus.All);
        }

        public int RemoveAllFieldvalue(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope, string FLD_ID)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateFieldValue dbTemplate = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateFieldValue)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            List<Object> details = (List<Object>)(_envelope.GetDetail());
            TORSADEX.HR.HRIS.CORE.IEnvelope envDetail = new Envelope();
            int iRetunDetail = 0;

            // Each value schema gets the field's ID and is passed to DeleteAll. The method returns
            // only the last call's count, so Remove's success test depends on the final entry, and
            // a list with no value schemas returns 0.
            foreach (Object objScema in details)
            {
                if (objScema is WFTemplateFieldValueSchema)
                {
                    WFTemplateFieldValueSchema tempSch = (WFTemplateFieldValueSchema)objScema;
                    tempSch.FieldID = FLD_ID;
                    envDetail.SetMaster(objScema);
                    iRetunDetail = dbTemplate.DeleteAll(envDetail);
                }
            }
            return iRetunDetail;
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetTempalteFieldByTemID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField dbTemplate = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbTemplate.SelectTempalteFieldByTemID(_envelope);
        }

        public int GetMaxFieldValueID(string fieldId)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateFieldValue dbTemplateFieldValue = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateFieldValue)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateFieldValue();
            // Adds one to the stored maximum for the field, e.g. a maximum of 7 yields 8.
            return dbTemplateFieldValue.SelectMaxFieldValueID(fieldId) + 1;
        }

        #endregion

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetSystemEntityForTemplateField()
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField dbTemplate = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbTemplate.SelectSystemEntityForTemplateField();
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope GetAttributeForTemplateField(string _entityId)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField dbTemplate = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbTemplate.SelectAttributeForTemplateField(_entityId);
        }

        private void CheckFieldNameExist(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField dbwftf = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            // The returned envelope's master must be a DataSet, and any row in its first table
            // counts as a duplicate caption and throws. Insert calls this before Create, so the
            // duplicate is never written.
            DataSet dsRole = (DataSet)dbwftf.SelectFieldNameExist(_envelope).GetMaster();
            if (dsRole.Tables[0].Rows.Count > 0)
            {
                throw new System.Exception("Duplicate field caption is not allowed");
            }
        }

        public IEnvelope GetExpenseType()
        {
            // GetExpenseType and GetCurrency cast the factory's template-field object to
            // IDBWFTemplateField to reach queries outside the CRUD interface, throwing
            // InvalidCastException if it does not implement it.
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField dbwftf = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbwftf.SelectExpenseType();  
        }

        public IEnvelope GetCurrency()
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField dbwftf = (TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFTemplateField)TORSADEX.HR.HRIS.WORKFLOW.DATA.WFDataFactory.GetWFTemplateField();
            return dbwftf.SelectCurrency();  
        }
    }
}
