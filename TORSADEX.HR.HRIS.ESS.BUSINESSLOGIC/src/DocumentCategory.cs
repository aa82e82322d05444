/*
 * Document-category changes pass through here to the data object from
 * EssDataFactory.GetDocumentCategory, fetched again on every call. Insert stamps a fresh GUID as
 * the category ID and Edit keeps the existing one. Both then run validate, which throws before the
 * data layer is reached when the code or title is blank or the code fails Utilities.CheckCode.
 */
using System;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class DocumentCategory : IBLDocumentCategory
    {

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetDocumentCategory();
            DocumentCategorySchema _schema = (DocumentCategorySchema)_envelope.GetMaster();
            // The GUID is set before validate, so any ID the caller supplied is overwritten, and a
            // rejected insert simply discards the new value.
            _schema.DocCategoryID = Guid.NewGuid().ToString();
            validate(_schema);
            return dbobj.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetDocumentCategory();
            DocumentCategorySchema _schema = (DocumentCategorySchema)_envelope.GetMaster();
            validate(_schema);
            return dbobj.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetDocumentCategory();
            return dbobj.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetDocumentCategory();
            return dbobj.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbobj = EssDataFactory.GetDocumentCategory();
            return dbobj.SelectAll(_status);
        }
        void validate(DocumentCategorySchema _schema)
        {

            // Trim makes whitespace-only input such as "   " count as empty. This check runs
            // before CheckCode, so CheckCode only sees a non-blank code, and a bad code is
            // reported before a blank title.
            if (_schema.DocCategoryCode.Trim() == "") throw new Exception("Code cannot be empty");
            Utilities.CheckCode(_schema.DocCategoryCode);
            if (_schema.DocCategoryTitle.Trim() == "") throw new Exception("Title cannot be empty");


        }
    }
}
