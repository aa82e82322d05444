/*
 * Holds one report or letter template: its identity, group, organisational scope, template file
 * and document text, numbering settings, module links and letter-type flags. Each property reads
 * and writes its own private field with no validation or conversion. Flags such as Active,
 * AllowPadding, IsManualEntry, ContainsGrid and the four letter types are ints rather than bools,
 * so any value passes through unchanged and unset ones read as 0.
 */
using System;


namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public class ReportTemplateSchema
    {
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// ReportGroupID is an int, while ReportGroupSchema keeps its ReportGroupID as a string, so
        /// matching a template to its group needs a conversion between the two.
        /// </summary>
        public int ReportGroupID
        {
            get { return _reportGroupId; }
            set { _reportGroupId = value; }
        }
        /// <summary>
        /// CompanyID, DepartmentID, LocationID and SectionID are strings that start as null, and
        /// nothing here derives one from another.
        /// </summary>
        public string CompanyID
        {
            get { return _companyId; }
            set { _companyId = value; }
        }
        public string DepartmentID
        {
            get { return _departmentId; }
            set { _departmentId = value; }
        }
        public string LocationID
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        public string SectionID
        {
            get { return _sectionId; }
            set { _sectionId = value; }
        }
        /// <summary>
        /// TemplateFileAddress and Document are separate strings; setting one neither loads nor
        /// updates the other.
        /// </summary>
        public string TemplateFileAddress
        {
            get { return _templateFileAddress; }
            set { _templateFileAddress = value; }
        }
        public int EntityID
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        public int Active
        {
            get { return _active; }
            set { _active = value; }
        }
        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }
        public string EnteredBy
        {
            get { return _enteredBy; }
            set { _enteredBy = value; }
        }
        public DateTime EnteredWhen
        {
            get { return _enteredWhen; }
            set { _enteredWhen = value; }
        }
        public string Document
        {
            get { return _document; }
            set { _document = value; }
        }
        public string DocumentGeneration
        {
            get { return _documentGeneration; }
            set { _documentGeneration = value; }
        }
        /// <summary>
        /// DocPrefix, DocumentNumberLength and AllowPadding are stored independently; no check ties
        /// the length to the prefix, and a zero or negative length is kept as given.
        /// </summary>
        public string DocPrefix
        {
            get { return _docPrefix; }
            set { _docPrefix = value; }
        }
        public int DocumentNumberLength
        {
            get { return _documentNumberLength; }
            set { _documentNumberLength = value; }
        }
        public int AllowPadding
        {
            get { return _allowpadding; }
            set { _allowpadding = value; }
        }
        public int ModuleID
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }
        /// <summary>
        /// IsManualEntry here is a stored int, distinct from the IsManualEntry method on
        /// IBLDocument, which takes a module id and a template id and also returns an int.
        /// </summary>
        public int IsManualEntry
        {
            get { return _isManualEntry; }
            set { _isManualEntry = value; }
        }
        /// <summary>
        /// ModComID reads and writes the field _moduleComponentId.
        /// </summary>
        public int ModComID
        {
            get { return _moduleComponentId; }
            set { _moduleComponentId = value; }
        }
        public int ContainsGrid
        {
            get { return _containsGrid; }
            set { _containsGrid = value; }
        }
        //For Letter Module
        public int WarningLetter
        {
            get { return _WarningLetter; }
            set { _WarningLetter = value; }
        }
        /// <summary>
        /// AppriciationLetter, like WarningLetter above and the two properties below, is an
        /// independent int, and nothing here limits how many of these letter-type values are
        /// nonzero at once.
        /// </summary>
        public int AppriciationLetter
        {
            get { return _AppriciationLetter; }
            set { _AppriciationLetter = value; }
        }
        public int ExplanationLetter
        {
            get { return _ExplanationLetter; }
            set { _ExplanationLetter = value; }
        }
        public int GeneralCorrespondence
        {
            get { return _GeneralCorrespondence; }
            set { _GeneralCorrespondence = value; }
        }
        //For Letter Module
      
        private int _id;
        private string _code;
        private string _title;
        private int _reportGroupId;
        private string _companyId;
        private string _departmentId;
        private string _locationId;
        private string _sectionId;
        private string _templateFileAddress;
        private int _entityId;
        private int _active;
        private string _remarks;
        private string _enteredBy;
        private DateTime _enteredWhen;
        private string _document;
        private string _documentGeneration;
        private string _docPrefix;
        private int _documentNumberLength;
        private int _allowpadding;
        private int _moduleId;
        private int _isManualEntry;
        private int _moduleComponentId;
        private int _containsGrid;
        //For Letter Module
        private int _WarningLetter;
        private int _AppriciationLetter;
        private int _ExplanationLetter;
        private int _GeneralCorrespondence;
        //For Letter Module
    }
}
