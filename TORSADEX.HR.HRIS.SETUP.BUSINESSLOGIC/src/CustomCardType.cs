/*
 * Business-logic layer for custom card type setup records. Every call gets a fresh data object
 * from SetupDataFactory.GetCustomCardType and passes the envelope through unchanged. Insert and
 * Edit validate the master CustomCardTypeSchema before writing, and Insert stamps a new GUID ID
 * first. Remove and the reads do no checks.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class CustomCardType : IBLOperations
    {
        #region IBLOperations Members

        //*************************************************Insert
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetCustomCardType();
            CustomCardTypeSchema _schema = _envelope.GetMaster() as CustomCardTypeSchema;
            // The GUID is assigned before validate, so a rejected insert still leaves the new ID
            // on the caller's schema object.
            _schema.CustomCardTypeID = Guid.NewGuid().ToString();
            validate(_schema);
            return _CRUD.Create(_envelope);
        }




        //********************************************** Edit

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetCustomCardType();
            CustomCardTypeSchema _schema = _envelope.GetMaster() as CustomCardTypeSchema;
            validate(_schema);
            return _CRUD.Update(_envelope);
        }

        //*************************************************Delete
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetCustomCardType();
            return _CRUD.Delete(_envelope);
        }
        //********************************************GetByID
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetCustomCardType();
            return _CRUD.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored and every record is always requested with
        /// RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetCustomCardType();
            return _CRUD.SelectAll(RecordStatus.All);
        }


        private void validate(CustomCardTypeSchema _schema)
        {
            if (_schema.CustomCardTypeCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            // CheckCode is reached only with a non-blank code, and the title is checked after it,
            // so anything CheckCode raises comes before the title error.
            Utilities.CheckCode(_schema.CustomCardTypeCode);

            if (_schema.CustomCardTypeTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }

        #endregion
    }
}
