using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// The password policy the password management screen reads and saves; it holds one policy.
    /// </summary>
    public interface IBLPasswordPolicy : IBLOperations
    {
    }
}
