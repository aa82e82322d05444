/*
 * Describes a template: its id, name, table name, active, version, evidence and print settings as
 * strings, and a table-created flag, company id and detail-expense setting as ints. Each property
 * is a bare getter and setter, so no relation between WFID, TemplateID-style keys or the table
 * name is enforced. A new instance has null strings and zero ints.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFTemplateSchema
    {
        string _WFTemplateID;
        string _WFTemplateName;
        string _WFTemplateTableName;
        /// <summary>
        /// WFTemplateActive, WFTemplateAttachevidence and WFTemplatePrint are strings, unlike the
        /// int settings below, so their accepted values are not fixed by this class.
        /// </summary>
        string _WFTemplateActive;
        /// <summary>
        /// WFTemplateVersion is stored as text and never parsed here.
        /// </summary>
        string _WFTemplateVersion;
        string _WFTemplateAttachevidence;
        string _WFID;
        /// <summary>
        /// TableCreated and DetailExpenseTag default to 0 and change only when assigned; no logic
        /// in this class sets them.
        /// </summary>
        int _TableCreated;
        /// <summary>
        /// CompanyID is an int, while WFTemplateID and WFID are strings.
        /// </summary>
        int _CompanyID;
        int _DetailExpenseTag;
        string _WFTemplatePrint;

        public string WFTemplateID
        {
            get { return _WFTemplateID; }
            set { _WFTemplateID = value; }
        }
        public string WFTemplateName
        {
            get { return _WFTemplateName; }
            set { _WFTemplateName = value; }
        }
        public string WFTemplateTableName
        {
            get { return _WFTemplateTableName; }
            set { _WFTemplateTableName = value; }
        }
        public string WFTemplateActive
        {
            get { return _WFTemplateActive; }
            set { _WFTemplateActive = value; }
        }
        public string WFTemplateVersion
        {
            get { return _WFTemplateVersion; }
            set { _WFTemplateVersion = value; }
        }
        public string WFTemplateAttachevidence
        {
            get { return _WFTemplateAttachevidence; }
            set { _WFTemplateAttachevidence = value; }
        }
        public string WFID
        {
            get { return _WFID; }
            set { _WFID = value; }
        }
        public int TableCreated
        {
            get { return _TableCreated; }
            set { _TableCreated = value; }
        }
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }
        public int DetailExpenseTag
        {
            get { return _DetailExpenseTag; }
            set { _DetailExpenseTag = value; }
        }
        public string WFTemplatePrint
        {
            get { return _WFTemplatePrint; }
            set { _WFTemplatePrint = value; }
        }
    }
}
