/*
 * Extends IBLOperations with one lookup mapping a name string to an int id.
 */
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IBLHRMSTable : IBLOperations
    {
        int GetHRMSTableIDbyName(string Name);
    }
}
