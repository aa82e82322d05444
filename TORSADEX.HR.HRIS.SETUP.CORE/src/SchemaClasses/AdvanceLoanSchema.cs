/*
 * Holds one form record with fields for workflow tracking, employee details, salary and loan
 * figures, approver entries, and four score-and-text pairs. Every property is a plain get/set over
 * its own field, with no checks, conversions or links between fields. Some dates are DateTime and
 * others strings. Some money values are double while others are int or string, so each must be
 * handled in its own type. Unset strings are null, numbers 0, and DateTime values
 * DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses
{
    public class AdvanceLoanSchema
    {
        private string d_Fields_WF_ID;
        private DateTime d_Fields_FLD_DATE_SUBMIT;
        /// <summary>
        /// FLD_DATE_JOIN and FLD_DATE_CONFIRM are strings, not DateTime, so no format is enforced,
        /// and date arithmetic needs parsing first, which fails on text that is not a date.
        /// </summary>
        private string d_Fields_FLD_DATE_JOIN;
        private string d_Fields_FLD_DATE_CONFIRM;
        private double d_Fields_FLD_EMP_BASIC_SAL;
        private string d_Fields_Sig_Applicant;
        private string d_Fields_TMP_ID;
        private int d_Fields_FLD_SEQUENCENO;
        /// <summary>
        /// FLD_REQ_CANCEL, FLD_CURRENT_STAGE and FLD_COMPLETED are plain ints with no range
        /// enforced. None is updated when another changes, so callers must keep them consistent.
        /// </summary>
        private int d_Fields_FLD_REQ_CANCEL;
        private int d_Fields_FLD_CURRENT_STAGE;
        private int d_Fields_FLD_COMPLETED;
        private string d_Fields_FLD_EMP_NAME;
        private string d_Fields_FLD_DESIGNATION;
        private string d_Fields_FLD_EMP_ID;
        private string d_Fields_FLD_EMP_CODE;
        private string d_Fields_FLD_EMP_DPT;
        private string d_Fields_FLD_EMP_LOCATION;
        /// <summary>
        /// Gross, basic and net salary are set separately: FLD_NET_SAL is not derived from
        /// FLD_EMP_GROSS_SAL, so changing one leaves the others as they were.
        /// </summary>
        private double d_Fields_FLD_EMP_GROSS_SAL;
        private string d_Fields_FLD_LOAN_REASON;
        private double d_Fields_FLD_CURR_PF_BAL;
        private double d_Fields_FLD_NET_SAL;
        /// <summary>
        /// FLD_LOAN_AMOUNT is an int, so assigning a double needs an explicit cast, which truncates
        /// toward zero: (int)1500.75 stores 1500.
        /// </summary>
        private int d_Fields_FLD_LOAN_AMOUNT;
        private int d_Fields_FLD_LOAN_PERIOD;
        /// <summary>
        /// FLD_LOAN_INSTAL is not computed from amount and period. Setting FLD_LOAN_AMOUNT to 12000
        /// and FLD_LOAN_PERIOD to 12 leaves it at 0.0 unless it is assigned. A caller dividing the
        /// two ints itself gets integer division: 1000 / 12 yields 83, not 83.33.
        /// </summary>
        private double d_Fields_FLD_LOAN_INSTAL;
        private DateTime d_Fields_FLD_LP_START_DATE;
        private string d_Fields_LM_REMARKS;
        private string d_Fields_LM_NAME;
        /// <summary>
        /// LM_SIG_DATE is text like the other string dates here, so it may hold any value,
        /// including one that does not parse as a date.
        /// </summary>
        private string d_Fields_LM_SIG_DATE;
        private string d_Fields_HR_HEAD;
        private string d_Fields_CFO;
        private string d_Fields_PRESD_CEO;
        /// <summary>
        /// FLD_PF_WD_AMOUNT is a string while most money fields are numeric, so it must be parsed
        /// before any arithmetic, and parsing fails on text that is not a number.
        /// </summary>
        private string d_Fields_FLD_PF_WD_AMOUNT;
        private string d_Fields_FLD_WD_NATURE;
        private string d_Fields_FLD_WD_REASON;
        private string d_Fields_FLD_INST_MONTH;
        /// <summary>
        /// FLD_Prob_Comp_Date is also a string, so comparing it with FLD_DATE_SUBMIT, a DateTime,
        /// needs parsing first.
        /// </summary>
        private string d_Fields_FLD_Prob_Comp_Date;
        /// <summary>
        /// The four FLD_Job_Res values are doubles and their Q counterparts are strings. Nothing
        /// bounds a score or ties it to its text, so callers must keep each pair in step.
        /// </summary>
        private double d_Fields_FLD_Job_Res1;
        private double d_Fields_FLD_Job_Res2;
        private double d_Fields_FLD_Job_Res3;
        private double d_Fields_FLD_Job_Res4;
        private string d_Fields_FLD_Job_Res1Q;
        private string d_Fields_FLD_Job_Res2Q;
        private string d_Fields_FLD_Job_Res3Q;
        private string d_Fields_FLD_Job_Res4Q;
        private string d_Fields_AppComments;
        /// <summary>
        /// FLD_Prob_Salary is stored apart from FLD_EMP_BASIC_SAL and FLD_EMP_GROSS_SAL, so setting
        /// it changes neither.
        /// </summary>
        private double d_Fields_FLD_Prob_Salary;
        private string d_Fields_HRRecom;
        private string d_Fields_FLD_APP_REASON;

        public string WF_ID { get { return d_Fields_WF_ID; } set { d_Fields_WF_ID = value; } }
        public DateTime FLD_DATE_SUBMIT { get { return d_Fields_FLD_DATE_SUBMIT; } set { d_Fields_FLD_DATE_SUBMIT = value; } }
        public string FLD_DATE_JOIN { get { return d_Fields_FLD_DATE_JOIN; } set { d_Fields_FLD_DATE_JOIN = value; } }
        public string FLD_DATE_CONFIRM { get { return d_Fields_FLD_DATE_CONFIRM; } set { d_Fields_FLD_DATE_CONFIRM = value; } }
        public double FLD_EMP_BASIC_SAL { get { return d_Fields_FLD_EMP_BASIC_SAL; } set { d_Fields_FLD_EMP_BASIC_SAL = value; } }
        public string Sig_Applicant { get { return d_Fields_Sig_Applicant; } set { d_Fields_Sig_Applicant = value; } }
        public string TMP_ID { get { return d_Fields_TMP_ID; } set { d_Fields_TMP_ID = value; } }
        public int FLD_SEQUENCENO { get { return d_Fields_FLD_SEQUENCENO; } set { d_Fields_FLD_SEQUENCENO = value; } }
        public int FLD_REQ_CANCEL { get { return d_Fields_FLD_REQ_CANCEL; } set { d_Fields_FLD_REQ_CANCEL = value; } }
        public int FLD_CURRENT_STAGE { get { return d_Fields_FLD_CURRENT_STAGE; } set { d_Fields_FLD_CURRENT_STAGE = value; } }
        public int FLD_COMPLETED { get { return d_Fields_FLD_COMPLETED; } set { d_Fields_FLD_COMPLETED = value; } }
        public string FLD_EMP_NAME { get { return d_Fields_FLD_EMP_NAME; } set { d_Fields_FLD_EMP_NAME = value; } }
        public string FLD_DESIGNATION { get { return d_Fields_FLD_DESIGNATION; } set { d_Fields_FLD_DESIGNATION = value; } }
        public string FLD_EMP_ID { get { return d_Fields_FLD_EMP_ID; } set { d_Fields_FLD_EMP_ID = value; } }
        public string FLD_EMP_CODE { get { return d_Fields_FLD_EMP_CODE; } set { d_Fields_FLD_EMP_CODE = value; } }
        public string FLD_EMP_DPT { get { return d_Fields_FLD_EMP_DPT; } set { d_Fields_FLD_EMP_DPT = value; } }
        public string FLD_EMP_LOCATION { get { return d_Fields_FLD_EMP_LOCATION; } set { d_Fields_FLD_EMP_LOCATION = value; } }
        public double FLD_EMP_GROSS_SAL { get { return d_Fields_FLD_EMP_GROSS_SAL; } set { d_Fields_FLD_EMP_GROSS_SAL = value; } }
        public string FLD_LOAN_REASON { get { return d_Fields_FLD_LOAN_REASON; } set { d_Fields_FLD_LOAN_REASON = value; } }
        public double FLD_CURR_PF_BAL { get { return d_Fields_FLD_CURR_PF_BAL; } set { d_Fields_FLD_CURR_PF_BAL = value; } }
        public double FLD_NET_SAL { get { return d_Fields_FLD_NET_SAL; } set { d_Fields_FLD_NET_SAL = value; } }
        public int FLD_LOAN_AMOUNT { get { return d_Fields_FLD_LOAN_AMOUNT; } set { d_Fields_FLD_LOAN_AMOUNT = value; } }
        public int FLD_LOAN_PERIOD { get { return d_Fields_FLD_LOAN_PERIOD; } set { d_Fields_FLD_LOAN_PERIOD = value; } }
        public double FLD_LOAN_INSTAL { get { return d_Fields_FLD_LOAN_INSTAL; } set { d_Fields_FLD_LOAN_INSTAL = value; } }
        public DateTime FLD_LP_START_DATE { get { return d_Fields_FLD_LP_START_DATE; } set { d_Fields_FLD_LP_START_DATE = value; } }
        public string LM_REMARKS { get { return d_Fields_LM_REMARKS; } set { d_Fields_LM_REMARKS = value; } }
        public string LM_NAME { get { return d_Fields_LM_NAME; } set { d_Fields_LM_NAME = value; } }
        public string LM_SIG_DATE { get { return d_Fields_LM_SIG_DATE; } set { d_Fields_LM_SIG_DATE = value; } }
        public string HR_HEAD { get { return d_Fields_HR_HEAD; } set { d_Fields_HR_HEAD = value; } }
        public string CFO { get { return d_Fields_CFO; } set { d_Fields_CFO = value; } }
        public string PRESD_CEO { get { return d_Fields_PRESD_CEO; } set { d_Fields_PRESD_CEO = value; } }
        public string FLD_PF_WD_AMOUNT { get { return d_Fields_FLD_PF_WD_AMOUNT; } set { d_Fields_FLD_PF_WD_AMOUNT = value; } }
        public string FLD_WD_NATURE { get { return d_Fields_FLD_WD_NATURE; } set { d_Fields_FLD_WD_NATURE = value; } }
        public string FLD_WD_REASON { get { return d_Fields_FLD_WD_REASON; } set { d_Fields_FLD_WD_REASON = value; } }
        public string FLD_INST_MONTH { get { return d_Fields_FLD_INST_MONTH; } set { d_Fields_FLD_INST_MONTH = value; } }
        public string FLD_Prob_Comp_Date { get { return d_Fields_FLD_Prob_Comp_Date; } set { d_Fields_FLD_Prob_Comp_Date = value; } }
        public double FLD_Job_Res1 { get { return d_Fields_FLD_Job_Res1; } set { d_Fields_FLD_Job_Res1 = value; } }
        public double FLD_Job_Res2 { get { return d_Fields_FLD_Job_Res2; } set { d_Fields_FLD_Job_Res2 = value; } }
        public double FLD_Job_Res3 { get { return d_Fields_FLD_Job_Res3; } set { d_Fields_FLD_Job_Res3 = value; } }
        public double FLD_Job_Res4 { get { return d_Fields_FLD_Job_Res4; } set { d_Fields_FLD_Job_Res4 = value; } }
        public string FLD_Job_Res1Q { get { return d_Fields_FLD_Job_Res1Q; } set { d_Fields_FLD_Job_Res1Q = value; } }
        public string FLD_Job_Res2Q { get { return d_Fields_FLD_Job_Res2Q; } set { d_Fields_FLD_Job_Res2Q = value; } }
        public string FLD_Job_Res3Q { get { return d_Fields_FLD_Job_Res3Q; } set { d_Fields_FLD_Job_Res3Q = value; } }
        public string FLD_Job_Res4Q { get { return d_Fields_FLD_Job_Res4Q; } set { d_Fields_FLD_Job_Res4Q = value; } }
        public string AppComments { get { return d_Fields_AppComments; } set { d_Fields_AppComments = value; } }
        public double FLD_Prob_Salary { get { return d_Fields_FLD_Prob_Salary; } set { d_Fields_FLD_Prob_Salary = value; } }
        public string HRRecom { get { return d_Fields_HRRecom; } set { d_Fields_HRRecom = value; } }
        public string FLD_APP_REASON { get { return d_Fields_FLD_APP_REASON; } set { d_Fields_FLD_APP_REASON = value; } }
    }
}
