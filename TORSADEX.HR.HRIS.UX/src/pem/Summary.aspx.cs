/*
 * Lets an assessor enter and view summary remarks for one assessment, stage and assessor, which
 * the query-string keys a, s and as identify, and pick training courses for them. On first load
 * Page_Load checks those keys, fills both course combos through GetTrainingCourse, then calls
 * LoadSummaryGrid. LoadSummaryGrid asks for each of four Strength codes (1, 3, 0, 2) and fills the
 * matching text box, the combo selection and a grid. Save writes every non-empty box as a row
 * tagged with its Strength code, updating or inserting, and then reloads. btnSaveSummary_Click
 * checks the input, calls Save and reports the result it returns.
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
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class Summary : BaseClass
    {
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Read once per page instance. GetTrainingCourse uses it to choose both the course label
        /// format and the sort column, and expects the values "1" to "4".
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        protected void Page_Load(object sender, EventArgs e)
        {
            // The status images and the message are reset on every request, postbacks included, so
            // an outcome shown earlier does not carry over to the next round trip.
            bool isError = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (Page.IsPostBack)
            {

            }
            else
            {
                // The keys are checked in order and only the first missing one is reported. Only
                // emptiness is tested, so a non-numeric a or s passes here and fails later in
                // Convert.ToInt32.
                if (Request.QueryString["a"] == null || Request.QueryString["a"].ToString().Trim() == "")
                {
                    Utilities.SetMessage(lblMessage, "Please save 'Assessment'.", MessageType.Success);
                    isError = true;
                }
                else if (Request.QueryString["s"] == null || Request.QueryString["s"].ToString().Trim() == "")
                {
                    Utilities.SetMessage(lblMessage, "Please save 'Assessment Stage'.", MessageType.Success);
                    isError = true;
                }
                else if (Request.QueryString["as"] == null || Request.QueryString["as"].ToString().Trim() == "")
                {
                    Utilities.SetMessage(lblMessage, "Please attach assessor.", MessageType.Success);
                    isError = true;
                }


                // Locking every input and the save button keeps a summary from being saved without
                // an assessment, stage and assessor to key it to.
                if (isError == true)
                {
                    txtSummaryPosative.Enabled = false;
                    txtSummaryNegative.Enabled = false;
                    txtSummaryPosative2.Enabled = false;
                    txtSummaryNegative2.Enabled = false;
                    btnSaveSummary.Enabled = false;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
                else
                {
                    // Must run before LoadSummaryGrid, which sets SelectedValue on both combos and
                    // needs their course items to be present already.
                    GetTrainingCourse();
                    if (Request.QueryString["a"] != null) LoadSummaryGrid();
                    // A missing, empty or "No" CurStatus leaves the page editable. Only "Yes", in
                    // any letter case, makes it read-only.
                    if (Request.QueryString["CurStatus"] == null || Request.QueryString["CurStatus"].ToString().Trim() == "" || Request.QueryString["CurStatus"].ToString().Trim().ToLower() == "No".ToLower())
                    {
                    }
                    else if (Request.QueryString["CurStatus"].ToString().Trim().ToLower() == "Yes".ToLower())
                    {
                        txtSummaryPosative.Enabled = false;
                        txtSummaryNegative.Enabled = false;
                        txtSummaryPosative2.Enabled = false;
                        txtSummaryNegative2.Enabled = false;
                        btnSaveSummary.Enabled = false;
                        // The early return makes the page read-only and also skips the
                        // AssessTrainingNeeds and divTrainings settings below.
                        return;

                    }
                    if (ConfigurationManager.AppSettings["AssessTrainingNeeds"] != null)
                    {
                        // With the setting at "1", both course combos are disabled but keep the
                        // selection that LoadSummaryGrid made, so they only display the stored
                        // choice.
                        if (ConfigurationManager.AppSettings["AssessTrainingNeeds"].ToString() == "1")
                        {
                            ddlTrainingNeeds.Enabled = false;
                            ddlTrainingLastYear.Enabled = false;
                            lbl_TrainingNeeds.Text = "Training Needs";
                        }
                    }

                    // Unlike AssessTrainingNeeds, this key is not null-checked, so it must be
                    // present in configuration or ToString throws. With "1" the combos are hidden
                    // and the second pair of boxes and grids is shown. Any other value reverses
                    // that.
                    if (ConfigurationManager.AppSettings["divTrainings"].ToString() == "1")
                    {
                        lblTrainingCourses.Visible = false;
                        ddlTrainingNeeds.Visible = false;
                        Label2.Visible = false;
                        ddlTrainingLastYear.Visible = false;
                        lbl_TrainingNeeds2.Visible = true;
                        lbl_LastYearTrainings2.Visible = true;
                        txtSummaryPosative2.Visible = true;
                        txtSummaryNegative2.Visible = true;
                        lbl_TrngNeeds2.Visible = true;
                        grdSummary2.Visible = true;
                        Label12.Visible = true;
                        grdPrevYearTrainings2.Visible = true;
                    }
                    else
                    {
                        lblTrainingCourses.Visible = true;
                        ddlTrainingNeeds.Visible = true;
                        Label2.Visible = true;
                        ddlTrainingLastYear.Visible = true;                        
                        lbl_TrainingNeeds2.Visible = true;
                        lbl_LastYearTrainings2.Visible = true;
                        txtSummaryPosative2.Visible = false;
                        txtSummaryNegative2.Visible = false;
                        lbl_TrngNeeds2.Visible = false;
                        grdSummary2.Visible = false;
                        Label12.Visible = false;
                        grdPrevYearTrainings2.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Calls GetSummaryByAsmntID once for each Strength code, reusing one schema and envelope.
        /// Each code feeds its own text box and grid: 1 feeds txtSummaryPosative and grdSummary, 3
        /// feeds txtSummaryPosative2 and grdSummary2, 0 feeds txtSummaryNegative and
        /// grdPrevYearTrainings, and 2 feeds txtSummaryNegative2 and grdPrevYearTrainings2.
        /// </summary>
        private void LoadSummaryGrid()
        {
            IBLAssessmentSummary objAssessmentSummaryBL = PerformanceBLFactory.GetAssessmentSummary();
            IEnvelope objEnvelopeSummary = new Envelope();
            AssessmentSummarySchema objAssessmentSummarySummary = new AssessmentSummarySchema();
            string Assessor = "";
            string AssessorID = "";
            int PlanStageID = 0;
            int PlanStageID2 = 0;

            // A non-numeric a or s makes Convert.ToInt32 throw a FormatException here. Page_Load
            // only rejected empty values.
            objAssessmentSummarySummary.AssessmentID = Convert.ToInt32(Request.QueryString["a"].ToString());
            Assessor = Request.QueryString["as"].ToString();
            PlanStageID = Convert.ToInt32(Request.QueryString["s"].ToString());

            // Only AssessmentID and Strength are set on the schema. Assessor and stage filtering
            // happens in the loop below, and every returned row is still bound to the grid.
            objAssessmentSummarySummary.Strength = 1;
            objEnvelopeSummary.SetMaster(objAssessmentSummarySummary);
            DataSet ds1 = (DataSet)objAssessmentSummaryBL.GetSummaryByAsmntID(objEnvelopeSummary).GetMaster();

            for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
            {
                // Rows with an empty assessor are skipped. A row fills the boxes only when its
                // assessor string equals the as key exactly and its PLNSTG_ID equals s. For
                // example, as="17" and s=3 match a row with "17" and 3 but not a row with "017"
                // and 3.
                if (ds1.Tables[0].Rows[i]["ASMSUM_ASSESSORID"] != null && ds1.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString() != "")
                {
                    AssessorID = ds1.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString();
                    // PLNSTG_ID must convert to an int for every row that has an assessor. An
                    // empty value would make Convert.ToInt32 throw.
                    PlanStageID2 = Convert.ToInt32(ds1.Tables[0].Rows[i]["PLNSTG_ID"].ToString());
                    if (AssessorID == Assessor && PlanStageID2 == PlanStageID)
                    {
                        if (ds1.Tables[0].Rows[i]["ASMSUM_REMARKS"] != null && ds1.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString() != "")
                        {
                            txtSummaryPosative.Text = ds1.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString();
                        }
                        if (ds1.Tables[0].Rows[i]["TR_Needs_CRSID"] != null && ds1.Tables[0].Rows[i]["TR_Needs_CRSID"].ToString() != "")
                        {
                            ddlTrainingNeeds.SelectedValue = ds1.Tables[0].Rows[i]["TR_Needs_CRSID"].ToString();
                        }
                        // The first matching row wins, and later rows for the same assessor and
                        // stage are ignored.
                        break;
                    }
                }
            }

            grdSummary.DataSource = ds1;
            grdSummary.DataBind();

            objAssessmentSummarySummary.Strength = 3;
            objEnvelopeSummary.SetMaster(objAssessmentSummarySummary);
            DataSet ds2 = (DataSet)objAssessmentSummaryBL.GetSummaryByAsmntID(objEnvelopeSummary).GetMaster();

            for (int i = 0; i <= ds2.Tables[0].Rows.Count - 1; i++)
            {
                if (ds2.Tables[0].Rows[i]["ASMSUM_ASSESSORID"] != null && ds2.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString() != "")
                {
                    AssessorID = ds2.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString();
                    PlanStageID2 = Convert.ToInt32(ds2.Tables[0].Rows[i]["PLNSTG_ID"].ToString());
                    if (AssessorID == Assessor && PlanStageID2 == PlanStageID)
                    {
                        if (ds2.Tables[0].Rows[i]["ASMSUM_REMARKS"] != null && ds2.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString() != "")
                        {
                            txtSummaryPosative2.Text = ds2.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString();
                        }
                        if (ds2.Tables[0].Rows[i]["TR_Needs_CRSID"] != null && ds2.Tables[0].Rows[i]["TR_Needs_CRSID"].ToString() != "")
                        {
                            // This Strength 3 pass also writes ddlTrainingNeeds. When both the
                            // Strength 1 and Strength 3 rows carry a course, the value set here
                            // replaces the earlier one.
                            ddlTrainingNeeds.SelectedValue = ds2.Tables[0].Rows[i]["TR_Needs_CRSID"].ToString();
                        }
                        break;
                    }
                }
            }

            grdSummary2.DataSource = ds2;
            grdSummary2.DataBind();



            // Strength 0 fills the first remarks box txtSummaryNegative and takes its course from
            // TR_LstYR_CRSID into ddlTrainingLastYear.
            objAssessmentSummarySummary.Strength = 0;
            objEnvelopeSummary.SetMaster(objAssessmentSummarySummary);
            DataSet ds3 = (DataSet)objAssessmentSummaryBL.GetSummaryByAsmntID(objEnvelopeSummary).GetMaster();

            for (int i = 0; i <= ds3.Tables[0].Rows.Count - 1; i++)
            {
                if (ds3.Tables[0].Rows[i]["ASMSUM_ASSESSORID"] != null && ds3.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString() != "")
                {
                    AssessorID = ds3.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString();
                    PlanStageID2 = Convert.ToInt32(ds3.Tables[0].Rows[i]["PLNSTG_ID"].ToString());
                    if (AssessorID == Assessor && PlanStageID2 == PlanStageID)
                    {
                        if (ds3.Tables[0].Rows[i]["ASMSUM_REMARKS"] != null && ds3.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString() != "")
                        {
                            txtSummaryNegative.Text = ds3.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString();
                        }
                        if (ds3.Tables[0].Rows[i]["TR_LstYR_CRSID"] != null && ds3.Tables[0].Rows[i]["TR_LstYR_CRSID"].ToString() != "")
                        {
                            ddlTrainingLastYear.SelectedValue = ds3.Tables[0].Rows[i]["TR_LstYR_CRSID"].ToString();
                        }
                        break;
                    }
                }
            }

            grdPrevYearTrainings.DataSource = ds3;
            grdPrevYearTrainings.DataBind();


            objAssessmentSummarySummary.Strength = 2;
            objEnvelopeSummary.SetMaster(objAssessmentSummarySummary);
            DataSet ds4 = (DataSet)objAssessmentSummaryBL.GetSummaryByAsmntID(objEnvelopeSummary).GetMaster();

            for (int i = 0; i <= ds4.Tables[0].Rows.Count - 1; i++)
            {
                if (ds4.Tables[0].Rows[i]["ASMSUM_ASSESSORID"] != null && ds4.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString() != "")
                {
                    AssessorID = ds4.Tables[0].Rows[i]["ASMSUM_ASSESSORID"].ToString();
                    PlanStageID2 = Convert.ToInt32(ds4.Tables[0].Rows[i]["PLNSTG_ID"].ToString());
                    if (AssessorID == Assessor && PlanStageID2 == PlanStageID)
                    {
                        if (ds4.Tables[0].Rows[i]["ASMSUM_REMARKS"] != null && ds4.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString() != "")
                        {
                            txtSummaryNegative2.Text = ds4.Tables[0].Rows[i]["ASMSUM_REMARKS"].ToString();
                        }
                        if (ds4.Tables[0].Rows[i]["TR_LstYR_CRSID"] != null && ds4.Tables[0].Rows[i]["TR_LstYR_CRSID"].ToString() != "")
                        {
                            // Runs after the Strength 0 pass, so a course stored here replaces
                            // that pass's ddlTrainingLastYear selection.
                            ddlTrainingLastYear.SelectedValue = ds4.Tables[0].Rows[i]["TR_LstYR_CRSID"].ToString();
                        }
                        break;
                    }
                }
            }

            grdPrevYearTrainings2.DataSource = ds4;
            grdPrevYearTrainings2.DataBind();
        }


        /// <summary>
        /// Writes each non-empty box as a separate row keyed by its Strength code: Negative 0,
        /// Positive 1, Negative2 2, Positive2 3. Each row is updated if one already exists,
        /// otherwise inserted. Returns the result of the last write that ran, or 0 if no box had
        /// text or an exception was caught.
        /// </summary>
        private int Save()
        {
            IBLAssessmentSummary objBLAssessmentSummary = PerformanceBLFactory.GetAssessmentSummary();
            AssessmentSummarySchema schemaAssessmentSummary = new AssessmentSummarySchema();
            IEnvelope objEnvelope = new Envelope();
            DataSet ds_Check = new DataSet();
            int i = 0;
            try
            {
                // The ID is taken as the current maximum plus one before any write. Later sections
                // fetch a new ID only after a write that returned a positive count.
                schemaAssessmentSummary.ID = objBLAssessmentSummary.GetMaxID() + 1;
                schemaAssessmentSummary.AssessmentID = Convert.ToInt32(Request.QueryString["a"].ToString());
                schemaAssessmentSummary.PlanStageID = Convert.ToInt32(Request.QueryString["s"].ToString());
                // A missing as key is stored as "0", though Page_Load requires the key before the
                // page can be used.
                schemaAssessmentSummary.AssessorID = Request.QueryString["as"] == null ? "0" : Request.QueryString["as"].ToString();
                // Only the date is kept, so the time of day is dropped.
                schemaAssessmentSummary.EntryTime = DateTime.Now.Date;
                schemaAssessmentSummary.CompanyID = Utilities.GetCurrentCompanyID();

                #region Negative
                if (txtSummaryNegative.Text != null && txtSummaryNegative.Text.Trim().ToString() != "")
                {
                    // Index 0 is the "Please Select" item that GetTrainingCourse inserts, so only
                    // a real course is stored. Without a selection the course fields keep whatever
                    // the schema already holds.
                    if (ddlTrainingLastYear.SelectedIndex > 0)
                    {
                        schemaAssessmentSummary.TR_LstYR_CRSID = ddlTrainingLastYear.SelectedValue.ToString();
                        schemaAssessmentSummary.TR_Needs_CRSID = String.Empty;
                    }
                    schemaAssessmentSummary.Remarks = txtSummaryNegative.Text;
                    schemaAssessmentSummary.Strength = 0;
                    objEnvelope.SetMaster(schemaAssessmentSummary);
                    // The lookup result decides between update and insert. A returned DataSet with
                    // no tables, or an empty first table, leads to an insert.
                    ds_Check = objBLAssessmentSummary.RetrieveByAsmnt_and_StgId(objEnvelope).GetMaster() as DataSet;

                    if (ds_Check.Tables.Count > 0 && ds_Check.Tables[0].Rows.Count > 0)
                    {
                        i = objBLAssessmentSummary.Update_ByAsmnt_and_StgId(objEnvelope);
                    }
                    else
                    {
                        i = objBLAssessmentSummary.Insert(objEnvelope);
                    }
                }
                #endregion

                #region Positive
                if (txtSummaryPosative.Text != null && txtSummaryPosative.Text.Trim().ToString() != "")
                {
                    if (ddlTrainingNeeds.SelectedIndex > 0)
                    {
                        schemaAssessmentSummary.TR_Needs_CRSID = ddlTrainingNeeds.SelectedValue.ToString();
                        schemaAssessmentSummary.TR_LstYR_CRSID = String.Empty;
                    }
                    objEnvelope.SetMaster(schemaAssessmentSummary);

                    // A positive i means the previous section wrote a row, so a fresh ID is
                    // fetched. For example, if the maximum was 40, Negative inserts 41 and
                    // Positive then gets 42. If the previous section was skipped or returned 0,
                    // the earlier ID is reused.
                    if (i > 0)
                    {
                        schemaAssessmentSummary.ID = objBLAssessmentSummary.GetMaxID() + 1;
                        i = 0;
                    }
                    schemaAssessmentSummary.Remarks = txtSummaryPosative.Text;
                    schemaAssessmentSummary.Strength = 1;
                    objEnvelope.SetMaster(schemaAssessmentSummary);
                    ds_Check = objBLAssessmentSummary.RetrieveByAsmnt_and_StgId(objEnvelope).GetMaster() as DataSet;

                    if (ds_Check.Tables.Count > 0 && ds_Check.Tables[0].Rows.Count > 0)
                    {
                        i = objBLAssessmentSummary.Update_ByAsmnt_and_StgId(objEnvelope);
                    }
                    else
                    {
                        i = objBLAssessmentSummary.Insert(objEnvelope);
                    }
                }
                #endregion


                #region Negative2
                if (txtSummaryNegative2.Text != null && txtSummaryNegative2.Text.Trim().ToString() != "")
                {
                    // Negative2 and Positive2 take their course from ddlTrainingNeeds, not from
                    // ddlTrainingLastYear. One schema object is reused, so any field not set here
                    // still holds the value from the section before.
                    if (ddlTrainingNeeds.SelectedIndex > 0)
                    {
                        schemaAssessmentSummary.TR_Needs_CRSID = ddlTrainingNeeds.SelectedValue.ToString();
                        schemaAssessmentSummary.TR_LstYR_CRSID = String.Empty;
                    }
                    objEnvelope.SetMaster(schemaAssessmentSummary);

                    if (i > 0)
                    {
                        schemaAssessmentSummary.ID = objBLAssessmentSummary.GetMaxID() + 1;
                        i = 0;
                    }
                    schemaAssessmentSummary.Remarks = txtSummaryNegative2.Text;
                    schemaAssessmentSummary.Strength = 2;
                    objEnvelope.SetMaster(schemaAssessmentSummary);
                    ds_Check = objBLAssessmentSummary.RetrieveByAsmnt_and_StgId(objEnvelope).GetMaster() as DataSet;

                    if (ds_Check.Tables.Count > 0 && ds_Check.Tables[0].Rows.Count > 0)
                    {
                        i = objBLAssessmentSummary.Update_ByAsmnt_and_StgId(objEnvelope);
                    }
                    else
                    {
                        i = objBLAssessmentSummary.Insert(objEnvelope);
                    }
                }
                #endregion

                #region Positive2
                if (txtSummaryPosative2.Text != null && txtSummaryPosative2.Text.Trim().ToString() != "")
                {
                    if (ddlTrainingNeeds.SelectedIndex > 0)
                    {
                        schemaAssessmentSummary.TR_Needs_CRSID = ddlTrainingNeeds.SelectedValue.ToString();
                        schemaAssessmentSummary.TR_LstYR_CRSID = String.Empty;
                    }
                    objEnvelope.SetMaster(schemaAssessmentSummary);

                    if (i > 0)
                    {
                        schemaAssessmentSummary.ID = objBLAssessmentSummary.GetMaxID() + 1;
                        i = 0;
                    }
                    schemaAssessmentSummary.Remarks = txtSummaryPosative2.Text;
                    schemaAssessmentSummary.Strength = 3;
                    objEnvelope.SetMaster(schemaAssessmentSummary);
                    ds_Check = objBLAssessmentSummary.RetrieveByAsmnt_and_StgId(objEnvelope).GetMaster() as DataSet;

                    if (ds_Check.Tables.Count > 0 && ds_Check.Tables[0].Rows.Count > 0)
                    {
                        i = objBLAssessmentSummary.Update_ByAsmnt_and_StgId(objEnvelope);
                    }
                    else
                    {
                        i = objBLAssessmentSummary.Insert(objEnvelope);
                    }
                }
                #endregion



                // Reloading after the writes makes the boxes and all four grids show what is now
                // stored, including any generated rows.
                LoadSummaryGrid();



            }

            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Messages are cut to 60 characters so they fit the label. A 75-character message
                // shows only its first 60. The length test uses the trimmed text, but Substring
                // cuts the untrimmed message.
                if (ex.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);

                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);

                }
                // Forces a non-1 result so that the caller does not report success after a
                // failure.
                i = 0;
            }
            return i;
        }




        private void GetTrainingCourse()
        {
            IBLCourse objCourseBL = SetupBLFactory.GetCourse();
            IEnvelope objEnvelope = new Envelope();
            // Loads only the courses that GetCoursesHasCalendarExpiry returns for today's date.
            // Both combos share this one list.
            DataSet ds = (DataSet)objCourseBL.GetCoursesHasCalendarExpiry(DateTime.Now.Date).GetMaster();
            // Adds a computed Desc column. Sort order "1" or "2" gives "(CODE) TITLE" and "3" or
            // "4" gives "TITLE (CODE)". For any other value no Desc column exists, yet both combos
            // bind their text to Desc.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CRS_CODE + ')'+ ' ' + CRS_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "CRS_TITLE + ' ' + '('+ CRS_CODE +')'");
            DataView dv = new DataView();            
            dv.Table = ds.Tables[0];
            // Orders 1 and 4 sort by course code, and 2 and 3 sort by title. The label format and
            // the sort field vary independently.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "CRS_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "CRS_TITLE";            
            ddlTrainingNeeds.DataSource = dv;
            ddlTrainingNeeds.DataTextField = "Desc";            
            ddlTrainingNeeds.DataValueField = "CRS_ID";            
            ddlTrainingNeeds.DataBind();

            // The placeholder is inserted after DataBind so that it sits at index 0 with value
            // "0". Save relies on this through its SelectedIndex > 0 checks.
            ddlTrainingNeeds.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            // Binding the same DataView gives both combos identical items, so a course ID stored
            // for either field can be selected in either combo.
            ddlTrainingLastYear.DataSource = dv;
            ddlTrainingLastYear.DataTextField = "Desc";            
            ddlTrainingLastYear.DataValueField = "CRS_ID";            
            ddlTrainingLastYear.DataBind();
            ddlTrainingLastYear.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        protected void btnSaveSummary_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first two boxes are checked. If text is entered only in the second pair
                // of boxes, Save is never reached.
                if ((txtSummaryNegative.Text == null || txtSummaryNegative.Text.Trim().ToString() == "") && (txtSummaryPosative.Text == null || txtSummaryPosative.Text.Trim().ToString() == ""))
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Enter Some Text in Summary Boxes", MessageType.Error);

                    return;
                }
                // Success means exactly 1, the value returned by the last write that ran. Any
                // other result, including the 0 that Save returns after catching an exception,
                // shows the assessor message, which replaces the error text Save had set.
                if (Save() == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "No assessor is attached to save summary", MessageType.Error);
                }
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Mirrors the 60-character cut in Save for exceptions thrown outside its own try
                // block.
                if (Ex.Message.Trim().ToString().Length < 60)
                {
                    Utilities.SetMessage(lblMessage, Ex.Message.ToString(), MessageType.Error);

                }
                else
                {
                    Utilities.SetMessage(lblMessage, Ex.Message.Substring(0, 60), MessageType.Error);

                }
            }
        }
    }
}
