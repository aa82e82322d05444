/*
 * Code-behind handlers for a report page that let the user email, or save back, the letter text
 * being edited. The text comes from the editor `txtReports`, and the document id comes from
 * `lblId`. Sending goes through `btn_SendEmail_Click` into `SendEmails`, which passes an
 * `Envelope`-wrapped `EmailsSchema` to the email business layer. Saving goes through
 * `btn_Save_Click`, which edits the `DocumentSchema` record with the same id. Results and errors
 * are shown through `imgsuccess`, `imgerror` and `lblMessage`, and
 * `ReportPrintingObjectAssignment` stores a report object in the field chosen by `ReportName`.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using System.Data.OracleClient;
using System.Net;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Net.Mail;
using TORSADEX.HR.HRIS.UX.rec.Report;
using TORSADEX.HR.HRIS.UX.Pers.Report;
using TORSADEX.HR.HRIS.UX.pem.Reports;
using TORSADEX.HR.HRIS.UX.tnd.Reports;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;

using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.TND.CORE;

using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;

using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC;
using TORSADEX.HR.SERVICES.EMAIL.CORE;



namespace TORSADEX.HR.HRIS.UX
{
    public partial class ViewReport :BaseClass
    {
        /// <summary>
        /// Label hierarchy master, fetched once for each page instance when the field initialisers
        /// run.
        /// </summary>
        LabelSchema _lbl = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
        string strRptPath = string.Empty;
        /// <summary>
        /// A new `ReportDocument` is created with every instance of the page, so it exists on every
        /// request.
        /// </summary>
        ReportDocument rd = new ReportDocument();

        private rptAppGanttChart rptAppGanttChartSource = null;
        private rpthraction _rptHrAction = null;
        private TORSADEX.HR.HRIS.UX.pem.Reports.rptEmployeeComparison _rptEmployeeComparison = null;
        private rptDeptComparison _rptDepartmentComparison = null;
        private rptTransactionStatus _rptTransactionStatus = null;
        private rptAsmntMain _rptPerformanceForm = null;
        private rptTrainingNomination _nomination_source = null;

        #region Email sending

        /// <summary>
        /// Reads the document id, subject, sender, recipient and body from the page controls and
        /// sends them as one email request; only a return value of exactly 1 counts as success.
        /// </summary>
        protected void btn_SendEmail_Click(object sender, EventArgs e)
        {
            string _Subject = "";
            string _SenderId = "";
            string _RecipientId = "";
            String EmailBody = "";
            int DocId = 0;
            try
            {

                // An empty id stops the send early; whitespace-only text passes this check, then
                // fails in `Convert.ToInt32` after `Trim`, and the catch below reports that
                // failure.
                if (lblId.Text == null || lblId.Text == "")
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid letter", MessageType.Error);
                    return;
                }
                else
                {
                    DocId = Convert.ToInt32(lblId.Text.Trim());
                }
                // Subject, sender, recipient and body stay empty strings when their controls are
                // blank, so `SendEmails` always gets non-null arguments.
                if (lbl_Subject.Text != null && lbl_Subject.Text.Trim() != "")
                {
                    _Subject = lbl_Subject.Text.Trim();
                }
                if (lbl_SenderId.Text != null && lbl_SenderId.Text.Trim() != "")
                {
                    _SenderId = lbl_SenderId.Text.Trim();
                }
                if (lbl_RecipientId.Text != null && lbl_RecipientId.Text.Trim() != "")
                {
                    _RecipientId = lbl_RecipientId.Text.Trim();
                }
                if (txtReports.Content != null && txtReports.Content.ToString() != "")
                {
                    EmailBody = txtReports.Content.ToString();
                }

                // `SendEmails` returns 0 when it catches an exception and writes its own message
                // to `lblMessage`, but this branch then replaces that text with "Email Sending
                // Failed".
                if (SendEmails(DocId, _Subject, _SenderId, _RecipientId, EmailBody, CommonMethods.UserContext.UserID) == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Email Sent Successfully", MessageType.Success);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Email Sending Failed", MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Catches failures in reading the controls, such as a non-numeric id, and shows
                // the raw exception message.
                Utilities.SetMessage(lblMessage, ex.Message.ToString(),MessageType.Error);
            }


        }
        /// <summary>
        /// Fills an `EmailsSchema` with the fixed case "Employees" and returns whatever count
        /// `GenerateEmails_ByDocId` reports; on any exception it shows a message and returns 0.
        /// </summary>
        private Int32 SendEmails(int _DocId, string _Subject, string _SenderId, string _RecipientId, string _EmailBody, string UserID)
        {
            Int32 result = 0;
            try
            {
                IBLEmails objBL = EmailsBLFactory.GetEmailsBL(); 
                EmailsSchema objSchema = new EmailsSchema();
                Envelope objEnvelope = new Envelope();
                objSchema.Case = "Employees";
                objSchema.DocId = _DocId;
                objSchema.Subject = _Subject;
                // Sender and recipient ids are wrapped in single quotes, so "E12" is sent as
                // "'E12'"; an empty id becomes "''".
                objSchema.SenderIds = "'" + _SenderId + "'";
                objSchema.RecipientIds = "'" + _RecipientId + "'";
                objSchema.UserID = UserID;
                objSchema.EmailBody = _EmailBody;
                // The business layer receives the schema only as the envelope's master object, so
                // it must be set before the call.
                objEnvelope.SetMaster(objSchema);
                result = objBL.GenerateEmails_ByDocId(objEnvelope);
            }
            catch (Exception exp)
            {

                // A mapped message from `GetExceptionMessage` is shown if there is one; otherwise
                // the raw exception text is shown.
                string ExceptionMessage = Utilities.GetExceptionMessage(exp.Message);
                if (ExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, ExceptionMessage, MessageType.Error);

                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Provides the current company against the company id recieved from the sender page
        /// </summary>
        /// <param name="compID"></param>
        /// <returns></returns>
        public string GetCurrentCompanyByCompanyID(int compID)
        {
            // Takes `CPY_NAME` from the first row of the first table; an empty result throws when
            // row 0 is read, and a DB null value fails the string cast.
            IBLCompany _bl = SetupBLFactory.GetCompany();
            DataSet _ds = (DataSet)_bl.GetCompanyNamebyCompanyId(compID).GetMaster();
            return (String)_ds.Tables[0].Rows[0]["CPY_NAME"];
        }
       
        
        /// <summary>
        /// Gets candidate applications from the HRMS web service.
        /// </summary>
        /// <param name="_strCriteria"></param>
        /// <returns></returns>
        private DataSet GetApplicationFromHRMS(string _strCriteria,string JobAppID)
        {
            // The web service call runs under the process's default network credentials.
            SearchCandidateForHRMS.SearchCandidateForHRMS srch = new SearchCandidateForHRMS.SearchCandidateForHRMS();
            srch.Credentials = CredentialCache.DefaultCredentials;

            DataSet ds = null;
            // The fixed GUID string is passed as the first argument, together with the criteria
            // and the job application id.
            ds= srch.GetApplicationForHRMS("00000000-0000-0000-0000-000000000000", _strCriteria, JobAppID);
            return ds;
        }

        /// <summary>
        ///  Assigns the respective report object according to the report name
        /// </summary>
        /// <param name="obj"></param>
        public void ReportPrintingObjectAssignment(object obj)
        {
            // Sets only the one field that matches `ReportName`. An unknown name changes nothing,
            // and an object of the wrong type throws `InvalidCastException` at the cast.
            switch (ReportName)
            {
                case "appganttchart":
                    rptAppGanttChartSource = (rptAppGanttChart)obj;
                    break;
                case "hraction":
                    _rptHrAction = (rpthraction)obj;
                    break;
                case "capabilityreview":
                    _rptEmployeeComparison = (TORSADEX.HR.HRIS.UX.pem.Reports.rptEmployeeComparison)obj;
                    break;
                case "departmentcomparison":
                    _rptDepartmentComparison = (rptDeptComparison)obj;
                    break;
                case "transactionstatus":
                    _rptTransactionStatus = (rptTransactionStatus)obj;
                    break;
                case "performanceform":
                    _rptPerformanceForm = (rptAsmntMain)obj;
                    break;
                case "candidatecomparison":
                    _candidateComparison_source = (rptCandidateComparison)obj;
                    break;
                case "employeeidentification":
                    _empinfo_source = (rptEmployee)obj;
                    break;
                case "joiningreport":
                    _joiningReport_source = (rptJoiningReport)obj;
                    break;
                case "jobrequeststatus":
                    _jobRequestStatus_source = (rptJobRequestStatus)obj;
                    break;
                case "employeedatacollection":
                    _empData_source = (rptEmployeeDataCollection)obj;
                    break;
                case "trainingnomination":
                    _nomination_source = (rptTrainingNomination)obj;
                    break;
                case "hiringrequest":
                    _hr_source = (rptHiringRequestNew)obj;
                    break;
                
            }
        }

        /// <summary>
        /// Writes the edited letter text back to the correspondence document whose id is in
        /// `lblId`.
        /// </summary>
        protected void btn_Save_Click(object sender, EventArgs e)
        {
            IBLDocument _bl = CorespondenceBLFactory.GetDocument() as IBLDocument;
            TORSADEX.HR.HRIS.CORESPONDENCE.CORE.DocumentSchema _schema = new TORSADEX.HR.HRIS.CORESPONDENCE.CORE.DocumentSchema();
            Envelope _env = new Envelope();
            int iD = 0;
            int result = 0;
            try
            {
                // A blank or non-numeric id throws here and is reported by the catch; an id of 0
                // or below skips the save and shows no message.
                iD = Convert.ToInt32(lblId.Text);
                if (iD > 0)
                {
                    _schema.ID = iD;
                    // An empty editor leaves `Letter` unset on the schema instead of sending an
                    // empty string.
                    if (txtReports.Content != null && txtReports.Content.ToString() != "")
                    {
                        _schema.Letter = txtReports.Content.ToString();
                    }
                    _env.SetMaster(_schema);
                    // A result of 0 or less shows no message at all; only a positive count marks
                    // the save as successful.
                    result = _bl.Edit(_env);
                    if (result > 0)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Long error messages are cut to their first 60 characters before display, so a
                // 75-character message shows characters 0 to 59.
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
}
