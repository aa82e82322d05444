/*
 * Carries one assessment stage record as a property bag with no behaviour.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class AssessmentStageSchema
    {
        public int ID { get; set; }
        public int AssessmentID { get; set; }
        public int PlanStageID { get; set; }
        /// <summary>
        /// These DateTime properties are not nullable, so an unset DateInitiated, DateComplete or
        /// RedoDate reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DateInitiated { get; set; }
        public DateTime DateComplete { get; set; }
        public double Weightage { get; set; }
        public double Score { get; set; }
        public double PreviousScore { get; set; }
        public string Status { get; set; }
        public string User { get; set; }
        public string AssessorID { get; set; }
        /// <summary>
        /// CompanyID is an int here, while AssessmentPlanSchema keeps its CompanyID as a string, so
        /// moving it between them needs a conversion.
        /// </summary>
        public int CompanyID { get; set; }
        public int SelfAssessment { get; set; }
        public string EmployeeId { get; set; }
        public int Year { get; set; }
        public DateTime RedoDate { get; set; }
        public int RedoTag { get; set; }
        public int InteractionLevel { get; set; }
    }
}
