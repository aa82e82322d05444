/*
 * Bundles filter values into one object: company, department, section and location codes; plan,
 * period, module and year IDs; candidate and job profile IDs; and several date ranges. Every
 * member is a get/set property over its own private field, with no validation and no logic linking
 * one property to another, so any field left unset stays null, zero or DateTime.MinValue.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
  public  class SetupCriteriaSchema
    {
        private string _companycode;
        private string _companyId;
        private string _departmentId;
        private string _departmentCode;
        private string _sectionCode;
        private string _locattionCode;
        /// <summary>
        /// ScheduleDate is a string, so its format is whatever the caller supplies; nothing here
        /// parses it.
        /// </summary>
        private string _scheduleDate;
        private string _planId;
        private string _periodId;
        private string _moduleId;
        private string _yearId;
        /// <summary>
        /// _strStartDate, _dateStart and _dateEnd are also plain strings and are never converted to
        /// DateTime in this class.
        /// </summary>
        private string _strStartDate;       
        private string _strCase;
        private string _cadidateId;
        private string _jobprofileId;
        private string _dateStart;
        private string _dateEnd;
        /// <summary>
        /// The All ints and the CntExp and EmpJoining date pairs are separate fields; nothing here
        /// clears or ignores a range based on them.
        /// </summary>
        private int _allCntExpDate;
        private DateTime _cntExp_StartDate;
        private DateTime _cntExp_EndDate;
        private int _allEmpType;
        private string _empTypeId;
        private DateTime _empJoining_StartDate;
        private DateTime _empJoining_EndDate;
        private int _allEmpJoiningDate;

        public string CompanyCode
        {
            get { return _companycode; }
            set { _companycode = value; }
        }

        public string CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        public string DepartmentId
        {
            get { return _departmentId; }
            set { _departmentId = value; }
        }

        public string DepartmentCode
        {
            get { return _departmentCode; }
            set { _departmentCode = value; }
        }

        public string SectionCode
        {
            get { return _sectionCode; }
            set { _sectionCode = value; }
        }

        public string LocattionCode
        {
            get { return _locattionCode; }
            set { _locattionCode = value; }
        }

        public string ScheduleDate
        {
            get { return _scheduleDate; }
            set { _scheduleDate = value; }
        }

        public string PlanId
        {
            get { return _planId; }
            set { _planId = value; }
        }

        public string PeriodId
        {
            get { return _periodId; }
            set { _periodId = value; }
        }

        public string ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        public string YearId
        {
            get { return _yearId; }
            set { _yearId = value; }
        }


        public string StrStartDate
        {
            get { return _strStartDate; }
            set { _strStartDate = value; }
        }

        public string StrCase
        {
            get { return _strCase; }
            set { _strCase = value; }
        }

        /// <summary>
        /// Backed by _cadidateId, whose spelling differs from the property name.
        /// </summary>
        public string CandidateId
        {
            get { return _cadidateId; }
            set { _cadidateId = value; }
        }

        public string JobProfileId
        {
            get { return _jobprofileId; }
            set { _jobprofileId = value; }
        }

        /// <summary>
        /// DateStart and DateEnd hold strings, with no check that the start comes before the end.
        /// </summary>
        public string DateStart
        {
            get { return _dateStart; }
            set { _dateStart = value; }
        }

        public string DateEnd
        {
            get { return _dateEnd; }
            set { _dateEnd = value; }
        }

        /// <summary>
        /// Any int is accepted; the class does not restrict it to 0 or 1.
        /// </summary>
        public int AllCntExpDate
        {
            get { return _allCntExpDate; }
            set { _allCntExpDate = value; }
        }

        /// <summary>
        /// When unset, both bounds read DateTime.MinValue, which a consumer cannot tell apart from
        /// a minimum date that was set on purpose.
        /// </summary>
        public DateTime CntExp_StartDate
        {
            get { return _cntExp_StartDate; }
            set { _cntExp_StartDate = value; }
        }

        public DateTime CntExp_EndDate
        {
            get { return _cntExp_EndDate; }
            set { _cntExp_EndDate = value; }
        }

        /// <summary>
        /// Stored independently of EmpTypeId; setting one does not change the other.
        /// </summary>
        public int AllEmpType
        {
            get { return _allEmpType; }
            set { _allEmpType = value; }
        }

        public string EmpTypeId
        {
            get { return _empTypeId; }
            set { _empTypeId = value; }
        }

        /// <summary>
        /// The joining-date range has no start-before-end check, and AllEmpJoiningDate does not
        /// alter these values.
        /// </summary>
        public DateTime EmpJoining_StartDate
        {
            get { return _empJoining_StartDate; }
            set { _empJoining_StartDate = value; }
        }

        public DateTime EmpJoining_EndDate
        {
            get { return _empJoining_EndDate; }
            set { _empJoining_EndDate = value; }
        }

        /// <summary>
        /// Like AllCntExpDate, any integer is stored unchanged, and the default is 0.
        /// </summary>
        public int AllEmpJoiningDate
        {
            get { return _allEmpJoiningDate; }
            set { _allEmpJoiningDate = value; }
        }
    }
}
