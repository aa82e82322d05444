/*
 * Assessment section operations in the business layer. Each method asks PerformanceDataFactory for
 * the section data object, casts it to IDBAssessmentSection and hands the envelope or argument
 * straight to the matching data call, returning its result unchanged. Insert is the one method
 * that checks its input before writing: it rejects a master record whose ID is 0, so the ID has to
 * be set before Insert is called. GetMaxID exposes the data layer's current highest section ID. No
 * fields are kept, so the methods carry no state from one call to the next.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.DATA;
namespace TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC
{
    public class AssessmentSection : IBLAssessmentSection
    {
        #region IBLAssessmentSection Members
        public int Insert(IEnvelope _envelope)
        {
            // GetMaster must return an AssessmentSectionSchema; any other type makes the cast
            // throw InvalidCastException before the data layer is touched.
            AssessmentSectionSchema AssessmentSection = ((AssessmentSectionSchema)(_envelope.GetMaster()));
            // An ID of 0 is treated as unset; a negative ID passes this check and is sent on to
            // Create.
            if (AssessmentSection.ID == 0 )
            {
                throw new Exception("Assessment Parameter ID could not be null or zero");
            }
            // The explicit cast throws InvalidCastException if the factory's object does not
            // implement IDBAssessmentSection, and the same cast is repeated in every method below.
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            // Unlike Insert, Edit makes no ID check, so the envelope goes to Update exactly as
            // received.
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
           
            return AssessmentSectionData.Update(_envelope);
        }

        public int UpdateSectionByTargeTemplate(IEnvelope _envelope)
        {
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();

            return AssessmentSectionData.UpdateSectionByTargeTemplate(_envelope);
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
        /// Ignores _status and always reads All records.
        /// </summary>
        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.SelectAll(RecordStatus.All);
        }
        #endregion
        public int GetMaxID()
        {
            // Returns whatever the data layer reports as the highest section ID; this method does
            // not add one to it.
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.GetMaxID();
        }

        public double GetTotalScore(IEnvelope _envelope)
        {
            // The score is produced in the data layer from the envelope's contents; this method
            // neither rounds nor checks it.
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.GetTotalScore(_envelope);
        }

        public IEnvelope GetSectionByStageNPlanSectionID(IEnvelope _envelope)
        {
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.GetSectionByStageNPlanSectionID(_envelope);
        }

        public IEnvelope GetSectionByStageID(IEnvelope _envelope)
        {
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.GetSectionByStageID(_envelope);
        }

        
        public IEnvelope GetSectionByPlnStageID(string _plnStgID)
        {
            // The plan stage ID arrives as a raw string rather than inside an envelope and is
            // passed on without trimming or null checks.
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.GetSectionByPlnStageID(_plnStgID);
        }

        public double    GetScoreByEmployeeId(IEnvelope _envelope)
        {
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.GetScoreByEmployeeId(_envelope);
        }

        public int GetSectionByCandidateId(IEnvelope _envelope)
        {
            // Returns the int produced by the data layer for the candidate in the envelope, not an
            // envelope.
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.GetSectionByCandidateId(_envelope);
        }

        public int SaveOrUpdateSection(IEnvelope _envelope)
        {
            // Whether this inserts or updates is decided in the data layer, and Insert's zero-ID
            // check is not applied on this path.
            IDBAssessmentSection AssessmentSectionData = (IDBAssessmentSection)PerformanceDataFactory.GetAssessmentSection();
            return AssessmentSectionData.SaveOrUpdateSection(_envelope);
        }

    }
}
