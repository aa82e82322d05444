/*
 * Creates the profile business logic objects so that callers can work through interfaces. Every
 * method builds a new instance on each call, with nothing cached or shared, so state held by one
 * returned object is never seen by another. The qualification, skill and org chart classes have no
 * access modifier and so are internal. Code outside this assembly can reach them only through
 * these methods.
 */
using TORSADEX.HR;
using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.PROFILE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.DATA;

namespace TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC
{
    public static class ProfileBLFactory
    {
        
        /// <summary>
        /// The job description and its section, skills, qualification and experience objects are
        /// returned as their own interfaces; the others return IBLOperations and are cast.
        /// </summary>
        public static IBLJobDescription GetJobDescription()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JobDescription();
        }

        public static IBLJDSection GetJDSection()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDSection();
        }

        public static IBLJDSkills GetJDSkills()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDSkills();
        }

        public static IBLJDQualification GetJDQualification()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDQualification();
        }

        public static IBLJDExperience GetJDExperience()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDExperience();
        }

        public static IBLOperations GetJDLanguage()
        {
            return new TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC.JDLanguage();
        }

        /// <summary>
        /// The returned object also implements IBLOrgChart. A caller that needs GetChartRecords or
        /// GetHierachyLevelRecords casts the result to that interface.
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
