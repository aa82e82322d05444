/*
 * Code-behind logic for a workflow template request page: it validates the chosen period, writes
 * the request row into the template's data table and its history table, and then decides who acts
 * on the next workflow stage. After a save, CreateTemplateTable marks the template table as
 * created and calls CheckWorkFlowStageActorModifiable. That call reloads the request data and
 * history into _dstemplateData and _dstemplateHis, which the notification email reads. When the
 * stage lets the requester choose the next actor, a popup lists candidates and SubmitActor stores
 * the choice. Otherwise the email is sent at once. Session keys and the label controls (lblTmpId,
 * lblWFId, lblSeqNo, lblWSGId) carry state between these steps.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using AjaxControlToolkit;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.ESS.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using System.Collections.Generic;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.ADMIN.CORE;
    using System.Web.UI.WebControls.Expressions;

    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Saves one request for the template described by the first row of _ds, in both its data
        /// table and its history table, then hands off to stage-actor handling. If _ds has no rows,
        /// it does nothing and shows no message.
        /// </summary>
        private void CreateTemplateTable(DataSet _ds, IBLCreateTemplateRequest _bl)
        {
            int result = 0;
            int resultHist = 0;
            int resultUpdate = 0;

            IEnvelope _env = new Envelope();

            if (_ds.Tables[0].Rows.Count > 0)
            {
                var tmpId = _ds.Tables[0].Rows[0]["TMP_ID"].ToString();
                string tableName = _ds.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();

                lblTmpName.Text = tableName;

                // The period check runs only when both period ids are non-zero. For example, start
                // 5 and end 6 resets both to 0 and throws, so the caller sees the message. Start 5
                // and end 5, or either one 0, passes.
                if (_startclpid != 0 && endPeriod != 0)
                {
                    if (_startclpid != endPeriod)
                    {
                        _startclpid = 0;
                        endPeriod = 0;
                        throw new Exception("Please Select the start date and end date of same month");
                    }
                }

                // The existence lookup's result gates the whole insert path; the actor columns are
                // dropped and the rows inserted only in the else branch.
                System.Data.DataSet ds = (System.Data.DataSet)_bl.CheckTableExist(tableName).GetMaster();
                if (ds.Tables[0].Rows.Count < 0)
                {

                }
                else
                {
                        if (_startclpid != 0 && endPeriod != 0)
                        {
                            if (_startclpid != endPeriod)
                            {
                                _startclpid = 0;
                                endPeriod = 0;
                                throw new Exception("Please Select the start date and end date of same month");
                            }
                        }

                    // Remove ACTOR_EMP_ID column from temp table
                    IBLWFTemplate _dlblWFTemplate = WFBLFactory.GetWFTemplate();
                    System.Data.DataSet _actorId;
                    _actorId = (System.Data.DataSet)_dlblWFTemplate.CheckActorIDcolinTemplateTable(tableName, "ACTOR_EMP_ID").GetMaster();
                    if (_actorId != null && _actorId.Tables[0].Rows.Count > 0)
                    {
                        int _intremoveActor = _dlblWFTemplate.DeleteColumnfromTempTable(tableName, "ACTOR_EMP_ID");
                    }

                    // Remove ACTOR_USER_ID column from Hist table
                    string _histTableName = "H" + tableName.Substring(1);
                    System.Data.DataSet _histActorId;
                    // The history table name swaps the first character of the data table name for
                    // "H", so a table named "TLEAVE" pairs with "HLEAVE". The column is dropped
                    // only when the lookup returns at least one row.
                    _histActorId = (System.Data.DataSet)_dlblWFTemplate.CheckActorIDcolinHistoryTable(_histTableName, "ACTOR_USER_ID").GetMaster();
                    if (_histActorId != null && _histActorId.Tables[0].Rows.Count > 0)
                    {
                        int _intremoveActor = _dlblWFTemplate.DeleteColumnfromHistTable(_histTableName, "ACTOR_USER_ID");
                    }

                    // The data insert and the history insert each run their own generated SQL
                    // script, in that order. Their return values are checked together below.
                    string sqlInsert = MakeInsertFieldScript(tmpId, tableName, _bl);
                    result = _bl.InsertTemplateData(sqlInsert);

                    string histSQlInsert = MakeInsertHistoryFieldScript(tmpId, tableName, _bl);
                    resultHist = _bl.InsertTemplateData(histSQlInsert);
                    // The attached-evidence check runs after both inserts, whatever their results.
                    CheckAttachEvidenceAttached();
                }
                // Follow-up work runs only when both inserts report exactly 1. Any other value,
                // including 0 when the insert path was skipped, leaves the template untagged and
                // shows no message.
                if (result == 1 && resultHist == 1)
                {
                    WFTemplateSchema _dsschema = new WFTemplateSchema();
                    IEnvelope _envschema = new Envelope();

                    // The TableCreated flag is set on the template id held in lblTmpId, not on the
                    // TMP_ID read from _ds.
                    _dsschema.WFTemplateID = lblTmpId.Text;
                    _dsschema.TableCreated = 1;

                    _envschema.SetMaster(_dsschema);

                    resultUpdate = _bl.EditTemplateTableCreatedTag(_envschema);

                    if (resultUpdate == 1)
                    {
                        // The expense details are reloaded only when the page's expense tag label
                        // holds "1".
                        if (lblExpenseDetailShowTag.Text == "1")
                        {
                            GetAllExpenseDetail();
                        }

                        // This call must run before the session keys below are cleared, because
                        // the immediate-boss lookup in CheckWorkFlowForActorModifiable reads
                        // Session["tmp_emp_id"].
                        CheckWorkFlowStageActorModifiable(_currentsatge,tableName);

                        CommonMethods.MarkSystemApprove(_bl, CommonMethods.UserContext.EmployeeID, lblWFId.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text), lblTmpTableName.Text);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        // Clearing these keys and the hidden date and checkbox fields resets the
                        // form state, so the next request starts empty.
                        Session["TextDataArray"] = null;
                        Session["TextReqArray"] = null;
                        Session["AttachEvidence"] = null;
                        Session["PrintOption"] = null;
                        Session["tmp_emp_id"] = null;
                        Session["chkpos"] = null;
                        chkvalue.Value = "";
                        dateFromId.Value = "";
                        dateToId.Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// Records the required flag for one dynamic text box in a session array sized by
        /// Session["TextBoxCount"]. An existing array is reused, so earlier flags are kept. An
        /// _index at or beyond the array length throws IndexOutOfRangeException.
        /// </summary>
        private void ValidateFields(int _index, string _isrequired)
        {
            int length = int.Parse(Session["TextBoxCount"].ToString());
            string[] TextReqArray = new string[length];
            if (Session["TextReqArray"] != null)
                TextReqArray = (string[])Session["TextReqArray"];

            TextReqArray[_index] = _isrequired;
            Session["TextReqArray"] = TextReqArray;
        }

        /// <summary>
        /// Adds a text box, named from its caption, to the cell and appends the cell to the row.
        /// For example, "Start Date" becomes ID "START_DATE". Required fields also get a hidden
        /// asterisk label with the ID "VLDSTART_DATE".
        /// </summary>
        private void CreateTextBoxWithRequrieValid(TableRow tr, TableCell tc, int _size, int _requirefield, string _caption)
        {
            TextBox txtvalue = new TextBox();
            txtvalue.ID = _caption.Replace(" ", "_").ToUpper();

            if (_requirefield == 0)
            {
                txtvalue.MaxLength = _size;
                txtvalue.Width = 200;

                tc.Controls.Add(txtvalue);
            }
            else
            {
                Label lblmsg = new Label();
                lblmsg.ID = "VLD" + _caption.Replace(" ", "_").ToUpper();
                lblmsg.Text = "&nbsp;<span class=lblasterik>*</span>";
                lblmsg.CssClass = "lbl";
                lblmsg.Style["display"] = "none";

                // The onblur script receives the client IDs of the box and the label, built by
                // prefixing the server IDs with "ctl00_ContentPlaceHolder1_". This only matches if
                // the controls render inside that naming container.
                txtvalue.Attributes.Add("onblur", "ValidateControl('ctl00_ContentPlaceHolder1_" + txtvalue.ID + "','ctl00_ContentPlaceHolder1_" + lblmsg.ID + "');return false;");

                tc.Controls.Add(txtvalue);
                tc.Controls.Add(lblmsg);
            }

            tc.Style.Add("width", "35%");
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Builds the same text box and optional required marker as CreateTextBoxWithRequrieValid,
        /// with identical IDs, width and onblur wiring.
        /// </summary>
        private void CreateTextBoxForLeaveExclude(TableRow tr, TableCell tc, int _size, int LeaveFrfTemp, int _requirefield, string _caption)
        {
            TextBox txtvalue = new TextBox();
            txtvalue.ID = _caption.Replace(" ", "_").ToUpper();

            if (_requirefield == 0)
            {
                txtvalue.MaxLength = _size;
                txtvalue.Width = 200;

                tc.Controls.Add(txtvalue);
            }
            else
            {
                Label lblmsg = new Label();
                lblmsg.ID = "VLD" + _caption.Replace(" ", "_").ToUpper();
                lblmsg.Text = "&nbsp;<span class=lblasterik>*</span>";
                lblmsg.CssClass = "lbl";
                lblmsg.Style["display"] = "none";

                txtvalue.Attributes.Add("onblur", "ValidateControl('ctl00_ContentPlaceHolder1_" + txtvalue.ID + "','ctl00_ContentPlaceHolder1_" + lblmsg.ID + "');return false;");

                tc.Controls.Add(txtvalue);
                tc.Controls.Add(lblmsg);
            }

            tc.Style.Add("width", "35%");
            tr.Cells.Add(tc);
        }

        /// <summary>
        /// Loads the history rows for the current template and sequence number into _dstemplateHis.
        /// It adds two display columns: ACTIONBY, the employee's first and last name, and COMMENT.
        /// </summary>
        private void BindRequestHistory()
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            System.Data.DataSet _ds = (System.Data.DataSet)_bl.GetRequestHistoryByTmpIdAndSeqNo(lblHisTableName.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _ds.Tables[0].Columns.Add("ACTIONBY");
                _ds.Tables[0].Columns.Add("COMMENT");
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    // A history comment is copied into COMMENT only when HIS_SHOW_COMMENT is 1;
                    // otherwise COMMENT is left as an empty string.
                    if (Convert.ToInt32(dr["HIS_SHOW_COMMENT"]) == 1)
                        dr["COMMENT"] = dr["HIS_COMMENTS"];
                    else
                        dr["COMMENT"] = "";

                    dr["ACTIONBY"] = dr["EMP_FIRSTNAME"] + " " + dr["EMP_LASTNAME"];
                }

            }
            // The result is stored even when there are no rows; in that case the two display
            // columns are never added.
            _dstemplateHis = _ds;
        }

        /// <summary>
        /// Loads the saved request row for the table, template and sequence number into
        /// _dstemplateData, which the notification emails read.
        /// </summary>
        private void BindRequestControlsAsReadOnly(string _tableName, string _tmpId, int _seqNo)
        {
            IBLCreateTemplateRequest _bl = WFBLFactory.GetCreateTemplateRequest();
            System.Data.DataSet _ds = (System.Data.DataSet)_bl.GetRequestDataByTmpIdAndSeqNo(_tableName, _tmpId, _seqNo).GetMaster();

            _dstemplateData = _ds;
        }

        /// <summary>
        /// Reloads history and request data first, so the emails sent from here see the row just
        /// saved. Exactly one of two paths follows: show the actor-choice popup, or send the stage
        /// email.
        /// </summary>
        private void CheckWorkFlowStageActorModifiable(int _currStage,string _tableName)
        {
            BindRequestHistory();
            BindRequestControlsAsReadOnly(lblTmpTableName.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text));
            IBLWFStages _bl = (IBLWFStages)WFBLFactory.GetWFStages();

            DataSet ds = (DataSet)_bl.GetActorModifiableStage(lblWFId.Text, _currStage.ToString()).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // lblWSGId keeps the stage id, which SubmitActor and
                // SubmitDefaultWorrkFlowOnCrossButton later write into their actor records.
                lblWSGId.Text = ds.Tables[0].Rows[0]["WSG_ID"].ToString();

                // Only the string "1" in WSG_ACTOR_MODIFY opens the popup. Empty, null or any
                // other value falls through to the email, just as when no stage row is found.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString())
                    && ds.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1")
            {
                CheckWorkFlowForActorModifiable(_currStage,_tableName);
                ModalPopupActor.Show();
            }
                else
            {
                CommonMethods.SendingEmailForEssTemplate(lblWFId.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text), 0, _dstemplateData, _dstemplateHis, lblTemplateName.Text, lblHisTableName.Text, CommonMethods.UserContext.UserID);
            }
            }
            else
            {
                CommonMethods.SendingEmailForEssTemplate(lblWFId.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text), 0, _dstemplateData, _dstemplateHis, lblTemplateName.Text, lblHisTableName.Text, CommonMethods.UserContext.UserID);
            }
        }

        /// <summary>
        /// Fills the actor list box according to the stage's WSG_ACTORS code: "0" for the immediate
        /// boss, "1" for specific employees, "2" for roles. Any other code leaves the list
        /// untouched.
        /// </summary>
        private void CheckWorkFlowForActorModifiable(int _currStage,String _tableName)
        {
            DataSet _ds = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(lblWFId.Text, _currStage);

            if (_ds.Tables[0].Rows.Count > 0)
            {
                switch (_ds.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                {
                    case "0":
                        DataSet _dsImmediate = new DataSet();
                        // The boss is looked up for the employee held in Session["tmp_emp_id"]
                        // when it is set, otherwise for the logged-in employee.
                        if (Session["tmp_emp_id"] == null)
                        {
                            _dsImmediate = CommonMethods.GetImmediateBossByEmpID(CommonMethods.UserContext.EmployeeID);
                        }
                        else
                        {
                            _dsImmediate = CommonMethods.GetImmediateBossByEmpID(Session["tmp_emp_id"].ToString());
                        }
                        if (_dsImmediate.Tables[0].Rows.Count > 0)
                        {
                            BindActorListBox(_dsImmediate);
                        }
                        else
                        {
                            // When no candidate is found, submission is blocked in two ways: the
                            // server disables the button, and an onclick that returns false stops
                            // the click in the browser. It is also greyed out to look inactive.
                            Utilities.SetMessage(lblMessage2, "The Request Could not be Submitted because immidiate is not defined", MessageType.Error);
                            btnSubmitActor.Enabled = false;
                            btnSubmitActor.Attributes.Add("onclick", "return false;");
                            btnSubmitActor.Attributes.CssStyle[HtmlTextWriterStyle.Color] = "gray";
                            btnSubmitActor.Attributes.CssStyle[HtmlTextWriterStyle.Cursor] = "default";
                        }
                        break;
                    case "1":
                        DataSet _dsSpecificEmp = CommonMethods.GetSpecificEmployee(_ds.Tables[0].Rows[0]["WSG_ID"].ToString());
                        if (_dsSpecificEmp.Tables[0].Rows.Count > 0)
                        {
                            BindActorListBox(_dsSpecificEmp);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage2, "The Request Could not be Submitted because Specific Employee is not defined", MessageType.Error);
                            btnSubmitActor.Enabled = false;
                            btnSubmitActor.Attributes.Add("onclick", "return false;");
                            btnSubmitActor.Attributes.CssStyle[HtmlTextWriterStyle.Color] = "gray";
                            btnSubmitActor.Attributes.CssStyle[HtmlTextWriterStyle.Cursor] = "default";
                        }
                        break;
                    // The role lookup is scoped to this stage, template and table, with the fixed
                    // module code "ESS".
                    case "2":
                        DataSet _dsRole = CommonMethods.GetSpecificRoles(_ds.Tables[0].Rows[0]["WSG_ID"].ToString(),lblTmpId.Text,_tableName,"ESS");
                        if (_dsRole.Tables[0].Rows.Count > 0)
                        {
                            BindActorListBox(_dsRole);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage2, "The Request Could not be Submitted because Specific Role is not defined", MessageType.Error);
                            btnSubmitActor.Enabled = false;
                            btnSubmitActor.Attributes.Add("onclick", "return false;");
                            btnSubmitActor.Attributes.CssStyle[HtmlTextWriterStyle.Color] = "gray";
                            btnSubmitActor.Attributes.CssStyle[HtmlTextWriterStyle.Cursor] = "default";
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Fills the actor list box with every employee returned for the given _rtid value.
        /// </summary>
        private void SelectMangersAndOthersExceptImmediate(int _rtid)
        {
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            DataSet _ds = (System.Data.DataSet)_bl.GetEmployeeByRTID(_rtid).GetMaster();

            BindActorListBox(_ds);
        }

        /// <summary>
        /// The DataSet's first table must contain EMPFULLNAME for the display text and EMP_ID for
        /// the item value.
        /// </summary>
        private void BindActorListBox(DataSet _ds)
        {
            lstActorModifiy.DataSource = _ds.Tables[0];
            lstActorModifiy.DataTextField = "EMPFULLNAME";
            lstActorModifiy.DataValueField = "EMP_ID";
            lstActorModifiy.DataBind();
        }

        /// <summary>
        /// Turns each selected list item into a WFModifyActorSchema for the current workflow, stage
        /// and template, and inserts them all in one call. If nothing is selected, it throws before
        /// inserting.
        /// </summary>
        private void SubmitActor()
        {
            int autoResult = 0;

            IBLWFModifyActor _bl = (IBLWFModifyActor)WFBLFactory.GetWFModifyActor();
            IEnvelope _env = new Envelope();

            List<Object> ActorList = new List<Object>();

            int count = 0;

            // The template lookup and GetMaxFieldSeqId run once for every list item, selected or
            // not. Every selected record therefore gets the same TemplateSequenceNo.
            foreach (System.Web.UI.WebControls.ListItem items in lstActorModifiy.Items)
            {
                WFModifyActorSchema dsSchema = new WFModifyActorSchema();
                IBLCreateTemplateRequest _templatedata = WFBLFactory.GetCreateTemplateRequest();
                IEnvelope _env1 = new Envelope();
                _env1.SetMaster(lblTmpId.Text);
                DataSet _dsgetdata = (System.Data.DataSet)_templatedata.GetTableByTmpName(_env1).GetMaster();
                var _tmpid = _dsgetdata.Tables[0].Rows[0]["TMP_ID"].ToString();
                var _tablename = _dsgetdata.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                var ActorID = _templatedata.GetMaxFieldSeqId(lblTmpId.Text, _tablename).ToString();
                if (items.Selected)
                {
                    dsSchema.WorkFlowID = lblWFId.Text;
                    dsSchema.StageID = lblWSGId.Text;
                    dsSchema.TemplateID = lblTmpId.Text;
                    dsSchema.TemplateSequenceNo = Convert.ToInt32(ActorID);
                    dsSchema.StageSeqNo = _currentsatge;
                    dsSchema.EmployeeID = items.Value;

                    ActorList.Add(dsSchema);

                    count++;
                }
            }

            if (count == 0)
                throw new Exception("Please Select Employee.");

            // The list is published to GlobalVariableClass.LstActorModify before the insert, so it
            // stays set even when the insert does not return 1.
            GlobalVariableClass.LstActorModify = ActorList;


            _env.SetMaster(ActorList);

            autoResult = _bl.Insert(_env);

            if (autoResult == 1)
            {
                TORSADEX.HR.HRIS.CORE.GlobalVariableClass.LstActorModify = ActorList;

                imgsuccess2.Visible = true;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "Request Sent Successfully.", MessageType.Information);

                // After a successful insert, the dynamic form is rebuilt for the template, and the
                // email is sent with lblSeqNo minus 1 as the sequence number.
                CreateControlsAndBindfourColumns(lblTmpId.Text);

                CommonMethods.SendingEmailForEssTemplate(lblWFId.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text) - 1, 0, _dstemplateData, _dstemplateHis, lblTemplateName.Text, lblHisTableName.Text, CommonMethods.UserContext.UserID);

                // After clicking the submit button, disable the submit actor button and Save Changes button
                btnSubmitActor.Enabled = false;
                SaveChanges.Enabled = false;
            }
        }

        /// <summary>
        /// Records the default workflow when the actor popup is dismissed. It inserts a single
        /// actor record whose EmployeeID is the literal "Default Workflow".
        /// </summary>
        private void SubmitDefaultWorrkFlowOnCrossButton()
        {
            int autoResult = 0;

            IBLWFModifyActor _bl = (IBLWFModifyActor)WFBLFactory.GetWFModifyActor();
            IEnvelope _env = new Envelope();

            List<Object> ActorList = new List<Object>();
            
                WFModifyActorSchema dsSchema = new WFModifyActorSchema();

                    dsSchema.WorkFlowID = lblWFId.Text;
                    dsSchema.StageID = lblWSGId.Text;
                    dsSchema.TemplateID = lblTmpId.Text;
                    // Unlike SubmitActor, the sequence number here is read straight from lblSeqNo
                    // rather than from GetMaxFieldSeqId.
                    dsSchema.TemplateSequenceNo = Convert.ToInt32(lblSeqNo.Text);
                    dsSchema.StageSeqNo = _currentsatge;
                    dsSchema.EmployeeID = "Default Workflow";

                    ActorList.Add(dsSchema);

            _env.SetMaster(ActorList);

            autoResult = _bl.Insert(_env);

            if (autoResult == 1)
            {
                // On success, this path sends the employees' email variant, passing the current
                // stage instead of 0. It then reports the save in the main message label rather
                // than the popup one.
                CommonMethods.SendingEmailForEssTemplateEmployees(lblWFId.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text), _currentsatge, _dstemplateData, _dstemplateHis, lblTemplateName.Text, lblHisTableName.Text, CommonMethods.UserContext.UserID);

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Information);
            }
        }
    }
}
