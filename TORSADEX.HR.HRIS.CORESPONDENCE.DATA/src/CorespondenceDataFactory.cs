/*
 * Hands out data-access objects behind the shared ICRUDOperations interface. Callers pick a record
 * type by calling the matching method and get back a newly built instance each time, with no
 * caching or state shared between calls.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
    public static class CorespondenceDataFactory
    {
        
        public static ICRUDOperations GetDefaultAttributes()
        {
            return new DefaultAttributes();
        }

        public static ICRUDOperations GetReportGroup()
        {
            return new ReportGroup();
        }

        public static ICRUDOperations GetEntities()
        {
            return new Entities();
        }

        public static ICRUDOperations GetRptTemplateSelectionCriteria()
        {
            return new RptTemplateSelectionCriteria();
        }

        public static ICRUDOperations GetDocument()
        {
            return new Document();
        }

        public static ICRUDOperations GetReportTemplate()
        {
            return new ReportTemplate();
        }

        public static ICRUDOperations GetModuleComponent()
        {
            return new ModuleComponent();
        }

        public static ICRUDOperations GetEmpClearance()
        {
            return new EmployeeClearance();
        }

        public static ICRUDOperations GetExitInterview()
        {
            return new ExitInterview();
        }

        public static ICRUDOperations GetClearance()
        {
            return new EmployeeClearance();
        }

        /// <summary>
        /// Like GetEmpClearance and GetClearance, this builds an EmployeeClearance, so all three
        /// accessors give callers an object of the same class.
        /// </summary>
        public static ICRUDOperations getTargetAchievement()
        {
            return new EmployeeClearance();
        }
        
    }
}
