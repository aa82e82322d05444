/*
 * Extends IBLOperations with a name-to-id lookup and a parameterless maximum-code query.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLQualification : IBLOperations
    {
        string GetQualificationIDbyName(string Name);
        int GetMaxCode();
    }
}
