/*
 * Extends IBLOperations with a name-to-id lookup and an institute list filtered by RecordStatus.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLInstitute : IBLOperations
    {
        string GetInstituteIDbyName(string Name);
        IEnvelope GetAllInstitute(RecordStatus _status);
    }
}
