/*
 * Grid event handlers and id helpers for the assessment plan setup pages. They read Telerik grid
 * edit controls, copy the values into plan rule, employee grade and JD schema objects, and pass
 * them in envelopes to the performance business-logic objects to insert, edit or remove. Before a
 * rule, grade or JD row is inserted, CheckSavedPlan confirms that the plan row exists, and the
 * handler throws if it does not. Next ids are worked out on the web tier by reading all rows of a
 * table and adding one, either to the last row's id or to a Max over the id column. The section
 * grid handler walks a section DataSet kept in session, one row per created grid item, to set up
 * each row's parameters button.
 */
#region USING DIRECTIVES
using System;

using Microsoft.Practices.EnterpriseLibrary.Caching;

using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using BL = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using BE = TORSADEX.HR.HRIS.SETUP.CORE;

using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using PERFBE = TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using PERFBL = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Telerik.Web.UI;

#endregion USING DIRECTIVES
namespace TORSADEX.HR.HRIS.UX
{
    public partial class CommonMethods
    {
        #region gvStageSection_OnItemCreated
        /// <summary>
        /// Runs for every item Telerik creates, so the session cursor moves once per matching data
        /// item of the Sections table, in creation order. The rows of Session["_ds"] must therefore
        /// be in the same order as the grid creates its items. Items of any other table only clear
        /// the cached "dsStage" DataSet.
        /// </summary>
        public static void gvStageSectionItemCreated(object sender, GridItemEventArgs e)
        {
            // The match is on the detail table's Name. A table with any other name falls to the
            // else branch, which removes "dsStage".
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                if (e.Item is GridDataItem ||
                        e.Item is GridEditableItem ||
                        e.Item is GridDataInsertItem)
                {
                    int Id; string Title;
                    // Items that are not a GridDataItem come back null from the as cast and return
                    // here, so they neither set up a button nor move the cursor.
                    GridDataItem gridItem = e.Item as GridDataItem;
                    if (gridItem == null)
                        return;
                    // The button is looked up by its control id btn_Parameters inside the cell of
                    // the Parameters column.
                    LinkButton btn_Parameters = (LinkButton)((GridEditableItem)gridItem)["Parameters"].FindControl("btn_Parameters") as LinkButton;
                    {
                        // If the page has not stored "_ds", or the last row has already been used
                        // and the key removed, the button keeps its markup text and gets no click
                        // script.
                        if (HttpContext.Current.Session["_ds"] != null)
                        {
                            DataSet _ds = (DataSet)HttpContext.Current.Session["_ds"];
                            if (_ds.Tables[0].Rows.Count > 0)
                            {
                                // Utilities.Count is the session's cursor that moves forward once per
                                // created item. If it is reset or changed anywhere else, buttons
                                // end up pointing at the wrong section.
                                Id = Convert.ToInt32(_ds.Tables[0].Rows[Utilities.Count]["PLNSCT_ID"]);
                                Title = _ds.Tables[0].Rows[Utilities.Count]["PLNSCT_TITLE"].ToString();

                                // The title is URL-encoded so that spaces or ampersands in a
                                // section title cannot break the query string. For example, Id 7
                                // with the title "Goals & Targets" gives
                                // AssessmentPaperParam.aspx?SectionId=7&Title=Goals+%26+Targets.
                                string url = "AssessmentPaperParam.aspx?SectionId=" + Id + "&Title=" + HttpUtility.UrlEncode(Title);
                                // The URL is also JavaScript-string encoded because it sits inside
                                // single quotes in the inline window.open call. The popup opens at
                                // 950 by 330 pixels.
                                string script = "window.open('" + HttpUtility.JavaScriptStringEncode(url) + "', '', 'scroll=1,resizable=1,width=950,height=330,top=50,left=30,scrollbars=yes')";

                                // This is one business-logic query per section row: the section id
                                // goes in as the envelope master, and the returned parameter rows
                                // only decide the button caption.
                                IBLAssessmentPaperParam BLAssessmentPaperParam = PerformanceBLFactory.GetAssessmentPaperParam();
                                IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();

                                envelope.SetMaster(Id.ToString());
                                DataSet _DataSet = (DataSet)BLAssessmentPaperParam.GetPaperParamBySection(envelope).GetMaster();
                                // Any existing parameter row gives "Edit Parameters" and none
                                // gives "Add Parameters". Both captions open the same popup URL.
                                if (_DataSet.Tables[0].Rows.Count > 0)
                                    btn_Parameters.Text = "Edit Parameters";
                                else
                                    btn_Parameters.Text = "Add Parameters";

                                btn_Parameters.Attributes.Add("OnClick", script);

                                // With 3 section rows the cursor goes 0 to 1, then 1 to 2. On the
                                // third item the cursor is 2, which equals Rows.Count - 1, so it
                                // is reset to 0 and "_ds" is removed; a later binding needs the
                                // page to store the DataSet again.
                                if (Utilities.Count < _ds.Tables[0].Rows.Count - 1)
                                    Utilities.Count++;
                                else
                                {
                                    Utilities.Count = 0;
                                    HttpContext.Current.Session.Remove("_ds");
                                }
                            }
                        }
                    }
                }
            }
            else
                if (e.Item is GridDataItem ||
                        e.Item is GridEditableItem ||
                        e.Item is GridDataInsertItem)
                {
                    // Items of the other grid tables never touch the section cursor; they only
                    // drop the cached stage DataSet.
                    HttpContext.Current.Session.Remove("dsStage");
                }
        }
        #endregion

