/*
 * Holds one employee change request as a flat set of settable properties, with no logic,
 * validation or defaults of its own. The workflow counters come first as ints, then the submitter
 * and employee identity, then groups of current, new and reason strings for each kind of change,
 * and finally text fields for the sign-offs. Whatever code fills the object supplies every value,
 * and nothing here ties one field to another.
 */
namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    using System;

    public class EmpStatusSchema
    {
        public string WF_ID { get; set; }

        public string TMP_ID { get; set; }

        public int FLD_SEQUENCENO { get; set; }

        public int FLD_REQ_CANCEL { get; set; }

        public int FLD_CURRENT_STAGE { get; set; }

        public int FLD_COMPLETED { get; set; }

        /// <summary>
        /// DateTime is a value type, so FLD_DATE_SUBMIT, FLD_EffDateChange and FLD_DateofJoining
        /// read as DateTime.MinValue when never set rather than null, and callers cannot tell an
        /// unset date from that value.
        /// </summary>
        public DateTime FLD_DATE_SUBMIT { get; set; }

        public string FLD_EMP_SIG { get; set; }

        public string FLD_EMP_NAME { get; set; }

        public string FLD_EMP_ID { get; set; }

        public string FLD_EMP_CODE { get; set; }

        public string FLD_EMPACT_ID { get; set; }

        public string FLD_EMPACT_NAME { get; set; }

        public string FLD_EMPACT_CODE { get; set; }

        public string FLD_DESIGNATION { get; set; }

        public string FLD_EMP_LOCATION { get; set; }

        public string FLD_EMP_DPT { get; set; }

        public DateTime FLD_EffDateChange { get; set; }

        public DateTime FLD_DateofJoining { get; set; }

        /// <summary>
        /// From here each kind of change uses the same three strings, Cur, New and Reason. Nothing
        /// enforces that a New value comes with a Reason, or that it differs from the Cur value.
        /// </summary>
        public string FLD_Cur_Designation { get; set; }

        public string FLD_NewDesignation { get; set; }

        public string FLD_ReasonDesignation { get; set; }

        public string FLD_CurDepartment { get; set; }

        public string FLD_NewDepartment { get; set; }

        public string FLD_ReasonDepartment { get; set; }

        public string FLD_CurGrade { get; set; }

        public string FLD_NewGrade { get; set; }

        public string FLD_ReasonGrade { get; set; }

        public string FLD_CurReporting { get; set; }

        public string FLD_NewReporting { get; set; }

        public string FLD_ReasonReporting { get; set; }

        public string FLD_CurLocation { get; set; }

        public string FLD_NewLocation { get; set; }

        public string FLD_ReasonLocation { get; set; }

        /// <summary>
        /// The salary amounts are strings, so no numeric parsing or range check happens here, and
        /// comparing the current and new figures needs the caller to convert them first.
        /// </summary>
        public string FLD_CurGrossSalary { get; set; }

        public string FLD_NewGrossSalary { get; set; }

        public string FLD_ReasonGrossSalary { get; set; }

        public string FLD_CurEmpStatus { get; set; }

        public string FLD_NewEmpStatus { get; set; }

        public string FLD_ReasonEmpStatus { get; set; }

        public string FLD_OtherChange { get; set; }

        public string FLD_ReasonOtherChange { get; set; }

        public string FLD_LineMgr_NameDateSign { get; set; }

        public string FLD_AreaMgr_NameDateSign { get; set; }

        public string FLD_RegMgr_NameDateSign { get; set; }

        public string FLD_ApprCurHOD { get; set; }

        public string FLD_NewHOD { get; set; }

        public string FLD_HeadOfHR { get; set; }

        public string FLD_PresidentCEOCOO { get; set; }
    }
}
