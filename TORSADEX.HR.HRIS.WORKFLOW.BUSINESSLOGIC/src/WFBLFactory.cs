/*
 * Single entry point for workflow business-logic objects. Each method builds the matching class
 * from this namespace and returns it behind an interface, so callers never reference the concrete
 * classes, which are not public.
 */
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.DATA;

namespace TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC
{
    /// <summary>
    /// Every call returns a new business-logic instance, so none of them is shared between callers.
    /// Most are typed as IBLOperations, so a caller must cast to reach members beyond CRUD.
    /// </summary>
    public static class WFBLFactory
    {
        public static IBLWF GetWF()
        {
            return new WF();
        }

        public static IBLOperations GetWFActions()
        {
            return new WFActions();
        }

        public static IBLOperations GetWFStages()
        {
            return new WFStages();
        }

        public static IBLOperations GetWFStageActions()
        {
            return new WFStageActions();
        }

        public static IBLOperations GetWFStageActionsEmp()
        {
            return new WFStageActionsEmp();
        }

        /// <summary>
        /// Returned as IBLWFStageActionsRoles, the interface WFStageActionsRoles implements, rather
        /// than IBLOperations.
        /// </summary>
        public static IBLWFStageActionsRoles GetWFStageActionsRoles()
        {
            return new WFStageActionsRoles();
        }

        /// <summary>
        /// Returned as IBLWFEntites, the interface WFEntites implements.
        /// </summary>
        public static IBLWFEntites GetWFEntites()
        {
            return new WFEntites();
        }

        public static IBLWFTemplate GetWFTemplate()
        {
            return new WFTemplate();
        }

        public static IBLWFTemplateField GetWFTemplateField()
        {
            return new WFTemplateField();
        }
        /// <summary>
        /// CreateTemplateRequest, WFTemplate, WFTemplateField and TemplateEvidence each come back
        /// under their own interface, not IBLOperations.
        /// </summary>
        public static IBLCreateTemplateRequest GetCreateTemplateRequest()
        {
            return new CreateTemplateRequest();
        }
        public static IBLOperations GetWFModifyActor()
        {
            return new WFModifyActor();
        }
        public static IBLTemplateEvidence GetTemplateEvidence()
        {
            return new TemplateEvidence();
        }
        /// <summary>
        /// The method name and the class differ: GetTemplateGroup builds a TemplateGroupDetail and
        /// types it as IBLOperations.
        /// </summary>
        public static IBLOperations GetTemplateGroup()
        {
            return new TemplateGroupDetail();
        }
    }
}
