/*
 * Hands out data-access objects for the workflow module, and every call returns a new instance
 * typed as ICRUDOperations. No object is shared between callers. Callers that need members beyond
 * ICRUDOperations cast the result, as WF.GetByTitle casts GetWF() to IDBWF.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    public static class WFDataFactory
    {
        /// <summary>
        /// WF has no access modifier, so it is internal to this assembly; outside code reaches it
        /// only through this method and the interfaces it implements.
        /// </summary>
        public static ICRUDOperations GetWF()
        {
            return new WF();
        }
        public static ICRUDOperations GetWFActions()
        {
            return new WFActions();
        }
        public static ICRUDOperations GetWFStages()
        {
            return new WFStages();
        }
        public static ICRUDOperations GetWFStageActions()
        {
            return new WFStageActions();
        }
        public static ICRUDOperations GetWFStageActionsEmp()
        {
            return new WFStageActionsEmp();
        }
        public static ICRUDOperations GetWFStageActionsRoles()
        {
            return new WFStageActionsRoles();
        }
        public static ICRUDOperations GetWFEntites()
        {
            return new WFEntites();
        }
        
        public static ICRUDOperations GetWFTemplate()
        {
            return new WFTemplate();
        }

        public static ICRUDOperations GetWFTemplateFieldValue()
        {
            return new WFTemplateFieldValue();
        }

        public static ICRUDOperations GetWFTemplateField()
        {
            return new WFTemplateField();
        }
        public static ICRUDOperations GetCreateTemplateRequest()
        {
            return new CreateTemplateRequest();
        }


        public static ICRUDOperations GetWFStageActionsDetailRoles()
        {
            return new WFStageActionsDetailRoles();
        }

        public static ICRUDOperations GetWFModifyActor()
        {
            return new WFModifyActor();
        }

        public static ICRUDOperations GetTemplateEvidence()
        {
            return new TemplateEvidence();
        }

        public static ICRUDOperations GetTemplateGroupDetail()
        {
            return new TemplateGroupDetail();
        }

    }
}
