/*
 * Holds one schedule's context: the candidate, module, plan, period, request and job profile it
 * refers to, plus company, department, location, grade, section and employee type. Every
 * identifier here is a string, including ID and PlanId. A PlanId taken from
 * AssessmentPlanEmpGradeSchema, which stores it as an int, must be converted when copied over.
 */
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class ScheduleSchema
    {
        private string iD;
        private string candidateId;
        private string moduleId;
        private string planId;
        private string periodId;
        private string requestId;
        private string jobProfileId;
        private string companyID;
        private string departmentID;
        private string locationID;
        private string gradeID;
        private string sectionID;
        private string employeeTypeId;
        /// <summary>
        /// The year is the only numeric field. The public ScheduleYear reads and writes
        /// ischeduleyear and reports 0 until set.
        /// </summary>
        private int ischeduleyear;

        public string ID { get => iD; set => iD = value; }
        public string CandidateId { get => candidateId; set => candidateId = value; }
        public string ModuleId { get => moduleId; set => moduleId = value; }
        public string PlanId { get => planId; set => planId = value; }
        public string PeriodId { get => periodId; set => periodId = value; }
        public string RequestId { get => requestId; set => requestId = value; }
        public string JobProfileId { get => jobProfileId; set => jobProfileId = value; }
        public string CompanyID { get => companyID; set => companyID = value; }
        public string DepartmentID { get => departmentID; set => departmentID = value; }
        public string LocationID { get => locationID; set => locationID = value; }
        public string GradeID { get => gradeID; set => gradeID = value; }
        public string SectionID { get => sectionID; set => sectionID = value; }
        public string EmployeeTypeId { get => employeeTypeId; set => employeeTypeId = value; }
        public int ScheduleYear { get => ischeduleyear; set => ischeduleyear = value; }
    }
}
