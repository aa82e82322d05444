/*
 * Extends ICRUDOperations with activation toggles and a company-name read that takes an int
 * company id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBCompany : ICRUDOperations
    {
        int Activate(IEnvelope _envelope);
        int Deactivate(IEnvelope _envelope);
        IEnvelope SelectCompanyNamebyCompanyId(int compID);
    }
}
