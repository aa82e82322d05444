/*
 * Code-behind for a page that lists the employees belonging to the team given by the ID query
 * string and lets a user add, change or remove one. Page_Load binds only on the first request;
 * later rebinds come from RadGrid1_NeedDataSource or from the save and delete paths, which call
 * BindData and then RadGrid1.DataBind. BindData fills the grid through the member business object
 * and always rebuilds the employee dropdown, whose item values are "EMP_ID,EMP_CODE" pairs.
 * RadGrid1_DataBound then reads the CurrentStatus view-state flag to choose between the detail tab
 * with the first row loaded and the add-new tab with a cleared form.
 */
#region NameSpaces
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using System.Data;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    public partial class Member : BaseClass
    {
        #region Local Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this block, so the grid keeps its data through view state or through
            // NeedDataSource rather than being queried again here.
            if (Page.IsPostBack == false)
            {
                OnLoad();
                // The status has to be stored before BindData, because RadGrid1_DataBound calls
                // ToString on this entry and would fail if it were missing.
                ViewState["CurrentStatus"] = CurrentStatus.PageLoad.ToString();
                BindData();
            }
   
        }

        private void OnLoad()
        {
            //Set page title
            contenttitle.InnerText = "Member";
            //Set column modal
            contentcolumnModal.Visible = true;

            //Reset message box
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            //Select the first grid row
            RadGrid1.SelectedIndexes.Add(0);
        }

        /// <summary>
        /// Sets the grid's DataSource without calling DataBind; callers that need the grid redrawn
        /// at once call RadGrid1.DataBind afterwards.
        /// </summary>
        private void BindData()
        {
            IBLOperations bOperations = SetupBLFactory.GetMember();            
            
            // Without an ID the member query is skipped, but the employee list below is still
            // filled.
            if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
            {
                IEnvelope envelope = new Envelope();
                envelope.SetMaster(Request.QueryString["ID"]);

                DataSet ds = (DataSet)bOperations.GetByID(envelope).GetMaster();
                RadGrid1.DataSource = ds;

                // A team with no members disables the first tab and moves to the second tab, which
                // carries the add-new buttons, so only an insert is possible.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    RadTabStrip1.Tabs[0].Enabled = false;
                    RadTabStrip1.Tabs[1].Selected = true;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    RadTabStrip1.Tabs[0].Enabled = true;
                    RadTabStrip1.Tabs[0].Selected = true;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
            }

            populateEmployee();
        }

        /// <summary>
        /// Clearing and refilling the list drops the current selection, which RadGrid1_DataBound
        /// restores afterwards for the statuses it handles.
        /// </summary>
        private void populateEmployee()
        {
            IBLOperations objBL = SetupBLFactory.GetEmployee();
            IEnvelope outputCriteria;
            DataSet ds;
            outputCriteria = objBL.GetAll(RecordStatus.Active);
            ds = outputCriteria.GetMaster() as DataSet;
            ddlEmployee.Items.Clear();
            // The placeholder value "0" has no comma, so the save and delete parsing of it throws,
            // and their click handlers catch that and show it as an error.
            ddlEmployee.Items.Add(new System.Web.UI.WebControls.ListItem("Please Select", "0"));
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each item value joins the ID and the code with a comma, e.g.
                            // "17,E042"; the rest of the page splits on the first comma to get
                            // either part back.
                            ddlEmployee.Items.Add(new System.Web.UI.WebControls.ListItem(dr["EMP_FIRSTNAME"] + " " + dr["EMP_LASTNAME"], dr["EMP_ID"] + "," + dr["EMP_CODE"]));
                        }
                    }
        }

        /// <summary>
        /// Keeps the button set that matches the open tab and shows the selected employee's code in
        /// the EMP_ID box.
        /// </summary>
        protected void OnEmployeeChange(object sender, EventArgs e)
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            if (RadTabStrip1.SelectedIndex == 1)
            {
                CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
            }
            else
            {
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (ddlEmployee.SelectedIndex > 0)
            {
                string value = ddlEmployee.SelectedValue;
                // For "17,E042" the first comma is at 2, so index is 3 and Substring(3) gives
                // "E042".
                int index = value.IndexOf(',') + 1;
                EMP_ID.Text = value.Substring(index);
            }
            else {
                EMP_ID.Text = "";
            }
        }
 
        #endregion

        #region Master Grid Events

        /// <summary>
        /// Runs after each bind and always loads the first grid row, whatever row was selected
        /// before.
        /// </summary>
        protected void RadGrid1_DataBound(object sender, EventArgs e)
        {
            if (RadGrid1.Items.Count > 0)
            {
                GridDataItem item = RadGrid1.Items[0];

                //Select the first row
                RadGrid1.Items[0].Selected = true;
                // hidId keeps the loaded member's employee ID; SaveRecord sends it as
                // OldEmployeeId so that an edit can name the row being replaced.
                hidId.Value = item["EMP_ID"].Text;
                HEmpID.Value = item["EMP_CODE"].Text;
                HEmployeeDDL.Value = item["EMP_ID"].Text + "," + item["EMP_CODE"].Text;
                
                // After the first load, a delete or an edit, the form shows the first member; any
                // other status, such as Insert, falls to the else branch.
                if (ViewState["CurrentStatus"].ToString() == CurrentStatus.PageLoad.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Delete.ToString() ||
                    ViewState["CurrentStatus"].ToString() == CurrentStatus.Edit.ToString())
                {
                    RadTabStrip1.Tabs[0].Selected = true;
                    EMP_ID.Text = item["EMP_CODE"].Text;
                    // Setting SelectedValue to a value that is not in the list throws, so the
                    // member's employee must also be returned by populateEmployee's
                    // GetAll(RecordStatus.Active).
                    ddlEmployee.SelectedValue = item["EMP_ID"].Text + "," + item["EMP_CODE"].Text;
                    
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    // The add-new tab starts from an empty code box and the placeholder item.
                    RadTabStrip1.Tabs[1].Selected = true;
                   
                    EMP_ID.Text = String.Empty;
                    ddlEmployee.SelectedIndex = 0; 
                   
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
            }
            
        }

        /// <summary>
        /// Telerik raises this when the grid needs its data again, for example on a rebind or a
        /// page change; BindData sets the DataSource the grid then uses.
        /// </summary>
        protected void RadGrid1_NeedDataSource(Object source, GridNeedDataSourceEventArgs e)
        {
            BindData();
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // The first tab stays disabled when the team has no members, so the page then remains
            // on the add-new tab.
            if (RadTabStrip1.Tabs[0].Enabled)
            {
                RadTabStrip1.SelectedIndex = 0;
                CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
            }
        }

        #endregion

        #region Buttons Events
        /// <summary>
        /// Exceptions from the delete are caught here and shown in lblMessage; GetExceptionMessage
        /// may turn the raw text into another message, and its null result falls back to the raw
        /// text.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    DeleteRecord();
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No records to delete.", MessageType.Error);
                }
            }
            catch (Exception exce)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string message = Utilities.GetExceptionMessage(exce.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exce.Message, MessageType.Error);
            }
        }
        private void DeleteRecord()
        {
            IBLOperations bOperations = SetupBLFactory.GetMember();           
            IEnvelope envelope = new Envelope();

            
            // Takes the ID before the first comma, e.g. "17" from "17,E042"; the placeholder "0"
            // gives Substring(0, -1), which throws.
            string value = ddlEmployee.SelectedValue;
            int index = value.IndexOf(',') + 1;

            MemberSchema schema = new MemberSchema();
            schema.TeamID = Request.QueryString["ID"].ToString();
            schema.EmployeeId = value.Substring(0, index - 1);
           
            envelope.SetMaster(schema);
            // The same schema object is passed as both master and detail of the envelope.
            envelope.SetDetail(schema);

            int result = bOperations.Remove(envelope);
            // The grid is rebound and success reported only when Remove returns 1; for any other
            // result the page is left as it was, with no message.
            if (result == 1)
            {
                // The status is set before the rebind so that RadGrid1_DataBound reloads the first
                // remaining member into the detail tab.
                ViewState["CurrentStatus"] = CurrentStatus.Delete.ToString();
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record deleted succussfully.", MessageType.Information);
            }
        }

        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
            }
            catch (Exception exce)
            {
                // Restores the button set that matches the open tab, so a failed save leaves the
                // user in the same mode.
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetAddNewButtons(SaveChanges, imgdelete1, imgedit);
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    CommonMethods.SetDetailButtons(SaveChanges, imgdelete1, imgedit);
                }

                string message = Utilities.GetExceptionMessage(exce.Message);
                if (message != null)
                {
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, exce.Message, MessageType.Error);
                }
            }
        }

        private void SaveRecord()
        {
            IBLOperations bOperations = SetupBLFactory.GetMember();            
            MemberSchema schema = new MemberSchema();
            IEnvelope envelope = new Envelope();
            int result = 0;
            // Tab 0 edits the loaded member and tab 1 inserts a new one; the open tab decides
            // which business call runs.
            if (RadTabStrip1.SelectedIndex == 0)
            {
                if (RadGrid1.Items.Count > 0)
                {
                    // The team ID comes from the third cell of the selected grid row, not from the
                    // query string as in the insert branch.
                    schema.TeamID = ((TableRow)RadGrid1.SelectedItems[0]).Cells[2].Text;

                    string value = ddlEmployee.SelectedValue;
                    int index = value.IndexOf(',') + 1;
                    schema.EmployeeId = value.Substring(0, index - 1);

                    schema.OldEmployeeId = hidId.Value;
                 
                    envelope.SetMaster(schema);
                    result = bOperations.Edit(envelope);
                    ViewState["CurrentStatus"] = CurrentStatus.Edit.ToString();
                }
                else
                {
                    throw new Exception("No Records to Edit");
                }
            }
            else
            {
                schema.TeamID = Request.QueryString["ID"].ToString();
                string value = ddlEmployee.SelectedValue;
                int index = value.IndexOf(',') + 1;
                schema.EmployeeId = value.Substring(0, index - 1);
               
                envelope.SetMaster(schema);
                result = bOperations.Insert(envelope);
                // With the Insert status, the rebind that follows sends RadGrid1_DataBound to its
                // add-new branch, leaving the form cleared for the next entry.
                ViewState["CurrentStatus"] = CurrentStatus.Insert.ToString();
            }
            if (result == 1)
            {
                // BindData runs before DataBind so that the dropdown is already refilled when
                // RadGrid1_DataBound sets its SelectedValue.
                BindData();
                RadGrid1.DataBind();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved succussfully.", MessageType.Information);
            }
        }

        private void ResetForm()
        {
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Re-registers the click events of the two link buttons and shows the master page's menus
        /// and groups. The M and S query values are parsed with int.Parse, which throws if either
        /// one is missing or not a number.
        /// </summary>
        private void RefreshUrl()
        {
            //Refresh click events
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, Delete});

            //Show menu
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));

            //Show group
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));

        }
        #endregion

        /// <summary>
        /// Holds the application's virtual root as an absolute path, such as "/" or "/appname",
        /// computed each time the page object is created.
        /// </summary>
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
    }
}
