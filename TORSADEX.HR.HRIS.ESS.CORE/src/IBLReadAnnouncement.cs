/*
 * Extends IBLOperations with one parameterless method, GetNextID, which returns an int.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    public interface IBLReadAnnouncement : IBLOperations
    {
        int GetNextID();
    }
}
