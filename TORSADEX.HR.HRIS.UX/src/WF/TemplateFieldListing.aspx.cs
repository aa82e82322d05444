/*
 * Code-behind for a page that lists the fields of a chosen workflow template in a RadGrid and lets
 * the user search them, edit them or delete them. The first request checks view rights, configures
 * the master page's menus and fills the template combo. Grid loads then go through SearchCri,
 * which reads the combo's selected template. Search and delete handlers report errors in
 * lblMessage with the success and error images toggled. The query string must carry sys, and also
 * numeric S and M values, because the menu helpers parse them.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Collections.Generic;

namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class TemplateFieldListing : BaseClass
    {
        /// <summary>
        /// Absolute virtual path of the application root, resolved when the page instance is
        /// created.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the combo and the master controls
            // keep their state, and the grid reloads through NeedDataSource.
            if (this.Page.IsPostBack)
                return;
            UXUtilities.CanView(Request.QueryString["sys"], "1DB07B89-1B01-4FAE-B904-F0EFA8B48BA6", Request.QueryString.ToString());
            OnLoad();
            // The combo must be filled before any grid load, because SearchCri reads its selected
            // value.
            GetTemplates();
            UXUtilities.Refresh(new LinkButton[] { btnSearch });
        }
        /// <summary>
        /// Handles the Click event of the Search control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Search_Click(object sender, EventArgs e)
        {
            try
            {
                // Searching needs its own action permission. A refusal throws, so the catch block
                // below shows the message.
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "0F46B5AA-B171-46ED-9D9A-39A71766654E"))
                {
                    // The data source is set and the grid bound explicitly, so the grid shows the
                    // fields of whichever template is now selected.
                    SearchCri();
                    RGTmplisting.DataBind();
                    RefreshUrl();
                    // An app setting value of "0" collapses the filter row. Any other value,
                    // including a missing setting, makes the filter menu visible.
                    string GriFilter = ConfigurationManager.AppSettings.Get("GriFilter");
                    if (GriFilter == "0")
                    {
                        RGTmplisting.MasterTableView.IsFilterItemExpanded = false;
                    }
                    else
                    {
                        RGTmplisting.FilterMenu.Visible = true;
                    }
                }
                else
                    throw new Exception("Your are not authorize to search record");
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                // Only an unmapped exception text is cut to 60 characters here; a mapped message
                // is shown in full.
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                // Menus are re-rendered after a failure too, so the page stays navigable.
                RefreshUrl();
            }
        }
        /// <summary>
        /// Handles the DeleteRecord event of the RGTmplisting control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridCommandEventArgs"/> instance containing the event data.</param>
        protected void RGTmplisting_DeleteRecord(object source, GridCommandEventArgs e)
        {
            try
            {
                List<object> FieldValueCol = new List<object>();
                IEnvelope SetDelete = new Envelope();
                IEnvelope GetDelete = new Envelope();
                GridDataItem item = e.Item as GridDataItem;
                // The grid must include FLD_ID and FLDVAL_ID columns. A FLDVAL_ID that is not an
                // integer makes Convert.ToInt32 throw, and the catch block below reports it.
                String fldid = item["FLD_ID"].Text;
                String fldvalid = item["FLDVAL_ID"].Text;
                IBLWFTemplateField BLHolidays = WFBLFactory.GetWFTemplateField();
                WFTemplateFieldSchema WFTemplateFieldSchemas = new WFTemplateFieldSchema();
                WFTemplateFieldSchemas.FieldID = fldid;
                // The envelope's master carries only the field ID. Its detail is a one-item list
                // holding the field value ID, and Remove receives both.
                GetDelete.SetMaster(WFTemplateFieldSchemas);
                WFTemplateFieldValueSchema WFTemplateFieldValueSchemas = new WFTemplateFieldValueSchema();
                WFTemplateFieldValueSchemas.FieldValueID = Convert.ToInt32(fldvalid);
                FieldValueCol.Add(WFTemplateFieldValueSchemas);
                GetDelete.SetDetail(FieldValueCol);
                int result = BLHolidays.Remove(GetDelete);
                // Only a result of 1 counts as success; any other value leaves the grid and the
                // message unchanged.
                if (result == 1)
                {
                    // After a delete, the grid is rebound with every template field from
                    // GetAll(RecordStatus.All), not just the selected template's fields.
                    BindAllFields();
                    RGTmplisting.DataBind();
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);                    

                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                    // Unlike in Search_Click, both the mapped message and the raw message are cut
                    // to 60 characters here.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        
        /// <summary>
        /// Handles the NeedDataSource event of the RGTmplisting control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs"/> instance containing the event data.</param>
        protected void RGTmplisting_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // For automatic rebinds such as paging, sorting or filtering, the selected template's
            // fields are reloaded. On an explicit rebind, the data source set by the caller is
            // kept.
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
                SearchCri();
        }
        /// <summary>
        /// Handles the ItemDataBound event of the RGTmplisting control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Web.UI.GridItemEventArgs"/> instance containing the event data.</param>
        protected void RGTmplisting_ItemDataBound(object source, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                string fldvalid = item["FLDVAL_ID"].Text;
                ImageButton Linkbutton1 = (ImageButton)e.Item.FindControl("lnkEdit");
                // The edit button posts to TemplateFields.aspx with the row's keys, M=6, s=1 and
                // the session token as sys. Session["User"] must hold a string dictionary with a
                // Token key, or this cast or lookup throws.
                if (Linkbutton1 != null)
                    Linkbutton1.PostBackUrl = "TemplateFields.aspx?fld_id=" + item["FLD_ID"].Text + "&tmp_id=" + item["TMP_ID"].Text + "&ftyp_id=" + item["FTYP_ID"].Text + "&felmnt_id=" + item["FELMNT_ID"].Text + "&fldval_id=" + item["FLDVAL_ID"].Text + "&M=6&s=1&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
            }
        }

        #endregion
        #region CMETHOS
        /// <summary>
        /// Especial operations required on load
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain the toolspanal, contenttitle and contentcolumn
            // controls; otherwise the property assignments below throw.
            HtmlGenericControl menu1 = (HtmlGenericControl)this.Master.FindControl("toolspanal");
            menu1.Visible = false;
            HtmlGenericControl title = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            title.InnerText = "Template Field Listing";
            HtmlGenericControl conlumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            conlumn.Visible = true;
            // The menus use module 6 and the S value from the query string. ASP.NET query string
            // keys are case-insensitive, so the s=1 in edit links satisfies this lookup, but a
            // missing or non-numeric value throws.
            UXUtilities.ShowMenus(this.Master, 6, Int32.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(this.Master, 6);
        }
        /// <summary>
        /// Binds the templates.
        /// </summary>
        private void GetTemplates()
        {
            IBLWFTemplate BLWFTemplate = WFBLFactory.GetWFTemplate();
            IEnvelope Envelope = new Envelope();
            // Templates of every record status are listed, showing TMP_NAME and submitting TMP_ID
            // as the value.
            DataSet ds = (DataSet)BLWFTemplate.GetAll(RecordStatus.All).GetMaster();
            ddlTemplate.DataSource = ds.Tables[0];
            ddlTemplate.DataTextField = "TMP_NAME";
            ddlTemplate.DataValueField = "TMP_ID";
            ddlTemplate.DataBind();
        }
        /// <summary>
        /// Searches the cri.
        /// </summary>
        private void SearchCri()
        {
            IBLWFTemplate BLTemplates = WFBLFactory.GetWFTemplate();
            IEnvelope Envelope = new Envelope();
            // The selected template ID is the whole envelope master; GetFieldsByTmpID's first
            // table becomes the grid source without binding it.
            Envelope.SetMaster(ddlTemplate.SelectedValue);
            DataSet ds = (DataSet)BLTemplates.GetFieldsByTmpID(Envelope).GetMaster();
            RGTmplisting.DataSource = ds.Tables[0];
        }
        /// <summary>
        /// Binds all fields.
        /// </summary>
        private void BindAllFields()
        {
            IBLOperations BLTemplateField= WFBLFactory.GetWFTemplateField();
            DataSet ds = (DataSet)BLTemplateField.GetAll(RecordStatus.All).GetMaster();
            RGTmplisting.DataSource = ds.Tables[0];
        }
        /// <summary>
        /// Refreshes the URL.
        /// </summary>
        private void RefreshUrl()
        {

            UXUtilities.Refresh(new LinkButton[] { btnSearch });
            // Unlike OnLoad, this reads the module number from M, so both M and S must be present
            // and numeric.
            UXUtilities.ShowMenus(this.Master, Int32.Parse(Request.QueryString["M"]), Int32.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, Int32.Parse(Request.QueryString["M"]));
        }

        #endregion
    }
}
