/*
 * Hands out new business-logic objects for the correspondence module, each typed as the interface
 * that callers use. Nothing is cached, so each call returns a separate instance with its own
 * state; two callers asking for a bookmark collection, for example, never share items or built
 * lists.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    public static class CorespondenceBLFactory
    {      
        public static IBLReportTemplate GetReportTemplate()
        {
            return new ReportTemplate();
        } 
        public static IBLOperations GetReportGroup()
        {
            return new ReportGroup();
        }     
        public static IBLOperations GetEntities()
        {
            return new Entities();
        }
        public static IBLOperations GetRptTemplateSelectionCriteria() {
            return new RptTemplateSelectionCriteria();
        }

        
        //------------------------BookMark-------------------
        public static IBLBookMarkCollection GetBookMarkCollection()
        {
            // Callers always start from an empty collection with empty list fields.
            return new BookMarkCollection();
        }
        public static IBLBookMark GetBookMark()
        {
            return new BookMark();
        }
        public static IBLFileBase GetFileBase()
        {
            return new FileBase();
        }


        public static IBLOperations GetDocument() {
            return new Document();
        }

        public static IBLEmployeeClearance getClearanceForm()
        {
            return new EmployeeClearance();
        }


        public static IBLOperations getTargetAchievement()
        {
            return new EmployeeClearance();
        }


          public static IBLOperations getExitInterview()
        {
            return new ExitInterview();
        }

    }
}
