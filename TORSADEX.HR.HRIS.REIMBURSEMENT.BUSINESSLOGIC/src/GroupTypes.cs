/*
 * Business-layer wrapper for reimbursement group types. Every method asks
 * ReimbursementDataFactory.GetGroupTypes for a data-layer object, passes the envelope, status or
 * ID string straight through, and returns that object's int or envelope unchanged. The class keeps
 * no fields, so calls share no state and can come in any order. Standard CRUD goes through the
 * ICRUDOperations view, while the payment, lookup and payroll methods cast the same object to
 * IDBGroupTypes to reach its extra queries.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.DATA;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC
{
    class GroupTypes : IBLGROUPTYPES
    {

        #region IBLOperations Members

        /// <summary>
        /// Returns whatever value the data layer's Create reports. No validation happens at this
        /// layer, so any checks on the envelope belong to the caller or the data object.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations _groupTypes = ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _groupTypes = ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations _groupTypes = ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotFiniteNumberException();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations _groupTypes = ReimbursementDataFactory.GetGroupTypes();
            return  _groupTypes.SelectAll(_status);
          
        }
        #endregion
        #region custom methods
        /// <summary>
        /// The explicit cast to IDBGroupTypes throws InvalidCastException if the factory's object
        /// does not implement that interface. The same holds for every custom method below.
        /// </summary>
        public IEnvelope GetPayment(RecordStatus _status)
        {
            IDBGroupTypes _groupTypes = (IDBGroupTypes)ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.SelectPayment(_status);

        }

        
        public IEnvelope GetGroupByTypeId(String Type)
        {
            IDBGroupTypes _groupTypes = (IDBGroupTypes)ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.SelectGroupByTypeId(Type);
        }


        public IEnvelope GetReimGroupTitleByID(String _ID)
        {
            IDBGroupTypes _groupTypes = (IDBGroupTypes)ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.GetReimGroupTitleByID(_ID);
        }

        public int InsertReimGroupPayroll(IEnvelope _envelope)
        {
            IDBGroupTypes _groupTypes = (IDBGroupTypes)ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.InsertReimGroupPayroll(_envelope);
        }

        public int UpdateReimGroupPayroll(IEnvelope _envelope)
        {
            IDBGroupTypes _groupTypes = (IDBGroupTypes)ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.UpdateReimGroupPayroll(_envelope);
        }

        public int DeleteReimGroupPayroll(IEnvelope _envelope)
        {
            IDBGroupTypes _groupTypes = (IDBGroupTypes)ReimbursementDataFactory.GetGroupTypes();
            return _groupTypes.DeleteReimGroupPayroll(_envelope);
        }
        #endregion
    }
}
