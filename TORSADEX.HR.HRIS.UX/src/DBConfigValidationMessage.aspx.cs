/*
 * Code-behind for a page telling the user the database is not configured: on the first request
 * only it sets the heading, shows the modal content block and fills the message label, while
 * postbacks skip this.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.UX.old;

namespace TORSADEX.HR.HRIS.UX
{
   public partial class DBConfigValidationMessage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            
            OnLoad();
        }

        void OnLoad()
        {
          
            //Validation message in case DB script is not configured or updated
            contenttitle.InnerText ="Database Configuration Message";
            contentcolumnModal.Visible = true;
            lblMessage.Text=" Application is not configured. Please ";
            
        }

        
    }
}
