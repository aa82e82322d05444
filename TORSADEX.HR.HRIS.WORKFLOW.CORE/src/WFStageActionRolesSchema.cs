/*
 * Links a WFStageID to a DesignationID as two plain string properties, each stored exactly as
 * assigned.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
     public class WFStageActionRolesSchema
    {
        string _WFStageID;
        string _DesignationID;

        public string WFStageID
        {
            get { return _WFStageID; }
            set { _WFStageID = value; }
        }
        public string DesignationID
        {
            get { return _DesignationID; }
            set { _DesignationID = value; }
        }
    }
}
