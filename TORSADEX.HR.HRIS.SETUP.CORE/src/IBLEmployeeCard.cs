/*
 * Extends IBLOperations with a picture lookup taking an envelope and a parameterless full-name
 * query, both answering in envelopes.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLEmployeeCard : IBLOperations
    {
        IEnvelope GetEmpPicture(IEnvelope _envelope);
        IEnvelope GetEmployeeFullName();
    }
}
