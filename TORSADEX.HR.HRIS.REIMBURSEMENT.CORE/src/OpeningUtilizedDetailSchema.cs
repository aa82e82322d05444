/*
 * Holds one utilized reimbursement entry as a plain data object. It records who used it and who
 * approved it, the reimbursement type and group, the period and year, the request and approval
 * dates, and the amount used. Each property only reads or writes its backing field, with no checks
 * or conversions. Any validation must happen where the object is filled or stored.
 */
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using System;
    public class OpeningUtilizedDetailSchema
    {
        #region Private Field
        /// <summary>
        /// All identifiers, period and year included, are strings and stay null until assigned.
        /// </summary>
        private string detailID;
        private string periodId;
        private string year;
        private string employeeId;
        private string employee_Code;
        private string approveEmployeeId;
        private string approveEmployee_Code;
        private string reimTypeId;
        private string reimGroupId;
        /// <summary>
        /// Both dates are non-nullable, so a date that is never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime requestDate;
        private DateTime approveDate;
        /// <summary>
        /// Unlike the string fields, the utilized amount is a decimal and starts at 0.
        /// </summary>
        private decimal utilized;
        #endregion Private Field

        #region Public Properties

        public string DetailID
        {
            get { return this.detailID; }
            set { this.detailID = value; }
        }

        public string PeriodId
        {
            get { return this.periodId; }
            set { this.periodId = value; }
        }

        public string Year
        {
            get { return this.year; }
            set { this.year = value; }
        }

        public string EmployeeId
        {
            get { return this.employeeId; }
            set { this.employeeId = value; }
        }

        public string EmployeeCode
        {
            get { return this.employee_Code; }
            set { this.employee_Code = value; }
        }

        /// <summary>
        /// Approver ID and code are set separately, and nothing keeps them consistent with each
        /// other.
        /// </summary>
        public string ApproveEmployeeId
        {
            get { return this.approveEmployeeId; }
            set { this.approveEmployeeId = value; }
        }

        public string ApproveEmployeeCode
        {
            get { return this.approveEmployee_Code; }
            set { this.approveEmployee_Code = value; }
        }
        public string ReimTypeId
        {
            get { return this.reimTypeId; }
            set { this.reimTypeId = value; }
        }
        public string ReimGroupId
        {
            get { return this.reimGroupId; }
            set { this.reimGroupId = value; }
        }
        public DateTime RequestDate
        {
            get { return this.requestDate; }
            set { this.requestDate = value; }
        }

        public DateTime ApproveDate
        {
            get { return this.approveDate; }
            set { this.approveDate = value; }
        }

        public decimal Utilized
        {
            get { return this.utilized; }
            set { this.utilized = value; }
        }


        #endregion
    }
}
