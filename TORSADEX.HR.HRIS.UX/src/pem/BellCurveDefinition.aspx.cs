/*
 * Code-behind for a page where a user picks a department and then views, adds, edits and deletes
 * that department's bell-curve rows, each holding a description plus minimum, maximum and value
 * percentages. On first load it fills the department combo box and binds the grid, and changing
 * the department checks an active-employee threshold before rebinding. Grid commands either switch
 * a row between read and edit controls or call the bell-curve business component to insert, update
 * or remove a row, and each of these writes is followed by a history row recording the action.
 * Session["BellCurveID"] is set whenever the grid is repopulated and carries the department's
 * BCD_ID to the add path, so new rows join the existing curve. Each handler catches its own errors
 * and shows them through lblMessage with the error image.
 */
#region Namespaces

using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Configuration;
using System.Collections.Generic;
//Telerik References
using Telerik.Web.UI;
using System.Data.SqlClient;

//User Defined References
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
#endregion

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class BellCurveDefinition : BaseClass
    {
        private bool checked_;
        /// <summary>
        /// Read once per page instance from appSettings; GetDepartments acts only on "1" to "4",
        /// which choose both the combo text format and the sort column.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        String root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Feedback is cleared on every request, postbacks included, so a message from an
            // earlier action disappears unless the current handler sets a new one.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            try
            {
                //Change Page Title Start
                HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                // The master's title and content column are set before the postback check, so this
                // runs on postbacks as well as the first load.
                contenttitle.InnerText = "Bell Curve Definition (Department Wise)";
                HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;
                Utilities.Title = "";
                //Change Page Title End


                if (Page.IsPostBack)
                    return;


                // Everything from here runs only on the first request; postbacks return above and
                // rely on NeedDataSource and the event handlers. A missing or non-numeric S query
                // value makes this throw, and the catch below shows the message.
                UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 2);
                UXUtilities.ShowGroups(Master, 2);

                // Reset first; PopulateBellCurveGrid then sets it from the first returned row or
                // leaves it empty.
                Session["BellCurveID"] = "";
                // Order matters: departments must be bound, with "Please Select" at index 0,
                // before the grid query reads ddlDepartments.SelectedValue.
                GetDepartments();
                PopulateBellCurveGrid();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Messages are capped at 60 characters: a message whose trimmed length is under 60
                // is shown whole, anything longer is cut to its first 60 characters, so a
                // 75-character message shows characters 0 to 59. The same pattern recurs in the
                // other handlers.
                if (ex.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        #region Functions Block
        /// <summary>
        /// Rebuilds the master page menus from the M and S query values; int.Parse throws on a
        /// missing or non-numeric value, so every caller wraps this in try/catch.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        /// <summary>
        /// Loads the bell-curve rows for the selected department and binds them, and as a side
        /// effect records the department's BCD_ID in session for the add command.
        /// </summary>
        private void PopulateBellCurveGrid()
        {
            IBLBellCurve ibl_component = PerformanceBLFactory.GetBellCurve();
            IEnvelope env = new Envelope();
          
            // The envelope's master object is just the department ID string, which
            // GetBellCurvebyDPTID uses as its filter.
            env.SetMaster(ddlDepartments.SelectedValue.ToString());
            
            DataSet ds;
            ds = (DataSet)ibl_component.GetBellCurvebyDPTID(env).GetMaster();

            // Only the first row's BCD_ID is stored, so the add path treats all rows of one
            // department as sharing one BCD_ID and differing by S_NO; with no rows, the empty
            // string makes the next add ask GetMaxID for a fresh ID.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Session["BellCurveID"] = ds.Tables[0].Rows[0]["BCD_ID"].ToString();
            }
            else
            {
                Session["BellCurveID"] = "";
            

            }
            // DataBind is called explicitly because this runs outside NeedDataSource: on first
            // load, on department change and after a successful write.
            GridBellCurve.DataSource = ds;
            GridBellCurve.DataBind();
        }
      
        private void ShowHideFilter()
        {
            string filter = ConfigurationManager.AppSettings["GriFilter"];
            if (filter == "0")
            {
            }
            else
            {
            }
        }

        /// <summary>
        /// Fills the department combo box from the active departments, building display text and
        /// order from the DropDownSortingOrder setting.
        /// </summary>
        private void GetDepartments()
        {
            IBLOperations org_departmnet = SetupBLFactory.GetDepartment();    

            IEnvelope env = new Envelope();

            // The returned table must contain DPT_ID, DPT_CODE and DPT_TITLE, which the column
            // expression, sort and value field below refer to by name.
            DataSet ds = (DataSet)org_departmnet.GetAll(RecordStatus.Active).GetMaster();

            if (ds.Tables[0].Rows.Count != 0)
            {
                // Desc is a computed DataColumn expression. For DPT_CODE "FIN" and DPT_TITLE
                // "Finance", settings 1 and 2 give "(FIN) Finance" while settings 3 and 4 give
                // "Finance (FIN)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

                DataView dv = new DataView();
                dv.Table = ds.Tables[0];

                // Sort is chosen separately from the text format: 1 and 4 sort by code, 2 and 3 by
                // title, so setting 4 shows the title first but orders by code.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "DPT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "DPT_TITLE";

                // Binding through the DataView is what applies the sort chosen above.
                this.ddlDepartments.DataSource = dv;
                this.ddlDepartments.DataTextField = "Desc";
                this.ddlDepartments.DataValueField = "DPT_ID";
                this.ddlDepartments.DataBind();
            }
            // Inserted after binding so it sits at index 0 even when no departments are returned;
            // the add, update and delete commands treat SelectedIndex 0 as no department chosen.
            ddlDepartments.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        #endregion Functions Block

        #region Events Block

        /// <summary>
        /// The save button only rebuilds the menus and writes no data. If RefreshUrl throws, the
        /// error is shown and it is tried once more, with a second failure ignored.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                try
                {
                    RefreshUrl();
                }
                catch
                {
                }
            }
        }

        #endregion Events Block

        /// <summary>
        /// Allows bell-curve editing only for departments with at least 7 active employees; with
        /// fewer, the grid is disabled and emptied and the thrown exception is routed to the shared
        /// error display in the catch.
        /// </summary>
        protected void ddlDepartments_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IBLBellCurve ibl_component = PerformanceBLFactory.GetBellCurve();
                DataSet dsEmplFound;
                dsEmplFound = (DataSet)ibl_component.SelectActiveEmployeesbyDepartmentID(ddlDepartments.SelectedValue.ToString()).GetMaster();

                // Six returned rows fail this check and the grid is cleared; seven or more pass
                // and the grid is re-enabled.
                if (dsEmplFound.Tables[0].Rows.Count < 7)
                {
                    GridBellCurve.Enabled = false;
                    GridBellCurve.DataSource = null;
                    GridBellCurve.DataBind();    
                    // This message is 69 characters long, so the catch shows only its first 60:
                    // "Employee Count of this Department Doesn't Fulfill Bell Curve".
                    throw new Exception("Employee Count of this Department Doesn't Fulfill Bell Curve Criteria");

                }
                GridBellCurve.Enabled = true;
                // PopulateBellCurveGrid also refreshes Session["BellCurveID"] for the newly chosen
                // department, which the add command depends on.
                PopulateBellCurveGrid();
               
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                try
                {
                    // Menus are rebuilt after an error, and a failure there is swallowed so the
                    // original message stays on screen.
                    RefreshUrl();
                }
                catch
                {
                }
            }
        }

        #region Bell Curve Rating

        /// <summary>
        /// Appends a percent sign to the three value labels of data rows only; header, footer and
        /// edit text boxes are untouched, so a stored "10" is shown as "10%".
        /// </summary>
        protected void GridBellCurve_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                Label minvalue = (Label)item["BCD_MINVALUE"].FindControl("lblMinValue");
                Label maxvalue = (Label)item["BCD_MAXVALUE"].FindControl("lblMaxValue");
                // The label IDs must match the template columns' controls, since a renamed control
                // makes FindControl return null and the assignment below throw.
                Label value = (Label)item["BCD_VALUE"].FindControl("lblValue");

                minvalue.Text = minvalue.Text + "%";
                maxvalue.Text = maxvalue.Text + "%";
                value.Text = value.Text + "%";
                
                
            }

        }

        /// <summary>
        /// Dispatches row commands by name: edit and cancel only swap control visibility within the
        /// clicked row, while update, delete and add call the bell-curve component and then write a
        /// history row. String.Equals is case-sensitive, so the command names must match the grid
        /// buttons exactly.
        /// </summary>
        protected void GridBellCurve_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            #region Edit Section

            // Edit mode hides the read-only labels and the edit and delete buttons, and shows the
            // text boxes, the update and cancel buttons and the lblEdit*Item labels. No data is
            // reloaded, so the text boxes show what the markup bound into them.
            if (e.CommandName.Equals("EditBellCurve"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateBellCurve");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelBellCurve");

                ImageButton lnkedit = (ImageButton)item["Action"].FindControl("lnkEditBellCurve");
                ImageButton lnkdelete = (ImageButton)item["Action"].FindControl("lnkDeleteBellCurve");

                Label lblDesc = (Label)item["BCD_DESC"].FindControl("lblDesc");
                RadTextBox txtEditDesc = (RadTextBox)item["BCD_DESC"].FindControl("txtEditDesc");

                Label lblMinValue = (Label)item["BCD_MINVALUE"].FindControl("lblMinValue");
                RadTextBox txtEditMinValue = (RadTextBox)item["BCD_MINVALUE"].FindControl("txtEditMinValue");

                Label lblMaxValue = (Label)item["BCD_MAXVALUE"].FindControl("lblMaxValue");
                RadTextBox txtEditMaxValue = (RadTextBox)item["BCD_MAXVALUE"].FindControl("txtEditMaxValue");

                Label lblValue = (Label)item["BCD_VALUE"].FindControl("lblValue");
                RadTextBox txtEditValue = (RadTextBox)item["BCD_VALUE"].FindControl("txtEditValue");
                
                Label lblMinValueItem = (Label)item["BCD_MINVALUE"].FindControl("lblEditMinItem");
                lblMinValueItem.Visible = true;

                Label lblMaxValueItem = (Label)item["BCD_MAXVALUE"].FindControl("lblEditMaxItem");
                lblMaxValueItem.Visible = true;

                Label lblValueItem = (Label)item["BCD_VALUE"].FindControl("lblEditValueItem");
                lblValueItem.Visible = true;

                lnkedit.Visible = false;
                lnkdelete.Visible = false;

                lblDesc.Visible = false;
                
                lblMinValue.Visible = false;
                lblMaxValue.Visible = false;
                lblValue.Visible = false;
                
                lnkUpdate.Visible = true;
                lnkCancel.Visible = true;
               
                txtEditDesc.Visible = true;
                
                txtEditMinValue.Visible = true;
                txtEditMaxValue.Visible = true;
                txtEditValue.Visible = true;


               

                // Registers a client script calling $.hideprogress() in the response; each branch
                // that uses it registers it under the same key, closeRemoveToolTip.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion

            #region Cancel Section

            // Cancel is the exact inverse of edit, restoring the labels and buttons; nothing is
            // saved.
            if (e.CommandName.Equals("CancelBellCurve"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateBellCurve");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelBellCurve");

                ImageButton lnkedit = (ImageButton)item["Action"].FindControl("lnkEditBellCurve");
                ImageButton lnkdelete = (ImageButton)item["Action"].FindControl("lnkDeleteBellCurve");

                Label lblDesc = (Label)item["BCD_DESC"].FindControl("lblDesc");
                RadTextBox txtEditDesc = (RadTextBox)item["BCD_DESC"].FindControl("txtEditDesc");

                Label lblMinValue = (Label)item["BCD_MINVALUE"].FindControl("lblMinValue");
                RadTextBox txtEditMinValue = (RadTextBox)item["BCD_MINVALUE"].FindControl("txtEditMinValue");

                Label lblMaxValue = (Label)item["BCD_MAXVALUE"].FindControl("lblMaxValue");
                RadTextBox txtEditMaxValue = (RadTextBox)item["BCD_MAXVALUE"].FindControl("txtEditMaxValue");

                Label lblValue = (Label)item["BCD_VALUE"].FindControl("lblValue");
                RadTextBox txtEditValue = (RadTextBox)item["BCD_VALUE"].FindControl("txtEditValue");
             
                Label lblMinValueItem = (Label)item["BCD_MINVALUE"].FindControl("lblEditMinItem");
                lblMinValueItem.Visible = false;

                Label lblMaxValueItem = (Label)item["BCD_MAXVALUE"].FindControl("lblEditMaxItem");
                lblMaxValueItem.Visible = false;

                Label lblValueItem = ((Label)item["BCD_VALUE"].FindControl("lblEditValueItem"));
                lblValueItem.Visible = false;

                lnkedit.Visible = true;
                lnkdelete.Visible = true;

                lblDesc.Visible = true;
              
                lblMinValue.Visible = true;
                lblMaxValue.Visible = true;
                lblValue.Visible = true;

                lnkUpdate.Visible = false;
                lnkCancel.Visible = false;

                txtEditDesc.Visible = false;
              
                txtEditMinValue.Visible = false;
                txtEditMaxValue.Visible = false;
                txtEditValue.Visible = false;

             
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            #endregion

            #region Update Section

            else
            {
                // This branch sits under the else of the cancel check, so it runs for any command
                // other than CancelBellCurve and then tests for UpdateBellCurve itself.
                if (e.CommandName.Equals("UpdateBellCurve"))
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateBellCurve");
                    ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelBellCurve");

                    ImageButton lnkedit = (ImageButton)item["Action"].FindControl("lnkEditBellCurve");
                    ImageButton lnkdelete = (ImageButton)item["Action"].FindControl("lnkDeleteBellCurve");

                    Label lblDesc = (Label)item["BCD_DESC"].FindControl("lblDesc");
                    RadTextBox txtEditDesc = (RadTextBox)item["BCD_DESC"].FindControl("txtEditDesc");

                    Label lblMinValue = (Label)item["BCD_MINVALUE"].FindControl("lblMinValue");
                    RadTextBox txtEditMinValue = (RadTextBox)item["BCD_MINVALUE"].FindControl("txtEditMinValue");

                    Label lblMaxValue = (Label)item["BCD_MAXVALUE"].FindControl("lblMaxValue");
                    RadTextBox txtEditMaxValue = (RadTextBox)item["BCD_MAXVALUE"].FindControl("txtEditMaxValue");

                    Label lblValue = (Label)item["BCD_VALUE"].FindControl("lblValue");
                    RadTextBox txtEditValue = (RadTextBox)item["BCD_VALUE"].FindControl("txtEditValue");


                    // S_NO and BCD_ID come from the grid's data keys for this row, so both must be
                    // listed as the table view's key names; together they identify the row to
                    // change.
                    string sno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["S_NO"].ToString();
                    string ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["BCD_ID"].ToString();
                    #region Updation

                    try
                    {
                        IBLBellCurve ibl_component = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetBellCurve();
                        BellCurveSchema bell_curve = new BellCurveSchema();
                        IEnvelope env = new Envelope();
                        int rowaffeted = 0;

                        // Checked before any conversion, so an unselected department produces this
                        // message rather than a conversion error.
                        if (ddlDepartments.SelectedIndex == 0)
                        {
                            throw new Exception("Please Select Department");
                        }
                        bell_curve.S_NO = Convert.ToInt32(sno);
                        bell_curve.BCD_ID = Convert.ToInt32(ID);
                        bell_curve.BCD_DESC = txtEditDesc.Text;
                        // Convert.ToDecimal throws FormatException on empty or non-numeric text;
                        // the catch turns that into the page message, and since the update call
                        // comes later nothing is written.
                        bell_curve.BCD_MINVALUE = Convert.ToDecimal(txtEditMinValue.Text);
                        bell_curve.BCD_MAXVALUE = Convert.ToDecimal(txtEditMaxValue.Text);
                        bell_curve.BCD_VALUE = Convert.ToDecimal(txtEditValue.Text);
                        bell_curve.DPT_ID = ddlDepartments.SelectedValue;
                        bell_curve.PERIOD= CommonMethods.UserContext.ActivePeriodID ;
                        bell_curve.BCD_STATUS= 1;
                        bell_curve.MODIFIED_BY = CommonMethods.UserContext.EmployeeCode;
                        // .Date drops the time part, so only the day is stored.
                        bell_curve.MODIFIED_WHEN = DateTime.Now.Date;
                        env.SetMaster(bell_curve);
                        // rowaffeted is reassigned by the history insert below, so the success
                        // branch tests that insert's count rather than this one.
                        rowaffeted = ibl_component.Update_BellCurvebyIDandSno(env);

                        BellCurveHistorySchema bells_curve_history = new BellCurveHistorySchema();
                        IEnvelope env_history = new Envelope();

                        // The history S_NO is fetched from GetMaxSNOHistory just before the
                        // insert; the history row repeats the edited values with BCDH_ACTION
                        // "Update".
                        bells_curve_history.S_NO = ibl_component.GetMaxSNOHistory(); ;
                        bells_curve_history.BCD_ID = Convert.ToInt32(ID);
                        bells_curve_history.BCDH_DATE = DateTime.Now.Date;
                        bells_curve_history.BCDH_DESC = txtEditDesc.Text;
                        bells_curve_history.BCDH_MINVALUE = Convert.ToDecimal(txtEditMinValue.Text);
                        bells_curve_history.BCDH_MAXVALUE = Convert.ToDecimal(txtEditMaxValue.Text);
                        bells_curve_history.BCDH_VALUE = Convert.ToDecimal(txtEditValue.Text);
                        bells_curve_history.DPT_ID = ddlDepartments.SelectedValue;
                        bells_curve_history.PERIOD = CommonMethods.UserContext.ActivePeriodID;
                        bells_curve_history.BCDH_STATUS = 1;
                        bells_curve_history.BCDH_ACTION = "Update";
                        bells_curve_history.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                        bells_curve_history.CREATED_WHEN = DateTime.Now.Date;
                        env_history.SetMaster(bells_curve_history);
                        rowaffeted = ibl_component.InsertHistory(env_history);


                        // When the count is not 1, no exception is raised and the page shows
                        // neither success nor error, and the grid is not repopulated.
                        if (rowaffeted == 1)
                        {
                            PopulateBellCurveGrid();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        // GetExceptionMessage maps a raw message to a display message; a null
                        // result falls back to the raw text, which here is not cut to 60
                        // characters.
                        string eMessage = Utilities.GetExceptionMessage(ex.Message);
                        if (eMessage != null)
                            Utilities.SetMessage(lblMessage, eMessage, MessageType.Error);
                        else
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                    #endregion


                }
            }
            #endregion

            #region Delete Section

            // Removes the row identified by S_NO, BCD_ID and the selected department, then logs a
            // "Delete" history row.
            if (e.CommandName.Equals("DeleteBellCurve"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton lnkUpdate = (ImageButton)item["Action"].FindControl("lnkUpdateBellCurve");
                ImageButton lnkCancel = (ImageButton)item["Action"].FindControl("lnkCancelBellCurve");

                ImageButton lnkedit = (ImageButton)item["Action"].FindControl("lnkEditBellCurve");
                ImageButton lnkdelete = (ImageButton)item["Action"].FindControl("lnkDeleteBellCurve");

                Label lblDesc = (Label)item["BCD_DESC"].FindControl("lblDesc");
                RadTextBox txtEditDesc = (RadTextBox)item["BCD_DESC"].FindControl("txtEditDesc");

                Label lblMinValue = (Label)item["BCD_MINVALUE"].FindControl("lblMinValue");
                RadTextBox txtEditMinValue = (RadTextBox)item["BCD_MINVALUE"].FindControl("txtEditMinValue");

                Label lblMaxValue = (Label)item["BCD_MAXVALUE"].FindControl("lblMaxValue");
                RadTextBox txtEditMaxValue = (RadTextBox)item["BCD_MAXVALUE"].FindControl("txtEditMaxValue");

                Label lblValue = (Label)item["BCD_VALUE"].FindControl("lblValue");
                RadTextBox txtEditValue = (RadTextBox)item["BCD_VALUE"].FindControl("txtEditValue");

                string sno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["S_NO"].ToString();
                string ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["BCD_ID"].ToString();
                #region Deletion

                try
                {
                    IBLBellCurve ibl_component = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetBellCurve();
                    BellCurveSchema bell_curve = new BellCurveSchema();
                    IEnvelope env = new Envelope();
                    int rowaffeted = 0;
                    if (ddlDepartments.SelectedIndex == 0)
                    {
                        throw new Exception("Please Select Department");
                    }
                    bell_curve.S_NO = Convert.ToInt32(sno);
                    bell_curve.BCD_ID = Convert.ToInt32(ID);
                    bell_curve.DPT_ID = ddlDepartments.SelectedValue;
               
                    env.SetMaster(bell_curve);
                    // Remove receives only S_NO, BCD_ID and DPT_ID; the description and value
                    // fields stay unset on the schema.
                    rowaffeted = ibl_component.Remove(env);
                    BellCurveHistorySchema bells_curve_history = new BellCurveHistorySchema();
                    IEnvelope env_history = new Envelope();


                    bells_curve_history.S_NO = ibl_component.GetMaxSNOHistory();
                    bells_curve_history.BCD_ID = Convert.ToInt32(ID);
                    // History values are read from this row's edit text boxes, not from the
                    // labels, and are converted after Remove has already run, so their text must
                    // parse as decimals for the history insert to be reached.
                    bells_curve_history.BCDH_DESC = txtEditDesc.Text;
                    bells_curve_history.BCDH_DATE = DateTime.Now.Date;
                    bells_curve_history.BCDH_MINVALUE = Convert.ToDecimal(txtEditMinValue.Text);
                    bells_curve_history.BCDH_MAXVALUE = Convert.ToDecimal(txtEditMaxValue.Text);
                    bells_curve_history.BCDH_VALUE = Convert.ToDecimal(txtEditValue.Text);
                    bells_curve_history.DPT_ID = ddlDepartments.SelectedValue;
                    bells_curve_history.PERIOD = CommonMethods.UserContext.ActivePeriodID;
                    bells_curve_history.BCDH_STATUS = 1;
                    bells_curve_history.BCDH_ACTION = "Delete";
                    bells_curve_history.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                    bells_curve_history.CREATED_WHEN = DateTime.Now.Date;
                    env_history.SetMaster(bells_curve_history);
                    rowaffeted = ibl_component.InsertHistory(env_history);

                    if (rowaffeted == 1)
                    {
                        PopulateBellCurveGrid();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string eMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (eMessage != null)
                        Utilities.SetMessage(lblMessage, eMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);


                }

                #endregion


            }
            #endregion

            #region Add Section

            // Add reads its inputs from the grid footer, so e.Item is cast to GridFooterItem, and
            // only after the department check has passed.
            if (e.CommandName.Equals("AddNewBellCurve"))
            {
                #region  Insertmanager

                try
                {
                    IBLBellCurve ibl_component = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC.PerformanceBLFactory.GetBellCurve();
                    BellCurveSchema bell_curve = new BellCurveSchema();

                    IEnvelope env = new Envelope();
                    int rowaffeted = 0;

                    if (ddlDepartments.SelectedIndex == 0)
                    {
                        throw new Exception("Please Select Department");
                    }
                   
                    GridFooterItem item = (GridFooterItem)e.Item;
                  
                    RadTextBox txtAddDesc = (RadTextBox)item["BCD_DESC"].FindControl("txtAddDesc");
                    RadTextBox txtAddMinValue = (RadTextBox)item["BCD_MINVALUE"].FindControl("txtAddMinValue");
                    RadTextBox txtAddMaxValue = (RadTextBox)item["BCD_MAXVALUE"].FindControl("txtAddMaxValue");
                    RadTextBox txtAddValue = (RadTextBox)item["BCD_VALUE"].FindControl("txtAddValue");

                    // Session["BellCurveID"] holds what the last PopulateBellCurveGrid stored.
                    // Empty means the department has no rows yet, so GetMaxID supplies a new
                    // BCD_ID; otherwise the new row joins the existing ID, so a session value "12"
                    // gives BCD_ID 12 with a new S_NO from GetMaxSNO.
                    string ID = Session["BellCurveID"].ToString();

                    bell_curve.S_NO = ibl_component.GetMaxSNO();
                    if (String.IsNullOrWhiteSpace(ID))
                    {
                        bell_curve.BCD_ID = ibl_component.GetMaxID();
                    }
                    else
                    {
                        bell_curve.BCD_ID = Convert.ToInt32(ID);
                    }
                    bell_curve.BCD_DESC = txtAddDesc.Text;
                    bell_curve.DPT_ID = ddlDepartments.SelectedValue;
                    bell_curve.BCD_MINVALUE = Convert.ToDecimal(txtAddMinValue.Text);
                    bell_curve.BCD_MAXVALUE = Convert.ToDecimal(txtAddMaxValue.Text);
                    bell_curve.BCD_VALUE = Convert.ToDecimal(txtAddValue.Text);
                    bell_curve.BCD_DATE = DateTime.Now.Date;
                    bell_curve.PERIOD = CommonMethods.UserContext.ActivePeriodID;
                    bell_curve.BCD_STATUS = 1;
                    bell_curve.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                    bell_curve.CREATED_WHEN = DateTime.Now.Date;
                
                    env.SetMaster(bell_curve);
                    rowaffeted = ibl_component.Insert(env);


                    BellCurveHistorySchema bells_curve_history = new BellCurveHistorySchema();
                    IEnvelope env_history = new Envelope();


                    bells_curve_history.S_NO = ibl_component.GetMaxSNOHistory();
                    // Reuses the ID chosen above, so the history row and the new row share the
                    // same BCD_ID even when GetMaxID produced it.
                    bells_curve_history.BCD_ID =bell_curve.BCD_ID;
                    bells_curve_history.BCDH_DATE = DateTime.Now.Date;
                    bells_curve_history.BCDH_DESC = txtAddDesc.Text;
                    bells_curve_history.BCDH_MINVALUE = Convert.ToDecimal(txtAddMinValue.Text);
                    bells_curve_history.BCDH_MAXVALUE = Convert.ToDecimal(txtAddMaxValue.Text);
                    bells_curve_history.BCDH_VALUE = Convert.ToDecimal(txtAddValue.Text);
                    bells_curve_history.DPT_ID = ddlDepartments.SelectedValue;
                    bells_curve_history.PERIOD = CommonMethods.UserContext.ActivePeriodID;
                    bells_curve_history.BCDH_STATUS = 1;
                    bells_curve_history.BCDH_ACTION = "Add";
                    bells_curve_history.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                    bells_curve_history.CREATED_WHEN = DateTime.Now.Date;
                    env_history.SetMaster(bells_curve_history);
                    rowaffeted = ibl_component.InsertHistory(env_history);


                    // On success the grid is repopulated, which also stores the BCD_ID in session,
                    // so a further add in the same department reuses it instead of asking GetMaxID
                    // again.
                    if (rowaffeted == 1)
                    {
                        PopulateBellCurveGrid();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string eMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (eMessage != null)
                        Utilities.SetMessage(lblMessage, eMessage, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                }
                #endregion

            }

            #endregion

           
        }


        /// <summary>
        /// Supplies the grid's data on rebinds the grid raises itself; the initial load is skipped
        /// because Page_Load binds explicitly. Only DataSource is set, since the grid binds on its
        /// own afterwards, and unlike PopulateBellCurveGrid this leaves Session["BellCurveID"]
        /// unchanged.
        /// </summary>
        protected void GridBellCurve_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
                {
                    IBLBellCurve ibl_component = PerformanceBLFactory.GetBellCurve();
                    IEnvelope env = new Envelope();
              
                    env.SetMaster(ddlDepartments.SelectedValue.ToString());

                    DataSet ds;
                    ds = (DataSet)ibl_component.GetBellCurvebyDPTID(env).GetMaster();
                    GridBellCurve.DataSource = ds;

                   
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // This handler shows the full exception message, without the 60-character cap used
                // elsewhere.
                Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }
        }

        #endregion

        private void SaveRecord()
        {
            IBLBellCurve ibl_component = PerformanceBLFactory.GetBellCurve();
            BellCurveSchema schema_hrmapping = new BellCurveSchema();
            IEnvelope env = new Envelope();

       
            schema_hrmapping.DPT_ID = "";
           

            env.SetMaster(schema_hrmapping);

        }
    }
}
