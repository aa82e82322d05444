/*
 * Gathers one objectives record: company, department, location, section, job description and
 * employee IDs, plus calendar, template and PLN_ID links, two double amounts, status, remarks and
 * the entered and verified pairs. Every property passes straight through to a private field with
 * no validation or derived values, so the object only holds what the caller puts in.
 */
using System;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class ObjectivesSchema
    {
        private int iD;
        private string companyID;
        /// <summary>
        /// The amounts are double, so binary rounding applies: 0.1 + 0.2 yields
        /// 0.30000000000000004, not 0.3. Round before comparing or displaying them.
        /// </summary>
        private double salaryBefore;
        private string status;
        private string enteredBy;
        /// <summary>
        /// The entered and verified DateTime values default to DateTime.MinValue. A record that was
        /// never verified still reports a VerifiedWhen, and it is that minimum value.
        /// </summary>
        private DateTime enteredWhen;
        private string verifiedBy;
        private DateTime verifiedWhen;
        private int iYear;
        private DateTime date;
        private string remarks;
        private double totalAwards;
        private string departmentID;
        private string locationID;
        private string sectionID;
        private string jobDescriptionID;
        private string employeeID;
        private int calenderID;
        private int templateID;
        private int pLN_ID;

        #region Public Properties
        public int ID
        {
            get { return iD; }
            set { iD = value; }
        }
        public string CompanyID
        {
            get { return companyID; }
            set { companyID = value; }
        }
        public double SalaryBefore
        {
            get { return salaryBefore; }
            set { salaryBefore = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public string EnteredBy
        {
            get { return enteredBy; }
            set { enteredBy = value; }
        }
        public DateTime EnteredWhen
        {
            get { return enteredWhen; }
            set { enteredWhen = value; }
        }
        public string VerifiedBy
        {
            get { return verifiedBy; }
            set { verifiedBy = value; }
        }
        public DateTime VerifiedWhen
        {
            get { return verifiedWhen; }
            set { verifiedWhen = value; }
        }
        /// <summary>
        /// The public Year reads and writes the iYear field, and a default instance reports 0.
        /// </summary>
        public int Year
        {
            get { return iYear; }
            set { iYear = value; }
        }
        /// <summary>
        /// Date is a separate field from EnteredWhen and VerifiedWhen, and setting one never
        /// changes the others.
        /// </summary>
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }
        public double TotalAwards
        {
            get { return totalAwards; }
            set { totalAwards = value; }
        }
        public string DepartmentID
        {
            get { return departmentID; }
            set { departmentID = value; }
        }
        public string LocationID
        {
            get { return locationID; }
            set { locationID = value; }
        }
        public string SectionID
        {
            get { return sectionID; }
            set { sectionID = value; }
        }
        public string JobDescriptionID
        {
            get { return jobDescriptionID; }
            set { jobDescriptionID = value; }
        }
        public string EmployeeID
        {
            get { return employeeID; }
            set { employeeID = value; }
        }
        /// <summary>
        /// The calendar, template and plan links are plain ints that default to 0, so an unset link
        /// cannot be told apart from an ID of 0.
        /// </summary>
        public int CalenderID
        {
            get { return calenderID; }
            set { calenderID = value; }
        }
        public int TemplateID
        {
            get { return templateID; }
            set { templateID = value; }
        }
        public int PLN_ID
        {
            get { return pLN_ID; }
            set { pLN_ID = value; }
        }
        #endregion
    }
}
