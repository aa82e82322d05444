using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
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

        /// <summary>The templates that have their own request table (TMP_TABLENAME, WF_ID, TMP_NAME).</summary>
        public DataSet PickAllTableCreatedTemplate()
        {
            return (DataSet)WFBLFactory.GetWFTemplate().PickAllTableCreatedTemplate().GetMaster();
        }

        /// <summary>The open requests of a template table with their latest history row; the history
        /// table is named after the template table, so the second name is not needed.</summary>
        public DataSet SelectTableCreatedTemplateData(string _tableName, string _histTableName, int count)
        {
            return (DataSet)WFBLFactory.GetWFTemplate().GetTableCreatedTemplateData(_tableName).GetMaster();
        }

        /// <summary>The stage of a workflow at that sequence number.</summary>
        public DataSet SelectByWFAndSeqNo(string _wf_ID, int _seqNo, int count)
        {
            return (DataSet)((IBLWFStages)WFBLFactory.GetWFStages()).GetByWFAndSeqNo(_wf_ID, _seqNo).GetMaster();
        }

        /// <summary>The actors chosen for a stage of one request, where the stage lets them be modified.</summary>
        public DataSet SelectModifiableActors(string _wsgId, string _tmpId, string _tmpSeqNo, int count)
        {
            return (DataSet)((IBLWFStages)WFBLFactory.GetWFStages()).GetModifiableActors(_wsgId, _tmpId, _tmpSeqNo).GetMaster();
        }

        /// <summary>The employees named as the actors of a stage.</summary>
        public DataSet SelectWFSpecificEmployees(string _wsg_ID, int count)
        {
            return (DataSet)((IBLWFStageActionsEmp)WFBLFactory.GetWFStageActionsEmp()).GetWFSpecificEmployees(_wsg_ID).GetMaster();
        }

        /// <summary>The employee's name row (EMP_FIRSTNAME, EMP_LASTNAME).</summary>
        public DataSet GetEmpNameByEmpID(string _emp_ID, int count)
        {
            return CommonMethods.GetEmpNameByEmpID(_emp_ID);
        }

        /// <summary>The requests of a template table with their first history row (the submitter).</summary>
        public DataSet SelectSubmitterEmployee(string _tableName, int count)
        {
            return (DataSet)WFBLFactory.GetWFTemplate().GetSubmitterEmployee(_tableName).GetMaster();
        }

        /// <summary>The immediate boss of an employee.</summary>
        public DataSet SelectImmediateByCurrentEmpID(string _empID, int count)
        {
            return (DataSet)SetupBLFactory.GetEmployee().GetImmediateByCurrentEmpID(_empID).GetMaster();
        }
    }
}
