using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.CORE
{
    /// <summary>
    /// Business contract for document categories: the base operations only.
    /// </summary>
    public interface IBLDocumentCategory : IBLOperations
    {
    }
}
