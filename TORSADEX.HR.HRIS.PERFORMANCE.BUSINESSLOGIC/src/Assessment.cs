/*
 * Business-layer front for assessment records. Each method gets a new data object from
 * PerformanceDataFactory, casts it to IDBAssessment and passes the envelope or arguments through
 * unchanged, returning the data layer's result. No state is kept between calls, so the methods can
 * be called in any order. Insert is the one method that reads the envelope before delegating: it
 * rejects a master record whose ID is zero. The explicit casts mean that a factory object lacking
 * IDBAssessment fails with InvalidCastException before any data call is made.
 */
using TORSADEX.HR.HRIS.CORE;
using DataFactory = TORSADEX.HR.HRIS.PERFORMANCE.DATA.PerformanceDataFactory;
using System;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Data.OleDb;
using System.Data;
using System.Transactions;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    internal class Assessment : IBLAssessment
    {
               #region IBLManager Members

        public int Insert(IEnvelope _envelope)
        {
            // The envelope's master must be an AssessmentSchema; a master of any other type throws
            // InvalidCastException here, before the data layer is touched.
            AssessmentSchema askassessmentSchema = ((AssessmentSchema)_envelope.GetMaster());
            // A zero ID is rejected before Create runs, so the caller must set the ID itself; a
            // record with ID 0 is never handed to the data layer by this method.
            if (askassessmentSchema.ID == 0)
            {
                throw new Exception("Assessment ID could not be null or zero");
            }
            // A fresh data object is fetched on every call, and none is cached on this class.
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.Create(_envelope);


        }

        public int Edit(IEnvelope _envelope)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            return 0;
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            return null;
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            // The _status argument is not used; RecordStatus.All is always passed.
            return idb.SelectAll(RecordStatus.All);
        }

        #endregion

        public int GetMaxID()
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.GetMaxID();
        }
        public IEnvelope GetAssessByPlanCndYear(IEnvelope _envelope)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.GetAssessByPlanCndYear(_envelope);
        }

        public int UpdateStatus(IEnvelope _envelope)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.UpdateStatus(_envelope);
        }

        public IEnvelope GetNextAssessor(IEnvelope _envelope)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.GetNextAssessor(_envelope);
        }

        public IEnvelope GetScoreFromPreviousStage(IEnvelope _envelope)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.GetScoreFromPreviousStage(_envelope);
        }
        public IEnvelope GetStatusFromPreviousStage(IEnvelope _envelope)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.GetStatusFromPreviousStage(_envelope);
        }
        public IEnvelope GetByPlanStageId(int Id)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.SelectByPlanStageId(Id);
        }
        /// <summary>
        /// The department ID is passed as a string and goes to the data layer unchanged; this layer
        /// does no parsing or checking of it.
        /// </summary>
        public IEnvelope GetBellSetupValuesbyDepartmentID(string _DepartID)
        {
            IDBAssessment idb = (IDBAssessment)DataFactory.GetAssessment();
            return idb.SelectBellSetupValuesbyDepartmentID(_DepartID);
        }
    }
}
