/*
 * Lists, adds, edits and deletes training recommendations in a Telerik RadGrid, filtered by a
 * department combo box. On the first request the page checks view access, sets the master page's
 * title and menus, fills the department list and assigns the grid's data source. On postbacks the
 * grid gets its data again through NeedDataSource, which reads the current department selection.
 * That selection becomes a condition fragment used both by the grid query and by the employee
 * lists in the grid's edit row and footer insert row. Item data binding fills those combo boxes
 * and preselects the row's current values. The add, update and delete handlers read the choices
 * back, keep the id part of each value and send a schema through an envelope to the business
 * layer. Results are shown by adding a label to the grid's controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using System.Data.SqlClient;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewRecommendation : BaseClass
    {
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Message label built in code rather than markup; each handler sets its text and appends
        /// it to gvTR.Controls, so the message is drawn inside the grid for that response only.
        /// </summary>
        private System.Web.UI.WebControls.Label lblMsg = new System.Web.UI.WebControls.Label();
        #region Properties
        /// <summary>
        /// Backed by view state, so the DataSet travels with the page across postbacks; the getter
        /// returns null until a value has been assigned.
        /// </summary>
        public DataSet dsJobs
        {
            get
            {
                if (this.ViewState["dsJobs"] != null)
                    return (DataSet)this.ViewState["dsJobs"];
                return null;
            }
            set
            {
                this.ViewState["dsJobs"] = value;
            }
        }
        #endregion

        #region Page Events
        /// <summary>
        /// All setup runs only on the first request; on postbacks the grid gets its data through
        /// gvTR_NeedDataSource, and the combo boxes keep their items through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Don't do this again and again on post back
            if (Page.IsPostBack) return;

            // The access check runs before any data is loaded, using this page's fixed id string
            // and the full query string.
            UXUtilities.CanView(Request.QueryString["sys"], "74e835b1-a398-4c84-8567-e03084346094", Request.QueryString.ToString());
            OnLoad();
            populateform();
            // Only assigns gvTR.DataSource; no DataBind call is made here, so the grid binds later
            // in the page lifecycle.
            FillTRecommendationGrid();




        }
        /// <summary>
        /// The master page must contain controls with the ids contenttitle and contentcolumn; if
        /// FindControl returns null, setting InnerText or Visible throws.
        /// </summary>
        private void OnLoad()
        {
            //here you can set the title of the page 
            System.Web.UI.HtmlControls.HtmlGenericControl contenttitle =
                (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Training Recommendation";
            System.Web.UI.HtmlControls.HtmlGenericControl box =
               (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            box.Visible = true;
            // Query string key S must be present and numeric; a missing key throws
            // NullReferenceException, and a non-numeric value throws FormatException from
            // Convert.ToInt32.
            UXUtilities.ShowMenus(Master, 3, Convert.ToInt32(Request.QueryString["S"].ToString()), 0);

            //show group name in expand
            UXUtilities.ShowGroups(Master, 3);
            // Starts the page with an empty success message so that no earlier text is shown.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

        }
        #endregion
        #region Fill Data

        /// <summary>
        /// Fills the department filter with active departments, using DPT_ID as the value and
        /// DPT_TITLE as the text.
        /// </summary>
        private void populateform()
        {
            IBLOperations bl = SetupBLFactory.GetDepartment();
            IEnvelope env = new Envelope();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

            RDC_DEPARTMENTS.DataSource = ds.Tables[0];
            RDC_DEPARTMENTS.DataValueField = "DPT_ID";
            RDC_DEPARTMENTS.DataTextField = "DPT_TITLE";
            RDC_DEPARTMENTS.DataBind();
            // The placeholder is inserted after DataBind so it stays at index 0; every filter
            // check tests SelectedIndex > 0, so leaving the placeholder selected means no
            // department filter.
            RDC_DEPARTMENTS.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        #endregion
        #region Action Events

        /// <summary>
        /// Rebuilds the data source from the new department and calls DataBind at once, so the
        /// filtered rows appear in this same postback.
        /// </summary>
        protected void RDC_DEPARTMENTS_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            FillTRecommendationGrid();
            gvTR.DataBind();
        }



        #endregion


        #region Grid Events
        /// <summary>
        /// TR_ID and EMP_ID come from the grid's data keys, so the grid's table view must declare
        /// both as key names or the indexer fails.
        /// </summary>
        protected void gvTR_DeleteCommand(object source, GridCommandEventArgs e)
        {

            GridDataItem dataItem = (GridDataItem)e.Item;
            string TR_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["TR_ID"].ToString();
            string EMP_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
            DataSet ds = new DataSet();
            TORSADEX.HR.HRIS.TND.CORE.IBLTRecommendation blTR = TndBLFactory.GetTRecommendation();
            IEnvelope env = new Envelope();
            TORSADEX.HR.HRIS.TND.CORE.TRecommendationSchema schema = new TORSADEX.HR.HRIS.TND.CORE.TRecommendationSchema();
            try
            {
                // The delete is blocked if the employee has any enrollment row at all; only EMP_ID
                // is passed, so enrollments for any course count, not just this recommendation's
                // course.
                ds = GetEnrollment(EMP_ID);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Utilities.SetMessage(lblMsg, "Can not delete recommendation for this employee", MessageType.Error);
                    this.gvTR.Controls.Add(lblMsg);
                    // Returns without setting e.Canceled, so the grid continues its normal flow
                    // and only the error label is shown.
                    return;
                }             
                schema.TRID = TR_ID;
                env.SetMaster(schema);
                // Remove returns a count; only a result of exactly 1 shows the success message,
                // and any other value shows nothing.
                int result = blTR.Remove(env);
                if (result == 1)
                {

                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    this.gvTR.Controls.Add(lblMsg);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMsg, "Unable to Delete JD Skills. Reason: " + ex.Message, MessageType.Error);
                this.gvTR.Controls.Add(lblMsg);
                // Cancelling the command stops the grid from treating the failed delete as done.
                e.Canceled = true;
            }

        }
        /// <summary>
        /// Sends the employee id alone as the envelope's master; callers read Tables[0] of the
        /// returned DataSet and treat any row as an existing enrollment.
        /// </summary>
        private DataSet GetEnrollment(string EMP_ID)
        {
            DataSet ds = new DataSet();            
            TORSADEX.HR.HRIS.TND.CORE.IBLEmployeeEnrollment bl = TndBLFactory.GetEmployeeEnrollment();
            IEnvelope env = new Envelope();            
            env.SetMaster(EMP_ID);
            return ds = (DataSet)bl.GetEnrollmentByEmpID(env).GetMaster();
        }
        /// <summary>
        /// Reads the edit row's controls by column unique name and control id, so these names must
        /// match the grid's edit templates.
        /// </summary>
        protected void gvTR_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = e.Item as GridEditableItem;

            string TR_ID = item.OwnerTableView.DataKeyValues[item.ItemIndex]["TR_ID"].ToString();

            RadComboBox ddlEmployeeEdit = (RadComboBox)item["Employee"].FindControl("ddlEmployeeEdit");
            RadComboBox ddlFAreaEdit = (RadComboBox)item["FunctionalArea"].FindControl("ddlFAreaEdit");
            RadComboBox ddlCourseEdit = (RadComboBox)item["Course"].FindControl("ddlCourseEdit");
            RadComboBox ddlPriorityEdit = (RadComboBox)item["Priority"].FindControl("ddlPriorityEdit");
            TextBox ddlModuleEdit = (TextBox)item["ModuleName"].FindControl("txtModuleEdit");
            RadDatePicker ddlExpectedDateEdit = (RadDatePicker)item["ExpectedDate"].FindControl("txtExpectedDateEdit");
            RadDatePicker ddlRequestDateEdit = (RadDatePicker)item["RequestDate"].FindControl("txtRequestDateEdit");
            try
            {
                TORSADEX.HR.HRIS.TND.CORE.IBLTRecommendation blTRecommendation = TndBLFactory.GetTRecommendation();
                TORSADEX.HR.HRIS.TND.CORE.TRecommendationSchema schema = new TORSADEX.HR.HRIS.TND.CORE.TRecommendationSchema();
                IEnvelope env = new Envelope();
                Int32 result = 0;

                if (!String.IsNullOrEmpty(TR_ID))
                    schema.TRID = TR_ID;
                // Employee values are stored as "id,first name" by gvTR_ItemDataBound, and
                // Split(',')[0] keeps the id, so a value such as "17,Name" becomes "17". Index 0
                // is the placeholder and is skipped, which leaves the schema field unset.
                if (ddlEmployeeEdit.SelectedIndex > 0)
                    schema.EmpID = ddlEmployeeEdit.SelectedValue.Split(',')[0].ToString();

                if (ddlFAreaEdit.SelectedIndex > 0)
                    schema.FNAID = ddlFAreaEdit.SelectedValue.Split(',')[0].ToString();

                // No index check here: edit-row course items come from ddlCourseEdit_ItemDataBound
                // with a bare CRS_ID as the value, so the split returns the whole value.
                schema.CRSID = ddlCourseEdit.SelectedValue.Split(',')[0].ToString();

                if (ddlPriorityEdit.SelectedIndex > 0)
                    schema.priority = ddlPriorityEdit.SelectedValue.Split(',')[0].ToString();


                // Dates are copied only when picked; an empty picker leaves the schema field at
                // its default.
                if (ddlExpectedDateEdit.SelectedDate.HasValue)
                    schema.ExpectedDate = Convert.ToDateTime(ddlExpectedDateEdit.SelectedDate);

                if (ddlRequestDateEdit.SelectedDate.HasValue)
                    schema.RequestDate = Convert.ToDateTime(ddlRequestDateEdit.SelectedDate);

                if (!String.IsNullOrEmpty(ddlModuleEdit.Text))
                    schema.ModuleName = ddlModuleEdit.Text;

                env.SetMaster(schema);
                // Edit returns a count; only a result of 1 gives the success message, and other
                // values show no message.
                result = blTRecommendation.Edit(env);




                if (result == 1)
                {

                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                    this.gvTR.Controls.Add(lblMsg);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMsg, "Unable to update Training Recommendation. Reason: " + ex.Message, MessageType.Error);
                this.gvTR.Controls.Add(lblMsg);
                e.Canceled = true;
            }
        }
        /// <summary>
        /// The grid raises this whenever it needs rows, for example on paging, sorting or a rebind
        /// after a command; the department filter is read again each time.
        /// </summary>
        protected void gvTR_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            FillTRecommendationGrid();
        }
        /// <summary>
        /// Runs for every grid item but acts on only two kinds: a data item in edit mode, whose
        /// combo boxes are filled and preselected from the row's data keys, and the footer, whose
        /// add-row combo boxes are filled with placeholders.
        /// </summary>
        protected void gvTR_ItemDataBound(object sender, GridItemEventArgs e)
        {
            //code for fill RadComboBoxGenerate in edit mode of datagrid.

            IBLOperations bl = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            // Both branches below replace ds before reading it, so this employee list is not what
            // the combo boxes receive.
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
            if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee obj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                IEnvelope env2 = new Envelope();
                string strCondition = string.Empty;
                if (RDC_DEPARTMENTS.SelectedIndex > 0)
                    strCondition = "and PL_DEPARTMENT='" + RDC_DEPARTMENTS.SelectedValue.Replace("'", "''") + "'";
                env2.SetMaster(strCondition);
                ds = (DataSet)obj.GetALLEmployeeByDeptID(env2).GetMaster();
                // If the department has no employees, the employee combo gets no items at all, not
                // even the placeholder.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem selectROW = new RadComboBoxItem();
                    selectROW.Value = "0";
                    selectROW.Text = "Please Select";
                    GridDataItem menuItem = (GridDataItem)e.Item;
                    RadComboBox ddlTitleEdit2 = (RadComboBox)((GridEditableItem)menuItem)["Employee"].FindControl("ddlEmployeeEdit");
                    if (ddlTitleEdit2 != null)
                    {
                        ddlTitleEdit2.Items.Add(selectROW);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            // The first name is packed into the value after the id so the handlers
                            // can split on the comma and keep part 0 as EMP_ID.
                            item.Value = dr["EMP_ID"].ToString() + "," + dr["EMP_FIRSTNAME"].ToString();
                            item.Text = dr["EMP_FIRSTNAME"].ToString();
                            ddlTitleEdit2.Items.Add(item);
                        }

                        // Preselects the row's current employee by comparing the id part of each
                        // value with the EMP_ID data key; the placeholder is skipped, and the loop
                        // stops at the first match.
                        string EMP_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EMP_ID"].ToString();
                        foreach (RadComboBoxItem rd in ddlTitleEdit2.Items)
                        {
                            if (rd.Value == "0")
                                continue;
                            if (rd.Value.Split(',')[0].Equals(EMP_ID))
                            {
                                rd.Selected = true;
                                break;
                            }
                        }

                    }
                }
                // Functional areas are not filtered by department; all active ones are listed and
                // the row's FNA_ID data key picks the selected one.
                bl = SetupBLFactory.GetFunctionalArea();
                env = new Envelope();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem selectROW = new RadComboBoxItem();
                    selectROW.Value = "0";
                    selectROW.Text = "Please Select";
                    GridDataItem menuItem = (GridDataItem)e.Item;
                    RadComboBox ddlFAreaEdit = (RadComboBox)((GridEditableItem)menuItem)["FunctionalArea"].FindControl("ddlFAreaEdit");
                    if (ddlFAreaEdit != null)
                    {
                        ddlFAreaEdit.Items.Add(selectROW);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["FNA_ID"].ToString() + "," + dr["FNA_TITLE"].ToString();
                            item.Text = dr["FNA_TITLE"].ToString();
                            ddlFAreaEdit.Items.Add(item);
                        }
                        string FNA_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["FNA_ID"].ToString();
                        foreach (RadComboBoxItem rd in ddlFAreaEdit.Items)
                        {
                            if (rd.Value == "0")
                                continue;
                            if (rd.Value.Split(',')[0].Equals(FNA_ID))
                            {
                                rd.Selected = true;
                                break;
                            }
                        }

                    }
                }


                TORSADEX.HR.HRIS.TND.CORE.IBLTRecommendation blrecommended = TndBLFactory.GetTRecommendation();
                env = new Envelope();
                // Course list for both the edit and the footer combo comes from the recommendation
                // business object, not from the setup layer.
                ds = (DataSet)blrecommended.GetCourseWithRecommandation().GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem selectROW = new RadComboBoxItem();
                    selectROW.Value = "0";
                    selectROW.Text = "Please Select";
                    GridDataItem menuItem = (GridDataItem)e.Item;
                    RadComboBox ddlCourseEdit = (RadComboBox)((GridEditableItem)menuItem)["Course"].FindControl("ddlCourseEdit");
                    if (ddlCourseEdit != null)
                    {
                        // DataBind raises ddlCourseEdit_ItemDataBound for each row, which sets
                        // bare CRS_ID values, so the split in the loop below returns the whole
                        // value. No placeholder is added for the edit course list.
                        ddlCourseEdit.DataSource = ds.Tables[0];
                        ddlCourseEdit.DataBind();
                        string CRS_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CRS_ID"].ToString();
                        foreach (RadComboBoxItem rd in ddlCourseEdit.Items)
                        {
                            if (rd.Value == "0")
                                continue;
                            if (rd.Value.Split(',')[0].Equals(CRS_ID))
                            {
                                rd.Selected = true;
                                break;
                            }
                        }

                    }
                }
                // Returning here keeps an edit row from also running the footer branch.
                return;
            }

            #region Fill Control in Edit or Footer Item
            // On Edit Mode not Data load so to do that Code Here

            //Here We Fill Control in Edit Item or Footer Item

            //1. Fill Control in Footer Item
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                // Footer items get the same employee filter as the edit row, but nothing is
                // preselected, so the insert row starts on Please Select.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee obj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                IEnvelope env2 = new Envelope();
                string strCondition = string.Empty;
                if (RDC_DEPARTMENTS.SelectedIndex > 0)
                    strCondition = "and PL_DEPARTMENT='" + RDC_DEPARTMENTS.SelectedValue.Replace("'", "''") + "'";
                env2.SetMaster(strCondition);
                ds = (DataSet)obj.GetALLEmployeeByDeptID(env2).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {                    
                    RadComboBoxItem selectROW = new RadComboBoxItem();
                    selectROW.Value = "0";
                    selectROW.Text = "Please Select";
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlTitle = (RadComboBox)footerItem["Employee"].FindControl("ddlEmployeeAdd");
                    if (ddlTitle != null)
                    {
                        ddlTitle.Items.Add(selectROW);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["EMP_ID"].ToString() + "," + dr["EMP_FIRSTNAME"].ToString();
                            item.Text = dr["EMP_FIRSTNAME"].ToString();
                            ddlTitle.Items.Add(item);
                        }
                    }
                }
                bl = SetupBLFactory.GetFunctionalArea();
                env = new Envelope();
                ds = (DataSet)bl.GetAll(RecordStatus.Active).GetMaster();

                // Functional area list for the insert row; an empty result leaves the combo
                // without items.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem selectROW = new RadComboBoxItem();
                    selectROW.Value = "0";
                    selectROW.Text = "Please Select";
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlTitle = (RadComboBox)footerItem["FunctionalArea"].FindControl("ddlFAreaAdd");
                    if (ddlTitle != null)
                    {
                        ddlTitle.Items.Add(selectROW);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["FNA_ID"].ToString() + "," + dr["FNA_TITLE"].ToString();
                            item.Text = dr["FNA_TITLE"].ToString();
                            ddlTitle.Items.Add(item);
                        }
                    }
                }

                TORSADEX.HR.HRIS.TND.CORE.IBLTRecommendation blrecommended = TndBLFactory.GetTRecommendation();
                ds = (DataSet)blrecommended.GetCourseWithRecommandation().GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem selectROW = new RadComboBoxItem();
                    selectROW.Value = "0";
                    selectROW.Text = "Please Select";
                    GridFooterItem footerItem = (GridFooterItem)e.Item;
                    RadComboBox ddlCourse = (RadComboBox)footerItem["Course"].FindControl("ddlCourseAdd");
                    if (ddlCourse != null)
                    {
                        ddlCourse.Items.Add(selectROW);
                        ddlCourse.DataSource = ds.Tables[0];
                        ddlCourse.DataBind();
                        // The placeholder is placed at index 0 after binding, so in the AddNew
                        // handler SelectedIndex > 0 means a real course was chosen.
                        ddlCourse.Items.Insert(0, selectROW);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Maps each course row to a bare CRS_ID value and a CRS_TITLE text; the combo must use
        /// this handler as its ItemDataBound event for the DataTable rows to show.
        /// </summary>
        protected void ddlCourseAdd_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            e.Item.Text = ((DataRowView)e.Item.DataItem)["CRS_TITLE"].ToString();
            e.Item.Value = ((DataRowView)e.Item.DataItem)["CRS_ID"].ToString();
        }
        /// <summary>
        /// Same mapping as for the add combo, so values in edit mode hold a bare CRS_ID that
        /// matches the CRS_ID data key when the row's course is preselected.
        /// </summary>
        protected void ddlCourseEdit_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            e.Item.Text = ((DataRowView)e.Item.DataItem)["CRS_TITLE"].ToString();
            e.Item.Value = ((DataRowView)e.Item.DataItem)["CRS_ID"].ToString();
        }
        /// <summary>
        /// Only the AddNew command is handled here; edit, update and delete go through their own
        /// grid events.
        /// </summary>
        protected void gvTR_ItemCommand(object source, GridCommandEventArgs e)
        {

            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    // The cast requires the AddNew command to come from the footer row; a command
                    // from another item throws, which the catch reports.
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox ddlEmployeeAdd = (RadComboBox)item["Employee"].FindControl("ddlEmployeeAdd");
                    RadComboBox ddlFAreaAdd = (RadComboBox)item["FunctionalArea"].FindControl("ddlFAreaAdd");
                    RadComboBox ddlCourseAdd = (RadComboBox)item["Course"].FindControl("ddlCourseAdd");
                    RadComboBox ddlPriorityAdd = (RadComboBox)item["Priority"].FindControl("ddlPriorityAdd");
                    TextBox ddlModuleAdd = (TextBox)item["ModuleName"].FindControl("txtModuleAdd");
                    RadDatePicker ddlExpectedDateAdd = (RadDatePicker)item["ExpectedDate"].FindControl("txtExpectedDateAdd");
                    RadDatePicker ddlRequestDateAdd = (RadDatePicker)item["RequestDate"].FindControl("txtRequestDateAdd");


                    TORSADEX.HR.HRIS.TND.CORE.IBLTRecommendation blTRecommendation = TndBLFactory.GetTRecommendation();
                    TORSADEX.HR.HRIS.TND.CORE.TRecommendationSchema schema = new TORSADEX.HR.HRIS.TND.CORE.TRecommendationSchema();
                    IEnvelope env = new Envelope();
                    Int32 result = 0;

                    // The recommendation code comes from GetMaxRecommendationCode before the
                    // insert; if parsing it fails, the exception is caught below and the insert
                    // never runs.
                    schema.TrCode = GetMaxRecommendationCode();
                    if (ddlEmployeeAdd.SelectedIndex > 0)
                        schema.EmpID = ddlEmployeeAdd.SelectedValue.Split(',')[0].ToString();

                    if (ddlFAreaAdd.SelectedIndex > 0)
                        schema.FNAID = ddlFAreaAdd.SelectedValue.Split(',')[0].ToString();

                    // Unlike the update, the course here is checked against the placeholder, so an
                    // unchosen course leaves CRS_ID unset.
                    if (ddlCourseAdd.SelectedIndex > 0)
                        schema.CRSID = ddlCourseAdd.SelectedValue.Split(',')[0].ToString();

                    if (ddlPriorityAdd.SelectedIndex > 0)
                        schema.priority = ddlPriorityAdd.SelectedValue.Split(',')[0].ToString();


                    if (ddlExpectedDateAdd.SelectedDate.HasValue)
                        schema.ExpectedDate = Convert.ToDateTime(ddlExpectedDateAdd.SelectedDate);

                    if (ddlRequestDateAdd.SelectedDate.HasValue)
                        schema.RequestDate = Convert.ToDateTime(ddlRequestDateAdd.SelectedDate);

                    if (!String.IsNullOrEmpty(ddlModuleAdd.Text))
                        schema.ModuleName = ddlModuleAdd.Text;

                    env.SetMaster(schema);
                    result = blTRecommendation.Insert(env);

                    if (result == 1)
                    {
                        // After a successful insert the source is rebuilt and bound at once, so
                        // the new row shows in this response.
                        FillTRecommendationGrid();
                        this.gvTR.DataBind();

                        Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                        this.gvTR.Controls.Add(lblMsg);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, "Unable to insert Training Recommendation. Reason: " + ex.Message, MessageType.Error);
                    this.gvTR.Controls.Add(lblMsg);
                    // Cancelling keeps the grid from going on as if the insert had succeeded.
                    e.Canceled = true;
                }
            }

        }
        #endregion
        #region DropDown Events

        protected void ddlTitleAdd2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void ddlTitleEdit2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Reads the first cell of the first row returned by the business layer. A database null
        /// becomes an empty string through ToString and yields 1; otherwise the value is parsed
        /// as-is, so "42" gives 42. A result with no rows throws, and a non-integer throws
        /// FormatException.
        /// </summary>
        private int GetMaxRecommendationCode()
        {
            TORSADEX.HR.HRIS.TND.CORE.IBLTRecommendation bl = TndBLFactory.GetTRecommendation();
            DataSet ds = (DataSet)bl.GetMaxRecommendationCode().GetMaster();
            if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return (int.Parse(ds.Tables[0].Rows[0][0].ToString()));

        }
        /// <summary>
        /// Builds the department condition with the placement table qualifier, because the
        /// recommendation query joins that table; it only sets DataSource, so callers outside
        /// NeedDataSource must call gvTR.DataBind themselves.
        /// </summary>
        private void FillTRecommendationGrid()
        {

            TORSADEX.HR.HRIS.TND.CORE.IBLTRecommendation bl = TndBLFactory.GetTRecommendation();
            IEnvelope env = new Envelope();
            string strCondition = string.Empty;
            if (RDC_DEPARTMENTS.SelectedIndex > 0)
                strCondition = "and SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT='" + RDC_DEPARTMENTS.SelectedValue.Replace("'", "''") + "'";
            env.SetMaster(strCondition);
            DataSet ds = (DataSet)bl.GetByCriteria(env).GetMaster();
            gvTR.DataSource = ds.Tables[0];
        }


        #endregion



    }
}
