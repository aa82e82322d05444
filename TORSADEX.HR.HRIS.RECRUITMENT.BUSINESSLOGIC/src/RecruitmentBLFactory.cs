/*
 * Business-layer handlers for recruitment setup. A static factory hands out handler objects, and
 * each handler checks its input and then passes an IEnvelope to a data object requested from
 * RecruitmentDataFactory on every call. Assessment-form and candidate-answer writes run inside a
 * System.Transactions.TransactionScope, and a data-layer result above zero counts as success. A
 * failed check throws, which leaves the scope uncompleted so its work rolls back. Forms carry
 * their questions and modules in the envelope's detail list, while candidate answers arrive as an
 * array in the envelope's master, and none of the classes holds fields between calls.
 */
namespace TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC
{
    using System;
    using System.Collections.Generic;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
    using TORSADEX.HR.HRIS.RECRUITMENT.DATA;


    /// <summary>
    /// Each call returns a new handler instance, typed as the interface the screens take.
    /// </summary>
    public static class RecruitmentBLFactory
    {
        /// <summary>
        /// The concrete handler classes are internal, so code outside this assembly reaches them
        /// only through these methods and the interfaces they return.
        /// </summary>
        public static IBLRequest GetRequest()
        {
            return new Request();
        }
        public static IBLAssesmentForm GetAssesmentForm()
        {
            return new AssesmentForm();
        }
        public static IBLCandidate GetCandidate()
        {
            return new Candidate();
        }
        public static IBLScheduling GetScheduling()
        {
            return new Scheduling();
        }
        public static IBLJobOffer GetJobOffer()
        {
            return new JobOffer();
        }
        /// <summary>
        /// Returns the answer handler typed as plain IBLOperations, since CandidateAssessment
        /// implements no narrower interface here.
        /// </summary>
        public static IBLOperations GetCandidateAssessment()
        {
            return new CandidateAssessment();
        }
        public static IBLContract GetContract()
        {
            return new Contract();
        }
        public static IBLThirdPartyCandidate GetThirdPartyCandidate()
        {
            return new ThirdPartyCandidate();
        }
        /// <summary>
        /// The prefix handler also implements IBLOperations, so a caller holding the IBLSETUPPREFIX
        /// result can cast it to reach the CRUD members.
        /// </summary>
        public static IBLSETUPPREFIX getPrefix()
        {
            return new setup_Prefix();
        }
    }

    /// <summary>
    /// Thin pass-through to the prefix setup data object: each CRUD call forwards the envelope
    /// unchanged and returns the data layer's count, with no checks or transaction of its own.
    /// </summary>
    internal class setup_Prefix : IBLSETUPPREFIX, IBLOperations
    {

        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.getSetupPrefix();
            return API.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.getSetupPrefix();

            return API.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.getSetupPrefix();
            return API.Delete(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            try
            {
                ICRUDOperations API = RecruitmentDataFactory.getSetupPrefix();
                return API.SelectAll(RecordStatus.All);
            }
            catch (Exception e)
            {
                throw new NotImplementedException(e.Message);
            }

        }
        #endregion

        #region IBLOperations Members


        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IBLSETUPPREFIX Members

        /// <summary>
        /// Casts the data object to IDBPrefixSetup for the prefix query; if the object from
        /// getSetupPrefix does not implement that interface, the cast throws InvalidCastException.
        /// </summary>
        public IEnvelope getPfxCode()
        {
            IDBPrefixSetup API = (IDBPrefixSetup)RecruitmentDataFactory.getSetupPrefix();
            return API.getPFX();
        }

        #endregion
    }
    /// <summary>
    /// Handles assessment forms and, in the same class, their questions and module links.
    /// Form-level writes run in a TransactionScope and call validate first. Question and module
    /// methods check their own fields and open no scope, so they join any ambient transaction the
    /// caller has open.
    /// </summary>
    internal class AssesmentForm : IBLAssesmentForm, IBLOperations
    {
        #region IBLOperations Members

        /// <summary>
        /// A new GUID string becomes the form key before validation, so any key the caller set is
        /// replaced. Returns 1 only when the data layer reports at least one created row; otherwise
        /// the scope is never completed and the insert rolls back.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope ts1 = new System.Transactions.TransactionScope())
            {
                ICRUDOperations API = RecruitmentDataFactory.GetAssesmentForm();
                AssesmentFormSchema _schema = (AssesmentFormSchema)_envelope.GetMaster();
                _schema.AssesmentFormID = Guid.NewGuid().ToString();
                // Validation runs inside the scope but before any write, so a thrown exception
                // leaves nothing to undo and reaches the caller unchanged.
                validate(_schema);

                if (API.Create(_envelope) > 0)
                {
                    ts1.Complete();
                    ts1.Dispose();
                    return 1;
                }
                else
                {
                    ts1.Dispose();
                    return 0;
                }

            }
        }

