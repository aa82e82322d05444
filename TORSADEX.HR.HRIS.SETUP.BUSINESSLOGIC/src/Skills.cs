/*
 * Validates skill records and forwards them to the data object from SetupDataFactory.GetSkills,
 * with no transaction or sync logging. Insert stamps a new GUID string as SkillsID before Validate
 * runs. Both Insert and Edit throw from Validate before any write if the code, title or
 * description is blank.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    class Skills : IBLSkills
    {
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetSkills();
            SkillsSchema _schema = (SkillsSchema)_envelope.GetMaster();
            _schema.SkillsID = System.Guid.NewGuid().ToString();
            Validate(_schema);
            return _dataObject.Create(_envelope);

        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetSkills();
            SkillsSchema _schema = (SkillsSchema)_envelope.GetMaster();

            Validate(_schema);
            return _dataObject.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetSkills();
            return _dataObject.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetSkills();
            return _dataObject.SelectByID(_envelope);
        }

        public string SelectSkillDescriptionByID(string SkillID)
        {
            // The factory result is cast to IDBSkills for this extra lookup; if that object does
            // not implement it, the cast throws InvalidCastException.
            IDBSkills dbSkills = (IDBSkills)SetupDataFactory.GetSkills();
            return dbSkills.SelectSkillDescriptionByID(SkillID);
       
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _dataObject = SetupDataFactory.GetSkills();
            return _dataObject.SelectAll(RecordStatus.All);
        }


        /// <summary>
        /// Unlike EmployeeGrade and Religion, a description is also required. A null field throws
        /// NullReferenceException from Trim, and only the first failing check is reported.
        /// </summary>
        private void Validate(SkillsSchema _schema)
        {
            if (_schema.SkillsCode.Trim() == "")
            {
                throw (new Exception("Code cannot be empty"));
            }
            Utilities.CheckCode(_schema.SkillsCode);
            if (_schema.SkillsTitle.Trim() == "")
            {
                throw (new Exception("Title cannot be empty"));
            }
            if (_schema.SkillsDescription.Trim() == "")
            {
                throw (new Exception("Description cannot be empty"));
            }
        }

    }
}
