/*
 * Edits assessment plans through a web form with a plan header (type, probation months, status), a
 * stage grid with nested section rows, a rule grid, and grade and JD link lists. On the first
 * request Page_Load may copy a plan with CopyForm, rebinds the list with GetPlans, fixes
 * txt_PlanId and loads that plan. Later requests run through control and grid events, which call
 * factory-made business objects and then reload the lists they touched. txt_PlanId and ddl_Plan's
 * selection carry the current plan between methods. Grid edits first ask GetRestrictSchedule, and
 * schedule rows lock the plan.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class AssessmentForm : BaseClass
    {
        /// <summary>
        /// Set by SavePlans just before SaveChanges_Click calls GetPlans in the same request: true
        /// after an edit of an existing plan, false after an insert. The page object is built anew
        /// for each request, so the flag starts false on every request and only a save changes it.
        /// </summary>
        private bool checked_;
        /// <summary>
        /// Holds the stage id of the last sections table bound in this request, set in
        /// GridView1_DetailTableDataBind. As a plain field it does not survive to the next request.
        /// </summary>
        private string txt_StageId;
        private string txt_SectionId;
        private string txt_weightage;
        private string txt_section;
        /// <summary>
        /// Read from configuration each time the page object is built. GetPlans compares it with
        /// the texts "1" to "4". A missing key gives null, which matches none of them.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        public int PlanStage = 0;
        private string root = VirtualPathUtility.ToAbsolute("~");

        #region "Page_Load"
        /// <summary>
        /// Runs for every request. The work before the postback check repeats on each round trip,
        /// and the rest runs only on the first request, where a plan is chosen from the query
        /// string and all its data is loaded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // These run on every request, postbacks included, before the postback check. Their
            // return values are discarded here.
            PopulateSupvervisorLevels(); PopulateSpecificEmp();
            // GetWorkFlow has no try block of its own and runs before the try below. A failing
            // workflow lookup therefore ends the whole request instead of showing the error label.
            GetWorkFlow();
            // Both status icons start hidden on each request. A handler later in the same request
            // shows one of them when it reports a result.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // The message is cleared on every request, so a result message lasts for one round
            // trip only.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                // The master page is expected to hold controls with these ids. If FindControl
                // returns null, the cast still succeeds and setting InnerText then throws into the
                // catch below.
                HtmlGenericControl cphTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                cphTitle.InnerText = "Assessment Form";
                HtmlGenericControl cphBody = (HtmlGenericControl)Master.FindControl("contentcolumn");
                cphBody.Visible = true;

                Utilities.Title = "";

                // Everything below runs only on the first request. Postbacks rely on view state
                // and on grid NeedDataSource events.
                if (Page.IsPostBack)
                {
                    return;
                }
                else
                {
                    // Checks view access on the first load only, using the "sys" parameter and the
                    // full query string.
                    UXUtilities.CanView(Request.QueryString["sys"], "1433247b-e762-4822-9c26-ae2edaf312bd", Request.QueryString.ToString());
                    // The "S" query parameter must be present and numeric, or int.Parse throws
                    // into the catch below.
                    UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 0);
                    // The menu groups and the Save and New buttons are set up only on the first
                    // request here. RefreshUrl repeats the same set-up after saves and deletes.
                    UXUtilities.ShowGroups(Master, 2);
                    UXUtilities.Refresh(new LinkButton[] { SaveChanges, NewPlan });
                    // The plan types are bound before SetDefaultData runs, because
                    // SetProbationPeriod inside it reads ddl_PlanType.SelectedValue to decide
                    // whether the months box is shown.
                    GetAssessmentType();
                    // This fills txt_PlanId with a next-id value before GetPlans runs. GetPlans
                    // then either selects that id or, if it is blank or "0", takes the first plan
                    // in the list.
                    SetDefaultData();

                    // Stays empty unless the copy below runs. A failed copy turns it into "0", so
                    // it is never empty after a copy attempt.
                    string cpiedplanid = "";
                    // A copy is made only when the query has Copyto equal to "copy", compared
                    // without regard to case. In that case the "id" parameter must also be
                    // present, or reading it throws.
                    if ((Request.QueryString["Copyto"] != null) && (Request.QueryString["Copyto"].ToString() != "") && (Request.QueryString["Copyto"].ToString().ToLower() == "Copy".ToLower()))
                    {
                        
                        // The copy runs before GetPlans, so that the new plan is already in the
                        // list when it is selected below.
                        cpiedplanid = CopyForm(Request.QueryString["id"].ToString()).ToString();
                    }

                    // GetPlans rebinds the list and also tries to select the id already held in
                    // txt_PlanId, so the selection made further down can override what it picked.
                    GetPlans();

                    // An id in the query string decides which plan is shown. When Copyto was also
                    // set, the same id has already been read as the copy source above.
                    if ((Request.QueryString["id"] != null) && (Request.QueryString["id"].ToString() != ""))
                    {
                        // A successful copy selects the new plan. When CopyForm returns 0 this
                        // string is "0", so the new plan is still chosen over the query id.
                        if ((cpiedplanid != null) && (cpiedplanid.Trim() != ""))
                        {
                            ddl_Plan.SelectedValue = cpiedplanid;
                            txt_PlanId.Text = cpiedplanid;
                            // The edit icon picture differs by case: a plan just copied gets
                            // tools-icon-3, while a plan opened by its id gets tools-icon-1 in the
                            // branch below.
                            imgedit.Src = "../images/tools-icon-3.png";
                        }
                        else
                        {
                            // If the query id is not among the bound plans, setting SelectedValue
                            // throws, and the catch below shows the error while the rest of the
                            // first load is skipped.
                            ddl_Plan.SelectedValue = Request.QueryString["id"].ToString();
                            txt_PlanId.Text = Request.QueryString["id"].ToString();
                            imgedit.Src = "../images/tools-icon-1.png";
                        }
                    }
                    else
                    {
                        // With no id in the query, the first plan in the list is shown, if there
                        // is any.
                        if (ddl_Plan.Items.Count > 0)
                        {
                            ddl_Plan.SelectedIndex = 0;
                            // txt_PlanId follows the first entry, so GetPlanData and LoadStageGrid
                            // below load that plan's data.
                            txt_PlanId.Text = ddl_Plan.SelectedValue;
                        }
                    }
                    // The plan data is loaded after the plan id is fixed, because it reads
                    // txt_PlanId.
                    GetPlanData();
                    // The stage grid is loaded again here. This also covers the case where the
                    // plan list is empty and GetPlanData did nothing at all.
                    LoadStageGrid();

                    // The filter settings are applied before the DataBind below, so the first
                    // render of every grid already uses them.
                    ShowHideFilter();
                    // Binds with the DataSource that LoadStageGrid set just above. Later requests
                    // rely on GridView1_NeedDataSource instead.
                    GridView1.DataBind();

                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                // An error anywhere in the first load shows the error icon and message. The page
                // still renders with whatever had been bound before the failure.
                imgerror.Visible = true;
                // Error text longer than 60 characters is cut to its first 60 characters before it
                // is shown. The same rule is used in every handler on this page.
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    // The length test uses the trimmed message, while Substring cuts the untrimmed
                    // one. A message whose trimmed length is 60 or more is at least that long
                    // untrimmed, so Substring(0, 60) always has enough characters; leading spaces
                    // count toward the 60 shown.
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion

        #region "Title"
        /// <summary>
        /// Returns the supervisor levels with an extra "Select" row that has id 0 and sort order 0.
        /// Sorting by SUPLVL_SORTORDER puts that row first, unless other rows also have sort order
        /// 0 or lower.
        /// </summary>
        public static DataView PopulateSupvervisorLevels()
        {
            // The stage business object is used here only for its supervisor level lookup. A new
            // envelope with nothing set is passed as the request.
            IBLAssessmentPlanStage lobjAssessmentPlanStageBL = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope lobjIEnvelope = new Envelope();
            DataView dv = new DataView();
            try
            {
                // GetMaster returns an object, and the as-cast yields null if it is not a DataSet.
                // The next line would then throw, and the catch rewraps that error.
                DataSet dsSupervisorLevels = lobjAssessmentPlanStageBL.GetSupervisorLevel(lobjIEnvelope).GetMaster() as DataSet;

                // A new row is added with the value 1 in its first column, and then its named
                // columns are overwritten. The first column is assumed to take an integer.
                dsSupervisorLevels.Tables[0].Rows.Add(1);
                // Rows.Count - 1 points at the row just added, so these three lines overwrite the
                // named columns of the new "Select" row only.
                dsSupervisorLevels.Tables[0].Rows[dsSupervisorLevels.Tables[0].Rows.Count - 1]["SUPLVL_ID"] = 0;
                dsSupervisorLevels.Tables[0].Rows[dsSupervisorLevels.Tables[0].Rows.Count - 1]["SUPLVL_TITLE"] = "Select";
                dsSupervisorLevels.Tables[0].Rows[dsSupervisorLevels.Tables[0].Rows.Count - 1]["SUPLVL_SORTORDER"] = 0;

                dv = dsSupervisorLevels.Tables[0].DefaultView;
                // The view sorts ascending, so sort orders 3, 0 and 1 come back as 0 ("Select"), 1
                // and 3.
                dv.Sort = "SUPLVL_SORTORDER";

            }
            catch (Exception ex)
            {
                // Rethrowing keeps only the message. The original exception type and stack trace
                // are lost.
                throw new Exception(ex.Message.ToString());
            }
            return dv;
        }
        #endregion

        #region "Specific Emp"
        /// <summary>
        /// Returns the employee list with an extra "Please Select" row whose EMP_ID is "0". The
        /// list is sorted by EMP_ID, so where that column is text, the order is string order.
        /// </summary>
        public static DataView PopulateSpecificEmp()
        {

            // Unlike the supervisor level method, this one has no try block, so any failure here
            // goes straight to the caller.
            IBLEmployee lobjIBLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope lstrIEnvelope = new Envelope();
            DataSet dsSpecificEmp = new DataSet();
            // The as-cast leaves null if the master is not a DataSet, and Tables[0] then throws.
            // Page_Load calls this before its own try, so such a failure ends the request.
            dsSpecificEmp = lobjIBLEmployee.GetEmployeeFullNameForWorkFlow().GetMaster() as DataSet;

            dsSpecificEmp.Tables[0].Rows.Add(1);
            // The added row is the last one, reached through Rows.Count - 1, the same way as in
            // the supervisor level method.
            dsSpecificEmp.Tables[0].Rows[dsSpecificEmp.Tables[0].Rows.Count - 1]["EMP_ID"] = "0";
            dsSpecificEmp.Tables[0].Rows[dsSpecificEmp.Tables[0].Rows.Count - 1]["EMP_FULLNAME"] = "Please Select";
            DataView dvSpecificEmp = new DataView();
            dvSpecificEmp = dsSpecificEmp.Tables[0].DefaultView;
            // Sorting by EMP_ID decides where "Please Select" lands among the employees, since its
            // id is "0".
            dvSpecificEmp.Sort = "EMP_ID";

            return dvSpecificEmp;
        }
        #endregion

        #region "Set Default Data"
        /// <summary>
        /// Resets the page for a first load. It hides the plan and rule id boxes, primes the next
        /// ids, and defaults the probation months to 12.
        /// </summary>
        private void SetDefaultData()
        {
            // Hidden text boxes are not posted back by the browser. Their text survives round
            // trips through view state, so later requests can still read the plan and rule ids
            // from them.
            txt_PlanId.Visible = false;
            txt_RuleId.Visible = false;

            // The plan list starts enabled on the first load. RefreshPlan enables it again when a
            // plan with no stored row is shown.
            ddl_Plan.Enabled = true;
            // This is assumed to write the next free plan id into txt_PlanId. The id can be
            // replaced later in Page_Load by the query id or by the first plan in the list.
            CommonMethods.getmaxidplan(txt_PlanId);
            // The ids these two calls return are not kept here.
            CommonMethods.getmaxidplanstage();
            CommonMethods.getmaxidSection();
            // txt_RuleId keeps the primed rule id, which RadGrid3_InsertCommand later passes to
            // the rule insert helper.
            CommonMethods.getmaxidRule(txt_RuleId);
            // The first tab is selected on the first load.
            RadTabStrip1.SelectedIndex = 0;
            // Twelve months is the starting value. GetPlanData overwrites it with the stored value
            // whenever the chosen plan has a row.
            txt_Probation.Text = "12";
            // The box is shown or hidden according to the first plan type, since GetAssessmentType
            // has just bound ddl_PlanType without a blank entry.
            SetProbationPeriod();
            // Index -1 and JobProfileId "000" are shared defaults that are read later.
            // JobProfileId is matched by text in the Sections drop-down in Item_DataBound.
            Utilities.Index = -1;
            // Item_DataBound matches this value against the result drop-down text in new and
            // edited section rows.
            Utilities.JobProfileId = "000";
        }
        #endregion

        #region "Set Probation Period"
        /// <summary>
        /// The probation months box is shown and editable only when the plan type value is "1".
        /// Otherwise it is hidden and read-only, but its text is kept.
        /// </summary>
        private void SetProbationPeriod()
        {
            // SelectedValue of a list with no selection is "", which takes the hiding branch.
            if (ddl_PlanType.SelectedValue.ToString() == "1")
            {
                lbl_Probation.Visible = true;
                txt_Probation.Visible = true;
                txt_Probation.Enabled = true;
                txt_Probation.ReadOnly = false;
            }
            else
            {
                lbl_Probation.Visible = false;
                txt_Probation.Visible = false;
                txt_Probation.Enabled = false;
                // When the box is hidden, its text is kept, and SavePlans still stores that text
                // as EffectiveMonthFrom.
                txt_Probation.ReadOnly = true;
            }
        }
        #endregion

        #region "Get Job Title"
        /// <summary>
        /// Fills the job title drop-down in each stage row, with an extra "Select" entry whose id
        /// is "000". A blank, "&amp;nbsp;" or "0" JBT_ID selects that entry.
        /// </summary>
        private void GetJobTitle()
        {
            // The lookup and the extra "Select" row are built before the try, so a failing lookup
            // here throws to the caller. On this page that caller is DeleteRecord.
            IBLOperations lobjBLJob = SetupBLFactory.GetJobTitle();
            IEnvelope lobjEnvelope = new Envelope();
            // RecordStatus.All asks for job titles of every status, so the list is not limited to
            // active ones.
            DataSet ds = (DataSet)lobjBLJob.GetAll(RecordStatus.All).GetMaster();
            // The extra row is added once to the shared set, and every stage row's drop-down then
            // binds to that same set.
            ds.Tables[0].Rows.Add(1);
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["JBT_ID"] = "000";
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["JBT_TITLE"] = "Select";
            DropDownList ddltmp;

            try
            {
                // With no stage rows loaded, nothing is bound and no error is shown.
                if (GridView1.Items.Count > 0)
                {
                    for (int count = 0; count < GridView1.Items.Count; count++)
                    {
                        GridDataItem item = GridView1.Items[count];
                        // The drop-down sits in the JBT_TITLE cell. If FindControl returns null,
                        // Items.Clear throws, and because the try surrounds the whole loop, the
                        // remaining rows are left unfilled.
                        ddltmp = (DropDownList)(item["JBT_TITLE"].FindControl("ddl_JobTitle"));
                        ddltmp.Items.Clear();
                        ddltmp.DataSource = ds;
                        ddltmp.DataTextField = "JBT_TITLE";
                        ddltmp.DataValueField = "JBT_ID";
                        ddltmp.DataBind();

                        // "&nbsp;" is what the grid renders for an empty cell, so it is treated as
                        // no job title.
                        if ((GridView1.Items[count]["JBT_ID"].Text == "") || (GridView1.Items[count]["JBT_ID"].Text == null) || (GridView1.Items[count]["JBT_ID"].Text == "&nbsp;") || (GridView1.Items[count]["JBT_ID"].Text == "0"))
                            ddltmp.SelectedValue = "000";
                        else
                            ddltmp.SelectedValue = GridView1.Items[count]["JBT_ID"].Text;
                    }
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion

        #region "Get Assessment Type"
        /// <summary>
        /// Fills the plan types from the form-type lookup. The values are used as "1" and "12"
        /// elsewhere on this page.
        /// </summary>
        private void GetAssessmentType()
        {
            // Fills the plan types on the first load only. The list is then carried across
            // postbacks by the control's own state.
            IBLAssessmentPlan lobjIBLAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope lobjIEnvelope = new Envelope();
            // The direct cast throws InvalidCastException if the master is not a DataSet. This
            // method has no catch, so the error reaches Page_Load's catch.
            DataSet ldsAssessmentPlanLevel = (DataSet)lobjIBLAssessmentPlan.GetFormType(lobjIEnvelope).GetMaster();
            ddl_PlanType.Items.Clear();
            ddl_PlanType.DataTextField = ("DESCR");
            ddl_PlanType.DataValueField = ("ID");
            // The list is bound to the first table with no "Select" entry added, so the first type
            // is selected until a plan's stored type replaces it.
            ddl_PlanType.DataSource = ldsAssessmentPlanLevel.Tables[0];
            ddl_PlanType.DataBind();
        }
        #endregion

        #region "EntityRefrence"
        /// <summary>
        /// Selects the saved entity reference in each section row. An empty cell, or "&amp;nbsp;",
        /// leaves the default selection. A failure in one row is shown and the loop goes on to the
        /// next row.
        /// </summary>
        private void SetEntityRefrence()
        {
            // Walks the rows of the first nested table of the stage grid, which holds the section
            // rows.
            for (int i = 0; i < GridView1.MasterTableView.DetailTables[0].Items.Count; i++)
            {
                // The try sits inside the loop, so one bad row reports its error and the following
                // rows are still handled.
                try
                {
                    GridDataItem io = GridView1.MasterTableView.DetailTables[0].Items[i];
                    // The result drop-down sits in the GetResult cell of each section row.
                    DropDownList ddlWizTemp = (DropDownList)io["GetResult"].FindControl("ddl_Result");
                    if ((GridView1.MasterTableView.DetailTables[0].Items[i]["ENTREF_ID"].Text == "") || (GridView1.MasterTableView.DetailTables[0].Items[i]["ENTREF_ID"].Text == "&nbsp;"))
                    {

                    }
                    else
                        ddlWizTemp.SelectedValue = GridView1.MasterTableView.DetailTables[0].Items[i]["ENTREF_ID"].Text;
                }
                catch (Exception _err)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (_err.Message.Trim().ToString().Length < 60)
                    {
                        Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                    }
                }
            }
        }
        #endregion

        #region "SavePlans"
        /// <summary>
        /// Saves the plan header. A selected plan is updated, and with no plan selected a new one
        /// is inserted with a padded code. The module must resolve to the "PRFM" nature, or nothing
        /// is saved.
        /// </summary>
        private void SavePlans()
        {
            try
            {
                // The plan business object is typed as IBLOperations here, and it is cast back to
                // IBLAssessmentPlan below to reach GetByID.
                IBLOperations lobjPlansBL = PerformanceBLFactory.GetAssessmentPlan();
                IBLModule lobjModuleBL = SetupBLFactory.GetModule();
                AssessmentPlanSchema AP = new AssessmentPlanSchema();
                IEnvelope lmsgRequest = new Envelope();
                IEnvelope lobjModuleBO = new Envelope();
                // Stays 0 unless Edit or Insert returns a value, and only 1 counts as success
                // further down.
                int result = 0;


                // The performance module is looked up by its nature code, and its id is stored on
                // the plan.
                lobjModuleBO.SetMaster("PRFM");

                // The module set must have at least one table. A null result from the as-cast
                // makes the next line throw into the catch.
                DataSet moduleDS = lobjModuleBL.GetByNature(lobjModuleBO).GetMaster() as DataSet;

                string module_id;
                // Both the empty-result case and a blank MODULE_ID stop the save with the same
                // message.
                if (moduleDS.Tables[0].Rows.Count > 0)
                {
                    if (moduleDS.Tables[0].Rows[0]["MODULE_ID"] != null && moduleDS.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                    {
                        // Only the first matching module row is used, even if several rows come
                        // back for the nature code.
                        module_id = moduleDS.Tables[0].Rows[0]["MODULE_ID"].ToString(); ;
                    }
                    else
                        throw new Exception("Module not available");
                }
                else
                    throw new Exception("Module not available");

                #region fill schema

                // An empty selection means a new plan, so the next id is fetched. Otherwise the
                // selected id is kept.
                if (ddl_Plan.SelectedValue != "")
                    txt_PlanId.Text = ddl_Plan.SelectedValue;
                else
                    CommonMethods.getmaxidplan(txt_PlanId);

                // From here on, AP.PlanID always comes from txt_PlanId, after the branch above
                // fixed its value.
                AP.PlanID = txt_PlanId.Text;
                // A new plan takes the title typed into the combo box; a plan chosen from it keeps
                // its stored title, since the box shows it with its code ("(code) title").
                IEnvelope lobjPlanID = new Envelope();
                lobjPlanID.SetMaster(txt_PlanId.Text);
                // For an existing plan this reads the stored row, so a plan id with no row makes
                // Rows[0] throw into the catch and nothing is saved.
                AP.PlanTitle = ddl_Plan.SelectedValue != "" ? ((DataSet)((IBLAssessmentPlan)lobjPlansBL).GetByID(lobjPlanID).GetMaster()).Tables[0].Rows[0]["PLN_TITLE"].ToString() : ddl_Plan.Text;
                // The company always comes from Utilities.GetCurrentCompanyID, never from the
                // stored plan row.
                AP.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                AP.ModuleId = module_id;
                // The plan type value is stored as text, such as "1" or "12", in IsProbationary.
                AP.IsProbationary = ddl_PlanType.SelectedValue;
                // This is called before the months are read, so the visibility of the box is in
                // line with the chosen plan type.
                SetProbationPeriod();
                AP.EffectiveMonthFrom = txt_Probation.Text;
                // The status comes from the status list as shown. GetPlanData sets that list from
                // the stored row when a plan is loaded.
                AP.PlanStatus = ddl_Status.SelectedValue;


                #endregion

                lmsgRequest.SetMaster(AP);
                if (ddl_Plan.SelectedValue != "")
                {
                    // checked_ changes the display text built by GetPlans later in the same
                    // request. After an edit the text is the title only, and after an insert it is
                    // the code and the title.
                    checked_ = true;
                    // Edit and Insert share one envelope, built before the branch. Insert also
                    // gets AP.PlanCode, which is filled only in the branch below.
                    result = lobjPlansBL.Edit(lmsgRequest);
                    // If the M or S query values are missing or not numeric, int.Parse throws here
                    // and the catch shows that error, even though Edit has already run and its
                    // success message is then not shown.
                    RefreshUrl();
                }
                else
                {
                    // The new plan's code is built from the next id that txt_PlanId received
                    // earlier in this method.
                    string code = txt_PlanId.Text;

                    // Pads the new plan code with zeros to four characters, for example id 5
                    // becomes "0005".
                    while (code.Length < 4)
                    {
                        if (code.Length < 4)
                            code = "0" + code;
                        else
                        {
                            break;
                        }
                    }

                    AP.PlanCode = code;

                    bool rulesSaved = false;
                    checked_ = false;
                    // A result other than 1 shows nothing, because the success branch below tests
                    // for exactly 1.
                    result = lobjPlansBL.Insert(lmsgRequest);
                }
                // Only a result of 1 shows success. Any other result leaves the message that
                // Page_Load cleared.
                if (result == 1)
                {
                    // On success the success icon is shown and the error icon hidden, the reverse
                    // of every catch block on the page.
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
            }
            catch (Exception _err)
            {

                imgsuccess.Visible = false;
                // Any failure, including the module check above, ends the save with the error icon
                // and the message cut to 60 characters.
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion

        #region "GetPlans"
        /// <summary>
        /// Rebinds the plan list. The DropDownSortingOrder setting picks the display format and the
        /// sort: "1" sorts by code with the code first, "2" sorts by title with the code first, "3"
        /// sorts by title with the code last, and "4" sorts by code with the code last.
        /// </summary>
        private void GetPlans()
        {
            // Rebuilds the list from scratch on every call, so the text and sort reflect the
            // current setting and the checked_ flag.
            IBLAssessmentPlan lobjIBLAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan();
            // RecordStatus.All asks for plans of every status, so inactive plans are listed too.
            DataSet ldsMTCEWFPlan = (DataSet)lobjIBLAssessmentPlan.GetAll(RecordStatus.All).GetMaster();
            // With any other setting value, no "Desc" column is added. Binding DataTextField
            // "Desc" would then fail.
            if ((_ddlSortOrder == "1" || _ddlSortOrder == "2") && checked_)
                ldsMTCEWFPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "PLN_TITLE");
            else if ((_ddlSortOrder == "1" || _ddlSortOrder == "2") && !checked_)
                ldsMTCEWFPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+PLN_CODE+')' + ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" && checked_)
                ldsMTCEWFPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "PLN_TITLE ");
            else if (_ddlSortOrder == "3" && !checked_)
                ldsMTCEWFPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");
            else if (_ddlSortOrder == "4" && checked_)
                ldsMTCEWFPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "PLN_TITLE ");
            else if (_ddlSortOrder == "4" && !checked_)
                ldsMTCEWFPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");

            DataView dv = new DataView();
            // The view works over the plan table, so the sort below changes only the order the
            // list binds in, not the table's own row order.
            dv.Table = ldsMTCEWFPlan.Tables[0];

            // Any other value leaves the view in the table's own row order.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "PLN_TITLE";
            ddl_Plan.DataTextField = ("Desc");
            ddl_Plan.DataValueField = ("PLN_ID");
            ddl_Plan.DataSource = dv;
            // Binding replaces the previous items, so any selection made before this call is lost
            // until the lines below set it again.
            ddl_Plan.DataBind();

            // Keeps the current plan id when it is in the list. A blank or "0" id falls back to
            // the first entry.
            if (ldsMTCEWFPlan.Tables.Count > 0 && ldsMTCEWFPlan.Tables[0].Rows.Count > 0)
            {
                // txt_PlanId is read from the box, not from ddl_Plan, so callers that want a plan
                // selected put its id in the box first.
                if (txt_PlanId.Text == null || txt_PlanId.Text.Trim() == "" || txt_PlanId.Text.Trim() == "0")
                {
                    // Index 0 is the first entry of the sorted view, so which plan that is depends
                    // on the sort setting.
                    ddl_Plan.SelectedIndex = 0;
                    // The box then follows the selected plan, so GetPlanData and LoadStageGrid
                    // load that same plan.
                    txt_PlanId.Text = ddl_Plan.SelectedValue.ToString();
                }
                else
                {
                    // Setting a value that is not in the list throws to the caller, since this
                    // method has no try block.
                    ddl_Plan.SelectedValue = txt_PlanId.Text;
                }
            }
        }
        #endregion

        #region "GetPlanData"
        /// <summary>
        /// Loads the selected plan's type, probation months and status, and then rebinds the stage,
        /// rule, grade and position data. A plan id with no row resets the form instead.
        /// </summary>
        private void GetPlanData()
        {

            // With an empty plan list nothing happens here, and the caller is left to load the
            // stage grid.
            if (ddl_Plan.Items.Count > 0)
            {
                IBLAssessmentPlan lobjIBLAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan();
                IEnvelope lobjIEnvelope = new Envelope();
                // The id is read from txt_PlanId, not from ddl_Plan, so callers set the box before
                // calling, as ddl_Plan_SelectedIndexChanged does.
                lobjIEnvelope.SetMaster(txt_PlanId.Text);
                // The direct cast throws if the master is not a DataSet. This method has no try,
                // so failures go to the caller's handler.
                DataSet ldsMTCEWFPlanDetails = (DataSet)lobjIBLAssessmentPlan.GetByID(lobjIEnvelope).GetMaster();
                if (ldsMTCEWFPlanDetails != null && ldsMTCEWFPlanDetails.Tables[0].Rows.Count > 0)
                {
                    // The stored type is selected first, because SetProbationPeriod below reads it
                    // to decide whether the months box is shown.
                    ddl_PlanType.SelectedValue = ldsMTCEWFPlanDetails.Tables[0].Rows[0]["PLN_ISPROBATIONARY"].ToString();
                    // A blank month value is shown as "0". A DBNull value also gives "" through
                    // ToString.
                    if (ldsMTCEWFPlanDetails.Tables[0].Rows[0]["PLN_EFFCTVEMONTHFR"].ToString() == "" || ldsMTCEWFPlanDetails.Tables[0].Rows[0]["PLN_EFFCTVEMONTHFR"].ToString() == null)
                        txt_Probation.Text = "0";
                    else
                        txt_Probation.Text = ldsMTCEWFPlanDetails.Tables[0].Rows[0]["PLN_EFFCTVEMONTHFR"].ToString();
                    // Runs after the type and months are set, so the box's visibility matches the
                    // stored type.
                    SetProbationPeriod();
                    // LoadStageGrid only sets DataSource, and the DataBind call right after it
                    // renders the stages.
                    LoadStageGrid();
                    GridView1.DataBind();
                    // These three set their grids' data sources from ddl_Plan's selected value.
                    // Retrieve or the grids' NeedDataSource events then bind them.
                    GetRules();
                    GetEmployeeGrade();
                    GetEmployeeJD();

                    // The status is set last, after the other loaders have run.
                    ddl_Status.SelectedValue = ldsMTCEWFPlanDetails.Tables[0].Rows[0]["PLN_STATUS"].ToString();
                }
                else
                {
                    // RefreshPlan puts the next free plan id into txt_PlanId, so the LoadStageGrid
                    // call below loads stages for that id.
                    RefreshPlan();
                    LoadStageGrid();
                    GridView1.DataBind();
                }
            }
        }
        #endregion

        #region "GetRules"
        /// <summary>
        /// Binds the plan rules. It adds Boolean columns for the checkboxes, where the text "1"
        /// means true and anything else means false. With no plan selected, id "0" is asked for.
        /// </summary>
        private void GetRules()
        {
            string id = "0";
            IBLAssessmentPlanRules lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
            IEnvelope lobjIEnvelope = new Envelope();
            // A DropDownList's SelectedValue is "" rather than null when nothing is selected, so
            // the empty test is the one that decides here.
            if (ddl_Plan.SelectedValue.ToString() != null && ddl_Plan.SelectedValue.ToString() != "")
                id = ddl_Plan.SelectedValue.ToString();
            else
                id = "0";
            lobjIEnvelope.SetMaster(id);

            // The set must contain a table. Tables[0] on an empty set throws, and GetRules has no
            // catch, so the error reaches the caller.
            DataSet ldsRules = (DataSet)lobjIBLAssessmentPlanRules.GetPlanRuleByPlanID(lobjIEnvelope).GetMaster();
            // The Boolean columns are added only when rows exist. An empty table is bound without
            // them.
            if (ldsRules.Tables[0].Rows.Count > 0)
            {
                // The grid checkboxes bind to these Boolean columns, and the BRClc_ source columns
                // stay in the table as they were loaded.
                ldsRules.Tables[0].Columns.Add("IsIncrement", System.Type.GetType("System.Boolean"));
                ldsRules.Tables[0].Columns.Add("IsTraining", System.Type.GetType("System.Boolean"));
                ldsRules.Tables[0].Columns.Add("IsPromotion", System.Type.GetType("System.Boolean"));
                ldsRules.Tables[0].Columns.Add("IsConfirmJob", System.Type.GetType("System.Boolean"));
                ldsRules.Tables[0].Columns.Add("IsExtndProbation", System.Type.GetType("System.Boolean"));
                ldsRules.Tables[0].Columns.Add("IsDeclineJob", System.Type.GetType("System.Boolean"));

                for (int count = 0; count < ldsRules.Tables[0].Rows.Count; count++)
                {
                    // For example, BRClc_IsIncrement "1" gives true, while "0", "" or a DBNull
                    // cell, whose ToString is "", all give false. The five tests below follow the
                    // same rule.
                    if (ldsRules.Tables[0].Rows[count]["BRClc_IsIncrement"].ToString() == "1")
                        ldsRules.Tables[0].Rows[count]["IsIncrement"] = true;
                    else
                        ldsRules.Tables[0].Rows[count]["IsIncrement"] = false;

                    if (ldsRules.Tables[0].Rows[count]["BRClc_IsTraining"].ToString() == "1")
                        ldsRules.Tables[0].Rows[count]["IsTraining"] = true;
                    else
                        ldsRules.Tables[0].Rows[count]["IsTraining"] = false;

                    if (ldsRules.Tables[0].Rows[count]["BRClc_IsPromotion"].ToString() == "1")
                        ldsRules.Tables[0].Rows[count]["IsPromotion"] = true;
                    else
                        ldsRules.Tables[0].Rows[count]["IsPromotion"] = false;

                    if (ldsRules.Tables[0].Rows[count]["BRClc_IsConfirmJob"].ToString() == "1")
                        ldsRules.Tables[0].Rows[count]["IsConfirmJob"] = true;
                    else
                        ldsRules.Tables[0].Rows[count]["IsConfirmJob"] = false;

                    if (ldsRules.Tables[0].Rows[count]["BRClc_IsExtndProbation"].ToString() == "1")
                        ldsRules.Tables[0].Rows[count]["IsExtndProbation"] = true;
                    else
                        ldsRules.Tables[0].Rows[count]["IsExtndProbation"] = false;

                    if (ldsRules.Tables[0].Rows[count]["BRClc_IsDeclineJob"].ToString() == "1")
                        ldsRules.Tables[0].Rows[count]["IsDeclineJob"] = true;
                    else
                        ldsRules.Tables[0].Rows[count]["IsDeclineJob"] = false;
                }
            }
            // Only DataSource is set here. Callers bind RadGrid3 themselves or let its
            // NeedDataSource event do it, and RadGrid3_Databound then switches its columns.
            RadGrid3.DataSource = ldsRules;
        }
        #endregion

        #region "GetEmployeeGrade"
        /// <summary>
        /// Binds the grade list for the selected plan and marks IS_SELECT when PLNGRD_SELECT is
        /// "1". The data set is also kept in Utilities.dsEmpGrade for the select-all handler.
        /// </summary>
        private void GetEmployeeGrade()
        {
            // The grade business object is used both through this typed interface here and through
            // IBLOperations in the select-all handler.
            IBLAssessmentPlanEmpGrade lobjPlanEmpGradeBL = PerformanceBLFactory.GetAssessmentPlanEmpGrade();
            IEnvelope lobjIEnvelope = new Envelope();
            int id = 0;
            try
            {
                if (ddl_Plan.SelectedValue.ToString() != null && ddl_Plan.SelectedValue.ToString() != "")
                {
                    // This throws if the selected value is not an integer. The catch below reports
                    // it and leaves the grid unbound.
                    id = Convert.ToInt32(ddl_Plan.SelectedValue.ToString());
                }
                else
                {
                    id = 0;
                }
                // The plan id travels as an int here, while GetRules sends it as text.
                lobjIEnvelope.SetMaster(id);
                DataSet ldsPlanEmpGrade = lobjPlanEmpGradeBL.GetByID(lobjIEnvelope).GetMaster() as DataSet;
                // An empty table is bound without IS_SELECT, and the select-all handler then finds
                // no rows to walk.
                if (ldsPlanEmpGrade.Tables.Count > 0 && ldsPlanEmpGrade.Tables[0].Rows.Count > 0)
                {
                    ldsPlanEmpGrade.Tables[0].Columns.Add("IS_SELECT", System.Type.GetType("System.Boolean"));

                    for (int count = 0; count < ldsPlanEmpGrade.Tables[0].Rows.Count; count++)
                    {
                        // For example, PLNGRD_SELECT "1" ticks the row, while "0" or a blank cell
                        // leaves it unticked.
                        if (ldsPlanEmpGrade.Tables[0].Rows[count]["PLNGRD_SELECT"].ToString() == "1")
                        {
                            ldsPlanEmpGrade.Tables[0].Rows[count]["IS_SELECT"] = true;
                        }
                        else
                        {
                            ldsPlanEmpGrade.Tables[0].Rows[count]["IS_SELECT"] = false;
                        }
                    }
                }
                // Only DataSource is set here. The grid binds it through its NeedDataSource event
                // or through Retrieve.
                grd_EmployeeGrade.DataSource = ldsPlanEmpGrade;
                // Chk_AllGrade_CheckedChanged reads this set instead of the grid rows, so it
                // always works on the set from the latest call to this method.
                Utilities.dsEmpGrade = ldsPlanEmpGrade;
            }
            catch (Exception _err)
            {
                
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion


        #region "SetRuleGridColumns"
        /// <summary>
        /// Switches the rule columns by plan type text. Non-probation plans show columns 5 to 9,
        /// and probation plans show columns 10 to 12. The indexes depend on the column order in the
        /// markup.
        /// </summary>
        private void SetRuleGridColumns()
        {
            // With no type selected, the columns are left as they were.
            if (ddl_PlanType.SelectedItem != null)
            {
                // This matches the displayed text exactly, so renaming the type text "Probation"
                // changes which columns appear.
                if (ddl_PlanType.SelectedItem.Text.ToString() != "Probation")
                {
                    RadGrid3.Columns[5].Display = true;
                    RadGrid3.Columns[6].Display = true;
                    RadGrid3.Columns[7].Display = true;
                    RadGrid3.Columns[8].Display = true;
                    RadGrid3.Columns[9].Display = true;
                    RadGrid3.Columns[10].Display = false;
                    RadGrid3.Columns[11].Display = false;
                    RadGrid3.Columns[12].Display = false;
                }
                else
                {
                    RadGrid3.Columns[5].Display = false;
                    RadGrid3.Columns[6].Display = false;
                    RadGrid3.Columns[7].Display = false;
                    RadGrid3.Columns[8].Display = false;
                    RadGrid3.Columns[9].Display = false;
                    RadGrid3.Columns[10].Display = true;
                    RadGrid3.Columns[11].Display = true;
                    RadGrid3.Columns[12].Display = true;
                }
            }
        }
        #endregion

        #region "RefrshPlans"
        /// <summary>
        /// Resets the form when the selected plan has no stored row. It takes the next free ids,
        /// reloads the related grids and sets the plan type to "12".
        /// </summary>
        private void RefreshPlan()
        {
            // Both lists are enabled so the user can choose another plan or a type for the new
            // one.
            ddl_Plan.Enabled = true;
            ddl_PlanType.Enabled = true;
            // The message is cleared first, so any error reported by the loaders below stays
            // visible.
            RefreshRule();

            // txt_PlanId now holds the next free plan id, which GetPlanData's caller then uses for
            // LoadStageGrid.
            CommonMethods.getmaxidplan(txt_PlanId);
            CommonMethods.getmaxidplanstage();
            CommonMethods.getmaxidSection();
            // These three loaders read ddl_Plan's selected value, which still names the plan that
            // had no stored row.
            GetRules();
            GetEmployeeGrade();
            GetEmployeeJD();
            ddl_PlanType.SelectedValue = "12";
            // The probation months are copied from the plan type value, so they become "12" here.
            txt_Probation.Text = ddl_PlanType.SelectedValue;
            // Type "12" is not "1", so SetProbationPeriod hides the months box.
            SetProbationPeriod();
        }
        #endregion

        #region "RefrshRule"
        /// <summary>
        /// Clears both status icons and the message text.
        /// </summary>
        private void RefreshRule()
        {
            // Both icons are hidden, so no result is shown until a later step sets one.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        #endregion

        #region "GetWorkFlow"
        /// <summary>
        /// Fills the workflow list with the workflows for entity 7. It runs on every request from
        /// Page_Load.
        /// </summary>
        private void GetWorkFlow()
        {
            // This has no try block, and Page_Load calls it before its own try, so a failing
            // workflow lookup ends the request.
            IBLWF lobjWFBL = WFBLFactory.GetWF();
            DataSet dsShifts = lobjWFBL.GetWFByEntityID(7).GetMaster() as DataSet;
            ddlWorkFlow.DataSource = dsShifts;
            ddlWorkFlow.DataTextField = "WF_TITLE";
            ddlWorkFlow.DataValueField = "WF_ID";
            // The list is bound again on every request, including postbacks, because Page_Load
            // calls this before its postback check.
            ddlWorkFlow.DataBind();
        }
        #endregion

        #region "DeleteRecord"
        /// <summary>
        /// Removes the selected plan. After a removal reports success, the page reloads the list,
        /// which falls back to the first plan, and rebinds every grid.
        /// </summary>
        private void DeleteRecord()
        {
            IBLAssessmentPlan lobjIBLAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope lobjIEnvelope = new Envelope();
            // The selected value is sent as text. With nothing selected, "" is sent.
            lobjIEnvelope.SetMaster(ddl_Plan.SelectedValue.ToString());

            // A zero or negative result leaves the page as it was, with no message. Exceptions
            // from Remove reach NewPlan_Click's catch.
            if (lobjIBLAssessmentPlan.Remove(lobjIEnvelope) > 0)
            {
                //Refresh Plans 
                GetPlans();
                // GetPlanData reads txt_PlanId, which GetPlans has just set or matched.
                GetPlanData();
                GetRules();
                GetEmployeeGrade();
                GetEmployeeJD();

                LoadStageGrid();
                GridView1.DataBind();
                // The job title lists are filled after the DataBind, because GetJobTitle works on
                // the stage grid rows that the bind creates.
                GetJobTitle();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
            }
        }
        #endregion

        #region "LoadStageGrid"
        /// <summary>
        /// Binds the stages of the plan in txt_PlanId and adds Boolean columns for the checkboxes.
        /// Blank, null or "0" values count as false. The result is also stored in
        /// Session["dsStage"].
        /// </summary>
        private void LoadStageGrid()
        {
            IBLAssessmentPlanStage lobjAssessmentPlanStageBL = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope lmsgRequest = new Envelope();
            DataSet ldsAssessmentPlanStage = new DataSet();

            int result = 0;
            int SelfAssessment = 0;
            int Executive = 0;

            try
            {
                // Reads txt_PlanId, so the stages loaded are those of whatever id the box holds,
                // including a next free id that has no stages yet.
                lmsgRequest.SetMaster(txt_PlanId.Text);
                ldsAssessmentPlanStage = lobjAssessmentPlanStageBL.GetPlanStageByPlanID(lmsgRequest).GetMaster() as DataSet;
                // These columns are added to a freshly loaded set each time. Calling this twice on
                // the same DataSet would fail on the duplicate column names.
                ldsAssessmentPlanStage.Tables[0].Columns.Add("SelfAssessment", System.Type.GetType("System.Boolean"));
                ldsAssessmentPlanStage.Tables[0].Columns.Add("PLNSTG_ISCOMMENTS", System.Type.GetType("System.Boolean"));
                ldsAssessmentPlanStage.Tables[0].Columns.Add("PlanStageRedo", System.Type.GetType("System.Boolean"));
                ldsAssessmentPlanStage.Tables[0].Columns.Add("PlanStageAvg", System.Type.GetType("System.Boolean"));
                ldsAssessmentPlanStage.Tables[0].Columns.Add("PLNSTG_ISREVIEWER1", System.Type.GetType("System.Boolean"));

                // Each row's flags are turned into Booleans. An empty stage table skips the loop
                // and binds with the new columns still empty.
                for (int count = 0; count < ldsAssessmentPlanStage.Tables[0].Rows.Count; count++)
                {
                    // For example, PLNSTG_REDO_TAG "1" gives true, while "0", "" or a DBNull cell
                    // gives false.
                    if (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_REDO_TAG"].ToString() == "1")
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PlanStageRedo"] = true;
                    else
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PlanStageRedo"] = false;

                    if (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_AVG_EXCLUDE_ZERO"].ToString() == "1")
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PlanStageAvg"] = true;
                    else
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PlanStageAvg"] = false;

                    // A DataRow cell is never C# null, since empty values come back as DBNull.
                    // DBNull gives "" through ToString, so it counts as false along with "" and
                    // "0".
                    if ((ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISINTERVIEW"] == null) || (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISINTERVIEW"].ToString().Trim() == "") || (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISINTERVIEW"].ToString().Trim() == "0"))
                    {
                        SelfAssessment = 0;
                    }
                    else
                    {
                        SelfAssessment = 1;
                    }

                    // The same rule as the interview flag applies: blank, DBNull or "0" gives
                    // false, and any other text, such as "2", gives true.
                    if ((ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"] == null) || (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"].ToString().Trim() == "") || (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"].ToString().Trim() == "0"))
                    {
                        Executive = 0;
                    }
                    else
                    {
                        Executive = 1;
                    }


                    // "Comments" drives the PLNSTG_ISCOMMENTS checkbox. The column name is kept as
                    // the grid binds it.
                    if ((ldsAssessmentPlanStage.Tables[0].Rows[count]["Comments"] == null) || (ldsAssessmentPlanStage.Tables[0].Rows[count]["Comments"].ToString().Trim() == "") || (ldsAssessmentPlanStage.Tables[0].Rows[count]["Comments"].ToString().Trim() == "0"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }

                    if (SelfAssessment == 1)
                    {
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["SelfAssessment"] = true;
                    }
                    else
                    {
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["SelfAssessment"] = false;
                    }

                    if (Executive == 1)
                    {
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER1"] = true;
                    }
                    else
                    {
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER1"] = false;
                    }

                    if (result == 1)
                    {
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISCOMMENTS"] = true;
                    }
                    else
                    {
                        ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISCOMMENTS"] = false;
                    }
                }
                // Only DataSource is set here. Callers bind the grid, or the grid binds itself
                // after NeedDataSource.
                GridView1.DataSource = ldsAssessmentPlanStage;

                // Each load replaces the set stored under this key, so it always holds the stages
                // from the latest call.
                Session["dsStage"] = ldsAssessmentPlanStage;

                // Utilities.Count is reset after every stage load, and
                // GridView1_DetailTableDataBind does the same after each sections load.
                Utilities.Count = 0;
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion

        #region "CheckValidateReviewer"
        /// <summary>
        /// Reads the reviewer flag from the plan stages into result. Each row overwrites result, so
        /// the value comes from the last row visited.
        /// </summary>
        private int CheckValidateReviewer()
        {
            IBLAssessmentPlanStage lobjAssessmentPlanStageBL = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope lmsgRequest = new Envelope();
            DataSet ldsAssessmentPlanStage = new DataSet();
            int result = 0;

            try
            {
                // The plan id comes from txt_PlanId, as in LoadStageGrid.
                lmsgRequest.SetMaster(txt_PlanId.Text);
                // The as-cast yields null if the master is not a DataSet, and Tables then throws
                // into the catch below, leaving result at 0.
                ldsAssessmentPlanStage = lobjAssessmentPlanStageBL.GetPlanStageByPlanID(lmsgRequest).GetMaster() as DataSet;

                for (int count = 0; count < ldsAssessmentPlanStage.Tables[0].Rows.Count - 1; count++)
                {

                    if ((ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"] == null) || (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"].ToString().Trim() == "") || (ldsAssessmentPlanStage.Tables[0].Rows[count]["PLNSTG_ISREVIEWER"].ToString().Trim() == "0"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
            // Returns 0 when the plan has no stages or when the lookup fails.
            return result;
        }
        #endregion

        #region "Refresh URL"
        /// <summary>
        /// Reapplies the toolbar and menus after a save or a delete. The "M" and "S" query values
        /// must be numeric.
        /// </summary>
        private void RefreshUrl()
        {
            // The same two buttons are passed as in Page_Load.
            UXUtilities.Refresh(new LinkButton[] { SaveChanges, NewPlan });
            // Unlike Page_Load, which passes the fixed module 2, this takes the module from the
            // "M" query value. A missing or non-numeric value makes int.Parse throw to the caller.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion

        #region "RETRIEVE"
        /// <summary>
        /// Reloads everything for the selected plan. The explicit DataBind calls are needed because
        /// the loaders only set the DataSource.
        /// </summary>
        private void Retrieve()
        {
            // GetPlanData reads txt_PlanId, which the caller has just set from ddl_Plan.
            GetPlanData();
            GetRules();
            GetEmployeeGrade();
            GetEmployeeJD();
            // The three loaders only set data sources, so these calls render the rules, grades and
            // JDs for the plan just chosen.
            RadGrid3.DataBind();
            grd_EmployeeGrade.DataBind();
            grd_EmployeeJD.DataBind();
            // The columns are switched after the rule grid binds, so they match the type that
            // GetPlanData has just loaded.
            SetRuleGridColumns();
            // Clearing here removes any message the loaders set. RestrictSchedule, which the
            // caller runs next, can still put up the lock message afterwards.
            RefreshRule();
        }
        #endregion

        #region "RestrictSchedule"
        /// <summary>
        /// Turns off Save when the schedule lookup for the plan returns more than one row, and
        /// shows the lock message.
        /// </summary>
        private void RestrictSchedule(string pln_id)
        {
            IBLAssessmentPlanRules lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
            IEnvelope lobjIEnvelope = new Envelope();
            // The direct cast throws if the master is not a DataSet. The caller's catch then shows
            // the error.
            DataSet dsPlanSchedule = (DataSet)lobjIBLAssessmentPlanRules.GetRestrictSchedule(pln_id).GetMaster();

            // The lock here needs at least two rows. For example, one schedule row leaves Save
            // enabled.
            if (dsPlanSchedule.Tables[0].Rows.Count > 1)
            {
                SaveChanges.Enabled = false;
                // The lock message is set with the Success type. The error icon is not shown.
                Utilities.SetMessage(lblMessage, "You cannot edit this form. Schedule is already generated on it", MessageType.Success);
            }
        }
        #endregion
        
        #region"Copy Plan Form"
        /// <summary>
        /// Copies entire plan like stages,sections,paper params,rules
        /// </summary>
        /// <param name="_PlanId"></param>
        /// <returns></returns>
        private int CopyForm(string _PlanId)
        {
            IBLAssessmentPlan lobjIBLAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan();
            IBLAssessmentPlanStage lobjAssessmentPlanStageBL = PerformanceBLFactory.GetAssessmentPlaneStage();
            IBLAssessmentPlanSection lobjAssessmentPlanSectionBL = PerformanceBLFactory.GetAssesmentPlanSection();
            IBLAssessmentPaperParam lobjAssessmentPaperParamBL = PerformanceBLFactory.GetAssessmentPaperParam();
            IBLAssessmentPlanRules lobjAssessmentPlanRulesBL = PerformanceBLFactory.GetAssessmentPlanRule();
            IEnvelope lobjIEnvelope = new Envelope();

            AssessmentPlanSchema lobjAssessmentPlanSchema = new AssessmentPlanSchema();
            AssessmentPlanStageSchema lobjAssessmentPlanStageSchema = new AssessmentPlanStageSchema();
            AssessmentPlanSectionSchema lobjAssessmentPlanSectionSchema = new AssessmentPlanSectionSchema();
            AssessmentPaperParamSchema lobjPaperParamSchema = new AssessmentPaperParamSchema();
            AssessmentPlanRuleSchema lobjRulesSchema = new AssessmentPlanRuleSchema();

            DataSet dtPlans = new DataSet();
            DataSet dtPlanStages = new DataSet();
            DataSet dtPlanSections = new DataSet();
            DataSet dtPaperParams = new DataSet();
            DataSet dtRules = new DataSet();

            int PlannId = 0;
            int result;

            try
            {
                // The source plan id is sent as text. The same envelope is reused for every lookup
                // and insert below, with its master reset each time.
                lobjIEnvelope.SetMaster(_PlanId);
                // The as-cast leaves null if the master is not a DataSet. The Tables check below
                // would then throw into the catch.
                dtPlans = lobjIBLAssessmentPlan.GetByID(lobjIEnvelope).GetMaster() as DataSet;

                // The new plan id is taken from the current maximum before the insert. The same
                // number also becomes the padded plan code and the suffix of the copied title.
                PlannId = CommonMethods.GetMaxPlanId();

                // Starts as the plain number, for example "23", and is padded below.
                string planCode = (PlannId).ToString();

                // This left-pads the plan code to at least four characters, for example id 23
                // becomes "0023". Ids of four or more digits are left unchanged.
                while (planCode.Length < 4)
                {
                    if (planCode.Length < 4)
                        planCode = "0" + planCode;
                    else
                    {
                        break;
                    }
                }

                if (dtPlans.Tables.Count > 0 && dtPlans.Tables[0].Rows.Count > 0)
                {
                    // The new plan's id is the number fetched above, not an id returned by the
                    // insert.
                    lobjAssessmentPlanSchema.PlanID = PlannId.ToString();
                    lobjAssessmentPlanSchema.PlanCode = planCode;

                    if ((dtPlans.Tables[0].Rows[0]["PLN_TITLE"] == null) || (dtPlans.Tables[0].Rows[0]["PLN_TITLE"].ToString() == ""))
                    {
                        // A source plan with no title gets a title built only from the code, for
                        // example "Copy (0023) ".
                        lobjAssessmentPlanSchema.PlanTitle = "Copy (" + planCode + ") ";
                    }
                    else
                    {
                        // The copy keeps the source title and adds the code, for example
                        // "Appraisal - Copy (0023) ".
                        lobjAssessmentPlanSchema.PlanTitle = dtPlans.Tables[0].Rows[0]["PLN_TITLE"].ToString() + " - Copy (" + planCode + ") ";
                    }
                    // The copy is always created under the current company, not under the company
                    // of the source row.
                    lobjAssessmentPlanSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID()); ;
                    // Module, type and months come from the source row, unlike the company, which
                    // comes from the current company.
                    lobjAssessmentPlanSchema.ModuleId = dtPlans.Tables[0].Rows[0]["MODULE_ID"].ToString();
                    lobjAssessmentPlanSchema.IsProbationary = dtPlans.Tables[0].Rows[0]["PLN_ISPROBATIONARY"].ToString();
                    lobjAssessmentPlanSchema.EffectiveMonthFrom = dtPlans.Tables[0].Rows[0]["PLN_EFFCTVEMONTHFR"].ToString();

                    lobjIEnvelope.SetMaster(lobjAssessmentPlanSchema);
                    // A result other than 1 skips the stages and sections, but the rules below are
                    // still copied under the new plan id.
                    result = lobjIBLAssessmentPlan.Insert(lobjIEnvelope);

                    // Stages, sections and parameters are copied only when the plan header insert
                    // returned exactly 1.
                    if (result == 1)
                    {
                        //Copy Stages

                        lobjIEnvelope.SetMaster(_PlanId);
                        // The envelope's master was set back to the source plan id just before
                        // this lookup.
                        dtPlanStages = lobjAssessmentPlanStageBL.GetStagesByPlanID(lobjIEnvelope).GetMaster() as DataSet;

                        // The stage ids for the copied plan start at the current maximum stage id.
                        // Each copied stage takes the next id in order, and its sections point
                        // back to it through AssessmentPlanStageID.
                        int PlannStageId = CommonMethods.GetMaxPlanStageId();

                        // The upper bound is Count - 1 with <=, so every stage row is visited. An
                        // empty table skips the loop.
                        for (int count = 0; count <= dtPlanStages.Tables[0].Rows.Count - 1; count++)
                        {
                            // One stage schema object is reused for every row. Each field assigned
                            // here is assigned again on every pass, so no value from the previous
                            // row carries over.
                            lobjAssessmentPlanStageSchema.ID = PlannStageId.ToString();
                            lobjAssessmentPlanStageSchema.AssessmentPlaneID = PlannId.ToString();

                            // A blank cell arrives as DBNull, whose ToString is "", so the blank
                            // branch is taken and "" is stored. The same rule holds for every
                            // field copied below.
                            if ((dtPlanStages.Tables[0].Rows[count]["PLNSTG_TITLE"] == null) || (dtPlanStages.Tables[0].Rows[count]["PLNSTG_TITLE"].ToString() == ""))
                            {
                                lobjAssessmentPlanStageSchema.Title = "";
                            }
                            else
                            {
                                lobjAssessmentPlanStageSchema.Title = dtPlanStages.Tables[0].Rows[count]["PLNSTG_TITLE"].ToString();
                            }

                            if ((dtPlanStages.Tables[0].Rows[count]["PLNSTG_DUEAFTER"] == null) || (dtPlanStages.Tables[0].Rows[count]["PLNSTG_DUEAFTER"].ToString() == ""))
                            {
                                lobjAssessmentPlanStageSchema.DueAfter = "";
                            }
                            else
                            {
                                lobjAssessmentPlanStageSchema.DueAfter = dtPlanStages.Tables[0].Rows[count]["PLNSTG_DUEAFTER"].ToString();
                            }

                            if ((dtPlanStages.Tables[0].Rows[count]["PLNSTG_MINSCORE"] == null) || (dtPlanStages.Tables[0].Rows[count]["PLNSTG_MINSCORE"].ToString() == ""))
                            {
                                lobjAssessmentPlanStageSchema.MinScore = "";
                            }
                            else
                            {
                                lobjAssessmentPlanStageSchema.MinScore = dtPlanStages.Tables[0].Rows[count]["PLNSTG_MINSCORE"].ToString();
                            }

                            if ((dtPlanStages.Tables[0].Rows[count]["PLNSTG_SORTORDER"] == null) || (dtPlanStages.Tables[0].Rows[count]["PLNSTG_SORTORDER"].ToString() == ""))
                            {
                                lobjAssessmentPlanStageSchema.SortOrder = "";
                            }
                            else
                            {
                                lobjAssessmentPlanStageSchema.SortOrder = dtPlanStages.Tables[0].Rows[count]["PLNSTG_SORTORDER"].ToString();
                            }

                            // Each copied stage takes the current company, as the plan header
                            // does.
                            lobjAssessmentPlanStageSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                            if ((dtPlanStages.Tables[0].Rows[count]["PLNSTG_ISINTERVIEW"] == null) || (dtPlanStages.Tables[0].Rows[count]["PLNSTG_ISINTERVIEW"].ToString() == ""))
                            {
                                lobjAssessmentPlanStageSchema.IsInterView = "";
                            }
                            else
                            {
                                lobjAssessmentPlanStageSchema.IsInterView = dtPlanStages.Tables[0].Rows[count]["PLNSTG_ISINTERVIEW"].ToString();
                            }

                            if ((dtPlanStages.Tables[0].Rows[count]["PLNSTG_ISCOMMENTS"] == null) || (dtPlanStages.Tables[0].Rows[count]["PLNSTG_ISCOMMENTS"].ToString() == ""))
                            {
                                lobjAssessmentPlanStageSchema.IsComments = "";
                            }
                            else
                            {
                                lobjAssessmentPlanStageSchema.IsComments = dtPlanStages.Tables[0].Rows[count]["PLNSTG_ISCOMMENTS"].ToString();
                            }

                            result = 0;
                            lobjIEnvelope.SetMaster(lobjAssessmentPlanStageSchema);
                            // The result is reset before each insert, so the check below sees only
                            // this stage's insert.
                            result = lobjAssessmentPlanStageBL.Insert(lobjIEnvelope);

                            if (result == 1)
                            {

                                // The sections are read from the source stage id in the source
                                // row, while they are written under the new stage id.
                                string planStageID = dtPlanStages.Tables[0].Rows[count]["PLNSTG_ID"].ToString();

                                //Insert Sections
                                lobjIEnvelope.SetMaster(planStageID);
                                // The as-cast yields null if the master is not a DataSet, and
                                // reading Tables then throws into the catch, which removes the new
                                // plan.
                                dtPlanSections = lobjAssessmentPlanSectionBL.GetPlanSectionByStageID(lobjIEnvelope).GetMaster() as DataSet;

                                // The section ids for the copied stage start at the current
                                // maximum. PlannSectionId is advanced once per source section row,
                                // whether or not that section's insert returned 1. The copied
                                // paper parameters are then tied to that same id through
                                // SectionId.
                                int PlannSectionId = CommonMethods.GetMaxPlanSectionId();

                                for (int count1 = 0; count1 <= dtPlanSections.Tables[0].Rows.Count - 1; count1++)
                                {
                                    // One section schema object is reused for every section row,
                                    // as the stage object is for stages.
                                    lobjAssessmentPlanSectionSchema.ID = PlannSectionId.ToString();
                                    // The copied section points to the new stage id, not to the
                                    // source stage. This is why PlannStageId is advanced only
                                    // after the sections of the stage are copied.
                                    lobjAssessmentPlanSectionSchema.AssessmentPlanStageID = PlannStageId.ToString();

                                    if ((dtPlanSections.Tables[0].Rows[count1]["PLNSCT_TITLE"] == null) || (dtPlanSections.Tables[0].Rows[count1]["PLNSCT_TITLE"].ToString() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.Title = "";
                                    }
                                    else
                                    {
                                        lobjAssessmentPlanSectionSchema.Title = dtPlanSections.Tables[0].Rows[count1]["PLNSCT_TITLE"].ToString();
                                    }

                                    if ((dtPlanSections.Tables[0].Rows[count1]["PLNSCT_EXTERNALENTITY"] == null) || (dtPlanSections.Tables[0].Rows[count1]["PLNSCT_EXTERNALENTITY"].ToString() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.ExternalEntity = "";
                                    }
                                    else
                                    {
                                        lobjAssessmentPlanSectionSchema.ExternalEntity = dtPlanSections.Tables[0].Rows[count1]["PLNSCT_EXTERNALENTITY"].ToString();
                                    }

                                    // Copied sections also take the current company.
                                    lobjAssessmentPlanSectionSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                    if ((dtPlanSections.Tables[0].Rows[count1]["ENTREF_ID"] == null) || (dtPlanSections.Tables[0].Rows[count1]["ENTREF_ID"].ToString() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.EntityRefrenceId = "";
                                    }
                                    else
                                    {
                                        lobjAssessmentPlanSectionSchema.EntityRefrenceId = dtPlanSections.Tables[0].Rows[count1]["ENTREF_ID"].ToString();
                                    }

                                    if ((dtPlanSections.Tables[0].Rows[count1]["PLNSCT_WEIGHTAGE"] == null) || (dtPlanSections.Tables[0].Rows[count1]["PLNSCT_WEIGHTAGE"].ToString() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.PlanSectionWeitage = "";
                                    }
                                    else
                                    {
                                        lobjAssessmentPlanSectionSchema.PlanSectionWeitage = dtPlanSections.Tables[0].Rows[count1]["PLNSCT_WEIGHTAGE"].ToString();
                                    }

                                    // A blank value for decimal rating is stored as 0 in the copy.
                                    // Any other value must parse as an integer, or Convert throws
                                    // and the whole copy is rolled back in the catch.
                                    if ((dtPlanSections.Tables[0].Rows[count1]["PLNSCT_ALLOWRATINGINDEC"] == null) || (dtPlanSections.Tables[0].Rows[count1]["PLNSCT_ALLOWRATINGINDEC"].ToString().Trim() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.AllowRatingInDecimal = 0;
                                    }
                                    else
                                    {
                                        lobjAssessmentPlanSectionSchema.AllowRatingInDecimal = Convert.ToInt32(dtPlanSections.Tables[0].Rows[count1]["PLNSCT_ALLOWRATINGINDEC"].ToString());
                                    }

                                    if ((dtPlanSections.Tables[0].Rows[count1]["PLNSCT_TNARATE_DECIMAL"] == null) || (dtPlanSections.Tables[0].Rows[count1]["PLNSCT_TNARATE_DECIMAL"].ToString().Trim() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.TNARate_Decimal = 0;
                                    }
                                    else
                                    {
                                        // As with the decimal rating flag, a blank value stores 0,
                                        // and any other value must parse as an integer or the copy
                                        // is rolled back.
                                        lobjAssessmentPlanSectionSchema.TNARate_Decimal = Convert.ToInt32(dtPlanSections.Tables[0].Rows[count1]["PLNSCT_TNARATE_DECIMAL"].ToString());
                                    }

                                    if ((dtPlanSections.Tables[0].Rows[count1]["PLNSCT_PRCNTRATING"] == null) || (dtPlanSections.Tables[0].Rows[count1]["PLNSCT_PRCNTRATING"].ToString().Trim() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.AllowPrntRating = 0;
                                    }
                                    else
                                    {
                                        // The percentage flag follows the same rule: blank stores
                                        // 0, and text that is not an integer throws.
                                        lobjAssessmentPlanSectionSchema.AllowPrntRating = Convert.ToInt32(dtPlanSections.Tables[0].Rows[count1]["PLNSCT_PRCNTRATING"].ToString());
                                    }

                                    // MaxRating is converted from the raw cell value, not from its
                                    // string form. A value that cannot be converted to an integer
                                    // throws and triggers the rollback.
                                    if ((dtPlanSections.Tables[0].Rows[count1]["PLNSCT_MAXRATING"] == null) || (dtPlanSections.Tables[0].Rows[count1]["PLNSCT_MAXRATING"].ToString() == ""))
                                    {
                                        lobjAssessmentPlanSectionSchema.MaxRating = 0;
                                    }
                                    else
                                    {
                                        lobjAssessmentPlanSectionSchema.MaxRating = Convert.ToInt32(dtPlanSections.Tables[0].Rows[count1]["PLNSCT_MAXRATING"]);
                                    }


                                    result = 0;
                                    lobjIEnvelope.SetMaster(lobjAssessmentPlanSectionSchema);
                                    // A section insert that does not return 1 skips that section's
                                    // paper parameters.
                                    result = lobjAssessmentPlanSectionBL.Insert(lobjIEnvelope);

                                    if (result == 1)
                                    {
                                        //Insert Paper params
                                        string plannSection = dtPlanSections.Tables[0].Rows[count1]["PLNSCT_ID"].ToString();

                                        lobjIEnvelope.SetMaster(plannSection);
                                        // Parameters are read under the source section id and
                                        // written under the new section id.
                                        dtPaperParams = lobjAssessmentPaperParamBL.GetPaperParamBySection(lobjIEnvelope).GetMaster() as DataSet;

                                        // The paper parameter ids for this copied section start at
                                        // the current maximum and go up by one for each parameter
                                        // row inserted below.
                                        int AsessmentPaperParam = CommonMethods.GetMaxPlanSecPaperParmId();

                                        for (int count2 = 0; count2 <= dtPaperParams.Tables[0].Rows.Count - 1; count2++)
                                        {
                                            // One parameter schema object is reused, and its id is
                                            // set again for every row.
                                            lobjPaperParamSchema.PaperParamId = AsessmentPaperParam.ToString();

                                            string ParamCode = "0" + AsessmentPaperParam;

                                            // Left-pads the paper parameter code with zeros while
                                            // it is shorter than four characters. The code already
                                            // starts with one "0" prefix, so id 7 becomes "07" and
                                            // then "0007", and id 12 becomes "012" and then
                                            // "0012".
                                            while (ParamCode.Length < 4)
                                            {
                                                if (ParamCode.Length < 4)
                                                    ParamCode = "0" + ParamCode;
                                            }

                                            // The padded code goes with the new parameter id, not
                                            // with the source parameter's code.
                                            lobjPaperParamSchema.paramCode = ParamCode;

                                            if ((dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_TITLE"] == null) || (dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_TITLE"].ToString() == ""))
                                            {
                                                lobjPaperParamSchema.ParamTitle = "";
                                            }
                                            else
                                            {
                                                lobjPaperParamSchema.ParamTitle = dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_TITLE"].ToString();
                                            }

                                            if ((dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_DESCRIPTION"] == null) || (dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_DESCRIPTION"].ToString() == ""))
                                            {
                                                lobjPaperParamSchema.ParamDescription = "";
                                            }
                                            else
                                            {
                                                lobjPaperParamSchema.ParamDescription = dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_DESCRIPTION"].ToString();
                                            }

                                            if ((dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_LINK"] == null) || (dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_LINK"].ToString() == ""))
                                            {
                                                lobjPaperParamSchema.ParamLink = "";
                                            }
                                            else
                                            {
                                                lobjPaperParamSchema.ParamLink = dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_LINK"].ToString();
                                            }

                                            if ((dtPaperParams.Tables[0].Rows[count2]["ENTREF_ID"] == null) || (dtPaperParams.Tables[0].Rows[count2]["ENTREF_ID"].ToString() == ""))
                                            {
                                                lobjPaperParamSchema.RefrenceId = "";
                                            }
                                            else
                                            {
                                                lobjPaperParamSchema.RefrenceId = dtPaperParams.Tables[0].Rows[count2]["ENTREF_ID"].ToString();
                                            }

                                            if ((dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_WEIGHTAGE"] == null) || (dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_WEIGHTAGE"].ToString() == ""))
                                            {
                                                lobjPaperParamSchema.Weightage = "";
                                            }
                                            else
                                            {
                                                lobjPaperParamSchema.Weightage = dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_WEIGHTAGE"].ToString();
                                            }

                                            // Copied parameters also take the current company.
                                            lobjPaperParamSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                                            // This ties the parameter to the new section id that
                                            // was inserted just above. PlannSectionId is advanced
                                            // only after this loop ends.
                                            lobjPaperParamSchema.SectionId = PlannSectionId;

                                            if ((dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_CORRECTCHOICE"] == null) || (dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_CORRECTCHOICE"].ToString() == ""))
                                            {
                                                lobjPaperParamSchema.CorrectChoice = "";
                                            }
                                            else
                                            {
                                                lobjPaperParamSchema.CorrectChoice = dtPaperParams.Tables[0].Rows[count2]["ASTPPRPARM_CORRECTCHOICE"].ToString();
                                            }

                                            result = 0;
                                            lobjIEnvelope.SetMaster(lobjPaperParamSchema);
                                            // The parameter insert result is not checked. The id
                                            // advances on the next line whatever the insert
                                            // returned.
                                            result = lobjAssessmentPaperParamBL.Insert(lobjIEnvelope);
                                            AsessmentPaperParam++;
                                        }

                                    }
                                    // The section id advances even when the section insert did not
                                    // return 1, so the next copied section never reuses this id.
                                    PlannSectionId++;
                                }
                            }
                            // The stage id advances even when the stage insert did not return 1,
                            // so each source stage row takes one id in sequence.
                            PlannStageId++;
                        }
                    }
                    //Rules
                    lobjIEnvelope.SetMaster(_PlanId);
                    // dtPlans is reused here to hold the rule rows. The plan header row is not
                    // read again after this point.
                    dtPlans = lobjAssessmentPlanRulesBL.GetPlanRuleByPlanID(lobjIEnvelope).GetMaster() as DataSet;

                    // The rule ids start at the current maximum and go up by one for each rule row
                    // inserted.
                    int planRulesId = CommonMethods.GetMaxPlanRulesId();

                    // For example, with three rule rows and a starting id of 40, the copies get
                    // ids 40, 41 and 42.
                    for (int count = 0; count <= dtPlans.Tables[0].Rows.Count - 1; count++)
                    {
                        lobjRulesSchema.ID = planRulesId.ToString();
                        // Every copied rule points at the new plan id.
                        lobjRulesSchema.PlanId = PlannId.ToString();

                        // Blank score and flag cells store "" in the copy, by the same
                        // DBNull-to-empty rule as the stages.
                        if ((dtPlans.Tables[0].Rows[count]["BRClc_ScoreMin"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_ScoreMin"].ToString() == ""))
                        {
                            lobjRulesSchema.MinScore = "";
                        }
                        else
                        {
                            lobjRulesSchema.MinScore = dtPlans.Tables[0].Rows[count]["BRClc_ScoreMin"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_ScoreMax"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_ScoreMax"].ToString() == ""))
                        {
                            lobjRulesSchema.MaxScore = "";
                        }
                        else
                        {
                            lobjRulesSchema.MaxScore = dtPlans.Tables[0].Rows[count]["BRClc_ScoreMax"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IncrPercentage"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IncrPercentage"].ToString() == ""))
                        {
                            lobjRulesSchema.IncrementPercentage = "";
                        }
                        else
                        {
                            lobjRulesSchema.IncrementPercentage = dtPlans.Tables[0].Rows[count]["BRClc_IncrPercentage"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IncrAbsolute"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IncrAbsolute"].ToString() == ""))
                        {
                            lobjRulesSchema.IncrementAbsolute = "";
                        }
                        else
                        {
                            lobjRulesSchema.IncrementAbsolute = dtPlans.Tables[0].Rows[count]["BRClc_IncrAbsolute"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IsIncrement"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IsIncrement"].ToString() == ""))
                        {
                            lobjRulesSchema.IsIncrement = "";
                        }
                        else
                        {
                            lobjRulesSchema.IsIncrement = dtPlans.Tables[0].Rows[count]["BRClc_IsIncrement"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IsPromotion"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IsPromotion"].ToString() == ""))
                        {
                            lobjRulesSchema.IsPromotion = "";
                        }
                        else
                        {
                            lobjRulesSchema.IsPromotion = dtPlans.Tables[0].Rows[count]["BRClc_IsPromotion"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IsTraining"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IsTraining"].ToString() == ""))
                        {
                            lobjRulesSchema.IsTraining = "";
                        }
                        else
                        {
                            lobjRulesSchema.IsTraining = dtPlans.Tables[0].Rows[count]["BRClc_IsTraining"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IsConfirmJob"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IsConfirmJob"].ToString() == ""))
                        {
                            lobjRulesSchema.IsConfirmJob = "";
                        }
                        else
                        {
                            lobjRulesSchema.IsConfirmJob = dtPlans.Tables[0].Rows[count]["BRClc_IsConfirmJob"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IsExtndProbation"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IsExtndProbation"].ToString() == ""))
                        {
                            lobjRulesSchema.IsExtendProbation = "";
                        }
                        else
                        {
                            lobjRulesSchema.IsExtendProbation = dtPlans.Tables[0].Rows[count]["BRClc_IsExtndProbation"].ToString();
                        }

                        if ((dtPlans.Tables[0].Rows[count]["BRClc_IsDeclineJob"] == null) || (dtPlans.Tables[0].Rows[count]["BRClc_IsDeclineJob"].ToString() == ""))
                        {
                            lobjRulesSchema.IsDeclineJob = "";
                        }
                        else
                        {
                            lobjRulesSchema.IsDeclineJob = dtPlans.Tables[0].Rows[count]["BRClc_IsDeclineJob"].ToString();
                        }

                        // Copied rules also take the current company.
                        lobjRulesSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());


                        result = 0;
                        lobjIEnvelope.SetMaster(lobjRulesSchema);
                        // The rule insert result is not checked, and the id advances on the next
                        // line either way.
                        result = lobjAssessmentPlanRulesBL.Insert(lobjIEnvelope);
                        planRulesId++;
                    }
                }
                else
                {
                    // The source plan was not found, so 0 is returned and no copy was made.
                    PlannId = 0;
                }
            }
            catch (Exception _err)
            {
                // On any failure, the newly numbered plan is removed so that a partial copy is not
                // left behind. If the failure happened before PlannId was assigned, the removal is
                // asked for with id 0.
                IBLAssessmentPlan lobjIBLAssessmentPlan_ = PerformanceBLFactory.GetAssessmentPlan();
                IEnvelope lobjIEnvelope_ = new Envelope();
                // PlannId still holds 0 if the failure came before GetMaxPlanId returned.
                lobjIEnvelope_.SetMaster(PlannId.ToString());

                // The removal result is not acted on. The error message below is shown whatever it
                // returned.
                if (lobjIBLAssessmentPlan_.Remove(lobjIEnvelope_) > 0)
                {
                }

                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
                // Returning 0 tells Page_Load that the copy failed. Page_Load then falls back to
                // the id from the query string.
                return (0);
            }
            // Returns the new plan id. A header insert that returned something other than 1 still
            // returns that id, because only an exception or a missing source plan gives 0.
            return PlannId;
        }
        #endregion
        #region "GetEmployeeJD"
        /// <summary>
        /// Provide the list of all Employee JD
        /// </summary>
        private void GetEmployeeJD()
        {
            // Follows the same steps as GetEmployeeGrade, but for JD links, with PLNJD_SELECT
            // marking the ticked rows.
            IBLAssessmentPlanEmpJD lobjPlanEmpJDBL = PerformanceBLFactory.GetAssessmentPlanEmpJD();
            IEnvelope lobjIEnvelope = new Envelope();
            int id = 0;
            try
            {
                if (ddl_Plan.SelectedValue.ToString() != null && ddl_Plan.SelectedValue.ToString() != "")
                {
                    // A non-numeric selected value throws here, and the catch below reports it and
                    // leaves the JD grid unbound.
                    id = Convert.ToInt32(ddl_Plan.SelectedValue.ToString());
                }
                else
                {
                    id = 0;
                }
                lobjIEnvelope.SetMaster(id);
                DataSet ldsPlanEmpJD = lobjPlanEmpJDBL.GetByID(lobjIEnvelope).GetMaster() as DataSet;
                // An empty table is bound without IS_SELECT, and the select-all handler then finds
                // no rows to walk.
                if (ldsPlanEmpJD.Tables.Count > 0 && ldsPlanEmpJD.Tables[0].Rows.Count > 0)
                {
                    ldsPlanEmpJD.Tables[0].Columns.Add("IS_SELECT", System.Type.GetType("System.Boolean"));

                    for (int count = 0; count < ldsPlanEmpJD.Tables[0].Rows.Count; count++)
                    {
                        // For example, PLNJD_SELECT "1" ticks the row, and any other text leaves
                        // it unticked.
                        if (ldsPlanEmpJD.Tables[0].Rows[count]["PLNJD_SELECT"].ToString() == "1")
                        {
                            ldsPlanEmpJD.Tables[0].Rows[count]["IS_SELECT"] = true;
                        }
                        else
                        {
                            ldsPlanEmpJD.Tables[0].Rows[count]["IS_SELECT"] = false;
                        }
                    }
                }
                grd_EmployeeJD.DataSource = ldsPlanEmpJD;
                // Chk_AllJD_CheckedChanged reads this stored set instead of the grid rows.
                Utilities.dsEmpJD = ldsPlanEmpJD;
            }
            catch (Exception _err)
            {

                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion

        #region "Show/Hide Filter"
        /// <summary>
        /// This function shows/hides grid view filter based on configuration settings
        /// </summary>
        private void ShowHideFilter()
        {
            // The setting key is "GriFilter" as written. A value of "0" collapses the filter rows
            // of every grid.
            string GridFilter = System.Configuration.ConfigurationManager.AppSettings["GriFilter"];
            // A missing key gives null, which takes the else branch.
            if (GridFilter == "0")
            {
                this.GridView1.MasterTableView.IsFilterItemExpanded = false;
                this.RadGrid3.MasterTableView.IsFilterItemExpanded = false;
                this.grd_EmployeeGrade.MasterTableView.IsFilterItemExpanded = false;
                this.grd_EmployeeJD.MasterTableView.IsFilterItemExpanded = false;
            }
            else
            {
                // Only in this branch are the filter menus made visible for the stage, rule and
                // grade grids.
                this.GridView1.FilterMenu.Visible = true;
                this.RadGrid3.FilterMenu.Visible = true;
                this.grd_EmployeeGrade.FilterMenu.Visible = true;
                // The position grid keeps its filter row collapsed in both branches.
                this.grd_EmployeeJD.MasterTableView.IsFilterItemExpanded = false;               
            }
        }
        #endregion
        #region "EVENTS"

        #region "Toolbar"
        /// <summary>
        /// Deletes the assessment plan record and resets the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void NewPlan_Click(object sender, System.EventArgs e)
        {
            // The inner try catches failures from DeleteRecord and RefreshUrl. The outer message
            // about child records is shown only if that inner error handling itself throws.
            try
            {
                bool del = false;
                try
                {
                    // DeleteRecord removes the selected plan and reloads every list. RefreshUrl
                    // runs only if it did not throw.
                    DeleteRecord();
                    RefreshUrl();
                }
                catch (Exception x)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (x.Message.Trim().ToString().Length < 60)
                    {
                        Utilities.SetMessage(lblMessage, x.Message.ToString(), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, x.Message.Substring(0, 60), MessageType.Error);
                    }
                }
            }
            catch (Exception x)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                
                Utilities.SetMessage(lblMessage, "Record can't be deleted, please delete child records", MessageType.Error);
                // RefreshUrl is called inside this catch too, so a missing M or S value here
                // throws out of the handler.
                RefreshUrl();
            }
        }
        /// <summary>
        /// Saves the header and then rebinds every list. GetPlans runs after SavePlans so that its
        /// display text follows the checked_ value set during the save.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                SavePlans();
                // SavePlans has set txt_PlanId to the saved or new id, so GetPlans selects that
                // plan in the rebuilt list.
                GetPlans();
                // These loaders read ddl_Plan's selected value, which GetPlans has just set.
                GetRules();
                GetEmployeeGrade();
                GetEmployeeJD();

                LoadStageGrid();
                // The stage grid is the only one bound here. The other grids bind through their
                // NeedDataSource events.
                GridView1.DataBind();
                // After an edit, SavePlans has already called RefreshUrl, so it runs twice in that
                // case.
                RefreshUrl();
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
                // RefreshUrl runs in the catch as well. If M or S is missing it throws again, this
                // time out of the handler.
                RefreshUrl();
            }
        }
        #endregion"Toolbar"

        #region "Result Config"
        /// <summary>
        /// Reacts to a change of the result source in a section row. Only "Stage" enables the
        /// rating type and the max rating. All the other choices reset both and disable them, with
        /// the max rating set to 0.
        /// </summary>
        protected void ddl_Result_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DropDownList ddlResult = (DropDownList)sender;
                // The sender's naming container is the grid item being edited, and the other
                // editors are found from it.
                GridEditableItem item = (GridEditableItem)ddlResult.NamingContainer;
                // The max rating editor is expected to be the first control in the
                // PLNSCT_MAXRATING cell.
                Telerik.Web.UI.RadNumericTextBox txtMaxRating = item["PLNSCT_MAXRATING"].Controls[0] as Telerik.Web.UI.RadNumericTextBox;
                // The rating drop-down is searched for anywhere in the item, while the max rating
                // editor is taken from its named cell.
                DropDownList ddlRating = item.FindControl("ddlRating") as DropDownList;

                // Each matching branch puts the rating back to index 0 and the max rating to "0".
                // A result text that none of these cases lists leaves both editors untouched.
                if (ddlResult.SelectedItem.Text == "Select")
                {
                    ddlRating.SelectedIndex = 0;
                    ddlRating.Enabled = false;
                    txtMaxRating.Text = "0";
                    txtMaxRating.Enabled = false;
                }

                if (ddlResult.SelectedItem.Text == "Stage")
                {
                    ddlRating.SelectedIndex = 0;
                    ddlRating.Enabled = true;
                    txtMaxRating.Text = "0";
                    txtMaxRating.Enabled = true;

                }

                if (ddlResult.SelectedItem.Text == "Current Year Objectives")
                {
                    ddlRating.SelectedIndex = 0;
                    ddlRating.Enabled = false;
                    txtMaxRating.Text = "0";
                    txtMaxRating.Enabled = false;

                }
                if (ddlResult.SelectedItem.Text == "Next Year Objectives")
                {
                    ddlRating.SelectedIndex = 0;
                    ddlRating.Enabled = false;
                    txtMaxRating.Text = "0";
                    txtMaxRating.Enabled = false;

                }

            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// This method will be initiated when user changes rating type in section details.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlRating_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reacts to a change of the rating type. "Qualitative Description" disables the max
            // rating, and the other listed types enable it. Every listed option resets the max
            // rating to 0.
            try
            {
                DropDownList ddlRating = (DropDownList)sender;
                GridEditableItem item = (GridEditableItem)ddlRating.NamingContainer;
                // The max rating editor is expected to be the first control of its cell, as in the
                // result handler above.
                Telerik.Web.UI.RadNumericTextBox txtMaxRating = item["PLNSCT_MAXRATING"].Controls[0] as Telerik.Web.UI.RadNumericTextBox;

                if (ddlRating.SelectedItem.Text == "Please Select")
                {
                    txtMaxRating.Enabled = true;
                    txtMaxRating.Text = "0";
                }

                if (ddlRating.SelectedItem.Text == "Qualitative Description")
                {
                    txtMaxRating.Enabled = false;
                    txtMaxRating.Text = "0";
                }
                // The percentage type has no branch here, so choosing it leaves the max rating
                // editor as it was.
                if (ddlRating.SelectedItem.Text == "Quantitative (Decimal)")
                {
                    txtMaxRating.Enabled = true;
                    txtMaxRating.Text = "0";
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"Result Config"

        #region "ddl_Plan_SelectedIndexChanged"
        /// <summary>
        /// Switching plans reloads the data first, and then checks whether schedules lock the form.
        /// </summary>
        protected void ddl_Plan_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The box is set first, because GetPlanData and LoadStageGrid inside Retrieve read
                // txt_PlanId.
                txt_PlanId.Text = ddl_Plan.SelectedValue;
                Retrieve();
                // The lock check uses the same id, after Retrieve has cleared the message.
                RestrictSchedule(txt_PlanId.Text);
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// The specific employee combo is enabled only while the supervisor choice reads "Specific
        /// Employee".
        /// </summary>
        protected void ddl_Supervisor_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo boxes are found again through the row, so the handler works whichever one
            // raised the event.
            RadComboBox comboBox = sender as RadComboBox;
            GridDataItem dataItem = comboBox.NamingContainer as GridDataItem;
            RadComboBox comboBoxSupervisor = dataItem.FindControl("ddl_Supervisor") as RadComboBox;
            RadComboBox comboBoxSpecificEmp = dataItem.FindControl("ddl_SpecificEmp") as RadComboBox;


            // With no item selected, SelectedItem is null and this line throws. This handler has
            // no catch.
            if (comboBoxSupervisor.SelectedItem.Text != "Specific Employee")
            {
                comboBoxSpecificEmp.Enabled = false;
            }
            else
            {
                comboBoxSpecificEmp.Enabled = true;
            }
        }
        #endregion"ddl_Plan_SelectedIndexChanged"

        #region "ddl_PlanType_SelectedIndexChanged"
        /// <summary>
        /// Plan type "1" sets the months to "0". Any other type copies its own value into the
        /// months box.
        /// </summary>
        protected void ddl_PlanType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, type "12" sets the months to "12", while type "1" sets "0" and then
            // shows the box for entry.
            if (ddl_PlanType.SelectedValue.ToString() == "1")
                txt_Probation.Text = "0";
            else
                txt_Probation.Text = ddl_PlanType.SelectedValue.ToString();
            SetProbationPeriod();
        }
        #endregion"ddl_PlanType_SelectedIndexChanged"

        #region "Stage/Section Events"

        #region "NeedDataSource"
        /// <summary>
        /// The stage grid asks for data on rebinds and paging, so its source is read again from
        /// txt_PlanId.
        /// </summary>
        protected void GridView1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Only DataSource is set here. The grid binds the data itself after this event
            // returns.
            LoadStageGrid();
        }
        #endregion"NeedDataSource"

        #region "Item_DataBound"
        /// <summary>
        /// Sizes and limits the editors in the stage and section rows. This is skipped entirely
        /// once schedules exist for the plan, because the lookup must return no rows.
        /// </summary>
        protected void Item_DataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                IBLAssessmentPlanRules lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
                // This runs once for every grid item bound, so the schedule lookup repeats for
                // each row.
                DataSet dsPlanSchedule = (DataSet)lobjIBLAssessmentPlanRules.GetRestrictSchedule(ddl_Plan.SelectedValue).GetMaster();

                if (dsPlanSchedule == null || dsPlanSchedule.Tables[0].Rows.Count == 0)
                {
                    // The view named Objectives holds stage rows with PLNSTG_ columns, and
                    // Sections holds the nested section rows.
                    if (e.Item.OwnerTableView.Name == "Objectives")
                    {
                        // New stage rows get full-width editors. A MaxLength of 2 lets due-after
                        // and sort order take at most two digits, such as 99.
                        if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                        {
                            (((GridEditableItem)((GridDataInsertItem)e.Item))["PLNSTG_TITLE"].Controls[0] as System.Web.UI.WebControls.TextBox).Width = Unit.Percentage(100);
                            (((GridEditableItem)((GridDataInsertItem)e.Item))["PLNSTG_DUEAFTER"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                            (((GridEditableItem)((GridDataInsertItem)e.Item))["PLNSTG_SORTORDER"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);

                            ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["PLNSTG_DUEAFTER"].Controls[0]).MaxLength = 2;
                            ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["PLNSTG_SORTORDER"].Controls[0]).MaxLength = 2;
                        }
                        else if (e.Item is GridDataItem && e.Item.IsInEditMode)
                        {

                            #region Supervisor
                            // In edit mode the specific employee combo follows the supervisor
                            // choice, by the same rule as ddl_Supervisor_OnSelectedIndexChanged.
                            RadComboBox comboBoxSupervisor = (RadComboBox)(((GridEditableItem)((GridDataItem)e.Item))["SUPLVL_ID"].FindControl("ddl_Supervisor"));
                            RadComboBox comboBoxSpecificEmp = (RadComboBox)(((GridEditableItem)((GridDataItem)e.Item))["SUPLVL_ID"].FindControl("ddl_SpecificEmp"));


                            if (comboBoxSupervisor.SelectedItem.Text != "Specific Employee")
                            {
                                comboBoxSpecificEmp.Enabled = false;
                            }
                            else
                            {
                                comboBoxSpecificEmp.Enabled = true;
                            }
                            #endregion
                            (((GridEditableItem)((GridDataItem)e.Item))["PLNSTG_TITLE"].Controls[0] as System.Web.UI.WebControls.TextBox).Width = Unit.Percentage(100);
                            (((GridEditableItem)((GridDataItem)e.Item))["PLNSTG_DUEAFTER"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                            (((GridEditableItem)((GridDataItem)e.Item))["PLNSTG_SORTORDER"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);

                            ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["PLNSTG_DUEAFTER"].Controls[0]).MaxLength = 2;
                            ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["PLNSTG_SORTORDER"].Controls[0]).MaxLength = 2;
                        }
                    }
                    if (e.Item.OwnerTableView.Name == "Sections")
                    {
                        if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                        {
                            GridDataInsertItem item = (GridDataInsertItem)e.Item;
                            // The drop-downs are found by id inside their template cells. A
                            // missing control gives null, and the next line throws into the catch.
                            DropDownList ddlResult = (DropDownList)((GridEditableItem)item)["GetResult"].FindControl("ddl_Result");
                            // Preselects the result and the rating in a new section row by
                            // matching the text of the shared values.
                            ddlResult.SelectedIndex = ddlResult.Items.IndexOf(ddlResult.Items.FindByText(Utilities.JobProfileId));

                            DropDownList ddlRating = (DropDownList)((GridEditableItem)item)["GetRatingStyle"].FindControl("ddlRating");
                            // RatingId is matched by its text. No match makes IndexOf return -1,
                            // which clears the selection.
                            ddlRating.SelectedIndex = ddlRating.Items.IndexOf(ddlRating.Items.FindByText(Utilities.RatingId));

                            (((GridEditableItem)(GridDataInsertItem)e.Item)["PLNSCT_TITLE"].Controls[0] as System.Web.UI.WebControls.TextBox).Width = Unit.Percentage(100);

                            (((GridEditableItem)(GridDataInsertItem)e.Item)["PLNSCT_WEIGHTAGE"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).MaxValue = 100;
                            (((GridEditableItem)(GridDataInsertItem)e.Item)["PLNSCT_WEIGHTAGE"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).NumberFormat.DecimalDigits = 0;

                            (((GridEditableItem)(GridDataInsertItem)e.Item)["PLNSCT_WEIGHTAGE"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);

                            ddlResult.Width = Unit.Percentage(100);
                        }
                        else if (e.Item is GridDataItem && e.Item.IsInEditMode)
                        {
                            // Edit mode preselects the result as new rows do, but not the rating.
                            GridDataItem item = (GridDataItem)e.Item;
                            DropDownList ddlResult = (DropDownList)((GridEditableItem)item)["GetResult"].FindControl("ddl_Result");
                            ddlResult.SelectedIndex = ddlResult.Items.IndexOf(ddlResult.Items.FindByText(Utilities.JobProfileId));

                            (((GridEditableItem)(GridDataItem)e.Item)["PLNSCT_TITLE"].Controls[0] as System.Web.UI.WebControls.TextBox).Width = Unit.Percentage(100);

                            (((GridEditableItem)(GridDataItem)e.Item)["PLNSCT_WEIGHTAGE"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).MaxValue = 100;
                            (((GridEditableItem)(GridDataItem)e.Item)["PLNSCT_WEIGHTAGE"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).NumberFormat.DecimalDigits = 0;

                            (((GridEditableItem)(GridDataItem)e.Item)["PLNSCT_WEIGHTAGE"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);

                            ddlResult.Width = Unit.Percentage(100);
                        }
                    }
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"Item_DataBound"

        #region "InsertCommand"
        /// <summary>
        /// Inserts a stage or a section only when no schedule exists for the plan. Stage inserts
        /// rebind the stage grid. Section inserts rely on the detail table rebinding itself.
        /// </summary>
        protected void GridView1_InsertCommand(object source, GridCommandEventArgs e)
        {
            // The shared grid message and flag are cleared before the helper runs, so a message
            // left from an earlier command is not shown again.
            Utilities.GridActionMessage = "";
            Utilities.GridMessageFlag = 0;
            try
            {
                IBLAssessmentPlanRules lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
                // The lock is checked on every insert, using ddl_Plan's selected value.
                DataSet dsPlanSchedule = (DataSet)lobjIBLAssessmentPlanRules.GetRestrictSchedule(ddl_Plan.SelectedValue).GetMaster();

                // A null schedule set also counts as unlocked.
                if (dsPlanSchedule == null || dsPlanSchedule.Tables[0].Rows.Count == 0)
                {
                    int result;
                    if (e.Item.OwnerTableView.Name == "Sections")
                    {
                        // A section insert does not reload the stage grid. The nested table is
                        // left to rebind itself.
                        result = CommonMethods.gvSectionInsertCommand(source, e);
                        if (result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        }
                    }
                    else
                    {
                        // Stage inserts get both the plan id in the box and the drop-down value.
                        result = CommonMethods.gvStageInsertCommand(source, e, txt_PlanId.Text, ddl_Plan.SelectedValue);
                        if (result == 1)
                        {
                            LoadStageGrid();
                            GridView1.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        }
                    }
                }
                else
                {
                    // When the plan is locked, Save is disabled and nothing is inserted.
                    SaveChanges.Enabled = false;
                    Utilities.SetMessage(lblMessage, "You cannot edit this form. Schedule is already generated on it", MessageType.Success);
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Here the check is "longer than 60", so a message of exactly 60 characters is
                // shown whole, trimmed.
                if (_err.Message.ToString().Trim().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString().Trim(), MessageType.Error);
                }
            }
        }
        #endregion"InsertCommand"

        #region "UpdateCommand"
        /// <summary>
        /// Updates a stage or a section when the plan is not locked. A stage result of -2 means the
        /// interval days are not above zero, and -3 means the sort order is not above zero.
        /// </summary>
        protected void GridView1_UpdateCommand(object source, GridCommandEventArgs e)
        {
            Utilities.GridActionMessage = "";
            Utilities.GridMessageFlag = 0;
            try
            {
                IBLAssessmentPlanRules lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
                DataSet dsPlanSchedule = (DataSet)lobjIBLAssessmentPlanRules.GetRestrictSchedule(ddl_Plan.SelectedValue).GetMaster();

                if (dsPlanSchedule == null || dsPlanSchedule.Tables[0].Rows.Count == 0)
                {
                    int result;
                    if (e.Item.OwnerTableView.Name == "Sections")
                    {
                        // A section update does not reload the stage grid, which matches the
                        // insert case.
                        result = CommonMethods.gvSectionUpdateCommand(source, e);
                        if (result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        }
                    }
                    else
                    {
                        result = CommonMethods.gvStageUpdateCommand(source, e);
                        if (result == 1)
                        {
                            LoadStageGrid();
                            GridView1.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        }
                        else if (result == -2)
                        {
                            // Both validation messages, 52 and 44 characters long, are under 60,
                            // so the catch below shows them whole.
                            throw new Exception("Step Interval Days feild should be greater than zero");
                        }
                        else if (result == -3)
                        {
                            throw new Exception("Sort order feild should be greater than zero");
                        }
                    }
                }
                else
                {
                    // When the plan is locked, Save is disabled and nothing is updated.
                    SaveChanges.Enabled = false;
                    Utilities.SetMessage(lblMessage, "You cannot edit this form. Schedule is already generated on it", MessageType.Success);
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"UpdateCommand"

        #region "DetailTableDataBind"
        /// <summary>
        /// Loads the sections for the expanded stage. It works out RatingBy from the flags, where a
        /// later non-zero flag overrides an earlier one: decimal sets 1, TNA decimal sets 2 and
        /// percentage sets 3. It also looks up the reference title.
        /// </summary>
        protected void GridView1_DetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
        {

            try
            {
                // The parent item is the stage row being expanded.
                GridDataItem parentItem = (GridDataItem)e.DetailTableView.ParentItem;
                // Only the Sections table is handled. Any other detail table name gets no data
                // source.
                switch (e.DetailTableView.Name)
                {
                    case "Sections":
                        IBLAssessmentPlanSection lobjSection = PerformanceBLFactory.GetAssesmentPlanSection();
                        IEnvelope lobjIEnvelope = new Envelope();
                        DataView lobjDataView = new DataView();
                        DataSet ldsPlanSection = new DataSet();
                        String lvstrExpression = "";
                        // PLNSTG_ID must be a data key of the stage view. Otherwise
                        // GetDataKeyValue gives null, and ToString throws into the catch.
                        string id = ((GridEditableItem)parentItem).GetDataKeyValue("PLNSTG_ID").ToString();
                        lobjIEnvelope.SetMaster(id);
                        // Utilities.PlnStgId takes the expanded stage's id, and each later
                        // expansion overwrites it.
                        Utilities.PlnStgId = id;
                        ldsPlanSection = (DataSet)lobjSection.GetPlanSectionByStageID(lobjIEnvelope).GetMaster();
                        ldsPlanSection.Tables[0].Columns.Add("ExternalEntity", System.Type.GetType("System.Boolean"));
                        ldsPlanSection.Tables[0].Columns.Add("ENTREF_TITLE", System.Type.GetType("System.String"));
                        ldsPlanSection.Tables[0].Columns.Add("Chk_PRCNTRATING", System.Type.GetType("System.Boolean"));
                        ldsPlanSection.Tables[0].Columns.Add("Chk_ALLOWRATINGINDEC", System.Type.GetType("System.Boolean"));
                        ldsPlanSection.Tables[0].Columns.Add("RatingBy", System.Type.GetType("System.Int32"));



                        for (int count = 0; count < ldsPlanSection.Tables[0].Rows.Count; count++)
                        {
                            // RatingBy starts at 0 in every row, and the flag tests below can only
                            // raise it.
                            ldsPlanSection.Tables[0].Rows[count]["RatingBy"] = 0;
                            // This throws if PLNSCT_EXTERNALENTITY is blank or not numeric. The
                            // catch then leaves this stage's sections unbound.
                            if (Convert.ToInt32(ldsPlanSection.Tables[0].Rows[count]["PLNSCT_EXTERNALENTITY"].ToString()) == 1)
                            {
                                ldsPlanSection.Tables[0].Rows[count]["ExternalEntity"] = true;
                            }
                            else
                            {
                                ldsPlanSection.Tables[0].Rows[count]["ExternalEntity"] = false;
                            }
                            if (ldsPlanSection.Tables[0].Rows[count]["PLNSCT_ALLOWRATINGINDEC"] == null || ldsPlanSection.Tables[0].Rows[count]["PLNSCT_ALLOWRATINGINDEC"] == System.DBNull.Value ||
                                  ldsPlanSection.Tables[0].Rows[count]["PLNSCT_ALLOWRATINGINDEC"].ToString() == "" || ldsPlanSection.Tables[0].Rows[count]["PLNSCT_ALLOWRATINGINDEC"].ToString() == "0")
                            {
                            }
                            else
                            {
                                ldsPlanSection.Tables[0].Rows[count]["RatingBy"] = 1;
                            }

                            if (ldsPlanSection.Tables[0].Rows[count]["PLNSCT_TNARATE_DECIMAL"] == null || ldsPlanSection.Tables[0].Rows[count]["PLNSCT_TNARATE_DECIMAL"] == System.DBNull.Value ||
                                  ldsPlanSection.Tables[0].Rows[count]["PLNSCT_TNARATE_DECIMAL"].ToString() == "" || ldsPlanSection.Tables[0].Rows[count]["PLNSCT_TNARATE_DECIMAL"].ToString() == "0")
                            {
                            }
                            else
                            {
                                ldsPlanSection.Tables[0].Rows[count]["RatingBy"] = 2;
                            }



                            if (ldsPlanSection.Tables[0].Rows[count]["PLNSCT_PRCNTRATING"] == null || ldsPlanSection.Tables[0].Rows[count]["PLNSCT_PRCNTRATING"] == System.DBNull.Value ||
                                ldsPlanSection.Tables[0].Rows[count]["PLNSCT_PRCNTRATING"].ToString() == "" || ldsPlanSection.Tables[0].Rows[count]["PLNSCT_PRCNTRATING"].ToString() == "0")
                            {

                            }
                            else
                            {
                                // For example, with both the decimal flag and the percentage flag
                                // set to "1", RatingBy ends as 3.
                                ldsPlanSection.Tables[0].Rows[count]["RatingBy"] = 3;
                            }
                            // With no reference id, the filter is "ENTREF_ID = NULL". That filter
                            // matches no row, so the title is set to "" below.
                            if (ldsPlanSection.Tables[0].Rows[count]["ENTREF_ID"].ToString() == "" || ldsPlanSection.Tables[0].Rows[count]["ENTREF_ID"].ToString() == null)
                            {
                                lvstrExpression = "ENTREF_ID = NULL";
                            }
                            else
                            {
                                // The reference id is put into the filter text as it stands, so it
                                // must be a value the filter syntax accepts, such as a number.
                                lvstrExpression = "ENTREF_ID =" + ldsPlanSection.Tables[0].Rows[count]["ENTREF_ID"].ToString();
                            }
                            // The entity reference view is fetched again for every section row
                            // before it is filtered.
                            lobjDataView = CommonMethods.GetSYS_ENTITYREFRENCES();
                            lobjDataView.RowFilter = lvstrExpression;

                            if (lobjDataView.Count > 0)
                            {
                                // Only the first matching reference row is used.
                                if (lobjDataView[0]["ENTREF_TITLE"] == null || lobjDataView[0]["ENTREF_TITLE"].ToString().Trim() == "")
                                {
                                    ldsPlanSection.Tables[0].Rows[count]["ENTREF_TITLE"] = "";
                                }
                                else
                                {
                                    ldsPlanSection.Tables[0].Rows[count]["ENTREF_TITLE"] = lobjDataView[0]["ENTREF_TITLE"];
                                }
                            }
                            else
                            {
                                ldsPlanSection.Tables[0].Rows[count]["ENTREF_TITLE"] = "";
                            }
                        }

                        // The nested table binds this set itself once the event returns.
                        e.DetailTableView.DataSource = ldsPlanSection;

                        // The last sections loaded are kept in Session["_ds"]. This is overwritten
                        // by each stage that is expanded.
                        Session["_ds"] = ldsPlanSection;

                        // Utilities.Count is reset after each sections load, as it is in
                        // LoadStageGrid.
                        Utilities.Count = 0;

                        // id comes from ToString, so only the empty case is actually filtered
                        // here.
                        if (id != null && id != "")
                            txt_StageId = id;

                        break;
                }

            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }

            // Grid helper errors are surfaced here through the shared flag and message, after the
            // bind.
            if (Utilities.GridMessageFlag != 0 && Utilities.GridActionMessage != "" && Utilities.GridActionMessage != null)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (Utilities.GridActionMessage.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, Utilities.GridActionMessage.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, Utilities.GridActionMessage.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"DetailTableDataBind"

        #region "ItemCommand"

        /// <summary>
        /// Handles the stage grid commands only while no schedule exists. The Edit and Delete
        /// commands go to the shared helper. The Copy command duplicates one stage through
        /// InsertCopy.
        /// </summary>
        protected void GridView1_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Unlike the other grid handlers, this lookup sits outside any try, so a failing
            // schedule lookup escapes the handler.
            IBLAssessmentPlanRules lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
            DataSet dsPlanSchedule = (DataSet)lobjIBLAssessmentPlanRules.GetRestrictSchedule(ddl_Plan.SelectedValue).GetMaster();
            if (dsPlanSchedule == null || dsPlanSchedule.Tables[0].Rows.Count == 0)
            {
                int result;
                // Edit goes to the shared helper, and a result of 1 reloads and rebinds the
                // stages.
                if (e.CommandName == RadGrid.EditCommandName)
                {
                    try
                    {
                        result = CommonMethods.gvStageSectionItemCommand(source, e);
                        if (result == 1)
                        {
                            LoadStageGrid();
                            GridView1.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);
                        }
                    }
                    catch (Exception _err)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        if (_err.Message.Trim().ToString().Length < 60)
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                        }
                    }
                }
                else if (e.CommandName == "Copy")
                {
                    try
                    {
                        GridDataItem item = (GridDataItem)e.Item;

                        // The stage id comes from the data keys of the row's own table view, using
                        // the row's item index.
                        string planStageId = item.OwnerTableView.DataKeyValues[item.ItemIndex]["PLNSTG_ID"].ToString();

                        IBLAssessmentPlanStage lobjAssessmentPlanStageBL = PerformanceBLFactory.GetAssessmentPlaneStage();
                        IBLAssessmentPlanSection lobjPlanSectionBL = PerformanceBLFactory.GetAssesmentPlanSection();
                        AssessmentPlanSchema lobjAssessmentPlanSchema = new AssessmentPlanSchema();
                        AssessmentPlanStageSchema lobjAssessmentPlanStageSchema = new AssessmentPlanStageSchema();
                        IEnvelope lobjIEnvelope = new Envelope();
                        IEnvelope lobjIEnvelope1 = new Envelope();
                        DataView dv = new DataView();

                        result = 0;

                        // The stage is looked up by its id passed as text, while its sections are
                        // looked up through the envelope.
                        DataSet dtPlanStage = lobjAssessmentPlanStageBL.GetByPlanStageId(planStageId).GetMaster() as DataSet;

                        lobjIEnvelope.SetMaster(planStageId);
                        DataSet dtPlanSection = (DataSet)lobjPlanSectionBL.GetPlanSectionByStageID(lobjIEnvelope).GetMaster(); ;

                        // The copy reads row 0 even when the stage lookup returned no rows, and
                        // the catch then reports the index error.
                        if (dtPlanStage.Tables[0].Rows.Count > 0)
                            lobjAssessmentPlanStageSchema.ID = CommonMethods.getmaxidplanstage();

                        // The copied stage stays in the same plan and company as the source, and
                        // "(Copy)" is added to its title.
                        lobjAssessmentPlanStageSchema.AssessmentPlaneID = dtPlanStage.Tables[0].Rows[0]["PLN_ID"].ToString();
                        // For example, a stage titled Review becomes "Review(Copy)", with no space
                        // before the bracket.
                        string stageTitle = dtPlanStage.Tables[0].Rows[0]["PLNSTG_TITLE"].ToString() + "(Copy)";
                        lobjAssessmentPlanStageSchema.Title = stageTitle.ToString();
                        lobjAssessmentPlanStageSchema.DueAfter = dtPlanStage.Tables[0].Rows[0]["PLNSTG_DUEAFTER"].ToString();
                        lobjAssessmentPlanStageSchema.SortOrder = dtPlanStage.Tables[0].Rows[0]["PLNSTG_SORTORDER"].ToString();
                        lobjAssessmentPlanStageSchema.MinScore = dtPlanStage.Tables[0].Rows[0]["PLNSTG_MINSCORE"].ToString();
                        // Unlike CopyForm, this copy also carries the job title, the specific
                        // employee, the supervisor level and the stage's own company.
                        lobjAssessmentPlanStageSchema.AssessorJobTitle = dtPlanStage.Tables[0].Rows[0]["JBT_ID"].ToString();
                        lobjAssessmentPlanStageSchema.SpecificEmpId = dtPlanStage.Tables[0].Rows[0]["EMP_ID"].ToString();
                        lobjAssessmentPlanStageSchema.IsInterView = dtPlanStage.Tables[0].Rows[0]["PLNSTG_ISINTERVIEW"].ToString();
                        lobjAssessmentPlanStageSchema.IsComments = dtPlanStage.Tables[0].Rows[0]["PLNSTG_ISCOMMENTS"].ToString();
                        lobjAssessmentPlanStageSchema.SupervisorId = dtPlanStage.Tables[0].Rows[0]["SUPLVL_ID"].ToString();
                        lobjAssessmentPlanStageSchema.CompanyID = dtPlanStage.Tables[0].Rows[0]["CPY_ID"].ToString();

                        // The redo and average flags must hold integer text, or Convert throws.
                        lobjAssessmentPlanStageSchema.planStageRedo = Convert.ToInt32(dtPlanStage.Tables[0].Rows[0]["PLNSTG_REDO_TAG"].ToString());
                        lobjAssessmentPlanStageSchema.PlanStageAvg = Convert.ToInt32(dtPlanStage.Tables[0].Rows[0]["PLNSTG_AVG_EXCLUDE_ZERO"].ToString());

                        lobjIEnvelope1.SetMaster(lobjAssessmentPlanStageSchema);
                        // The source stage id travels as the envelope detail, for the business
                        // layer to use when it copies the child rows.
                        lobjIEnvelope1.SetDetail(planStageId);

                        result = lobjAssessmentPlanStageBL.InsertCopy(lobjIEnvelope1);

                        // Only a result of 1 reloads the grid and shows the copied message.
                        if (result == 1)
                        {
                            LoadStageGrid();
                            GridView1.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Copied Successfully.", MessageType.Success);
                        }
                    }
                    catch (Exception _err)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        if (_err.Message.Trim().ToString().Length < 60)
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                        }
                    }
                }
                else if (e.CommandName == "Delete")
                {
                    try
                    {
                        // Delete and DeleteSection go to the same helper. Only Delete reloads the
                        // stage grid afterwards.
                        result = CommonMethods.gvStageSectionItemCommand(source, e);
                        if (result == 1)
                        {
                            LoadStageGrid();
                            GridView1.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);
                        }
                    }
                    catch (Exception _err)
                    {
                        // This hides the client progress overlay, which would otherwise stay open
                        // after a failed delete.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        if (_err.Message.Trim().ToString().Length < 60)
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                        }
                    }
                }
                else if (e.CommandName == "DeleteSection")
                {
                    try
                    {
                        result = CommonMethods.gvStageSectionItemCommand(source, e);
                        if (result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);
                        }
                    }
                    catch (Exception _err)
                    {
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        if (_err.Message.Trim().ToString().Length < 60)
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                        }
                    }
                }
            }
            else
            {
                // When the plan is locked, no command runs and Save is disabled.
                SaveChanges.Enabled = false;
                Utilities.SetMessage(lblMessage, "You cannot edit this form. Schedule is already generated on it", MessageType.Success);
            }
        }
        #endregion"ItemCommand"

        #region "ItemCreated"
        /// <summary>
        /// Builds the editors for each created item when the plan is not locked. Otherwise it
        /// disables Save on every item created.
        /// </summary>
        protected void GridView1_ItemCreated(object sender, GridItemEventArgs e)
        {
            try
            {
                // ItemCreated fires for every item the grid builds, so this lookup runs once per
                // item.
                IBLAssessmentPlanRules lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
                DataSet dsPlanSchedule = (DataSet)lobjIBLAssessmentPlanRules.GetRestrictSchedule(ddl_Plan.SelectedValue).GetMaster();

                if (dsPlanSchedule == null || dsPlanSchedule.Tables[0].Rows.Count == 0)
                {
                    // Editors are set up by the helper only while the plan is unlocked. A locked
                    // plan gets no editor set-up at all.
                    CommonMethods.gvStageSectionItemCreated(sender, e);
                }
                else
                {
                    SaveChanges.Enabled = false;
                    Utilities.SetMessage(lblMessage, "You cannot edit this form. Schedule is already generated on it", MessageType.Success);
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"ItemCreated"

        #endregion"Stage/Section Events"

        #region "Rules Events"

        /// <summary>
        /// This method will initated when the rules form will be loaded
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void RadGrid3_Item_DataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            // New rule rows get full-width editors and length limits only. A MaxLength of 3 allows
            // up to 999, and 4 allows up to 9999 for the absolute increment.
            if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
            {
                (((GridEditableItem)(GridDataInsertItem)e.Item)["BRClc_ScoreMin"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["BRClc_ScoreMin"].Controls[0]).MaxLength = 3;

                (((GridEditableItem)(GridDataInsertItem)e.Item)["BRClc_ScoreMax"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["BRClc_ScoreMax"].Controls[0]).MaxLength = 3;

                (((GridEditableItem)(GridDataInsertItem)e.Item)["BRClc_IncrPercentage"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["BRClc_IncrPercentage"].Controls[0]).MaxLength = 3;

                (((GridEditableItem)(GridDataInsertItem)e.Item)["BRClc_IncrAbsolute"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataInsertItem)e.Item))["BRClc_IncrAbsolute"].Controls[0]).MaxLength = 4;

                (((GridEditableItem)(GridDataInsertItem)e.Item)["IsIncrement"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)(GridDataInsertItem)e.Item)["IsTraining"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)(GridDataInsertItem)e.Item)["IsPromotion"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)(GridDataInsertItem)e.Item)["IsConfirmJob"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)(GridDataInsertItem)e.Item)["IsExtndProbation"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)(GridDataInsertItem)e.Item)["IsDeclineJob"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);
            }
            else if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                (((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMin"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMin"].Controls[0]).MaxLength = 3;
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMin"].Controls[0]).MinValue = 1;
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMin"].Controls[0]).MaxValue = 100;

                (((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMax"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMax"].Controls[0]).MaxLength = 3;
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMax"].Controls[0]).MinValue = 1;
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_ScoreMax"].Controls[0]).MaxValue = 100;

                (((GridEditableItem)((GridDataItem)e.Item))["BRClc_IncrPercentage"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_IncrPercentage"].Controls[0]).MaxLength = 3;
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_IncrPercentage"].Controls[0]).MinValue = 1;
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_IncrPercentage"].Controls[0]).MaxValue = 100;

                (((GridEditableItem)((GridDataItem)e.Item))["BRClc_IncrAbsolute"].Controls[0] as Telerik.Web.UI.RadNumericTextBox).Width = Unit.Percentage(100);
                ((Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)((GridDataItem)e.Item))["BRClc_IncrAbsolute"].Controls[0]).MaxLength = 4;

                (((GridEditableItem)((GridDataItem)e.Item))["IsIncrement"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)((GridDataItem)e.Item))["IsTraining"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)((GridDataItem)e.Item))["IsPromotion"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)((GridDataItem)e.Item))["IsConfirmJob"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)((GridDataItem)e.Item))["IsExtndProbation"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);

                (((GridEditableItem)((GridDataItem)e.Item))["IsDeclineJob"].Controls[0] as System.Web.UI.WebControls.CheckBox).Width = Unit.Percentage(100);
            }
        }

        #region "NeedDataSource"
        /// <summary>
        /// Reloads the rules from ddl_Plan's selected value each time the rule grid asks for data.
        /// </summary>
        protected void RadGrid3_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            GetRules();
        }
        #endregion"NeedDataSource"

        #region "InsertCommand"
        /// <summary>
        /// Adds a rule under the current plan. A result of -4 means the min score is above the max
        /// score, and -11 means a negative amount.
        /// </summary>
        protected void RadGrid3_InsertCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                // txt_RuleId carries the rule id primed in SetDefaultData, and the helper may
                // update it.
                int result = CommonMethods.gvCompansationCriteriaInsertCommand(source, e, txt_PlanId.Text, txt_RuleId, ddl_Plan.SelectedValue);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
                else if (result == -4)
                {
                    // Throwing here sends the message through the catch below, where the error
                    // icon is shown.
                    throw new Exception("Min Score% should be less than or equal to Max Score%");
                }
                else if (result == -11)
                {
                    throw new Exception("Negative Amount Not Allowed");
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"InsertCommand"

        #region "UpdateCommand"
        /// <summary>
        /// Saves an edited rule through the shared helper and turns the -4 and -11 results into
        /// error messages, as the insert handler does.
        /// </summary>
        protected void RadGrid3_UpdateCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                int result = CommonMethods.gvCompansationCriteriaUpdateCommand(source, e, ddl_Plan.SelectedValue);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
                else if (result == -4)
                {
                    throw new Exception("Min Score% should be less than or equal to Max Score%");
                }
                else if (result == -11)
                {
                    throw new Exception("Negative Amount Not Allowed");
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"UpdateCommand"

        #region "ItemCommand"
        /// <summary>
        /// Removes one rule by its BRClc_Id data key.
        /// </summary>
        protected void RadGrid3_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                // Other command names pass through without any action.
                if (e.CommandName == "Delete")
                {
                    int result = 0;
                    GridDataItem item = (GridDataItem)e.Item;
                    IBLOperations lobjIBLAssessmentPlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
                    IEnvelope envelope = new Envelope();

                    string Id = "";

                    // The rule id comes from the row's data keys, so BRClc_Id must be declared as
                    // a data key of the rule table view.
                    Id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["BRClc_Id"].ToString();

                    envelope.SetMaster(Id);

                    result = lobjIBLAssessmentPlanRules.Remove(envelope);

                    // Only a result of 1 shows the deleted message. The rule grid is not reloaded
                    // here.
                    if (result == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Success);
                    }
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion"ItemCommand"

        #region "Databound"
        /// <summary>
        /// Runs after every bind of the rule grid, so its columns always match the current plan
        /// type.
        /// </summary>
        protected void RadGrid3_Databound(object sender, EventArgs e)
        {
            SetRuleGridColumns();
        }
        #endregion"Databound"

        #endregion"Rules Events"

        #region "Employee Grade Events"
        /// <summary>
        /// NeedDataSource for Employee Grade
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grd_EmployeeGrade_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // This also refreshes Utilities.dsEmpGrade, which the select-all handler reads.
            GetEmployeeGrade();
        }
        /// <summary>
        /// InserCommand fore Employee Grade
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grd_EmployeeGrade_InsertCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            GridEditableItem item = (GridEditableItem)e.Item;
            int result = 0;
            int id = 0;
            try
            {
                // The PLNGRD_ID cell holds the row's existing link id, which is blank or "0" when
                // no link exists.
                TextBox txt = item["PLNGRD_ID"].Controls[0] as TextBox;
                CheckBox chk = item["IS_SELECT"].Controls[0] as CheckBox;
                if (ddl_Plan.SelectedValue == null || ddl_Plan.SelectedValue.ToString() == "")
                {
                    id = 0;
                }
                else
                {
                    // A selected value that is not numeric throws here and lands in the catch.
                    id = Convert.ToInt32(ddl_Plan.SelectedValue.ToString());
                }
                // Each row toggles by its checkbox. For example, an empty id with the box ticked
                // inserts a link, an id of 14 with the box cleared deletes link 14, and any other
                // combination does nothing.
                if ((txt.Text == null || txt.Text.ToString().Trim() == "" || txt.Text.ToString().Trim() == "0") && chk.Checked)
                {
                    result = CommonMethods.EmpGrade_InsertCommand(source, e, id);
                }
                else if (txt.Text != null && txt.Text.ToString().Trim() != "" && txt.Text.ToString().Trim() != "0" && !chk.Checked)
                {
                    result = 0;
                    // The delete takes the link id as an int, so that id must be numeric.
                    result = CommonMethods.EmpGrade_DeleteCommand(source, e, Convert.ToInt32(txt.Text.ToString()));
                }

                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion

        #region "Employee JD Events"
        /// <summary>
        /// NeedDataSource for Employee JD 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grd_EmpJD_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // This also refreshes Utilities.dsEmpJD, which the select-all handler reads.
            GetEmployeeJD();
        }
        /// <summary>
        /// InsertCommand for Employee JD
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grd_EmpJD_InsertCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            GridEditableItem item = (GridEditableItem)e.Item;
            int result = 0;
            int id = 0;
            try
            {
                TextBox txt = item["PLNJD_ID"].Controls[0] as TextBox;
                CheckBox chk = item["IS_SELECT"].Controls[0] as CheckBox;
                if (ddl_Plan.SelectedValue == null || ddl_Plan.SelectedValue.ToString() == "")
                {
                    id = 0;
                }
                else
                {
                    id = Convert.ToInt32(ddl_Plan.SelectedValue.ToString());
                }
                // The same toggle rule as for grades applies: a ticked row with no link id is
                // inserted, and a cleared row with a link id is deleted.
                if ((txt.Text == null || txt.Text.ToString().Trim() == "" || txt.Text.ToString().Trim() == "0") && chk.Checked)
                {
                    result = CommonMethods.EmpJD_InsertCommand(source, e, id);
                }
                else if (txt.Text != null && txt.Text.ToString().Trim() != "" && txt.Text.ToString().Trim() != "0" && !chk.Checked)
                {
                    result = 0;
                    // Unlike the grade handler, the JD delete takes the link id as text and
                    // receives no event arguments.
                    result = CommonMethods.EmpJD_DeleteCommand(txt.Text.ToString());
                }
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }

        #endregion

        #region "Checked Change Events"
        /// <summary>
        /// Checked change event on header of Employee Grade
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Chk_AllGrade_CheckedChanged(object sender, EventArgs e)
        {
            IBLOperations lobjAssessmentPlanEmpGradeBL = PerformanceBLFactory.GetAssessmentPlanEmpGrade();
            AssessmentPlanEmpGradeSchema AssessmentPlanEmpGradeSchema_ = new AssessmentPlanEmpGradeSchema();
            IEnvelope lobjIEnvelope = new Envelope();
            DataSet ldsDataSet = new DataSet();
            int result = 0;
            int result_ = 0;
            int id_ = 0;
            int id__ = 0;
            int id = 0;
            string grade_id = "";
            try
            {
                // The handler works on the set stored by the last GetEmployeeGrade call, not on
                // the grid's current rows.
                ldsDataSet = Utilities.dsEmpGrade;
                // With no stored set, the handler returns without a message.
                if (ldsDataSet == null || ldsDataSet.Tables == null || ldsDataSet.Tables.Count <= 0)
                {
                    return;
                }
                // A blank or "0" plan value leaves id at 0, which fails the check below.
                if (ddl_Plan.SelectedValue != null && ddl_Plan.SelectedValue.ToString() != "" && ddl_Plan.SelectedValue.ToString() != "0")
                {
                    id = Convert.ToInt32(ddl_Plan.SelectedValue.ToString());
                }

                if (id.ToString() == "" || id.ToString() == "0" || id == 0)
                {
                    throw new Exception("Please save plan before saving grades");
                }
                // Ticking the header adds a link for every grade that lacks one, and clearing it
                // removes every existing link.
                if (Chk_AllGrade.Checked)
                {
                    for (int count = 0; count <= ldsDataSet.Tables[0].Rows.Count - 1; count++)
                    {
                        id_ = 0;
                        if (ldsDataSet.Tables[0].Rows[count]["PLNGRD_ID"] == null || ldsDataSet.Tables[0].Rows[count]["PLNGRD_ID"].ToString().Trim() == "")
                        {
                            if (ldsDataSet.Tables[0].Rows[count]["EMPG_ID"] != null && ldsDataSet.Tables[0].Rows[count]["EMPG_ID"].ToString().Trim() != "")
                            {
                                // grade_id is not reset for each row, so a blank EMPG_ID reuses
                                // the previous grade id.
                                grade_id = ldsDataSet.Tables[0].Rows[count]["EMPG_ID"].ToString().Trim();
                            }
                            // The link id is fetched for each inserted row, so that each insert
                            // gets a fresh id.
                            id_ = CommonMethods.GetMaxPlanEmpGradeId();

                            // One schema object is reused, and its fields are set again for each
                            // inserted row.
                            AssessmentPlanEmpGradeSchema_.ID = id_;
                            AssessmentPlanEmpGradeSchema_.PlanId = id;
                            AssessmentPlanEmpGradeSchema_.EmployeeGradeId = grade_id;
                            AssessmentPlanEmpGradeSchema_.IsSelected = 1;

                            lobjIEnvelope.SetMaster(AssessmentPlanEmpGradeSchema_);

                            result_ = lobjAssessmentPlanEmpGradeBL.Insert(lobjIEnvelope);
                        }
                    }
                }
                else if (!Chk_AllGrade.Checked)
                {
                    for (int count = 0; count <= ldsDataSet.Tables[0].Rows.Count - 1; count++)
                    {
                        if (ldsDataSet.Tables[0].Rows[count]["PLNGRD_ID"] == null || ldsDataSet.Tables[0].Rows[count]["PLNGRD_ID"].ToString().Trim() == "")
                        {

                        }
                        else
                        {
                            // PLNGRD_ID must be numeric. Otherwise Convert throws, the loop stops
                            // with the error shown, and the removals already made stay done.
                            id__ = Convert.ToInt32(ldsDataSet.Tables[0].Rows[count]["PLNGRD_ID"].ToString());
                            result_ = 0;
                            lobjIEnvelope.SetMaster(id__.ToString());
                            result_ = lobjAssessmentPlanEmpGradeBL.Remove(lobjIEnvelope);
                        }
                    }
                }
                // The success message depends only on the result of the last insert or removal.
                if (result_ == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
                // The grid and the stored set are reloaded, so the next toggle sees the new links.
                GetEmployeeGrade();
                grd_EmployeeGrade.DataBind();
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        /// <summary>
        /// Checked Change event on header of Employee JD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Chk_AllJD_CheckedChanged(object sender, EventArgs e)
        {
            IBLOperations lobjAssessmentPlanEmpJDBL = PerformanceBLFactory.GetAssessmentPlanEmpJD();
            AssessmentPlanEmpJDSchema AssessmentPlanEmpJDSchema_ = new AssessmentPlanEmpJDSchema();
            IEnvelope lobjIEnvelope = new Envelope();
            DataSet ldsDataSet = new DataSet();
            int result = 0;
            int result_ = 0;
            int id = 0;
            string jd_id = "";
            string id_ = "";
            try
            {
                // This works on the set stored by the last GetEmployeeJD call.
                ldsDataSet = Utilities.dsEmpJD;
                if (ldsDataSet == null || ldsDataSet.Tables == null || ldsDataSet.Tables.Count <= 0)
                {
                    return;
                }
                if (ddl_Plan.SelectedValue != null && ddl_Plan.SelectedValue.ToString() != "" && ddl_Plan.SelectedValue.ToString() != "0")
                {
                    // A non-numeric selected value throws into the catch here.
                    id = Convert.ToInt32(ddl_Plan.SelectedValue.ToString());
                }

                if (id.ToString() == "" || id.ToString() == "0" || id == 0)
                {
                    throw new Exception("Please save plan before saving position");
                }
                if (Chk_AllJD.Checked)
                {
                    for (int count = 0; count <= ldsDataSet.Tables[0].Rows.Count - 1; count++)
                    {
                        if (ldsDataSet.Tables[0].Rows[count]["PLNJD_ID"] == null || ldsDataSet.Tables[0].Rows[count]["PLNJD_ID"].ToString().Trim() == "")
                        {
                            if (ldsDataSet.Tables[0].Rows[count]["JD_ID"] != null && ldsDataSet.Tables[0].Rows[count]["JD_ID"].ToString().Trim() != "")
                            {
                                // Like grade_id in the grade handler, jd_id is not reset for each
                                // row, so a blank JD_ID reuses the previous value.
                                jd_id = ldsDataSet.Tables[0].Rows[count]["JD_ID"].ToString().Trim();
                            }

                            // Unlike the grade handler, no link id is assigned here. The same
                            // schema object is reused for each insert.
                            AssessmentPlanEmpJDSchema_.PlanId = id;
                            AssessmentPlanEmpJDSchema_.JDId = jd_id;
                            AssessmentPlanEmpJDSchema_.IsSelected = 1;

                            lobjIEnvelope.SetMaster(AssessmentPlanEmpJDSchema_);

                            result_ = lobjAssessmentPlanEmpJDBL.Insert(lobjIEnvelope);
                        }
                    }
                }
                else if (!Chk_AllJD.Checked)
                {
                    for (int count = 0; count <= ldsDataSet.Tables[0].Rows.Count - 1; count++)
                    {
                        if (ldsDataSet.Tables[0].Rows[count]["PLNJD_ID"] == null || ldsDataSet.Tables[0].Rows[count]["PLNJD_ID"].ToString().Trim() == "")
                        {

                        }
                        else
                        {
                            // The JD link id is passed as text, without conversion.
                            id_ = ldsDataSet.Tables[0].Rows[count]["PLNJD_ID"].ToString();
                            result_ = 0;
                            lobjIEnvelope.SetMaster(id_.ToString());
                            result_ = lobjAssessmentPlanEmpJDBL.Remove(lobjIEnvelope);
                        }
                    }
                }
                if (result_ == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
                // The grid and the stored set are reloaded, so the next toggle sees the current
                // links.
                GetEmployeeJD();
                grd_EmployeeJD.DataBind();
            }
            catch (Exception _err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (_err.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, _err.Message.ToString(), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, _err.Message.Substring(0, 60), MessageType.Error);
                }
            }
        }
        #endregion
        #endregion"EVENTS"

        #region "Enum"
        /// <summary>
        /// Maps the RatingBy value set in DetailTableDataBind to the text of the rating type. 0 and
        /// any unknown value map to "Please Select".
        /// </summary>
        public string GetRatingStyleText(int RatedBy)
        {
            switch (RatedBy)
            {
                case 1:
                    return "Qualitative Description";
                case 2:
                    return "Quantitative (Decimal)";
                // For example, a section with PLNSCT_PRCNTRATING set gets RatingBy 3 and shows
                // "Quantitative (Percentage)".
                case 3:
                    return "Quantitative (Percentage)";
                default:
                    return "Please Select";
            }
        }
        #endregion
    }
}
