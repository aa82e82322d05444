/*
 * Holds one experience record as thirteen private fields behind get/set properties that store and
 * return values unchanged. The identifiers mix types: CompanyId is an Int32, while JobTitleId and
 * FunctionalAreaId are strings. The salaries are text, so no arithmetic or parsing happens here.
 * Both DateTime bounds read DateTime.MinValue until set.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeeExperienceSchema
    {
        private string mEmployeeID;       
        private Int32 mSequenceNumber;
        private string mJobTitleId;
        private Int32 mCompanyId;
        private string mEmployer;
        /// <summary>
        /// Both salary fields are strings, so a value is kept exactly as typed and must be parsed
        /// before any numeric comparison. For example, compared as text, "9000" sorts after
        /// "10000".
        /// </summary>
        private string mStartingSalary;
        private string mLastSalary;
        private string mJobSummary;
        private string mBenefitDetails;
        private string mPastExperience;
        private string mFunctionalAreaId;
        /// <summary>
        /// Nothing keeps FromDate on or before ToDate. Because DateTime is a value type, an unset
        /// bound reads DateTime.MinValue rather than null.
        /// </summary>
        private DateTime mFromDate;
        private DateTime mToDate;

        public string EmployeeID
        {
            set { mEmployeeID = value; }
            get { return (mEmployeeID); }
        }

        public Int32 SequenceNumber
        {
            set { mSequenceNumber = value; }
            get { return (mSequenceNumber); }
        }

        public string JobTitleId
        {
            set { mJobTitleId = value; }
            get { return (mJobTitleId); }
        }

        public Int32 CompanyId
        {
            set { mCompanyId = value; }
            get { return (mCompanyId); }
        }

        public string Employer
        {
            set { mEmployer = value; }
            get { return (mEmployer); }
        }

        public string StartingSalary
        {
            set { mStartingSalary = value; }
            get { return (mStartingSalary); }
        }

        public string LastSalary
        {
            set { mLastSalary = value; }
            get { return (mLastSalary); }
        }

        public string JobSummary
        {
            set { mJobSummary = value; }
            get { return (mJobSummary); }
        }

        public string BenefitDetails
        {
            set { mBenefitDetails = value; }
            get { return (mBenefitDetails); }
        }

        public string PastExperience
        {
            set { mPastExperience = value; }
            get { return (mPastExperience); }
        }

        public string FunctionalAreaId
        {
            set { mFunctionalAreaId = value; }
            get { return (mFunctionalAreaId); }
        }

        public System.DateTime FromDate
        {
            set { mFromDate = value; }
            get { return (mFromDate); }
        }

        public DateTime ToDate
        {
            set { mToDate = value; }
            get { return (mToDate); }
        }

    }
}
