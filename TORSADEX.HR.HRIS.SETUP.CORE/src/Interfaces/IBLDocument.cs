/*
 * Extends IBLOperations with one envelope-in, envelope-out employee document read by id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE.Interfaces
{
    public interface IBLDocument: IBLOperations
    {
        IEnvelope EmployeeDocById(IEnvelope _envelope);

    }//IBLDocument
}//Ns1
