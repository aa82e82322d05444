/*
 * Shows workflow entities in a Telerik RadGrid and lets the user point each entity at a different
 * workflow. The grid gets its rows by raising gvWFEntites_NeedDataSource, which calls
 * FillWFEntitesGrid. gvWFEntites_ItemDataBound then fills each row's ddlWFTitle from the full
 * workflow list and selects the row's current WF_ID. gvWFEntites_ItemCommand dispatches on the
 * command name: Edit and Cancel only swap which controls in the row are visible, Update saves the
 * chosen workflow through IBLWFEntites.Edit, and Delete calls Remove. After a successful write the
 * grid is refilled and rebound, and imgsuccess, imgerror and lblMessage report the outcome.
 */
using System;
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

namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class WorkFlowAssignments : BaseClass
    {
        /// <summary>
        /// Application root as an absolute virtual path, such as "/" for a site at the server root;
        /// it is computed once for each page instance.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        #region EventHandling

        protected void Page_Load(object sender, EventArgs e)
        {
            
             
            // Setup runs only on the first request; on postbacks the title, menus and message rely
            // on view state.
            if (!this.IsPostBack)
            {
                OnLoad();
            }
        }

        /// <summary>
        /// RadGrid raises this whenever it needs rows, including after paging or a rebind, so
        /// assigning DataSource is enough here and the grid binds by itself.
        /// </summary>
        protected void gvWFEntites_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            FillWFEntitesGrid();
        }

        protected void gvWFEntites_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Header, footer and rows in edit mode are skipped, so only normal data rows get a
            // populated dropdown.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                // The full workflow list is fetched again for every data row, so a page of 10 rows
                // makes 10 GetAll calls; RecordStatus.All includes workflows in every status.
                IBLOperations objBLWFs = WORKFLOW.BUSINESSLOGIC.WFBLFactory.GetWF();
                IEnvelope objResult = new Envelope();
                DataSet dsWFs = (DataSet)objBLWFs.GetAll(RecordStatus.All).GetMaster();

                // When no workflows exist, the dropdown is left unbound and empty.
                if (dsWFs.Tables[0].Rows.Count > 0)
                {
                    GridDataItem gdi = ((GridDataItem)e.Item);
                    DropDownList ddlWFTitle = (DropDownList)((GridEditableItem)gdi)["WF_TITLE"].FindControl("ddlWFTitle");

                    #region "Populate WFTitle"

                    ddlWFTitle.DataSource = dsWFs.Tables[0];
                    ddlWFTitle.DataTextField = "WF_TITLE";
                    ddlWFTitle.DataValueField = "WF_ID";
                    ddlWFTitle.DataBind();
                    // The placeholder goes in at index 0 after binding, so it sits above the
                    // workflows; Update treats index 0 as "no workflow chosen".
                    ddlWFTitle.Items.Insert(0, new ListItem("Please Select", "0"));

                    #endregion

                    #region "Set Selected Value for WFTitle"

                    // This needs WF_ID to be one of the grid's DataKeyNames, otherwise the indexer
                    // gives nothing and ToString fails.
                    string selectedvalue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["WF_ID"].ToString();

                    // The first item whose value equals the row's WF_ID becomes selected; if none
                    // matches, the dropdown keeps its default first item, the placeholder.
                    foreach (ListItem li in ddlWFTitle.Items)
                    {
                        if (li.Value == "0")
                            continue;
                        else if (li.Value.Equals(selectedvalue))
                        {
                            li.Selected = true;
                            break;
                        }
                    }


                    #endregion
                }
            }
        }

        /// <summary>
        /// Commands are matched by exact name. The Cancel test begins a new if, and the Update and
        /// Delete branches hang off it as its else-if arms.
        /// </summary>
        protected void gvWFEntites_ItemCommand(object source, GridCommandEventArgs e)
        {
            #region "Edit"

            // Edit does not put the RadGrid row into edit mode; it swaps the label for the
            // dropdown that ItemDataBound already filled in the same row.
            if (e.CommandName.Equals("EditWFEntites"))
            {
                GridDataItem di = ((GridDataItem)e.Item);

                ImageButton linkUpdate = (ImageButton)((GridEditableItem)di)["Action"].FindControl("lnkUpdateWFEntites");
                ImageButton linkCancel = (ImageButton)((GridEditableItem)di)["Action"].FindControl("lnkCancelWFEntites");
                ImageButton linkEdit = (ImageButton)((GridEditableItem)di)["Action"].FindControl("lnkEditWFEntites");
                Label lblWFTitle = (Label)((GridEditableItem)di)["WF_TITLE"].FindControl("lblWFTitle");
                DropDownList ddlWFTitle = (DropDownList)((GridEditableItem)di)["WF_TITLE"].FindControl("ddlWFTitle");

                linkEdit.Visible = false;
                lblWFTitle.Visible = false;

                linkUpdate.Visible = true;
                linkCancel.Visible = true;
                ddlWFTitle.Visible = true;

                // Runs $.hideprogress() in the browser after the async postback; every branch uses
                // the same key, so the block is emitted at most once for each response.
                ScriptManager.RegisterClientScriptBlock(
                              this.Page,
                              typeof(Page),
                              "closeRemoveToolTip",
                              "$.hideprogress();",
                              true);

            }

            #endregion

            #region "Cancel"

            // Cancel does the reverse of Edit and saves nothing; whatever the user picked stays in
            // the hidden dropdown.
            if (e.CommandName.Equals("CancelWFEntites"))
            {
                GridDataItem di = ((GridDataItem)e.Item);

                ImageButton linkUpdate = (ImageButton)((GridEditableItem)di)["Action"].FindControl("lnkUpdateWFEntites");
                ImageButton linkCancel = (ImageButton)((GridEditableItem)di)["Action"].FindControl("lnkCancelWFEntites");
                ImageButton linkEdit = (ImageButton)((GridEditableItem)di)["Action"].FindControl("lnkEditWFEntites");
                Label lblWFTitle = (Label)((GridEditableItem)di)["WF_TITLE"].FindControl("lblWFTitle");
                DropDownList ddlWFTitle = (DropDownList)((GridEditableItem)di)["WF_TITLE"].FindControl("ddlWFTitle");

                linkEdit.Visible = true;
                lblWFTitle.Visible = true;

                linkUpdate.Visible = false;
                linkCancel.Visible = false;
                ddlWFTitle.Visible = false;
                

                ScriptManager.RegisterClientScriptBlock(
                              this.Page,
                              typeof(Page),
                              "closeRemoveToolTip",
                              "$.hideprogress();",
                              true);

            }

            #endregion

            #region "Update"

            else if (e.CommandName.Equals("UpdateWFEntites"))
            {
                // Update. Any exception from reading the row or from Edit is shown in lblMessage,
                // and the command is cancelled.
                try
                {
                    GridDataItem di = ((GridDataItem)e.Item);

                    // WFE_ID comes from the grid's data keys, not from a visible cell, so it must
                    // be listed in DataKeyNames.
                    string WFE_ID = ((GridDataItem)e.Item).OwnerTableView.DataKeyValues[((GridDataItem)e.Item).ItemIndex]["WFE_ID"].ToString();
                    Label lblWFETitle = (Label)((GridEditableItem)di)["WFE_TITLE"].FindControl("lblWFETitle");
                    DropDownList ddlWFTitle = (DropDownList)((GridEditableItem)di)["WF_TITLE"].FindControl("ddlWFTitle");
                    IBLWFEntites BLWFEntites = WORKFLOW.BUSINESSLOGIC.WFBLFactory.GetWFEntites();
                    WFEntitesSchema schWFEntites = new WFEntitesSchema();
                    IEnvelope objEnv = new Envelope();

                    int recordAffected = 0;

                    schWFEntites.WorkFlowEntityID = WFE_ID;
                    // The title is copied from the row's label, so only the workflow assignment
                    // and LastUpdate change.
                    schWFEntites.Title = lblWFETitle.Text;
                    // When the placeholder is still selected, WorkFlowID is not set on the schema
                    // and the new schema's value is sent as is.
                    if (ddlWFTitle.SelectedIndex > 0)
                        schWFEntites.WorkFlowID = ddlWFTitle.SelectedValue;
                    schWFEntites.LastUpdate = DateTime.Now;

                    objEnv.SetMaster(schWFEntites);
                    // Edit returns the affected row count. Only exactly 1 counts as success; any
                    // other count shows no message and registers no script.
                    recordAffected = BLWFEntites.Edit(objEnv);

                    if (recordAffected == 1)
                    {
                        // FillWFEntitesGrid only assigns the data source, so DataBind is called
                        // right after to rebuild the rows from the new data.
                        FillWFEntitesGrid();
                        gvWFEntites.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(
                                      this.Page,
                                      typeof(Page),
                                      "closeRemoveToolTip",
                                      "$.hideprogress();",
                                      true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // Setting Canceled stops RadGrid from running its own handling of this
                    // command.
                    e.Canceled = true;
                    ScriptManager.RegisterClientScriptBlock(
                                      this.Page,
                                      typeof(Page),
                                      "closeRemoveToolTip",
                                      "$.hideprogress();",
                                      true);
                }

            }
            #endregion

            #region "Delete"
            else if (e.CommandName.Equals("DeleteWFEntites"))
            {
                // Delete. The key is read before the try, so a missing WFE_ID key throws outside
                // the error handling below.
                string WFE_ID = ((GridDataItem)e.Item).OwnerTableView.DataKeyValues[((GridDataItem)e.Item).ItemIndex]["WFE_ID"].ToString();

                IBLWFEntites BLWFEntites = WORKFLOW.BUSINESSLOGIC.WFBLFactory.GetWFEntites();
                WFEntitesSchema schWFEntites = new WFEntitesSchema();
                IEnvelope objEnv = new Envelope();

                int recordAffected = 0;

                try
                {
                    schWFEntites.WorkFlowEntityID = WFE_ID;
                    objEnv.SetMaster(schWFEntites);
                    recordAffected = BLWFEntites.Remove(objEnv);

                    // As with Update, only a count of exactly 1 leads to a refreshed grid and a
                    // success message.
                    if (recordAffected == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        FillWFEntitesGrid();
                        gvWFEntites.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(
                                      this.Page,
                                      typeof(Page),
                                      "closeRemoveToolTip",
                                      "$.hideprogress();",
                                      true);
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
            #endregion
        }

        #endregion

        #region Methods

       

        /// <summary>
        /// Sets the master page's heading and shows the content column; the master must contain
        /// controls with the ids contenttitle and contentcolumn.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Work Flow Assignments";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;


            // A missing or empty S query value gives 0; a value that is not an integer makes
            // int.Parse throw.
            int Mod = (string.IsNullOrEmpty(Request.QueryString["S"])) ? 0 : int.Parse(Request.QueryString["S"].ToString());

            UXUtilities.ShowMenus(Master, 6, Mod, 2);
            UXUtilities.ShowGroups(Master, 6);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }

        /// <summary>
        /// Binds only the first table of the returned DataSet, and only assigns it; the caller
        /// binds, or RadGrid does so after NeedDataSource.
        /// </summary>
        private void FillWFEntitesGrid()
        {
            IBLWFEntites BLWFEntites = WORKFLOW.BUSINESSLOGIC.WFBLFactory.GetWFEntites();
            IEnvelope objResult = new Envelope();

           

            DataSet dsWFEntites = (DataSet)BLWFEntites.GetALLWorkFlowEntites().GetMaster();

            gvWFEntites.DataSource = dsWFEntites.Tables[0];
        }
      #endregion
        
   }
}
