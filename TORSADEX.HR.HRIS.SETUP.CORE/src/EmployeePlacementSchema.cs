/*
 * Groups one placement record of an employee into read/write properties, most of them strings and
 * a few typed as int or DateTime. Every accessor only reads or writes its own private field, so
 * there is no derived value, no state shared between properties and no required order of
 * assignment. Unset strings stay null, Period and Step stay 0, and DesignationDate stays
 * DateTime.MinValue. A reader therefore cannot tell an unset value from one explicitly assigned
 * that default.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class EmployeePlacementSchema
    {
        #region Properties
        private string iD;
        public string ID
        {
            get { return iD; }
            set { iD = value; }
        }
        private string code;
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// Period is typed as int, unlike PERIOD in StaffLoanHistorySchema, which is a string. Any
        /// integer, including 0 or a negative one, is stored as given.
        /// </summary>
        private int period;
        public int Period
        {
            get { return period; }
            set { period = value; }
        }
        private string location;
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        /// <summary>
        /// Location, Department, Section, SectionDivision and Company are independent strings, and
        /// setting one does not check or change any of the others.
        /// </summary>
        private string department;
        public string Department
        {
            get { return department; }
            set { department = value; }
        }
        private string section;
        public string Section
        {
            get { return section; }
            set { section = value; }
        }
        private string shift;
        public string Shift
        {
            get { return shift; }
            set { shift = value; }
        }
        /// <summary>
        /// DesignationOld is a separate field, so assigning Designation does not copy the previous
        /// value into it. A caller that wants the old designation kept must set both properties.
        /// </summary>
        private string designation;
        public string Designation
        {
            get { return designation; }
            set { designation = value; }
        }
        private string grade;
        public string Grade
        {
            get { return grade; }
            set { grade = value; }
        }
        private string employeeType;
        public string EmployeeType
        {
            get { return employeeType; }
            set { employeeType = value; }
        }
        /// <summary>
        /// Fund, Pension, MedFund, SbfFund, SpfProfit and GratuityGroup are all held as strings, so
        /// no numeric parsing or rounding happens in this class.
        /// </summary>
        private string fund;
        public string Fund
        {
            get { return fund; }
            set { fund = value; }
        }
        private string currency;
        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }
        private string designationOld;
        public string DesignationOld
        {
            get { return designationOld; }
            set { designationOld = value; }
        }
        private string pension;
        public string Pension
        {
            get { return pension; }
            set { pension = value; }
        }
        private string sectionDivision;
        public string SectionDivision
        {
            get { return sectionDivision; }
            set { sectionDivision = value; }
        }
        private string company;
        public string Company
        {
            get { return company; }
            set { company = value; }
        }
        private string salaryGroup;
        public string SalaryGroup
        {
            get { return salaryGroup; }
            set { salaryGroup = value; }
        }
        private string medFund;
        public string MedFund
        {
            get { return medFund; }
            set { medFund = value; }
        }
        /// <summary>
        /// Step is an int and Grade is a string. The class keeps them apart and enforces no range
        /// on Step.
        /// </summary>
        private int step;
        public int Step
        {
            get { return step; }
            set { step = value; }
        }
        /// <summary>
        /// DateTime is a value type, so this property can never hold null, and an unset value reads
        /// as DateTime.MinValue.
        /// </summary>
        private DateTime designationDate;
        public DateTime DesignationDate
        {
            get { return designationDate; }
            set { designationDate = value; }
        }
        private string sbfFund;
        public string SbfFund
        {
            get { return sbfFund; }
            set { sbfFund = value; }
        }
        private string spfProfit;
        public string SpfProfit
        {
            get { return spfProfit; }
            set { spfProfit = value; }
        }
        private string gratuityGroup;
        public string GratuityGroup
        {
            get { return gratuityGroup; }
            set { gratuityGroup = value; }
        }
        /// <summary>
        /// JobDescrptionID, JobDescrptionFunctional and JobDescrptionAdministrative are three
        /// unrelated strings, and nothing here links the ID to the two text values.
        /// </summary>
        private string jobDescrptionID;
        public string JobDescrptionID
        {
            get { return jobDescrptionID; }
            set { jobDescrptionID = value; }
        }
        private string jobDescrptionFunctional;
        public string JobDescrptionFunctional
        {
            get { return jobDescrptionFunctional; }
            set { jobDescrptionFunctional = value; }
        }
        private string jobDescrptionAdministrative;
        public string JobDescrptionAdministrative
        {
            get { return jobDescrptionAdministrative; }
            set { jobDescrptionAdministrative = value; }
        }
        /// <summary>
        /// RosterGroup, EmployeeCategory and BusRoute follow the same pattern as the rest: a
        /// private string field with a public get and set, null until assigned.
        /// </summary>
        private string rosterGroup;
        public string RosterGroup
        {
            get { return rosterGroup; }
            set { rosterGroup = value; }
        }
        private string employeeCategory;
        public string EmployeeCategory
        {
            get { return employeeCategory; }
            set { employeeCategory = value; }
        }
        private string busRoute;
        public string BusRoute
        {
            get { return busRoute; }
            set { busRoute = value; }
        }
        #endregion
    }
}
