using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLBloodGroup
    /// </summary>
    public interface IBLBloodGroup:IBLOperations
    {
        /// <summary>
        /// Looks up by name and returns the ID as a string, not an int.
        /// </summary>
        string GetBloodGroupIDbyName(string Name);
    }
}
