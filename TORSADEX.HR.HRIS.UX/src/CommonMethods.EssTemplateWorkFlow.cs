/*
 * Queues workflow notification emails for employee self-service (ESS) template requests, and moves
 * requests past workflow stages whose actor turns out to be the person already acting.
 * SendingEmailForEssTemplate reads the workflow row and proceeds only when its email flag is 1. It
 * then works out the admin, the submitter, the current-stage actors and the next-stage actors, or
 * on an inquiry or rejection the previous actor, and passes each one to EssTemplateEmailSend,
 * which inserts a Pending row into the admin mail queue. MarkSystemApprove walks the workflow's
 * stages in order and calls InsertUpdateHistoryAndStage for each stage it can pass automatically;
 * that call writes a "System Approved" history row and raises the request's current stage. Both
 * paths read the logged-in user from UserContext, and the modifiable-actor paths read the static
 * GlobalVariableClass.LstActorModify, so both must be populated first. The configuration helpers
 * read a shared static parameter DataSet.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Mail;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Security.Cryptography;
using Telerik.Web.UI;
using System.Xml.XPath;
using System.Resources;
using System.Linq;

using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;


using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CommonMethods
    {

        #region ESS Telerik Common Methods

        #region ESS Templates Email
        /// <summary>
        /// Gets its recipients in a fixed order: the workflow admin, every submitter row, the
        /// actors of the current stage, then either the next stage's actors or, for an inquired or
        /// rejected request, the second history row's employee. Each recipient gets a separate
        /// queued mail with the same body inputs, and nothing is deduplicated, so one person can
        /// receive several copies. _dshis row 0 is read as the latest action (its status and its
        /// employee); row 1 is read as the action before it.
        /// </summary>
        public static void SendingEmailForEssTemplate(string _wfID, string _tempId, int _seqNo, int _currStageNo, DataSet _dstempData, DataSet _dshis, string _tempName, string _hTableName, string _lastActionByUserId)
        {
            // Each EssTemplateEmailSend call overwrites this with its own insert result; the
            // method returns void, so callers never see per-recipient outcomes.
            int status = 0;
            int noofstages = 0;
            // Starts at 0 so that notifications stay off unless the workflow row supplies exactly
            // 1.
            int geEmailNotification = 0;
            string name = "";
            string tempID = string.Empty;

            #region Worklow Information Check

            // A null or empty workflow id ends the method with nothing queued.
            if (!string.IsNullOrEmpty(_wfID))
            {
                DataSet dsWF = GetWorkFlowByID(_wfID);
                if (dsWF.Tables[0].Rows[0] != null)
                {
                    if (dsWF.Tables[0].Rows.Count > 0)
                    {
                        if (dsWF.Tables[0].Rows[0]["WF_EMAILINTIMATION"] != null)
                            geEmailNotification = Convert.ToInt32(dsWF.Tables[0].Rows[0]["WF_EMAILINTIMATION"]);

                        // Only the value 1 enables mail; any other value, such as 0 or 2, skips
                        // the whole method body.
                        if (geEmailNotification == 1) //Email Notification is turned on.
                        {
                            // The stage count caps both stage lookups below. In a 3-stage
                            // workflow, a request at stage 3 still mails stage 3's actors, but
                            // nextStage becomes 4, which exceeds 3, so no next-stage mail is
                            // queued.
                            noofstages = Convert.ToInt32(dsWF.Tables[0].Rows[0]["WF_NOOFSTAGES"]);
                            // The admin address comes from the workflow row, not from any employee
                            // record, and the admin is mailed first on every call.
                            string Emailadd = dsWF.Tables[0].Rows[0]["WF_ADMINEMAILADDRESS"].ToString(); ;

                            // The literal "Admin" is passed as the recipient name that
                            // EmailBody.MailBody puts into the body.
                            status = EssTemplateEmailSend(_dstempData, _dshis, "Admin", Emailadd, _tempName);
                            IBLCreateTemplateRequest bl = WFBLFactory.GetCreateTemplateRequest();
                            // The submitter lookup is keyed on the history table name, the
                            // template id and the sequence number; every returned row is mailed.
                            DataSet ds = (DataSet)bl.GetRequestSumbitter(_hTableName, _tempId, _seqNo).GetMaster();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    tempID = dr["EMP_ID"].ToString();
                                    name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                    // Emailadd and name are reused for each recipient in turn, so
                                    // they hold whichever recipient was processed last.
                                    Emailadd = dr["EMP_EMAIL"].ToString();

                                    status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                }
                            }

                            #region CurrentStage

                            int currentStage = 0;

                            // Stage number 0 marks a first initiation, which is mapped to stage 1
                            // so that stage 1's actors are told about the new request. For
                            // example, 0 becomes 1, while 2 stays 2.
                            if (_currStageNo == 0) // for the first initiation
                                currentStage = 1;
                            else
                                currentStage = _currStageNo;

                            //if the process is not completed send
                            if (currentStage <= noofstages)
                            {
                                // Loads the stage definition for this workflow and stage number;
                                // its WSG_ID identifies the stage in every actor lookup below.
                                DataSet dsws = GetWorkFlowStagesByWFAndCurrentStage(_wfID, currentStage);

                                if (dsws.Tables[0].Rows.Count > 0)
                                {
                                    string wsgId = dsws.Tables[0].Rows[0]["WSG_ID"].ToString();
                                    #region Assign to Person

                                    // WSG_ACTORS "1" means named persons and "2" means roles;
                                    // every other value, including an empty one, falls through to
                                    // the immediate-boss branch.
                                    if (dsws.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1") // Assign to Person
                                    {
                                        #region Get Actor Employee

                                        // WSG_ACTOR_MODIFY "1" makes the stage's actors come from
                                        // the request rather than from the stage definition.
                                        if (dsws.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1") //Modifiable
                                        {
                                            IBLWFModifyActor iblmod = (IBLWFModifyActor)WFBLFactory.GetWFModifyActor();

                                            // At initiation the chosen actors are in
                                            // GlobalVariableClass.LstActorModify. Each
                                            // WFModifyActorSchema entry is wrapped in an envelope
                                            // and resolved to an employee, and only the first
                                            // returned row is mailed. Items of other types are
                                            // skipped, and an empty list means no stage actor is
                                            // mailed here.
                                            if (_currStageNo == 0)
                                            {
                                                foreach (var singleModifyActor in GlobalVariableClass.LstActorModify)
                                                {
                                                    object schObj = singleModifyActor;
                                                    if (schObj is WFModifyActorSchema)
                                                    {
                                                        IEnvelope env = new Envelope();
                                                        env.SetMaster(schObj);
                                                        DataSet dsActor = (DataSet)iblmod.GetByModifyActor(env).GetMaster();
                                                        name = dsActor.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsActor.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                        Emailadd = dsActor.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                        status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                #region Previous Approval Actor to next stage actor

                                                // After initiation, the stage's actor is taken to be
                                                // the employee in the latest history row, and that
                                                // employee is mailed.
                                                if (_dshis.Tables[0].Rows.Count > 0)
                                                {
                                                    name = _dshis.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + _dshis.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                    Emailadd = _dshis.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                    status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                }

                                                #endregion

                                                #region Get last Stage's Admin

                                                IBLWFTemplate iwfbl = WFBLFactory.GetWFTemplate();

                                                #endregion
                                            }
                                        }
                                        else
                                        {
                                            // For a non-modifiable person stage, the employees
                                            // fixed on the stage definition are used, and every
                                            // returned row is mailed.
                                            DataSet dsActor = GetSpecificEmployee(wsgId);

                                            if (dsActor.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in dsActor.Tables[0].Rows)
                                                {
                                                    name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                    Emailadd = dr["EMP_EMAIL"].ToString();
                                                    status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                }
                                            }
                                        }

                                        #endregion
                                    }
                                    #endregion

                                    #region Assign to Role
                                    else if (dsws.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2") // Assign to Role
                                    {
                                        #region Get Actor Employee
                                        // For a role stage, each modifiable-actor employee is
                                        // checked with GetWFSpecificRolesByEmpId against this
                                        // stage. Only employees for whom the lookup returns a row
                                        // get mail, using the first row's name and address.
                                        IBLWFStageActionsRoles iblsar = WFBLFactory.GetWFStageActionsRoles();
                                        foreach (var singleModifyActor in GlobalVariableClass.LstActorModify)
                                        {
                                            object schObj = singleModifyActor;
                                            if (schObj is WFModifyActorSchema)
                                            {
                                                IEnvelope env = new Envelope();
                                                env.SetMaster(schObj);

                                                // The cast is done to read EmployeeID, which the
                                                // role lookup takes directly instead of the
                                                // envelope.
                                                WFModifyActorSchema schActor = (WFModifyActorSchema)schObj;
                                                DataSet dsActor = (DataSet)iblsar.GetWFSpecificRolesByEmpId(wsgId, schActor.EmployeeID).GetMaster();

                                                if (dsActor.Tables[0].Rows.Count > 0)
                                                {
                                                    name = dsActor.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsActor.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                    Emailadd = dsActor.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                                                    status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                }
                                            }
                                        }
                                        DataSet dsEmp = GetSpecificRoles(wsgId, _tempId, _hTableName, "ESS");
                                        #endregion
                                    }
                                    #endregion

                                    #region Immediate Boss
                                    else // Assign to Immediate Boss
                                    {
                                        #region Get Actor Employee


                                        // The boss is looked up from the user who acted last
                                        // (_lastActionByUserId), not from the initiator, so each
                                        // approval notifies the approver's own boss.
                                        DataSet dsActor = GetImmediateBossByUserID(_lastActionByUserId);

                                        if (dsActor.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in dsActor.Tables[0].Rows)
                                            {
                                                name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                Emailadd = dr["EMP_EMAIL"].ToString();
                                                status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                            }
                                        }

                                        #endregion
                                    }
                                    #endregion
                                }
                            }

                            #endregion

                            #region NextStage

                            // The status is compared in lowercase, so "Rejected" and "REJECTED"
                            // both take the else branch. The first history row is read without a
                            // row-count check, so _dshis must hold at least one row when this line
                            // runs.
                            if (_dshis.Tables[0].Rows[0]["his_status"].ToString().ToLower() != "inquired" && _dshis.Tables[0].Rows[0]["his_status"].ToString().ToLower() != "rejected")
                            {
                                int nextStage = 0;
                                // This uses _currStageNo + 1, not currentStage + 1. At initiation,
                                // 0 becomes 1, the same stage just mailed above, and the
                                // _currStageNo > 0 guards below stop a second copy. Otherwise, for
                                // example, 2 becomes 3, which is stage 3's actors.
                                nextStage = _currStageNo;

                                nextStage++;
                                if (nextStage <= noofstages)
                                {
                                    DataSet dsws = GetWorkFlowStagesByWFAndCurrentStage(_wfID, nextStage);
                                    if (dsws.Tables[0].Rows.Count > 0)
                                    {
                                        string wsgId = dsws.Tables[0].Rows[0]["WSG_ID"].ToString();
                                        #region Assign to Person

                                        if (dsws.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1") // Assign to Person
                                        {
                                            #region Get Actor Employee

                                            if (dsws.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() == "1") //Modifiable
                                            {
                                                IBLWFModifyActor iblmod = (IBLWFModifyActor)WFBLFactory.GetWFModifyActor();

                                                // Modifiable next-stage actors are again resolved
                                                // from the static list, and each is mailed only
                                                // after initiation.
                                                foreach (var singleModifyActor in GlobalVariableClass.LstActorModify)
                                                {
                                                    object schObj = singleModifyActor;
                                                    if (schObj is WFModifyActorSchema)
                                                    {
                                                        IEnvelope env = new Envelope();
                                                        env.SetMaster(schObj);
                                                        DataSet dsActor = (DataSet)iblmod.GetByModifyActor(env).GetMaster();
                                                        name = dsActor.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString() + " " + dsActor.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                                                        Emailadd = dsActor.Tables[0].Rows[0]["EMP_EMAIL"].ToString();

                                                        // Suppresses the duplicate at initiation, when
                                                        // nextStage equals the stage already handled above.
                                                        if (_currStageNo > 0)
                                                            status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Fixed employees on the next stage are all mailed,
                                                // again only when _currStageNo is above 0.
                                                DataSet dsActor = GetSpecificEmployee(wsgId);

                                                if (dsActor.Tables[0].Rows.Count > 0)
                                                {
                                                    foreach (DataRow dr in dsActor.Tables[0].Rows)
                                                    {
                                                        name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                        Emailadd = dr["EMP_EMAIL"].ToString();
                                                        if (_currStageNo > 0)
                                                            status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                    }
                                                }
                                            }

                                            #endregion
                                        }
                                        #endregion

                                        #region Assign to Role
                                        else if (dsws.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2") // Assign to Role
                                        {
                                            // Unlike the current-stage role branch, the next
                                            // stage's role holders come from GetSpecificRoles with
                                            // the "ESS" module code, and every returned row is
                                            // mailed.
                                            DataSet dsEmp = GetSpecificRoles(wsgId, _tempId, _hTableName, "ESS");

                                            if (dsEmp.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in dsEmp.Tables[0].Rows)
                                                {
                                                    name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                    Emailadd = dr["EMP_EMAIL"].ToString();
                                                    if (_currStageNo > 0)
                                                        status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                }
                                            }
                                        }
                                        #endregion

                                        #region Immediate Boss
                                        else // Assign to Immediate Boss
                                        {
                                            #region Get Actor Employee


                                            // Uses the same last-actor boss lookup as the
                                            // current-stage branch, so at a boss stage the same
                                            // boss can be mailed twice in one call.
                                            DataSet dsActor = GetImmediateBossByUserID(_lastActionByUserId);

                                            if (dsActor.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in dsActor.Tables[0].Rows)
                                                {
                                                    name = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                    Emailadd = dr["EMP_EMAIL"].ToString();
                                                    if (_currStageNo > 0)
                                                        status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                                }
                                            }

                                            #endregion
                                        }
                                        #endregion
                                    }
                                }
                            }
                            else //Inquired or rejected
                            {
                                // An inquiry or rejection goes back to the employee in the second
                                // history row; when only one row exists, nobody further is mailed.
                                if (_dshis.Tables[0].Rows.Count > 1)
                                {
                                    name = _dshis.Tables[0].Rows[1]["EMP_FIRSTNAME"].ToString() + " " + _dshis.Tables[0].Rows[1]["EMP_LASTNAME"].ToString();
                                    Emailadd = _dshis.Tables[0].Rows[1]["EMP_EMAIL"].ToString();
                                    status = EssTemplateEmailSend(_dstempData, _dshis, name, Emailadd, _tempName);
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            #endregion
        }
        #endregion

        #region Email Send Methods
        /// <summary>
        /// Does not send mail itself. It builds the HTML body with EmailBody.MailBody from the
        /// template data, the history and the display name _to, then inserts one Pending row into
        /// the admin mail queue addressed to _recpEmailAdd. It returns the queue Insert result. The
        /// sender and the entered-by fields come from UserContext, so a logged-in user context is
        /// needed.
        /// </summary>
        public static int EssTemplateEmailSend(DataSet _templatedata, DataSet _history, string _to, string _recpEmailAdd, string _tempName)
        {
            int status = 0;
            string esstype;
            string format = string.Empty;

            IBLOperations blmailQueue = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema objmailQueue = new AdminMailQueueSchema();
            IEnvelope envmailQueue = new Envelope();

            // Every ESS template notification uses this same fixed subject, whatever the action.
            esstype = "Request Status";
            format = EmailBody.MailBody(_templatedata, _history, _to, _tempName);

            // Rows are stored as "Pending" and are delivered outside this method by whatever
            // processes the mail queue.
            objmailQueue.MailQueueStatus = "Pending";
            objmailQueue.MailQueueRecipent = _recpEmailAdd;
            objmailQueue.MailQueueSubject = esstype;
            objmailQueue.MailQueueBody = format;
            objmailQueue.MailQueueEnteredBy = UserContext.UserID;
            objmailQueue.MailQueueFrom = UserContext.EmployeeEmail;

            envmailQueue.SetMaster(objmailQueue);
            status = blmailQueue.Insert(envmailQueue);

            return status;
        }
        #endregion

        #region Leave Allocation Process
        /// <summary>
        /// Applies the same workflow gate as SendingEmailForEssTemplate, but queues a single mail
        /// to the workflow admin address. The subject is fixed, the body comes from
        /// LeaveAllocationEmailBody, and no stage actors are resolved. The queue row is built
        /// inline rather than through EssTemplateEmailSend because both the subject and the body
        /// builder differ.
        /// </summary>
        public static void SendEmailForLeaveAllocationProcessEmployee(string _wfID, DataSet _dsTemplateData, string _TemplateName)
        {
            int geEmailNotification = 0;
            string tempID = string.Empty;

            #region Worklow Information Check

            // An empty workflow id, or an email flag other than 1, leaves the queue untouched.
            if (!string.IsNullOrEmpty(_wfID))
            {
                DataSet dsWF = GetWorkFlowByID(_wfID);
                if (dsWF.Tables[0].Rows[0] != null)
                {
                    if (dsWF.Tables[0].Rows.Count > 0)
                    {
                        if (dsWF.Tables[0].Rows[0]["WF_EMAILINTIMATION"] != null)
                            geEmailNotification = Convert.ToInt32(dsWF.Tables[0].Rows[0]["WF_EMAILINTIMATION"]);

                        if (geEmailNotification == 1) //Email Notification is turned on.
                        {
                            string Emailadd = dsWF.Tables[0].Rows[0]["WF_ADMINEMAILADDRESS"].ToString(); ;

                            int status = 0;
                            string esstype;
                            string format = string.Empty;

                            IBLOperations blmailQueue = AdminBLFactory.GetAdminMailQueue();
                            AdminMailQueueSchema objmailQueue = new AdminMailQueueSchema();
                            IEnvelope envmailQueue = new Envelope();

                            // This subject text distinguishes leave-allocation mails from the
                            // "Request Status" mails queued by EssTemplateEmailSend.
                            esstype = "Request for Leave Allocation Process";
                            format = EmailBody.LeaveAllocationEmailBody(_dsTemplateData, _TemplateName);

                            objmailQueue.MailQueueStatus = "Pending";
                            objmailQueue.MailQueueRecipent = Emailadd;
                            objmailQueue.MailQueueSubject = esstype;
                            objmailQueue.MailQueueBody = format;
                            objmailQueue.MailQueueEnteredBy = UserContext.UserID;
                            objmailQueue.MailQueueFrom = UserContext.EmployeeEmail;

                            envmailQueue.SetMaster(objmailQueue);
                            status = blmailQueue.Insert(envmailQueue);
                        }
                    }
                }
            }

            #endregion
        }
        #endregion
        #endregion

        #region Action Method

        #region System Indicated Template Action Check
        /// <summary>
        /// Determine System WorkFlow insert by doing seq
        /// </summary>
        public static void MarkSystemApprove(IBLCreateTemplateRequest _bltmpcr, string _actorEmpId, string _wfId, string _TmpId, int _seqNo, string _tmpTableName)
        {
            // Walks the rows from GetFullyDefinedWorkFlows in the order returned. Every stage
            // whose actor resolves to the acting employee or the logged-in user gets a
            // system-approved history row and moves the request on. The first stage that cannot be
            // passed ends the loop with break, so later stages wait for a person even if they
            // would match.
            int _nextStage = 1;
            string nxActorId = string.Empty;

            #region system wf insert

            IBLWF bl = WFBLFactory.GetWF();
            // One row is expected per defined stage, carrying WF_ID, WSG_SEQUENCENO and RT_ID,
            // which the loop uses below.
            DataSet dsSysDef = (DataSet)bl.GetFullyDefinedWorkFlows(_wfId).GetMaster();

            IBLWFTemplate iwfbl = WFBLFactory.GetWFTemplate();

            foreach (DataRow dr in dsSysDef.Tables[0].Rows)
            {
                // Reloads the stage definition by workflow and sequence number to read its actor
                // settings.
                DataSet wfdt = GetWorkFlowStagesByWFAndCurrentStage(dr["WF_ID"].ToString(), Convert.ToInt32(dr["WSG_SEQUENCENO"]));
                if (wfdt.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"] != null)
                {
                    // A stage with modifiable actors ("1") cannot be passed automatically and
                    // stops the walk at the else branch.
                    if (wfdt.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() != "1")
                    {
                        #region Actor is Previous Approval By

                        // Actor code "0" targets the immediate boss of _actorEmpId. Codes other
                        // than 0, 1 and 2 use the initiator's reporting line further down, while
                        // codes 1 and 2 pass through without approval or break.
                        if (wfdt.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "0") // Assign to Immediate Boss
                        {
                            #region Boss
                            //Boss ID
                            DataSet ds = GetImmediateBossByEmpID(_actorEmpId);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // Selects, among _actorEmpId's bosses, the row whose USER_ID
                                // equals the logged-in user; it is null when the current user is
                                // not one of those bosses.
                                DataRow drBoss = ds.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0 ? ds.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0] : null;
                                if (drBoss != null)
                                {
                                    nxActorId = drBoss["USER_ID"].ToString();

                                    // The compare is case-insensitive, so user ids differing only
                                    // in letter case still count as the same boss.
                                    if (UserContext.UserID.ToLower() == nxActorId.ToLower())
                                    {
                                        // The stage number passed on is this stage's sequence plus
                                        // one. For example, passing stage 2 sets the request's
                                        // current stage to 3.
                                        InsertUpdateHistoryAndStage(_bltmpcr, _actorEmpId, _TmpId, _seqNo, _tmpTableName, Convert.ToInt32(dr["WSG_SEQUENCENO"]) + 1);
                                        _nextStage++;
                                    }
                                    else
                                    {
                                        // The current user is not the boss, so this stage and all
                                        // later ones are left for manual action.
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                #region This one hasnot got a reporting boss defined
                                // When the employee has no boss rows, the no-immediate-boss lookup
                                // returns an EMP_ID or an empty string. Only a match with
                                // _actorEmpId lets the employee's own action pass this stage.
                                string _boss = GetInitiatorHasNotImmediate(_actorEmpId);
                                if (_boss == _actorEmpId)
                                {
                                    InsertUpdateHistoryAndStage(_bltmpcr, _actorEmpId, _TmpId, _seqNo, _tmpTableName, Convert.ToInt32(dr["WSG_SEQUENCENO"]) + 1);
                                    _nextStage++;
                                }
                                else
                                {
                                    break;
                                }
                                #endregion
                            }

                            #endregion
                        }
                        #endregion

                        #region Actor is reporting boss
                        else if (Convert.ToInt32(wfdt.Tables[0].Rows[0]["WSG_ACTORS"]) != 1 && Convert.ToInt32(wfdt.Tables[0].Rows[0]["WSG_ACTORS"]) != 2) // Assign to Initiator Immediate Boss
                        {
                            // For other actor codes, the stage's reporting type RT_ID and the
                            // request initiator give the reporting employee; the stage passes only
                            // when that employee is the one now acting.
                            string _reqIn = GetReqInitiator(_TmpId, _seqNo, _tmpTableName);
                            string _cboss = GetInitiatorReporting(_reqIn, Convert.ToInt32(dr["RT_ID"]));
                            if (_cboss == _actorEmpId)
                            {
                                InsertUpdateHistoryAndStage(_bltmpcr, _actorEmpId, _TmpId, _seqNo, _tmpTableName, Convert.ToInt32(dr["WSG_SEQUENCENO"]) + 1);
                                _nextStage++;
                            }
                            else
                            {
                                break;
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        // Modifiable-actor stages end the automatic walk.
                        break;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Determine System WorkFlow ID and Request ID and stage
        /// </summary>
        public static void MarkSystemApprove(IBLCreateTemplateRequest _bltmpcr, string _actorEmpId, string _wfId, string _TmpId, int _seqNo, string _tmpTableName, int _curStage, int _status)
        {
            // Does the same walk as the other overload, with two differences: it starts from the
            // stage list fetched with _wfId and _curStage, and it runs only for the listed
            // positive statuses. It also accepts an initiator who is their own reporting employee.
            int _nextStage = 1;
            string nxActorId = string.Empty;

            // Any status outside this set, for example a rejection or an inquiry, leaves the
            // method without touching history or stage.
            int[] choices = { (int)TemplateStatus.Approved, (int)TemplateStatus.Updated, (int)TemplateStatus.Amended, (int)TemplateStatus.Executed, (int)TemplateStatus.Paid, (int)TemplateStatus.Verified, (int)TemplateStatus.Confirmed };

            if (choices.Contains(_status))
            {
                #region system wf insert

                IBLWF bl = WFBLFactory.GetWF();
                // _curStage is passed through to the business layer, which decides which stages
                // are returned.
                DataSet dsSysDef = (DataSet)bl.GetFullyDefinedWorkFlowsByWFIDStageIdGreater(_wfId, _curStage).GetMaster();

                IBLWFTemplate iwfbl = WFBLFactory.GetWFTemplate();

                foreach (DataRow dr in dsSysDef.Tables[0].Rows)
                {
                    // Each returned stage is reloaded by workflow and sequence, as in the first
                    // overload.
                    DataSet wfdt = GetWorkFlowStagesByWFAndCurrentStage(dr["WF_ID"].ToString(), Convert.ToInt32(dr["WSG_SEQUENCENO"]));
                    if (wfdt.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"] != null)
                    {
                        if (wfdt.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString() != "1")
                        {
                            #region Actor is Previous Approval By

                            // "0" again means the immediate boss of _actorEmpId, checked against
                            // the logged-in user.
                            if (wfdt.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "0") // Assign to Immediate Boss
                            {
                                #region Boss
                                //Boss ID
                                DataSet ds = GetImmediateBossByEmpID(_actorEmpId);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // A null drBoss means the current user is not among
                                    // _actorEmpId's bosses, and the loop stops.
                                    DataRow drBoss = ds.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'").Length > 0 ? ds.Tables[0].Select("USER_ID = '" + UserContext.UserID + "'")[0] : null;
                                    if (drBoss != null)
                                    {
                                        nxActorId = drBoss["USER_ID"].ToString();

                                        if (UserContext.UserID.ToLower() == nxActorId.ToLower())
                                        {
                                            // Records the acting employee as the approver and sets
                                            // the current stage to this sequence plus one.
                                            InsertUpdateHistoryAndStage(_bltmpcr, _actorEmpId, _TmpId, _seqNo, _tmpTableName, Convert.ToInt32(dr["WSG_SEQUENCENO"]) + 1);
                                            _nextStage++;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    #region This one hasnot got a reporting boss defined
                                    // An employee with no boss can pass the stage only if the
                                    // lookup returns that same employee id.
                                    string _boss = GetInitiatorHasNotImmediate(_actorEmpId);
                                    if (_boss == _actorEmpId)
                                    {
                                        InsertUpdateHistoryAndStage(_bltmpcr, _actorEmpId, _TmpId, _seqNo, _tmpTableName, Convert.ToInt32(dr["WSG_SEQUENCENO"]) + 1);
                                        _nextStage++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                    #endregion
                                }

                                #endregion
                            }
                            #endregion

                            #region Actor is reporting boss
                            else if (Convert.ToInt32(wfdt.Tables[0].Rows[0]["WSG_ACTORS"]) != 1 && Convert.ToInt32(wfdt.Tables[0].Rows[0]["WSG_ACTORS"]) != 2) // Assign to Initiator Immediate Boss
                            {
                                // An empty initiator id from GetReqInitiator is still passed on,
                                // and the result is compared as plain strings.
                                string _reqIn = GetReqInitiator(_TmpId, _seqNo, _tmpTableName);
                                string _cboss = GetInitiatorReporting(_reqIn, Convert.ToInt32(dr["RT_ID"]));
                                if (_cboss == _actorEmpId)
                                {
                                    InsertUpdateHistoryAndStage(_bltmpcr, _actorEmpId, _TmpId, _seqNo, _tmpTableName, Convert.ToInt32(dr["WSG_SEQUENCENO"]) + 1);
                                    _nextStage++;
                                }
                                else if (_reqIn == _cboss)
                                {
                                    InsertUpdateHistoryAndStage(_bltmpcr, _reqIn, _TmpId, _seqNo, _tmpTableName, Convert.ToInt32(dr["WSG_SEQUENCENO"]) + 1);
                                    _nextStage++;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            // Modifiable-actor stages end the walk, as in the first overload.
                            break;
                        }
                    }
                }

                #endregion
            }
        }
        #endregion

        #region Get Initiatior Reporting
        /// <summary>
        /// Returns whatever the employee business layer reports as the reporting employee for the
        /// given initiator and reporting type; callers compare it as an exact string with employee
        /// ids.
        /// </summary>
        private static string GetInitiatorReporting(string _initiatorEmp, int _rtId)
        {
            string reporting = string.Empty;
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            reporting = bl.GetEmployeeReportingByEmpId(_initiatorEmp, _rtId);
            return reporting;
        }
        #endregion

        #region Insert Update History and Stage
        /// <summary>
        /// Writes one "System Approved" history row, then advances the current stage. The stage is
        /// updated only when the insert reports exactly one affected row, so a failed insert leaves
        /// the stage where it was.
        /// </summary>
        private static void InsertUpdateHistoryAndStage(IBLCreateTemplateRequest _bl, string _empId, string _TmpId, int _seqNo, string _tmpTableName, int _nextStage)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string Query = string.Empty;
            string ExistingComments = string.Empty;
            string NewComments = string.Empty;
            string NewDecision = string.Empty;
            int HisShowComments = 0;
            int res = 0;
            int stgRes = 0;

            // Derives the history table name from the template table name by dropping its first
            // two characters and prefixing "H_". For example, "T_LEAVE" becomes "H_LEAVE". A name
            // shorter than two characters makes Substring throw.
            string tmpTableName = "H_" + _tmpTableName.Substring(2);
            // The next serial number comes from the business layer for this request and sequence,
            // before the insert is built.
            int nxtMaxNo = _bl.GetNexMaxSerialNumber(tmpTableName, _TmpId, _seqNo);

            // HisShowComments 1 together with the fixed comment and decision marks the row as a
            // visible automatic approval.
            HisShowComments = 1;
            NewComments = "System Approved";
            NewDecision = "Approved";

            // The SQL dialect is chosen from the name of the provider factory's type. Any provider
            // matching neither "OracleClient" nor "SqlClient" leaves Query empty, and that empty
            // string is still passed to InsertTemplateData.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle gets the current time through to_date with an ISO pattern. String values
                // go through EscapeSqlValue, while numbers and the fixed literals are inlined.
                Query = "INSERT INTO " + tmpTableName + " (SERIAL_NO,TMP_ID,FLD_SEQUENCENO,EMP_ID,CLP_ID,HIS_COMMENTS,HIS_SHOW_COMMENT,HIS_STATUS,HIS_SUBMIT_DATE) " +
                        "VALUES(" + nxtMaxNo + ",'" + EscapeSqlValue(_TmpId) + "'," + _seqNo + ",'" + EscapeSqlValue(_empId) + "','" + EscapeSqlValue(UserContext.ActivePeriodID) +
                        "','" + NewComments + "'," + HisShowComments + ",'" + NewDecision + "',to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'))";
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                // For SqlClient the timestamp is sent as a "dd/MMM/yyyy hh:mm:ss tt" text literal,
                // which the server has to convert to a date.
                Query = "INSERT INTO " + tmpTableName + " (SERIAL_NO,TMP_ID,FLD_SEQUENCENO,EMP_ID,CLP_ID,HIS_COMMENTS,HIS_SHOW_COMMENT,HIS_STATUS,HIS_SUBMIT_DATE) " +
                        "VALUES(" + nxtMaxNo + ",'" + EscapeSqlValue(_TmpId) + "'," + _seqNo + ",'" + EscapeSqlValue(_empId) + "','" + EscapeSqlValue(UserContext.ActivePeriodID) +
                        "','" + NewComments + "'," + HisShowComments + ",'" + NewDecision + "','" + DateTime.Now.ToString("dd/MMM/yyyy hh:mm:ss tt") + "')";
            }

            res = _bl.InsertTemplateData(Query);

            // For example, res 1 leads to EditTemplateCurrentStage on the template table itself
            // (not the H_ table) with _nextStage; res 0 skips the update.
            if (res == 1)
            {
                stgRes = _bl.EditTemplateCurrentStage(_tmpTableName, _TmpId, _seqNo, _nextStage);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// "O'Hara" becomes "O''Hara", and a null object becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion

        #region Initiator HasNotImmediate
        /// <summary>
        /// Returns the first EMP_ID from the no-immediate-boss lookup, or an empty string when it
        /// returns no rows; MarkSystemApprove compares the result with the acting employee id.
        /// </summary>
        private static string GetInitiatorHasNotImmediate(string _initiatorEmp)
        {
            string boss = string.Empty;
            IBLEmployee bl = SetupBLFactory.GetEmployee();
            DataSet data = (DataSet)bl.GetEmpWhoHasNotImmediate(_initiatorEmp).GetMaster();
            if (data.Tables[0].Rows.Count > 0)
                boss = data.Tables[0].Rows[0]["EMP_ID"].ToString();
            return boss;
        }
        #endregion

        #region get Request Submitter
        /// <summary>
        /// Returns the first EMP_ID that the template business layer gives as the request's
        /// initiator, or an empty string when no row comes back.
        /// </summary>
        private static string GetReqInitiator(string _tmpId,int _seqNO,string _tableName)
        {
            string empId = string.Empty;
            IBLWFTemplate iwfbl = WFBLFactory.GetWFTemplate();
            DataSet dsEmp = (DataSet)iwfbl.GetRequestInitiator(_tmpId, _seqNO, _tableName).GetMaster();
            if (dsEmp.Tables[0].Rows.Count > 0)
            {
                empId = dsEmp.Tables[0].Rows[0]["EMP_ID"].ToString();
            }
            return empId;
        }
        #endregion

        #region All Stage an Actor Insert in Template Table
        /// <summary>
        /// Action Method For Inserting All Stage and Actor
        /// </summary>
        public static int InsertActorInTemplateTable(int seq_no, string actor_id, string tmp_table, IBLCreateTemplateRequest _bl)
        {
            // Passes straight through to the business layer and returns its integer result
            // unchanged.
            return _bl.InsertActorInTemplateTable(seq_no, actor_id, tmp_table);
        }
        #endregion

        #endregion

        #region Configuration Parameters


        /// <summary>
        /// Static, so one DataSet is shared across all requests in the application. It must be
        /// assigned before GetParamVal runs, because GetParamVal reads Tables[0] directly.
        /// </summary>
        public static DataSet ConfigParams
        {
            get { return _ConfigParams; }
            set { _ConfigParams = value; }
        }


        /// <summary>
        /// Finds the first row whose ParamCode equals the given code through a DataTable filter
        /// expression, and returns its ParamValue as text. An unknown code throws, naming the code
        /// in the message, rather than returning an empty value.
        /// </summary>
        public static string GetParamVal(string ParamCode)
        {
            DataRow foundRow = ConfigParams.Tables[0].Select("ParamCode = '" + ParamCode + "'").FirstOrDefault();
            if (foundRow == null)
                throw new Exception("The Parameter with Param Code '" + ParamCode + "' does not exist.");
            return foundRow["ParamValue"].ToString();
        }
        /// <summary>
        /// Delegates to DBConfig.UpdateParam and returns its string result as is.
        /// </summary>
        public static string UpdateParam(string ParamCode, string ParamValue, string ParamDesc, string SortBy)
        {
            return DBConfig.UpdateParam(ParamCode, ParamValue, ParamDesc, SortBy);
        }


        #endregion
    }
}
