/*
 * Master page that content pages render into: it provides the head and body placeholders, the form
 * and the ScriptManager, and its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TORSADEX.HR.HRIS.UX
{
    public class BlankPage : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected ContentPlaceHolder ContentPlaceHolder1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