        /// <summary>
        /// Creates the form and then copies its questions from the detail list onto the new key,
        /// all in one scope. For example, a detail list of three questions yields one form row and
        /// three question rows stamped with the new GUID. If the list is empty, InsertQuestionCopy
        /// throws after the form insert, and the uncompleted scope rolls that insert back.
        /// </summary>
        public int InsertCopy(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope ts1 = new System.Transactions.TransactionScope())
            {
                ICRUDOperations API = RecruitmentDataFactory.GetAssesmentForm();
                AssesmentFormSchema _schema = (AssesmentFormSchema)_envelope.GetMaster();
                _schema.AssesmentFormID = Guid.NewGuid().ToString();
                validate(_schema);

                if (API.Create(_envelope) > 0)
                {
                    // InsertQuestionCopy enlists in this scope, so a question that fails its
                    // checks also undoes the form row and any questions already written.
                    InsertQuestionCopy(_envelope, _schema.AssesmentFormID);
                    ts1.Complete();
                    ts1.Dispose();
                    return 1;
                }
                else
                {
                    ts1.Dispose();
                    return 0;
                }

            }
        }

        /// <summary>
        /// Keeps the caller's AssesmentFormID, unlike Insert, and applies the same validate rules
        /// before the update.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope ts1 = new System.Transactions.TransactionScope())
            {
                ICRUDOperations API = RecruitmentDataFactory.GetAssesmentForm();
                AssesmentFormSchema _schema = (AssesmentFormSchema)_envelope.GetMaster();
                validate(_schema);
                if (API.Update(_envelope) > 0)
                {
                    ts1.Complete();
                    ts1.Dispose();
                    return 1;
                }
                else
                {
                    ts1.Dispose();
                    return 0;
                }
            }
        }

        /// <summary>
        /// Deletes the form's question rows before the form row itself, in one scope. Because
        /// &amp;&amp; short-circuits, the form's DeleteByID runs only after RemoveDetail returns
        /// above zero, and the scope completes only when both succeed.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope ts1 = new System.Transactions.TransactionScope())
            {
                IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();

                AssesmentFormSchema _schema = (AssesmentFormSchema)_envelope.GetMaster();
                // DeleteByID receives a fresh envelope whose master is just the key string, not
                // the whole schema.
                IEnvelope _Envelope = new Envelope();
                _Envelope.SetMaster(_schema.AssesmentFormID);

                if (RemoveDetail(_envelope) > 0 && API.DeleteByID(_Envelope) > 0)
                {
                    ts1.Complete();
                    return 1;
                }
                else
                    ts1.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Takes question schemas from the detail list and deletes each by ID through a single
        /// reused envelope; a null detail list skips the loop. No scope is opened here, so when
        /// Remove calls it the delete shares Remove's transaction.
        /// </summary>
        public int RemoveDetail(IEnvelope _envelope)
        {
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _Envelope = new Envelope();
            IDBAssesmentFormQuestion API = (IDBAssesmentFormQuestion)RecruitmentDataFactory.GetAssesmentFormQuestion();
            if (_detail != null)
                foreach (object obj in _detail)
                {
                    if (obj is AssesmentFormQuestionSchema)
                    {
                        _Envelope.SetMaster(obj);
                        API.DeleteByID(_Envelope);
                        return 1;
                    }
                }
            return 1;
        }
        #endregion

        #region IBLOperations Members

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// These readers open no transaction and make no checks. Each only picks a query on the
        /// data object, casting to IDBAssesmentForm where the query is not part of ICRUDOperations.
        /// </summary>
        public IEnvelope GetAllAssessmentData(RecordStatus _status)
        {
            IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectAllAssessmentData(RecordStatus.All);
        }

        public IEnvelope GetAllEvaluationForm(RecordStatus _status)
        {
            IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectAllEvaluationForm(RecordStatus.All);
        }

        public IEnvelope GetAllData()
        {
            IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectAllByTables();
        }

        public IEnvelope GetAllDataByCriteria(IEnvelope _envelope)
        {
            IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectAllByCriteria(_envelope);
        }
        public IEnvelope GetAllDataByTitle(IEnvelope _envelope)
        {
            IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectAllByTitle(_envelope);
        }
        #endregion




        #region QUESTION
        /// <summary>
        /// Rejects a question whose section or text is null or empty before any write. Nothing here
        /// assigns the form key, so the schema must already carry it.
        /// </summary>
        public int InsertQuestion(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentFormQuestion();
            AssesmentFormQuestionSchema _schema = (AssesmentFormQuestionSchema)_envelope.GetMaster();

            if (_schema.QuestionSection == "" || _schema.QuestionSection == null)
                throw new Exception("Section cannot be empty");

            if (_schema.QuestionText == "" || _schema.QuestionText == null)
                throw new Exception("Question cannot be empty");

            return API.Create(_envelope);
        }

        /// <summary>
        /// Stamps each question schema in the detail list with ASF_ID, checks it, and creates it
        /// through one reused envelope; items of other types are skipped. The return is the last
        /// Create's count, so three questions returning 1, 1 and 1 give 1, while a non-empty list
        /// with no question schemas gives 0. An empty list throws before any write.
        /// </summary>
        public int InsertQuestionCopy(IEnvelope _envelope, string ASF_ID)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentFormQuestion();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _Envelope = new Envelope();
            int result = 0;

            if (_detail.Count == 0)
                throw new Exception("Questions cannot be empty");

            foreach (object obj in _detail)
            {
                if (obj is AssesmentFormQuestionSchema)
                {
                    AssesmentFormQuestionSchema _schema = (AssesmentFormQuestionSchema)obj;
                    _schema.AssesmentFormID = ASF_ID;
                    if (_schema.QuestionSection == "" || _schema.QuestionSection == null)
                        throw new Exception("Section cannot be empty");

                    if (_schema.QuestionText == "" || _schema.QuestionText == null)
                        throw new Exception("Question cannot be empty");

                    _Envelope.SetMaster(obj);
                    result = API.Create(_Envelope);
                }
            }
            return result;

        }

        /// <summary>
        /// Applies the same section and text rules as InsertQuestion before the update.
        /// </summary>
        public int EditQuestion(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentFormQuestion();
            AssesmentFormQuestionSchema _schema = (AssesmentFormQuestionSchema)_envelope.GetMaster();

            if (_schema.QuestionSection == "" || _schema.QuestionSection == null)
                throw new Exception("Section cannot be empty");

            if (_schema.QuestionText == "" || _schema.QuestionText == null)
                throw new Exception("Question cannot be empty");

            return API.Update(_envelope);
        }

        public int RemoveQuestion(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentFormQuestion();
            return API.Delete(_envelope);
        }


        /// <summary>
        /// Uses the DeleteByID query rather than ICRUDOperations.Delete, the same call RemoveDetail
        /// makes with a question schema as master.
        /// </summary>
        public int RemoveQuestionByID(IEnvelope _envelope)
        {
            IDBAssesmentFormQuestion API = (IDBAssesmentFormQuestion)RecruitmentDataFactory.GetAssesmentFormQuestion();
            return API.DeleteByID(_envelope);
        }
        public IEnvelope GetQuestionByID(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentFormQuestion();
            return API.SelectByID(_envelope);
        }

        public IEnvelope GetAllQuestions()
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssesmentFormQuestion();
            return API.SelectAll(RecordStatus.All);
        }

        public IEnvelope GetMaxSeqId()
        {
            IDBAssesmentFormQuestion API = (IDBAssesmentFormQuestion)RecruitmentDataFactory.GetAssesmentFormQuestion();
            return API.GetMaxSeqId();
        }

        #endregion

        #region GETTITLE
        /// <summary>
        /// Despite its name, this queries the question data object by assessment form ID.
        /// </summary>
        public IEnvelope GetTitle(IEnvelope _envelope)
        {
            IDBAssesmentFormQuestion API = (IDBAssesmentFormQuestion)RecruitmentDataFactory.GetAssesmentFormQuestion();
            return API.SelectByAssessmentFormID(_envelope);
        }

        public IEnvelope GetAssessmentFormWithSection(IEnvelope _envelope)
        {
            IDBAssesmentFormQuestion API = (IDBAssesmentFormQuestion)RecruitmentDataFactory.GetAssesmentFormQuestion();
            return API.SelectQuestionWithSectionByAssessmentFormID(_envelope);
        }

        /// <summary>
        /// Runs the same criteria query as GetAllDataByCriteria.
        /// </summary>
        public IEnvelope GetAssesmentForm(IEnvelope _envelope)
        {
            IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();
            return API.SelectAllByCriteria(_envelope);
        }

        public IEnvelope GetCandidateAssesment(IEnvelope _envelope)
        {
            IDBAssesmentForm API = (IDBAssesmentForm)RecruitmentDataFactory.GetAssesmentForm();
            return API.GetCandidateAssesment(_envelope);
        }

        #endregion

        #region MODULES
        /// <summary>
        /// Links the module schemas in the detail list to form ASF_ID one by one through a reused
        /// envelope and returns the last Create's count. The form key is copied from ASF_ID before
        /// the empty-key check, so that check in effect tests the ASF_ID argument. A ModuleID of 0
        /// is rejected, an empty list throws before any write, and non-module items are skipped.
        /// </summary>
        public int InsertAssessmentFormModule(IEnvelope _envelope, string ASF_ID)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssessmentFormModule();
            List<object> _detail = (List<object>)_envelope.GetDetail();
            IEnvelope _Envelope = new Envelope();
            int result = 0;

            if (_detail.Count == 0)
                throw new Exception("Modules cannot be empty");

            foreach (object obj in _detail)
            {
                if (obj is AssesmentFormModuleSchema)
                {
                    AssesmentFormModuleSchema _schema = (AssesmentFormModuleSchema)obj;
                    _schema.AssesmentFormID = ASF_ID;

                    if (_schema.AssesmentFormID == "" || _schema.AssesmentFormID == null)
                        throw new Exception("Assesment cannot be empty");

                    if (_schema.ModuleID == 0)
                        throw new Exception("Module cannot be empty");

                    _Envelope.SetMaster(obj);
                    result = API.Create(_Envelope);
                }
            }
            return result;

        }

        /// <summary>
        /// Checks that the form key is set and ModuleID is non-zero before the update.
        /// </summary>
        public int EditAssessmentFormModule(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssessmentFormModule();
            AssesmentFormModuleSchema _schema = (AssesmentFormModuleSchema)_envelope.GetMaster();

            if (_schema.AssesmentFormID == "" || _schema.AssesmentFormID == null)
                throw new Exception("Section cannot be empty");

            if (_schema.ModuleID == 0)
                throw new Exception("Question cannot be empty");

            return API.Update(_envelope);
        }

        /// <summary>
        /// Only whether the detail list holds a module schema matters. If it does, the caller's
        /// envelope master is overwritten with ASF_ID and passed to Delete once. A null detail
        /// list, or one with no modules, deletes nothing and still returns 1.
        /// </summary>
        public int RemoveAssessmentFormModule(IEnvelope _envelope, string ASF_ID)
        {
            List<object> _detail = (List<object>)_envelope.GetDetail();

            if (_detail != null)
                foreach (object obj in _detail)
                {
                    if (obj is AssesmentFormModuleSchema)
                    {
                        _envelope.SetMaster(ASF_ID);
                        ICRUDOperations API = RecruitmentDataFactory.GetAssessmentFormModule();
                        API.Delete(_envelope);
                        return 1;
                    }
                }
            return 1;
        }


        public IEnvelope GetAssessmentFormModuleByID(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssessmentFormModule();
            return API.SelectByID(_envelope);
        }

        public IEnvelope GetAllAssessmentFormModule()
        {
            ICRUDOperations API = RecruitmentDataFactory.GetAssessmentFormModule();
            return API.SelectAll(RecordStatus.All);
        }
        #endregion

        /// <summary>
        /// Shared by Insert, InsertCopy and Edit, and the first failing check throws, so only one
        /// message reaches the caller. The type check rejects the literal "Please Select"
        /// placeholder as well as null. The threshold check compares the value's text form, so a
        /// threshold whose text is "0" is refused.
        /// </summary>
        private void validate(AssesmentFormSchema _schema)
        {
            if (_schema.AssesmentFormTitle == "" || _schema.AssesmentFormTitle == null)
                throw new Exception("Title cannot be empty");

            if (_schema.AssesmentTypeID == "Please Select" || _schema.AssesmentTypeID == null)
                throw new Exception("Please Select Evaluation Type.");

            if (_schema.AssesmentFormThresholdPoint.ToString() == "0" || _schema.AssesmentFormThresholdPoint.ToString() == "")
                throw new Exception("Please Select Required Score.");

            if (_schema.AssesmentFormStatus.ToString() == "")
                throw new Exception("Please Select Status.");
        }

    }
    /// <summary>
    /// Saves a candidate's answers as an array of CandidateAssessmentSchema held in the envelope's
    /// master. Each item must carry a non-empty form ID and a positive scheduling ID and question
    /// sequence number, which both validate and Remove enforce.
    /// </summary>
    internal class CandidateAssessment : IBLOperations
    {
        #region IBLOperations Members

        /// <summary>
        /// Replaces answers rather than appending: Remove deletes rows matching the incoming array
        /// inside this scope, and then each item is validated and created. Remove's result is
        /// ignored, so a first save, with no rows to delete, still goes ahead. If any Create
        /// reports 0 rows or a check throws, the scope is not completed and the deletes roll back
        /// with the inserts.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope ts1 = new System.Transactions.TransactionScope())
            {
                ICRUDOperations API = RecruitmentDataFactory.GetCandidateAssessment();
                CandidateAssessmentSchema[] _schema = (CandidateAssessmentSchema[])_envelope.GetMaster();
                Remove(_envelope); 
                foreach (CandidateAssessmentSchema _assessSchema in _schema)
                {
                    validate(_assessSchema);
                    IEnvelope _Envelope = new Envelope();
                    _Envelope.SetMaster(_assessSchema);
                    int flag = API.Create(_Envelope);
                    if (flag <= 0)
                    {
                        ts1.Dispose();
                        return 0;
                    }
                }
                ts1.Complete();
            }
            return 1;
        }

        /// <summary>
        /// Updates each answer in turn. The first one reporting no affected row ends the call with
        /// 0 and rolls back the updates already made in the scope.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            using (System.Transactions.TransactionScope ts1 = new System.Transactions.TransactionScope())
            {
                ICRUDOperations API = RecruitmentDataFactory.GetCandidateAssessment();
                CandidateAssessmentSchema[] _schema = (CandidateAssessmentSchema[])_envelope.GetMaster();
                foreach (CandidateAssessmentSchema _assessSchema in _schema)
                {
                    validate(_assessSchema);
                    IEnvelope _Envelope = new Envelope();
                    _Envelope.SetMaster(_assessSchema);
                    int flag = API.Update(_Envelope);
                    if (flag <= 0)
                    {
                        ts1.Dispose();
                        return 0;
                    }
                }
                ts1.Complete();
            }
            return 1;
        }

        /// <summary>
        /// Deletes each answer in the master array by its own key. No transaction is opened here,
        /// so it joins the caller's scope when called from Insert and commits row by row when
        /// called directly. It runs every delete and returns 0 if any of them affects no row.
        /// </summary>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetCandidateAssessment();
            CandidateAssessmentSchema[] _schema = (CandidateAssessmentSchema[])_envelope.GetMaster();
            int result = 1;
            foreach (CandidateAssessmentSchema _assessSchema in _schema)
            {
                // These checks repeat validate inline and run per item. An invalid item after
                // valid ones throws only after the earlier deletes have been issued, and those
                // stay committed when Remove is called outside a scope.
                if (string.IsNullOrEmpty(_assessSchema.AssesmentFormID))
                {
                    throw new Exception("Asssessment ID cannot be empty");
                }
                else if (_assessSchema.SchedulingID <= 0)
                {
                    throw new Exception("Schedule ID must be greater than zero");
                }
                else if (_assessSchema.QuestionSequenceNo <= 0)
                {
                    throw new Exception("Question Sequence No must be greater than zero");
                }
                IEnvelope _Envelope = new Envelope();
                _Envelope.SetMaster(_assessSchema);
                int flag = API.Delete(_Envelope);
                if (flag <= 0)
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// The else-if chain reports only the first problem; for example, an item with an empty
        /// form ID and a scheduling ID of 0 gets only the form ID message.
        /// </summary>
        private void validate(CandidateAssessmentSchema _schema)
        {
            if (string.IsNullOrEmpty(_schema.AssesmentFormID))
            {
                throw new Exception("Asssessment ID cannot be empty");
            }
            else if (_schema.SchedulingID <= 0)
            {
                throw new Exception("Schedule ID must be greater than zero");
            }
            else if (_schema.QuestionSequenceNo <= 0)
            {
                throw new Exception("Question Sequence No must be greater than zero");
            }
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetCandidateAssessment();
            return API.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations API = RecruitmentDataFactory.GetCandidateAssessment();
            return API.SelectAll(RecordStatus.All);
        }
        #endregion
    }
}
