/*
 * Pairs an EmployeeID with a DocumentID as two plain string properties; both start null and accept
 * any value, including the same pair repeated across instances.
 */
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public class DocumentAssignRightsSchema
    {

        private string _EmployeeID;
        private string _DocumentID;

        public string EmployeeID
        {
            set { _EmployeeID = value; }
            get { return _EmployeeID; }
        }

        public string DocumentID
        {
            set { _DocumentID = value; }
            get { return _DocumentID; }
        }

    }
}
