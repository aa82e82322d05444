/*
 * Business-layer operations for training feedback, where a header (TrainingFeedBackSchema, the
 * envelope's master) owns an array of TrainingFeedBackDetailSchema rows (the envelope's detail).
 * Insert and Edit write the header and its rows inside one TransactionScope and copy the header's
 * TrainingFeedBackID into every row. Both roll back when the header write or any row insert
 * reports no rows, and Edit first deletes the submitted rows through RemoveTFBDetail before
 * recreating them. Header and detail each have their own validate method, which throws a plain
 * Exception on a missing field. The remaining methods forward queries to the TndDataFactory data
 * object cast to IDBTrainingFeedBack.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.DATA;
using System.Transactions;

namespace TORSADEX.HR.HRIS.TND.BUSINESSLOGIC
{
    class TrainingFeedBack : IBLTrainingFeedBack
    {
      
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            using (TransactionScope _newScope = new TransactionScope())
            {
                ICRUDOperations _dbTrainingFeedBack = TndDataFactory.GetTrainingFeedBack();
                TrainingFeedBackSchema _schema = (TrainingFeedBackSchema)_envelope.GetMaster();
                // The detail must be a TrainingFeedBackDetailSchema array. A null detail passes
                // this cast but makes the foreach below throw NullReferenceException, which
                // disposes the scope uncommitted.
                TrainingFeedBackDetailSchema[] _detailSchema = (TrainingFeedBackDetailSchema[])_envelope.GetDetail();
                // The header gets a fresh GUID string, which is then copied into every detail row
                // so they all refer to this header.
                _schema.TrainingFeedBackID = System.Guid.NewGuid().ToString();
                validate(_schema);
                // Rows are written only when the header insert reports at least one row, and all
                // writes share the ambient transaction.
                if (_dbTrainingFeedBack.Create(_envelope) > 0)
                {

                    foreach (TrainingFeedBackDetailSchema item in _detailSchema)
                    {
                        item.TrainingFeedBackID = _schema.TrainingFeedBackID;
                        IEnvelope _newEnv = new Envelope();
                        _newEnv.SetMaster(item);
                        ICRUDOperations _newTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
                        // Each row is created through its own new envelope and a data object
                        // fetched on each pass.
                        int _detailResult = _newTrainingFeedBackDetail.Create(_newEnv);
                        if (_detailResult <= 0)
                        {
                            // Disposing without Complete rolls back the header and the rows
                            // already written in this transaction before 0 is returned.
                            _newScope.Dispose();
                            return 0;
                        }
                    }
                    // The commit happens when the using block disposes the scope, and 1 is
                    // returned after it. An empty detail array still commits the header alone.
                    _newScope.Complete();
                }
                else
                {
                    // Leaving the using block without Complete rolls back the transaction.
                    return 0;
                }
                 
            }
            return 1;
        }

        public int Edit(IEnvelope _envelope)
        {
            using (TransactionScope _newScope = new TransactionScope())
            {
                ICRUDOperations _dbTrainingFeedBack = TndDataFactory.GetTrainingFeedBack();
                TrainingFeedBackSchema _schema = (TrainingFeedBackSchema)_envelope.GetMaster();
                TrainingFeedBackDetailSchema[] _detailSchema = (TrainingFeedBackDetailSchema[])_envelope.GetDetail();
                
                // The submitted detail rows are deleted first, inside the transaction, and
                // recreated below. RemoveTFBDetail's result is not checked, so the edit continues
                // even if it stopped at a row whose delete affected nothing.
                RemoveTFBDetail(_envelope);

                // Edit keeps the existing TrainingFeedBackID and does not call validate. A header
                // update that affects no rows returns 0 and rolls back the deletions.
                if (_dbTrainingFeedBack.Update(_envelope) > 0)
                {

                    foreach (TrainingFeedBackDetailSchema item in _detailSchema)
                    {
                        // Each row is re-linked to the header ID carried by the master before it
                        // is recreated.
                        item.TrainingFeedBackID = _schema.TrainingFeedBackID;
                        IEnvelope _newEnv = new Envelope();
                        _newEnv.SetMaster(item);
                        ICRUDOperations _newTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
                        int _detailResult = _newTrainingFeedBackDetail.Create(_newEnv);
                        if (_detailResult <= 0)
                        {
                            // A failed row insert rolls back the deletions, the header update and
                            // the earlier row inserts together.
                            _newScope.Dispose();
                            return 0;
                        }
                    }
                    _newScope.Complete();
                }
                else
                {
                    return 0;
                }

            }
            return 1;
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dbTrainingFeedBack = TndDataFactory.GetTrainingFeedBack();
            TrainingFeedBackSchema _schema = (TrainingFeedBackSchema)_envelope.GetMaster();
            // Only the header is deleted here, and this method leaves the detail rows untouched.
            return _dbTrainingFeedBack.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dbTrainingFeedBack = TndDataFactory.GetTrainingFeedBack();
            return _dbTrainingFeedBack.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dbTrainingFeedBack = TndDataFactory.GetTrainingFeedBack();
            // RecordStatus.Active is passed whatever _status the caller gives, so only active
            // records are requested.
            return _dbTrainingFeedBack.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        /// Checks run in order and throw on the first failure. CourseID is tested only for null,
        /// while InstituteID and EmployeeID are tested for null or an empty string.
        /// </summary>
        private void validate(TrainingFeedBackSchema _schema)
        {
            if (_schema.CourseID == null)
            {
                throw new Exception("Course cannot be empty");
            }
            if (_schema.InstituteID == "" || _schema.InstituteID == null )
            {
                throw new Exception("Please Select Institute");
            }
            if (_schema.EmployeeID == "" || _schema.EmployeeID == null)
            {
                throw new Exception("Please Select Employee");
            }

        }

        #endregion

        #region IBLTrainingFeedBack Members

        public int InsertTrainingFeedBackDetail(IEnvelope _envelope)
        {
            ICRUDOperations _dbTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
            TrainingFeedBackDetailSchema _schema = (TrainingFeedBackDetailSchema)_envelope.GetMaster();
            // Standalone detail writes validate the row but run outside any transaction scope,
            // unlike the rows written by Insert and Edit.
            validateDetail(_schema);

            return _dbTrainingFeedBackDetail.Create(_envelope);

        }

        public int EditTrainingFeedBackDetail(IEnvelope _envelope)
        {
            ICRUDOperations _dbTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
            TrainingFeedBackDetailSchema _schema = (TrainingFeedBackDetailSchema)_envelope.GetMaster();
            validateDetail(_schema);

            return _dbTrainingFeedBackDetail.Update(_envelope);
        }

        public int RemoveTrainingFeedBackDetail(IEnvelope _envelope)
        {
            ICRUDOperations _dbTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
            TrainingFeedBackDetailSchema _schema = (TrainingFeedBackDetailSchema)_envelope.GetMaster();

            return _dbTrainingFeedBackDetail.Delete(_envelope);
        }

        public IEnvelope GetTrainingFeedBackDetailByID(IEnvelope _envelope)
        {
            ICRUDOperations _dbTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
            return _dbTrainingFeedBackDetail.SelectByID(_envelope);
        }

        public IEnvelope GetAllTrainingFeedBackDetail(RecordStatus _status)
        {
            ICRUDOperations _dbTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
            // As in GetAll, RecordStatus.Active is always passed.
            return _dbTrainingFeedBackDetail.SelectAll(RecordStatus.Active);
        }

        public IEnvelope GetTrainingFeedBackDetail(IEnvelope _envelope)
        {
            IDBTrainingFeedBack _dbTrainingFeedBack = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _dbTrainingFeedBack.SelectTrainingFeedBackDetail(_envelope);
        }


        /// <summary>
        /// These lookups take their filter from the envelope rather than from separate arguments.
        /// </summary>
        public IEnvelope GetAssessmentFormQuestion(IEnvelope _envelope)
        {
            IDBTrainingFeedBack _dbTrainingFeedBack = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _dbTrainingFeedBack.SelectAssessmentFormQuestion(_envelope);
        }


        /// <summary>
        /// A sequence number of 0 counts as not entered. TrainingFeedBackID is tested only for
        /// null, so an empty string passes.
        /// </summary>
        private void validateDetail(TrainingFeedBackDetailSchema _schema)
        {
            if (_schema.TrainingFeedBackID == null) throw new Exception("Training FeedBack ID cannot be empty");
            if (_schema.AssessmentFormSequenceNo == 0) throw new Exception("Please Enter Seqeuence No");
        }


        public IEnvelope GetCourseByInstituteSeqNo(IEnvelope _envelope)
        {
            IDBTrainingFeedBack _withdrbtrainingFeedBack = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _withdrbtrainingFeedBack.SelectCourseByInstituteSeqNo(_envelope);
        }

        public IEnvelope GetEmployeeByCourseID(string _CourseID, int _SeqNo)
        {
            IDBTrainingFeedBack _withdrbTrainingFeedBack = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _withdrbTrainingFeedBack.SelectEmployeeByCourseID(_CourseID, _SeqNo);
        }

        public IEnvelope GetTndConfigrationByEntity(string _entityName)
        {
            IDBTrainingFeedBack _withdrbtrainingFeedBack = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _withdrbtrainingFeedBack.SelectTndConfigrationByEntity(_entityName);
        }
        public IEnvelope GetOfferDatesByCourseID(string _CourseID, int _SeqNo)
        {
            IDBTrainingFeedBack _withdrbtrainingFeedBack = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _withdrbtrainingFeedBack.SelectOfferDatesByCourseID(_CourseID, _SeqNo);
        }


        /// <summary>
        /// Deletes one row per submitted detail, each through a fresh envelope, after stamping it
        /// with the header's TrainingFeedBackID.
        /// </summary>
        public int RemoveTFBDetail(IEnvelope _envelope)
        {
            ICRUDOperations _dbTrainingFeedBackDetail = TndDataFactory.GetTrainingFeedBackDetail();
            TrainingFeedBackSchema _schema = (TrainingFeedBackSchema)_envelope.GetMaster();
            TrainingFeedBackDetailSchema[] _details = (TrainingFeedBackDetailSchema[])_envelope.GetDetail();
            foreach (TrainingFeedBackDetailSchema item in _details)
            {
                IEnvelope _newEnv = new Envelope();
                _newEnv.SetMaster(item);
                item.TrainingFeedBackID = _schema.TrainingFeedBackID;
                int rowsAffected = _dbTrainingFeedBackDetail.Delete(_newEnv);
                // Stops at the first delete that affects no rows and returns 0, leaving later rows
                // in the array undeleted. Rows deleted before it are not restored by this method,
                // and an empty array returns 1.
                if (rowsAffected <= 0)
                    return 0;
            }
            return 1;
        }


        /// <summary>
        /// The calendar ID string is passed on as is, and no empty check is made here.
        /// </summary>
        public IEnvelope GetEmployeeByCalendarID(string _tccID)
        {
            IDBTrainingFeedBack _withdrbTrainingFeedBack = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _withdrbTrainingFeedBack.SelectEmployeeByCalendarID(_tccID);
        }


        public IEnvelope GetEmpASFFormByCalendarID(string _tccId)
        {
            IDBTrainingFeedBack _newDbTfb = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _newDbTfb.SelectEmpASFFormByCalendarID(_tccId);
        }

        public IEnvelope GetHRASFFormByCalendarID(string _tccId)
        {
            IDBTrainingFeedBack _newDbTfb = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _newDbTfb.SelectHRASFFormByCalendarID(_tccId);
        }


        public IEnvelope GetTrainingFeedBackDetailHR(IEnvelope _envelope)
        {
            IDBTrainingFeedBack _newDbTfb = (IDBTrainingFeedBack)TndDataFactory.GetTrainingFeedBack();
            return _newDbTfb.SelectTrainingFeedBackDetailHR(_envelope);
        }

        #endregion

    }
}
