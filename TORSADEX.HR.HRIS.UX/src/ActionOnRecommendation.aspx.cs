/*
 * Serves a Web Forms page where a user views one recommendation (its details, courses, employees
 * and action history) and then either acts on it through its workflow or cancels it. The first
 * request reads the recommendation, workflow, stage and requester ids from the query string into
 * hidden fields, which carry them across postbacks. It then binds the data and runs the visibility
 * checks that decide whether the action area and Cancel button are shown. Submit records a history
 * row and moves the recommendation's stage by the chosen action's step, while Cancel records a
 * cancel row and sets the cancel flag. Each handler sends the workflow email on success and
 * rebinds the history grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using System.Data;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ActionOnRecommendation : BaseClass
    {
        /// <summary>
        /// Does all binding and visibility work only on the first request; later postbacks rely on
        /// the controls' posted and view-state values.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            { }
            else
            {
                try
                {
                    OnLoad();
                    // Only the three ids tested here gate the binding; ActionBy is read without a
                    // test, so a missing one ends in the catch below.
                    if (!string.IsNullOrEmpty(Request.QueryString["RcomId"]) && !string.IsNullOrEmpty(Request.QueryString["WFId"]) && !string.IsNullOrEmpty(Request.QueryString["CruStage"]))
                    {
                        hRcom_id.Value = Request.QueryString["RcomId"].ToString();
                        hWFId.Value = Request.QueryString["WFId"].ToString();
                        hActionBy.Value = Request.QueryString["ActionBy"].ToString();
                        hCurrentStage.Value = Request.QueryString["CruStage"].ToString();
                        BindRecommendationMasterInfo(hRcom_id.Value);
                        GetCalenderCoursesByRcomId(hRcom_id.Value);
                        GetEmployeeByRcomId(hRcom_id.Value);
                        // CruStage must be numeric: a non-numeric value makes Convert.ToInt32
                        // throw, and the catch shows the message.
                        BindWFAction(hWFId.Value, Convert.ToInt32(hCurrentStage.Value));
                        BindRecommendationHistory(hRcom_id.Value);
                        HisGrid.DataBind();
                        // Order matters, since each check only ever changes the action area's
                        // display. The submitter check and the workflow-actor check can show it,
                        // and the last check can hide it again, so it wins.
                        CheckIfLoginUserRequestSubmitterWithOutWorkFlow();
                        CheckWorkFlow();
                        CheckActionIsRecommendAndCancel();
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Uses the mapped friendly message when GetExceptionMessage returns one.
                    // Otherwise the raw message is shown, cut to its first 60 characters so a long
                    // exception text does not flood the label.
                    string strMessage = Utilities.GetExceptionMessage(ex.Message);
                    if (strMessage != null)
                        Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        if (lblMessage.Text.Length > 60)
                            lblMessage.Text = lblMessage.Text.Substring(0, 60);
                    }
                
                }
            }
        }

        /// <summary>
        /// Saves the selected workflow action: checks the user may act, builds a history row and an
        /// updated recommendation, and saves both in one call. On a single affected row it emails,
        /// refreshes history and locks the controls.
        /// </summary>
        protected void SubmitRequest_Click(object sender, EventArgs e)
        {
            try
            {
                int iNoRows = 0;
                string wfactiontitle = string.Empty;
                IBLRecommendation _objRecom = TndBLFactory.GetRecommendation();
                IEnvelope _envelope = new Envelope();
                RecommendationSchema _objrcomschema = new RecommendationSchema();
                // The stage and workflow are read from the recommendation's record, not taken from the posted hidden
                // fields, and the action area is worked out again for them as on the first load: a user it stays hidden
                // for (neither the submitter nor an actor of the current stage, or the recommendation's last action was
                // Recommend or Cancel) may not act.
                IEnvelope _envelopeRcom = new Envelope();
                _envelopeRcom.SetMaster(hRcom_id.Value);
                // Rows[0] assumes the id matches a record; if none does, the exception lands in
                // the catch and is shown as an error.
                DataRow _rcomRow = ((DataSet)_objRecom.GetByID(_envelopeRcom).GetMaster()).Tables[0].Rows[0];
                hCurrentStage.Value = _rcomRow["RCOM_CURRENT_STAGE"].ToString();
                hWFId.Value = _rcomRow["WF_ID"].ToString();
                // Resets the display value kept from the earlier request, so only the checks below
                // can show the action area again.
                tbAction.Style["display"] = "none";
                CheckIfLoginUserRequestSubmitterWithOutWorkFlow();
                CheckWorkFlow();
                if (tbAction.Style["display"] == "none" || _rcomRow["RCOM_LAST_ACTION"].ToString() == "Recommend" || _rcomRow["RCOM_LAST_ACTION"].ToString() == "Cancel")
                    throw new Exception("You are not authorize to act on this recommendation");
              
                // Index 0 is the "Please Select" item that BindWFAction always puts first, so only
                // a real choice passes.
                if (ddlAction.SelectedIndex > 0)
                {
                    RecommendationHistorySchema _objrcomhistoryschema = new RecommendationHistorySchema();
                    _objrcomhistoryschema.RecommendationID = Convert.ToInt32(hRcom_id.Value);
                    // The sequence number comes from the business layer for this recommendation's
                    // history rows.
                    _objrcomhistoryschema.SeqNO = _objRecom.GetMaxRecommendationHistoryID(_objrcomhistoryschema.RecommendationID);
                    _objrcomhistoryschema.ActionBy = CommonMethods.UserContext.UserID;
                    _objrcomhistoryschema.ActionDate = DateTime.Now;
                    // Comments are required; throwing here stops before anything is saved.
                    if (!string.IsNullOrEmpty(txtComment.Text))
                        _objrcomhistoryschema.Comments = txtComment.Text;
                    else
                        throw new Exception("Please Enter Comments.");
                    IBLWFActions _objwfaction = (IBLWFActions)WFBLFactory.GetWFActions();
                    WFActionsSchema _objwfschema = new WFActionsSchema();
                    IEnvelope _envelopeProcess = new Envelope();
                    _objwfschema.WorkFlowActionID = ddlAction.SelectedValue;
                    _envelopeProcess.SetMaster(_objwfschema);
                    // Loads the chosen action's row by its id, to read its stage step and title.
                    DataSet dsdt = (DataSet)_objwfaction.GetByID(_envelopeProcess).GetMaster();
                    if(dsdt.Tables[0].Rows.Count>0)
                    {
                        int ActionValue=0;
                        // The stage step is WAC_STAGEACTION: 1 when the column is null, its
                        // integer value when filled, and left at 0 when it holds an empty string.
                        // For example, at stage 2 with a step of 1 the recommendation moves to
                        // stage 3, and with an empty step it stays at 2.
                        if (dsdt.Tables[0].Rows[0]["WAC_STAGEACTION"] == DBNull.Value)
                        {
                            ActionValue = 1;
                        }
                        if (!(dsdt.Tables[0].Rows[0]["WAC_STAGEACTION"] == DBNull.Value))
                        {
                            if (!string.IsNullOrEmpty(dsdt.Tables[0].Rows[0]["WAC_STAGEACTION"].ToString()))
                            {
                                ActionValue = Convert.ToInt32(dsdt.Tables[0].Rows[0]["WAC_STAGEACTION"]);
                            }
                        }
                        int currentStatge = Convert.ToInt32(hCurrentStage.Value);
                        // Inquiry at stage 1 is recorded as "Draft" in both the recommendation and
                        // its history, while the stage still moves by the step. Every other action
                        // is recorded under its displayed title.
                        if (ddlAction.SelectedItem.Text == "Inquiry" && currentStatge == 1)
                        {
                            int newStage = currentStatge + ActionValue;
                            _objrcomschema.CurrentStage = newStage;
                            _objrcomschema.RecommendationLastAction = "Draft";

                            _objrcomhistoryschema.Action = "Draft";
                        }
                        else
                        {
                            int newStage = currentStatge + ActionValue;
                            _objrcomschema.CurrentStage = newStage;
                            _objrcomschema.RecommendationLastAction = ddlAction.SelectedItem.Text;

                            _objrcomhistoryschema.Action = ddlAction.SelectedItem.Text;
                        
                        }

                        _objrcomschema.RecommendationID = Convert.ToInt32(hRcom_id.Value);
                      
                        
                        // The close flag is decided from the title stored for the action, not from
                        // the dropdown's text.
                        wfactiontitle = dsdt.Tables[0].Rows[0]["WAC_TITLE"].ToString();

                      

                        switch (wfactiontitle)
                        {
                            case "Reject":
                                // Reject, Close and Recommend each set the close flag to 1; any
                                // other title leaves the flag unset.
                                _objrcomschema.RecommendationClose = 1;
                                break;
                            case "Close":
                                _objrcomschema.RecommendationClose = 1;
                                break;
                            case "Recommend":
                                _objrcomschema.RecommendationClose = 1;
                                break;
                            default:
                                break;
                        }
                      
                    }
                  

                    // The history row goes in as master and the recommendation update as detail;
                    // the business call saves both and returns a row count.
                    _envelope.SetMaster(_objrcomhistoryschema);
                   
                    _envelope.SetDetail(_objrcomschema);
                  
                     iNoRows = _objRecom.InsertHistoryWithUpdationMasterInfo(_envelope);
                }
                else
                    throw new Exception("Please Select Action");
           
                // Only exactly one affected row counts as success; any other count shows no
                // message at all.
                if (iNoRows == 1)
                {
                    // The email gets the new stage and the dropdown's text, so for an Inquiry at
                    // stage 1 it is told "Inquiry" even though "Draft" was saved. The description,
                    // priority and date come from the labels filled on first load.
                    CommonMethods.RecommendationWorkFlowForSendingEmail(hRcom_id.Value, hWFId.Value, _objrcomschema.CurrentStage, ddlAction.SelectedItem.Text, CommonMethods.UserContext.UserID, CommonMethods.UserContext.EmployeeName, lblDesc.Text, lblPriority.Text, lblDate.Text, txtComment.Text);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    BindRecommendationHistory(hRcom_id.Value);
                    HisGrid.DataBind();
                    // Locks the action controls so the same action cannot be posted twice from
                    // this page.
                    DisableActionControls();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }


        /// <summary>
        /// Cancels the recommendation: writes a "Cancel" history row and sets the cancel flag and
        /// last action, after re-checking that the user is the submitter.
        /// </summary>
        protected void CancelRequest_Click(object sender, EventArgs e)
        {
            try
            {
                int iNoRows = 0;
                IBLRecommendation _objRecom = TndBLFactory.GetRecommendation();
                IEnvelope _envelope = new Envelope();
                // Only the submitter of the posted recommendation may cancel it: its Cancel button is worked out again
                // from the recommendation's record as on the first load.
                btnCancel.Visible = false;
                // This check shows the Cancel button only when the first record's RCOM_ACTION_BY
                // equals the logged-in user and the query string's Canceltag is "0".
                CheckIfLoginUserRequestSubmitterWithOutWorkFlow();
                if (!btnCancel.Visible)
                    throw new Exception("You are not authorize to cancel this recommendation");
        
                RecommendationHistorySchema _objrcomhistoryschema = new RecommendationHistorySchema();
                _objrcomhistoryschema.RecommendationID = Convert.ToInt32(hRcom_id.Value);
                _objrcomhistoryschema.SeqNO = _objRecom.GetMaxRecommendationHistoryID(_objrcomhistoryschema.RecommendationID);
                _objrcomhistoryschema.ActionBy = CommonMethods.UserContext.UserID;
                _objrcomhistoryschema.ActionDate = DateTime.Now;
                if (!string.IsNullOrEmpty(txtComment.Text))
                    _objrcomhistoryschema.Comments = txtComment.Text;
                else
                    throw new Exception("Please Enter Comments.");
                // Cancel never changes the stage; the email below reuses the stage held in
                // hCurrentStage.
                _objrcomhistoryschema.Action = "Cancel";

                RecommendationSchema _objrcomschema = new RecommendationSchema();
              
                _objrcomschema.RecommendationID = Convert.ToInt32(hRcom_id.Value);
                _objrcomschema.RecommendationCancel = 1;
                _objrcomschema.RecommendationLastAction = "Cancel";
  
           

                _envelope.SetMaster(_objrcomhistoryschema);
                _envelope.SetDetail(_objrcomschema);
                // Uses its own business call, which saves the history row and sets the cancel tag
                // together.
                iNoRows = _objRecom.InsertHistoryWithUpdationCancelTag(_envelope);

                if (iNoRows == 1)
                {
                    CommonMethods.RecommendationWorkFlowForSendingEmail(hRcom_id.Value, hWFId.Value, Convert.ToInt32(hCurrentStage.Value), "Cancel", CommonMethods.UserContext.UserID, CommonMethods.UserContext.EmployeeName, lblDesc.Text, lblPriority.Text, lblDate.Text, txtComment.Text);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    BindRecommendationHistory(hRcom_id.Value);
                    HisGrid.DataBind();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        /// <summary>
        /// The Telerik grid raises this when it needs data again, for example on paging or sorting.
        /// It only sets DataSource, and the grid binds it itself.
        /// </summary>
        protected void HisGrid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                BindRecommendationHistory(hRcom_id.Value);
            
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string strMessage = Utilities.GetExceptionMessage(ex.Message);
                if (strMessage != null)
                    Utilities.SetMessage(lblMessage, strMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

     

       

         #region "Private Methods"
     

        /// <summary>
        /// Sets the page title and shows the modal content area that holds the form.
        /// </summary>
        private void OnLoad()
        {
            contenttitle.InnerText = "Recommendation Action";
            contentcolumnModal.Visible = true;
        }

        /// <summary>
        /// Lists the calendar courses of the recommendation, with TCC_ID as each item's value.
        /// </summary>
        private void GetCalenderCoursesByRcomId(String _rcomId)
        {
            IBLRecommendation objRecommendation = TndBLFactory.GetRecommendation();
     
            DataSet dsResult = (DataSet)objRecommendation.GetCalenderDetailByRcomId(_rcomId).GetMaster();
            lstCourses.DataSource = dsResult.Tables[0];
            lstCourses.DataValueField = "TCC_ID";
            lstCourses.DataBind();

        }

        /// <summary>
        /// Lists the recommendation's employees by first name, with EMP_ID as value.
        /// </summary>
        private void GetEmployeeByRcomId(String _rcomId)
        {
            IBLRecommendation objRecommendation = TndBLFactory.GetRecommendation();

            DataSet dsResult = (DataSet)objRecommendation.GetEmployeeDetailByRcomId(_rcomId).GetMaster();
            lstEmployee.DataSource = dsResult.Tables[0];
            lstEmployee.DataTextField = "EMP_FIRSTNAME";
            lstEmployee.DataValueField = "EMP_ID";
            lstEmployee.DataBind();

        }
     
        /// <summary>
        /// Fills the action dropdown with the actions of the workflow stage matching the given
        /// stage. When no stage row or no actions are found, the dropdown is left unbound.
        /// </summary>
        private void BindWFAction(string _wfID,int _currStage)
        {
            DataSet dsWFStage = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _currStage);
            if (dsWFStage.Tables[0].Rows.Count > 0)
            {
                string _WFStageID = dsWFStage.Tables[0].Rows[0]["WSG_ID"].ToString();
                DataSet dsAction = CommonMethods.GetWorkFlowStageActionByStageID(_WFStageID);
                if (dsAction.Tables[0].Rows.Count > 0)
                {
                    ddlAction.DataSource = dsAction.Tables[0];
                    ddlAction.DataTextField = "WAC_TITLE";
                    ddlAction.DataValueField = "WAC_ID";
                    ddlAction.DataBind();
                    // The placeholder at index 0 is what SubmitRequest_Click relies on when it
                    // requires SelectedIndex > 0.
                    ddlAction.Items.Insert(0, new ListItem("Please Select", "0"));

                }
                
            }
            // At stage 0 a placeholder and a "Response" item with value "5" are inserted at the
            // top. This happens whether or not stage actions were bound above.
            if (_currStage == 0)
            {
                ddlAction.Items.Insert(0, new ListItem("Please Select", "0"));
                ddlAction.Items.Insert(1, new ListItem("Response", "5"));
            }
        }

        /// <summary>
        /// Fills the header labels from the recommendation's record; the same labels are later
        /// passed into the workflow emails.
        /// </summary>
        private void BindRecommendationMasterInfo(String _rcomId)
        {
            IBLRecommendation objRecommendation = TndBLFactory.GetRecommendation();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(_rcomId);
            DataSet dsResult = (DataSet)objRecommendation.GetByID(objEnvelope).GetMaster();
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                lblRcomID.Text = dsResult.Tables[0].Rows[0]["RCOM_ID"].ToString();
                lblDesc.Text = dsResult.Tables[0].Rows[0]["RCOM_DESCRIPTION"].ToString();
                // The request date is shown as day/abbreviated month/four-digit year, using the
                // server's current culture for the month name.
                lblDate.Text = Convert.ToDateTime(dsResult.Tables[0].Rows[0]["RCOM_REQUEST_DATE"]).ToString("dd/MMM/yyyy"); 
                lblPriority.Text = dsResult.Tables[0].Rows[0]["RCOM_PRIORITY"].ToString();
            }
        }

        /// <summary>
        /// Only sets the grid's DataSource; callers outside NeedDataSource must call
        /// HisGrid.DataBind themselves.
        /// </summary>
        private void BindRecommendationHistory(String _rcomId)
        {
            IBLRecommendation objRecommendation = TndBLFactory.GetRecommendation();
         
            DataSet dsResult = (DataSet)objRecommendation.GetHisoryByRcomId(_rcomId).GetMaster();
            HisGrid.DataSource = dsResult.Tables[0];
        }

        /// <summary>
        /// Returns 1 when the workflow in hWFId has exactly as many stages as the given stage, else
        /// 0. A workflow that is not found counts as having 0 stages, so stage 0 then returns 1.
        /// </summary>
        private int CheckNoofStageEqualToCurrentStage(int _currntstage)
        {
            int _nstage = 0;
            IBLWF _objBLWF = WFBLFactory.GetWF();
            IEnvelope _objenvelope = new Envelope();
            WFSchema _objschema = new WFSchema();
            _objschema.WorkFlowID = hWFId.Value;
            _objenvelope.SetMaster(_objschema);
            DataSet Data = (DataSet)_objBLWF.GetByID(_objenvelope).GetMaster();
            if (Data.Tables[0].Rows.Count > 0)
                _nstage = Convert.ToInt32(Data.Tables[0].Rows[0]["WF_NOOFSTAGES"]);
            if (_nstage == _currntstage)
                return 1;
            else
                return 0;
           
            
        }

        /// <summary>
        /// Gives the submitter both the Cancel button and the action area, whatever the workflow's
        /// actors are.
        /// </summary>
        private void CheckIfLoginUserRequestSubmitterWithOutWorkFlow()
        {
            IBLRecommendation objRecommendation = TndBLFactory.GetRecommendation();
            DataSet dsResult = (DataSet)objRecommendation.GetMinRecommendationRecord(hRcom_id.Value).GetMaster();
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                // The submitter is RCOM_ACTION_BY of the record returned by
                // GetMinRecommendationRecord. Canceltag must be exactly "0", and a missing
                // Canceltag query value throws here.
                if (dsResult.Tables[0].Rows[0]["RCOM_ACTION_BY"].ToString() == CommonMethods.UserContext.UserID && Request.QueryString["Canceltag"].ToString() == "0")
                {
                    btnCancel.Visible = true;
                    tbAction.Style["display"] = "";   
                }
            }
        }

      

        /// <summary>
        /// Same submitter test, but it only reveals Cancel; CheckWorkFlow calls it after the action
        /// area is already shown to an actor.
        /// </summary>
        private void CheckIfLoginUserRequestSubmitter()
        {
            IBLRecommendation objRecommendation = TndBLFactory.GetRecommendation();
            DataSet dsResult = (DataSet)objRecommendation.GetMinRecommendationRecord(hRcom_id.Value).GetMaster();
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                if (dsResult.Tables[0].Rows[0]["RCOM_ACTION_BY"].ToString() == CommonMethods.UserContext.UserID && Request.QueryString["Canceltag"].ToString()=="0")
                    btnCancel.Visible = true;
            }
        }

        /// <summary>
        /// Hides the action area when the query string says the last action was Recommend or
        /// Cancel; the Action value must be present or this throws.
        /// </summary>
        private void CheckActionIsRecommendAndCancel()
        {
            if (Request.QueryString["Action"].ToString() == "Recommend" || Request.QueryString["Action"].ToString() == "Cancel")
                tbAction.Style["display"] = "none";
        }

        /// <summary>
        /// Decides whether the logged-in user is an actor of the current stage and, if so, shows
        /// the action area. It also stores the workflow's email flag and stage count in hidden
        /// fields.
        /// </summary>
        private void CheckWorkFlow()
        {
            DataSet dsWorkFlow = CommonMethods.GetWorkFlowByID(hWFId.Value);
            if (dsWorkFlow.Tables[0].Rows.Count > 0)
            {
                hEmailIntimation.Value = dsWorkFlow.Tables[0].Rows[0]["WF_EMAILINTIMATION"].ToString();
                hMaxStageNo.Value = dsWorkFlow.Tables[0].Rows[0]["WF_NOOFSTAGES"].ToString();

                // Past the last stage nothing is shown, for example stage 4 in a 3-stage workflow.
                if(Convert.ToInt32(hCurrentStage.Value)>Convert.ToInt32(hMaxStageNo.Value))
                {
                    return;
                }
                DataSet dsWFStage = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(hWFId.Value, Convert.ToInt32(hCurrentStage.Value));
                if (dsWFStage.Tables[0].Rows.Count > 0)
                {
                    string WFStageID = dsWFStage.Tables[0].Rows[0]["WSG_ID"].ToString();
                    DataSet dsAction = CommonMethods.GetWorkFlowStageActionByStageID(WFStageID);
                   
                        string sActorOption = dsWFStage.Tables[0].Rows[0]["WSG_ACTORS"].ToString();
                        // WSG_ACTORS picks who may act: "0" the immediate supervisor, "1" listed
                        // employees, "2" listed roles. Any other value leaves the action area as
                        // it was.
                        switch (sActorOption)
                        {
                            case "0": //to Immediate supervisor
                                // The lookup is made for the requester in hActionBy; the area is
                                // shown whenever it returns at least one row.
                                DataSet dsImmeSuper = CommonMethods.GetImmediateBossByUserID(hActionBy.Value);
                                if (dsImmeSuper.Tables[0].Rows.Count > 0)
                                {
                                    VisibleActionON("");
                                    CheckIfLoginUserRequestSubmitter();
                                }
                                break;
                            case "1": //to Specific employees
                                DataSet dsEmp = CommonMethods.GetSpecificEmployee(WFStageID);
                                if (dsEmp.Tables[0].Rows.Count > 0)
                                {
                                    // DataTable.Select filters the stage's employees by the user's
                                    // id; a match shows the action area.
                                    DataRow drEmp = (dsEmp.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0) ? dsEmp.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    if (drEmp != null)
                                    {
                                        VisibleActionON("");
                                        CheckIfLoginUserRequestSubmitter();
                                    }
                                }
                                break;
                            case "2"://To Specific Roles
                                // Role members are looked up for this stage and this
                                // recommendation under the "Recommendation" module, then matched
                                // to the user like the employee case.
                                DataSet dsroles = CommonMethods.GetSpecificRoles(WFStageID, hRcom_id.Value, "Recommendation");
                                if (dsroles.Tables[0].Rows.Count > 0)
                                {
                                    DataRow drroles = (dsroles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'").Length > 0) ? dsroles.Tables[0].Select("USER_ID = '" + CommonMethods.UserContext.UserID + "'")[0] : null;
                                    if (drroles != null)
                                    {
                                        VisibleActionON("");
                                        CheckIfLoginUserRequestSubmitter();
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                
                }
            }
        }

        /// <summary>
        /// Shows the action area with the given display value ("" restores the default display),
        /// enables the dropdown and shows Submit.
        /// </summary>
        private void VisibleActionON(string _value)
        {
            tbAction.Style["display"] = _value;
            ddlAction.Enabled=true;
            btnSubmitRequest.Visible = true;
           
        }

        /// <summary>
        /// Mirror of VisibleActionON: applies the display value, disables the dropdown and hides
        /// Submit.
        /// </summary>
        private void VisibleActionOFF(string _value)
        {
            tbAction.Style["display"] = _value;
            ddlAction.Enabled = false;
            btnSubmitRequest.Visible = false;
        }

        /// <summary>
        /// Disables the dropdown and Submit after a saved action. If the saved action was
        /// Recommend, Cancel is disabled too.
        /// </summary>
        private void DisableActionControls()
        {
            ddlAction.Enabled = false;
            btnSubmitRequest.Enabled = false;
            if (ddlAction.SelectedIndex > 0)
                if (ddlAction.SelectedItem.Text == "Recommend")
                    btnCancel.Enabled = false;
        }
        #endregion
    }
}
