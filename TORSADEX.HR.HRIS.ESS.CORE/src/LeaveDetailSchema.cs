/*
 * Holds one leave-detail row as fifteen get/set properties with an ld_ prefix, each over its own
 * private field with no validation or derived values. Amounts, rates and counts are stored exactly
 * as assigned, so, for instance, ld_decamount is not computed from ld_decrate_per_day and
 * ld_icashed_leaves. Strings start null, numbers 0 and ld_datepayment at DateTime.MinValue.
 */
using System;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ESS.CORE 
{
    public class LeaveDetailSchema
    {

        private string _ld_semployee;
        private int _ld_iperiod;
        private string _ld_sleave_type;
        private int _ld_ileave_year;
        private int _ld_icashed_leaves;
        /// <summary>
        /// decimal keeps base-10 values exactly, so a rate of 0.1 added ten times gives exactly
        /// 1.0, unlike the double used by ld_ileave.
        /// </summary>
        private decimal _ld_decrate_per_day;
        private decimal _ld_decamount;
        private int _ld_ileave_calc_period;
        private int _ld_iexclude_salary;
        private int _ld_ipayment_type;
        private string _ld_sbank_branch;
        private string _ld_smisc_number;
        private DateTime _ld_datepayment;
        private int _DecJoinFSetLWP;
        /// <summary>
        /// double, so fractional leave such as 0.5 can be stored; binary floating point means 0.1 +
        /// 0.2 compares unequal to 0.3, so comparisons on this value need a tolerance or rounding.
        /// </summary>
        private double _ld_ileave;

        public string ld_semployee
        {
            get { return _ld_semployee; }
            set { _ld_semployee = value; }
        }

        public int ld_iperiod
        {
            get { return _ld_iperiod; }
            set
            { _ld_iperiod = value; }
        }

        public string ld_sleave_type
        {
            get { return _ld_sleave_type; }
            set
            { _ld_sleave_type = value; }
        }

        public int ld_ileave_year
        {
            get { return _ld_ileave_year; }
            set { _ld_ileave_year = value; }
        }
        public int ld_icashed_leaves
        {
            get { return _ld_icashed_leaves; }
            set { _ld_icashed_leaves = value; }
        }
        public decimal ld_decrate_per_day
        {
            get { return _ld_decrate_per_day; }
            set { _ld_decrate_per_day = value; }
        }
        public decimal ld_decamount
        {
            get { return _ld_decamount; }
            set { _ld_decamount = value; }
        }
        public int ld_ileave_calc_period
        {
            get { return _ld_ileave_calc_period; }
            set { _ld_ileave_calc_period = value; }
        }
        public int ld_iexclude_salary
        {
            get { return _ld_iexclude_salary; }
            set { _ld_iexclude_salary = value; }
        }
        public int ld_ipayment_type
        {
            get { return _ld_ipayment_type; }
            set { _ld_ipayment_type = value; }
        }
        public string ld_sbank_branch
        {
            get { return _ld_sbank_branch; }
            set { _ld_sbank_branch = value; }
        }
        public string ld_smisc_number
        {
            get { return _ld_smisc_number; }
            set { _ld_smisc_number = value; }
        }
        public DateTime ld_datepayment
        {
            get { return _ld_datepayment; }
            set { _ld_datepayment = value; }
        }
        /// <summary>
        /// Backed by _DecJoinFSetLWP, whose name does not follow the ld_ pattern of the other
        /// fields; reads and writes of ld_decJoin_Fset_LWP go straight to that int field.
        /// </summary>
        public int ld_decJoin_Fset_LWP
        {
            get { return _DecJoinFSetLWP; }
            set { _DecJoinFSetLWP = value; }
        }
        
        public double ld_ileave
        {
            get { return _ld_ileave; }
            set { _ld_ileave = value; }
        }
    }
}
