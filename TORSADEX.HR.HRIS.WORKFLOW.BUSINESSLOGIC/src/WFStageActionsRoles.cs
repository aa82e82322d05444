/*
 * Business rules for the roles allowed to act at a workflow stage, kept as master role rows and
 * detail role rows. Master methods use the data object from WFDataFactory.GetWFStageActionsRoles,
 * and detail methods use the one from GetWFStageActionsDetailRoles. Each call takes a new object,
 * so nothing is shared between calls. Writes on either side read the envelope's master record,
 * require a designation and only then create or update. Queries beyond CRUD, such as the per-stage
 * role lists, the request lookups and the name lookups by id, cast those data objects to their IDB
 * interfaces.
 */
using System;
using System.Linq;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;
namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    class WFStageActionsRoles:IBLWFStageActionsRoles
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsRoles();
            // The envelope's master must be a WFStageActionRolesSchema; anything else throws
            // InvalidCastException before validation.
            WFStageActionRolesSchema schema = (WFStageActionRolesSchema)_envelope.GetMaster();
            validate(schema);
            return (_crud.Create(_envelope));
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsRoles();
            WFStageActionRolesSchema schema = (WFStageActionRolesSchema)_envelope.GetMaster();
            validate(schema);
            return (_crud.Update(_envelope));
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsRoles();
            return (_crud.Delete(_envelope));
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsRoles();
            return (_crud.SelectByID(_envelope));
        }

        /// <summary>
        /// Unlike GetByID, which goes through the generic CRUD select, this calls a role-specific
        /// query on the same master data object.
        /// </summary>
        public IEnvelope GetStageRoleByID(IEnvelope _envelope)
        {
            IDBWFStageActionsRoles _idb = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            return (_idb.SelectStageRoleByID(_envelope));
        }



        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsRoles();
            return (_crud.SelectAll(RecordStatus.All));
        }

        /// <summary>
        /// An empty or null DesignationID throws a user-facing Exception; no other field of the
        /// role row is checked, and whitespace passes.
        /// </summary>
        private void validate(WFStageActionRolesSchema _schema)
        {
            if ((_schema.DesignationID == "") || (_schema.DesignationID == null))
            {
                throw new Exception("Please select designation");
            }
        }

        /// <summary>
        /// Returns the roles configured for the given stage id. GetWFSpecificRolesByEmpId passes an
        /// employee id along with the same stage id.
        /// </summary>
        public IEnvelope GetWFSpecificRoles(string _wsg_ID)
        {
            IDBWFStageActionsRoles _idb = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            return (_idb.SelectWFSpecificRoles(_wsg_ID));
        }

        public IEnvelope GetWFSpecificRolesByEmpId(string _wsg_ID, string empId)
        {
            IDBWFStageActionsRoles _idb = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            return (_idb.SelectWFSpecificRolesByEmpId(_wsg_ID, empId));
        }

        /// <summary>
        /// The hiring request, recommendation and ESS lookups all use the master data object and
        /// pass their ids through unchanged.
        /// </summary>
        public IEnvelope GetHiringRequestById(string _recId)
        {
            IDBWFStageActionsRoles _idb = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            return (_idb.SelectHiringRequestById(_recId));
        }

        public IEnvelope GetRecommendationById(string _recomId)
        {
            IDBWFStageActionsRoles _idb = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            return (_idb.SelectRecommendationById(_recomId));
        }

        /// <summary>
        /// Forwards both a record id and a table name, so which table is read is decided by the
        /// caller.
        /// </summary>
        public IEnvelope GetEssById(string _tempId, string _tbName)
        {
            IDBWFStageActionsRoles _idb = (IDBWFStageActionsRoles)WFDataFactory.GetWFStageActionsRoles();
            return (_idb.SelectEssById(_tempId, _tbName));
        }

        #endregion

        #region IBLWFStageActionsRoles Members

        /// <summary>
        /// Detail rows are checked by validateDetail and written through the detail data object,
        /// not the master one that Insert uses.
        /// </summary>
        public int InsertDetail(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsDetailRoles();
            // Here the envelope's master must be a WFStageActionRolesDetailSchema, not the master
            // role schema, or the cast throws.
            WFStageActionRolesDetailSchema schema = (WFStageActionRolesDetailSchema)_envelope.GetMaster();
            validateDetail(schema);
            return (_crud.Create(_envelope));
        }

        public int EditDetail(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsDetailRoles();
            WFStageActionRolesDetailSchema schema = (WFStageActionRolesDetailSchema)_envelope.GetMaster();
            validateDetail(schema);
            return (_crud.Update(_envelope));
        }

        /// <summary>
        /// Deletes through the detail data object only; master role rows are removed separately
        /// with Remove.
        /// </summary>
        public int RemoveDetail(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsDetailRoles();
            return (_crud.Delete(_envelope));
        }

        public IEnvelope GetByIDDetail(IEnvelope _envelope)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsDetailRoles();
            return (_crud.SelectByID(_envelope));
           
        }

        public IEnvelope GetAllDetail(RecordStatus _status)
        {
            ICRUDOperations _crud = WFDataFactory.GetWFStageActionsDetailRoles();
            return (_crud.SelectAll(RecordStatus.All));
        }

        /// <summary>
        /// Returns the data layer's highest sequence number for the stage id unchanged; no
        /// increment is applied in this method.
        /// </summary>
        public int GetNextRoleDetailId(string _wsgId)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectMaxSequenceNumber(_wsgId));
        }

        /// <summary>
        /// This and the following lookups each return one string from the detail data object for
        /// the given id, with no checks on the id here.
        /// </summary>
        public string GetDepartmentByID(string _id)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectDepartmentByID(_id));
        }

        public string GetLocationByID(string _id)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectLocationByID(_id));
        }

        public string GetDesignationByID(string _id)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectDesignationByID(_id));
        }

        public string GetSectionByID(string _id)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectSectionByID(_id));
        }
        public string GetEmpTypeByID(string _id)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectEmpTypeByID(_id));
        }

        public string GetEmpGradeByID(string _id)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectEmpGradeByID(_id));
        }

        public string GetShiftByID(string _id)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectShiftByID(_id));
        }

        /// <summary>
        /// The argument is named as a stage id and is forwarded as is to SelectDetailByID, which
        /// returns an envelope rather than a string.
        /// </summary>
        public IEnvelope GetDetailByID(string _wsgId)
        {
            IDBWFStageActionsDetailRoles _idb = (IDBWFStageActionsDetailRoles)WFDataFactory.GetWFStageActionsDetailRoles();
            return (_idb.SelectDetailByID(_wsgId));
        }

        /// <summary>
        /// Same rule as validate for master rows: an empty or null DesignationID throws before any
        /// detail write, and whitespace passes.
        /// </summary>
        private void validateDetail(WFStageActionRolesDetailSchema _schema)
        {
            if ((_schema.DesignationID == "") || (_schema.DesignationID == null))
            {
                throw new Exception("Please select designation");
            }
        }
        

        #endregion


    }
}
