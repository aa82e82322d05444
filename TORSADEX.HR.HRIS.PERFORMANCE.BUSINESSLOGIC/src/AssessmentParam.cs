/*
 * Business-layer gateway for assessment parameters, routing calls through the IDBAssessmentParam
 * data object from PerformanceDataFactory. Insert is the one write path that validates, requiring
 * a non-zero ID on the master schema before Create, while Edit passes its envelope straight to
 * Update. getMaxID and GetAssessmentParamBySectionID forward to the data layer and return its
 * result unchanged.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentParam: IBLAssessmentParam
    {
        #region IBLOperations Members

        public int Insert( IEnvelope _envelope )
        {
            AssessmentParamSchema _schema = (AssessmentParamSchema)_envelope.GetMaster();
            // Only zero is rejected: ID 0 throws, while 7 or -1 proceeds. The check runs before
            // the data object is fetched, so a failing insert never reaches the factory.
            if (_schema.ID == 0)
                throw new Exception("Assessment Parameter ID could not be null or zero");
            IDBAssessmentParam db = (IDBAssessmentParam)PerformanceDataFactory.GetAssessmentParam();
            return db.Create( _envelope );
        }

        public int Edit( IEnvelope _envelope )
        {
            IDBAssessmentParam db = (IDBAssessmentParam)PerformanceDataFactory.GetAssessmentParam();
            return db.Update( _envelope );
        }

        public int Remove( IEnvelope _envelope )
        {
            return 0;
        }

        public IEnvelope GetByID( IEnvelope _envelope )
        {
            return null;
        }

        public IEnvelope GetAll( RecordStatus _status )
        {
            IDBAssessmentParam db = (IDBAssessmentParam)PerformanceDataFactory.GetAssessmentParam();
            return db.SelectAll( RecordStatus.Active );
        }

        #endregion

        #region IBLAssessmentParam Members

        public int getMaxID()
        {
            IDBAssessmentParam db = (IDBAssessmentParam)PerformanceDataFactory.GetAssessmentParam();
            return db.getMaxID();
        }

        public IEnvelope GetAssessmentParamBySectionID(IEnvelope _envelope )
        {
            IDBAssessmentParam db = (IDBAssessmentParam)PerformanceDataFactory.GetAssessmentParam();
            return db.GetAssessmentParamBySectionID(_envelope);
        }
        #endregion
    }
}
