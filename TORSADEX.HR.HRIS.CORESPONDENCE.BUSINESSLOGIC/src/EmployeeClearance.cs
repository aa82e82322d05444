/*
 * Passes clearance requests straight to data objects obtained from CorespondenceDataFactory, and
 * no method here checks or changes the envelope or codes first. Most methods use the object from
 * GetEmpClearance. GetByID and GetAllDocuments use GetClearance, GetAll uses GetDocument, and
 * getTargetAchievement uses the factory method of the same name. Each result is cast with as,
 * which yields null when the object lacks the interface, so a mismatch shows up as a
 * NullReferenceException on the next line. The class has no fields and asks the factory for its
 * data object on every call.
 */
#region "USING"
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.DATA;
#endregion

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    class EmployeeClearance : IBLEmployeeClearance
    {
        #region "IBLOperations Members"
        /// <summary>
        /// Reads from the document data object, not the clearance one, and always with
        /// RecordStatus.All whatever status is passed.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBDocument _docuemnt = CorespondenceDataFactory.GetDocument() as IDBDocument;
            return _docuemnt.SelectAll(RecordStatus.All);
        }

        #endregion

        #region"Insert"
        public int Insert(IEnvelope _envelope)
        {
            IDBEmployeeClearance _empclearace = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
            return _empclearace.Create(_envelope);
        }
        #endregion
        #region"Edit"
        public int Edit(IEnvelope _envelope)
        {
            IDBEmployeeClearance _empclearace = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
            return _empclearace.Update(_envelope);
        }
        #endregion
        /// <summary>
        /// Unlike Edit, which hands Update only the envelope, this also passes the employee code
        /// and action code to the data layer's Update_EmpClearance.
        /// </summary>
        public int Update_EmpClearance(IEnvelope _envelope ,string EmpCode, string EmpAct_Code)
        {
            IDBEmployeeClearance _empclearace = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
            return _empclearace.Update_EmpClearance(_envelope, EmpCode, EmpAct_Code);
        }

        public int Remove(IEnvelope _envelope)
        {
            IDBEmployeeClearance _empclearace = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
            return _empclearace.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            // Takes its data object from GetClearance rather than GetEmpClearance, which Insert,
            // Edit and Remove use, so reads by ID may reach a different object than writes.
            IDBEmployeeClearance _empclaerance = CorespondenceDataFactory.GetClearance() as IDBEmployeeClearance;
            return _empclaerance.SelectByID(_envelope);
        }
         public IEnvelope GetAllDocuments(IEnvelope _envelope)
         {
             IDBEmployeeClearance _empclaerance = CorespondenceDataFactory.GetClearance() as IDBEmployeeClearance;
             return _empclaerance.GetAllDocuments(_envelope);
         }
         public IEnvelope GetEmpClearance(IEnvelope _envelope)
         {
             IDBEmployeeClearance _dbemclearance = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _dbemclearance.GetEmpClearance(_envelope);
         }
         /// <summary>
         /// The envelope goes to SelectClearanceBySearch as it is, and nothing in this method looks
         /// up the logged-in user.
         /// </summary>
         public IEnvelope GetClearanceBy_CurrentloginUserEmpID(IEnvelope _envelope)
        {
             IDBEmployeeClearance _empclaerance = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empclaerance.SelectClearanceBySearch(_envelope);
        }
         public IEnvelope GetReasonForLeavingBySearch(IEnvelope _envelope)
         {
             IDBEmployeeClearance _empclearancewf = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empclearancewf.GetReasonForLeaving(_envelope);
         }
        public IEnvelope GetAllEmployeesBySearch(IEnvelope _envelope)
         {
               IDBEmployeeClearance _empclearancewf = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empclearancewf.GetAllEmployees(_envelope);
         }
         public IEnvelope GetAllEmpWithDept(IEnvelope _envelope)
         {
             IDBEmployeeClearance _empclearancewf = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empclearancewf.SelectAllEmployeesWithDepartment(_envelope);
         }
         /// <summary>
         /// Calls GetAllDocuments on the GetEmpClearance object, whereas GetAllDocuments above
         /// calls the same method on the GetClearance object.
         /// </summary>
         public IEnvelope GetStatusCount(IEnvelope _envelope)
         {
             IDBEmployeeClearance _empclearancewf = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empclearancewf.GetAllDocuments(_envelope);
         }        
         /// <summary>
         /// Goes back through CorespondenceBLFactory.getClearanceForm to a business object and
         /// calls its GetClearanceBy_CurrentloginUserEmpID. If that object is an EmployeeClearance,
         /// the call ends at SelectClearanceBySearch.
         /// </summary>
         public IEnvelope GetWFBySearch(IEnvelope _envelope)
         {
             IBLEmployeeClearance _empclearance = CorespondenceBLFactory.getClearanceForm();
             return _empclearance.GetClearanceBy_CurrentloginUserEmpID(_envelope);
         }


         public IEnvelope GetEmpClearanceByEmpCode(IEnvelope _envelope)
         {
             IDBEmployeeClearance _empsettlementfnFnf = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empsettlementfnFnf.CheckEmpClearanceByEmpCode(_envelope);
         }

         public IEnvelope GetEmpClearanceByEmpActCode(IEnvelope _envelope)
         {
             IDBEmployeeClearance _empsettlementfnFnf = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empsettlementfnFnf.CheckEmpClearanceByEmpActCode( _envelope);
         }

         public bool CheckEmpClearanceByEmpCodeandEmpActCode(string Emp_code, string EmpAct_code)
         {
             IDBEmployeeClearance _empsettlementfnFnf = CorespondenceDataFactory.GetEmpClearance() as IDBEmployeeClearance;
             return _empsettlementfnFnf.CheckEmpClearanceByEmpCodeandEmpActCode(Emp_code, EmpAct_code);
         }

         /// <summary>
         /// Expects the factory's getTargetAchievement object to implement IDBEmployeeClearance. If
         /// it does not, as gives null and the following call throws.
         /// </summary>
         public IEnvelope getTargetAchievement(IEnvelope _envelope)
         {
             IDBEmployeeClearance _performance = CorespondenceDataFactory.getTargetAchievement() as IDBEmployeeClearance;
             return _performance.getTargetAchievement(_envelope);
         }
    }
}
