/*
 * Keeps one expense line as a mutable record. Each public property reads and writes its own
 * private field, with no checks, conversion or side effects, so a value comes back exactly as it
 * was assigned. No constructor is declared, so a new instance starts with null strings, 0 for
 * SequenceNo and Amount, and DateTime.MinValue in both date-time properties.
 */
using System;

namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class ExpenseDetailSchema
    {
        string _WFID;
        string _TemplateID;
        /// <summary>
        /// SequenceNo accepts any int, negatives included; the class keeps no order among
        /// instances.
        /// </summary>
        int _SequenceNo;
        string _EmployeeID;
        string _ExpenseDetailID;
        string _ExpenseTypeID;
        string _CurrencyID;
        /// <summary>
        /// Amount is a decimal, so it keeps exact base-10 digits. Nothing here rounds it, limits
        /// its scale or rejects negatives, and nothing in this class ties it to CurrencyID.
        /// </summary>
        decimal _Amount;
        string _LocationID;
        string _SectionID;
        string _DepartmentID;
        string _ShiftID;
        string _EmpGradeID;
        string _EmpTypeID;
        string _DesignationID;
        /// <summary>
        /// LocationFrom and LocationTo are two independent strings; neither is compared with the
        /// other or with LocationID.
        /// </summary>
        string _LocationFrom;
        string _LocationTo;
        /// <summary>
        /// Both date-times are stored as given, Kind included. The class never compares them, so an
        /// EndDateTime earlier than StartDateTime is kept as it is.
        /// </summary>
        DateTime _StartDateTime;
        DateTime _EndDateTime;

        public string WFID
        {
            get { return _WFID; }
            set { _WFID = value; }
        }
        public string TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; }
        }
        public int SequenceNo
        {
            get { return _SequenceNo; }
            set { _SequenceNo = value; }
        }
        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }
        public string ExpenseDetailID
        {
            get { return _ExpenseDetailID; }
            set { _ExpenseDetailID = value; }
        }
        public string ExpenseTypeID
        {
            get { return _ExpenseTypeID; }
            set { _ExpenseTypeID = value; }
        }
        public string CurrencyID
        {
            get { return _CurrencyID; }
            set { _CurrencyID = value; }
        }
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public string LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        public string SectionID
        {
            get { return _SectionID; }
            set { _SectionID = value; }
        }
        public string DepartmentID
        {
            get { return _DepartmentID; }
            set { _DepartmentID = value; }
        }
        public string ShiftID
        {
            get { return _ShiftID; }
            set { _ShiftID = value; }
        }
        public string EmpGradeID
        {
            get { return _EmpGradeID; }
            set { _EmpGradeID = value; }
        }
        public string EmpTypeID
        {
            get { return _EmpTypeID; }
            set { _EmpTypeID = value; }
        }
        public string DesignationID
        {
            get { return _DesignationID; }
            set { _DesignationID = value; }
        }
        public string LocationFrom
        {
            get { return _LocationFrom; }
            set { _LocationFrom = value; }
        }
        public string LocationTo
        {
            get { return _LocationTo; }
            set { _LocationTo = value; }
        }
        public DateTime StartDateTime
        {
            get { return _StartDateTime; }
            set { _StartDateTime = value; }
        }
        public DateTime EndDateTime
        {
            get { return _EndDateTime; }
            set { _EndDateTime = value; }
        }
    }
}
