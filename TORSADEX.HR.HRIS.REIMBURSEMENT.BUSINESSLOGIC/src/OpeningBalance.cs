/*
 * Business-layer entry point for reimbursement opening balances and their utilized-detail rows.
 * Each method obtains a data object from ReimbursementDataFactory on every call, either
 * GetOpeningBalance or GetOpeningUtilizedDetail, and forwards its arguments. It casts to
 * IDBOpeningBalance or IDBOpeningUtilizedDetail when it needs more than ICRUDOperations. The class
 * holds no fields, so calls share no state and need no particular order. Its only logic of its own
 * is in the two detail inserts, which assign a new GUID key to the master record before handing
 * the envelope down.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.DATA;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC
{
    class OpeningBalance :IBLOpeningBalance
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Goes through the generic ICRUDOperations Update, unlike UpdateOpeningBal below, which
        /// calls the IDBOpeningBalance-specific update on the same kind of data object.
        /// </summary>
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations _openingBal = ReimbursementDataFactory.GetOpeningBalance();
            return _openingBal.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            throw new NotFiniteNumberException();
        }
               

        #endregion

        #region custom methods
        /// <summary>
        /// Passes the three criteria strings through unchanged. Any parsing or matching on them
        /// happens in the data layer's SelectAttendancebyCri.
        /// </summary>
        public IEnvelope GetAttendancebyCri (string _cri, string _type, string _group)
        {
            IDBOpeningBalance _openingBal = (IDBOpeningBalance) ReimbursementDataFactory.GetOpeningBalance();
            return _openingBal.SelectAttendancebyCri(_cri, _type, _group);
        }

        public IEnvelope GetEmpBenefitinfobyCri(string _empId, string currentPeriod)
        {
            IDBOpeningBalance _openingBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            return _openingBal.SelectEmpBenefitinfobyCri(_empId, currentPeriod);
        }

        
        /// <summary>
        /// The envelope's master must be an OpeningUtilizedDetailSchema, or the cast throws
        /// InvalidCastException before anything is written. DetailID is overwritten with a new GUID
        /// string, so a value set by the caller is discarded, and inserting the same envelope twice
        /// gives two different keys.
        /// </summary>
        public int InsertDetail(IEnvelope _envelope)
        {
            IDBOpeningUtilizedDetail _openingBaldetail = (IDBOpeningUtilizedDetail)ReimbursementDataFactory.GetOpeningUtilizedDetail();
            OpeningUtilizedDetailSchema _openingdetailschema = (OpeningUtilizedDetailSchema)_envelope.GetMaster();
            _openingdetailschema.DetailID = Guid.NewGuid().ToString();
            return _openingBaldetail.Create(_envelope);
        }

        public string GetEmpCodeByID(string _id)
        {
            IDBOpeningUtilizedDetail _openingBaldetail = (IDBOpeningUtilizedDetail)ReimbursementDataFactory.GetOpeningUtilizedDetail();
            return _openingBaldetail.SelectEmpCodeByID(_id);
        }

        /// <summary>
        /// Stamps the master with a new GUID in the same way as InsertDetail, then sends the
        /// envelope to the payroll-side insert. Calling both methods for one record therefore
        /// produces two independent keys.
        /// </summary>
        public int InsertReimUtilDetailPayroll(IEnvelope _envelope)
        {
            IDBOpeningUtilizedDetail dbOpening = (IDBOpeningUtilizedDetail)ReimbursementDataFactory.GetOpeningUtilizedDetail();
            OpeningUtilizedDetailSchema _openingdetailschema = (OpeningUtilizedDetailSchema)_envelope.GetMaster();
            _openingdetailschema.DetailID = Guid.NewGuid().ToString();
            return dbOpening.InsertReimUtilDetailPayroll(_envelope);
        }

        /// <summary>
        /// Table and column names are passed through as given. This layer does not check them, so
        /// callers must supply names the data layer accepts.
        /// </summary>
        public int GetMaxIDByTablename(String _tablename, String _columnname)
        {
            IDBOpeningBalance _openingBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            return _openingBal.GetMaxIDByTablename(_tablename, _columnname);
        }

        public IEnvelope GetCalenderMonthsByCri(string _year, string _period)
        {
            IDBOpeningBalance dbCalendar = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            return dbCalendar.GetCalenderMonthsByCri(_year, _period);
        }

        /// <summary>
        /// CreateOpeningBal and CreateOpeningBalPayroll each forward the whole envelope, and
        /// neither calls the other, so a caller that needs the record on both sides must call both.
        /// </summary>
        public int CreateOpeningBal(IEnvelope _envelope)
        {
            IDBOpeningBalance dbOpeningBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            OpeningBalanceSchema _openingschema = (OpeningBalanceSchema)_envelope.GetMaster();
            
            return dbOpeningBal.CreateOpeningBal(_envelope);
        }

        public int CreateOpeningBalPayroll(IEnvelope _envelope)
        {
            IDBOpeningBalance dbOpeningBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            OpeningBalanceSchema _openingschema = (OpeningBalanceSchema)_envelope.GetMaster();

            return dbOpeningBal.CreateOpeningBalPayroll(_envelope);
        }

        public int UpdateOpeningBal(IEnvelope _envelope)
        {
            IDBOpeningBalance dbOpeningBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            OpeningBalanceSchema _openingschema = (OpeningBalanceSchema)_envelope.GetMaster();
            return dbOpeningBal.UpdateOpeningBal(_envelope);
        }

        public int UpdateOpeningBalPayroll(IEnvelope _envelope)
        {
            IDBOpeningBalance dbOpeningBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            OpeningBalanceSchema _openingschema = (OpeningBalanceSchema)_envelope.GetMaster();
            return dbOpeningBal.UpdateOpeningBalPayroll(_envelope);
        }

        public int DeleteOpeningBal(IEnvelope _envelope)
        {
            IDBOpeningBalance dbOpeningBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            return dbOpeningBal.DeleteOpeningBal(_envelope);
        }

        public int DeleteOpeningBalPayroll(IEnvelope _envelope)
        {
            IDBOpeningBalance dbOpeningBal = (IDBOpeningBalance)ReimbursementDataFactory.GetOpeningBalance();
            return dbOpeningBal.DeleteOpeningBalPayroll(_envelope);
        }
        #endregion
    }
}
