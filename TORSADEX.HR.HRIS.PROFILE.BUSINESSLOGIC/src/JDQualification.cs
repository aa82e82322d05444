/*
 * Validates job description qualification records and passes them on to the profile data layer.
 * Each public method gets a fresh data object from ProfileDataFactory and hands it the envelope or
 * the job description ID unchanged. Insert and Edit first take the master record out of the
 * envelope and run validate, so a record that fails a check throws before Create or Update is
 * reached. Remove and the read methods skip validation. The two ID-keyed queries cast that same
 * factory object to IDBJDQualification, so the object must implement both interfaces.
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
    class JDQualification: IBLJDQualification
    {

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDQualification();
            // This is a direct cast, so a master of another type throws InvalidCastException. A
            // null master reaches validate as null and fails on its first property read.
            JDQualificationSchema _schema = (JDQualificationSchema)_envelope.GetMaster();
            validate(_schema);
            return _crud.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDQualification();
            JDQualificationSchema _schema = (JDQualificationSchema)_envelope.GetMaster();
            validate(_schema);
            return _crud.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDQualification();
            return _crud.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDQualification();
            return _crud.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = null;
            _crud = ProfileDataFactory.GetJDQualification();
            return _crud.SelectAll(RecordStatus.All);
        }
        public IEnvelope GetALLJDQualification(string JDID)
        {
            IDBJDQualification _db = (IDBJDQualification)ProfileDataFactory.GetJDQualification();
            return _db.GetALLJDQualification(JDID);
        }

        public IEnvelope GetMaxJDQualificationID(string JDID)
        {
            IDBJDQualification _db = (IDBJDQualification)ProfileDataFactory.GetJDQualification();
            return _db.GetMaxJDQualificationID(JDID);
        }

        private void validate(JDQualificationSchema _schema)
        {
            // The checks run in order, and the first one that fails throws with its own message.
            // Only "" and null are rejected, so a value of spaces passes.
            if (_schema.JobDescriptionID == "" || _schema.JobDescriptionID == null)
                throw new Exception("Please enter Job Position");
           
            if (_schema.JDQualificationID.ToString() == "" || _schema.JDQualificationID.ToString() == null)
                throw new Exception("JD Qualification ID cannot be empty");

            if (_schema.QualificationID == "" || _schema.QualificationID == null)
                throw new Exception("Please select Qualification");

            if (_schema.JDQualificationMajor == "" || _schema.JDQualificationMajor == null)
                throw new Exception("Major Discipline cannot be empty");
        }
    }
}
