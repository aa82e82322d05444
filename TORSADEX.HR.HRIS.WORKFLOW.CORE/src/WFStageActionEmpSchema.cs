/*
 * Links a WFStageID to an EmployeeID as two plain string properties that start as null.
 */
namespace TORSADEX.HR.HRIS.WORKFLOW.CORE
{
     public class WFStageActionEmpSchema
    {
        string _WFStageID;
        string _EmployeeID;

        public string WFStageID
        {
            get { return _WFStageID; }
            set { _WFStageID = value; }
        }
        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }
    }
}
