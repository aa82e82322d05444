/*
 * Extends IBLOperations with one lookup that takes and returns an IEnvelope.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.CORE
{
    public interface IBLModuleComponent : IBLOperations
    {
        IEnvelope SelectByModuleID(IEnvelope _envelope);
    }
}
