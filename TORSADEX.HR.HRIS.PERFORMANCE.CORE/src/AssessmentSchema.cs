/*
 * Holds one assessment record as a flat set of properties. Each property reads and writes its own
 * private field, with nothing computed, validated or shared between them. The using directive
 * supplies DateTime for AssessmentDate and SchPlan_Date. Ids mix ints and strings, so an unset int
 * id reads 0, an unset string id reads null and an unset date reads DateTime.MinValue.
 */
using System;
namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public  class AssessmentSchema
    {
        /// <summary>
        /// __Id and the other int ids start at 0, which is also what they read when never loaded.
        /// Code that treats 0 as "absent" depends on real ids never being 0.
        /// </summary>
        private int __Id;
        private int __StgId;
        private int __SecId;
        private string __CompanyCode;
        private string __DepartmentCode;
        private string __Section;
        private string __Location;
        private string __EmployID;
        private int __ModuleID;
        private int __PlanID;
        private int __CalenderID;
        private int __ASM_INCRACTIONID;
        private int __ASM_PROMOTEACTIONID;
        /// <summary>
        /// DateTime is a value type, so an unassigned AssessmentDate is DateTime.MinValue, never
        /// null, and a check for "no date" must compare against that value. The setter stores the
        /// struct as given, so its Kind is whatever the caller supplied.
        /// </summary>
        private DateTime __AssessmentDate;
        /// <summary>
        /// AssessmentStatus accepts any text, and no list of allowed statuses is checked here.
        /// </summary>
        private string __AssessmentStatus;
        private string __User;
        private string __ApplicantID;
        private int __JobStatusID;
        private int __ENR_ID;
        private int __INSTN_ID;
        private int __CSSCH_ID;
        /// <summary>
        /// IsConsolidated is an int, so any value such as 2 or -1 is stored, not only 0 or 1.
        /// </summary>
        private int __IsConsolidated;
        private int __EVLTYO_ID; 
        private string __RejectionReasonID;
        private string __AssessmentCode;
        /// <summary>
        /// AssessmentYear is text, so string comparison goes character by character. Numeric range
        /// checks on it need a parse first.
        /// </summary>
        private string __AssessmentYear;
        private int __PeriodId;
        /// <summary>
        /// SchPlan_Date follows the same rule as AssessmentDate: DateTime.MinValue until assigned.
        /// </summary>
        private DateTime __SchPlan_Date;

        /// <summary>
        /// SchLastAvg_Rating and SchLastAvg_Percentage are independent doubles, and neither is
        /// derived from the other. Setting the rating to 4, for example, leaves the percentage at
        /// its previous value, or 0 if it was never set.
        /// </summary>
        private double __SchLastAvg_Rating;
        private double __SchLastAvg_Percentage;

        public int ID
        {
            get { return __Id; }
            set { __Id = value; }
        }
        public int StgId
        {
            get { return __StgId; }
            set { __StgId = value; }
        }
        public int SecId
        {
            get { return __SecId; }
            set { __SecId = value; }
        }
        public string CompanyCode
        {
            get { return __CompanyCode; }
            set { __CompanyCode = value; }
        }
        public string DepartmentCode
        {
            get { return __DepartmentCode; }
            set { __DepartmentCode = value; }
        }
        public string Section
        {
            get { return __Section; }
            set { __Section = value; }
        }
        public string Location
        {
            get { return __Location; }
            set { __Location = value; }
        }
        public string EmployID
        {
            get { return __EmployID; }
            set { __EmployID = value; }
        }
        public int ModuleID
        {
            get { return __ModuleID; }
            set { __ModuleID = value; }
        }
        public int PlanID
        {
            get { return __PlanID; }
            set { __PlanID = value; }
        }
        public int CalenderID
        {
            get { return __CalenderID; }
            set { __CalenderID = value; }
        }
        public int ASM_INCRACTIONID
        {
            get { return __ASM_INCRACTIONID; }
            set { __ASM_INCRACTIONID = value; }
        }
        public int ASM_PROMOTEACTIONID
        {
            get { return __ASM_PROMOTEACTIONID; }
            set { __ASM_PROMOTEACTIONID = value; }
        }
        public DateTime AssessmentDate
        {
            get { return __AssessmentDate; }
            set { __AssessmentDate = value; }
        }
        public string AssessmentStatus
        {
            get { return __AssessmentStatus; }
            set { __AssessmentStatus = value; }
        }
        public string User
        {
            get { return __User; }
            set { __User = value; }
        }
        public string ApplicantID
        {
            get { return __ApplicantID; }
            set { __ApplicantID = value; }
        }
        public int JobStatusID
        {
            get { return __JobStatusID; }
            set { __JobStatusID = value; }
        }
        public int ENR_ID
        {
            get { return __ENR_ID; }
            set { __ENR_ID = value; }
        }
        public int INSTN_ID
        {
            get { return __INSTN_ID; }
            set { __INSTN_ID = value; }
        }
        public int CSSCH_ID
        {
            get { return __CSSCH_ID; }
            set { __CSSCH_ID = value; }
        }
        public int IsConsolidated
        {
            get { return __IsConsolidated; }
            set { __IsConsolidated = value; }
        }
        public int EVLTYO_ID
        {
            get { return __EVLTYO_ID; }
            set { __EVLTYO_ID = value; }
        }
        public string RejectionReasonID
        {
            get { return __RejectionReasonID; }
            set { __RejectionReasonID = value; }
        }
        public string AssessmentCode
        {
            get { return __AssessmentCode; }
            set { __AssessmentCode = value; }
        }
        public string AssessmentYear
        {
            get { return __AssessmentYear; }
            set { __AssessmentYear = value; }
        }

        public int PeriodId
        {
            get { return __PeriodId; }
            set { __PeriodId = value; }
        }

        public DateTime SchPlan_Date
        {
            get { return __SchPlan_Date; }
            set { __SchPlan_Date = value; }
        }

        public double SchLastAvg_Rating
        {
            get { return __SchLastAvg_Rating; }
            set { __SchLastAvg_Rating = value; }
        }

        public double SchLastAvg_Percentage
        {
            get { return __SchLastAvg_Percentage; }
            set { __SchLastAvg_Percentage = value; }
        }
    }
}
