/*
 * Declares the access-group business contract. It adds three calls to IBLOperations: insert, edit
 * and delete variants named WithSyncLog, each taking an IEnvelope and returning an int.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    /// <summary>
    /// Summary description for IBLAccessGroup
    /// </summary>
    public interface IBLAccessGroup:IBLOperations
    {
        int InsertWithSyncLog(IEnvelope _envelope);
        int EditWithSyncLog(IEnvelope _envelope);
        int DeleteWithSyncLog(IEnvelope _envelope);

    }
}
