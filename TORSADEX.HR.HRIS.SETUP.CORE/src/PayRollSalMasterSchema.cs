/*
 * Carries one salary master row with ids, a period, payment status and mode, cheque number and
 * payment date, gross salary and increment, and several int flags and counters. Each property is a
 * direct get/set over its private field, so no amount is recalculated and no flag is checked.
 */
using System;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public class PayRollSalMasterSchema
    {
        private string _id;
        private string _code;
        /// <summary>
        /// Period is an int, so how it encodes a period is up to the caller; the class only stores
        /// the number.
        /// </summary>
        private int _period;
        private string _paymentStatus;
        private string _paymentMode;
        private string _draftChecqueNo;
        private DateTime _datePaymentMade;
        private string _salTag;
        /// <summary>
        /// Money is held as decimal, which keeps base-10 amounts exact instead of rounding them as
        /// double would.
        /// </summary>
        private decimal _grossSalary;
        /// <summary>
        /// IncrementAmount and DateIncrement are not applied to GrossSalary here; all three are set
        /// separately.
        /// </summary>
        private decimal _incrementAmount;
        private DateTime _dateIncrement;
        private string _designationOld;
        private string _remarks;
        /// <summary>
        /// The int fields from here down are flags or counts that accept any integer. Nothing
        /// limits them to 0 and 1 or keeps them non-negative.
        /// </summary>
        private int _salaryPaid;
        private int _paySlipPrintCount;
        private int _salDisbursed;
        private int _multiBanks;
        private int _outSourceTag;

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        
        public int Period
        {
            get { return _period; }
            set { _period = value; }
        }
        
        public string PaymentStatus
        {
            get { return _paymentStatus; }
            set { _paymentStatus = value; }
        }
        
        public string PaymentMode
        {
            get { return _paymentMode; }
            set { _paymentMode = value; }
        }
        
        public string DraftChecqueNo
        {
            get { return _draftChecqueNo; }
            set { _draftChecqueNo = value; }
        }
        
        public DateTime DatePaymentMade
        {
            get { return _datePaymentMade; }
            set { _datePaymentMade = value; }
        }
        
        public string SalTag
        {
            get { return _salTag; }
            set { _salTag = value; }
        }
        
        public decimal GrossSalary
        {
            get { return _grossSalary; }
            set { _grossSalary = value; }
        }
        
        public decimal IncrementAmount
        {
            get { return _incrementAmount; }
            set { _incrementAmount = value; }
        }
        
        public DateTime DateIncrement
        {
            get { return _dateIncrement; }
            set { _dateIncrement = value; }
        }
        
        public string DesignationOld
        {
            get { return _designationOld; }
            set { _designationOld = value; }
        }
        
        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }
        
        public int SalaryPaid
        {
            get { return _salaryPaid; }
            set { _salaryPaid = value; }
        }
        
        /// <summary>
        /// No member increments this count; it changes only when a caller assigns it.
        /// </summary>
        public int PaySlipPrintCount
        {
            get { return _paySlipPrintCount; }
            set { _paySlipPrintCount = value; }
        }
        
        public int SalDisbursed
        {
            get { return _salDisbursed; }
            set { _salDisbursed = value; }
        }
        

        public int MultiBanks
        {
            get { return _multiBanks; }
            set { _multiBanks = value; }
        }
        

        /// <summary>
        /// This is the last member. With no constructor, a new instance has null strings, zeros and
        /// DateTime.MinValue dates.
        /// </summary>
        public int OutSourceTag
        {
            get { return _outSourceTag; }
            set { _outSourceTag = value; }
        }
        
    }
}
