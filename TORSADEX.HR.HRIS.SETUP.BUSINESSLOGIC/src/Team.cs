/*
 * Business rules for team records: each call gets a new data-layer object from SetupDataFactory
 * and forwards the envelope, with Insert and Edit first checking the TeamSchema in the envelope's
 * master slot.
 */
using System;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class Team : IBLOperations
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTeam();
            TeamSchema l_Team = (TeamSchema)_envelope.GetMaster();
            validate(l_Team);
            // The ID is assigned after validate, so a rejected schema keeps whatever ID it had;
            // Create then receives the new GUID through the same envelope.
            l_Team.ID = Guid.NewGuid().ToString();
            return l_crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTeam();
            TeamSchema l_Team = (TeamSchema)_envelope.GetMaster();
            validate(l_Team);
            return l_crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTeam();
            return l_crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTeam();
            return l_crud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetTeam();
            return l_crud.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        /// Only blankness is checked: TeamCode and Name must be non-empty after Trim, so " " fails.
        /// The code is not passed to Utilities.CheckCode, and a null field throws
        /// NullReferenceException.
        /// </summary>
        private void validate(TeamSchema _schema)
        {
            if (_schema.TeamCode.Trim() == "")
            {
                throw new Exception("Code cannot be empty");
            }

            if (_schema.Name.Trim() == "")
            {
                throw new Exception("Team Name cannot be empty");
            }
        }
        #endregion
    }
}
