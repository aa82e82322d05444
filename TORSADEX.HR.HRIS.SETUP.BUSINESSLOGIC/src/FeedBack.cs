/*
 * Business-logic layer for feedback records that passes envelopes straight to the data object from
 * SetupDataFactory.GetFeedBack, with no validation on insert or edit. Beyond the CRUD methods, the
 * extra reads cast that same object to IDBFeedBack to fetch moods, feedback lists, boss emails and
 * feedback status lists. Nothing is stored between calls, because each method obtains its own data
 * object.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class FeedBack : IBLFeedBack
    {
        #region IBLOperations Members

        //*************************************************Insert
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetFeedBack();
            FeedBackSchema x = _envelope.GetMaster() as FeedBackSchema;
            return _CRUD.Create(_envelope);
        }



      
         //********************************************** Edit

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetFeedBack();
            FeedBackSchema x = _envelope.GetMaster() as FeedBackSchema;
            return _CRUD.Update(_envelope);
        }

        //*************************************************Delete
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetFeedBack();
            // Remove passes the envelope straight to Delete with no check, so whatever key the
            // data layer reads from it decides which row is removed.
            return _CRUD.Delete(_envelope);
        }
        //********************************************GetByID
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetFeedBack();
            return _CRUD.SelectByID(_envelope);
        }

        /// <summary>
        /// The status argument is ignored and every record is always requested with
        /// RecordStatus.All.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _CRUD;
            _CRUD = DATA.SetupDataFactory.GetFeedBack();
            return _CRUD.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// If the factory object did not implement IDBFeedBack, the as cast would give null and the
        /// call below would throw NullReferenceException.
        /// </summary>
        public IEnvelope GetAllMoods()
        {
            IDBFeedBack _DBMoods;
            _DBMoods = DATA.SetupDataFactory.GetFeedBack() as IDBFeedBack;
            return _DBMoods.SelectAllMoods();
        }

        /// <summary>
        /// Unlike GetAllMoods and the status lists, this read and GetBossEmail take an envelope,
        /// which is handed unchanged to the data layer as the query input.
        /// </summary>
        public IEnvelope GetAllFeedBack(IEnvelope _envelope)
        {
            IDBFeedBack _DBFeedBack;
            _DBFeedBack = DATA.SetupDataFactory.GetFeedBack() as IDBFeedBack;
            return _DBFeedBack.SelectAllFeedBack(_envelope);
        }
        /// <summary>
        /// The result is an envelope rather than a string, so callers read the email out of the
        /// returned envelope.
        /// </summary>
        public IEnvelope GetBossEmail(IEnvelope _envelope)
        {
            IDBFeedBack _DBFeedBack;
            _DBFeedBack = DATA.SetupDataFactory.GetFeedBack() as IDBFeedBack;
            return _DBFeedBack.SelectBossEmail(_envelope);
        }
        /// <summary>
        /// Both status reads take no input and differ only in which data-layer query they call.
        /// </summary>
        public IEnvelope GetAllFeedBackStatus()
        {
            IDBFeedBack _DBFeedBack;
            _DBFeedBack = DATA.SetupDataFactory.GetFeedBack() as IDBFeedBack;
            return _DBFeedBack.SelectAllFeedBackStatus();
        }

        public IEnvelope GetAllFeedBackStatusChecking()
        {
            IDBFeedBack _DBFeedBack;
            _DBFeedBack = DATA.SetupDataFactory.GetFeedBack() as IDBFeedBack;
            return _DBFeedBack.SelectAllFeedBackStatusChecking();
        }


        private void validate(GenderrSchema _schema)
        {
            if (_schema.GenderCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.GenderCode);

            if (_schema.GenderTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
           
        }


        //*********************************************
        public string GetGenderIDbyName(string Name)
        {
            IDBGender _DBFeedBack;
            _DBFeedBack = DATA.SetupDataFactory.GetFeedBack() as IDBGender;
            return _DBFeedBack.SelectGenderIDbyName(Name);
        }

        #endregion
    }
}
