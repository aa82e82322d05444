/*
 * Business-layer gateway for assessment papers. Each method fetches the paper data object from
 * PerformanceDataFactory, forwards the envelope and passes back its result. Insert and Edit repeat
 * the same two checks on the master schema before writing, rejecting an empty code or description
 * with an exception. The two extra members reach their data-layer calls through an as-cast to
 * IDBAssessmentPaper.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentPaper: IBLAssessmentPaper
    {
        #region IBLOperations Members

        public int Insert( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssesmentPaper();
            AssessmentPaperSchema _schema = (AssessmentPaperSchema)_envelope.GetMaster();

            // The comparison is exact, so "  " passes, and a null code also passes because string
            // equality between null and "" is false. The code is checked before the description,
            // so a record missing both reports the code message.
            if (_schema.PaperCode == "")
                throw new System.Exception("Code cannot be empty");
            if (_schema.PaperDescription == "")
                throw new System.Exception("Description cannot be empty");
            return db.Create( _envelope );
        }

        public int Edit( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssesmentPaper();
            AssessmentPaperSchema _schema = (AssessmentPaperSchema)_envelope.GetMaster();

            if (_schema.PaperCode == "")
                throw new System.Exception("Code cannot be empty");
            if (_schema.PaperDescription == "")
                throw new System.Exception("Description cannot be empty");
            return db.Update( _envelope );
        }

        public int Remove( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssesmentPaper();
            return db.Delete( _envelope );
        }

        public IEnvelope GetByID( IEnvelope _envelope )
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssesmentPaper();
            return db.SelectByID( _envelope );
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            ICRUDOperations db = PerformanceDataFactory.GetAssesmentPaper();
            return db.SelectAll( RecordStatus.Active );
        }

        #endregion

        #region IBLAssessmentPaper Members

        public int SaveFormPaperParam(IEnvelope _envelope)
        {
            // The as-cast yields null when the object lacks IDBAssessmentPaper, so a mismatch
            // would surface as a NullReferenceException on the next line rather than an
            // InvalidCastException.
            IDBAssessmentPaper db = PerformanceDataFactory.GetAssesmentPaper() as IDBAssessmentPaper;
            return db.SaveFormPaperParam(_envelope);
        }

        public int GetMaxId()
        {
            IDBAssessmentPaper db = PerformanceDataFactory.GetAssesmentPaper() as IDBAssessmentPaper;
            return db.GetMaxId();
        }
        #endregion
    }
}
