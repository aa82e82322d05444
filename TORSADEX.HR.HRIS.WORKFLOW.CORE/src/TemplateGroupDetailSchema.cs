/*
 * Puts an EmpGroupID, an int EmpGroupSeqNo and a TemplateID side by side as three independent
 * read/write properties. The class enforces no link between them, and EmpGroupSeqNo reads as 0
 * until it is set.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class TemplateGroupDetailSchema
    {
        string _EmpGroupID;
        int _EmpGroupSeqNo;
        string _TemplateID;


        public string EmpGroupID
        {
            get { return _EmpGroupID; }
            set { _EmpGroupID = value; }
        }
        public int EmpGroupSeqNo
        {
            get { return _EmpGroupSeqNo; }
            set { _EmpGroupSeqNo = value; }
        }
        public string TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; }
        }
    }
}
