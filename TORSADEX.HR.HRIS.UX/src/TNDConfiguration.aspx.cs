/*
 * Shows the evaluation form configuration records in a Telerik grid and lets the user pick the
 * assessment form for each row. Editing happens in place, without the grid's own edit mode:
 * command handlers swap which controls in a row are visible. Every displayed row gets a drop-down
 * of all evaluation forms, with that row's current form selected. Update and delete send a
 * TNDConfigurationSchema in an envelope to the setup business layer. When exactly one record is
 * affected, the grid is reloaded and a status message with a success or error image is shown.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class TNDConfiguration : BaseClass
    {
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Header, menus and the cleared message are set only on the first request.
            if (!IsPostBack)
            {
                OnLoad();
            }
        }

        // Radgrid events
        protected void gvTNDConfiguration_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // The grid asks for data whenever it binds by itself; this loads the full
            // configuration list each time.
            FillTNDConfigurationGrid();
        }
        // Fill AssessmentForm Dynamic DDL on Edit
        protected void gvTNDConfiguration_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Runs for each displayed data row. It fetches the full evaluation form list on every
            // call, so a grid with n rows makes n fetches. If there are no forms, the row's
            // drop-down is left unbound.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLAssesmentForm iAssesmentform = RecruitmentBLFactory.GetAssesmentForm();
                IEnvelope iEnvelope = new Envelope();

                DataSet dsAssesmentform = (DataSet)iAssesmentform.GetAllEvaluationForm(RecordStatus.All).GetMaster();
                if (dsAssesmentform.Tables[0].Rows.Count > 0)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList ddlASFTitle = (DropDownList)item["ASF_TITLE"].FindControl("ddlASFTitle");
                    ddlASFTitle.DataSource = dsAssesmentform.Tables[0];
                    ddlASFTitle.DataTextField = "ASF_TITLE";
                    ddlASFTitle.DataValueField = "ASF_ID";
                    ddlASFTitle.DataBind();
                    // The placeholder with value "0" means no form chosen; the update handler
                    // ignores it through SelectedIndex.
                    ddlASFTitle.Items.Insert(0, new ListItem("Please Select", "0"));
                    // The row's current form id comes from the grid's ASF_ID data key, so ASF_ID
                    // must be listed among the table view's data keys.
                    string asfId = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ASF_ID"].ToString();
                    foreach (ListItem li in ddlASFTitle.Items)
                    {
                        // The placeholder is skipped, so it is never selected even if a row's
                        // ASF_ID is "0". The loop stops at the first form whose value matches.
                        if (li.Value == "0")
                            continue;

                       if (li.Value.Equals(asfId))
                        {
                            li.Selected = true;
                            break;
                        }                        
                    }

                }
            }
        }
        // Radgrid item events
        protected void gvTNDConfiguration_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Edit mode is just visibility. The label and the edit and delete buttons are hidden,
            // and the drop-down, update and cancel are shown, all in the same row.
            if (e.CommandName.Equals("EditTNDConfig"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdateTNDConfig = (ImageButton)item["Action"].FindControl("lnkUpdateTNDConfig");
                ImageButton lnkCancelTNDConfig = (ImageButton)item["Action"].FindControl("lnkCancelTNDConfig");
                ImageButton lnkEditTNDConfig = (ImageButton)item["Action"].FindControl("lnkEditTNDConfig");
                ImageButton lnkDeleteTNDConfig = (ImageButton)item["Action"].FindControl("lnkDeleteTNDConfig");
                Label lblAsfTitle = (Label)item["ASF_TITLE"].FindControl("lblAsfTitle");
                DropDownList ddlTitle = (DropDownList)item["ASF_TITLE"].FindControl("ddlASFTitle");
                lnkEditTNDConfig.Visible = false;
                lnkDeleteTNDConfig.Visible = false;
                lblAsfTitle.Visible = false;
                lnkUpdateTNDConfig.Visible = true;
                lnkCancelTNDConfig.Visible = true;
                ddlTitle.Visible = true;
                // Runs the client-side $.hideprogress() call after the postback.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // This begins a separate if chain from the edit check above; cancel reverses the
            // visibility swap and saves nothing.
            if (e.CommandName.Equals("CancelTNDConfig"))
            {

                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdateTNDConfig = (ImageButton)item["Action"].FindControl("lnkUpdateTNDConfig");
                ImageButton lnkCancelTNDConfig = (ImageButton)item["Action"].FindControl("lnkCancelTNDConfig");
                ImageButton lnkEditTNDConfig = (ImageButton)item["Action"].FindControl("lnkEditTNDConfig");
                ImageButton lnkDeleteTNDConfig = (ImageButton)item["Action"].FindControl("lnkDeleteTNDConfig");
                Label lblAsfTitle = (Label)item["ASF_TITLE"].FindControl("lblAsfTitle");
                DropDownList ddlTitle = (DropDownList)item["ASF_TITLE"].FindControl("ddlASFTitle");

                lnkEditTNDConfig.Visible = true;
                lnkDeleteTNDConfig.Visible = true;
                lblAsfTitle.Visible = true;
                lnkUpdateTNDConfig.Visible = false;
                lnkCancelTNDConfig.Visible = false;
                ddlTitle.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateTNDConfig"))
            {
                try
                {

                    GridDataItem item = (GridDataItem)e.Item;
                    // The record key comes from the TND_CONFIG_ID data key, and the title is
                    // copied unchanged from the row's label.
                    string TNDConfigurationID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["TND_CONFIG_ID"].ToString();
                    Label lblConfigTitle = (Label)item["TND_CONFIG_TITLE"].FindControl("lblConfigTitle");
                    DropDownList ddlTitle = (DropDownList)item["ASF_TITLE"].FindControl("ddlASFTitle");
                    IBLTNDconfiguration iTNDconfiguration = (IBLTNDconfiguration)SetupBLFactory.GetTNDConfiguration();

                    TNDConfigurationSchema TNDConfigurationSchema = new TNDConfigurationSchema();
                    IEnvelope iEnvelope = new Envelope();
                    int i = 0;
                    TNDConfigurationSchema.TNDConfigurationID = TNDConfigurationID;
                    TNDConfigurationSchema.Title = lblConfigTitle.Text;
                    // AssessmentFormID is set only for a real selection. Leaving "Please Select"
                    // chosen leaves the property at its default.
                    if (ddlTitle.SelectedIndex > 0) TNDConfigurationSchema.AssessmentFormID = ddlTitle.SelectedValue;
                    TNDConfigurationSchema.LastUpdate = DateTime.Now;
                    iEnvelope.SetMaster(TNDConfigurationSchema);
                    i = iTNDconfiguration.Edit(iEnvelope);
                    // The grid is reloaded and success shown only when Edit returns 1. Any other
                    // count leaves the grid and the message as they were.
                    if (i == 1)
                    {
                        FillTNDConfigurationGrid();
                        gvTNDConfiguration.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Marks the command as cancelled so the grid does not go on with its own
                    // handling of this command.
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            else if (e.CommandName.Equals("DeleteTNDConfig"))
            {

                GridDataItem item = (GridDataItem)e.Item;
                string TNDConfigurationID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["TND_CONFIG_ID"].ToString();
                IBLTNDconfiguration iTNDconfiguration = (IBLTNDconfiguration)SetupBLFactory.GetTNDConfiguration();

                TNDConfigurationSchema TNDConfigurationSchema = new TNDConfigurationSchema();
                IEnvelope iEnvelope = new Envelope();

                try
                {
                    TNDConfigurationSchema.TNDConfigurationID = TNDConfigurationID;
                    iEnvelope.SetMaster(TNDConfigurationSchema);
                    // Remove gets a schema holding only the configuration id. As with update, only
                    // a return value of 1 refreshes the grid and shows success.
                    int i = iTNDconfiguration.Remove(iEnvelope);
                    if (i == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        FillTNDConfigurationGrid();
                        gvTNDConfiguration.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    e.Canceled = true;
                }

            }
        }

        // Others
        private void OnLoad()
        {
            HtmlGenericControl hd = (HtmlGenericControl)Master.FindControl("contenttitle");
            hd.InnerText = "Evaluation Form Configuration";
            HtmlGenericControl hdc = (HtmlGenericControl)Master.FindControl("contentcolumn");
            hdc.Visible = true;
            UXUtilities.ShowMenus(Master, 3, Int32.Parse(Request.QueryString["S"].ToString()), 7); // left side menu
            UXUtilities.ShowGroups(Master, 3); // right side  menu
            // Empties the status label so that no message shows on first load.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        /// <summary>
        /// Sets only DataSource. Command handlers call DataBind right after this, while the grid
        /// binds by itself when it calls it from NeedDataSource.
        /// </summary>
        private void FillTNDConfigurationGrid()
        {
            IBLTNDconfiguration iTNDconfiguration = (IBLTNDconfiguration)SetupBLFactory.GetTNDConfiguration();
            IEnvelope iEnvelope = new Envelope();
            DataSet TNDConfigurationdata = (DataSet)iTNDconfiguration.GetALLTNDConfiguration().GetMaster();
            gvTNDConfiguration.DataSource = TNDConfigurationdata.Tables[0];

        }
    }
}
