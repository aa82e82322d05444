/*
 * Hands out the business-layer objects, which are internal to this assembly. Each call creates a
 * new instance, and two of the getters return only the IBLOperations view.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC
{
    public static class REIMBURSEMENTBLFactory
    {
        public static IBLOperations GetTypesOfSetup()
        {
            return new TypesOfSetup();
        }

        public static IBLOperations GetGroupTypes()
        {
            return new GroupTypes();
        }

        public static TORSADEX.HR.HRIS.REIMBURSEMENT.CORE.IBLOpeningBalance GetOpeningBalance()
        {
            return new OpeningBalance();
        }

      
    }
}
