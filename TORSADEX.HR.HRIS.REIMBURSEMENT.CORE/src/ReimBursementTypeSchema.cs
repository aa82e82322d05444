namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using System;
    /// <summary>
    /// Setup record for one reimbursement type, with its group details joined in through GroupId,
    /// GroupDesc and GroupCode.
    /// </summary>
    public class ReimBursementTypeSchema
    {
        #region private Fields

        private string id;
        private string code;
        private string title;
        private string groupId;
        private string groupDesc;
        private string group_Code;
        private string employeeId;
        private int sequenceNo;
        /// <summary>
        /// The StartDate property reads and writes the field sartDate. Unset dates default to
        /// DateTime.MinValue, so a range check on a new object treats it as starting and ending at
        /// the earliest possible date.
        /// </summary>
        private DateTime sartDate;
        private DateTime endDate;
        private string reimType;
        /// <summary>
        /// Evidence, ReqBalance, Entitlement, CarryForward, Excess, BasicGrossFixed and ProrateType
        /// are ints, not bools. Code that reads them should not assume the only values are 0 and 1.
        /// </summary>
        private int evidence;
        private int reqBalance;
        private int entitlement;
        private int carryForward;
        private int excess;
        /// <summary>
        /// Amount and Balance are strings while SequenceNo is an int. Callers must parse these
        /// amounts and deal with null or text that is not numeric before doing any arithmetic.
        /// </summary>
        private string amount;
        private int basicGrossFixed;
        private string balance;
        private int prorateType;
        #endregion
        #region Public Field
        /// <summary>
        /// Gets or sets the value of ID
        /// </summary>
        /// <value>System.String</value>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the value of Code
        /// </summary>
        /// <value>System.String</value>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Gets or sets the value of Title
        /// </summary>
        /// <value>System.String</value>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets the value of GroupId
        /// </summary>
        /// <value>System.String</value>
        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// Gets or sets the value of GroupDesc
        /// </summary>
        /// <value>System.String</value>
        public string GroupDesc
        {
            get { return groupDesc; }
            set { groupDesc = value; }
        }


        /// <summary>
        /// Gets or sets the value of GroupCode
        /// </summary>
        /// <value>System.String</value>
        public string GroupCode
        {
            get { return group_Code; }
            set { group_Code = value; }
        }

        /// <summary>
        /// Gets or sets the value of EmployeeId
        /// </summary>
        /// <value>System.String</value>
        public string EmployeeId
        {
            get { return employeeId; }
            set { employeeId = value; }
        }


        /// <summary>
        /// Gets or sets the value of SequenceNo
        /// </summary>
        /// <value>System.Int</value>
        public int SequenceNo
        {
            get { return sequenceNo; }
            set { sequenceNo = value; }
        }

        /// <summary>
        /// Gets or sets the value of StartDate
        /// </summary>
        /// <value>System.DateTime</value>
        public DateTime StartDate
        {
            get { return sartDate; }
            set { sartDate = value; }
        }

        /// <summary>
        /// Gets or sets the value of EndDate
        /// </summary>
        /// <value>System.DateTime</value>
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        /// Gets or sets the value of Payment
        /// </summary>
        /// <value>System.String</value>
        public string Payment
        {
            get { return this.reimType; }
            set { this.reimType = value; }
        }
        /// <summary>
        /// Gets or sets the value of Evidence
        /// </summary>
        /// <value>System.Int</value>
        public int Evidence
        {
            get { return this.evidence; }
            set { this.evidence = value; }
        }

        /// <summary>
        /// Gets or sets the value of ReqBalance
        /// </summary>
        /// <value>System.Int</value>
        public int ReqBalance
        {
            get { return this.reqBalance; }
            set { this.reqBalance = value; }
        }

        /// <summary>
        /// Gets or sets the value of Entitlement
        /// </summary>
        /// <value>System.Int</value>
        public int Entitlement
        {
            get { return this.entitlement; }
            set { this.entitlement = value; }
        }
        /// <summary>
        /// Gets or sets the value of CarryForward
        /// </summary>
        /// <value>System.Int</value>
        public int CarryForward
        {
            get { return this.carryForward; }
            set { this.carryForward = value; }
        }
        /// <summary>
        /// Gets or sets the value of Excess
        /// </summary>
        /// <value>System.Int</value>
        public int Excess
        {
            get { return this.excess; }
            set { this.excess = value; }
        }
        /// <summary>
        /// Gets or sets the value of Amount
        /// </summary>
        /// <value>System.String</value>
        public string Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }
        /// <summary>
        /// Gets or sets the value of BasicGrossFixed
        /// </summary>
        /// <value>System.Int</value>
        public int BasicGrossFixed
        {
            get { return this.basicGrossFixed; }
            set { this.basicGrossFixed = value; }
        }
        /// <summary>
        /// Gets or sets the value of Balance
        /// </summary>
        /// <value>System.String</value>
        public string Balance
        {
            get { return this.balance; }
            set { this.balance = value; }
        }

        /// <summary>
        /// Gets or sets the value of Prorate Type
        /// </summary>
        /// <value>System.Int</value>
        public int ProrateType
        {
            get { return this.prorateType; }
            set { this.prorateType = value; }
        }

        #endregion
    }
}
