/*
 * Business-logic layer for job-description experience records. Each operation asks
 * ProfileDataFactory for the experience data object and forwards to it, so the class keeps no
 * state between calls. Insert and Edit first take the JDExperienceSchema master out of the
 * envelope and run validate. validate throws on the first rule that fails, so only records that
 * pass reach Create or Update. Remove, GetByID and GetAll pass the envelope or query through
 * without checks, and the two JDID lookups cast the same data object to IDBJDExperience to reach
 * its extra queries.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.DATA;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    class JDExperience : IBLJDExperience
    {
        #region IBLOperations Members

        /// <summary>
        /// Returns whatever Create reports. If validate throws, nothing is written and the
        /// exception goes back to the caller.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _idbjDExperience = ProfileDataFactory.GetJDExperience();
            // The cast throws InvalidCastException if the envelope's master is any other schema
            // type.
            JDExperienceSchema _jDSectionSchema = (JDExperienceSchema)_envelope.GetMaster();
            validate(_jDSectionSchema);
            return _idbjDExperience.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _idbjDExperience = ProfileDataFactory.GetJDExperience();
            JDExperienceSchema _jDSectionSchema = (JDExperienceSchema)_envelope.GetMaster();
            validate(_jDSectionSchema);
            return _idbjDExperience.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _idbjDExperience = ProfileDataFactory.GetJDExperience();
            return _idbjDExperience.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _idbjDExperience = ProfileDataFactory.GetJDExperience();
            return _idbjDExperience.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _idbjDExperience = ProfileDataFactory.GetJDExperience();
            return _idbjDExperience.SelectAll(RecordStatus.All);

        }

        #endregion

        #region IBLJDExperience Members


        public IEnvelope GetALLJDExperience(string JDID)
        {
            // The cast needs the factory's object to also implement IDBJDExperience, or it throws
            // InvalidCastException.
            IDBJDExperience _idbjDExperience = (IDBJDExperience)ProfileDataFactory.GetJDExperience();
            return _idbjDExperience.GetALLJDExperience(JDID);
        }

        public IEnvelope GetMaxJDExperienceID(string JDID)
        {
            IDBJDExperience _idbjDExperience = (IDBJDExperience)ProfileDataFactory.GetJDExperience();
            return _idbjDExperience.GetMaxJDExperienceID(JDID);
        }

        #endregion

        #region IBLJDExperience Members

        /// <summary>
        /// Checks run in order and stop at the first failure, so the caller sees one message per
        /// call.
        /// </summary>
        public void validate(JDExperienceSchema _schema)
        {


            if (_schema.JobDescriptionID == "" || _schema.JobDescriptionID == null)
            {
                throw new Exception("Please enter Job Position");
            }

            if (_schema.JDExperienceID.ToString() == "" || _schema.JDExperienceID.ToString() == null)
            {
                throw new Exception("Experience ID cannot be empty");
            }

            if (_schema.FunctionalAreaID == "" || _schema.FunctionalAreaID == null)
            {
                throw new Exception("Please Select Functional Area");
            }

            if (_schema.JobTitleID == "" || _schema.JobTitleID == null)
            {
                throw new Exception("Please Select Job Title");
            }

            // Zero counts as missing, so a minimum of 0 is rejected even though the min/max
            // comparison below would allow it.
            if (_schema.JDExperienceMinExp == 0 || _schema.JDExperienceMinExp.ToString() == null)
            {
                throw new Exception("Minimum Experience cannot be empty");
            }


            if (_schema.JDExperienceMaxExp == 0 || _schema.JDExperienceMaxExp.ToString() == null)
            {
                throw new Exception("Maximum Experience cannot be empty");
            }

            // Example: min 2 and max 5 passes, min 5 and max 2 throws, and min 3 and max 3 passes
            // because equal values are allowed.
            if (_schema.JDExperienceMinExp > _schema.JDExperienceMaxExp)
            {
                throw new Exception("Min Exp should be less than or equal to Max.Exp");
            }
            if (_schema.JDExperienceType == "" || _schema.JDExperienceType == null)
            {
                throw new Exception("Please Select Experience Type");
            }


        }

        #endregion
    }
}
