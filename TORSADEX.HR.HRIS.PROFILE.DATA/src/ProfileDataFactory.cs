/*
 * Hands out data-access objects for job descriptions and their parts, the org chart and budgeted
 * positions, each typed only as ICRUDOperations so callers depend on that interface alone. Every
 * method builds a new instance on each call, so no state is shared between callers and the methods
 * can be called in any order.
 */
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Data.Common;


namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    public static class ProfileDataFactory
    {
        public static ICRUDOperations GetJobDescription()
        {
            return new JobDescription();
        }
        public static ICRUDOperations GetJDSection()
        {
            return new JDSection(); 
        }
        public static ICRUDOperations GetJDSectionDetail()
        {
            return new JDSectionDetail();
        }
        public static ICRUDOperations GetJDSkills()
        {
            return new JDSkills();
        }
        public static ICRUDOperations GetJDQualification()
        {
            return new JDQualification();
        }
        public static ICRUDOperations GetJDExperience()
        {
            return new JDExperience();
        }

        public static ICRUDOperations GetJDLanguage()
        {
            return new JDLanguage();
        }

        public static ICRUDOperations GetOrgChart()
        {
            return new Orgchart();
        }

        /// <summary>
        /// Budgeted positions have two separate handlers, this one and the designation one below.
        /// </summary>
        public static ICRUDOperations GetBudgetedPositions()
        {
            return new BudgetedPositions();
        }
        public static ICRUDOperations GetBudgetedPositionsDesignation()
        {
            return new BudgetedPositionsDesignation();
        }
    }
}
