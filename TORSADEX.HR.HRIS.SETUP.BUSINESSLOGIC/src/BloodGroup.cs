/*
 * Business-logic layer for blood group setup records. Each method fetches a data object from
 * SetupDataFactory and forwards the envelope to it, so no state is kept between calls. Insert and
 * Edit first pull the master schema from the envelope and run validate, which throws before any
 * data call if the code or title is blank. Insert also assigns a fresh GUID as the ID. The two
 * blood-group-specific reads cast the same factory object to IDBBloodGroup to reach queries
 * outside the CRUD interface.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class BloodGroup : IBLBloodGroup
    {
        #region IBLOperations Members

        //*************************************************Insert
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetBloodGroup();
            BloodGroupSchema _schema = _envelope.GetMaster() as BloodGroupSchema;
            // The ID is set before validation, so even when validate throws, the schema in the
            // caller's envelope already carries the new GUID. If the master is not a
            // BloodGroupSchema, the as cast yields null and this line throws
            // NullReferenceException.
            _schema.BloodGroupID = Guid.NewGuid().ToString();
            validate(_schema);
            return _CRUD.Create(_envelope);
        }



      
         //********************************************** Edit

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetBloodGroup();
             BloodGroupSchema _schema = _envelope.GetMaster() as BloodGroupSchema;
            validate(_schema);
            return _CRUD.Update(_envelope);
        }

        //*************************************************Delete
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetBloodGroup();
            return _CRUD.Delete(_envelope);
        }
        //********************************************GetByID
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetBloodGroup();
            return _CRUD.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored and every record is always requested with
        /// RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetBloodGroup();
            return _CRUD.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetAllBloodGroup()
        {
            IDBBloodGroup _DBBloodGroup;
            _DBBloodGroup = DATA.SetupDataFactory.GetBloodGroup() as IDBBloodGroup;
            return _DBBloodGroup.SelectAllBloodGroup();
        }

        private void validate(BloodGroupSchema _schema)
        {
            // Because of Trim, a code made only of spaces counts as empty. A null code throws
            // NullReferenceException here instead of reaching the message.
            if (_schema.BloodGroupCode.Trim() == ""){
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.BloodGroupCode);

            if (_schema.BloodGroupTitle.Trim() == ""){
                throw new Exception("Title cannot be empty");
            }
        }
        //********************************************** GetBloodGroupIDbyName

        public string GetBloodGroupIDbyName(string Name)
        {
            IDBBloodGroup _DBBloodGroup;
            _DBBloodGroup = DATA.SetupDataFactory.GetBloodGroup() as IDBBloodGroup;
            return _DBBloodGroup.SelectBloodGroupIDbyName(Name);
        }


        #endregion
    }
}
