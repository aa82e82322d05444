/*
 * Business-layer entry for assessment paper types, in which GetAll is the method that reaches the
 * data layer, through PerformanceDataFactory; the class keeps no state between calls.
 */
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    class AssessmentPaperType : IBLOperations
    {
        #region IBLOperations Members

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

        /// <summary>
        /// Ignores _status and always asks for All paper types.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            // The factory result is used through the plain ICRUDOperations interface, so no cast
            // is needed to reach SelectAll.
            ICRUDOperations AssessmentSectionData = PerformanceDataFactory.GetAssesmentPaperType();
            return AssessmentSectionData.SelectAll(RecordStatus.All);
        }
        #endregion
    }
}
