/*
 * Declares two GetSaveDb overloads, one taking and returning an IEnvelope, one returning object.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLBindImageDB : IBLOperations
    {
        IEnvelope GetSaveDb(IEnvelope _envelope);
        object GetSaveDb();
    }
}
