using System.Data;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// The workflow look-ups of a pass over pending requests, returning their data sets directly.
    /// count numbers the calls of a pass; the look-ups themselves do not depend on it.
    /// </summary>
    public class EssOptimization
    {
        readonly IBLWFStageActionsRoles roles = WFBLFactory.GetWFStageActionsRoles();

        /// <summary>The role criteria rows (DEP_FIELD, DEP_FIELD_VALUE, SAME_AS_INITIATOR) of a stage.</summary>
        public DataSet SelectDetailByID(string _wsgId, int count)
        {
            return (DataSet)roles.GetDetailByID(_wsgId).GetMaster();
        }

        /// <summary>The initiator's placement (LOCID, DPTID, ...) for a request of the template table.</summary>
        public DataSet SelectEssById(string _id, string _tbName, int count)
        {
            return (DataSet)roles.GetEssById(_id, _tbName).GetMaster();
        }

        /// <summary>The employees who hold the roles that the condition selects.</summary>
        public DataSet SelectWFSpecificRoles(string _condition, int count)
        {
            return (DataSet)roles.GetWFSpecificRoles(_condition).GetMaster();
        }
    }
}
