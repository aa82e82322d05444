using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLCompany
    /// </summary>
    public interface IBLCompany : IBLOperations
    {
        /// <summary>
        /// Takes an int company ID but returns an envelope, not a plain name string.
        /// </summary>
        IEnvelope GetCompanyNamebyCompanyId(int compID);
    }
}
