/*
 * Maintains the active skill-type records: a RadGrid lists them, and a two-tab form edits the
 * selected record on tab 0 or adds a new one on tab 1. Page_Load runs only on the first request.
 * It checks view permission, sets the master page title and menus, records PageLoad in
 * ViewState["CurrentStatus"] and binds the grid. Save and delete first check action permission,
 * then call the skill-type business object and rebind on success. RadGrid1_DataBound then selects
 * the first row and reads CurrentStatus to decide whether the form shows that row or is cleared
 * for another add. Errors end as text in lblMessage, and RefreshUrl restores the buttons and menus
 * after every action.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX.Setup
{
    public partial class SkillType : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the setup; the grid reloads itself through RadGrid1_NeedDataSource.
            if (this.Page.IsPostBack)
            {
                return;
            }
            // Checks that the user may view this page for the sys value in the query string.
            UXUtilities.CanView(Request.QueryString["sys"], "0974a87c-b9d0-41c6-ac30-a12338c62a0f", Request.QueryString.ToString());
            OnLoad();
            ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
            BindData();
            UXUtilities.Refresh(this.SaveChanges, this.Delete);
        }
        private void OnLoad()
        {
            HtmlGenericControl cell = (HtmlGenericControl)Master.FindControl("contenttitle");
            cell.InnerText = "Skill Type";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // Requires an integer S query value; a missing one throws before the page renders.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            RadGrid1.SelectedIndexes.Add(0);
        }
        /// <summary>
        /// Chooses the starting tab from the row count. With no active rows, the edit tab is
        /// disabled and the form opens on the add tab with Delete hidden.
        /// </summary>
        private void BindData()
        {
            IBLOperations objOperation = SetupBLFactory.GetSkillType();
            IEnvelope objEnvelopepData = new Envelope();
            DataSet objDs = (DataSet)objOperation.GetAll(RecordStatus.Active).GetMaster();
            RadGrid1.DataSource = objDs;
            if (objDs.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                SaveChanges.Text = "Add";
                Delete.Style["display"] = "none";
            }
            else
            {
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                SaveChanges.Text = "Save";
                Delete.Style["display"] = "block";
            }
        }
        /// <summary>
        /// The first row is always selected after a bind, and its title, code and id go to the
        /// hidden fields.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.Items[0].Selected = true;
                GridDataItem item = RadGrid1.Items[0];

                HName.Value = item["STP_TITLE"].Text; //data source column name
                HCode.Value = item["STP_CODE"].Text; //data source column name
                HId.Value = item["STP_ID"].Text; //data source column name

                // After a page load, delete or edit, the form shows the first row for editing.
                // After an insert, the form is cleared and stays on the add tab, ready for another
                // entry.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() || ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    STP_ID.Text = item["STP_ID"].Text;
                    STP_CODE.Text = item["STP_CODE"].Text;
                    STP_TITLE.Text = item["STP_TITLE"].Text;

                    Delete.Style["display"] = "block";
                    SaveChanges.Text = "Save";
                    imgdelete.Style["display"] = "block";
                    imgedit.Src = "../images/tools-icon-3.png";
                }
                else
                {
                    RadTabStrip1.Tabs[1].Selected = true;
                    Delete.Style["display"] = "none";
                    SaveChanges.Text = "Add";
                    STP_ID.Text = string.Empty;
                    STP_CODE.Text = string.Empty;
                    STP_TITLE.Text = string.Empty;

                    imgdelete.Style["display"] = "none";
                    imgedit.Src = "../images/tools-icon-1.png";
                }
            }
        }
        /// <summary>
        /// Runs whenever the grid needs its data, for example on paging or sorting. It clears old
        /// messages and forces the edit tab whenever that tab is enabled.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                SaveChanges.Text = "Save";
                Delete.Style["Display"] = "block";
            }
        }
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows, a message is shown and nothing is removed.
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "d8d84d00-de59-456b-940d-74ad14f5ff4c"))
                    {
                        DeleteRecord();
                        RefreshUrl();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to delete record");
                    }

                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Success);
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string up = Utilities.GetExceptionMessage(ex.Message);
                if (up != null)
                    Utilities.SetMessage(lblMessage, up, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // RefreshUrl also runs after a failure so the buttons and menus are rebuilt for
                // the next request.
                RefreshUrl();
            }
        }
        private void DeleteRecord()
        {
            IBLOperations objOperation = SetupBLFactory.GetSkillType();
            IEnvelope objEnvelopepData = new Envelope();
            // Cells[2] of the selected row is used as the record id here and in SaveRecord,
            // ResetForm and getmaxid. A delete with no selected row throws
            // ArgumentOutOfRangeException.
            objEnvelopepData.SetMaster(RadGrid1.SelectedItems[0].Cells[2].Text);
            int inserted = objOperation.Remove(objEnvelopepData);
            // Only a result of exactly 1 counts as success; any other count leaves the grid and
            // message unchanged.
            if (inserted == 1)
            {
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Success);
            }
        }
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {

                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                // The button state is restored to match the tab still in use: tab 1 keeps add
                // mode, otherwise edit mode.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    Delete.Style["display"] = "none";
                    SaveChanges.Text = "Add";

                    imgdelete.Style["display"] = "none";
                    imgedit.Src = "../images/tools-icon-1.png";
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    Delete.Style["display"] = "block";
                    SaveChanges.Text = "Save";

                    imgdelete.Style["display"] = "block";
                    imgedit.Src = "../images/tools-icon-3.png";
                }
                string up = Utilities.GetExceptionMessage(ex.Message);
                if (up != null)
                    Utilities.SetMessage(lblMessage, up, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        private void RefreshUrl()
        {
            UXUtilities.Refresh(this.SaveChanges, this.Delete);
            // Unlike OnLoad, ShowMenus is called here without its fourth argument.
            UXUtilities.ShowMenus(Master, 0, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 0);
        }
        private void SaveRecord()
        {
            // Both fields are checked before any database call; a throw ends in the catch of
            // SaveChanges_Click.
            Utilities.CheckInvalidCharacters(this.STP_CODE.Text);
            Utilities.CheckInvalidCharacters(this.STP_TITLE.Text);
            IBLOperations objOperation = SetupBLFactory.GetSkillType();
            SkillTypeSchema objSchema = new SkillTypeSchema();
            IEnvelope objEnvelopepData = new Envelope();
            int inserted = 0;
            // Tab 0 edits the selected grid row, and any other tab inserts a new record, so the
            // selected tab decides the operation.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "a1d84ddc-5ad1-4c8c-b96f-23455c170867"))
                    {
                        objSchema.SkillTypeID = RadGrid1.SelectedItems[0].Cells[2].Text;
                        objSchema.SkillTypeCode = STP_CODE.Text.Trim();
                        objSchema.SkillTypeTitle = STP_TITLE.Text.Trim();
                        objEnvelopepData.SetMaster(objSchema);
                        inserted = objOperation.Edit(objEnvelopepData);
                        ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record ");
                    }
                    
                }
                else
                {
                    throw new Exception("No Records to Edit");
                }
            }
            else
            {
                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "20e03511-9dba-4d8a-b180-9c4695aaf727"))
                {
                    objSchema.SkillTypeCode = STP_CODE.Text.Trim();
                    objSchema.SkillTypeTitle = STP_TITLE.Text.Trim();
                    objEnvelopepData.SetMaster(objSchema);
                    inserted = objOperation.Insert(objEnvelopepData);
                    ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
                }
                else
                {
                    throw new Exception("Your are not authorize to save record ");
                }
                
            }
            // Success is a result of exactly 1. CurrentStatus is already set here, so the
            // DataBound that follows clears the form after an insert and reloads the first row
            // after an edit.
            if (inserted == 1)
            {
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Success);
            }
        }
        private void ResetForm()
        {
            // Reads id, code and title from grid cells 2, 3 and 4 of the selected row.
            STP_ID.Text = RadGrid1.SelectedItems[0].Cells[2].Text;
            STP_CODE.Text = RadGrid1.SelectedItems[0].Cells[3].Text;
            STP_TITLE.Text = RadGrid1.SelectedItems[0].Cells[4].Text;
        }
        private int getmaxid()
        {
            // Returns the last row's id plus one, so a last id of 7 gives 8, and an empty grid
            // gives 1. int.Parse throws if that cell is not numeric.
            int maxId = 1;
            if (RadGrid1.Items.Count > 0)
                maxId = int.Parse(RadGrid1.Items[RadGrid1.Items.Count - 1].Cells[2].Text) + 1;
            else
                maxId = 1;
            return maxId;
        }

    }
}
