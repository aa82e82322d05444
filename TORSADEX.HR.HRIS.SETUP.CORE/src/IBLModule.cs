/*
 * Extends IBLOperations with one envelope-in, envelope-out query named for nature.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLModule : IBLOperations
    {
        IEnvelope GetByNature(IEnvelope _envelope);
    }
}
