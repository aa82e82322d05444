/*
 * Business-layer wrapper for reimbursement type setup and its payroll and employee-reimbursement
 * records. Every method fetches a data object from ReimbursementDataFactory.GetTypeOfSetup and
 * forwards its envelope or ID. It uses ICRUDOperations for the standard members and casts to
 * IDBTypesofSetup for the rest. No fields are kept, so calls share no state. The only computation
 * here is in GetNextEmployeeQualificationId, which turns the stored maximum sequence number into
 * the next one.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.DATA;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC
{
    class TypesOfSetup : IBLTypesofSetup
    {
        #region IBLOperations Members

        /// <summary>
        /// Insert and InsertReim reach the same type-setup data object but call different methods,
        /// Create and InsertReim. The method a caller picks decides which data-layer path runs.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _reimTypeSetup = ReimbursementDataFactory.GetTypeOfSetup();
            return _reimTypeSetup.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _reimTypeSetup = ReimbursementDataFactory.GetTypeOfSetup();
            return _reimTypeSetup.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _reimTypeSetup = ReimbursementDataFactory.GetTypeOfSetup();
            return _reimTypeSetup.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotFiniteNumberException();
        }

        /// <summary>
        /// Returns the envelope produced by the data layer's SelectAll for the given status,
        /// without filtering it further.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _groupTypes = ReimbursementDataFactory.GetTypeOfSetup();
            return _groupTypes.SelectAll(_status);

        }
        #endregion

        #region custom methods
        /// <summary>
        /// The next number is the data layer's maximum sequence plus one. A stored maximum of 7
        /// returns 8, and if the data layer reports 0 the result is 1. The whole envelope goes to
        /// SelecttMaxSequenceNumber, so any scoping of the maximum comes from the envelope's
        /// contents.
        /// </summary>
        public int GetNextEmployeeQualificationId(IEnvelope _envelope)
        {            
            IDBTypesofSetup dbgrouptype = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            ReimBursementTypeSchema _Setuptype = (ReimBursementTypeSchema)_envelope.GetMaster();
            return  dbgrouptype.SelecttMaxSequenceNumber(_envelope)+1 ;
        }

        /// <summary>
        /// The master must be a ReimBursementTypeSchema, or the cast throws InvalidCastException
        /// before InsertReim runs. EditReim and DeleteFromApplyReim below carry the same
        /// requirement.
        /// </summary>
        public int InsertReim(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            ReimBursementTypeSchema _Setuptype = (ReimBursementTypeSchema)_envelope.GetMaster();
            return dbreimtypeset.InsertReim(_envelope);
        }

        public int EditReim(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            ReimBursementTypeSchema _Setuptype = (ReimBursementTypeSchema)_envelope.GetMaster();
            return dbreimtypeset.UpdateReim(_envelope);
        }

        public IEnvelope GetByEmployeeId(String EmpId)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.SelectEmployeeId(EmpId);
        }

        public int DeleteFromApplyReim(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            ReimBursementTypeSchema _Setuptype = (ReimBursementTypeSchema)_envelope.GetMaster();
            return dbreimtypeset.DeleteFromApplyReim(_envelope);
        }

        public IEnvelope GetReimTypeTitleByID(String _ID)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.GetReimTypeTitleByID(_ID);
        }

        /// <summary>
        /// From here on, the payroll and employee-reimbursement methods pass the envelope through
        /// untouched and return the data layer's int. They make no schema cast, so the master's
        /// type is checked only by the data layer.
        /// </summary>
        public int InsertReimTypePayroll(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.InsertReimTypePayroll(_envelope);
        }

        public int UpdateReimTypePayroll(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.UpdateReimTypePayroll(_envelope);
        }

        public int DeleteReimTypePayroll(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.DeleteReimTypePayroll(_envelope);
        }

        public int InsertEmpReimPayroll(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.InsertEmpReimPayroll(_envelope);
        }

        public int UpdateEmpReimPayroll(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.UpdateEmpReimPayroll(_envelope);
        }

        public int DeleteEmpReimPayroll(IEnvelope _envelope)
        {
            IDBTypesofSetup dbreimtypeset = (IDBTypesofSetup)ReimbursementDataFactory.GetTypeOfSetup();
            return dbreimtypeset.DeleteEmpReimPayroll(_envelope);
        }
        #endregion
    }
}
