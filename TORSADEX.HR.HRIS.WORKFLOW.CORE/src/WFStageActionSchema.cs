/*
 * Links a WFStageID to a WorkFlowActionID as two plain string properties, each stored exactly as
 * assigned.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
      public class WFStageActionSchema
    {
        string _WFStageID;
        string _WorkFlowActionID;

        public string WFStageID
        {
            get { return _WFStageID; }
            set { _WFStageID = value; }
        }
        public string WorkFlowActionID
        {
            get { return _WorkFlowActionID; }
            set { _WorkFlowActionID = value; }
        }
    }
}
