/*
 * Declares the password-change policy contract over IBLOperations. It adds a count query, a
 * history query and four numbered Uph update calls, all taking an IEnvelope.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLChangePasswordPolicy
    /// </summary>
    public interface IBLChangePasswordPolicy:IBLOperations
    {
        IEnvelope GetCount(IEnvelope _envelope);
        /// <summary>
        /// UpdateUph3 through UpdateUph6 share an identical signature. A wrong number still
        /// compiles, so callers must choose it carefully.
        /// </summary>
        int UpdateUph3(IEnvelope _envelope);
        int UpdateUph4(IEnvelope _envelope);
        int UpdateUph5(IEnvelope _envelope);
        int UpdateUph6(IEnvelope _envelope);
        IEnvelope GetAllHis(IEnvelope _envelope);
    }
}
