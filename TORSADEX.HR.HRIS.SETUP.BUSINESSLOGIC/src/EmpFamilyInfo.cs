using System;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.DATA;


namespace TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC
{
    /// <summary>
    /// Business rules for employee family details; unlike the code tables, no ID is generated here.
    /// </summary>
    public class EmpFamilyInfo : IBLEmpFamilyInfo
    {
        #region IBLOperations Members
        /// <summary>
        /// Function Update Employee Family Information
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmpFamilyInfo();
            EmpFamilyInfoSchema _schema = (EmpFamilyInfoSchema)_envelope.GetMaster();
            validate(_schema);
            return _crud.Update(_envelope);
        }
        /// <summary>
        /// Function To Get All Employee Family Info
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmpFamilyInfo();
            // The status argument is ignored; RecordStatus.All is always passed.
            return _crud.SelectAll(RecordStatus.All);
        }
        /// <summary>
        /// Function Get Emp Familly info By ID
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope GetByID(IEnvelope _envelope)
        {

            ICRUDOperations _crud = SetupDataFactory.GetEmpFamilyInfo();
            return _crud.SelectByID(_envelope);
        }
        /// <summary>
        /// Function To Insert Employee Familly Information
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmpFamilyInfo();
            EmpFamilyInfoSchema _schema = (EmpFamilyInfoSchema)_envelope.GetMaster();

            // Every field checked in validate must be non-blank, so a family record without email
            // or fax number cannot be saved.
            validate(_schema);

            return _crud.Create(_envelope);

        }

        public int GetNextEmployeeCustomOtherCardInfoBySeqNo(string employeeId)
        {
            IDBEmpFamilyInfo _empCusOtherCardInfo = (IDBEmpFamilyInfo)SetupDataFactory.GetEmpFamilyInfo();
            // The next sequence number is the current maximum plus one, e.g. a maximum of 4 gives
            // 5. It is read outside any transaction, so two callers can get the same number.
            return _empCusOtherCardInfo.SelectMaxSequenceNumber(employeeId) + 1;
        }

        private void validate(EmpFamilyInfoSchema _schema)
        {//EFI Name
            // Each field must be non-null; a null value throws NullReferenceException from Trim.
            if (_schema.EFIName.Trim() == "")
                throw new Exception("EFI Name cannot be empty");
            //Email
            if (_schema.EMAIL.Trim() == "")
                throw new Exception("EMAIL cannot be empty");
            //Blood Group   Blood    
            if (_schema.Blood.Trim() == "")
                throw new Exception("Blood cannot be empty");
            //EFIEMPcode
            if (_schema.EFIEMPcode.Trim() == "")
                throw new Exception("EFIEMPCODE cannot be empty");
            //Faxno
            if (_schema.Faxno.Trim() == "")
                throw new Exception("Faxno cannot be empty");
            //NEXTOFKIN
            if (_schema.NextofKin.ToString().Trim() == "")
                throw new Exception("NEXTOFKIN cannot be empty");
            //Relation
            if (_schema.Relation.Trim() == "")
                throw new Exception("Relation cannot be empty");
        }


        #endregion
        #region IBLOperations Members


        /// <summary>
        /// Remove Emp Family info
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _crud = SetupDataFactory.GetEmpFamilyInfo();

            return _crud.Delete(_envelope);
        }

        #endregion

        public IEnvelope GetEmpCODe(RecordStatus _status)
        {
            IDBEmpFamilyInfo _empcode = (IDBEmpFamilyInfo)SetupDataFactory.GetEmpFamilyInfo();
            // The status argument is ignored; RecordStatus.All is always passed.
            return _empcode.EMPCODE(RecordStatus.All);
        }
        public IEnvelope GetonlyCode(IEnvelope _envelope)
        {
            IDBEmpFamilyInfo _schema = (IDBEmpFamilyInfo)SetupDataFactory.GetEmpFamilyInfo();
            return _schema.EMPCODEonly(_envelope);
        }
    }
}
