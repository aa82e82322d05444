namespace TORSADEX.HR.HRIS.REIMBURSEMENT.CORE
{
    using System;
    /// <summary>
    /// Opening balance row for one employee, reimbursement type and group. Every value here is a
    /// string, including the amounts, so nothing is parsed or checked when a value is assigned.
    /// </summary>
    public class OpeningBalanceSchema
    {
        #region Private Field
        private string id;
        private string monthlyOB;
        private string yearlyOB;
        private string period;
        private string year;
        private string emp_Code;
        private string emp_ID;
        private string cly_ID;
        /// <summary>
        /// Two utilized figures sit beside the balances. One holds usage up to a point and one
        /// holds usage in the current month, so a caller that wants the total must add them after
        /// parsing both.
        /// </summary>
        private string ob_upto_utilized;
        private string ob_cm_utilized;
        private string reimTypeId;
        private string reimGroupId;
        #endregion Private Field

        #region Public Properties

        /// <summary>
        /// Gets or sets the value of ID
        /// </summary>
        /// <value>System.String</value>
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of Monthly OB
        /// </summary>
        /// <value>System.String</value>
        public string MonthlyOP
        {
            get
            {
                return this.monthlyOB;
            }
            set
            {
                this.monthlyOB = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of Yearly OB
        /// </summary>
        /// <value>System.String</value>
        public string YearlyOP
        {
            get
            {
                return this.yearlyOB;
            }
            set
            {
                this.yearlyOB = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of Period
        /// </summary>
        /// <value>System.String</value>
        public string Period
        {
            get
            {
                return this.period;
            }
            set
            {
                this.period = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of Year
        /// </summary>
        /// <value>System.String</value>
        public string Year
        {
            get
            {
                return this.year;
            }
            set
            {
                this.year = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of Employee Code
        /// </summary>
        /// <value>System.String</value>
        public string EmpCode
        {
            get
            {
                return this.emp_Code;
            }
            set
            {
                this.emp_Code = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of Employee ID
        /// </summary>
        /// <value>System.String</value>
        public string EmpID
        {
            get
            {
                return this.emp_ID;
            }
            set
            {
                this.emp_ID = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of CLY ID
        /// </summary>
        /// <value>System.String</value>
        public string CLY_ID
        {
            get
            {
                return this.cly_ID;
            }
            set
            {
                this.cly_ID = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OB Upto Utilized
        /// </summary>
        /// <value>System.String</value>
        public string OP_Upto_Utilized
        {
            get 
            {
                return this.ob_upto_utilized; 
            }
            set 
            {
                this.ob_upto_utilized = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of OB Current Month Utilized
        /// </summary>
        /// <value>System.String</value>
        public string OP_CM_Utilized
        {
            get 
            {
                return this.ob_cm_utilized; 
            }
            set 
            {
                 this.ob_cm_utilized = value;
            }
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
        #endregion
    }
}
