using TORSADEX.Enterprise;
using TORSADEX.Enterprise.Data;
using TORSADEX.HR;
using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.PROFILE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.DATA;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    /// <summary>
    /// Creates the business rule objects for the profile module. Each call returns a new instance,
    /// so callers share no state.
    /// </summary>
    public static class ProfileBLFactory
    {
        
        /// <summary>
        /// Every method returns the general IBLOperations type. Callers needing module-specific
        /// lookups must cast to that module's interface.
        /// </summary>
        public static IBLOperations GetJobDescription()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JobDescription();
        }

        public static IBLOperations GetJDSection()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDSection();
        }

        public static IBLOperations GetJDSkills()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDSkills();
        }

        public static IBLOperations GetJDQualification()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDQualification();
        }

        public static IBLOperations GetJDExperience()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDExperience();
        }

        public static IBLOperations GetJDLanguage()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDLanguage();
        }

        /// <summary>
        /// OrgChart is declared partial, so its other members come from the rest of the class.
        /// </summary>
        public static IBLOperations GetOrgChart()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.OrgChart();
        }

        public static IBLOperations GetBudgetedPositions()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.BudgetedPositions();
        }

        public static IBLOperations GetBudgetedPositionsDesignation()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.BudgetedPositionsDesignation();
        }
    }

   
}
