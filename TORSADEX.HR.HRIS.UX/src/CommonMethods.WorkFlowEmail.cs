/*
 * Decides who should hear about a workflow action on a hiring request and queues an HTML status
 * e-mail to each of them. CheckWorkFlowForSendingEmail loads the workflow and mails its admin
 * address and every employee in the request's history. It then picks one stage from the current
 * stage number and the action, and mails that stage's actors: the last actor's immediate boss,
 * employees named on the stage, or employees whose role matches the stage's criteria. The
 * GetSpecificRoles overloads turn a stage's criteria rows into condition text, using either fixed
 * ids or ids copied from the initiating record, and hand it to a role query. EmailSend builds the
 * subject and body from the job description and request rows and inserts a pending entry into the
 * admin mail queue rather than sending the mail itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Text;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class CommonMethods
    {
        #region WorkFlow
        /// <summary>
        /// Doubles every single quote so a value can sit between single quotes inside the condition
        /// text; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // A null value becomes an empty string, so a null id yields '' in the condition rather
            // than an exception here.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds the role condition for a stage of a hiring request or recommendation. Each
        /// criteria row adds one "alias.column='id' AND " clause: rows with SAME_AS_INITIATOR "0"
        /// use the fixed DEP_FIELD_VALUE, and rows with "1" use the matching id column of the
        /// record named by _id. Example: stage 12 with rows (LOC, 0, value 5) and (DPT, 1) on a
        /// request whose DPTID is 7 gives '12' AND LOC.LOC_ID='5' AND DPT.DPT_ID='7'.
        /// </summary>
        public static DataSet GetSpecificRoles(string _wsg_ID, string _id, string _entity)
        {
            StringBuilder sbCondition = new StringBuilder();
            // The text always opens with the quoted stage id and a trailing AND, so even a stage
            // with no criteria rows ends up as a non-empty condition ('12' after the trim below).
            sbCondition.Append("'" + EscapeSqlValue(_wsg_ID) + "' AND ");
            IBLWFStageActionsRoles _iblWFStageActionsRoles = WFBLFactory.GetWFStageActionsRoles();
            IEnvelope _envelope = new Envelope();
            // Only the first table of the returned set is read, one row per criterion.
            DataSet _criteriaDataSet = (DataSet)_iblWFStageActionsRoles.GetDetailByID(_wsg_ID).GetMaster();
            if (_criteriaDataSet.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow _dRow in _criteriaDataSet.Tables[0].Rows)
                {
                    // Rows whose SAME_AS_INITIATOR is neither "0" nor "1" add no clause.
                    if (_dRow["SAME_AS_INITIATOR"].ToString() == "0")
                    {
                        // DEP_FIELD selects the alias and column; EMPT maps to EMT.EMT_ID and GRD
                        // to GRD.EMPG_ID. A code not in this chain adds no clause.
                        if (_dRow["DEP_FIELD"].ToString() == "LOC")
                            sbCondition.Append("LOC.LOC_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "DPT")
                            sbCondition.Append("DPT.DPT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "DSG")
                            sbCondition.Append("DSG.DSG_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "SEC")
                            sbCondition.Append("SEC.SEC_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "EMPT")
                            sbCondition.Append("EMT.EMT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "GRD")
                            sbCondition.Append("GRD.EMPG_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "SHT")
                            sbCondition.Append("SHT.SHT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                    }
                    else if (_dRow["SAME_AS_INITIATOR"].ToString() == "1")
                    {
                        // The initiator's own value is copied: the record is looked up by _id, and
                        // the id column paired with DEP_FIELD (LOCID, DPTID and so on) is read
                        // from its first row. Any _entity other than HiringRequest or
                        // Recommendation adds nothing for these rows.
                        if (_entity == "HiringRequest")
                        {
                            // The record is fetched again for every criteria row with
                            // SAME_AS_INITIATOR "1", not once per call.
                            DataSet _dsHiringRequest = (DataSet)_iblWFStageActionsRoles.GetHiringRequestById(_id).GetMaster();
                            // If the record is not found, this criterion adds no clause instead of
                            // failing.
                            if (_dsHiringRequest.Tables[0].Rows.Count > 0)
                            {
                                // A DataRow read of a column the lookup did not return throws, so
                                // the columns used here must be in the lookup's result whenever
                                // that DEP_FIELD occurs.
                                if (_dRow["DEP_FIELD"].ToString() == "LOC")
                                    sbCondition.Append("LOC.LOC_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["LOCID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DPT")
                                    sbCondition.Append("DPT.DPT_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["DPTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DSG")
                                    sbCondition.Append("DSG.DSG_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["DSGID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SEC")
                                    sbCondition.Append("SEC.SEC_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["SECID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "EMPT")
                                    sbCondition.Append("EMT.EMT_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["EMTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "GRD")
                                    sbCondition.Append("GRD.EMPG_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["GRDID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SHT")
                                    sbCondition.Append("SHT.SHT_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["SHTID"].ToString()) + "' AND ");
                            }
                        }

                        else if (_entity == "Recommendation")
                        {
                            // Same mapping as the hiring-request branch, with the record taken
                            // from the recommendation lookup.
                            DataSet _dsHiringRequest = (DataSet)_iblWFStageActionsRoles.GetRecommendationById(_id).GetMaster();
                            if (_dsHiringRequest.Tables[0].Rows.Count > 0)
                            {
                                if (_dRow["DEP_FIELD"].ToString() == "LOC")
                                    sbCondition.Append("LOC.LOC_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["LOCID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DPT")
                                    sbCondition.Append("DPT.DPT_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["DPTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DSG")
                                    sbCondition.Append("DSG.DSG_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["DSGID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SEC")
                                    sbCondition.Append("SEC.SEC_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["SECID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "EMPT")
                                    sbCondition.Append("EMT.EMT_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["EMTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "GRD")
                                    sbCondition.Append("GRD.EMPG_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["GRDID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SHT")
                                    sbCondition.Append("SHT.SHT_ID='" + EscapeSqlValue(_dsHiringRequest.Tables[0].Rows[0]["SHTID"].ToString()) + "' AND ");
                            }
                        }
                    }
                }
            }
            // Drops the five characters " AND " left by the last clause; '12' AND LOC.LOC_ID='5'
            // AND becomes '12' AND LOC.LOC_ID='5'.
            if (sbCondition.ToString().EndsWith(" AND "))
                sbCondition.Remove(sbCondition.ToString().Length - 5, 5);

            // The finished condition goes to the role query; CheckWorkFlowForSendingEmail reads
            // EMP_EMAIL from the first table of the result.
            return (DataSet)_iblWFStageActionsRoles.GetWFSpecificRoles(sbCondition.ToString()).GetMaster();
        }
        /// <summary>
        /// Variant for self-service records. Criteria handling matches the overload above, but
        /// initiator values are read from table _tbName by id, and only _entity "ESS" copies them;
        /// for any other entity, SAME_AS_INITIATOR "1" rows add nothing.
        /// </summary>
        public static DataSet GetSpecificRoles(string _wsg_ID, string _id, string _tbName, string _entity)
        {
            StringBuilder sbCondition = new StringBuilder();
            sbCondition.Append("'" + EscapeSqlValue(_wsg_ID) + "' AND ");
            IBLWFStageActionsRoles _iblWFStageActionsRoles = WFBLFactory.GetWFStageActionsRoles();
            IEnvelope _envelope = new Envelope();
            DataSet _criteriaDataSet = (DataSet)_iblWFStageActionsRoles.GetDetailByID(_wsg_ID).GetMaster();
            if (_criteriaDataSet.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow _dRow in _criteriaDataSet.Tables[0].Rows)
                {
                    if (_dRow["SAME_AS_INITIATOR"].ToString() == "0")
                    {
                        if (_dRow["DEP_FIELD"].ToString() == "LOC")
                            sbCondition.Append("LOC.LOC_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "DPT")
                            sbCondition.Append("DPT.DPT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "DSG")
                            sbCondition.Append("DSG.DSG_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "SEC")
                            sbCondition.Append("SEC.SEC_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "EMPT")
                            sbCondition.Append("EMT.EMT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "GRD")
                            sbCondition.Append("GRD.EMPG_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "SHT")
                            sbCondition.Append("SHT.SHT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                    }
                    else if (_dRow["SAME_AS_INITIATOR"].ToString() == "1")
                    {
                        if (_entity == "ESS")
                        {
                            // Passing the table name lets one code path read different
                            // self-service tables; the LOCID to SHTID columns are read from the
                            // first row of whichever table is given.
                            DataSet _dsEss = (DataSet)_iblWFStageActionsRoles.GetEssById(_id, _tbName).GetMaster();
                            // A record that is not found adds no clause for this criterion.
                            if (_dsEss.Tables[0].Rows.Count > 0)
                            {
                                if (_dRow["DEP_FIELD"].ToString() == "LOC")
                                    sbCondition.Append("LOC.LOC_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["LOCID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DPT")
                                    sbCondition.Append("DPT.DPT_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["DPTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DSG")
                                    sbCondition.Append("DSG.DSG_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["DSGID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SEC")
                                    sbCondition.Append("SEC.SEC_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["SECID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "EMPT")
                                    sbCondition.Append("EMT.EMT_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["EMTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "GRD")
                                    sbCondition.Append("GRD.EMPG_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["GRDID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SHT")
                                    sbCondition.Append("SHT.SHT_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["SHTID"].ToString()) + "' AND ");
                            }
                        }
                    }
                }
            }
            // Same trim of the trailing " AND " as in the first overload.
            if (sbCondition.ToString().EndsWith(" AND "))
                sbCondition.Remove(sbCondition.ToString().Length - 5, 5);

            return (DataSet)_iblWFStageActionsRoles.GetWFSpecificRoles(sbCondition.ToString()).GetMaster();
        }
        /// <summary>
        /// Same clause building as the ESS overload, but every lookup goes through EssOptimization,
        /// and count is passed to the criteria, record and role queries alike.
        /// </summary>
        public static DataSet GetSpecificRoles(string _wsg_ID, string _id, string _tbName, string _entity, string conn, int count)
        {
            StringBuilder sbCondition = new StringBuilder();
            sbCondition.Append("'" + EscapeSqlValue(_wsg_ID) + "' AND ");
            IBLWFStageActionsRoles _iblWFStageActionsRoles = WFBLFactory.GetWFStageActionsRoles();
            // One EssOptimization instance serves all three queries of this call.
            EssOptimization _essOptimization = new EssOptimization();
            IEnvelope _envelope = new Envelope();
            // Criteria come from SelectDetailByID with count rather than from the workflow
            // business layer.
            DataSet _criteriaDataSet = _essOptimization.SelectDetailByID(_wsg_ID, count);
            if (_criteriaDataSet.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow _dRow in _criteriaDataSet.Tables[0].Rows)
                {
                    if (_dRow["SAME_AS_INITIATOR"].ToString() == "0")
                    {
                        if (_dRow["DEP_FIELD"].ToString() == "LOC")
                            sbCondition.Append("LOC.LOC_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "DPT")
                            sbCondition.Append("DPT.DPT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "DSG")
                            sbCondition.Append("DSG.DSG_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "SEC")
                            sbCondition.Append("SEC.SEC_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "EMPT")
                            sbCondition.Append("EMT.EMT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "GRD")
                            sbCondition.Append("GRD.EMPG_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                        else if (_dRow["DEP_FIELD"].ToString() == "SHT")
                            sbCondition.Append("SHT.SHT_ID='" + EscapeSqlValue(_dRow["DEP_FIELD_VALUE"].ToString()) + "' AND ");
                    }
                    else if (_dRow["SAME_AS_INITIATOR"].ToString() == "1")
                    {
                        if (_entity == "ESS")
                        {
                            // The ESS record is read again for each criteria row with
                            // SAME_AS_INITIATOR "1".
                            DataSet _dsEss = _essOptimization.SelectEssById(_id, _tbName, count);
                            if (_dsEss.Tables[0].Rows.Count > 0)
                            {
                                if (_dRow["DEP_FIELD"].ToString() == "LOC")
                                    sbCondition.Append("LOC.LOC_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["LOCID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DPT")
                                    sbCondition.Append("DPT.DPT_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["DPTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "DSG")
                                    sbCondition.Append("DSG.DSG_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["DSGID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SEC")
                                    sbCondition.Append("SEC.SEC_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["SECID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "EMPT")
                                    sbCondition.Append("EMT.EMT_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["EMTID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "GRD")
                                    sbCondition.Append("GRD.EMPG_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["GRDID"].ToString()) + "' AND ");
                                else if (_dRow["DEP_FIELD"].ToString() == "SHT")
                                    sbCondition.Append("SHT.SHT_ID='" + EscapeSqlValue(_dsEss.Tables[0].Rows[0]["SHTID"].ToString()) + "' AND ");
                            }
                        }
                    }
                }
            }
            // Removes the trailing " AND "; a stage with no matching criteria leaves just the
            // quoted stage id.
            if (sbCondition.ToString().EndsWith(" AND "))
                sbCondition.Remove(sbCondition.ToString().Length - 5, 5);

            // The role query also receives count, so every set in this overload comes from
            // EssOptimization.
            return _essOptimization.SelectWFSpecificRoles(sbCondition.ToString(), count);
        }
        /// <summary>
        /// Queues status mails for a hiring request after a workflow action. Recipients come in
        /// this order: the workflow's admin address, every row of the request's history, then the
        /// actors of one stage chosen from _currStageNo and _action. Nothing is sent when _wfID is
        /// empty or the workflow is not found. Each recipient row queues its own mail, so an
        /// address found in several lists gets several mails.
        /// </summary>
        public static void CheckWorkFlowForSendingEmail(int _reqId,string _JdId, string _wfID, int _currStageNo, string _action, string _lastActionByUserId,string _comments)
        {
            int _return = 0;
            int _preStageNo = 0;
            int _noOfStages = 0;
            string _adminEmail = string.Empty;
            if (!string.IsNullOrEmpty(_wfID))
            {
                DataSet _wfDS = GetWorkFlowByID(_wfID);
                if(_wfDS.Tables[0].Rows.Count>0)
                {
                    // WF_NOOFSTAGES bounds the stage choice below: a current stage past the last
                    // one is stepped back by one.
                    _noOfStages = Convert.ToInt32(  _wfDS.Tables[0].Rows[0]["WF_NOOFSTAGES"]);
                    _adminEmail = _wfDS.Tables[0].Rows[0]["WF_ADMINEMAILADDRESS"].ToString();
                    // The admin is mailed first; an empty admin address is passed on and skipped
                    // inside EmailSend.
                    _return = EmailSend(_reqId,_JdId, _adminEmail,_action, _comments);
                    IBLRequest _iblRequest = RecruitmentBLFactory.GetRequest();
                    // Everyone in the request's history is told of every action, whatever its
                    // type.
                    DataSet _dsRequest = (DataSet)_iblRequest.GetRequestHistoryById(_reqId).GetMaster();
                    if (_dsRequest.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow _dr in _dsRequest.Tables[0].Rows)
                        {
                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                        }
                    }
                    // Forward actions notify the actors of the current stage. With 3 stages,
                    // current 2 gives stage 2, and current 4 (past the end) gives stage 3.
                    if (_action == "Approve" || _action == "Submit" || _action == "Draft")
                    {
                        if (_currStageNo > _noOfStages)
                            _preStageNo = _currStageNo - 1;
                        else
                            _preStageNo = _currStageNo;
                        // If no stage has that number, the row check below stops and no actor mail
                        // is queued.
                        DataSet _wfStageDS = GetWorkFlowStagesByWFAndCurrentStage(_wfID, _preStageNo);
                        if(_wfStageDS.Tables[0].Rows.Count>0)
                        {
                            string _wfsgId = _wfStageDS.Tables[0].Rows[0]["WSG_ID"].ToString();
                            // WSG_ACTORS decides how recipients are found: "0" is the immediate
                            // boss of the user who acted last, "1" the employees named on the
                            // stage, and "2" the employees matched by the stage's role criteria.
                            // Any other value sends nothing.
                            switch(_wfStageDS.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                            {
                                case "0":
                                    // The boss is looked up from _lastActionByUserId, not from the
                                    // request's initiator.
                                    DataSet _dsBoss = GetImmediateBossByUserID(_lastActionByUserId);
                                    if (_dsBoss.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow _dr in _dsBoss.Tables[0].Rows)
                                        {
                                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                                        }
                                    }
                                    break;
                                case "1":
                                    // Named employees are found by the stage id alone.
                                    DataSet _dsSp = GetSpecificEmployee(_wfsgId);
                                    if (_dsSp.Tables[0].Rows.Count > 0)
                                    {
                                        foreach(DataRow _dr in _dsSp.Tables[0].Rows)
                                        {
                                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                                        }
                                    }
                                    break;
                                case "2":
                                    // Role criteria are resolved against the hiring request
                                    // itself, so SAME_AS_INITIATOR criteria copy the request's own
                                    // id columns.
                                    DataSet _dsRole = GetSpecificRoles(_wfsgId, _reqId.ToString(), "HiringRequest");
                                    if (_dsRole.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow _dr in _dsRole.Tables[0].Rows)
                                        {
                                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    // Closing-type actions pick the stage the same way as forward actions but have
                    // no "1" case, so a stage whose actors are named employees queues no actor
                    // mail here.
                    if (_action == "Reject" || _action == "Hold" || _action == "Close" || _action == "Published")
                    {
                        if (_currStageNo > _noOfStages)
                            _preStageNo = _currStageNo - 1;
                        else
                            _preStageNo = _currStageNo;
                        // A missing stage row means only the admin and history recipients were
                        // mailed.
                        DataSet _wfStageDS = GetWorkFlowStagesByWFAndCurrentStage(_wfID, _preStageNo);
                        if (_wfStageDS.Tables[0].Rows.Count > 0)
                        {
                            string _wfsgId = _wfStageDS.Tables[0].Rows[0]["WSG_ID"].ToString();
                            switch (_wfStageDS.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                            {
                                case "0":
                                    DataSet _dsBoss = GetImmediateBossByUserID(_lastActionByUserId);
                                    if (_dsBoss.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow _dr in _dsBoss.Tables[0].Rows)
                                        {
                                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                                        }
                                    }
                                    break;
                                case "2":
                                    DataSet _dsRole = GetSpecificRoles(_wfsgId, _reqId.ToString(), "HiringRequest");
                                    if (_dsRole.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow _dr in _dsRole.Tables[0].Rows)
                                        {
                                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    // Return looks one stage ahead unless the current stage is already past the
                    // last. With 3 stages, current 1 gives stage 2, current 3 gives stage 4, and
                    // current 4 gives stage 3.
                    if (_action == "Return")
                    {
                        if (_currStageNo > _noOfStages)
                            _preStageNo = _currStageNo - 1;
                        else
                            _preStageNo = _currStageNo+1;
                        // When the chosen number exceeds the stages, as with stage 4 of 3, the
                        // lookup finds no row and no actor mail is queued.
                        DataSet _wfStageDS = GetWorkFlowStagesByWFAndCurrentStage(_wfID, _preStageNo);
                        if (_wfStageDS.Tables[0].Rows.Count > 0)
                        {
                            string _wfsgId = _wfStageDS.Tables[0].Rows[0]["WSG_ID"].ToString();
                            switch (_wfStageDS.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                            {
                                case "0":
                                    DataSet _dsBoss = GetImmediateBossByUserID(_lastActionByUserId);
                                    if (_dsBoss.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow _dr in _dsBoss.Tables[0].Rows)
                                        {
                                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                                        }
                                    }
                                    break;
                                case "2":
                                    // Same role resolution against the hiring request as for the
                                    // other action groups.
                                    DataSet _dsRole = GetSpecificRoles(_wfsgId, _reqId.ToString(), "HiringRequest");
                                    if (_dsRole.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow _dr in _dsRole.Tables[0].Rows)
                                        {
                                            _return = EmailSend(_reqId,_JdId, _dr["EMP_EMAIL"].ToString(), _action, _comments);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Queues one HTML status mail about request _reqId to a single recipient and returns the
        /// queue insert's result, or 0 when the recipient is empty. The job description _JdId
        /// supplies code and title, and the request row supplies the expected salary range. Both
        /// lookups run even when the recipient is empty.
        /// </summary>
        public static int EmailSend(int _reqId,string _JdId,string _recipentEmail, string _action,string _comments)
        {
            int _return = 0;
            string _subject; string _body= string.Empty;
            string _salaryFromRange; string _salaraTORange = string.Empty;
            List<object> objs = new List<object>();
            IBLOperations _iblMailQueue = AdminBLFactory.GetAdminMailQueue();
            AdminMailQueueSchema _schMail = new AdminMailQueueSchema();
            IEnvelope _envelope = new Envelope();
            IBLRequest _iblRequest = RecruitmentBLFactory.GetRequest();
            IBLJobDescription _iblJobDescription = ProfileBLFactory.GetJobDescription();
            IEnvelope _envelope2 = new Envelope();
            // The job description lookup takes its id wrapped in an envelope, while the request
            // lookup below takes a plain string.
            _envelope2.SetMaster(_JdId);
            DataSet _dsJd = (DataSet)_iblJobDescription.GetByID(_envelope2).GetMaster();
            DataSet _dsRequest = (DataSet)_iblRequest.GetRequrestByReqID(_reqId.ToString()).GetMaster();
            if (_dsJd.Tables[0].Rows.Count > 0)
            {
                // Example: request 40 with code JD01 and title Clerk gives "Status of Hiring
                // Request for Job Description Code(40)--JD01 Clerk". The subject is plain text and
                // is placed unencoded.
                _subject = "Status of Hiring Request for Job Description Code(" + _reqId + ")--" + _dsJd.Tables[0].Rows[0]["JD_CODE"].ToString() + " " + _dsJd.Tables[0].Rows[0]["JD_TITLE"].ToString();
            }
            else
                _subject = "Status of Hiring Request";
            if (_dsRequest.Tables[0].Rows.Count > 0)
            {
                // Salary bounds are taken in their string form; a missing request leaves both
                // empty, so the body shows only the dash between them.
                _salaryFromRange = _dsRequest.Tables[0].Rows[0]["REQ_EXP_SALARY_FROM"].ToString();
                _salaraTORange = _dsRequest.Tables[0].Rows[0]["REQ_EXP_SALARY_TO"].ToString();
            }
            else
            {
                _salaryFromRange = string.Empty;
                _salaraTORange = string.Empty;
            }

            // Every value from the data rows or the current user passes through HtmlEncode before
            // it enters the markup; the integer request id is inserted as is. The title falls back
            // to empty when the job description was not found.
            _body = @"<html>
                      <head></head><form><body><table><tr><td>
                        Status Of Hiring Request
                      </td></tr><tr><td>-----------------------------</td></tr><tr><td>
                      <B>Request</B>--Code(" + _reqId + ")--" + HttpUtility.HtmlEncode(_dsJd.Tables[0].Rows.Count > 0 ? _dsJd.Tables[0].Rows[0]["JD_TITLE"].ToString() : string.Empty) + @"
                      </td></tr>
                      <tr><td>
                      <B>Salary Range</B>--" + HttpUtility.HtmlEncode(_salaryFromRange) + "-" + HttpUtility.HtmlEncode(_salaraTORange) + @"
                      </td></tr>
                      <tr><td>
                      <B>Current Action</B>--" + HttpUtility.HtmlEncode(_action) + @"
                      </td></tr><tr><td>
                      <B>Action By</B>--" + HttpUtility.HtmlEncode(UserContext.EmployeeName) + @"
                       </td></tr><tr><td>
                      <B>Comments</B>--" + HttpUtility.HtmlEncode(_comments) + @"
                       </td></tr><tr><td>
                      Best Regards,
                      </td></tr><tr><td>
                      " + HttpUtility.HtmlEncode(UserContext.EmployeeName) + @"
                       </td></tr><tr><td>
                      <br>
                      Please Note: 
                      <br>
                      This is auto generated system email. Please dont reply to it.
                      </td></tr></table></form></body></html>";

            // New entries start as Pending; the sender is the current user's address, and the
            // entry records the current user's id.
            _schMail.MailQueueStatus = "Pending";
            _schMail.MailQueueRecipent = _recipentEmail;
            _schMail.MailQueueSubject = _subject;
            _schMail.MailQueueBody = _body;
            _schMail.MailQueueEnteredBy = UserContext.UserID;
            _schMail.MailQueueFrom = UserContext.EmployeeEmail;
            // The filled schema travels to the queue inside the envelope; Insert reads it from
            // there.
            _envelope.SetMaster(_schMail);
            // A recipient without an e-mail address (an admin address left empty on the workflow)
            // gets no mail, as the queue refuses an empty recipient.
            if (!string.IsNullOrEmpty(_recipentEmail))
                _return = _iblMailQueue.Insert(_envelope);

            // Callers get the queue's insert result, or 0 when the recipient was empty and nothing
            // was queued.
            return _return;
        }
    }
}
