/*
 * Holds the values of one template evidence record: the workflow, employee, template and sequence
 * number it belongs to, plus the evidence's id, name, type, extension and description. Every
 * property is a plain get/set over its own private field, with no checks. The string properties
 * start as null, and SequenceNo starts at 0 until it is set.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    /// <summary>
    /// Together, WorkFlowId, EmployeeID, TemplateId and SequenceNo carry the same values that the
    /// evidence lookups take as arguments.
    /// </summary>
    public class TemplateEvidencecsSchema
    {
        private string _WorkFlowId;
        public string WorkFlowId
        {
            get { return _WorkFlowId; }
            set { _WorkFlowId = value; }
        }
        private string _EmployeeID;
        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }

        private string _EvidenceID;
        public string EvidenceID
        {
            get { return _EvidenceID; }
            set { _EvidenceID = value; }
        }
        private string _EvidenceName;
        public string EvidenceName
        {
            get { return _EvidenceName; }
            set { _EvidenceName = value; }
        }
        private string _EvidenceType;
        public string EvidenceType
        {
            get { return _EvidenceType; }
            set { _EvidenceType = value; }
        }
        private string _EvidenceExt;
        public string EvidenceExt
        {
            get { return _EvidenceExt; }
            set { _EvidenceExt = value; }
        }
        private string _EvidenceDescription;
        public string EvidenceDescription
        {
            get { return _EvidenceDescription; }
            set { _EvidenceDescription = value; }
        }

        /// <summary>
        /// SequenceNo is the only int member. Every other property is a string.
        /// </summary>
        private int _SequenceNo;
        public int SequenceNo
        {
            get { return _SequenceNo; }
            set { _SequenceNo = value; }
        }
        private string _TemplateId;
        public string TemplateId
        {
            get { return _TemplateId; }
            set { _TemplateId = value; }
        }
    }
}
