/*
 * Carries leave filter or record values, mostly strings, plus date ranges held in both nullable
 * and non-nullable form; the class has no logic.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class LeavesSchema
    {
        public string CompanyId { get; set; }
        public string LeaveTemplates { get; set; }
        public string EmployeeFrom { get; set; }
        public string EmployeeTo { get; set; }
        public string UC { get; set; }
        public string Town { get; set; }
        public string ContractType { get; set; }
        public string Designation { get; set; }
        public string Department { get; set; }
        public string Approver { get; set; }
        /// <summary>
        /// The nullable date properties can be left null to mean no value; each has an Orcl
        /// counterpart that is a plain DateTime, defaults to DateTime.MinValue and is set
        /// independently, since nothing here copies one into the other.
        /// </summary>
        public DateTime? LeaveApplicateDateFrom { get; set; }
        public DateTime? LeaveApplicateDateto { get; set; }
        public DateTime LeaveApplicateDateFromOrcl { get; set; }
        public DateTime LeaveApplicateDatetoOrcl { get; set; }
        public DateTime? LeaveDateFrom { get; set; }
        public DateTime? LeaveDateto { get; set; }
        public DateTime LeaveDateFromOrcl { get; set; }
        public DateTime LeaveDatetoOrcl { get; set; }
        public string LeaveReason { get; set; }
        public string ActiveEmployee { get; set; }
        public string LastStage { get; set; }
    }
}
