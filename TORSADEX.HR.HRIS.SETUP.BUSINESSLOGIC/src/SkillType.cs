/*
 * Business rules for skill type records: each method gets a fresh data-layer object from
 * SetupDataFactory and forwards the envelope. Insert runs the SkillTypeSchema through Validate,
 * while Edit does its own inline checks before Update.
 */
using System;

//Custom namespace
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class SkillType : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetSkillType();
            SkillTypeSchema l_SkillType = (SkillTypeSchema)_envelope.GetMaster();
            // The new ID is set on the envelope's schema before Validate runs, so Create sees it,
            // and a rejected record keeps the ID.
            l_SkillType.SkillTypeID = Guid.NewGuid().ToString();
            Validate(l_SkillType);
            return l_crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetSkillType();
            SkillTypeSchema l_SkillType = (SkillTypeSchema)_envelope.GetMaster();
            // A code or title is rejected here only when it equals "" exactly, so " " passes. A
            // null value also passes, since null == "" is false.
            if (l_SkillType.SkillTypeCode == "")
            {
                throw new Exception("Code cannot be empty");
            }

            if (l_SkillType.SkillTypeTitle == "")
            {
                throw new Exception("Title cannot be empty");
            }
            return l_crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetSkillType();
            return l_crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetSkillType();
            return l_crud.SelectByID(_envelope);
            
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetSkillType();
            return l_crud.SelectAll(RecordStatus.Active);
            
        }

        /// <summary>
        /// Rejects a code or title that is empty after Trim, and passes the code to
        /// Utilities.CheckCode between the two checks. A null field throws NullReferenceException
        /// rather than the message.
        /// </summary>
        private void Validate(SkillTypeSchema _schema)
        {
            if (_schema.SkillTypeCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            Utilities.CheckCode(_schema.SkillTypeCode);

            if (_schema.SkillTypeTitle.Trim() == "")
            {
                throw new Exception("Title cannot be empty");
            }
        }
        #endregion
    }
}
