/*
 * Validates insurance plan records and forwards writes, deletes and reads to the insurance plan
 * data object from SetupDataFactory. Unlike Course, Department and LeaveGroup, Insert assigns no
 * new ID, so the schema reaches Create with whatever ID it already carries.
 */
using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;

namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC {
    public class INsurancePlan : IBLInsurancePlan {
        public int Insert(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetInsurancePlan();
            InsurancePLanSchema _ds = (InsurancePLanSchema)_envelope.GetMaster();
            validate(_ds);
            return _cd.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetInsurancePlan();
            InsurancePLanSchema _ds = (InsurancePLanSchema)_envelope.GetMaster();
            validate(_ds);
            return _cd.Update(_envelope);
        }
        public int Remove(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetInsurancePlan();
            return _cd.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope) {
            ICRUDOperations _cd = SetupDataFactory.GetInsurancePlan();
            return _cd.SelectByID(_envelope);
        }


        public IEnvelope GetAll(RecordStatus _status) {
            ICRUDOperations _cd = SetupDataFactory.GetInsurancePlan();
            return _cd.SelectAll(RecordStatus.All);
        }

        /// <summary>
        /// Returns one past the highest sequence number stored for the employee, so a maximum of 3
        /// yields 4. The factory object must also implement IDBInsuranceplan, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public int GetNextEmployeeCustomOtherCardInfoBySeqNo(string employeeId)
        {
            IDBInsuranceplan _db = (IDBInsuranceplan)SetupDataFactory.GetInsurancePlan();
            return _db.SelectMaxSequenceNumber(employeeId) + 1;
        
        }

        /// <summary>
        /// panelorg and plan are trimmed only for the check, and a null value in either throws
        /// NullReferenceException before any message.
        /// </summary>
        private void validate(InsurancePLanSchema _schema)
        {
            if (_schema.panelorg.Trim() == "") throw new Exception("Panel Organization Cannot Be Empty");
            if (_schema.plan.Trim() == "") throw new Exception("Plan cannot be empty");
            DateTime _valid = _schema.validupto;
            _valid = _valid.Date;
            if (_valid.ToString() == "") throw new Exception("Date Should Be Mandoratry");


        }



    }
}
