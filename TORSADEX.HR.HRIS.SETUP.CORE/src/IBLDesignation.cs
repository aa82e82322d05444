/*
 * Declares the designation contract by adding WithSyncLog insert, edit and delete to
 * IBLOperations. Each takes an IEnvelope and returns an int.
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
    /// Summary description for IBLDesignation
    /// </summary>
    public interface IBLDesignation : IBLOperations
    {
        int InsertWithSyncLog(IEnvelope _envelope);
        int EditWithSyncLog(IEnvelope _envelope);
        int DeleteWithSyncLog(IEnvelope _envelope);
    }
}
