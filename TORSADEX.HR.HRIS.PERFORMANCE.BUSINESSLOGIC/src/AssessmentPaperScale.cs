/*
 * Business-layer wrapper for assessment paper scales that sends its read requests to the data
 * object from PerformanceDataFactory.GetAssessmentPaperScale and returns the results. The methods
 * are independent and keep no state. GetNextId is the only method that changes a value before
 * returning it.
 */
using TORSADEX.HR.HRIS.CORE;
using DataFactory = TORSADEX.HR.HRIS.PERFORMANCE.DATA.PerformanceDataFactory;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
   public class AssessmentPaperScale : IBLAssessmentPaperScale
    {
        #region IBLAssessmentPaperScale Members

        public int Insert(IEnvelope _envelope)
        {
            return 0;
        }

        public int Edit(IEnvelope _envelope)
        {
            return 0;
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
            
            // 'as' yields null when the factory object lacks IDBAssessmentPaperScale, and the next
            // line would then throw NullReferenceException rather than InvalidCastException;
            // GettotalSacle and GetNextId use a direct cast instead.
            IDBAssessmentPaperScale idb = DataFactory.GetAssessmentPaperScale() as IDBAssessmentPaperScale;
            // _status is not passed on: the data layer always receives RecordStatus.All.
            return idb.SelectAll(RecordStatus.All);
        }

        public IEnvelope SelectByRating(IEnvelope _envelope)
        {
            
            IDBAssessmentPaperScale idb = DataFactory.GetAssessmentPaperScale() as IDBAssessmentPaperScale;
            return idb.SelectByRating(_envelope);
        }

        public int ScaleTotalCount(IEnvelope _envelope)
        {
            
            IDBAssessmentPaperScale idb = DataFactory.GetAssessmentPaperScale() as IDBAssessmentPaperScale;
            return idb.ScaleTotalCount(_envelope);
        }

        public IEnvelope GettotalSacle(string _scale)
        {
            IDBAssessmentPaperScale idb = (IDBAssessmentPaperScale)DataFactory.GetAssessmentPaperScale();
            return idb.SelecttotalSacle(_scale);


        }

        public int GetNextId()
        {
            IDBAssessmentPaperScale assessmentPaper = (IDBAssessmentPaperScale)DataFactory.GetAssessmentPaperScale();
            // Adds one to the data layer's value. If SelectNextId returns 7, this method returns
            // 8.
            return assessmentPaper.SelectNextId() + 1;
        }

        #endregion
    }
}
