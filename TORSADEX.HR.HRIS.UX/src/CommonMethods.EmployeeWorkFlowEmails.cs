/*
 * Queues workflow notification emails for training recommendations, training enrollments and ESS
 * template requests. Nothing is delivered here: each message becomes a "Pending" row inserted
 * through the admin mail-queue business object. The two workflow-driven methods read the workflow
 * record and go on only when WF_EMAILINTIMATION is 1. They then queue mail for the workflow's
 * admin address, for the people tied to the request, and for the actors of chosen stages, with the
 * recipient source picked by the stage's WSG_ACTORS code. The *EmailSend methods build subject and
 * body and do the insert, taking sender and creator from UserContext, so they must run where a
 * current user context exists. RemoveSpecialCharacters is a separate string filter that shares
 * nothing with the rest.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CommonMethods
    {

        /// <summary>
        /// Fans one recommendation action out to the mail queue. Recipients are the workflow's
        /// admin address, every employee in the recommendation's history, and the actors of a
        /// single workflow stage chosen from _curAction and _currStageNo. Nothing is queued when
        /// _wfID is null or empty, when the workflow lookup returns no row, or when
        /// WF_EMAILINTIMATION is not 1. Recipients are not de-duplicated across these groups, so a
        /// person who is both in the history and a stage actor receives two messages. The method
        /// returns nothing, so callers cannot tell whether any insert succeeded.
        /// </summary>
        public static void RecommendationWorkFlowForSendingEmail(string _rcomId, string _wfID, int _currStageNo, string _curAction, string _actionBy, string _actionbyname, string _dsc, string _priority, string _date, string _remarks)
        {
            // Holds only the result of the most recent RecommendationEmailSend call; each send
            // replaces it.
            int ret = 0;
            // The stage whose actors are notified, worked out separately inside each action group
            // below.
            int _actStageNo = 0;
            int _wfStageNos = 0;
            int _emailNotification = 0;
            string _mailToAdmin = string.Empty;

            if (!string.IsNullOrEmpty(_wfID))
            {

                // Only the first row of table 0 is read; every setting below (notification switch,
                // stage count, admin address) comes from that row.
                DataSet ds_WF = CommonMethods.GetWorkFlowByID(_wfID);
                if (ds_WF.Tables[0].Rows.Count > 0)
                {
                    // Only the value 1 turns notifications on. Any other value leaves the flag
                    // unequal to 1, and the method ends without queuing anything, not even the
                    // admin message.
                    if (ds_WF.Tables[0].Rows[0]["WF_EMAILINTIMATION"] != null)
                        _emailNotification = Convert.ToInt32(ds_WF.Tables[0].Rows[0]["WF_EMAILINTIMATION"]);

                    if (_emailNotification == 1)
                    {
                        // WF_NOOFSTAGES is the upper bound used below to pull a current stage
                        // number that has run past the last stage back onto a real stage.
                        _wfStageNos = Convert.ToInt32(ds_WF.Tables[0].Rows[0]["WF_NOOFSTAGES"]);

                        if (ds_WF.Tables[0].Rows.Count > 0)
                        {
                            // The admin message is always queued first once notifications are on,
                            // whatever the action; the literal "Admin" is passed as the greeting
                            // name.
                            _mailToAdmin = ds_WF.Tables[0].Rows[0]["WF_ADMINEMAILADDRESS"].ToString();
                            ret = RecommendationEmailSend(_mailToAdmin, _rcomId, _curAction, "Admin", _actionBy, _actionbyname,_dsc,_priority,_date,_remarks);
                            #region Email To All Employee Recommendation
                            // History rows supply EMP_EMAIL and EMP_FIRSTNAME. Every row gets a
                            // message for every action, before any stage-specific recipients are
                            // handled.
                            IBLRecommendation bl_Rec = TndBLFactory.GetRecommendation();
                            DataSet ds_recomHistory = (DataSet)bl_Rec.GetRecommendationHistoryById(_rcomId).GetMaster();
                            if (ds_recomHistory.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds_recomHistory.Tables[0].Rows)
                                {
                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                }

                            }
                            #endregion
                            // Forward-moving actions notify the actors of the current stage
                            // itself. Only an exact, case-sensitive match on these four strings
                            // enters this block.
                            if (_curAction == "Approve" || _curAction == "Submit" || _curAction == "Accept" || _curAction == "Response")
                            {

                                // Clamp for a request that has moved past the last stage. Example
                                // with 3 stages: current 4 gives stage 3, current 2 stays stage 2.
                                if (_currStageNo > _wfStageNos)
                                    _actStageNo = _currStageNo - 1;
                                else
                                    _actStageNo = _currStageNo;

                                // Only the first stage row is used; an empty result skips all
                                // stage recipients, while admin and history mail has already been
                                // queued.
                                DataSet ds_WFStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _actStageNo);
                                if (ds_WFStages.Tables[0].Rows.Count > 0)
                                {
                                    string _wfStageID = ds_WFStages.Tables[0].Rows[0]["WSG_ID"].ToString();
                                    string _wfStageActor = ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString();

                                    // WSG_ACTORS selects where recipients come from. A value other
                                    // than "0", "1" or "2" matches no case, and no stage message
                                    // is queued.
                                    switch (_wfStageActor)
                                    {
                                        case "0":
                                            // The lookup keys on the acting user (_actionBy), not
                                            // on the stage, so its result depends on who performed
                                            // the action.
                                            DataSet Ds_ImmediateBoss = GetImmediateBossByUserID(_actionBy);
                                            if (Ds_ImmediateBoss.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in Ds_ImmediateBoss.Tables[0].Rows)
                                                {
                                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                                }
                                            }
                                            break;

                                        case "1":
                                            // Code "1" looks recipients up by the stage id alone,
                                            // independent of the recommendation.
                                            DataSet ds_Employer = GetSpecificEmployee(_wfStageID);
                                            if (ds_Employer.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in ds_Employer.Tables[0].Rows)
                                                {
                                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                                }
                                            }
                                            break;

                                        case "2":
                                            // Code "2" passes the stage id, the recommendation id
                                            // and the literal "Recommendation" to the
                                            // three-argument GetSpecificRoles.
                                            DataSet ds_SpecificRoles = GetSpecificRoles(_wfStageID, _rcomId, "Recommendation");
                                            if (ds_SpecificRoles.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in ds_SpecificRoles.Tables[0].Rows)
                                                {
                                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            // These actions use the same stage clamp as the forward group but
                            // handle only codes "0" and "2". A stage whose actor code is "1"
                            // therefore gets no stage message here, although admin and history
                            // recipients already have theirs.
                            if (_curAction == "Reject" || _curAction == "Hold" || _curAction == "Close" || _curAction == "Recommend" || _curAction == "Cancel")
                            {

                                if (_currStageNo > _wfStageNos)
                                    _actStageNo = _currStageNo - 1;
                                else
                                    _actStageNo = _currStageNo;

                                DataSet ds_WFStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _actStageNo);
                                if (ds_WFStages.Tables[0].Rows.Count > 0)
                                {
                                    string _wfStageID = ds_WFStages.Tables[0].Rows[0]["WSG_ID"].ToString();
                                    string _wfStageActor = ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString();

                                    switch (_wfStageActor)
                                    {
                                        case "0":
                                            DataSet Ds_ImmediateBoss = GetImmediateBossByUserID(_actionBy);
                                            if (Ds_ImmediateBoss.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in Ds_ImmediateBoss.Tables[0].Rows)
                                                {
                                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                                }
                                            }
                                            break;

                                        case "2":
                                            DataSet ds_SpecificRoles = GetSpecificRoles(_wfStageID, _rcomId, "Recommendation");
                                            if (ds_SpecificRoles.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in ds_SpecificRoles.Tables[0].Rows)
                                                {
                                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            // Inquiry targets the following stage instead of the current one. With
                            // 3 stages: current 2 gives stage 3, current 4 gives stage 3 through
                            // the clamp, and current 3 gives stage 4. For stage 4, the row-count
                            // check decides whether anything is queued.
                            if (_curAction == "Inquiry")
                            {

                                if (_currStageNo > _wfStageNos)
                                    _actStageNo = _currStageNo - 1;
                                else
                                    _actStageNo = _currStageNo + 1;

                                // Code "1" has no case in this switch, so inquiries reach only
                                // boss-based or role-based stages.
                                DataSet ds_WFStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _actStageNo);
                                if (ds_WFStages.Tables[0].Rows.Count > 0)
                                {
                                    string _wfStageID = ds_WFStages.Tables[0].Rows[0]["WSG_ID"].ToString();
                                    string _wfStageActor = ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString();


                                    switch (_wfStageActor)
                                    {
                                        case "0":
                                            DataSet Ds_ImmediateBoss = GetImmediateBossByUserID(_actionBy);
                                            if (Ds_ImmediateBoss.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in Ds_ImmediateBoss.Tables[0].Rows)
                                                {
                                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                                }
                                            }
                                            break;

                                        case "2":
                                            DataSet ds_SpecificRoles = GetSpecificRoles(_wfStageID, _rcomId, "Recommendation");
                                            if (ds_SpecificRoles.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in ds_SpecificRoles.Tables[0].Rows)
                                                {
                                                    ret = RecommendationEmailSend(dr["EMP_EMAIL"].ToString(), _rcomId, _curAction, dr["EMP_FIRSTNAME"].ToString(), _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Queues one recommendation email and returns the value from the mail-queue Insert call.
        /// The subject is fixed, and the body comes from EmailBody.RecommendationeMailBody using
        /// every action detail passed in. _to is only the greeting name; the actual address is
        /// _recipentEmail.
        /// </summary>
        public static int RecommendationEmailSend(string _recipentEmail, string _rcomId, string _curAction, string _to, string _actionBy, string _actionbyname, string _dsc, string _priority, string _date, string _remarks)
        {
            int ret = 0;
            //Insertion to Mail Queue
            string _subject;
            string _body = string.Empty;
            IBLOperations bl_operation = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema emailQueue_Schema = new AdminMailQueueSchema();
            IEnvelope ev_emailQueue = new Envelope();
            // Every recommendation message shares this subject whatever the action; only the body
            // shows which action happened.
            _subject = "Training Recommendation for employees";

            _body = EmailBody.RecommendationeMailBody(_rcomId, _curAction, _to, _actionBy, _actionbyname, _dsc, _priority, _date, _remarks);
            // Rows enter the queue as "Pending"; this method performs no delivery itself.
            emailQueue_Schema.MailQueueStatus = "Pending";
            emailQueue_Schema.MailQueueRecipent = _recipentEmail;
            emailQueue_Schema.MailQueueSubject = _subject;
            emailQueue_Schema.MailQueueBody = _body;
            // Creator and sender come from the current user context rather than from parameters,
            // so messages appear to come from whoever is logged in when the workflow runs.
            emailQueue_Schema.MailQueueEnteredBy = UserContext.UserID;
            emailQueue_Schema.MailQueueFrom = UserContext.EmployeeEmail;

            // The record has to be attached as the envelope master before Insert, because Insert
            // receives only the envelope.
            ev_emailQueue.SetMaster(emailQueue_Schema);

            ret = bl_operation.Insert(ev_emailQueue);
            return ret;
        }
        /// <summary>
        /// Queues an enrollment email for each history row that matches both _rcomId and _tccId,
        /// and every message uses the same _dt for its body. Unlike the other workflow methods
        /// here, it does not check WF_EMAILINTIMATION, any stage, or the admin address. An empty
        /// history result loops zero times and queues nothing.
        /// </summary>
        public static void EnrollmentWorkFlowForSendingEmail(string _rcomId, string _tccId, DataTable _dt)
        {

            TORSADEX.HR.HRIS.TND.CORE.IBLRecommendation bl_Rec = TORSADEX.HR.HRIS.TND.BUSINESSLOGIC.TndBLFactory.GetRecommendation();
            DataSet ds_recomHistory = (DataSet)bl_Rec.GetRcomHisById(_rcomId, _tccId).GetMaster();
            // There is no row-count guard here; foreach over an empty table simply runs no
            // iterations.
            foreach (DataRow dr in ds_recomHistory.Tables[0].Rows)
            {
                EnrollmentEmailSend(_dt, dr["EMP_EMAIL"].ToString(), dr["EMP_FIRSTNAME"].ToString());
            }


        }

        /// <summary>
        /// Same queue-record shape as RecommendationEmailSend, with an enrollment subject and a
        /// body built from the whole _dt plus the greeting name _to. Returns the Insert result.
        /// </summary>
        public static int EnrollmentEmailSend(DataTable _dt, string _recipentEmail, string _to)
        {
            int ret = 0;
            //Insertion to Mail Queue
            string _subject;
            string _body = string.Empty;
            IBLOperations bl_operation = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema emailQueue_Schema = new AdminMailQueueSchema();
            IEnvelope ev_emailQueue = new Envelope();
            _subject = "Training Enrollment for employees";

            // _dt is passed unchanged, so all recipients see the same table content and only the
            // greeting differs.
            _body = EmailBody.ToWorkFlowEmployeeRecommendatorBody(_dt, _to);
            emailQueue_Schema.MailQueueStatus = "Pending";
            emailQueue_Schema.MailQueueRecipent = _recipentEmail;
            emailQueue_Schema.MailQueueSubject = _subject;
            emailQueue_Schema.MailQueueBody = _body;
            emailQueue_Schema.MailQueueEnteredBy = UserContext.UserID;
            emailQueue_Schema.MailQueueFrom = UserContext.EmployeeEmail;

            ev_emailQueue.SetMaster(emailQueue_Schema);

            // The returned value is whatever the mail-queue business object reports for the
            // insert; EnrollmentWorkFlowForSendingEmail does not read it.
            ret = bl_operation.Insert(ev_emailQueue);
            return ret;
        }



        /// <summary>
        /// Keeps only ASCII digits, ASCII letters, dot, underscore and space, then trims the ends.
        /// Example: "  Q3-Report (final).doc " loses '-', '(' and ')' to become "  Q3Report
        /// final.doc ", and the trim gives "Q3Report final.doc". Accented letters are dropped as
        /// well, so "Café" becomes "Caf". A null argument makes Regex.Replace throw
        /// ArgumentNullException.
        /// </summary>
        public static string RemoveSpecialCharacters(string str)
        {
            str = Regex.Replace(str, "[^0-9a-zA-Z\\._ ]", string.Empty);
            // Trimming comes after removal because stripped characters can leave outer spaces, for
            // example "- a" becomes " a" and then "a".
            str = str.Trim();
            return str;
        }

        //This Method Used for Sending Email to Employee of ESS Temp
        public static void SendingEmailForEssTemplateEmployees(string _wfID, string _tempId, int _seqNo, int _currStageNo, DataSet _dstempData, DataSet _dshis, string _tempName, string _hTableName, string _lastActionByUserId)
        {
            // Queues ESS template notifications to the admin, the request submitters, and the
            // actors of the current stage, the next stage, every earlier stage, and stage 1 when
            // the request is at stage 0. Unlike the recommendation flow, the action taken plays no
            // part, and stage numbers above WF_NOOFSTAGES are skipped instead of clamped. The same
            // person can be reached through several of these groups and receives one message per
            // group.
            int ret = 0;
            int _wfStageNos = 0;
            int _emailNotification = 0;
            string _mailToAdmin = string.Empty;
            // A null or empty _wfID queues nothing at all.
            if (!string.IsNullOrEmpty(_wfID))
            {
                DataSet ds_WF = CommonMethods.GetWorkFlowByID(_wfID);
                if (ds_WF.Tables[0].Rows[0] != null)
                {
                    if (ds_WF.Tables[0].Rows.Count > 0)
                    {
                        // Same switch as in the recommendation flow: only 1 enables any sending.
                        if (ds_WF.Tables[0].Rows[0]["WF_EMAILINTIMATION"] != null)
                            _emailNotification = Convert.ToInt32(ds_WF.Tables[0].Rows[0]["WF_EMAILINTIMATION"]);
                        if (_emailNotification == 1)
                        {
                            _wfStageNos = Convert.ToInt32(ds_WF.Tables[0].Rows[0]["WF_NOOFSTAGES"]);

                            // The admin message goes out first with the greeting "Admin".
                            // EssTemplateEmailSend takes the greeting name before the address, the
                            // reverse of the recommendation helper.
                            _mailToAdmin = ds_WF.Tables[0].Rows[0]["WF_ADMINEMAILADDRESS"].ToString();
                            ret = EssTemplateEmailSend(_dstempData, _dshis, "Admin", _mailToAdmin, _tempName);

                            IBLCreateTemplateRequest bl_Attachment = WFBLFactory.GetCreateTemplateRequest();
                            // Submitters are found by history table name, template id and sequence
                            // number. Each is greeted by "first last" name.
                            DataSet ds_attachment = (DataSet)bl_Attachment.GetRequestSumbitter(_hTableName, _tempId, _seqNo).GetMaster();
                            if (ds_attachment.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in ds_attachment.Tables[0].Rows)
                                {
                                    string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                    string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                    ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                }

                            }

                            // Current-stage block. It runs only while the current stage is within
                            // the workflow, so with 5 stages a current stage of 6 skips it.
                            int _wfCurrStageNo = 0;

                            _wfCurrStageNo = _currStageNo;
                            if (!(_wfCurrStageNo > _wfStageNos))
                            {
                                DataSet ds_WFStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _wfCurrStageNo);
                                if (ds_WFStages.Tables[0].Rows.Count > 0)
                                {
                                    string _wfStageID = ds_WFStages.Tables[0].Rows[0]["WSG_ID"].ToString();
                                    // Code "1" uses a stage-based employee lookup, and code "2"
                                    // uses the four-argument GetSpecificRoles with the "ESS" tag.
                                    // Every other code, including "0" and an empty value, falls
                                    // through to the boss lookup.
                                    if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                    {
                                        DataSet ds_Employer = GetSpecificEmployee(_wfStageID);
                                        if (ds_Employer.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in ds_Employer.Tables[0].Rows)
                                            {
                                                string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                            }
                                        }
                                    }
                                    else if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                    {
                                        // Passes the template id and history table name so the
                                        // role lookup is tied to this request.
                                        DataSet ds_SpecificRoles = GetSpecificRoles(_wfStageID, _tempId, _hTableName, "ESS");
                                        if (ds_SpecificRoles.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in ds_SpecificRoles.Tables[0].Rows)
                                            {
                                                string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The boss lookup keys on the last acting user passed in,
                                        // not on the submitter or on the stage.
                                        DataSet Ds_ImmediateBoss = GetImmediateBossByUserID(_lastActionByUserId);
                                        if (Ds_ImmediateBoss.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in Ds_ImmediateBoss.Tables[0].Rows)
                                            {
                                                string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                            }
                                        }

                                    }
                                }
                            }
                            // Next stage = current + 1. With 4 stages, current 2 notifies stage 3,
                            // while current 4 gives 5 and is skipped.
                            int _wfNextStageNo = 0;
                            _wfNextStageNo = _currStageNo;
                            _wfNextStageNo = _wfNextStageNo + 1;
                            if (!(_wfNextStageNo > _wfStageNos))
                            {
                                DataSet ds_WFStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _wfNextStageNo);
                                if (ds_WFStages.Tables[0].Rows.Count > 0)
                                {
                                    string _wfStageID = ds_WFStages.Tables[0].Rows[0]["WSG_ID"].ToString();
                                    // Same three-way actor choice as the current-stage block,
                                    // applied to the next stage's row.
                                    if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                    {
                                        DataSet ds_Employer = GetSpecificEmployee(_wfStageID);
                                        if (ds_Employer.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in ds_Employer.Tables[0].Rows)
                                            {
                                                string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                            }
                                        }
                                    }
                                    else if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                    {
                                        DataSet ds_SpecificRoles = GetSpecificRoles(_wfStageID, _tempId, _hTableName, "ESS");
                                        if (ds_SpecificRoles.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in ds_SpecificRoles.Tables[0].Rows)
                                            {
                                                string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        DataSet Ds_ImmediateBoss = GetImmediateBossByUserID(_lastActionByUserId);
                                        if (Ds_ImmediateBoss.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in Ds_ImmediateBoss.Tables[0].Rows)
                                            {
                                                string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                            }
                                        }
                                    }
                                }
                            }

                            // The loop counter runs from the current stage down to 2, and each
                            // pass notifies stage counter − 1, so stages current − 1 down to 1 are
                            // covered. Example: current 3 gives stage 2 and then stage 1. For
                            // current 0 or 1 the loop body never runs.
                            int _wfPrevStageNo = 0;
                            for (_wfPrevStageNo = _currStageNo; _wfPrevStageNo > 1; _wfPrevStageNo--)
                            {
                                int _wfPrevStageNoBck = 0;
                                _wfPrevStageNoBck = _wfPrevStageNo;
                                _wfPrevStageNoBck--;
                                // Always true here, because the loop runs only while the counter
                                // exceeds 1, which makes the decremented value at least 1.
                                if (_wfPrevStageNoBck > 0)
                                {

                                    // For a current stage past the end, the extra numbers are
                                    // skipped. Example with 5 stages and current 7: stage 6 is
                                    // skipped, then stages 5 down to 1 are notified.
                                    if (!(_wfPrevStageNoBck > _wfStageNos))
                                    {
                                        DataSet ds_WFStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _wfPrevStageNoBck);
                                        if (ds_WFStages.Tables[0].Rows.Count > 0)
                                        {
                                            string _wfStageID = ds_WFStages.Tables[0].Rows[0]["WSG_ID"].ToString();

                                            // Actor selection matches the current and next stage
                                            // blocks; the boss branch again uses
                                            // _lastActionByUserId for every earlier stage.
                                            if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                            {
                                                DataSet ds_Employer = GetSpecificEmployee(_wfStageID);
                                                if (ds_Employer.Tables[0].Rows.Count > 0)
                                                {
                                                    foreach (DataRow dr in ds_Employer.Tables[0].Rows)
                                                    {

                                                        string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                        string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                        ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                                    }
                                                }
                                            }
                                            else if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                            {
                                                DataSet ds_SpecificRoles = GetSpecificRoles(_wfStageID, _tempId, _hTableName, "ESS");
                                                if (ds_SpecificRoles.Tables[0].Rows.Count > 0)
                                                {
                                                    foreach (DataRow dr in ds_SpecificRoles.Tables[0].Rows)
                                                    {
                                                        string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                        string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                        ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                DataSet Ds_ImmediateBoss = GetImmediateBossByUserID(_lastActionByUserId);
                                                if (Ds_ImmediateBoss.Tables[0].Rows.Count > 0)
                                                {
                                                    foreach (DataRow dr in Ds_ImmediateBoss.Tables[0].Rows)
                                                    {
                                                        string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                        string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                        ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Runs only when the current stage is 0, and then notifies stage 1. In
                            // that case the current-stage block has already looked up stage 0, and
                            // the next-stage block has already notified stage 1 (0 + 1), so stage
                            // 1's actors get this message twice.
                            int _wfInitialStageNo = 0;
                            _wfInitialStageNo = _currStageNo;
                            if (_wfInitialStageNo == 0)
                            {
                                _wfInitialStageNo = 1;
                                // Keeps a workflow configured with zero stages from looking up
                                // stage 1.
                                if (!(_wfInitialStageNo > _wfStageNos))
                                {
                                    DataSet ds_WFStages = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_wfID, _wfInitialStageNo);
                                    if (ds_WFStages.Tables[0].Rows.Count > 0)
                                    {
                                        string _wfStageID = ds_WFStages.Tables[0].Rows[0]["WSG_ID"].ToString();

                                        // Same actor-code choice as the other stage blocks: "1"
                                        // for stage-based employees, "2" for roles with the "ESS"
                                        // tag, anything else for the last actor's boss.
                                        if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                                        {
                                            DataSet ds_Employer = GetSpecificEmployee(_wfStageID);
                                            if (ds_Employer.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in ds_Employer.Tables[0].Rows)
                                                {
                                                    string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                    string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                    ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                                }
                                            }
                                        }
                                        else if (ds_WFStages.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                                        {
                                            DataSet ds_SpecificRoles = GetSpecificRoles(_wfStageID, _tempId, _hTableName, "ESS");
                                            if (ds_SpecificRoles.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in ds_SpecificRoles.Tables[0].Rows)
                                                {
                                                    string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                    string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                    ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // When the request is at stage 0, the boss is resolved
                                            // from _lastActionByUserId, the same as in every other
                                            // fallback branch.
                                            DataSet Ds_ImmediateBoss = GetImmediateBossByUserID(_lastActionByUserId);
                                            if (Ds_ImmediateBoss.Tables[0].Rows.Count > 0)
                                            {
                                                foreach (DataRow dr in Ds_ImmediateBoss.Tables[0].Rows)
                                                {
                                                    string _to = dr["EMP_FIRSTNAME"].ToString() + " " + dr["EMP_LASTNAME"].ToString();
                                                    string _recipentEmail = dr["EMP_EMAIL"].ToString();

                                                    ret = EssTemplateEmailSend(_dstempData, _dshis, _to, _recipentEmail, _tempName);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }


}
