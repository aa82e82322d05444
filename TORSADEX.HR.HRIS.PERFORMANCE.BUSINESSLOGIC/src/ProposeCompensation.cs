/*
 * Passes proposed compensation requests to the proposed compensation data object without
 * validating them. Besides the base operations, it offers filtering by department, section and
 * project, a user's pending approvals and the current salary lookup. It also handles history and
 * status writes and the job-description title for an employee. Each call gets a fresh
 * IDBProposeCompensation view.
 */
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    class ProposeCompensation : IBLProposeCompensation
    {
        #region IBLOperations Members

        public int Insert(IEnvelope _envelope)
        {
            // The as cast gives null if the data object lacks IDBProposeCompensation, which then
            // shows up as NullReferenceException on the call.
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            // Remove never reaches the data layer and always returns 0.
            return 0;
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.SelectByID(_envelope);

        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            // RecordStatus.All is passed whatever _status holds.
            return _assessmentproposecomp.SelectAll(RecordStatus.All);
        }
        #endregion

        public IEnvelope GetDataByDeptSecProj(IEnvelope _envelope)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.GetDataByDeptSecProj(_envelope);
        }

        /// <summary>
        /// Takes the user id and the employee code as separate strings rather than as an envelope.
        /// </summary>
        public IEnvelope MyApprovals(string _userid, string _empcode)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.MyApprovals(_userid, _empcode);
        }

        /// <summary>
        /// The salary comes back as a bare decimal, not an envelope, so the data layer decides what
        /// is returned when no salary is found.
        /// </summary>
        public decimal GetCurrentSalary(IEnvelope _envelope)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.GetCurrentSalary(_envelope);
        }

        /// <summary>
        /// CreateHistory and UpdateStatus are separate calls, and nothing here ties them together
        /// or orders them. A caller that needs both must call each one itself.
        /// </summary>
        public int CreateHistory(IEnvelope _envelope)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.CreateHistory(_envelope);
        }

        public int UpdateStatus(IEnvelope _envelope)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.UpdateStatus(_envelope);            
        }

        /// <summary>
        /// Forwards to SelectJDTitleBybyEmpID, and the employee id is a string here.
        /// </summary>
        public IEnvelope GetJDTitleBybyEmpID(string _empid)
        {
            IDBProposeCompensation _assessmentproposecomp = PerformanceDataFactory.GetProposeCompensation() as IDBProposeCompensation;
            return _assessmentproposecomp.SelectJDTitleBybyEmpID(_empid);     
        }
    }
}
