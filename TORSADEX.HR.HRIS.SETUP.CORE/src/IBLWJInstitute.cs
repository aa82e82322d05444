/*
 * Extends IBLOperations with one name-to-id lookup returning a string.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLWJInstitute : IBLOperations
    {
        string GetInstituteIDbyName(string Name);
    }
}
