/*
 * Handles the Telerik grid commands for assessment-plan stages and their nested sections. Each
 * handler reads the edited values from the grid cells, checks them, fills a stage or section
 * schema and passes it in an envelope to a business-logic object from PerformanceBLFactory. Stage
 * saves go through gvStageUpdateCommand, which checks the reviewer limit with
 * CheckValidateStageForReviewerUpdate and looks for a sequence clash with the grid rows before
 * calling UpdateStages. Section inserts and updates keep the weightage total at or under 100 and
 * turn the rating-style choice into three flags plus a maximum rating. gvStageSectionItemCommand
 * dispatches delete, edit and insert-start commands and records state in the shared Utilities
 * fields JobProfileId, Index and PlnStgId.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using Telerik.Web.UI;
    using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

    public partial class CommonMethods
    {
        /// <summary>
        /// Returns -2 for a negative days-due value, -3 for a negative sequence, and otherwise the
        /// result of UpdateStages. A reviewer limit breach and a sequence clash throw exceptions
        /// instead of returning a code. Every control is found by its grid cell name, through
        /// Controls[0] or FindControl, so the cell names below must match the grid's column unique
        /// names.
        /// </summary>
        public static int gvStageUpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = (GridEditableItem)e.Item;
            // The reviewer check box lives in the cell PLNSTG_ISREVIEWER1, while the stored data
            // uses the column PLNSTG_ISREVIEWER in the reviewer counting methods.
            System.Web.UI.WebControls.CheckBox PlanStageRedo = editedItem["PlanStageRedo"].Controls[0] as System.Web.UI.WebControls.CheckBox;
            System.Web.UI.WebControls.CheckBox PlanStageReviewer = editedItem["PLNSTG_ISREVIEWER1"].Controls[0] as System.Web.UI.WebControls.CheckBox;
            System.Web.UI.WebControls.CheckBox PlanStageAvg = editedItem["PlanStageAvg"].Controls[0] as System.Web.UI.WebControls.CheckBox;
            // fp, fp1 and fp2 carry the redo, reviewer and average check boxes to UpdateStages as
            // 1 for checked and 0 for unchecked.
            int fp = 0, fp1 = 0, fp2 = 0;
            System.Web.UI.WebControls.TextBox PLNSTG_ID = (System.Web.UI.WebControls.TextBox)editedItem["PLNSTG_ID"].Controls[0];
            System.Web.UI.WebControls.TextBox PLN_ID = (System.Web.UI.WebControls.TextBox)editedItem["PLN_ID"].Controls[0];
            System.Web.UI.WebControls.TextBox PLNSTG_TITLE = (System.Web.UI.WebControls.TextBox)editedItem["PLNSTG_TITLE"].Controls[0];
            Telerik.Web.UI.RadNumericTextBox PLNSTG_DUEAFTER = (Telerik.Web.UI.RadNumericTextBox)editedItem["PLNSTG_DUEAFTER"].Controls[0];

            Telerik.Web.UI.RadNumericTextBox PLNSTG_SORTORDER = (Telerik.Web.UI.RadNumericTextBox)editedItem["PLNSTG_SORTORDER"].Controls[0];
            System.Web.UI.WebControls.TextBox PLNSTG_MINSCORE = (System.Web.UI.WebControls.TextBox)editedItem["PLNSTG_MINSCORE"].Controls[0];
            System.Web.UI.WebControls.DropDownList ddlJobTitle = (System.Web.UI.WebControls.DropDownList)editedItem["JBT_TITLE"].FindControl("ddl_JobTitle");
            Telerik.Web.UI.RadComboBox ddlSupervisor = (Telerik.Web.UI.RadComboBox)editedItem["SUPLVL_ID"].FindControl("ddl_Supervisor");
            Telerik.Web.UI.RadComboBox ddlSpecificEmp = (Telerik.Web.UI.RadComboBox)editedItem["EMP_ID"].FindControl("ddl_SpecificEmp");
            string PLANSTGide;
            string SupervisorId = "";
            string SpecificEmpId = "";
            int MaxReviewer = 0;

            if (PlanStageReviewer.Checked == true)
            {
                // The limit comes from the AsmntMaxReviewer app setting. A missing setting or a
                // value of 0 gives a limit of 1. Non-numeric text makes Convert.ToInt16 throw a
                // FormatException.
                if (System.Configuration.ConfigurationManager.AppSettings["AsmntMaxReviewer"] != null)
                {
                    MaxReviewer = Convert.ToInt16(System.Configuration.ConfigurationManager.AppSettings["AsmntMaxReviewer"]);
                    if (MaxReviewer == 0)
                        MaxReviewer = 1;
                }
                else
                    MaxReviewer = 1;
                // The count starts at 1 and adds one for each other stage of the plan already flagged as
                // reviewer. With a limit of 2 and two other flagged stages, the count is 3, so the save
                // is refused.
                if (CheckValidateStageForReviewerUpdate(Convert.ToInt32(PLN_ID.Text), Convert.ToInt32(PLNSTG_ID.Text)) > MaxReviewer)
                {
                    throw new Exception("Reviewer Cannot be Defined More than " + MaxReviewer.ToString());
                }
            }


            // PLANSTGide stays null and is passed as the _JobId argument, so UpdateStages stores a
            // null AssessorJobTitle on this path.
            PLANSTGide = null;

            int val;
            string sDaysVal = String.Empty;
            sDaysVal = ((Telerik.Web.UI.RadInputControl)PLNSTG_DUEAFTER).Text;
            // Empty days text counts as 0, and non-numeric text makes Convert.ToInt32 throw.
            // Example: "-1" returns -2 before any later check or write happens.
            val = string.IsNullOrEmpty(sDaysVal) ? 0 : Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSTG_DUEAFTER).Text);
            if (val < 0)
            {
                return -2;
            }
            else
            {
                // Writing "0" back into the control makes UpdateStages receive "0" rather than an
                // empty string for the days value.
                if (((Telerik.Web.UI.RadInputControl)PLNSTG_DUEAFTER).Text == "" || ((Telerik.Web.UI.RadInputControl)PLNSTG_DUEAFTER).Text == null)
                    ((Telerik.Web.UI.RadInputControl)PLNSTG_DUEAFTER).Text = "0";
                // A supervisor or specific-employee selection of null, empty or "0" leaves the id
                // as an empty string. UpdateStages later turns an empty supervisor id into "0".
                if (ddlSupervisor.SelectedValue != null && ddlSupervisor.SelectedValue.ToString() != "" && ddlSupervisor.SelectedValue.ToString() != "0")
                {
                    SupervisorId = ddlSupervisor.SelectedValue.ToString();
                }
                if (ddlSpecificEmp.SelectedValue != null && ddlSpecificEmp.SelectedValue.ToString() != "" && ddlSpecificEmp.SelectedValue.ToString() != "0")
                {
                    SpecificEmpId = ddlSpecificEmp.SelectedValue.ToString();
                }
                int val1;
                string sDaysVal1 = string.Empty;
                sDaysVal1 = ((Telerik.Web.UI.RadInputControl)PLNSTG_SORTORDER).Text;
                // An empty sequence is written back as "0" before parsing. It is then both saved
                // as 0 and compared as "0" against the other rows.
                if (string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSTG_SORTORDER).Text))
                {
                    ((Telerik.Web.UI.RadInputControl)PLNSTG_SORTORDER).Text = "0";
                }

                val1 = Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSTG_SORTORDER).Text);
                if (val1 < 0)
                {
                    return -3;
                }
                else
                {
                    // Compares the entered sequence number with the sequence cell of every row in
                    // the same table view. Only rows whose cell text is not empty and not the
                    // grid's "&nbsp;" placeholder take part. One match sets the shared grid flag,
                    // and the loop stops there.
                    for (int i = 0; i < e.Item.OwnerTableView.Items.Count; i++)
                    {
                        if (((GridEditableItem)e.Item.OwnerTableView.Items[i])["PLNSTG_SORTORDER"].Text != "&nbsp;"
                            && ((GridEditableItem)e.Item.OwnerTableView.Items[i])["PLNSTG_SORTORDER"].Text != ""
                            && ((GridEditableItem)e.Item.OwnerTableView.Items[i])["PLNSTG_SORTORDER"].Text != null)
                        {
                            // This is plain string equality on the cell text, so "05" and "5" do
                            // not count as a clash.
                            if (((Telerik.Web.UI.RadInputControl)PLNSTG_SORTORDER).Text == ((GridEditableItem)e.Item.OwnerTableView.Items[i])["PLNSTG_SORTORDER"].Text)
                            {
                                TORSADEX.HR.HRIS.CORE.Utilities.GridMessageFlag = 1;
                                break;
                            }
                        }
                    }



                    if (PLNSTG_MINSCORE.Text == "" || PLNSTG_MINSCORE.Text == null)
                        PLNSTG_MINSCORE.Text = "0";

                    if (PlanStageRedo.Checked == true)
                    {
                        fp = 1;
                    }
                    else fp = 0;

                    if (PlanStageReviewer.Checked == true)
                    {
                        fp1 = 1;
                    }
                    else fp1 = 0;

                    if (PlanStageAvg.Checked == true)
                    {
                        fp2 = 1;
                    }
                    else fp2 = 0;



                    // The check boxes are read before this test, but the test runs before
                    // UpdateStages, so a sequence clash stops the save with nothing written.
                    if (TORSADEX.HR.HRIS.CORE.Utilities.GridMessageFlag == 1)
                        throw new Exception("Record not saved, please enter a different sequence number");
                    // The arguments follow UpdateStages' parameter order: stage id, plan id,
                    // title, days, sequence, score, job id, supervisor, specific employee, then
                    // the three 0/1 flags.
                    return UpdateStages(PLNSTG_ID.Text, PLN_ID.Text, PLNSTG_TITLE.Text, ((Telerik.Web.UI.RadInputControl)PLNSTG_DUEAFTER).Text, ((Telerik.Web.UI.RadInputControl)PLNSTG_SORTORDER).Text, PLNSTG_MINSCORE.Text, PLANSTGide, SupervisorId, SpecificEmpId, fp, fp1, fp2);



                }
            }
        }
        //Method for add and update the stages/steps
        #region UpdateStages
        public static int UpdateStages(string _StageId, string _PlanId, string _stagetitle, string _days, string _sequence, string _score, string _JobId, string _pSupervisorId, string _pSpecificEmp, int _planStageredo, int _planStageReviewer, int _planStageAvg)
        {
            // Builds the stage schema from its string arguments and looks up the supervisor level
            // to set the interview and comment flags. It then calls Edit on the stage business
            // object and returns Edit's result unchanged.
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage objIBlBAPS = PerformanceBLFactory.GetAssessmentPlaneStage();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.AssessmentPlanStageSchema objSchAssPlnStg = new TORSADEX.HR.HRIS.PERFORMANCE.CORE.AssessmentPlanStageSchema();

            HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            HR.HRIS.CORE.IEnvelope env1 = new TORSADEX.HR.HRIS.CORE.Envelope();

            System.Data.DataSet ds = new System.Data.DataSet();

            int result = 0;

            // A null or blank supervisor becomes "0". That one value is used both for the level
            // lookup and as the stored SupervisorId.
            if (_pSupervisorId == null || _pSupervisorId.Trim() == "")
            {
                _pSupervisorId = "0";
            }

            #region Code to get isinterview and iscomment
            // Only the first row of the first table returned by GetSupervisorLevelById is read
            // below. An empty or null result leaves both flags at the schema's defaults.
            env1.SetMaster(_pSupervisorId.ToString());
            ds = objIBlBAPS.GetSupervisorLevelById(env1).GetMaster() as System.Data.DataSet;
            #endregion
            objSchAssPlnStg.ID = _StageId;
            objSchAssPlnStg.AssessmentPlaneID = _PlanId;
            objSchAssPlnStg.Title = _stagetitle;
            objSchAssPlnStg.DueAfter = _days;
            objSchAssPlnStg.SortOrder = _sequence;
            objSchAssPlnStg.MinScore = _score;
            objSchAssPlnStg.SpecificEmpId = _pSpecificEmp;
            objSchAssPlnStg.planStageRedo = _planStageredo;
            objSchAssPlnStg.planStageReviewer = _planStageReviewer;
            objSchAssPlnStg.PlanStageAvg = _planStageAvg;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // A database null turns into "" through ToString, so it counts as empty here. A
                // non-empty SUPLVL_SELFASSESSMENT sets only IsInterView. A non-empty
                // SUPLVL_COMMENTS sets both IsInterView and IsComments.
                if (ds.Tables[0].Rows[0]["SUPLVL_SELFASSESSMENT"] != null && ds.Tables[0].Rows[0]["SUPLVL_SELFASSESSMENT"].ToString() != "")
                {
                    objSchAssPlnStg.IsInterView = "1";
                }
                if (ds.Tables[0].Rows[0]["SUPLVL_COMMENTS"] != null && ds.Tables[0].Rows[0]["SUPLVL_COMMENTS"].ToString() != "")
                {
                    objSchAssPlnStg.IsInterView = "1";
                    objSchAssPlnStg.IsComments = "1";
                }
            }

            objSchAssPlnStg.SupervisorId = _pSupervisorId;
            objSchAssPlnStg.AssessorJobTitle = _JobId;
            // The company id is always written as "1" for stage saves, and the section methods do
            // the same.
            objSchAssPlnStg.CompanyID = "1";
            env.SetMaster(objSchAssPlnStg);
            result = objIBlBAPS.Edit(env);

            return result;
        }
        #endregion

        /// <summary>
        /// Counts reviewer stages in a plan, starting at 1 and adding one for each stage row whose
        /// PLNSTG_ISREVIEWER is not null, empty or "0". Example: a plan whose stages hold 1, 0 and
        /// DBNull returns 2, because DBNull gives "" through ToString. A plan with no rows returns
        /// 1.
        /// </summary>
        public static int CheckValidateStageForReviewerAdd(int _PlnId)
        {
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            System.Data.DataSet ds;
            int result = 1;
            try
            {
                TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage objIblAssPlnStg = PerformanceBLFactory.GetAssessmentPlaneStage();
                env.SetMaster(_PlnId.ToString());
                ds = objIblAssPlnStg.GetPlanStageByPlanID(env).GetMaster() as System.Data.DataSet;

                // The plan id travels as a string in the envelope's master slot. Any exception in
                // the lookup or the loop is rethrown as a new Exception that carries only the
                // original message text.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        if (ds.Tables[0].Rows[i]["PLNSTG_ISREVIEWER"] == null || ds.Tables[0].Rows[i]["PLNSTG_ISREVIEWER"].ToString() == "" || ds.Tables[0].Rows[i]["PLNSTG_ISREVIEWER"].ToString() == "0")
                        {
                            result = result;
                        }
                        else
                        {
                            result += 1;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message.ToString());
            }
            return result;
        }


        /// <summary>
        /// Counts the same way as CheckValidateStageForReviewerAdd, except that the stage with the
        /// given stage id is left out of the count.
        /// </summary>
        public static int CheckValidateStageForReviewerUpdate(int _PlnId, int _PlnStgID)
        {
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            System.Data.DataSet ds;
            int result = 1;
            try
            {
                TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage objIblAssPlnStg = PerformanceBLFactory.GetAssessmentPlaneStage();
                env.SetMaster(_PlnId.ToString());
                ds = objIblAssPlnStg.GetPlanStageByPlanID(env).GetMaster() as System.Data.DataSet;

                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        // The stage id is compared as text against PLNSTG_ID. Example: stages 10
                        // and 11 are both reviewers and stage 11 is being edited, so only stage 10
                        // adds one and the result is 2.
                        if (ds.Tables[0].Rows[i]["PLNSTG_ISREVIEWER"] == null || ds.Tables[0].Rows[i]["PLNSTG_ISREVIEWER"].ToString() == "" || ds.Tables[0].Rows[i]["PLNSTG_ISREVIEWER"].ToString() == "0" || ds.Tables[0].Rows[i]["PLNSTG_ID"].ToString() == _PlnStgID.ToString())
                        {
                            result = result;
                        }
                        else
                        {
                            result += 1;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message.ToString());
            }
            return result;
        }

        //Method for delete the stages/steps
        #region Delete
        public static int DeleteStages(int ID)
        {
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanStage objIBlBAPS = PerformanceBLFactory.GetAssessmentPlaneStage();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            env.SetMaster(ID.ToString());
            return objIBlBAPS.Remove(env);
        }
        #endregion
        /// <summary>
        /// Inserts a section under the stage row that owns the nested table. In order, it rejects a
        /// second current-year or next-year objective, checks the weightage total, builds the
        /// schema, and then calls Insert, whose result it returns.
        /// </summary>
        public static int gvSectionInsertCommand(object source, GridCommandEventArgs e)
        {
            GridDataInsertItem addNewItem = (GridDataInsertItem)e.Item;



            // The sections table is nested, so the stage id comes from the data key of the parent
            // stage item and not from the new row.
            string PLNSTG_ID = ((GridEditableItem)e.Item.OwnerTableView.ParentItem).GetDataKeyValue("PLNSTG_ID").ToString();
            System.Web.UI.WebControls.TextBox PLNSCT_TITLE = (System.Web.UI.WebControls.TextBox)((GridEditableItem)addNewItem)["PLNSCT_TITLE"].Controls[0];
            System.Web.UI.WebControls.DropDownList ddlRslt = (System.Web.UI.WebControls.DropDownList)((GridEditableItem)addNewItem)["GetResult"].FindControl("ddl_Result");
            Telerik.Web.UI.RadNumericTextBox PLNSCT_WEIGHTAGE = (Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)addNewItem)["PLNSCT_WEIGHTAGE"].Controls[0];
            System.Web.UI.WebControls.CheckBox ExternalEntity = (System.Web.UI.WebControls.CheckBox)((GridEditableItem)addNewItem)["ExternalEntity"].Controls[0];
            System.Web.UI.WebControls.CheckBox chkPRCNTAge = (System.Web.UI.WebControls.CheckBox)((GridEditableItem)addNewItem)["Chk_PRCNTRATING"].Controls[0];
            System.Web.UI.WebControls.CheckBox chkAllwRtInDec = (System.Web.UI.WebControls.CheckBox)((GridEditableItem)addNewItem)["Chk_ALLOWRATINGINDEC"].Controls[0];
            Telerik.Web.UI.RadNumericTextBox PLNSCT_MAXRATING = (Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)addNewItem)["PLNSCT_MAXRATING"].Controls[0];
            System.Web.UI.WebControls.DropDownList ddlRtStyle = (System.Web.UI.WebControls.DropDownList)((GridEditableItem)addNewItem)["GetRatingStyle"].FindControl("ddlRating");
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanSection objiblAsmnt = PerformanceBLFactory.GetAssesmentPlanSection();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.AssessmentPlanSectionSchema objSchAasmntPlanSection = new TORSADEX.HR.HRIS.PERFORMANCE.CORE.AssessmentPlanSectionSchema();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            TORSADEX.HR.HRIS.CORE.IEnvelope env1 = new TORSADEX.HR.HRIS.CORE.Envelope();
            System.Data.DataSet ds = new System.Data.DataSet();
            System.Data.DataSet dsMaster = new System.Data.DataSet();
            double weight = 0;
            env1.SetMaster(PLNSTG_ID);
            env1.SetDetail("");
            // GetPlanSecWeightageByStageID returns the stage's weightage total in PLNSCT_WEIGHTAGE
            // of its first row. For an insert the envelope's detail is empty, while the update
            // method puts the section id there.
            ds = objiblAsmnt.GetPlanSecWeightageByStageID(env1).GetMaster() as System.Data.DataSet;
            env1.SetMaster(PLNSTG_ID);
            env1.SetDetail("");
            ds = objiblAsmnt.GetPlanSecWeightageByStageID(env1).GetMaster() as System.Data.DataSet;
            dsMaster = objiblAsmnt.GetPlanSectionByStageID(env1).GetMaster() as System.Data.DataSet;
            // An existing section with ENTREF_ID "1" blocks choosing result "1" again, and one
            // with "3" blocks choosing "3". Other result values may repeat. Example: an existing
            // row with "3" and a selection of "3" throws before any weightage check.
            if (dsMaster.Tables.Count > 0 && dsMaster.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dsMaster.Tables[0].Rows)
                {
                    if (dr["ENTREF_ID"].ToString() == "1")
                    {
                        if (ddlRslt.SelectedValue.ToString() == "1")
                        {
                            throw new System.Exception("You Can Not Select Current Year Objective More Than Once");
                        }
                    }
                    if (dr["ENTREF_ID"].ToString() == "3")
                    {
                        if (ddlRslt.SelectedValue.ToString() == "3")
                        {
                            throw new System.Exception("You Can Not Select Next Year Objectives More Than Once");
                        }
                    }
                }
            }
            // The entered weightage is added to the stored total. Example: a stored 70 plus an
            // entered 40 gives 110, which throws, while an entered 30 gives 100, which is allowed.
            // When no total row comes back, weight stays 0 and the entered value is not checked.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                weight = Convert.ToDouble(ds.Tables[0].Rows[0]["PLNSCT_WEIGHTAGE"].ToString());
                if (((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text != null && ((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim() != "")
                {
                    weight += Convert.ToDouble(((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim());
                }
            }
            if (weight > 100)
            {
                throw new System.Exception("Sum of weightage con't exceed 100%");
            }
            objSchAasmntPlanSection.ID = getmaxidSection();
            objSchAasmntPlanSection.AssessmentPlanStageID = PLNSTG_ID;
            objSchAasmntPlanSection.Title = PLNSCT_TITLE.Text;
            // An empty weightage or one below 1 is saved as an empty string. Convert.ToInt32
            // accepts only whole-number text here, so text such as "12.5" throws.
            if (PLNSCT_WEIGHTAGE == null || PLNSCT_WEIGHTAGE.Text.Trim() == "" || Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim()) < 1)
            {
                objSchAasmntPlanSection.PlanSectionWeitage = "";
            }
            else
            {
                objSchAasmntPlanSection.PlanSectionWeitage = ((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim();
            }
            // A selected result of "0" saves a null entity reference. An empty list leaves the
            // field at the schema's default.
            if (ddlRslt.Items.Count > 0)
            {
                if (ddlRslt.SelectedValue == "0")
                    objSchAasmntPlanSection.EntityRefrenceId = null;
                else
                    objSchAasmntPlanSection.EntityRefrenceId = ddlRslt.SelectedValue;
            }
            // Style 1 sets AllowRatingInDecimal and keeps the entered maximum rating. Style 2 sets
            // TNARate_Decimal and keeps the maximum. Style 3 sets AllowPrntRating with a maximum
            // of 0. Any other number clears all three flags and the maximum. An empty selected
            // value makes Convert.ToInt32 throw.
            switch (Convert.ToInt32(ddlRtStyle.SelectedValue))
            {
                case 1:
                    objSchAasmntPlanSection.AllowRatingInDecimal = 1;
                    objSchAasmntPlanSection.TNARate_Decimal = 0;
                    objSchAasmntPlanSection.AllowPrntRating = 0;
                    objSchAasmntPlanSection.MaxRating = (!string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text)) ? Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text.Trim()) : 0;
                    break;
                case 2:
                    objSchAasmntPlanSection.AllowRatingInDecimal = 0;
                    objSchAasmntPlanSection.TNARate_Decimal = 1;
                    objSchAasmntPlanSection.AllowPrntRating = 0;
                    objSchAasmntPlanSection.MaxRating = (!string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text)) ? Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text.Trim()) : 0;
                    break;
                case 3:
                    objSchAasmntPlanSection.AllowRatingInDecimal = 0;
                    objSchAasmntPlanSection.TNARate_Decimal = 0;
                    objSchAasmntPlanSection.AllowPrntRating = 1;
                    objSchAasmntPlanSection.MaxRating = 0;
                    break;
                default:
                    objSchAasmntPlanSection.AllowRatingInDecimal = 0;
                    objSchAasmntPlanSection.TNARate_Decimal = 0;
                    objSchAasmntPlanSection.AllowPrntRating = 0;
                    objSchAasmntPlanSection.MaxRating = 0;
                    break;
            }
            // The external-entity check box is stored as the text "1" or "0".
            objSchAasmntPlanSection.ExternalEntity = (ExternalEntity.Checked == true) ? "1" : "0";
            objSchAasmntPlanSection.CompanyID = "1";
            env.SetMaster(objSchAasmntPlanSection);

            // Only the Insert call is inside this try, and its failure is rethrown with the
            // trimmed message alone.
            try
            {
                return objiblAsmnt.Insert(env);
            }
            catch (System.Exception exc)
            {
                throw new System.Exception(exc.Message.ToString().Trim());
            }



        }

        /// <summary>
        /// Updates an existing section. It first clears the shared GridActionMessage and
        /// GridMessageFlag, then applies an optional maximum-rating cap, checks the weightage and
        /// calls Edit. Unlike the insert path, it has no duplicate-objective check.
        /// </summary>
        public static int gvSectionUpdateCommand(object source, GridCommandEventArgs e)
        {
            TORSADEX.HR.HRIS.CORE.Utilities.GridActionMessage = "";
            TORSADEX.HR.HRIS.CORE.Utilities.GridMessageFlag = 0;

            GridEditableItem item = (GridEditableItem)e.Item;
            string PLNSCTide = ((GridEditableItem)e.Item).GetDataKeyValue("PLNSCT_ID").ToString();
            string PLNSTGide = ((GridEditableItem)e.Item.OwnerTableView.ParentItem).GetDataKeyValue("PLNSTG_ID").ToString();
            System.Web.UI.WebControls.TextBox txtTitle = (System.Web.UI.WebControls.TextBox)((GridEditableItem)item)["PLNSCT_TITLE"].Controls[0];
            System.Web.UI.WebControls.DropDownList ddlRslt = (System.Web.UI.WebControls.DropDownList)((GridEditableItem)item)["GetResult"].FindControl("ddl_Result");
            Telerik.Web.UI.RadNumericTextBox PLNSCT_WEIGHTAGE = (Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)item)["PLNSCT_WEIGHTAGE"].Controls[0];
            System.Web.UI.WebControls.CheckBox ExternalEntity = (System.Web.UI.WebControls.CheckBox)((GridEditableItem)item)["ExternalEntity"].Controls[0];
            System.Web.UI.WebControls.CheckBox chkPRCNTAge = (System.Web.UI.WebControls.CheckBox)((GridEditableItem)item)["Chk_PRCNTRATING"].Controls[0];
            System.Web.UI.WebControls.CheckBox chkAllwRtInDec = (System.Web.UI.WebControls.CheckBox)((GridEditableItem)item)["Chk_ALLOWRATINGINDEC"].Controls[0];
            Telerik.Web.UI.RadNumericTextBox PLNSCT_MAXRATING = (Telerik.Web.UI.RadNumericTextBox)((GridEditableItem)item)["PLNSCT_MAXRATING"].Controls[0];
            System.Web.UI.WebControls.DropDownList ddlRtStyle = (System.Web.UI.WebControls.DropDownList)((GridEditableItem)item)["GetRatingStyle"].FindControl("ddlRating");

            // When the AssessFormMaxRatingRestriction app setting is "1", a maximum rating above 5
            // is refused. The value is parsed as a double, so "5.5" is refused while "5" passes.
            // The insert method applies no such cap.
            if ((System.Configuration.ConfigurationManager.AppSettings["AssessFormMaxRatingRestriction"] != null))
            {
                if ((System.Configuration.ConfigurationManager.AppSettings["AssessFormMaxRatingRestriction"].ToString() == "1"))
                {
                    if (!string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text) && (Convert.ToDouble(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text.ToString()) > 5))
                    { 
                    throw new System.Exception("Rating Cannot Exceed from 5"); 
                    }
                }
            }


            TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanSection objiblAsmnt = PerformanceBLFactory.GetAssesmentPlanSection();
            TORSADEX.HR.HRIS.PERFORMANCE.CORE.AssessmentPlanSectionSchema objSchAasmntPlanSection = new TORSADEX.HR.HRIS.PERFORMANCE.CORE.AssessmentPlanSectionSchema();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            TORSADEX.HR.HRIS.CORE.IEnvelope env1 = new TORSADEX.HR.HRIS.CORE.Envelope();
            System.Data.DataSet ds = new System.Data.DataSet();
            double weight = 0;
            try
            {
                env1.SetMaster(PLNSTGide);
                // The section id goes in the envelope's detail slot, while the insert path sends
                // an empty detail for the same weightage lookup.
                env1.SetDetail(PLNSCTide);
                ds = objiblAsmnt.GetPlanSecWeightageByStageID(env1).GetMaster() as System.Data.DataSet;
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    weight = Convert.ToDouble(ds.Tables[0].Rows[0]["PLNSCT_WEIGHTAGE"].ToString());
                    if (((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text != null && ((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim() != "")
                    {
                        weight += Convert.ToDouble(((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim());
                    }
                }
                // Same rule as on insert. Example: a returned total of 60 plus an entered 50 gives
                // 110 and throws.
                if (weight > 100)
                {
                    throw new System.Exception("Sum of weightage con't exceed 100%");
                }
                objSchAasmntPlanSection.ID = PLNSCTide;
                objSchAasmntPlanSection.AssessmentPlanStageID = PLNSTGide;

                objSchAasmntPlanSection.Title = txtTitle.Text;
                if (PLNSCT_WEIGHTAGE == null || PLNSCT_WEIGHTAGE.Text.Trim() == "" || Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim()) < 1)
                {
                    objSchAasmntPlanSection.PlanSectionWeitage = "";
                }
                else
                {
                    objSchAasmntPlanSection.PlanSectionWeitage = ((Telerik.Web.UI.RadInputControl)PLNSCT_WEIGHTAGE).Text.Trim();
                }
                if (ddlRslt.Items.Count > 0)
                {
                    if (ddlRslt.SelectedValue == "0")
                    {
                        objSchAasmntPlanSection.EntityRefrenceId = null;
                    }
                    else
                    {
                        objSchAasmntPlanSection.EntityRefrenceId = ddlRslt.SelectedValue;
                    }
                }
                switch (Convert.ToInt32(ddlRtStyle.SelectedValue))
                {
                    case 1:
                        objSchAasmntPlanSection.AllowRatingInDecimal = 1;
                        objSchAasmntPlanSection.TNARate_Decimal = 0;
                        objSchAasmntPlanSection.AllowPrntRating = 0;
                        objSchAasmntPlanSection.MaxRating = (!string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text)) ? Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text.Trim()) : 0;
                        break;
                    case 2:
                        objSchAasmntPlanSection.AllowRatingInDecimal = 0;
                        objSchAasmntPlanSection.TNARate_Decimal = 1;
                        objSchAasmntPlanSection.AllowPrntRating = 0;
                        objSchAasmntPlanSection.MaxRating = (!string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text)) ? Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text.Trim()) : 0;
                        break;
                    // Unlike the insert method, style 3 and the default case keep the entered
                    // maximum rating instead of forcing it to 0.
                    case 3:
                        objSchAasmntPlanSection.AllowRatingInDecimal = 0;
                        objSchAasmntPlanSection.TNARate_Decimal = 0;
                        objSchAasmntPlanSection.AllowPrntRating = 1;
                        objSchAasmntPlanSection.MaxRating = (!string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text)) ? Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text.Trim()) : 0;
                        break;
                    default:
                        objSchAasmntPlanSection.AllowRatingInDecimal = 0;
                        objSchAasmntPlanSection.TNARate_Decimal = 0;
                        objSchAasmntPlanSection.AllowPrntRating = 0;
                        objSchAasmntPlanSection.MaxRating = (!string.IsNullOrEmpty(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text)) ? Convert.ToInt32(((Telerik.Web.UI.RadInputControl)PLNSCT_MAXRATING).Text.Trim()) : 0;
                        break;
                }
                objSchAasmntPlanSection.ExternalEntity = (ExternalEntity.Checked == true) ? "1" : "0";
                objSchAasmntPlanSection.CompanyID = "1";
                env.SetMaster(objSchAasmntPlanSection);

                return objiblAsmnt.Edit(env);
            }
            catch (System.Exception exc)
            {
                throw new System.Exception(exc.Message.ToString().Trim());
            }
        }

        //For stage section level ItemCommand
        #region gv_StageSectionItemCommand
        public static int gvStageSectionItemCommand(object source, GridCommandEventArgs e)
        {
            int Id;
            if (e.CommandName == "Delete")                      //for delete the stage
            {
                GridDataItem item = (GridDataItem)e.Item;
                // DataKeyValues indexed by the row's ItemIndex gives the key of the clicked row
                // within its own table view.
                Id = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["PLNSTG_ID"]);

                if (DeleteStages(Id) > 0)
                {                    
                    return 1;
                }
                else
                {                    
                    throw new Exception("Record can't be deleted, delete sections.");
                }
            }
            else if (e.CommandName == "DeleteSection")          //for delete sections against a respective stage
            {
                GridDataItem item = (GridDataItem)e.Item;
                Id = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["PLNSCT_ID"]);
                TORSADEX.HR.HRIS.PERFORMANCE.CORE.IBLAssessmentPlanSection objPlanSection = PerformanceBLFactory.GetAssesmentPlanSection();
                TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
                env.SetMaster(Id.ToString());
                // After a section delete, the section list is reloaded for the stage id held in
                // Utilities.PlnStgId rather than one read from the row, so that field must name
                // the stage whose sections are shown.
                if (objPlanSection.Remove(env) > 0)
                {
                    env.SetMaster(TORSADEX.HR.HRIS.CORE.Utilities.PlnStgId);
                    System.Data.DataSet ds = (System.Data.DataSet)objPlanSection.GetPlanSectionByStageID(env).GetMaster();

                    #region Populating datset table field (PLNSCT_EXTERNALENTITY) with respect to gridview checkbox checked and unchecked State
                    // Adds a Boolean ExternalEntity column for the grid's check box column. A
                    // stored PLNSCT_EXTERNALENTITY of "1" becomes true and any other value becomes
                    // false. This assumes the reload returned at least one table.
                    ds.Tables[0].Columns.Add("ExternalEntity", Type.GetType("System.Boolean"));
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        if (ds.Tables[0].Rows[j]["PLNSCT_EXTERNALENTITY"].ToString() == "1")
                        {
                            ds.Tables[0].Rows[j]["ExternalEntity"] = true;
                        }
                        else
                        {
                            ds.Tables[0].Rows[j]["ExternalEntity"] = false;
                        }
                    }
                    #endregion Populating datset table field (PLNSCT_EXTERNALENTITY) with respect to gridview checkbox checked and unchecked State
                    // Only the nested sections table is rebound, so the stage rows above it are
                    // not reloaded.
                    item.OwnerTableView.DataSource = ds;
                    item.OwnerTableView.DataBind();                    
                    return 1;
                }
                else
                {
                    throw new Exception("Record can't be deleted, delete parameters.");
                }
            }
            else if (e.CommandName == "Edit")               //for Ruting in sections
            {

                // Only edits in the table view named "Sections" record the result text and row
                // index. An edit on a stage row returns 0 without touching the shared fields.
                if (e.Item.OwnerTableView.Name == "Sections")
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    System.Web.UI.WebControls.Label lblResult = (System.Web.UI.WebControls.Label)((GridEditableItem)item)["GetResult"].FindControl("lblResult");
                    // An empty result label, or the "&nbsp;" placeholder, is stored as "Select".
                    if (lblResult.Text == "" || lblResult.Text == null || lblResult.Text == "&nbsp;")
                    {
                        TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = "Select";
                    }
                    else
                    {
                        TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = lblResult.Text;
                    }
                    // Index then holds a row index of 0 or more for a section edit, while
                    // InitInsert sets -2 and any other command sets -1. These three values tell
                    // apart edit, insert and other states.
                    TORSADEX.HR.HRIS.CORE.Utilities.Index = e.Item.ItemIndex;
                }
                return 0;
            }
            else if (e.CommandName == "InitInsert")         // to add new row
            {
                // Starting an insert resets JobProfileId to "Select", the same value an empty
                // result label gives on edit.
                TORSADEX.HR.HRIS.CORE.Utilities.JobProfileId = "Select";
                TORSADEX.HR.HRIS.CORE.Utilities.Index = -2;
                return 0;
            }
            else
            {
                TORSADEX.HR.HRIS.CORE.Utilities.Index = -1;
                return 0;
            }
        }
        #endregion
    }
}
