/*
 * Business-logic layer for job-description language records, built the same way as the other JD
 * classes: each call gets the language data object from ProfileDataFactory and delegates to it.
 * Insert and Edit take the JDLanguageSchema master from the envelope and validate it before Create
 * or Update. Remove and the read methods pass through without checks. The JDID lookups cast the
 * data object to IDBJDLanguage for queries beyond the CRUD set.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.DATA;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    class JDLanguage : IBLJDLanguage
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDLanguage = ProfileDataFactory.GetJDLanguage();
            JDLanguageSchema _jDLanguageSchema = (JDLanguageSchema)_envelope.GetMaster();
            // A validation exception stops the insert before the data layer is reached.
            validate(_jDLanguageSchema);
            return _idbJDLanguage.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDLanguage = ProfileDataFactory.GetJDLanguage();
            JDLanguageSchema _jDLanguageSchema = (JDLanguageSchema)_envelope.GetMaster();
            validate(_jDLanguageSchema);
            return _idbJDLanguage.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDLanguage = ProfileDataFactory.GetJDLanguage();
            return _idbJDLanguage.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _idbJDLanguage = ProfileDataFactory.GetJDLanguage();
            return _idbJDLanguage.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _idbJDLanguage = ProfileDataFactory.GetJDLanguage();
            return _idbJDLanguage.SelectAll(RecordStatus.All);

        }

        #endregion

        #region IBLJDLanguage Members

        public IEnvelope GetALLJDLanguage(string JDID)
        {
            IDBJDLanguage _idbJDLanguage = (IDBJDLanguage)ProfileDataFactory.GetJDLanguage();
            return _idbJDLanguage.GetALLJDLanguage(JDID);
        }

        /// <summary>
        /// Delegates to the data layer's maximum-ID query for one job description; JDID is not
        /// checked here.
        /// </summary>
        public IEnvelope GetMaxJDLanguageID(string JDID)
        {
            IDBJDLanguage _idbJDLanguage = (IDBJDLanguage)ProfileDataFactory.GetJDLanguage();
            return _idbJDLanguage.GetMaxJDLanguageID(JDID);
        }

        #endregion

        #region IBLJDLanguage Members


        /// <summary>
        /// Private, so only Insert and Edit reach it. The first missing field ends the check with
        /// its own message.
        /// </summary>
        private void validate(JDLanguageSchema _schema)
        {


            if (_schema.JobDescriptionID == "" || _schema.JobDescriptionID == null)
            {
                throw new Exception("Please enter Job Position");
            }

            if (_schema.JDLanguageID.ToString() == "" || _schema.JDLanguageID.ToString() == null)
            {
                throw new Exception("JD Language ID cannot be empty");
            }

            if (_schema.LanguageID == "" || _schema.LanguageID == null)
            {
                throw new Exception("Please Select Language ");
            }

            // Comprehension, written and spoken levels are all required; a null or empty string in
            // any of them throws.
            if (_schema.JDComprehensionLevel == "" || _schema.JDComprehensionLevel == null)
            {
                throw new Exception("Please Select Comprehension Level");
            }

            if (_schema.JDWrittenLevel == "" || _schema.JDWrittenLevel == null)
            {
                throw new Exception("Please Select Written Level");
            }

            if (_schema.JDSpokenLevel == "" || _schema.JDSpokenLevel == null)
            {
                throw new Exception("Please Select Spoken Level");
            }

        }
        #endregion
    }
}
