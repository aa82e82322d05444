/*
 * Business rules for uploaded documents and their access-right rows, with each method fetching a
 * data object from EssDataFactory and passing the envelope through. Document calls go to the
 * upload data object, and Insert validates the master schema first. Rights calls go to a separate
 * assign-rights data object, and the batch inserts unpack the envelope's detail list into one
 * master envelope per create. The class has no fields, so calls share no state outside the data
 * layer.
 */
using System;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class DocumentUpload : IBLDocumentUpload
    {

        /// <summary>
        /// Only Insert runs validate. The master must be a DocumentUploadSchema or the cast throws,
        /// and a failed check throws before anything reaches Create.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentUpload();
            DocumentUploadSchema _schema = (DocumentUploadSchema)_envelope.GetMaster();
            validate(_schema);
            return _crudOper.Create(_envelope);
        }

        /// <summary>
        /// Edit passes the envelope straight to Update without calling validate.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentUpload();
            return _crudOper.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentUpload();
            return _crudOper.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentUpload();
            return _crudOper.SelectByID(_envelope);
        }

        /// <summary>
        /// _status is not used; every call asks the data layer for RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentUpload();
            return _crudOper.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// The cast to IDBDocumentUpload throws InvalidCastException if the factory's object does
        /// not implement that interface, and the same holds for the other IDBDocumentUpload calls
        /// below.
        /// </summary>
        public IEnvelope GetAllUsers(string _userId)
        {
            IDBDocumentUpload objDB = (IDBDocumentUpload)EssDataFactory.GetDocumentUpload();
            return objDB.SelectAllUsers(_userId);
        }

        /// <summary>
        /// Throws a plain Exception whose message is meant for the user. A name made only of spaces
        /// trims to "" and fails the first check.
        /// </summary>
        void validate(DocumentUploadSchema _schema)
        {

            if (_schema.DocUplaodName.Trim() == "")
                throw new System.Exception("Please Enter Document Name");

            if (_schema.DocCategoryID == null)
                throw new System.Exception("Please Select Category");

        }


        public IEnvelope GetDocumentsByCriteria(IEnvelope _envelope)
        {
            IDBDocumentUpload objDB = (IDBDocumentUpload)EssDataFactory.GetDocumentUpload();
            return objDB.SelectDocumentsByCriteria(_envelope);
        }



        /// <summary>
        /// One envelope is reused, and its master is reset to each DocumentAssignRightsSchema in
        /// the detail list before Create; other items are skipped. The return is only the last
        /// Create's result, so with three rights rows it is the third call's value, and it is 0
        /// when no item matches.
        /// </summary>
        public int InsertAssignRights(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentAssignRights();
            List<object> _list = (List<object>)_envelope.GetDetail();
            IEnvelope _schema = new Envelope();
            int i = 0;
            foreach (object _obj in _list)
            {
                if (_obj is DocumentAssignRightsSchema)
                {
                    DocumentAssignRightsSchema _Schema = (DocumentAssignRightsSchema)_obj;
                    _schema.SetMaster(_obj);
                  i =  _crudOper.Create(_schema);
                }
            }
            return i;
        }
        /// <summary>
        /// Replaces the rights. When a detail list is present, the existing rows are first deleted
        /// through RemoveAssignRights using the same incoming envelope, and then each schema item
        /// is created as in InsertAssignRights. A null detail list returns 0 and deletes nothing.
        /// </summary>
        public int InsertAssignRightsAfterDelete(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentAssignRights();
            List<object> _list = (List<object>)_envelope.GetDetail();
            IEnvelope _schema = new Envelope();
            int i = 0;
            if (_list != null)
                  RemoveAssignRights(_envelope);
            if (_list == null)
                return i;
            foreach (object _obj in _list)
            {
                if (_obj is DocumentAssignRightsSchema)
                {
                    DocumentAssignRightsSchema _Schema = (DocumentAssignRightsSchema)_obj;
                    _schema.SetMaster(_obj);
                    i = _crudOper.Create(_schema);
                }
            }
            return i;
        }


        /// <summary>
        /// The cast only checks the master's type, while Update receives the whole envelope.
        /// </summary>
        public int EditAssignRights(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentAssignRights();
            DocumentAssignRightsSchema _schema = (DocumentAssignRightsSchema)_envelope.GetMaster();
            return _crudOper.Update(_envelope);
        }

        public int RemoveAssignRights(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentAssignRights();
            return _crudOper.Delete(_envelope);
        }

        public IEnvelope GetAssignRightsByID(IEnvelope _envelope)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentAssignRights();
            return _crudOper.SelectByID(_envelope);
        }

        /// <summary>
        /// Like GetAll, this ignores _status and uses RecordStatus.All.
        /// </summary>
        public IEnvelope GetAllAssignRights(RecordStatus _status)
        {
            ICRUDOperations _crudOper = EssDataFactory.GetDocumentAssignRights();
            return _crudOper.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetDocumentsByCriteriaRights(IEnvelope _envelope)
        {
            IDBDocumentUpload objDB = (IDBDocumentUpload)EssDataFactory.GetDocumentUpload();
            return objDB.GetDocumentsByCriteriaRights(_envelope);
        }


    }
}
