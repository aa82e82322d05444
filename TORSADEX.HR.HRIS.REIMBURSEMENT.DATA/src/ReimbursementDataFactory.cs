/*
 * Hands out the reimbursement data objects behind the shared ICRUDOperations interface, so callers
 * never name the concrete classes.
 */
using TORSADEX.HR.HRIS.CORE ;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.DATA
{
    public static class ReimbursementDataFactory 
    {
      
        /// <summary>
        /// Each call builds a fresh instance, so nothing is cached or shared between callers.
        /// </summary>
        public static ICRUDOperations  GetTypeOfSetup()
        {
            return new TypesOfSetup ();
        }
        public static ICRUDOperations  GetGroupTypes()
        {
            return new GroupTypes ();
        }
        public static ICRUDOperations  GetOpeningBalance()
        {
            return new OpeningBalance ();
        }
        public static ICRUDOperations GetOpeningUtilizedDetail()
        {
            return new OpeningUtilizedDetail ();
        }

    }
}
