/*
 * Extends IBLOperations with a name-to-id lookup and a parameterless maximum-code query.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLJobTitle : IBLOperations
    {
        string GetJobTitleIDbyName(string Name);
        int GetMaxCode();

    }
}
