/*
 * Pairs a WorkFlowActionID with its Title as two plain strings; both start as null and are stored
 * unchanged.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
    public class WFActionsSchema
    {
        string _WorkFlowActionID;
        string _Title;

        public string WorkFlowActionID
        {
            get { return _WorkFlowActionID; }
            set { _WorkFlowActionID = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
    }
}
