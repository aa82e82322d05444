/*
 * Validates job description skill records and passes them on to the profile data layer, following
 * the same steps as the qualification logic. Every method gets a new data object from
 * ProfileDataFactory.GetJDSkills and passes its input straight through. Insert and Edit validate
 * the envelope's master record first, so an incomplete skill throws before Create or Update runs.
 * GetAll hands on the caller's status filter unchanged. The ID-keyed queries reach their methods
 * by casting the same object to IDBJDSkills.
 */
using System;
using System.Linq;
using System.Data.Common;
using TORSADEX.HR;
using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.PROFILE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.DATA;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    class JDSkills : IBLJDSkills
    {

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDSkills();
            // If the master is not a JDSkillsSchema, the cast throws. A null master makes validate
            // throw NullReferenceException.
            JDSkillsSchema _schema = (JDSkillsSchema)_envelope.GetMaster();
            validate(_schema);
            return _crud.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDSkills();
            JDSkillsSchema _schema = (JDSkillsSchema)_envelope.GetMaster();
            validate(_schema);
            return _crud.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDSkills();
            return _crud.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDSkills();
            return _crud.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDSkills();
            return _crud.SelectAll(_status);
        }

        public IEnvelope GetALLJDSkills(string JDID)
        {
            IDBJDSkills _db = (IDBJDSkills)ProfileDataFactory.GetJDSkills();
            return _db.GetALLJDSkills(JDID);
        }
        public IEnvelope GetMaxJDSkillID(string JDID)
        {
            IDBJDSkills _db = (IDBJDSkills)ProfileDataFactory.GetJDSkills();
            return _db.GetMaxJDSkillID(JDID);
        }

        private void validate(JDSkillsSchema _schema)
        {
            // The order of the checks decides which message the caller sees when several fields
            // are missing. A value made only of spaces is not rejected.
            if (_schema.JobDescriptionID == "" || _schema.JobDescriptionID == null)
                throw new Exception("Please enter Job Position");
            if (_schema.JDSkillsID.ToString() == "" || _schema.JDSkillsID.ToString() == null)
                throw new Exception("JD Skill ID cannot be empty");
            if (_schema.SkillsID == "" || _schema.SkillsID == null)
                throw new Exception("Please Select Skill");
            if (_schema.JDSkillsLevel == "" || _schema.JDSkillsLevel == null)
                throw new Exception("Please Select Skills Level");

        }
    }
}
