/*
 * Lets an assessor enter, view and edit comments for one assessment stage, taking the assessment,
 * stage and assessor ids from the query string keys 'a', 's' and 'as'. The first load checks those
 * keys, loads the stored comments into two Telerik grids through Retrieve and may lock the inputs;
 * later postbacks come from the save button or from a grid row's edit command. The save button's
 * caption acts as a mode flag: 'Save' routes a click to Save, which inserts or updates by
 * assessment and stage. 'Update', set by either grid's edit command, routes it to Update, which
 * rewrites the row whose keys that command left in the hidden labels lblasmcmt_id, lbl_asmId and
 * lbl_plnstgid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Telerik.Web;
using Telerik.Web.UI; 

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Comments : BaseClass
    {
       
        /// <summary>
        /// Runs on every request: the heading, status images and message are reset each time, but
        /// the query string checks, grid loading and locking happen only on the first load, so
        /// postbacks rely on the controls' view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called before the postback branch, so the plan-dependent labels are applied on
            // postbacks as well as on the first load.
            GetHeading();
            bool returnBack = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // Clears any message left from the previous request; handlers that run later in a
            // postback set their own.
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (this.Page.IsPostBack)
            {
                // nothing to do...
            }
            else
            {
                // Checks the three required keys in order and reports only the first one that is
                // missing or blank; e.g. with 'a' present but both 's' and 'as' absent, only the
                // stage message is shown.
                if ((Request.QueryString["a"] == null) || (Request.QueryString["a"].ToString().Trim() == ""))
                {
                    Utilities.SetMessage(lblMessage, "Please save 'Assessment'.", MessageType.Information);
                    returnBack = true;
                }
                else if ((Request.QueryString["s"] == null) || (Request.QueryString["s"].ToString().Trim() == ""))
                {
                    Utilities.SetMessage(lblMessage, "Please save 'Assessment Stage'.", MessageType.Information);
                    returnBack = true;
                }
                else if ((Request.QueryString["as"] == null) || (Request.QueryString["as"].ToString().Trim() == ""))
                {
                    Utilities.SetMessage(lblMessage, "Please attach assessor.", MessageType.Information);
                    returnBack = true;
                }
                // Without all three keys the page is read-only: both inputs and the save button
                // are disabled, the error image is shown and nothing is retrieved.
                if (returnBack)
                {
                    txtComments.Enabled = false;
                    txtProblemHindering.Enabled = false;
                    btnSaveComments.Enabled = false;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                }
                else
                {
                    // Always true here, since 'a' was checked above.
                    if (Request.QueryString["a"] != null)
                        Retrieve();
                    // A missing, blank or 'no' CurStatus, compared case-insensitively, leaves the
                    // inputs editable, and any other unknown value is treated the same way. 'yes'
                    // locks the inputs and returns early, which also skips the divProblems check
                    // below, so the problems section stays visible in that case.
                    if ((Request.QueryString["CurStatus"] == null) || (Request.QueryString["CurStatus"].ToString().Trim() == "") || (Request.QueryString["CurStatus"].ToString().Trim().ToLower() == "No".ToLower()))
                    {
                    }
                    else if (Request.QueryString["CurStatus"].ToString().Trim().ToLower() == "Yes".ToLower())
                    {
                        txtComments.Enabled = false;
                        txtProblemHindering.Enabled = false;
                        btnSaveComments.Enabled = false;
                        return;
                    }
                    // When the divProblems app setting is "1", the problem-hindering label,
                    // textbox, grid caption and grid are hidden, leaving only the comments part.
                    if (ConfigurationManager.AppSettings["divProblems"].ToString() == "1")
                    {
                        lbl_ProblemHindering.Visible = false;
                        txtProblemHindering.Visible = false;
                        Label1.Visible = false;
                        grdProblemsHindering.Visible = false;


                    }
                }
            }
        }
        /// <summary>
        /// Loads every comment for the assessment in 'a' and binds the same DataSet to both grids.
        /// It is called on the first load and again after each save, so the grids show what is
        /// stored.
        /// </summary>
        private void Retrieve()
        {

            IBLAssessmentComments oAssessmentCommentsBL = PerformanceBLFactory.GetAssessmentComments();
            IEnvelope oEnvelope = new Envelope();
            AssessmentCommentsSchema oAssessmentCommentsSchema = new AssessmentCommentsSchema();
            string AssessorID = "";
            string EmpID = "";
            int StageID = 0; int StageIDFlagg = 0;

            oAssessmentCommentsSchema.AssessmentID = Request.QueryString["a"].ToString();
            // FormType "2" maps to schema FormType 1 and also sends the stage id from 's' with the
            // lookup; any other or missing FormType maps to 0 and sends no stage id.
            if (Request.QueryString["FormType"] != null)
            {
                if (Request.QueryString["FormType"].ToString() == "2")
                {
                    oAssessmentCommentsSchema.FormType = 1;
                    oAssessmentCommentsSchema.PlanStageID = Request.QueryString["s"].ToString();
                }
                else
                    oAssessmentCommentsSchema.FormType = 0;
            }
            else
                oAssessmentCommentsSchema.FormType = 0;

            oEnvelope.SetMaster(oAssessmentCommentsSchema);
            // The code below expects the first table to hold comment rows with PLNSTG_ID, ASM_ID,
            // ASMCMT_ASSESSORID, ASMCMT_TITLE and ASMCMT_DESCRIPTION columns.
            DataSet _ds_Employee1 = (DataSet)oAssessmentCommentsBL.GetCommentByAsmntID(oEnvelope).GetMaster();

			AssessorID = Request.QueryString["as"].ToString();

            // A non-numeric 's' makes Convert.ToInt32 throw here, and Retrieve has no catch of its
            // own, so the exception reaches its caller.
            StageID = Convert.ToInt32(Request.QueryString["s"].ToString());

            int flag = 0;

            // One pass over the rows does two jobs. While the caption is "Save", any row with the
            // same stage and assessment disables the save button. A row whose assessor and stage
            // both match the request copies its text into the textboxes and ends the loop, so rows
            // after it are not checked for the save-button rule.
            for (int i = 0; i <= _ds_Employee1.Tables[0].Rows.Count - 1; i++)
            {
                if (btnSaveComments.Text == "Save")
                    if (Request.QueryString["s"].ToString() == _ds_Employee1.Tables[0].Rows[i]["PLNSTG_ID"].ToString() && Request.QueryString["a"].ToString() == _ds_Employee1.Tables[0].Rows[i]["ASM_ID"].ToString())
                        btnSaveComments.Enabled = false;

                // Rows without an assessor id are skipped for matching; PLNSTG_ID must convert to
                // an integer in every row that has one, or Convert.ToInt32 throws.
                if (_ds_Employee1.Tables[0].Rows[i]["ASMCMT_ASSESSORID"] != null && _ds_Employee1.Tables[0].Rows[i]["ASMCMT_ASSESSORID"].ToString() != "")
                {
                    EmpID = _ds_Employee1.Tables[0].Rows[i]["ASMCMT_ASSESSORID"].ToString();
                    StageIDFlagg = Convert.ToInt32(_ds_Employee1.Tables[0].Rows[i]["PLNSTG_ID"].ToString());
                    if (EmpID == AssessorID && StageIDFlagg == StageID)
                    {
                        if (_ds_Employee1.Tables[0].Rows[i]["ASMCMT_DESCRIPTION"] != null && _ds_Employee1.Tables[0].Rows[i]["ASMCMT_DESCRIPTION"].ToString() != "")
                        {
                            txtProblemHindering.Text = _ds_Employee1.Tables[0].Rows[i]["ASMCMT_DESCRIPTION"].ToString();
                        }
                        if (_ds_Employee1.Tables[0].Rows[i]["ASMCMT_TITLE"] != null && _ds_Employee1.Tables[0].Rows[i]["ASMCMT_TITLE"].ToString() != "")
                        {
                            txtComments.Text = _ds_Employee1.Tables[0].Rows[i]["ASMCMT_TITLE"].ToString();
                        }
                        break;
                    }
                }
            }

            // Both grids are bound to the same table, so each shows its own columns of one result.
            grdProblemsHindering.DataSource = _ds_Employee1;
            grdProblemsHindering.DataBind();

            grdComments.DataSource = _ds_Employee1;
            grdComments.DataBind();

            // The textboxes are cleared after binding, so Retrieve always returns with both inputs
            // empty, whatever the loop copied into them.
            txtProblemHindering.Text = "";
            txtComments.Text = "";
        }

        /// <summary>
        /// Looks up the plan named by the PlanId query key and, when its PLN_EFFCTVEMONTHFR value
        /// is "2", relabels the two input sections as 'Strength' and 'Area Of Improvement' and
        /// renames the comments grid's ASMCMT_TITLE column header to 'Comments'. A missing or blank
        /// PlanId, or no plan row, leaves the default labels.
        /// </summary>
        private void GetHeading()
        {

            try
            {
                if (Request.QueryString["PlanId"] != null)
                {

                    if (!string.IsNullOrEmpty(Request.QueryString["PlanId"]))
                    {
                        IEnvelope oEnvelope = new Envelope();
                        oEnvelope.SetMaster(Request.QueryString["PlanId"].ToString());
                        IBLAssessmentPlan oPlanBL = PerformanceBLFactory.GetAssessmentPlan();
                        DataSet dsPlan = (DataSet)oPlanBL.GetByID(oEnvelope).GetMaster();

                        // Only the first plan row is read; the value is compared as text.
                        if (dsPlan.Tables[0].Rows.Count > 0)
                        { 
                        if (dsPlan.Tables[0].Rows[0]["PLN_EFFCTVEMONTHFR"].ToString() == "2")
                        {

                        
                                    lbl_ProblemHindering.Text = "Area Of Improvement";
                                    lbl_Title.Text = "Strength";
                                    Label1.Text = "Area Of Improvement";
                                    Label2.Text = "Strength ";

                            // The column is found by UniqueName rather than by position, so the
                            // column order in the grid does not matter.
                            for (int i = 0; i < grdComments.Columns.Count; i++)
                            {
                                 if (grdComments.Columns[i].UniqueName == "ASMCMT_TITLE")
                                        {
                                            grdComments.Columns[i].HeaderText = "Comments";

                                        }
                                    }
                               

                            }  
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // Error text is cut to 60 characters. The trimmed length is tested, and it is
                // never more than the full length, so Substring(0, 60) cannot overrun; e.g. a
                // 75-character message shows its first 60.
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }
        /// <summary>
        /// Returns true when the admin-group lookup for the employee returns at least one row; the
        /// grid edit commands use it to decide whether to re-enable the save button.
        /// </summary>
        private bool CheckAdminGroup(string EMP_ID)
        {
            IBLEmployeeGroup oEmployeeGroupBL = SetupBLFactory.GetEmployeeGroup();
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(EMP_ID);
            DataSet _ds_GetAdminGroupEmployee = (DataSet)oEmployeeGroupBL.GetAdminGroupEmployeeByID(oEnvelope).GetMaster();
            if (_ds_GetAdminGroupEmployee.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Returns true when the administrative-team lookup for the employee returns at least one
        /// row.
        /// </summary>
        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            IBLEmployee oEmployeeBL = SetupBLFactory.GetEmployee();
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(EMP_ID);
            DataSet dsEmp = (DataSet)oEmployeeBL.GetSelectAdminstrativeToTeam(oEnvelope).GetMaster();
            if (dsEmp.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Passes the question to the employee-group business layer; the grids' DataBound handlers
        /// use the answer to reveal their Action column.
        /// </summary>
        private bool CheckEmpIsPerformanceAdmin(string empId)
        {

            bool blEmpIsPerfAdmin = false;
            IBLEmployeeGroup oEmployeeGroupBL = SetupBLFactory.GetEmployeeGroup();
            blEmpIsPerfAdmin = oEmployeeGroupBL.IsPerformanceAdminGroup(empId);

            return blEmpIsPerfAdmin;

        }

        /// <summary>
        /// Writes the form's text for the assessment, stage and assessor in the query string,
        /// updating the row for that assessment and stage when one exists and inserting otherwise.
        /// It returns the business layer's result, which the click handler counts as success only
        /// when it is 1; any exception is shown on the page and yields 0.
        /// </summary>
        private int Save()
        {
            IBLAssessmentComments oCommentsBL = PerformanceBLFactory.GetAssessmentComments();
            IEnvelope oEnvelope = new Envelope();
            AssessmentCommentsSchema oAssessmentCommentsSchema = new AssessmentCommentsSchema();
            int res = 0;
            DataSet dsCom = new DataSet();

            try
            {
                // The new id is the current maximum plus one, and it is built even when the record
                // ends up as an update.
                oAssessmentCommentsSchema.ID = oCommentsBL.GetMaxID() + 1;
                oAssessmentCommentsSchema.AssessmentID = Request.QueryString["a"].ToString();
                oAssessmentCommentsSchema.PlanStageID = Request.QueryString["s"].ToString();
				// A missing 'as' falls back to assessor "0", though Page_Load disables the save
				// button when it is missing.
				oAssessmentCommentsSchema.AssessorID = (Request.QueryString["as"] == null ? "0" : Request.QueryString["as"].ToString());
             
               
                oAssessmentCommentsSchema.Title = txtComments.Text;
                oAssessmentCommentsSchema.Description = txtProblemHindering.Text;
                // Only the date part is stored, so all entries made on the same day carry the same
                // time.
                oAssessmentCommentsSchema.EntryTime = System.DateTime.Now.Date;
                oAssessmentCommentsSchema.CompanyID = Utilities.GetCurrentCompanyID();

                oEnvelope.SetMaster(oAssessmentCommentsSchema);
                dsCom = (oCommentsBL.RetrieveByAsmnt_and_StgId(oEnvelope).GetMaster() as DataSet);
                // An empty result, whether no table or no rows, leads to an insert.
                if (dsCom.Tables.Count > 0)
                {
                    if (dsCom.Tables[0].Rows.Count > 0)
                    {
                        res = oCommentsBL.Update_ByAsmnt_and_StgId(oEnvelope);
                    }
                    else
                        res = oCommentsBL.Insert(oEnvelope);
                }
                else
                    res = oCommentsBL.Insert(oEnvelope);

            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Same 60-character cut as in GetHeading; res is then forced to 0, so the caller
                // reports failure.
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                res = 0;
            }
            return res;
        }
        /// <summary>
        /// Saves edits to the comment chosen through a grid's edit command, whose keys that command
        /// left in the hidden labels. The stored row is fetched first, so its ids, assessor and
        /// company are written back unchanged and only the title, description and entry date come
        /// from the form. If no row is found, nothing is written and 0 is returned.
        /// </summary>
        private int Update()
        {
            int res = 0; int asmId = 0; int AsmCmtId = 0;int planstgid=0;
            if (!string.IsNullOrEmpty(lblasmcmt_id.ToString()))
                AsmCmtId = Convert.ToInt32(lblasmcmt_id.Text);

            if (!string.IsNullOrEmpty(lbl_asmId.ToString()))
                asmId = Convert.ToInt32(lbl_asmId.Text);

            if (!string.IsNullOrEmpty(lbl_plnstgid.ToString()))
                planstgid = Convert.ToInt32(lbl_plnstgid.Text);

            IEnvelope oEnvelope = new Envelope();
            IBLAssessmentComments oCommentsBL = PerformanceBLFactory.GetAssessmentComments();
            DataSet dsCom = (oCommentsBL.GetByAsmcmtid(AsmCmtId, asmId, planstgid).GetMaster() as DataSet);
            AssessmentCommentsSchema oAssessmentCommentsSchema = new AssessmentCommentsSchema();

            if (dsCom.Tables[0].Rows.Count > 0)
            {

                oAssessmentCommentsSchema.ID = Convert.ToInt32(dsCom.Tables[0].Rows[0]["ASMCMT_ID"]);
                oAssessmentCommentsSchema.AssessmentID = dsCom.Tables[0].Rows[0]["ASM_ID"].ToString();
                oAssessmentCommentsSchema.PlanStageID = dsCom.Tables[0].Rows[0]["PLNSTG_ID"].ToString();
                oAssessmentCommentsSchema.AssessorID = dsCom.Tables[0].Rows[0]["ASMCMT_ASSESSORID"].ToString();
                
                // Empty textboxes are stored as empty strings.
                if(!string.IsNullOrEmpty(txtComments.Text))
                    oAssessmentCommentsSchema.Title = txtComments.Text;
                else
                    oAssessmentCommentsSchema.Title = "";

                if (!string.IsNullOrEmpty(txtProblemHindering.Text))
                    oAssessmentCommentsSchema.Description = txtProblemHindering.Text;
                else
                    oAssessmentCommentsSchema.Description = "";

                oAssessmentCommentsSchema.EntryTime = System.DateTime.Now.Date;
                // The company comes from the stored row, not from the current user as it does in
                // Save.
                oAssessmentCommentsSchema.CompanyID = Convert.ToInt32(dsCom.Tables[0].Rows[0]["CPY_ID"].ToString());
                oEnvelope.SetMaster(oAssessmentCommentsSchema);
                res = oCommentsBL.Update_ByAsmnt_and_StgId_and_plnstgId(oEnvelope);

                // On success the caption goes back to "Save", so the next click runs Save again,
                // and both inputs are cleared.
                if (res == 1)
                {
                    btnSaveComments.Text = "Save";
                    txtComments.Text = "";
                    txtProblemHindering.Text = "";
                }

            }

            return res;
        }

        /// <summary>
        /// The save button's caption picks the path: "Update" after a grid edit command, and Save
        /// otherwise. A result of 1 shows success and disables the button; any other result shows
        /// the no-assessor message, whatever the actual cause.
        /// </summary>
        protected void btnSaveSummary_Click(object sender, EventArgs e)
        {
            try
            {

                if ((btnSaveComments.Text == "Update" ? Update() : Save()) == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                    btnSaveComments.Enabled = false;

                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "No assessor is attached to save comments", MessageType.Error);

                }

                // Reloads both grids after either outcome, so they show what is now stored.
                Retrieve();
                txtProblemHindering.Text = "";
                txtComments.Text = "";
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }
        /// <summary>
        /// Toggles the two textboxes. When both are enabled, both are disabled; otherwise both are
        /// enabled. For example, if only the comments box is enabled, one change enables both.
        /// </summary>
        protected void chkEnabComments_OnCheckedChanged(object sender, EventArgs e)
        {

            if (txtComments.Enabled && txtProblemHindering.Enabled == true)
            {
                txtComments.Enabled = false;
                txtProblemHindering.Enabled = false;
            }
            else
            {
                txtComments.Enabled = true;
                txtProblemHindering.Enabled = true;
            }
        }

        /// <summary>
        /// On an EditComments command, reloads the clicked row's comment into the textboxes, stores
        /// its three keys in the hidden labels for Update and switches the caption to "Update".
        /// ASMCMT_ID, ASM_ID and PLNSTG_ID must be data keys of the grid and must convert to
        /// integers.
        /// </summary>
        protected void grdProblemsHindering_ItemCommand(object source, GridCommandEventArgs e)
        {


            if (e.CommandName.Equals("EditComments"))
            {
                try
                {
                    txtComments.Enabled = true;
                    // Clearing the placeholders stops hint text from showing in a box whose loaded
                    // value is empty.
                    txtComments.Attributes.Add("placeholder", "");
                    txtProblemHindering.Attributes.Add("placeholder", "");
                    txtProblemHindering.Enabled = true;

                    {
                        GridDataItem dataItem = (GridDataItem)e.Item;

                        string AssmntComId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ASMCMT_ID"].ToString();
                        string asmId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ASM_ID"].ToString();
                        string planstgid = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["PLNSTG_ID"].ToString();
                      
                        System.Web.UI.WebControls.TextBox txtUpdateComnts = (System.Web.UI.WebControls.TextBox)dataItem["ASMCMT_DESCRIPTION"].FindControl("txt_Description");
                        IBLAssessmentComments oBLAssessmentComments;
                        DataSet dsCom = new DataSet();

                        oBLAssessmentComments = PerformanceBLFactory.GetAssessmentComments();
                        dsCom = (oBLAssessmentComments.GetByAsmcmtid(Convert.ToInt32(AssmntComId), Convert.ToInt32(asmId),Convert.ToInt32(planstgid)).GetMaster() as DataSet);
                        // Rows[0] needs the lookup to find the record; an empty result throws and
                        // is reported by the catch below.
                        txtComments.Text = dsCom.Tables[0].Rows[0]["ASMCMT_TITLE"].ToString();
                        txtProblemHindering.Text = dsCom.Tables[0].Rows[0]["ASMCMT_DESCRIPTION"].ToString();
                        lblasmcmt_id.Text = dsCom.Tables[0].Rows[0]["ASMCMT_ID"].ToString();
                        lbl_asmId.Text = dsCom.Tables[0].Rows[0]["ASM_Id"].ToString();
                        lbl_plnstgid.Text = dsCom.Tables[0].Rows[0]["PLNSTG_ID"].ToString();

                        // Only admin-group members get the button re-enabled. For anyone else the
                        // caption still changes to "Update", but the button keeps whatever enabled
                        // state it had.
                        if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                            btnSaveComments.Enabled = true;


                        btnSaveComments.Text = "Update";
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the problems grid's edit command, without the description
        /// textbox lookup. Both commands write the same hidden labels, so the last edit command
        /// from either grid decides which row Update writes.
        /// </summary>
        protected void grdComments_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {


            if (e.CommandName.Equals("EditComments"))
            {
                try
                {
                    txtComments.Enabled = true;
                    txtComments.Attributes.Add("placeholder", "");
                    txtProblemHindering.Attributes.Add("placeholder", "");
                    txtProblemHindering.Enabled = true;

                    {
                        GridDataItem dataItem = (GridDataItem)e.Item;

                        string AssmntComId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ASMCMT_ID"].ToString();
                        string asmId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ASM_ID"].ToString();
                        string planstgid = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["PLNSTG_ID"].ToString();

                        IBLAssessmentComments oBLAssessmentComments;
                        DataSet dsCom = new DataSet();

                        oBLAssessmentComments = PerformanceBLFactory.GetAssessmentComments();
                        dsCom = (oBLAssessmentComments.GetByAsmcmtid(Convert.ToInt32(AssmntComId), Convert.ToInt32(asmId), Convert.ToInt32(planstgid)).GetMaster() as DataSet);
                        txtComments.Text = dsCom.Tables[0].Rows[0]["ASMCMT_TITLE"].ToString();
                        txtProblemHindering.Text = dsCom.Tables[0].Rows[0]["ASMCMT_DESCRIPTION"].ToString();
                        lblasmcmt_id.Text = dsCom.Tables[0].Rows[0]["ASMCMT_Id"].ToString();
                        lbl_asmId.Text = dsCom.Tables[0].Rows[0]["ASM_Id"].ToString();
                        lbl_plnstgid.Text = dsCom.Tables[0].Rows[0]["PLNSTG_ID"].ToString();
                       
                        if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
                            btnSaveComments.Enabled = true;


                        btnSaveComments.Text = "Update";
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }


            }
        }

        /// <summary>
        /// Runs once per grid item. For each data row not in edit mode it shows the Action column
        /// when the current user is a performance admin, so the admin check repeats once per row.
        /// Nothing here ever hides the column.
        /// </summary>
        protected void grdProblemsHindering_DataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                if (CheckEmpIsPerformanceAdmin(CommonMethods.UserContext.EmployeeID))
                {
                    grdProblemsHindering.MasterTableView.Columns.FindByUniqueName("Action").Visible = true;
                }
            }

        }
        /// <summary>
        /// Applies the same rule as the problems grid to the comments grid's Action column.
        /// </summary>
        protected void grdComments_DataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                if (CheckEmpIsPerformanceAdmin(CommonMethods.UserContext.EmployeeID))
                {
                    grdComments.MasterTableView.Columns.FindByUniqueName("Action").Visible =  true;
                }
            }

        }
    }
}
