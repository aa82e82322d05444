/*
 * Business rules for plan setup records, in the same pattern as the other setup classes. Each call
 * gets a new data-layer object from SetupDataFactory. The PlanSetupSchema from the envelope's
 * master slot is validated before Insert and Edit write it. Extra lookups reach queries outside
 * ICRUDOperations by casting that object to IDBPlanSetup.
 */
using System;
using System.Transactions;

//custom namespace
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    internal class PlanSetup : IBLPlanSetup
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetPlanSetup();
            PlanSetupSchema l_PlanSetup = (PlanSetupSchema)_envelope.GetMaster();
            // PLAN_ID is a new GUID string written onto the envelope's schema before validation,
            // so Create receives it with the rest of the record.
            l_PlanSetup.PLAN_ID = Guid.NewGuid().ToString();
            validate(l_PlanSetup);
            return l_crud.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetPlanSetup();
            PlanSetupSchema l_PlanSetup = (PlanSetupSchema)_envelope.GetMaster();
            validate(l_PlanSetup);
            return l_crud.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetPlanSetup();
            return l_crud.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetPlanSetup();
            return l_crud.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations l_crud = SetupDataFactory.GetPlanSetup();
            return l_crud.SelectAll(RecordStatus.Active);
        }

        public IEnvelope GetAllPlanSetup(RecordStatus _status)
        {
            IDBPlanSetup l_iCRUD = (IDBPlanSetup)SetupDataFactory.GetPlanSetup();
            return l_iCRUD.SelectAllPlanSetup();
        }

        /// <summary>
        /// Three required text fields are checked in order: PLAN_CODE, IP_PANELORGANIZATION, then
        /// IP_COVERAGETYPE. The first one that is empty after Trim throws; for example, a coverage
        /// type of "   " is rejected. There is no Utilities.CheckCode call, and a null field throws
        /// NullReferenceException.
        /// </summary>
        private void validate(PlanSetupSchema _schema)
        {
            if (_schema.PLAN_CODE.Trim() == "")
            {
                throw new Exception("Limit cannot be empty");
            }
            if (_schema.IP_PANELORGANIZATION.Trim() == "")
            {
                throw new Exception("Panel Organization cannot be empty");
            }
            if (_schema.IP_COVERAGETYPE.Trim() == "")
            {
                throw new Exception("Coverage Type cannot be empty");
            }
        }

        #endregion

        #region IBLPlanSetup Members

        public int InsertWithSyncLog(IEnvelope _envelope)
        {

            return 1;
        }

        public int EditWithSyncLog(IEnvelope _envelope)
        {

            return 1;
        }

        public int DeleteWithSyncLog(IEnvelope _envelope)
        {

            return 1;
        }

        #endregion

        /// <summary>
        /// Casts the factory object to IDBPlanSetup; an object without that interface throws
        /// InvalidCastException. The name goes to the data layer unchanged.
        /// </summary>
        public string GetPlanSetupIDbyName(string Name)
        {
            IDBPlanSetup l_IDB = (IDBPlanSetup)SetupDataFactory.GetPlanSetup();
            return l_IDB.SelectPlanSetupIDbyName(Name);
        }
    }
}
