/*
 * Holds one generated document record as plain read/write properties. Each property is backed by
 * its own private field, with no checks, conversion or side effects, so whatever a caller assigns
 * is read back unchanged. The first group describes the document itself and its printing. The
 * group marked for the Letter Module adds sender, recipient, organisational and date-range values.
 * Unset strings stay null, unset numbers stay 0 and unset dates stay DateTime.MinValue, so callers
 * must treat those values as "not given".
 */
using System;


namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public class DocumentSchema 
    {
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public int TemplateID
        {
            get { return _templateID; }
            set { _templateID = value; }
        }
        public string DocumentNumber
        {
            get { return _docNumber; }
            set { _docNumber = value; }
        }
        /// <summary>
        /// DocumentDate is a non-nullable DateTime, so a record whose date was never set reports
        /// DateTime.MinValue rather than null; PrintedWhen behaves the same way.
        /// </summary>
        public DateTime DocumentDate
        {
            get { return _docDate; }
            set { _docDate = value; }
        }
        public string Letter
        {
            get { return _letter; }
            set { _letter = value; }
        }
        /// <summary>
        /// KeyColumns and KeyValues are two separate strings, and nothing here ties them together,
        /// so any pairing between their contents is up to the code that fills them.
        /// </summary>
        public string KeyColumns
        {
            get { return _keyColumns; }
            set { _keyColumns = value; }
        }
        public string KeyValues
        {
            get { return _keyValues; }
            set { _keyValues = value; }
        }
        public string PrintedBy
        {
            get { return _printedBy; }
            set { _printedBy = value; }
        }
        public DateTime PrintedWhen
        {
            get { return _printedWhen; }
            set { _printedWhen = value; }
        }
        public int ModuleID
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        //For Letter Module

        public string LetterSenderId
        {
            get { return _LetterSenderId; }
            set { _LetterSenderId = value; }
        }
        /// <summary>
        /// Sender and recipient ids, like the organisational ids below, are stored as strings and
        /// start as null until assigned.
        /// </summary>
        public string LetterRecipientId
        {
            get { return _LetterRecipientId; }
            set { _LetterRecipientId = value; }
        }
        public string DeptId
        {
            get { return _DeptId; }
            set { _DeptId = value; }
        }
        public string LocId
        {
            get { return _LocId; }
            set { _LocId = value; }
        }
        public string SecId
        {
            get { return _SecId; }
            set { _SecId = value; }
        }
        public string JdId
        {
            get { return _JdId; }
            set { _JdId = value; }
        }
        public string EmpGradeId
        {
            get { return _EmpGradeId; }
            set { _EmpGradeId = value; }
        }
        public string EmpTypeId
        {
            get { return _EmpTypeId; }
            set { _EmpTypeId = value; }
        }
        public string EmpId
        {
            get { return _EmpId; }
            set { _EmpId = value; }
        }
        /// <summary>
        /// CategoryId is the only int in the Letter Module group; every other id in that group is a
        /// string.
        /// </summary>
        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
        /// <summary>
        /// DateFrom and DateTo are independent fields, and neither setter checks that DateFrom
        /// falls on or before DateTo, so an inverted range is stored as given.
        /// </summary>
        public DateTime DateFrom
        {
            get { return _DateFrom; }
            set { _DateFrom = value; }
        }
        public DateTime DateTo
        {
            get { return _DateTo; }
            set { _DateTo = value; }
        }
        //For Letter Module
        
      
        private int _id;
        private int _templateID;
        private string _docNumber;
        private DateTime _docDate;
        private string _letter;
        private string _keyColumns;
        private string _keyValues;
        private string _printedBy;
        private DateTime _printedWhen;
        private int _moduleId;
        //For Letter Module
        private string _LetterSenderId;
        private string _LetterRecipientId;
        private string _DeptId;
        private string _LocId;
        private string _SecId;
        private string _JdId;
        private string _EmpGradeId;
        private string _EmpTypeId;
        private string _EmpId;
        private int _CategoryId;
        private DateTime _DateFrom;
        private DateTime _DateTo;
        //For Letter Module
    }
}