        #region getmaxidSection()
        /// <summary>
        /// Oct-18-2012 :Function added for auto incrementing plan and section id ,or plan id in case of extended assessment
        /// </summary>
        public static string getmaxidSection()
        {
            // Reads every section row, of every record status, to work out the next section id
            // here rather than in the database.
            IBLOperations BLSec = PerformanceBLFactory.GetAssesmentPlanSection();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet DS = (DataSet)BLSec.GetAll(RecordStatus.All).GetMaster(); ;
            string x;
            // An empty table gives the first id "1" without parsing anything.
            if (DS.Tables[0].Rows.Count == 0)
            {
                x = "1";
                return x; ;
            }
            // The id comes from the last row in the order GetAll returns, not from a Max over the
            // column. Rows with ids 3, 9, 5 give "6" here, while GetMaxPlanSectionId gives 10.
            x = DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1]["PLNSCT_ID"].ToString();
            // Convert.ToInt64 holds section ids well beyond the 16-bit range. Example: a last id
            // of 41 gives "42".
            x = (Convert.ToInt64(x) + 1).ToString();
            return x;
        }
        #endregion getmaxidSection()

        #region CheckSavedPlan
        /// <summary>
        /// Nov 07 2012: Function added for confirm if the plan is saved before saving compensation criteria 
        /// </summary>
        public static int CheckSavedPlan(string txt_PlanId)
        {
            // Looks up the plan by the id passed in and returns its stored PLN_ID, or 0 when no
            // row comes back. Callers treat any value above 0 as meaning the plan is saved.
            IBLAssessmentPlan BLPlan = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            envelope.SetMaster(txt_PlanId);
            DataSet DS = (DataSet)BLPlan.GetByID(envelope).GetMaster();
            if (DS.Tables[0].Rows.Count > 0)
                return Convert.ToInt16(DS.Tables[0].Rows[0]["PLN_ID"]);
            else
                return 0;
        }
        #endregion CheckSavedPlan

        #region getmaxidplanstage()
        /// <summary>
        /// Oct-18-2012 :Function added for auto incrementing plan and section id ,or plan id in case of extended assessment
        /// </summary>
        public static string getmaxidplanstage()
        {
            // Uses the same scheme as getmaxidSection for stage ids: the last returned row's
            // PLNSTG_ID plus one, or "1" on an empty table.
            IBLOperations PaperStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet DS = (DataSet)PaperStage.GetAll(RecordStatus.All).GetMaster(); ;
            string x;
            if (DS.Tables[0].Rows.Count == 0)
            {
                x = "1";
                return x; ;
            }
            x = DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1]["PLNSTG_ID"].ToString();
            // Convert.ToInt16 limits stage ids: a last id of 32767 throws OverflowException
            // instead of giving 32768.
            x = (Convert.ToInt16(x) + 1).ToString();
            return x;
        }
        #endregion getmaxidplanstage()

        #region getmaxidplan()
        /// <summary>
        /// Takes the next plan id from the highest PLN_ID over all rows (a Compute Max), so the
        /// result does not depend on row order; ids 3, 9, 5 give "10". The value is written into
        /// txt_PlanId and also returned.
        /// </summary>
        public static string getmaxidplan(TextBox txt_PlanId)
        {
            IBLOperations Plan = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();

            DataSet DS = (DataSet)Plan.GetAll(RecordStatus.All).GetMaster(); ;
            string x;
            if (DS.Tables[0].Rows.Count == 0)
            {
                x = "1";
                txt_PlanId.Text = x;
                return x; ;
            }
            x = DS.Tables[0].Compute("Max( PLN_ID )", "").ToString();
            x = (Convert.ToInt16(x) + 1).ToString();
            txt_PlanId.Text = x;
            return x;
        }
        #endregion getmaxidplan()

        #region getmaxidPaper()
        /// <summary>
        /// Sept-19-2012 :Function added for auto incrementing plan and section id ,or plan id in case of extended assessment
        /// </summary>
        public static int getmaxidpaper()
        {
            // Returns the last returned paper row's ASMNTPPR_Id unchanged, without adding one.
            // With no rows, the index -1 throws.
            IBLOperations paper = PerformanceBLFactory.GetAssessmentPaper();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet DS = (DataSet)paper.GetAll(RecordStatus.All).GetMaster(); ;
            return Convert.ToInt32(DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1]["ASMNTPPR_Id"]);
        }
        #endregion getmaxidPaper()

        #region getmaxidRule()
        /// <summary>
        /// Returns the next rule id as a string: the last returned row's BRClc_Id plus one. Only
        /// the empty-table branch writes the id into txt_RuleId; otherwise the box is left as it is
        /// and the caller uses the return value.
        /// </summary>
        public static string getmaxidRule(TextBox txt_RuleId)
        {
            IBLOperations rule = PerformanceBLFactory.GetAssessmentPlanRule();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet DS = (DataSet)rule.GetAll(RecordStatus.All).GetMaster(); ;
            string id;
            if (DS.Tables[0].Rows.Count == 0)
            {
                id = "1";
                txt_RuleId.Text = id;
                return id;
            }
            id = DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1]["BRClc_Id"].ToString();
            // Convert.ToInt32 allows rule ids up to 2147483647; a last id of 120 gives "121".
            id = (Convert.ToInt32(id) + 1).ToString();
            return id;
        }
        #endregion getmaxidRule()

        #region GetSYS_ENTITYREFRENCES()
        /// <summary>
        /// Builds the data source for an entity-reference dropdown of the module whose nature code
        /// is "PRFM". The module id is looked up first, its entity references are fetched, and a
        /// placeholder row is added.
        /// </summary>
        public static DataView GetSYS_ENTITYREFRENCES()
        {
            IBLAssessmentPlan BLPlan = PerformanceBLFactory.GetAssessmentPlan();
            BE.IBLModule ibModule = BL.SetupBLFactory.GetModule();

            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            IEnvelope enMaster = new TORSADEX.HR.HRIS.CORE.Envelope();
            enMaster.SetMaster("PRFM");
            int ModuleId;
            DataSet ds = ibModule.GetByNature(enMaster).GetMaster() as DataSet;
            // A missing module row and an empty MODULE_ID both throw "Module not available", so
            // callers never get a partial list.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["MODULE_ID"] != null && ds.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                    ModuleId = Convert.ToInt32(ds.Tables[0].Rows[0]["MODULE_ID"].ToString());
                else
                    throw new Exception("Module not available");
            }
            else
                throw new Exception("Module not available");
            envelope.SetMaster(ModuleId.ToString());
            DataSet DS = (DataSet)BLPlan.GetEntityRefrenceByModuleId(envelope).GetMaster();
            // The placeholder row is created with 1 in its first column, then its ENTREF_ID and
            // ENTREF_TITLE are set to "0" and "Select". It is added to the table of the returned
            // DataSet itself.
            DS.Tables[0].Rows.Add(new object[] { 1 });
            DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1]["ENTREF_ID"] = "0";
            DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1]["ENTREF_TITLE"] = "Select";

            DataView _view = new DataView();
            _view = DS.Tables[0].DefaultView;
            // Sorting ascending by ENTREF_ID puts the "0" Select row ahead of positive ids. The
            // sort is set on the table's DefaultView, and that view is what is returned.
            _view.Sort = "ENTREF_ID ASC";
            return _view;
        }
        #endregion GetSYS_ENTITYREFRENCES()

        #region gvCompansationCriteria InsertCommand
        /// <summary>
        /// Nov-05-2012 Function added for convert Cocation Value into decimal before save
        /// </summary>
        public static int gvCompansationCriteriaInsertCommand(object source, GridCommandEventArgs e, string txt_PlanId, TextBox txt_RuleId, string ddl_Plan)
        {
            string txt;
            // The cast needs e.Item to be the grid's insert item. Each control is taken as the
            // first control of its column cell, so the column unique names must match these
            // strings.
            GridDataInsertItem item = (GridDataInsertItem)e.Item;

            CheckBox ckIsIncrement = (CheckBox)((GridEditableItem)item)["IsIncrement"].Controls[0];

            CheckBox ckIsTraining = (CheckBox)((GridEditableItem)item)["IsTraining"].Controls[0];

            CheckBox ckIsPromotion = (CheckBox)((GridEditableItem)item)["IsPromotion"].Controls[0];

            CheckBox ckIsExtndProbation = (CheckBox)((GridEditableItem)item)["IsExtndProbation"].Controls[0];

            CheckBox ckIsConfirmJob = (CheckBox)((GridEditableItem)item)["IsConfirmJob"].Controls[0];

            CheckBox ckIsDeclineJob = (CheckBox)((GridEditableItem)item)["IsDeclineJob"].Controls[0];

            RadNumericTextBox txtMin = (RadNumericTextBox)((GridEditableItem)item)["BRClc_ScoreMin"].Controls[0];

            RadNumericTextBox txtMax = (RadNumericTextBox)((GridEditableItem)item)["BRClc_ScoreMax"].Controls[0];

            RadNumericTextBox txtIP = (RadNumericTextBox)((GridEditableItem)item)["BRClc_IncrPercentage"].Controls[0];
            RadNumericTextBox txtIA = (RadNumericTextBox)((GridEditableItem)item)["BRClc_IncrAbsolute"].Controls[0];

            IBLOperations rule = PerformanceBLFactory.GetAssessmentPlanRule();
            AssessmentPlanRuleSchema plan = new AssessmentPlanRuleSchema();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();

            // The id is worked out from the last rule row before the saved-plan check runs. That
            // check uses txt_PlanId, while the rule's PlanId is taken from ddl_Plan.
            plan.ID = getmaxidRule(txt_RuleId);
            plan.PlanId = ddl_Plan;
            // An empty score, percentage or absolute box leaves the matching schema field unset.
            if (txtMin.Text != null && txtMin.Text.ToString() != "")
                plan.MinScore = txtMin.Text;
            if (txtMax.Text != null && txtMax.Text.ToString() != "")
                plan.MaxScore = txtMax.Text;

            if (txtIP.Text != null && txtIP.Text.ToString() != "")
                plan.IncrementPercentage = txtIP.Text;

            if (txtIA.Text != null && txtIA.Text.ToString() != "")
            {
                // Group separators are removed before storing, so "1,250.50" is saved as
                // "1250.50".
                if (txtIA.Text.Contains(","))
                {
                    txt = Convert.ToString(txtIA.Text).Replace(",", "").Trim();
                    plan.IncrementAbsolute = txt;
                }
                else
                    plan.IncrementAbsolute = txtIA.Text;
                // A negative absolute increment returns -11 before Insert, so nothing is saved.
                // The sign test parses the box text as typed, using the current culture.
                if (Convert.ToDecimal(txtIA.Text) < 0)
                {
                    return -11;
                }
            }

            // Each flag is stored as the string "1" or "0", and CompanyID is always "1".
            plan.IsIncrement = ckIsIncrement.Checked ? "1" : "0";
            plan.IsPromotion = ckIsPromotion.Checked ? "1" : "0";
            plan.IsTraining = ckIsTraining.Checked ? "1" : "0";
            plan.IsConfirmJob = ckIsConfirmJob.Checked ? "1" : "0";
            plan.IsExtendProbation = ckIsExtndProbation.Checked ? "1" : "0";
            plan.IsDeclineJob = ckIsDeclineJob.Checked ? "1" : "0";
            plan.CompanyID = "1";
            entity.SetMaster(plan);
            // Insert's result is returned as it comes back. If CheckSavedPlan finds no plan, the
            // method throws instead of returning a code.
            if (CheckSavedPlan(txt_PlanId) > 0)
            {
                return rule.Insert(entity);
            }
            else
            {
                throw new Exception("Please save plan before saving compensation criteria");
            }
        }
        #endregion gvCompansationCriteria InsertCommand

        #region gvCompansationCriteria_UpdateCommand
        /// <summary>
        /// Nov-05-2012 Function added for convert Cocation Value into decimal before save
        /// </summary>
        public static int gvCompansationCriteriaUpdateCommand(object source, GridCommandEventArgs e, string ddl_Plan)
        {
            string txt;
            // On the edit path the rule id is read from the BRClc_Id cell's text box rather than
            // freshly computed, so the edited row keeps its key.
            GridEditableItem item = (GridEditableItem)e.Item;
            CheckBox ckIsIncrement = (CheckBox)item["IsIncrement"].Controls[0];
            CheckBox ckIsTraining = (CheckBox)item["IsTraining"].Controls[0];

            CheckBox ckIsPromotion = (CheckBox)item["IsPromotion"].Controls[0];

            CheckBox ckIsExtndProbation = (CheckBox)item["IsExtndProbation"].Controls[0];

            CheckBox ckIsConfirmJob = (CheckBox)item["IsConfirmJob"].Controls[0];

            CheckBox ckIsDeclineJob = (CheckBox)item["IsDeclineJob"].Controls[0];

            TextBox txtBearingNumber = (TextBox)item["BRClc_Id"].Controls[0];

            RadNumericTextBox txtMin = (RadNumericTextBox)item["BRClc_ScoreMin"].Controls[0];

            RadNumericTextBox txtMax = (RadNumericTextBox)item["BRClc_ScoreMax"].Controls[0];

            RadNumericTextBox txtIP = (RadNumericTextBox)item["BRClc_IncrPercentage"].Controls[0];
            RadNumericTextBox txtIA = (RadNumericTextBox)item["BRClc_IncrAbsolute"].Controls[0];

            IBLOperations rule = PerformanceBLFactory.GetAssessmentPlanRule();
            AssessmentPlanRuleSchema plan = new AssessmentPlanRuleSchema();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            plan.ID = txtBearingNumber.Text;
            plan.PlanId = ddl_Plan;
            // Both scores are parsed before anything else, so both boxes must hold numbers. Min 80
            // with max 60 returns -4 and nothing is saved.
            decimal MIN = decimal.Parse(txtMin.Text);
            decimal MAX = decimal.Parse(txtMax.Text);
            if (MIN > MAX)
                return -4;
            if (txtMin.Text != null && txtMin.Text.ToString() != "")
                plan.MinScore = txtMin.Text;
            if (txtMax.Text != null && txtMax.Text.ToString() != "")
                plan.MaxScore = txtMax.Text;

            if (txtIP.Text != null && txtIP.Text.ToString() != "")
                plan.IncrementPercentage = txtIP.Text;
            if (txtIA.Text != null && txtIA.Text.ToString() != "")
            {
                if (txtIA.Text.Contains(","))
                {
                    txt = Convert.ToString(txtIA.Text).Replace(",", "").Trim();
                    plan.IncrementAbsolute = txt;
                }
                else
                    plan.IncrementAbsolute = txtIA.Text;
            }
            // The negative check runs after the fields are filled but before Edit; an absolute
            // increment of -500 returns -11.
            if (!string.IsNullOrEmpty(txtIA.Text) && Convert.ToDecimal(txtIA.Text) < 0)
            {
                return -11;
            }

            plan.IsIncrement = ckIsIncrement.Checked ? "1" : "0";
            plan.IsPromotion = ckIsPromotion.Checked ? "1" : "0";
            plan.IsTraining = ckIsTraining.Checked ? "1" : "0";
            plan.IsConfirmJob = ckIsConfirmJob.Checked ? "1" : "0";
            plan.IsExtendProbation = ckIsExtndProbation.Checked ? "1" : "0";
            plan.IsDeclineJob = ckIsDeclineJob.Checked ? "1" : "0";
            plan.CompanyID = "1";
            entity.SetMaster(plan);
            // Returns Edit's result unchanged. No saved-plan check is made on this path.
            return rule.Edit(entity);

        }
        #endregion gvCompansationCriteria_UpdateCommand

        #region EmpGrade_InsertCommand
        public static int EmpGrade_InsertCommand(object source, GridCommandEventArgs e, int ddl_Plan)
        {
            GridEditableItem item = (GridEditableItem)e.Item;

            TextBox txt_PK = (TextBox)item["PLNGRD_ID"].Controls[0];
            TextBox txt_EmpGradeId = (TextBox)item["EMPG_ID"].Controls[0];
            CheckBox ckIsSelect = (CheckBox)item["IS_SELECT"].Controls[0];

            IBLOperations emp = PerformanceBLFactory.GetAssessmentPlanEmpGrade();
            AssessmentPlanEmpGradeSchema planEmpGrade = new AssessmentPlanEmpGradeSchema();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            int PlanEmpGradeId = 0;
            int intReturn = 0;
            try
            {
                // GetMaxPlanEmpGradeId returns at least 1 whenever it returns, so the guard below
                // passes for every value it gives.
                PlanEmpGradeId = GetMaxPlanEmpGradeId();
                
                if (PlanEmpGradeId > 0)
                {
                    planEmpGrade.ID = PlanEmpGradeId;
                    planEmpGrade.PlanId = ddl_Plan;
                    planEmpGrade.EmployeeGradeId = txt_EmpGradeId.Text.ToString();
                    planEmpGrade.IsSelected = ckIsSelect.Checked ? 1 : 0;
                    entity.SetMaster(planEmpGrade);

                    // The plan must already exist; the int plan id is turned into a string for
                    // CheckSavedPlan.
                    if (CheckSavedPlan(Convert.ToString(ddl_Plan)) > 0)
                    {
                        intReturn = emp.Insert(entity);
                    }
                    else
                    {
                        throw new Exception("Please save plan before saving grades");
                    }
                }
            }
            catch (Exception exx)
            {
                // Every failure, including the "save plan" exception above, is rethrown as a plain
                // Exception that carries only the message. Callers cannot catch it by type, and
                // the inner stack trace is not kept.
                throw new Exception(exx.Message.ToString());
            }
            // Returns Insert's result, or 0 if the id guard skipped the insert.
            return intReturn;
        }
        #endregion EmpGrade_InsertCommand

        #region EmpGrade_DeleteCommand
        public static int EmpGrade_DeleteCommand(object source, GridCommandEventArgs e, int PlnGrdId)
        {
            // The cast still needs e.Item to be a GridEditableItem, although its cells are not
            // read. The key comes only from PlnGrdId, passed as a string in the envelope master.
            GridEditableItem item = (GridEditableItem)e.Item;

            IBLOperations emp = PerformanceBLFactory.GetAssessmentPlanEmpGrade();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            int intReturn = 0;
            try
            {
                entity.SetMaster(PlnGrdId.ToString());
                intReturn = emp.Remove(entity);
            }
            catch (Exception exx)
            {
                // Errors are rewrapped as message-only exceptions, as in the insert handlers.
                throw new Exception(exx.Message.ToString());
            }
            return intReturn;
        }
        #endregion EmpGrade_DeleteCommand

        #region EmpJD_InsertCommand
        public static int EmpJD_InsertCommand(object source, GridCommandEventArgs e, int ddl_Plan)
        {
            // Follows the grade insert, but no id is assigned to the schema here. The control
            // lookups sit inside the try, so a missing column also comes out as a rewrapped
            // message.
            IBLOperations emp = PerformanceBLFactory.GetAssessmentPlanEmpJD();
            AssessmentPlanEmpJDSchema planEmpJD = new AssessmentPlanEmpJDSchema();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            int intReturn = 0;
            try
            {
                GridEditableItem item = (GridEditableItem)e.Item;

                TextBox txt_PK = (TextBox)item["PLNJD_ID"].Controls[0];
                TextBox txt_JDId = (TextBox)item["JD_ID"].Controls[0];
                CheckBox ckIsSelect = (CheckBox)item["IS_SELECT"].Controls[0];

                planEmpJD.PlanId = ddl_Plan;
                planEmpJD.JDId = txt_JDId.Text.ToString();
                planEmpJD.IsSelected = ckIsSelect.Checked ? 1 : 0;
                entity.SetMaster(planEmpJD);
                // Insert runs only for a saved plan. Otherwise "Please save plan before saving
                // positions" is thrown, and the catch below rewraps it.
                if (CheckSavedPlan(Convert.ToString(ddl_Plan)) > 0)
                {
                    intReturn = emp.Insert(entity);
                }
                else
                {
                    throw new Exception("Please save plan before saving positions");
                }
            }
            catch (Exception exx)
            {
                throw new Exception(exx.Message.ToString());
            }
            return intReturn;
        }
        #endregion EmpJD_InsertCommand

        #region EmpJD_DeleteCommand
        public static int EmpJD_DeleteCommand(string PlnJDId)
        {
            IBLOperations emp = PerformanceBLFactory.GetAssessmentPlanEmpJD();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            int intReturn = 0;
            try
            {
                // The key string passed in is the envelope master. A null PlnJDId fails on
                // ToString inside the try and is rewrapped.
                entity.SetMaster(PlnJDId.ToString());
                intReturn = emp.Remove(entity);
            }
            catch (Exception exx)
            {
                throw new Exception(exx.Message.ToString());
            }
            return intReturn;
        }
        #endregion EmpJD_DeleteCommand

        #region getmaxidPaperParam()
        /// <summary>
        /// Sept-19-2012 :Function added for auto incrementing plan and section id ,or plan id in case of extended assessment
        /// </summary>
        public static string getmaxidPaperParam()
        {
            IBLAssessmentPaperParam _PaperParam = PerformanceBLFactory.GetAssessmentPaperParam();
            // Asks the business object for the max id instead of reading all rows. The value goes
            // through ToString and Convert.ToInt32, so a max of 17 gives "18".
            string id = _PaperParam.GetMaxId().ToString();
            return (Convert.ToInt32(id) + 1).ToString();
        }
        #endregion getmaxidPaperParam()

        #region Max Primary Key Common Function
        /// <summary>
        /// Added Max key function for convert string or text value into integer method from database .
        /// </summary>
        /// <returns></returns>
        public static int GetMaxPlanId()
        {
            // This and the functions below return a Max over the id column plus one, and 0 when
            // the DataSet has no table or no rows. For PLN_ID values 3, 9, 5 the result is 10;
            // callers must read 0 as "no rows yet".
            IBLOperations Plan = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet _dataSet = (DataSet)Plan.GetAll(RecordStatus.All).GetMaster();
            int _returnValue = 0;
            if (_dataSet.Tables.Count > 0)
            {
                if (_dataSet.Tables[0].Rows.Count > 0)
                {
                    // Compute over no rows yields DBNull, whose ToString is empty, which is why
                    // the row count is tested first.
                    _returnValue = Convert.ToInt32(_dataSet.Tables[0].Compute("Max( PLN_ID )", "").ToString());
                    _returnValue++;
                }
            }
            return _returnValue;
        }

        public static int GetMaxPlanStageId()
        {
            // Uses the same pattern over PLNSTG_ID; 0 means there are no stage rows.
            IBLOperations PlanStage = PerformanceBLFactory.GetAssessmentPlaneStage();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet _dataSet = (DataSet)PlanStage.GetAll(RecordStatus.All).GetMaster();
            int _returnValue = 0;
            if (_dataSet.Tables.Count > 0)
            {
                if (_dataSet.Tables[0].Rows.Count > 0)
                {
                    _returnValue = Convert.ToInt32(_dataSet.Tables[0].Compute("Max( PLNSTG_ID )", "").ToString());
                    _returnValue++;
                }
            }
            return _returnValue;
        }

        public static int GetMaxPlanSectionId()
        {
            // Uses the same pattern over PLNSCT_ID. Unlike getmaxidSection, it takes the highest
            // id rather than the last row.
            IBLOperations PlanSection = PerformanceBLFactory.GetAssesmentPlanSection();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet _dataSet = (DataSet)PlanSection.GetAll(RecordStatus.All).GetMaster();
            int _returnValue = 0;
            if (_dataSet.Tables.Count > 0)
            {
                if (_dataSet.Tables[0].Rows.Count > 0)
                {
                    _returnValue = Convert.ToInt32(_dataSet.Tables[0].Compute("Max( PLNSCT_ID )", "").ToString());
                    _returnValue++;
                }
            }
            return _returnValue;
        }

        public static int GetMaxPlanSecPaperParmId()
        {
            // Uses the same pattern over ASTPPRPARM_ID from a full GetAll, while
            // getmaxidPaperParam asks the business object for its max instead.
            IBLOperations PaperParam = PerformanceBLFactory.GetAssessmentPaperParam();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet _dataSet = (DataSet)PaperParam.GetAll(RecordStatus.All).GetMaster();
            int _returnValue = 0;
            if (_dataSet.Tables.Count > 0)
            {
                if (_dataSet.Tables[0].Rows.Count > 0)
                {
                    _returnValue = Convert.ToInt32(_dataSet.Tables[0].Compute("Max( ASTPPRPARM_ID )", "").ToString());
                    _returnValue++;
                }
            }
            return _returnValue;
        }

        public static int GetMaxPlanRulesId()
        {
            // Uses the same pattern over BRClc_Id. getmaxidRule, which the insert handler calls,
            // takes the last row instead.
            IBLOperations PlanRules = PerformanceBLFactory.GetAssessmentPlanRule();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet _dataSet = (DataSet)PlanRules.GetAll(RecordStatus.All).GetMaster();
            int _returnValue = 0;
            if (_dataSet.Tables.Count > 0)
            {
                if (_dataSet.Tables[0].Rows.Count > 0)
                {
                    _returnValue = Convert.ToInt32(_dataSet.Tables[0].Compute("Max( BRClc_Id )", "").ToString());
                    _returnValue++;
                }
            }
            return _returnValue;
        }

        public static int GetMaxPlanEmpGradeId()
        {
            // Unlike the functions above, this one returns 1 rather than 0 when there are no grade
            // rows, so its result can always be used as a new id. The GetAll call is inside a try
            // whose errors are rewrapped as message-only exceptions.
            IBLOperations PlanEmpGrade = PerformanceBLFactory.GetAssessmentPlanEmpGrade();
            IEnvelope entity = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet _dataSet = new DataSet();
            int _returnValue = 0;
            try
            {
                _dataSet = (DataSet)PlanEmpGrade.GetAll(RecordStatus.All).GetMaster();
                if (_dataSet.Tables.Count > 0 && _dataSet.Tables[0].Rows.Count > 0)
                {
                    _returnValue = Convert.ToInt32(_dataSet.Tables[0].Compute("Max( PLNGRD_ID )", "").ToString());
                    _returnValue++;
                }
                else
                {
                    // With no rows, 0 plus one gives the first grade link the id 1.
                    _returnValue++;
                }
            }
            catch (Exception exx)
            {
                throw new Exception(exx.Message.ToString());
            }
            return _returnValue;
        }
        #endregion Max Primary Key Common Function

        #region GetEmployees
        public static void GetEmployees(ListBox lbEmployees)
        {
            // Fills the list box from GetEmployeeFullNameForWorkFlow, showing EMP_FULLNAME as the
            // text and using EMP_ID as the selected value.
            BE.IBLEmployee ibEmployee = BL.SetupBLFactory.GetEmployee();
            IEnvelope envelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet DS = (DataSet)ibEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();
            lbEmployees.DataSource = DS.Tables[0];
            lbEmployees.DataTextField = "EMP_FULLNAME";
            lbEmployees.DataValueField = "EMP_ID";
            lbEmployees.DataBind();
        }
        #endregion GetEmployees
    }
}
