/*
 * Declares the reference-evidence contract over IBLOperations. It adds a lookup by two strings and
 * a removal driven by an IEnvelope.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLEmpReferenceEvidence
    /// </summary>
    public interface IBLEmpReferenceEvidence : IBLOperations
    {
        /// <summary>
        /// The order is _refno then _empid. Both are strings, so a swapped call still compiles.
        /// </summary>
        IEnvelope GetEvidenceById(string _refno, string _empid);
        int RemoveByEmpIdAndRefId(IEnvelope _envelope);
    }
}
