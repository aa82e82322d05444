/*
 * Holds one job offer as a property bag with no logic or checks. It groups the applicant, company,
 * request and placement IDs, the salary, leave and vacation terms, and the offer, joining and
 * expiry dates. It ends with two matching sets of action, actor and date, one for the approver and
 * one for the candidate.
 */
using System;

namespace TORSADEX.HR.HRIS.RECRUITMENT.CORE
{
    public class JobOfferSchema
    {
        public int JobOfferID { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unassigned date reads as DateTime.MinValue, not null;
        /// this includes both action dates.
        /// </summary>
        public DateTime JobOfferDate { get; set; }
        public string ApplicantID { get; set; }
        public int CompanyID { get; set; }
        public string DepartmentID { get; set; }
        public string LocationID { get; set; }
        public string SectionID { get; set; }
        public int RequestID { get; set; }
        public string SalaryGroupID { get; set; }
        public int JobOfferVacations { get; set; }
        public double JobOfferGrossSalary { get; set; }
        public string LeaveGroupID { get; set; }
        public DateTime JobOfferJoiningDate { get; set; }
        public string AccessGroupID { get; set; }
        public string ShiftID { get; set; }
        public string DesignationID { get; set; }
        public string GradeID { get; set; }
        public DateTime JobOfferExpiryDate { get; set; }
        public string JobOfferCompensationDetail { get; set; }
        /// <summary>
        /// The approver and candidate action sets are separate fields, so each party's action is
        /// stored apart from the other's.
        /// </summary>
        public string JobOfferApproverAction { get; set; }
        public string JobOfferApproverActionBy { get; set; }
        public DateTime JobOfferApproverActionDate { get; set; }
        public string JobOfferCandidateAction { get; set; }
        public string JobOfferCandidateActionBy { get; set; }
        public DateTime JobOfferCandidateActionDate { get; set; }
    }
}
