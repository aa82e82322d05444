/*
 * Maintains one staff loan setup per loan type: date, product, markup and DBR, the employee grades
 * it applies to, and per-grade limit amounts. Choosing a loan type fills the product list by the
 * type's position and loads the saved setup, grades and limits through the SETUP staff loan
 * business object. Grid commands change limits only in a DataTable held in Session["CurrentData"].
 * SaveChanges_Click then edits or inserts the loan row, adds a history row, and deletes and
 * re-inserts the applicant grades and limits from the page. Handlers catch errors and show them in
 * lblMessage with the error image.
 */
namespace TORSADEX.HR.HRIS.UX.Pers
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using CORE = TORSADEX.HR.HRIS.CORE;
    using WORKFLOW = TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using SETUP = TORSADEX.HR.HRIS.SETUP.CORE;
    using COMPANY = TORSADEX.HR.HRIS.CORE;
    using PROFILE = TORSADEX.HR.HRIS.PROFILE.CORE;
    using PERF =TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;
    using System.Data;
    using System.Configuration;
    using System.Web.UI.HtmlControls;

    public partial class StaffLoanSetup : BaseClass
    {
        /// <summary>
        /// Resets the status images and message on every request, before any event handler runs, so
        /// a message set by a handler shows only in the response to that postback. Only the first
        /// load binds the loan types, grades and empty limit grid and resets both session keys.
        /// Postbacks keep control state and the working limit table in Session["CurrentData"].
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            try
            {
                // The master page must contain controls named contenttitle and contentcolumn.
                // These lines run inside the try, so if either control is absent the resulting
                // exception is shown in lblMessage instead of ending the request.
                HtmlGenericControl _contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                _contenttitle.InnerText = "Staff Loan Product";
                HtmlGenericControl _contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                _contentcolumn.Visible = true;
                CORE.Utilities.Title = "";
                if (!Page.IsPostBack)
                {
                    // Every menu argument is fixed here except the S query value. int.Parse throws
                    // when S is missing or not a number, and the catch below reports it.
                    UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 25);
                    UXUtilities.ShowGroups(Master, 5);
                    // Typing into the date box is turned off, and the date starts as today.
                    // FillDataLoan later replaces it with the saved SL_DATE when the chosen loan
                    // type has a stored setup.
                    rdp_LoanDate.DateInput.Enabled = false;
                    rdp_LoanDate.SelectedDate = DateTime.Now.Date;
                    BindLoanTypes();
                    BindAllGrades();
                    BindLimitGrid();
                    // With no working limit table, the grid and save paths read limits from the
                    // store. The blank StaffLoanID makes InsertStaffLoan and
                    // InsertStaffLoanHistory take their ID from GetMaxID.
                    Session["CurrentData"] = null;
                    Session["StaffLoanID"] = "";
                }

            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A message shorter than 60 characters is shown whole, and a longer one is cut to
                // its first 60. For example, a 75-character message shows characters 0 to 59. The
                // same rule is repeated in the other catch blocks that use Substring.
                if (exp.Message.Trim().ToString().Length < 60)
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.ToString(), CORE.MessageType.Error);
                }
                else
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), CORE.MessageType.Error);
                }

            }
        }

        /// <summary>
        /// Rebuilds the master page menus from the M and S query values after an error postback.
        /// Where Page_Load passes a fixed first menu argument, this method reads it from M.
        /// int.Parse throws if either value is missing or not a number.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        #region Private Methods
        /// <summary>
        /// Fills ddlLoanType with the payroll setup loan types, taking the text from Title and the
        /// value from ID. The Please Select item (value 0) is inserted at index 0 after binding,
        /// even when no types come back. So SelectedIndex 0 always means no choice, and index n is
        /// the nth loan type returned. ddlLoanType_SelectedIndexChanged, Validation and
        /// InsertLoanLimit all test these positions.
        /// </summary>
        private void BindLoanTypes()
        {
            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema(); 
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            
            // The returned DataSet is expected to contain at least one table, because Tables[0] is
            // read directly.
            DataSet dsLoanTypes = (DataSet)objBLStaffLoan.GetLoanTypeFromPayrollSetup().GetMaster();
            if (dsLoanTypes.Tables[0].Rows.Count > 0)
            {
                
                ddlLoanType.DataSource = dsLoanTypes;
                ddlLoanType.DataTextField = "Title";
                ddlLoanType.DataValueField = "ID";
                ddlLoanType.DataBind();
            }
            ddlLoanType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Rebinds lsbApplicable to all active employee grades, with EMPG_ID as the value. The
        /// display text and sort order depend on the DropDownSortingOrder setting held in
        /// _ddlSortOrder. Rebinding replaces the items, so earlier selections are lost;
        /// FillDataGridLoanApplicant marks the saved grades again afterwards.
        /// </summary>
        private void BindAllGrades()
        {
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            CORE.IBLOperations objblBlOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetLeaveGroup();
            objblBlOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployeeGrade();
            objEnvelope = new CORE.Envelope();
            // Only grades with RecordStatus.Active are requested, so a grade saved for a loan type
            // but no longer active has no item to select.
            DataSet gradeDs = (DataSet)objblBlOperations.GetAll(CORE.RecordStatus.Active).GetMaster();
            if (gradeDs != null)
            {
                // Desc is a computed column. Settings 1 and 2 put the code first, for example
                // "(G1) Officer", and settings 3 and 4 put the title first, "Officer (G1)". Only
                // these four values add Desc, which lsbApplicable uses as its text field.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    gradeDs.Tables[0].Columns.Add("Desc", typeof(System.String), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    gradeDs.Tables[0].Columns.Add("Desc", typeof(System.String), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
                DataView dvapplicable = new DataView();
                dvapplicable.Table = gradeDs.Tables[0];
                // Settings 1 and 4 sort by code, and 2 and 3 sort by title, so each text format
                // comes in both orders. Setting 1 is code-first sorted by code, 2 is code-first
                // sorted by title, 3 is title-first sorted by title, and 4 is title-first sorted
                // by code. Any other value leaves the view unsorted.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvapplicable.Sort = "EMPG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder== "3")
                    dvapplicable.Sort = "EMPG_TITLE";
                lsbApplicable.DataSource = dvapplicable;
                lsbApplicable.DataTextField = "Desc";
                lsbApplicable.DataValueField = "EMPG_ID";
                lsbApplicable.DataBind();
            }
        }
        /// <summary>
        /// Binds GridLimit to an empty one-table DataSet on the first load, before any loan type is
        /// chosen. GridLimit_NeedDataSource supplies nothing on the initial load, so this empty
        /// table is the grid's first source.
        /// </summary>
        private void BindLimitGrid()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("Table");
            ds.Tables[0].TableName = "DATA";
            ds.Tables[0].Columns.Add("Grade");
            ds.Tables[0].Columns.Add("Equals");
            ds.Tables[0].Columns.Add("Limit in Amount (RS)");
            GridLimit.DataSource = ds;
            GridLimit.DataBind();
        }

        private void ShowHideFilter()
        {
            string griFilter = ConfigurationManager.AppSettings["GriFilter"];
            if (griFilter == "0")
            {
            }
            else
            {
            }
        }
        /// <summary>
        /// Copies the saved loan row for the selected loan type into the form: date, product,
        /// markup and DBR from the first row GetLoanbyLoanTypeID returns. With no row, the controls
        /// are left as they are. The saved product must already be in ddl_Product for SelectedValue
        /// to pick it, which is why the change handler fills the products before calling this.
        /// </summary>
        private void FillDataLoan()
        {
            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope(); 
            DataSet ds = new DataSet();
            ds = (DataSet)objBLStaffLoan.GetLoanbyLoanTypeID(ddlLoanType.SelectedValue).GetMaster();

            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // SL_DATE passes through its string form and Convert.ToDateTime, and only the
                    // date part is kept.
                    rdp_LoanDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["SL_DATE"].ToString()).Date;
                    ddl_Product.SelectedValue = ds.Tables[0].Rows[0]["SL_PRODUCT"].ToString();
                    ddl_Markup.SelectedValue = ds.Tables[0].Rows[0]["SL_MARKUP"].ToString();
                    ddl_DBR.SelectedValue = ds.Tables[0].Rows[0]["SL_DBR"].ToString();
                }
            }
        }
        /// <summary>
        /// Marks each saved grade as selected in lsbApplicable. FindByValue returns null for a
        /// saved grade that is no longer in the list; that grade is skipped.
        /// </summary>
        private void FillDataGridLoanApplicant()
        {
            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope(); 
            DataSet ds = new DataSet();
            // lsbApplicable must already hold the current grades, so this runs after
            // BindAllGrades. Selections are only added here, never cleared; the rebind in
            // BindAllGrades is what removes the previous type's selections.
            ds = (DataSet)objBLStaffLoan.GetLoanApplicantbyLoantypeID(ddlLoanType.SelectedValue).GetMaster();

            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                string gradeID = ds.Tables[0].Rows[i]["GradeID"].ToString();
                System.Web.UI.WebControls.ListItem gradeItem = lsbApplicable.Items.FindByValue(gradeID);
                if (gradeItem != null)
                    gradeItem.Selected = true;
            }
        }
        /// <summary>
        /// Binds GridLimit directly to the saved limit rows for the selected loan type.
        /// Session["CurrentData"] is not set here. Later grid commands load the same rows from the
        /// store again until the first update, add or delete keeps a working copy in session.
        /// </summary>
        private void FillDataGridLimit()
        {
            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope(); 
            DataSet ds = new DataSet();
            // The loan type is the key for the limits, just as it is for the loan row and the
            // applicant grades.
            ds = (DataSet)objBLStaffLoan.GetLimitByLoanTypeID(ddlLoanType.SelectedValue).GetMaster();
            GridLimit.DataSource = ds;
            lsbApplicable.DataValueField = "GradeID";
            GridLimit.DataBind();


        }


        #endregion

        protected void Search_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (exp.Message.Trim().ToString().Length < 60)
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.ToString(), CORE.MessageType.Error);
                }
                else
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), CORE.MessageType.Error);
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// Each check throws an Exception whose message is the text the user sees.
        /// SaveChanges_Click calls this first, so nothing is written when a check fails. Index 0 in
        /// ddlLoanType and ddl_Product is the Please Select item.
        /// </summary>
        private void Validation()
        {
            if (ddlLoanType.SelectedIndex == 0)
            {
                throw new Exception("Please Select Loan Type");
            }
            if (ddl_Product.SelectedIndex == 0)
            {
                throw new Exception("Please Select Product");
            }
            
            // Collects the selected grades in lsbApplicable. At least one is required, because
            // InsertLoanApplicant deletes every saved grade for the type and then re-inserts only
            // the selected ones.
            System.Web.UI.WebControls.ListItemCollection lst = lsbApplicable.Items;
            System.Web.UI.WebControls.ListItemCollection selectedItems = new System.Web.UI.WebControls.ListItemCollection();

            System.Web.UI.WebControls.ListItem[] arry = new System.Web.UI.WebControls.ListItem[lst.Count];
            foreach (System.Web.UI.WebControls.ListItem item in lst)
            {
                if (item.Selected)
                {
                    selectedItems.Add(item);
                }
            }
            if (selectedItems.Count > 0)
            {

            }
            else
            { 
                throw new Exception("Please Select Atleast One Applicable Grade");
            }


            // The loan type at index 4 may be saved without limit rows; every other type needs at
            // least one row. InsertLoanLimit returns 1 for the same index, so that case still
            // reports success.
            if (ddlLoanType.SelectedIndex != 4)
            {
                // The count comes from the grid's items, not from the working table in
                // Session["CurrentData"].
                if (GridLimit.Items.Count == 0)
                {
                    throw new Exception("Please Enter Atleast One Limit Grade Amount");
                }
            }
        }

        /// <summary>
        /// Builds a new loan row from the form, inserts it and returns the business object's
        /// result. S_NO always comes from GetMaxSNO. SL_ID comes from GetMaxID when
        /// Session["StaffLoanID"] is blank, as it is after the first load, and otherwise from that
        /// session value.
        /// </summary>
        private int InsertStaffLoan()
        {

            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope(); 
            string _slID = Session["StaffLoanID"].ToString();

            objStaffLoanSchema.S_NO = objBLStaffLoan.GetMaxSNO();
            if (string.IsNullOrWhiteSpace(_slID))
            {
                objStaffLoanSchema.SL_ID = objBLStaffLoan.GetMaxID();
            }
            else 
            {
                objStaffLoanSchema.SL_ID = Convert.ToInt32(_slID);
            }

            objStaffLoanSchema.SL_LOANTYPEID = ddlLoanType.SelectedValue ;
            // The picker is expected to hold a date: Page_Load sets today and disables typing, and
            // .Value on an empty picker throws. Only the date part is stored.
            objStaffLoanSchema.SL_DATE = rdp_LoanDate.SelectedDate.Value.Date ;
            objStaffLoanSchema.SL_PRODUCT = ddl_Product.SelectedValue ;
            objStaffLoanSchema.SL_MARKUP = ddl_Markup.SelectedValue ;
            objStaffLoanSchema.SL_DBR = ddl_DBR.SelectedValue ;
            // The period and creator come from the signed-in user's context. CREATED_WHEN is
            // today's date with no time part.
            objStaffLoanSchema.PERIOD = CommonMethods.UserContext.ActivePeriodID;
            objStaffLoanSchema.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
            objStaffLoanSchema.CREATED_WHEN = System.DateTime.Now.Date;
            objEnvelope.SetMaster(objStaffLoanSchema);

            // The schema travels to the business layer as the envelope's master object. The int
            // result is passed back to SaveChanges_Click.
            return objBLStaffLoan.Insert(objEnvelope);
        }

        /// <summary>
        /// Rewrites the existing loan row. S_NO, SL_ID and the loan type are the stored values
        /// passed in by SaveChanges_Click, while the date, product, markup and DBR come from the
        /// form. This method sets MODIFIED_BY and MODIFIED_WHEN and leaves the CREATED fields of
        /// this new schema unset.
        /// </summary>
        private int EditStaffLoan(string _loanTypeID,string _staffLoanID,string _Sno)
        {

            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope(); 

            objStaffLoanSchema.S_NO = Convert.ToInt32(_Sno);
            objStaffLoanSchema.SL_ID = Convert.ToInt32(_staffLoanID);
            objStaffLoanSchema.SL_LOANTYPEID = _loanTypeID;
            objStaffLoanSchema.SL_DATE = rdp_LoanDate.SelectedDate.Value.Date;
            objStaffLoanSchema.SL_PRODUCT = ddl_Product.SelectedValue;
            objStaffLoanSchema.SL_MARKUP = ddl_Markup.SelectedValue ;
            objStaffLoanSchema.SL_DBR = ddl_DBR.SelectedValue;
            objStaffLoanSchema.PERIOD = CommonMethods.UserContext.ActivePeriodID;
            objStaffLoanSchema.MODIFIED_BY = CommonMethods.UserContext.EmployeeCode;
            objStaffLoanSchema.MODIFIED_WHEN = System.DateTime.Now.Date;
            objEnvelope.SetMaster(objStaffLoanSchema);

            return objBLStaffLoan.Edit(objEnvelope);
        }
        /// <summary>
        /// Adds one history row that records the current form values and the action passed in;
        /// SaveChanges_Click passes Edit or Add. S_NO comes from GetMaxSNOHistory. SLH_ID follows
        /// the same Session["StaffLoanID"] rule as InsertStaffLoan and uses GetMaxID when the
        /// session value is blank.
        /// </summary>
        private int InsertStaffLoanHistory(string _action)
        {

            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.StaffLoanHistorySchema objStaffLoanHistorySchema = new SETUP.StaffLoanHistorySchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope(); 
            string _slID = Session["StaffLoanID"].ToString();

            objStaffLoanHistorySchema.S_NO = objBLStaffLoan.GetMaxSNOHistory();
            if (string.IsNullOrWhiteSpace(_slID))
            {
                objStaffLoanHistorySchema.SLH_ID = objBLStaffLoan.GetMaxID();
            }
            else
            {
                objStaffLoanHistorySchema.SLH_ID = Convert.ToInt32(_slID);
            }

            objStaffLoanHistorySchema.SLH_LOANTYPEID = ddlLoanType.SelectedValue;
            objStaffLoanHistorySchema.SLH_DATE = rdp_LoanDate.SelectedDate.Value.Date;
            objStaffLoanHistorySchema.SLH_PRODUCT = ddl_Product.SelectedValue;
            objStaffLoanHistorySchema.SLH_MARKUP = ddl_Markup.SelectedValue;
            objStaffLoanHistorySchema.SLH_DBR = ddl_DBR.SelectedValue;
            // The action string is stored as given, so the history shows whether the save edited
            // an existing row or added a new one.
            objStaffLoanHistorySchema.SLH_ACTION = _action;
            objStaffLoanHistorySchema.PERIOD = CommonMethods.UserContext.ActivePeriodID;
            objStaffLoanHistorySchema.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
            objStaffLoanHistorySchema.CREATED_WHEN = System.DateTime.Now.Date;
            objEnvelope.SetMaster(objStaffLoanHistorySchema);

            return objBLStaffLoan.InsertHistory(objEnvelope);
        }

        /// <summary>
        /// Replaces every saved limit for the selected loan type with the rows now in GridLimit:
        /// one delete by loan type, then one insert per grid row. Paging is switched off and the
        /// grid rebound first, so MasterTableView.Items holds every row and not only the current
        /// page. Paging is switched back on afterwards.
        /// </summary>
        private int InsertLoanLimit()
        {

            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.LoanLimitSchema objLoanLimitSchema = new SETUP.LoanLimitSchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            int res = 0;
            int res1 = 0;
            objLoanLimitSchema.SL_LOANTYPEID = ddlLoanType.SelectedValue;
            objEnvelope.SetMaster(objLoanLimitSchema);
            GridLimit.AllowPaging = false;
            // This rebind goes through GridLimit_NeedDataSource, so the rows come from
            // Session["CurrentData"] when it is set, or else from the store. It runs before the
            // delete, so with no working table the grid still holds the stored rows that are about
            // to be written back.
            GridLimit.Rebind();
            // The delete is keyed only on the SL_LOANTYPEID set above. The envelope is then
            // replaced for the inserts.
            res = objBLStaffLoan.DeleteLoanLimitByLoanTypeID(objEnvelope);
            
            objEnvelope = new CORE.Envelope();
            

            // Values are read from each row's controls, not from the data source: ddlGrade,
            // ddlEquals and the edit amount box. Convert.ToDecimal throws on an empty or
            // non-numeric amount. SaveChanges_Click then shows that message, and the delete above
            // has already run by that point.
            foreach (GridDataItem dataItem in GridLimit.MasterTableView.Items)
            {
                RadComboBox RadComboBox1 = dataItem.FindControl("ddlGrade") as RadComboBox;
                RadComboBox RadComboBox3 = dataItem.FindControl("ddlEquals") as RadComboBox;
                string limit = (dataItem.FindControl("txtEditLoanLimitAmt") as RadNumericTextBox).Text;

                // The same schema and envelope are reused for every row. S_NO and LGW_ID are
                // requested again on each pass, after the previous row's insert.
                objLoanLimitSchema.S_NO = objBLStaffLoan.GetMaxSNOLoanLimit();
                objLoanLimitSchema.LGW_ID = objBLStaffLoan.GetMaxIDLoanLimit();
                objLoanLimitSchema.GradeID = RadComboBox1.SelectedValue.ToString() ;
                objLoanLimitSchema.LGW_Equals = RadComboBox3.SelectedValue.ToString();
                objLoanLimitSchema.LGW_Amount = Convert.ToDecimal(limit);
                objLoanLimitSchema.PERIOD = CommonMethods.UserContext.ActivePeriodID;
                objLoanLimitSchema.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                objLoanLimitSchema.CREATED_WHEN = System.DateTime.Now.Date;
                objEnvelope.SetMaster(objLoanLimitSchema);
                res1 = objBLStaffLoan.InsertLoanLimit(objEnvelope);
            }
            GridLimit.AllowPaging = true;
            GridLimit.Rebind();

            // Clearing the working table makes later reads go back to the store, which now holds
            // the rows just inserted.
            Session["CurrentData"] = null;
            // res1 holds only the last insert's result and stays 0 when the grid has no rows. For
            // the loan type at index 4, which Validation allows to save with no rows, 1 is
            // returned regardless, so SaveChanges_Click shows its success message.
            if (ddlLoanType.SelectedIndex == 4)
            {
                return 1;
            }
            else
            {
                return res1;
            }
        }

        /// <summary>
        /// Replaces the saved applicable grades for the selected loan type: one delete by loan
        /// type, then one InsertApplicant call per selected lsbApplicable item, with S_NO and LA_ID
        /// requested again for each. Returns the last insert's result, or 0 when nothing is
        /// selected; Validation requires at least one selection before this runs.
        /// </summary>
        private int InsertLoanApplicant()
        {

            SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
            SETUP.LoanApplicantSchema objLoanApplicantSchema = new SETUP.LoanApplicantSchema();
            CORE.IEnvelope objEnvelope = new CORE.Envelope();

            int res = 0;
            int res1 = 0;
            objLoanApplicantSchema.SL_LOANTYPEID = ddlLoanType.SelectedValue;
            objEnvelope.SetMaster(objLoanApplicantSchema);
            res1 = objBLStaffLoan.DeleteApplicantByLoanTypeID(objEnvelope);

            System.Web.UI.WebControls.ListItemCollection lst = lsbApplicable.Items;
            System.Web.UI.WebControls.ListItem[] arry = new System.Web.UI.WebControls.ListItem[lst.Count];
            int i = 0;
            foreach (System.Web.UI.WebControls.ListItem item in lst)
            {
                if (item.Selected)
                {
                    objLoanApplicantSchema.S_NO = objBLStaffLoan.GetMaxSNOApplicable();
                    objLoanApplicantSchema.LA_ID = objBLStaffLoan.GetMaxIDApplicable();
                    objLoanApplicantSchema.SL_LOANTYPEID = ddlLoanType.SelectedValue;
                    // The grade is identified by the list item's value, which is EMPG_ID as bound
                    // in BindAllGrades.
                    objLoanApplicantSchema.GradeID = item.Value;
                    objLoanApplicantSchema.PERIOD = CommonMethods.UserContext.ActivePeriodID;
                    objLoanApplicantSchema.CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                    objLoanApplicantSchema.CREATED_WHEN =System.DateTime.Now.Date;
                    objEnvelope.SetMaster(objLoanApplicantSchema);
                    res = objBLStaffLoan.InsertApplicant(objEnvelope );
                    arry[i] = item;
                    i++;

                }
            }
            return res;
        }
        /// <summary>
        /// Saves in this order: Validation, then the loan row, then the applicant grades, then the
        /// limits. The loan row step is EditStaffLoan plus an Edit history row when a row exists,
        /// or else InsertStaffLoan plus an Add history row. Each step is a separate business call,
        /// so an exception partway through leaves the earlier steps written.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                int res = 0;
                Validation();

                SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
                SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema();
                CORE.IEnvelope objEnvelope = new CORE.Envelope(); 
                DataSet ds = new DataSet();
                ds = (DataSet)objBLStaffLoan.GetLoanbyLoanTypeID(ddlLoanType.SelectedValue).GetMaster();

                // Whether a stored row exists for the selected loan type decides between edit and
                // insert. This page inserts a loan row only when none exists for that type.
                if (ds.Tables[0].Rows.Count > 0)
                {


                    // The stored loan type, SL_ID and S_NO are passed through, so the edit targets
                    // the existing row and not a new ID.
                    res = EditStaffLoan(ds.Tables[0].Rows[0]["SL_LOANTYPEID"].ToString(), ds.Tables[0].Rows[0]["SL_ID"].ToString(), ds.Tables[0].Rows[0]["S_NO"].ToString());
                    res = InsertStaffLoanHistory("Edit");
                }
                else
                {
                    res = InsertStaffLoan();
                    res = InsertStaffLoanHistory("Add");
                }



                // Applicant grades are saved before limits. Both steps delete and re-insert, so
                // saving the same screen twice stores the same grades and amounts under new S_NO
                // and ID values.
                res = InsertLoanApplicant();
                res = InsertLoanLimit();

                // res now holds only InsertLoanLimit's result, because each earlier assignment is
                // overwritten. Any value other than 1 leaves the message blank, as Page_Load set
                // it.
                if (res == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    CORE.Utilities.SetMessage(lblMessage, "Record Saved Successfully", CORE.MessageType.Success);
                }
            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (exp.Message.Trim().ToString().Length < 60)
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.ToString(), CORE.MessageType.Error);
                }
                else
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), CORE.MessageType.Error);
                }
                RefreshUrl();
            }
        }

        /// <summary>
        /// Builds the grade and equals drop-downs for each grid row and for the footer. The grade
        /// list starts with Please Select and All (value 0), followed by one item per active grade
        /// shown as "title (code)" with EMPG_ID as the value. The equals list is Please Select
        /// followed by values 1 to 5, shown as =, &gt;, &lt;, =&gt; and =&lt;. The grades are
        /// fetched again for every data row and for the footer.
        /// </summary>
        protected void GridLimit_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            CORE.IEnvelope objEnvelope = new CORE.Envelope();
            CORE.IBLOperations objblBlOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetLeaveGroup();
            objblBlOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployeeGrade();
            objEnvelope = new CORE.Envelope();

            if (e.Item is GridDataItem)
            {
                DataSet gradeDs = (DataSet)objblBlOperations.GetAll(CORE.RecordStatus.Active).GetMaster();
                GridDataItem item = (GridDataItem)e.Item;
                RadComboBox RadComboBox1 = (RadComboBox)item["GradeID"].FindControl("ddlGrade");
                RadComboBox RadComboBox3 = (RadComboBox)item["LGW_Equals"].FindControl("ddlEquals");

                RadComboBoxItem radItemL = new RadComboBoxItem();
                radItemL.Value = null;
                radItemL.Text = "Please Select";
                RadComboBox1.Items.Add(radItemL);
                RadComboBoxItem radItemAll = new RadComboBoxItem();
                radItemAll.Value = "0";
                radItemAll.Text = "All";
                RadComboBox1.Items.Add(radItemAll);

                // Data rows start with both lists disabled. GridLimit_ItemCommand enables them on
                // EditLimit and disables them again on CancelLimit. The footer lists stay enabled
                // for adding rows.
                RadComboBox1.Enabled = false;
                RadComboBox3.Enabled = false;
                 
                if (gradeDs.Tables[0].Rows.Count > 0)
                {
                    if (RadComboBox1 != null)
                    {
                        foreach (DataRow row in gradeDs.Tables[0].Rows)
                        {

                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = row["EMPG_ID"].ToString();
                            item2.Text = row["EMPG_TITLE"].ToString()+ " (" +row["EMPG_CODE"].ToString()+ ")";
                            RadComboBox1.Items.Add(item2);
                        }
                        // The row's stored GradeID is read from the grid's DataKeyValues, so
                        // GradeID must be one of the grid's data key names. The item whose value,
                        // up to its first comma, equals it is selected. A stored 0 matches the All
                        // item.
                        string s = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["GradeID"].ToString();
                        foreach (RadComboBoxItem item4 in RadComboBox1.Items)
                        {
                            if (item4.Value.Split(',')[0].Equals(s))
                            {
                                item4.Selected = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // When no active grades come back, only the two fixed items stay in the list,
                    // and the error image and message are cleared.
                    imgerror.Visible = false;
                    lblMessage.Text = "";
                }


                if (RadComboBox3 != null)
                {
                    RadComboBoxItem radItemL1 = new RadComboBoxItem();
                    radItemL1.Value = null;
                    radItemL1.Text = "Please Select";
                    RadComboBox3.Items.Add(radItemL1);
                    // The loop runs i from 1 to 5, and each pass adds the one operator for that i,
                    // so the items always follow Please Select in value order 1 to 5.
                    for (int i = 1; i <= 5; i++)
                    {
                        if (i == 1)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = "1";
                            item2.Text = "=";
                            RadComboBox3.Items.Add(item2);

                        }
                        if (i == 2)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = "2";
                            item2.Text = ">";
                            RadComboBox3.Items.Add(item2);

                        }
                        if (i == 3)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = "3";
                            item2.Text = "<";
                            RadComboBox3.Items.Add(item2);

                        }
                        if (i == 4)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = "4";
                            item2.Text = "=>";
                            RadComboBox3.Items.Add(item2);

                        }
                        if (i == 5)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = "5";
                            item2.Text = "=<";
                            RadComboBox3.Items.Add(item2);

                        }
                    }
                    // The stored LGW_Equals key is matched the same way as the grade. The check
                    // below skips the Please Select item, whose value was set to null.
                    string s = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LGW_Equals"].ToString();
                    foreach (RadComboBoxItem item4 in RadComboBox3.Items)
                    {
                        if (item4.Value == null)
                        {
                            continue;
                        }
                        if (item4.Value.Split(',')[0].Equals(s))
                        {
                            item4.Selected = true;
                            break;
                        }
                    }
                }

            }
            // The footer gets the same list contents but has no stored value to select.
            // AddNewLimit reads these controls.
            if (e.Item is GridFooterItem)
            {
                GridFooterItem item = (GridFooterItem)e.Item;
                DataSet gradeDs = (DataSet)objblBlOperations.GetAll(CORE.RecordStatus.Active).GetMaster();

                GridFooterItem footeritem = (GridFooterItem)e.Item;
                RadComboBox RadComboBox1 = (RadComboBox)footeritem["GradeID"].FindControl("ddlGrade");
                RadComboBox RadComboBox3 = (RadComboBox)footeritem["LGW_Equals"].FindControl("ddlEquals");

                RadComboBoxItem radItemL = new RadComboBoxItem();
                radItemL.Value = null;
                radItemL.Text = "Please Select";
                RadComboBox1.Items.Add(radItemL);
                RadComboBoxItem radItemAll = new RadComboBoxItem();
                radItemAll.Value = "0";
                radItemAll.Text = "All";
                RadComboBox1.Items.Add(radItemAll);
                 
                if (gradeDs.Tables[0].Rows.Count > 0)
                {
                    if (RadComboBox1 != null)
                    {
                        foreach (DataRow row in gradeDs.Tables[0].Rows)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = row["EMPG_ID"].ToString();
                            item2.Text = row["EMPG_TITLE"].ToString() + " (" + row["EMPG_CODE"].ToString() + ")";
                            RadComboBox1.Items.Add(item2);
                        }
                    }

                }
                else
                {
                    imgerror.Visible = false;
                    lblMessage.Text = "";
                }

                if (RadComboBox3 != null)
                {
                    RadComboBoxItem radItemL1 = new RadComboBoxItem();
                    radItemL1.Value = null;
                    radItemL1.Text = "Please Select";
                    RadComboBox3.Items.Add(radItemL1);
                    for (int iFoot = 1; iFoot <= 5; iFoot++)
                    {
                        if (iFoot == 1)
                        {
                            RadComboBoxItem iFootitem1 = new RadComboBoxItem();
                            iFootitem1.Value = "1";
                            iFootitem1.Text = "=";
                            RadComboBox3.Items.Add(iFootitem1);

                        }
                        if (iFoot == 2)
                        {
                            RadComboBoxItem iFootitem2 = new RadComboBoxItem();
                            iFootitem2.Value = "2";
                            iFootitem2.Text = ">";
                            RadComboBox3.Items.Add(iFootitem2);

                        }
                        if (iFoot == 3)
                        {
                            RadComboBoxItem iFootitem3 = new RadComboBoxItem();
                            iFootitem3.Value = "3";
                            iFootitem3.Text = "<";
                            RadComboBox3.Items.Add(iFootitem3);

                        }
                        if (iFoot == 4)
                        {
                            RadComboBoxItem iFootitem4 = new RadComboBoxItem();
                            iFootitem4.Value = "4";
                            iFootitem4.Text = "=>";
                            RadComboBox3.Items.Add(iFootitem4);

                        }
                        if (iFoot == 5)
                        {
                            RadComboBoxItem iFootitem5 = new RadComboBoxItem();
                            iFootitem5.Value = "5";
                            iFootitem5.Text = "=<";
                            RadComboBox3.Items.Add(iFootitem5);

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Read from the app settings each time a page instance is created, so every request sees
        /// the current value. BindAllGrades uses it to pick the display text and the sort order.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        private bool checked_;
        /// <summary>
        /// Handles the grid's row buttons. EditLimit and CancelLimit only switch a row between
        /// display mode (label, Edit and Delete) and edit mode (enabled lists, amount box, Update
        /// and Cancel). UpdateLimit, DeleteLimit and AddNewLimit change a working DataTable, rebind
        /// the grid to it and keep it in Session["CurrentData"]. None of them writes to the store;
        /// that happens only in SaveChanges_Click through InsertLoanLimit.
        /// </summary>
        protected void GridLimit_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditLimit"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ListType_UpdateButton = (ImageButton)item["Action"].FindControl("lnkUpdateLimit");
                ImageButton ListType_CancelButton = (ImageButton)item["Action"].FindControl("lnkCancelLimit");
                ImageButton ListType_EditButton = (ImageButton)item["Action"].FindControl("lnkEditLimit");
                ImageButton ListType_DeleteButton = (ImageButton)item["Action"].FindControl("lnkDeleteLimit");
                RadComboBox RadComboBox1 = (RadComboBox)item["GradeID"].FindControl("ddlGrade");
                RadComboBox RadComboBox3 = (RadComboBox)item["LGW_Equals"].FindControl("ddlEquals");
                Label lblAmt = (Label)item["LGW_Amount"].FindControl("lblLoanLimitAmt");
                RadNumericTextBox radLimitAmt = (RadNumericTextBox)item["LGW_Amount"].FindControl("txtEditLoanLimitAmt");
                ListType_EditButton.Visible = false;
                ListType_DeleteButton.Visible = false;
                ListType_UpdateButton.Visible = true;
                ListType_CancelButton.Visible = true;
                RadComboBox1.Enabled = true;
                RadComboBox3.Enabled = true;
                lblAmt.Visible = false;
                radLimitAmt.Visible = true;

                // Registers a client call to $.hideprogress() under the key closeRemoveToolTip, to
                // run when the response loads. The other command branches register the same key.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // This test is a separate if rather than else if. Because a command has exactly one
            // name, at most one branch still runs.
            if (e.CommandName.Equals("CancelLimit"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ListType_UpdateButton = (ImageButton)item["Action"].FindControl("lnkUpdateLimit");
                ImageButton ListType_CancelButton = (ImageButton)item["Action"].FindControl("lnkCancelLimit");
                ImageButton ListType_EditButton = (ImageButton)item["Action"].FindControl("lnkEditLimit");
                ImageButton ListType_DeleteButton = (ImageButton)item["Action"].FindControl("lnkDeleteLimit");
                RadComboBox RadComboBox1 = (RadComboBox)item["GradeID"].FindControl("ddlGrade");
                RadComboBox RadComboBox3 = (RadComboBox)item["LGW_Equals"].FindControl("ddlEquals");
                Label lblAmt = (Label)item["LGW_Amount"].FindControl("lblLoanLimitAmt");
                RadNumericTextBox radLimitAmt = (RadNumericTextBox)item["LGW_Amount"].FindControl("txtEditLoanLimitAmt");
                ListType_EditButton.Visible = true;
                ListType_DeleteButton.Visible = true;
                ListType_UpdateButton.Visible = false;
                ListType_CancelButton.Visible = false;
                RadComboBox1.Enabled = false;
                RadComboBox3.Enabled = false;
                lblAmt.Visible = true;
                radLimitAmt.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateLimit"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ListType_UpdateButton = (ImageButton)item["Action"].FindControl("lnkUpdateLimit");
                ImageButton ListType_CancelButton = (ImageButton)item["Action"].FindControl("lnkCancelLimit");
                ImageButton ListType_EditButton = (ImageButton)item["Action"].FindControl("lnkEditLimit");
                ImageButton ListType_DeleteButton = (ImageButton)item["Action"].FindControl("lnkDeleteLimit");
                RadComboBox RadComboBox1 = (RadComboBox)item["GradeID"].FindControl("ddlGrade");
                RadComboBox RadComboBox3 = (RadComboBox)item["LGW_Equals"].FindControl("ddlEquals");
                Label lblAmt = (Label)item["LGW_Amount"].FindControl("lblLoanLimitAmt");
                RadNumericTextBox radLimitAmt = (RadNumericTextBox)item["LGW_Amount"].FindControl("txtEditLoanLimitAmt");

                // S_NO and LGW_ID come from DataKeyValues, so both must be among the grid's data
                // key names, and the updated row keeps its keys.
                string editedS_NO = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["S_NO"].ToString();
                string editedLGW_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LGW_ID"].ToString();
                



                try
                {
                    SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
                    SETUP.StaffLoanSchema objStaffLoanSchema = new SETUP.StaffLoanSchema();
                    CORE.IEnvelope objEnvelope = new CORE.Envelope();
                    int res = 0;
                    DataTable objDataTable = new DataTable();
                    // The working table is the session copy when one exists. Otherwise the saved
                    // limits for the selected loan type are loaded.
                    if (Session["CurrentData"] == null)
                    {
                        DataSet img_checknull = (DataSet)objBLStaffLoan.GetLimitByLoanTypeID(ddlLoanType.SelectedValue).GetMaster();
                        if (img_checknull.Tables[0].Rows.Count > 0)
                        {
                            objDataTable = img_checknull.Tables[0];
                        }
                        else
                        {
                            objDataTable = null;
                        }

                    }
                    else
                    {
                        objDataTable = ((DataTable)Session["CurrentData"]);
                    }
                    // DataSetIndex is the row's index in the source the grid was last bound to.
                    // The row at that index is overwritten in place with the edited grade,
                    // operator and amount text.
                    objDataTable.Rows[item.DataSetIndex]["S_NO"] = editedS_NO;
                    objDataTable.Rows[item.DataSetIndex]["LGW_ID"] = editedLGW_ID;
                    objDataTable.Rows[item.DataSetIndex]["GradeID"] = RadComboBox1.SelectedValue;
                    objDataTable.Rows[item.DataSetIndex]["LGW_Equals"] = RadComboBox3.SelectedValue;
                    objDataTable.Rows[item.DataSetIndex]["LGW_Amount"] = radLimitAmt.Text;
                    res = 1;
                    if (res == 1)
                    {
                        // Rebinding to the changed table and keeping it in session lets later
                        // commands and GridLimit_NeedDataSource see the edit. The store is
                        // untouched until SaveChanges_Click.
                        GridLimit.DataSource = objDataTable;
                        GridLimit.DataBind();
                        Session["CurrentData"] = objDataTable;
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                    
                }
                catch (Exception exc)
                {
                    imgsuccess.Visible  = false;
                    imgerror.Visible  = true;
                    // When GetExceptionMessage returns a message, that text is shown; when it
                    // returns null, the raw exception message is shown.
                    string message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(exc.Message);
                    if (message != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, exc.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
            else if (e.CommandName.Equals("DeleteLimit"))
            {
                GridDataItem item1 = (GridDataItem)e.Item;
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton ListType_UpdateButton = (ImageButton)item["Action"].FindControl("lnkUpdateLimit");
                ImageButton ListType_CancelButton = (ImageButton)item["Action"].FindControl("lnkCancelLimit");
                ImageButton ListType_EditButton = (ImageButton)item["Action"].FindControl("lnkEditLimit");
                ImageButton ListType_DeleteButton = (ImageButton)item["Action"].FindControl("lnkDeleteLimit");
                RadComboBox RadComboBox1 = (RadComboBox)item["GradeID"].FindControl("ddlGrade");
                RadComboBox RadComboBox3 = (RadComboBox)item["LGW_Equals"].FindControl("ddlEquals");
                Label lblAmt = (Label)item["LGW_Amount"].FindControl("lblLoanLimitAmt");
                RadNumericTextBox radLimitAmt = (RadNumericTextBox)item["LGW_Amount"].FindControl("txtEditLoanLimitAmt");

                string editedS_NO = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["S_NO"].ToString();
                string editedLGW_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LGW_ID"].ToString();
                


                try
                {
                    SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
                    SETUP.LoanLimitSchema objLoanLimitSchema = new SETUP.LoanLimitSchema();
                    CORE.IEnvelope objEnvelope = new CORE.Envelope();
                    int res = 0;
                    DataTable objDataTable = new DataTable();
                    if (Session["CurrentData"] == null)
                    {
                        DataSet img_checknull = (DataSet)objBLStaffLoan.GetLimitByLoanTypeID(ddlLoanType.SelectedValue).GetMaster();
                        if (img_checknull.Tables[0].Rows.Count > 0)
                        {
                            objDataTable = img_checknull.Tables[0];
                        }
                        else
                        {
                            objDataTable = null;
                        }
                    }
                    else
                    {
                        objDataTable = ((DataTable)Session["CurrentData"]);
                    }





                    // The row is removed by the clicked item's DataSetIndex. For example, deleting
                    // the third row of a three-row table leaves rows 0 and 1. The grid is then
                    // rebound and the shorter table kept in session, so the store still has the
                    // row until the next save.
                    GridLimit.DataSource = objDataTable;
                    GridLimit.DataBind();
                    objDataTable.Rows.RemoveAt(item1.DataSetIndex);

                    res = 1;
                    if (res == 1)
                    {
                        GridLimit.DataSource = objDataTable;
                        GridLimit.DataBind();
                        Session["CurrentData"] = objDataTable;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Record Deleted Successfully", TORSADEX.HR.HRIS.CORE.MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception exc)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(exc.Message);
                    if (message != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, exc.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                }
            }
            else if (e.CommandName.Equals("AddNewLimit"))
            {
                // Adds a row from the footer controls. Each failed check throws to the catch
                // below, which shows the message. The missing field's list is focused and set to
                // open on reload while the other list stays closed, so the user lands on that
                // field.
                try
                {
                    SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
                    SETUP.LoanLimitSchema objLoanLimitSchema = new SETUP.LoanLimitSchema();
                    CORE.IEnvelope objEnvelope = new CORE.Envelope();

                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox RadComboBox1 = (RadComboBox)item["GradeID"].FindControl("ddlGrade");
                    RadComboBox RadComboBox3 = (RadComboBox)item["LGW_Equals"].FindControl("ddlEquals");
                    RadNumericTextBox txtLimitAmt = (RadNumericTextBox)item["LGW_Amount"].FindControl("txtAddLoanLimitAmt");
                    

                    // Index 0 is Please Select in both lists, so choosing All (index 1, value 0)
                    // passes the grade check.
                    if (RadComboBox1.SelectedIndex == 0)
                    {
                        RadComboBox1.Focus();
                        RadComboBox1.OpenDropDownOnLoad = true;
                        RadComboBox3.OpenDropDownOnLoad = false;
                        throw new Exception("Please Select Grade");
                    }
                    else
                    {
                        RadComboBox1.OpenDropDownOnLoad = false;
                    }
                    if (RadComboBox3.SelectedIndex == 0)
                    {
                        RadComboBox3.Focus();
                        RadComboBox3.OpenDropDownOnLoad = true;
                        RadComboBox1.OpenDropDownOnLoad = false;
                        throw new Exception("Please Select Equals");
                    }
                    else
                    {
                        RadComboBox3.OpenDropDownOnLoad = false;
                    }
                    // Only emptiness is checked. The amount text is stored as typed and converted
                    // to decimal at save time in InsertLoanLimit.
                    if (string.IsNullOrWhiteSpace(txtLimitAmt.Text))
                    {
                        txtLimitAmt.Focus();
                        RadComboBox1.OpenDropDownOnLoad = false;
                        RadComboBox3.OpenDropDownOnLoad = false;
                        throw new Exception("Please Enter Limit Amount");
                    }
                     
                    DataTable objDataTable = new DataTable();
                    // The store's table is used even when it has no rows, so the new row gets the
                    // stored column layout.
                    if (Session["CurrentData"] == null)
                    {
                        DataSet getgrid = (DataSet)objBLStaffLoan.GetLimitByLoanTypeID(ddlLoanType.SelectedValue).GetMaster();
                        objDataTable = getgrid.Tables[0];

                    }
                    else
                    {
                        objDataTable = ((DataTable)Session["CurrentData"]);
                    }
                    DataRow objDataRow = null;
                    objDataRow = objDataTable.NewRow();
                    // Each field is set only if the table has that column. The S_NO and LGW_ID set
                    // here are shown in the grid; InsertLoanLimit requests fresh ones for every
                    // row when saving.
                    if (objDataTable.Columns.Contains("S_NO")) objDataRow["S_NO"] = objBLStaffLoan.GetMaxSNOLoanLimit().ToString();
                    if (objDataTable.Columns.Contains("LGW_ID")) objDataRow["LGW_ID"] = objBLStaffLoan.GetMaxIDLoanLimit().ToString();
                    if (objDataTable.Columns.Contains("GradeID")) objDataRow["GradeID"] = RadComboBox1.SelectedValue.ToString();
                    if (objDataTable.Columns.Contains("LGW_Equals")) objDataRow["LGW_Equals"] = RadComboBox3.SelectedValue.ToString();
                    if (objDataTable.Columns.Contains("LGW_Amount")) objDataRow["LGW_Amount"] = txtLimitAmt.Text;
                    objDataTable.Rows.Add(objDataRow);
                    GridLimit.DataSource = objDataTable;
                    GridLimit.DataBind();
                    Session["CurrentData"] = objDataTable;
                    
                }
                catch (Exception exc)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string message = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(exc.Message);
                    if (message != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, exc.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Supplies the grid's data for every rebind after the first load, including the Rebind
        /// calls in InsertLoanLimit. It uses the session working table when present, or else the
        /// saved limits for the selected loan type. On the initial load it sets no source.
        /// </summary>
        protected void GridLimit_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        { 
            try
            {
                if (!(e.RebindReason == GridRebindReason.InitialLoad))
                {
                    SETUP.IBLStaffLoan objBLStaffLoan = (SETUP.IBLStaffLoan)TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetStaffLoan();
                    CORE.IEnvelope objEnvelope = new CORE.Envelope();
                    DataTable objDataTable = new DataTable();
                    if (Session["CurrentData"] == null)
                    {
                        DataSet img_checknull = (DataSet)objBLStaffLoan.GetLimitByLoanTypeID(ddlLoanType.SelectedValue ).GetMaster();
                        objDataTable = img_checknull.Tables[0];
                    }
                    else
                    {
                        objDataTable = ((DataTable)Session["CurrentData"]);
                    }
                    
                    

                    GridLimit.DataSource = objDataTable;
                }
            }
            catch (Exception exc)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // This catch shows the raw message, without the 60-character cut used in the other
                // handlers.
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, exc.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Rebuilds the product list from the position of the chosen loan type in ddlLoanType, then
        /// loads that type's saved setup. After Please Select (0), index 1 offers values 1, 2 and
        /// 3, index 2 offers value 5, index 3 offers value 4 and index 4 offers value 6. Index 0
        /// leaves only Please Select.
        /// </summary>
        protected void ddlLoanType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            try
            {
                // Clearing first removes the products of the previously chosen type.
                ddl_Product.Items.Clear();
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "Please Select";
                item.Value = "0";
                ddl_Product.Items.Add(item);
                ddl_Product.SelectedIndex = 0;
                if (ddlLoanType.SelectedIndex == 1)
                {
                    RadComboBoxItem item1 = new RadComboBoxItem();
                    item1.Text = "Purchase";
                    item1.Value ="1" ;
                    ddl_Product.Items.Add(item1);

                    RadComboBoxItem item2 = new RadComboBoxItem();
                    item2.Text = "Construction";
                    item2.Value = "2";
                    ddl_Product.Items.Add(item2);

                    RadComboBoxItem item3 = new RadComboBoxItem();
                    item3.Text = "Plot + Cunstruction";
                    item3.Value = "3";
                    ddl_Product.Items.Add(item3);

                }
                if (ddlLoanType.SelectedIndex == 2)
                {
                    RadComboBoxItem item4 = new RadComboBoxItem();
                    item4.Text = "Advance Salary";
                    item4.Value = "5";
                    ddl_Product.Items.Add(item4);
                }
                if (ddlLoanType.SelectedIndex == 3)
                {
                    RadComboBoxItem item5 = new RadComboBoxItem();
                    item5.Text = "Vehicles Having 1000CC Engine Maximum";
                    item5.Value = "4";
                    ddl_Product.Items.Add(item5);
                }
                if (ddlLoanType.SelectedIndex == 4)
                {
                    RadComboBoxItem item6 = new RadComboBoxItem();
                    item6.Text = "Advance House Rent Allowance";
                    item6.Value = "6";
                    ddl_Product.Items.Add(item6);
                }
                // The order matters. Grades are rebound before FillDataGridLoanApplicant marks the
                // saved ones, and products are filled before FillDataLoan selects the saved
                // product. The working table is cleared so that FillDataGridLimit and later grid
                // commands start from the store, not from edits made under the previous loan type.
                BindAllGrades();
                Session["CurrentData"] = null;
                FillDataLoan();
                FillDataGridLoanApplicant();
                FillDataGridLimit();
            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (exp.Message.Trim().ToString().Length < 60)
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.ToString(), CORE.MessageType.Error);
                }
                else
                {
                    CORE.Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 60), CORE.MessageType.Error);
                }
                RefreshUrl();
            }
        }
        
}
}
