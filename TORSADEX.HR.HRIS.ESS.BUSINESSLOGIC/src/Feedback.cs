/*
 * Feedback records and a set of family-info lookups go through here to the object
 * EssDataFactory.GetFeedback returns, fetched fresh on each call. Insert and Edit validate the
 * master FeedbackSchema before Create or Update, while the other methods forward their arguments
 * unchanged. Calls beyond the CRUD set cast that object to IDBFeedback or IDBFamilyInfo, and each
 * cast throws InvalidCastException if the object lacks that interface.
 */
using System;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC
{
    class Feedback : ESS.CORE.IBLFeedback
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetFeedback();
            FeedbackSchema _schema = (FeedbackSchema)_envelope.GetMaster();
            validate(_schema);
            return dbobj.Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetFeedback();
            FeedbackSchema _schema = (FeedbackSchema)_envelope.GetMaster();
            validate(_schema);
            return dbobj.Update(_envelope);
        }
        /// <summary>
        /// Only the two ID strings are passed on. No envelope or validate is involved, so empty IDs
        /// reach UpdateReplayTag as given.
        /// </summary>
        public int UpdateRepalyTag(string _fedid, string _empid)
        {
            IDBFeedback dbobj = (IDBFeedback)EssDataFactory.GetFeedback();
            return dbobj.UpdateReplayTag(_fedid, _empid);
        }
        public int Remove(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetFeedback();
            return dbobj.Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            ICRUDOperations dbobj = EssDataFactory.GetFeedback();
            return dbobj.SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations dbobj = EssDataFactory.GetFeedback();
            return dbobj.SelectAll(_status);
        }
        public IEnvelope GetAllFeedBack()
        {
            IDBFeedback dbobj = (IDBFeedback)EssDataFactory.GetFeedback();
            return dbobj.SelectAllFeedBack();
        }
        public IEnvelope GetFeedBackByCriteria(IEnvelope _envelope)
        {
            IDBFeedback dbobj = (IDBFeedback)EssDataFactory.GetFeedback();
            return dbobj.SelectFeedBackByCriteria(_envelope);
        }

        public IEnvelope GetfamilyInfoByEmpID(IEnvelope _envelope)
        {
            IDBFamilyInfo dbobj = (IDBFamilyInfo)EssDataFactory.GetFeedback();
            return dbobj.SelectfamilyInfoByEmpID(_envelope);
        }
        public int GetNextEmpFamilyInfoSeqNo(String employeeId)
        {
            IDBFamilyInfo dbobj = (IDBFamilyInfo)EssDataFactory.GetFeedback();
            // The data call's result is raised by one before it is returned, so a result of 3
            // gives 4 and a result of 0 gives 1.
            return dbobj.SelectNextEmpFamilyInfoSeqNo(employeeId) + 1;
        }

        public IEnvelope GetAllBloodGroup()
        {
            IDBFamilyInfo dbobj = (IDBFamilyInfo)EssDataFactory.GetFeedback();
            return dbobj.SelectAllBloodGroup();
        }

        public IEnvelope GetAllRelations()
        {
            IDBFamilyInfo dbobj = (IDBFamilyInfo)EssDataFactory.GetFeedback();
            return dbobj.SelectAllRelations();
        }
        #endregion

        /// <summary>
        /// An empty or null employee ID or title throws. The employee ID is checked first, so a
        /// record missing both reports only the employee ID, and no other field is checked.
        /// </summary>
        void validate(FeedbackSchema _schema)
        {
            if ((_schema.EmployeeID == string.Empty || _schema.EmployeeID == null)) throw new Exception("Employee ID cannot be empty");
            if (string.IsNullOrEmpty(_schema.Title) || _schema.Title == null) throw new Exception("Title cannot be empty");
        }
    }
}
