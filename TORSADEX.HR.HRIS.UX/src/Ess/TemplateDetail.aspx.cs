/*
 * Lets the user pick one workflow template from a combo box and keeps that pick in the hidden
 * field Tmp_Id. On the first request the page sets its title, sets up the master page menus, and
 * fills the combo with an "All Template" entry (value "0") followed by every active template.
 * Later postbacks only copy the selection into Tmp_Id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class TemplateDetail : System.Web.UI.Page
    {
        #region "Event Procedures"

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // Starts at "0", the value of the "All Template" item, so the hidden field and
                    // the combo agree before any selection.
                    Tmp_Id.Value = "0";
                    OnLoad();
                    GetTemplates();
              
                }
            }
            catch (Exception ex)
            {
                // Errors from either setup step land here. The text from GetExceptionMessage is
                // preferred, and the raw message is used when it returns null.
                var msgStr = Utilities.GetExceptionMessage(ex.Message);
                if (msgStr != null)
                    Utilities.SetMessage(lblMessage, msgStr, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void ddltemplates_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            Tmp_Id.Value = ddltemplates.SelectedValue;
        }


        #endregion "Event Procedures"

        #region "General Subroutines and Functions"

        private void OnLoad()
        {
            var contentTitle = ((HtmlGenericControl)Master.FindControl("contenttitle"));
            contentTitle.InnerText = "Template Detail";
            var contentColumn = ((HtmlGenericControl)Master.FindControl("contentcolumn"));
            contentColumn.Visible = true;

            // The "S" query string value must parse as an int; a missing or non-numeric value
            // throws, and Page_Load catches and shows it.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 19);
            UXUtilities.ShowGroups(Master, 7);

        }

        private void GetTemplates()
        {
            IBLWFTemplate objBLWFTemplate = WFBLFactory.GetWFTemplate();
            IEnvelope envelope = new Envelope();

            DataSet dsTemplates = ((DataSet)objBLWFTemplate.GetAll(RecordStatus.Active).GetMaster());

            // Added before the loop, so it is the first item even when no active template comes
            // back.
            RadComboBoxItem item_0 = new RadComboBoxItem();
            item_0.Value = "0";
            item_0.Text = "All Template";
            ddltemplates.Items.Add(item_0);

            if (dsTemplates.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsTemplates.Tables[0].Rows)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Value = dr["TMP_ID"].ToString();
                    item.Text = dr["TMP_NAME"].ToString();
                    ddltemplates.Items.Add(item);
                }
            }
        }

        #endregion "General Subroutines and Functions"
    }

}
