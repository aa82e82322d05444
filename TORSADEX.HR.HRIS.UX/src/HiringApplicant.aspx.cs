/*
 * Code-behind for a new-hire contract page. It fills the lookup combos and contract fields,
 * generates a contract letter from a chosen template and emails it to the selected applicant,
 * deletes or rejects a pending candidate after an authorization check, and lists assessment forms
 * and starts an appraisal schedule. The handlers share the page's lblMessage, imgsuccess and
 * imgerror controls for feedback. The _ddlSortOrder value decides the label format and sort order
 * of every sorted combo. In GenerateLetters_Click, letter generation must return 1 before any
 * email is sent. GenerateAssessmentSchedule stores the current selections in instance fields
 * before it calls GenrateSchedule.
 */
using System;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using System.Reflection;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.SERVICES.EMAIL.CORE;
using TORSADEX.HR.SERVICES.EMAIL.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.Data.OleDb;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {

        #region create Letter

        /// <summary>
        /// Builds a one-row table holding the applicant and contract ids, finds the template's
        /// module, and passes both to GenerateLetters. It returns 0 when the template lookup finds
        /// no row, when Module_Id is blank, or when an exception is caught. Otherwise it returns
        /// whatever GenerateLetters returns, and the caller counts only 1 as success.
        /// </summary>
        private int Generate_AppCallLetters(int TemplateId, string _ApplicantId, string _ContractId)
        {


            IBLGenLetters objBLLetters = EmailsBLFactory.GetGenLettersBL();
            IBLReportTemplate objTemblt = CorespondenceBLFactory.GetReportTemplate();

            // Two envelopes are needed because they carry different payloads: objEnvMain carries
            // the template id for the lookup, and objEnv carries the finished letters schema.
            IEnvelope objEnvMain = new Envelope();

            GenLettersSchema objLetters = new GenLettersSchema();
            IEnvelope objEnv = new Envelope();
            DataTable dt = new DataTable();



            // The row pairs the applicant id under CND_ID with the contract id under CNT_ID, and
            // this table is handed to the letter generator as objLetters.dt.
            DataColumn Component = new DataColumn("CND_ID");

            DataColumn Component1 = new DataColumn("CNT_ID");

            int result_1 = 0;

            try
            {

                // A DataColumn made without a type already defaults to string, so both columns
                // hold strings whether or not a type is set.
                Component.DataType = System.Type.GetType("System.String");

                dt.Columns.Add(Component);
                dt.Columns.Add(Component1);

                // The row must exist before Rows[0] is indexed; on an empty table, the index below
                // would throw.
                dt.Rows.Add(dt.NewRow());

                dt.Rows[0]["CND_ID"] = _ApplicantId;
                dt.Rows[0]["CNT_ID"] = _ContractId;


                objLetters.dt = dt;
                objLetters.TemplateId = TemplateId;

                objEnvMain.SetMaster(TemplateId.ToString());

                int moduleId;
                // Because of the "as" cast, a non-DataSet result leaves ds null. The Tables access
                // then throws into the catch, and the method returns 0.
                DataSet ds = objTemblt.GetByID(objEnvMain).GetMaster() as DataSet;

                // A missing row and a blank Module_Id both return 0 without setting a message, so
                // the caller reports "Letter generation failed". DBNull.ToString() gives "", so a
                // DBNull Module_Id also takes the blank branch. A value of "7" gives moduleId 7.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["Module_Id"] != null && ds.Tables[0].Rows[0]["Module_Id"].ToString() != "")
                    {
                        moduleId = Convert.ToInt32(ds.Tables[0].Rows[0]["Module_Id"].ToString());
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }

                objLetters.ModuleId = moduleId;
                objEnv.SetMaster(objLetters);

                // This assignment is the last step in the try, so any exception leaves result_1 at
                // 0.
                result_1 = objBLLetters.GenerateLetters(objEnv);


            }
            catch (Exception exp)
            {
                // GetExceptionMessage returns null when it has no mapped text for the exception,
                // and the raw message is shown instead. RefreshUrl runs on every failure path.
                string message = Utilities.GetExceptionMessage(exp.Message);

                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);

                RefreshUrl();
            }

            return result_1;
        }




        /// <summary>
        /// Queues a contract email for one applicant, using the template and the contract id as the
        /// document key. It returns GenerateEmails' result, or 0 when an exception is caught.
        /// </summary>
        private int SendEmails(int _TemplateId, string _ApplicantId, string _DocKeyValue)
        {
            int result_1 = 0;

            try
            {

                IBLEmails objEmailsBL = EmailsBLFactory.GetEmailsBL();
                EmailsSchema objEmailsObj = new EmailsSchema();
                IEnvelope objEmailEvlp = new Envelope();

                objEmailsObj.Case = "Applicants";
                // The id is wrapped in single quotes, so applicant A12 becomes 'A12'.
                objEmailsObj.RecipientIds = "'" + _ApplicantId + "'";
                objEmailsObj.Subject = "Contract Letter";
                objEmailsObj.TemplateId = _TemplateId;
                // DocKeyValue receives the same contract id that was written to CNT_ID when the
                // letter was generated.
                objEmailsObj.DocKeyValue = _DocKeyValue;

                objEmailEvlp.SetMaster(objEmailsObj);
                result_1 = objEmailsBL.GenerateEmails(objEmailEvlp);

            }
            catch (Exception exp)
            {
                string message = Utilities.GetExceptionMessage(exp.Message);

                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);

                RefreshUrl();
            }

            return result_1;
        }


        #endregion

        #region Populate Data


        /// <summary>
        /// A null ds means a new contract. The form gets defaults and every lookup combo is bound.
        /// A non-null ds means a stored record: its first row fills the fields, and each column has
        /// its own fallback. Both paths finish by reloading the template list.
        /// </summary>
        private void populateformRec(DataSet ds)
        {
            if (ds == null)
            {
                // GenerateLetters_Click rejects "Auto", so no letter can be generated until a real
                // contract id is shown.
                txt_ContractId.Text = "Auto";
                rdp_CDate.SelectedDate = System.DateTime.Now.Date;
                chk_ManagementApproved.Checked = false;

                IBLOperations objContType = SetupBLFactory.GetContractType();
                IEnvelope objEnvCategory = new Envelope();
                System.Data.DataSet dsContType = (DataSet)objContType.GetAll(RecordStatus.All).GetMaster();

                // The contract-type data set is kept in dsContractType only the first time it is
                // empty, and only when it has at least one table.
                if (dsContractType == null)
                {
                    if (dsContType != null)
                        if (dsContType.Tables.Count > 0)
                            dsContractType = dsContType;
                }

                // For sort order 1 or 2 the label reads "(code) title"; for 3 or 4 it reads "title
                // (code)". The computed column uses a DataColumn expression. For example, code PRM
                // with title Permanent and order 3 gives "Permanent (PRM)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsContType.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+CNT_TYPE_CODE +')' + ' ' + CNT_TYPE_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsContType.Tables[0].Columns.Add("Desc", typeof(System.String), "CNT_TYPE_TITLE + ' ' + '('+CNT_TYPE_CODE+')'");

                DataView dvContType = new DataView();
                dvContType.Table = dsContType.Tables[0];

                // Orders 1 and 4 sort by code, and orders 2 and 3 sort by title. So order 3 shows
                // "title (code)" labels sorted by title.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvContType.Sort = "CNT_TYPE_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvContType.Sort = "CNT_TYPE_TITLE";

                rdc_ContractType.DataSource = dvContType;
                rdc_ContractType.DataTextField = "Desc";
                rdc_ContractType.DataValueField = "CNT_TYPE_ID";
                rdc_ContractType.DataBind();

                // The placeholder is inserted after DataBind, so it stays at index 0 whatever the
                // sort. Its value "0" is what this page treats as no selection.
                rdc_ContractType.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));


                // The same operations variable is reused for each setup lookup, and dsGender is
                // then reused for marital status, religion and location. Each of these gets the
                // same label and sort scheme as contract type.
                objContType = SetupBLFactory.GetGender();
                DataSet dsGender = (DataSet)objContType.GetAll(RecordStatus.All).GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

                DataView dvGender = new DataView();
                dvGender.Table = dsGender.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvGender.Sort = "GEN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvGender.Sort = "GEN_TITLE";

                ddlGender.DataSource = dvGender;
                ddlGender.DataTextField = "Desc";
                ddlGender.DataValueField = "GEN_ID";
                ddlGender.DataBind();

                ddlGender.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));


                objContType = SetupBLFactory.GetMaritalStatus();
                dsGender = (DataSet)objContType.GetAll(RecordStatus.All).GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

                DataView dvMarital = new DataView();
                dvMarital.Table = dsGender.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvMarital.Sort = "MAT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvMarital.Sort = "MAT_TITLE";

                ddlMaritalStatus.DataSource = dvMarital;
                ddlMaritalStatus.DataTextField = "Desc";
                ddlMaritalStatus.DataValueField = "MAT_ID";
                ddlMaritalStatus.DataBind();

                ddlMaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

                objContType = SetupBLFactory.GetReligion();
                dsGender = (DataSet)objContType.GetAll(RecordStatus.All).GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+REL_CODE+')' + ' ' + REL_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "REL_TITLE + ' ' + '('+REL_CODE+')'");

                DataView dvReligion = new DataView();
                dvReligion.Table = dsGender.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvReligion.Sort = "REL_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvReligion.Sort = "REL_TITLE";

                ddlReligion.DataSource = dvReligion;
                ddlReligion.DataTextField = "Desc";
                ddlReligion.DataValueField = "REL_ID";
                ddlReligion.DataBind();

                ddlReligion.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

                objContType = SetupBLFactory.GetLocation();
                dsGender = (DataSet)objContType.GetAll(RecordStatus.All).GetMaster();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGender.Tables[0].Columns.Add("Desc", typeof(System.String), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

                DataView dvLocation = new DataView();
                dvLocation.Table = dsGender.Tables[0];

                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dvLocation.Sort = "LOC_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dvLocation.Sort = "LOC_TITLE";

                ddlLocation.DataSource = dvLocation;
                ddlLocation.DataTextField = "Desc";
                ddlLocation.DataValueField = "LOC_ID";
                ddlLocation.DataBind();

                ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

                // Job positions come from active job descriptions and are bound straight to the
                // table, so _ddlSortOrder does not affect them.
                IBLJobDescription objjbsc = ProfileBLFactory.GetJobDescription();
                objEnvCategory = new Envelope();
                DataSet dsJDTitle = (DataSet)objjbsc.GetAllActiveJD().GetMaster();
                ddlJobPosition.DataSource = dsJDTitle.Tables[0];
                ddlJobPosition.DataTextField = "JD_TITLE";
                ddlJobPosition.DataValueField = "JD_ID";
                ddlJobPosition.DataBind();

                ddlJobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
            else
            {
                // This branch binds no items. Selecting by value here expects the combos to
                // already hold their items.
                if (ds.Tables[0].Columns.Contains("CNT_ID"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_ID"] != System.DBNull.Value)
                    { txt_ContractId.Text = ds.Tables[0].Rows[0]["CNT_ID"].ToString().PadLeft(4,'0'); }
                    else
                        txt_ContractId.Text = "0000";
                }
                else
                    txt_ContractId.Text = "0000";

                if (ds.Tables[0].Columns.Contains("CNT_DATE"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_DATE"] != System.DBNull.Value)
                    {
                        rdp_CDate.SelectedDate = null;
                        // The unboxing cast succeeds when the column holds a DateTime.
                        rdp_CDate.SelectedDate = (DateTime?)ds.Tables[0].Rows[0]["CNT_DATE"];
                    }
                    else
                        rdp_CDate.SelectedDate = DateTime.Now;
                }
                else
                    rdp_CDate.SelectedDate = DateTime.Now;

                if (ds.Tables[0].Columns.Contains("CNT_TYPE_ID"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_TYPE_ID"] != System.DBNull.Value)
                    {
                        // The combo is reset to the placeholder, and then the stored contract type
                        // id is selected.
                        rdc_ContractType.SelectedIndex = 0;
                        rdc_ContractType.SelectedValue = ds.Tables[0].Rows[0]["CNT_TYPE_ID"].ToString();
                    }
                    else
                        rdc_ContractType.SelectedIndex = 0;
                }
                else
                    rdc_ContractType.SelectedIndex = 0;

                // Employee type is selected by value directly. A missing column or a DBNull value
                // falls back to the first item.
                if (ds.Tables[0].Columns.Contains("EMT_ID"))
                {
                    if (ds.Tables[0].Rows[0]["EMT_ID"] != System.DBNull.Value)
                        this.ddlEmployeeType.SelectedValue = ds.Tables[0].Rows[0]["EMT_ID"].ToString();
                    else
                        this.ddlEmployeeType.SelectedIndex = 0;
                }
                else
                    this.ddlEmployeeType.SelectedIndex = 0;

                // A missing or null probation period shows as "0".
                if (ds.Tables[0].Columns.Contains("CNT_PROBATIONDAY"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_PROBATIONDAY"] != System.DBNull.Value)
                        this.txt_Probation.Text = ds.Tables[0].Rows[0]["CNT_PROBATIONDAY"].ToString();
                    else
                        this.txt_Probation.Text = "0";
                }


                else
                    this.txt_Probation.Text = "0";

                // A missing or null appointment or confirmation date defaults to the current date
                // and time, not just the date.
                if (ds.Tables[0].Columns.Contains("CNT_APPOINTMENTDATE"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_APPOINTMENTDATE"] != System.DBNull.Value)
                        this.rdp_AppointmentDate.SelectedDate = (DateTime?)ds.Tables[0].Rows[0]["CNT_APPOINTMENTDATE"];
                    else
                        this.rdp_AppointmentDate.SelectedDate = DateTime.Now;
                }
                else
                    this.rdp_AppointmentDate.SelectedDate = DateTime.Now;

                if (ds.Tables[0].Columns.Contains("CNT_CONFORMATIONDATE"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_CONFORMATIONDATE"] != System.DBNull.Value)
                        this.rdp_ConfirmationDate.SelectedDate = (DateTime?)ds.Tables[0].Rows[0]["CNT_CONFORMATIONDATE"];
                    else
                        this.rdp_ConfirmationDate.SelectedDate = DateTime.Now;
                }
                else
                    this.rdp_ConfirmationDate.SelectedDate = DateTime.Now;
                // When the column is missing or DBNull, the checkbox keeps its earlier state.
                // Convert.ToBoolean accepts a boolean or a number, and any non-zero number counts
                // as true.
                if (ds.Tables[0].Columns.Contains("CNT_APPROVED"))
                {
                    if (ds.Tables[0].Rows[0]["CNT_APPROVED"] != System.DBNull.Value)
                        chk_ManagementApproved.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["CNT_APPROVED"]);
                }
                // The contract id becomes read-only only on this branch; a new contract keeps the
                // editable "Auto" box.
                txt_ContractId.ReadOnly = true;

            }
            PopulateTemplates();
        }


        /// <summary>
        /// Lists requisitions that are currently published and have candidates. The text is the job
        /// title and the value is REQ_ID, not JD_ID as in ddlJobPosition. Clearing first stops
        /// items from piling up when the list is rebound.
        /// </summary>
        private void PopulateJobPosition()
        {
            ddlJobPosition1.Items.Clear();
            IBLRequest objBLRequest = RecruitmentBLFactory.GetRequest();

            DataSet ds = (DataSet)objBLRequest.GetCurrentPublishedAndHasCandidate().GetMaster();
            ddlJobPosition1.DataSource = ds.Tables[0];
            ddlJobPosition1.DataTextField = "JD_TITLE";
            ddlJobPosition1.DataValueField = "REQ_ID";
            ddlJobPosition1.DataBind();

            ddlJobPosition1.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Appends a "-- Select --" row with id "0" to the in-memory template table, binds it, and
        /// selects it. GenerateLetters_Click treats "0" as no template chosen. Unlike the other
        /// combos, the placeholder is added as a data row, so it sits at the end of the list.
        /// </summary>
        private void PopulateTemplates()
        {
            IBLReportTemplate objBLTemplate = CorespondenceBLFactory.GetReportTemplate();
            DataSet ds = objBLTemplate.GetAll(RecordStatus.All).GetMaster() as DataSet;

            // The object array fills only the first column; the two named columns of this new last
            // row are then set by name.
            ds.Tables[0].Rows.Add(new object[] { 1 });

            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["Tmplt_Id"] = "0";
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["Tmplt_Title"] = "-- Select --";

            ddlb_Template.DataSource = ds.Tables[0];
            ddlb_Template.DataTextField = "Tmplt_Title";
            ddlb_Template.DataValueField = "Tmplt_Id";
            ddlb_Template.DataBind();

            ddlb_Template.SelectedValue = "0";
        }
        #endregion

        #region event handler

        /// <summary>
        /// Validates in this order: template, contract id, then applicant. Each failure shows its
        /// own error and returns before anything is generated. An email is sent only when letter
        /// generation returns exactly 1, and the final message tells the user which stage failed.
        /// </summary>
        protected void GenerateLetters_Click(object sender, System.EventArgs e)
        {
            try
            {
                int templateId;
                if (ddlb_Template.SelectedValue != null && ddlb_Template.SelectedValue.ToString() != "0")
                {
                    templateId = Convert.ToInt32(ddlb_Template.SelectedValue);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid template", MessageType.Error);
                    return;
                }

                int _ContractId;
                // Blank input and the "Auto" placeholder are rejected. Int32.Parse turns "0042"
                // into 42. Non-numeric text throws a FormatException, which the catch below shows.
                if (txt_ContractId.Text != null && txt_ContractId.Text.ToString() != "" && txt_ContractId.Text.ToString().Trim() != "Auto")
                {
                    _ContractId = Int32.Parse(txt_ContractId.Text);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid contract", MessageType.Error);
                    return;
                }

                string _ApplicantId;
                // "000" is the value this check treats as no applicant selected.
                if (rdc_Applicant.SelectedValue != null && rdc_Applicant.SelectedValue.ToString() != "000")
                {
                    _ApplicantId = rdc_Applicant.SelectedValue.ToString();
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please! Select valid candidate", MessageType.Error);
                    return;
                }


                // The contract id goes back as a string without padding, so "0042" is sent as "42"
                // both for the letter and for the email.
                int result_1 = Generate_AppCallLetters(templateId, _ApplicantId, Convert.ToString(_ContractId));

                // Only 1 counts as success. A 0 from a caught exception, a missing module, or a
                // failed generation all lead to the "Letter generation failed" message.
                if (result_1 == 1)
                {
                    int result_2 = SendEmails(templateId, _ApplicantId, Convert.ToString(_ContractId));
                    if (result_2 == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Contract has sent successfully", MessageType.Success);
                        return;
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Email sending failed", MessageType.Error);
                        return;
                    }
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Letter generation failed", MessageType.Error);
                    return;
                }

            }
            catch (Exception exp)
            {
                // This handler shows the raw exception message, without mapping it through
                // GetExceptionMessage.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                RefreshUrl();
                return;
            }

        }
        #endregion



        #region Delete
        /// <summary>
        /// Deletion runs only when IsAuthorizedForAction approves the "sys" query value for the
        /// fixed action id. After deleting, RefreshUrl runs. An unauthorized request throws, so it
        /// follows the same error path as a failed delete.
        /// </summary>
        protected void Delete_Click(object sender, System.EventArgs e)
        {
            try
            {

                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "f8ac5afc-21db-4a9c-a029-4f6bc81a2528"))
                {

                    DeleteRecord();
                    RefreshUrl();
                }
                else
                {
                    throw new Exception("Your are not authorize to delete record");
                }


            }
            catch (Exception exp)
            {
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;


                string message = Utilities.GetExceptionMessage(exp.Message);

                if (message != null)
                    Utilities.SetMessage(this.lblMessage, message, MessageType.Error);
                else
                {
                    Utilities.SetMessage(this.lblMessage, exp.Message, MessageType.Error);

                    // An unmapped message is cut to its first 60 characters; a 75-character
                    // message keeps only 60. Mapped messages are shown in full.
                    if (this.lblMessage.Text.Length > 60)
                        this.lblMessage.Text = this.lblMessage.Text.Substring(0, 60);

                }
                RefreshUrl();
            }
        }
        #endregion

        #region Reject Candidate
        /// <summary>
        /// Uses the same authorization check and action id as Delete_Click. It then rejects the
        /// pending employee whose code is in the "emp_code" query value. A success message appears
        /// only when the result is 1. Any other result sets no message and changes neither image.
        /// </summary>
        protected void Reject_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "f8ac5afc-21db-4a9c-a029-4f6bc81a2528"))
                {
                    throw new Exception("Your are not authorize to reject record");
                }
                IBLEmployee objBLEmployee = SetupBLFactory.GetEmployee();
                int result = objBLEmployee.RejectPendingEmployees(Request.QueryString["emp_code"]);
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Candidate Rejected", MessageType.Success);
                }
            }
            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;


                string message = Utilities.GetExceptionMessage(exp.Message);

                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);

                RefreshUrl();
            }

        }
        #endregion

        #region Get Assessment Forms
        /// <summary>
        /// Binds assessment plans using the same _ddlSortOrder label and sort rules as the lookup
        /// combos, keyed on PLN_CODE and PLN_TITLE. The items are cleared before binding so a
        /// rebind shows only one placeholder.
        /// </summary>
        private void GetAssessmentForms()
        {
            IBLOperations objBlOperations = PerformanceBLFactory.GetAssessmentPlan();

            DataSet dsPlan = (DataSet)objBlOperations.GetAll(RecordStatus.All).GetMaster();


            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "'('+PLN_CODE+')' + ' ' + PLN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsPlan.Tables[0].Columns.Add("Desc", typeof(System.String), "PLN_TITLE + ' ' + '('+PLN_CODE+')'");

            DataView dvPlan = new DataView();
            dvPlan.Table = dsPlan.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvPlan.Sort = "PLN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvPlan.Sort = "PLN_TITLE";

            ddlAssessmentForm.Items.Clear();
            ddlAssessmentForm.DataTextField = "Desc";
            ddlAssessmentForm.DataValueField = "PLN_ID";
            ddlAssessmentForm.DataSource = dvPlan;
            ddlAssessmentForm.DataBind();
            ddlAssessmentForm.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }


        /// <summary>
        /// Validates the period, the employee and the performance module in that order; each
        /// failure throws into the catch. It then stores the current selections in instance fields
        /// and calls GenrateSchedule with the "Joining" hire type. Results below 1 count as
        /// failure. All errors are shown in lblMessage, cut to 60 characters.
        /// </summary>
        private void GenerateAssessmentSchedule(int _assessmentForm)
        {
            IBLModule ObjBLMod = SetupBLFactory.GetModule();
            IBLAssessmentPlan objBLAssessmentPlan = PerformanceBLFactory.GetAssessmentPlan();
            IEnvelope objEnvMain = new Envelope();
            IEnvelope objEnvExists = new Envelope();
            string _NewHireTypeTitle = "Joining";
            string _AssessmentFormDate = "";
            string _AppraisalDate = "";

            try
            {
                this._PeriodId = Get_PeriodId();
                if (this._PeriodId == 0)
                {
                    throw new Exception("Selected date does not fall under any period");
                }

                #region Validate Employee
                // An empty hidden employee id resets _PlanId to 0 before the exception is thrown.
                if (hfEmployeeID.Value == string.Empty)
                {
                    this._PlanId = 0;
                    throw new Exception("No employee found");
                }
                #endregion

                #region Module
                IBLModule ObjModule = SetupBLFactory.GetModule();

                IEnvelope objEnv = new Envelope();
                // The module is looked up by the "PRFM" nature code, and MODULE_ID from the first
                // returned row becomes _ModuleId. An empty result or a blank or DBNull id both
                // throw "Module not available".
                objEnv.SetMaster("PRFM");

                DataSet dsMdule = ObjBLMod.GetByNature(objEnv).GetMaster() as DataSet;

                if (dsMdule.Tables[0].Rows.Count > 0)
                {
                    if (dsMdule.Tables[0].Rows[0]["MODULE_ID"] != null && dsMdule.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                    {
                        this._ModuleId = Convert.ToInt32(dsMdule.Tables[0].Rows[0]["MODULE_ID"].ToString());
                    }
                    else
                    {
                        throw new Exception("Module not available");
                    }
                }
                else
                {
                    throw new Exception("Module not available");
                }
                #endregion
                #region Fill Declaration Values

                // These fields are set just before GenrateSchedule, which receives only the
                // hire-type title. Each combo must have a selected item; otherwise reading Value
                // throws, and the catch shows that exception's message.
                this._CandidateId = hfEmployeeID.Value;
                this._DepartmentID = this.ddlDepartment.SelectedItem.Value;
                this._LocationID = this.ddlLocation.SelectedItem.Value;
                this._SectionID = this.ddlSection.SelectedItem.Value;
                this._JD_ID = this.ddlJobPosition.SelectedItem.Value;
                this._EmployeeTypeId = this.ddlEmployeeType.SelectedItem.Value;



                #endregion

                #region Generate Appraisal Schedule
                if (GenrateSchedule(_NewHireTypeTitle) < 1)
                {
                    throw new Exception("Schedule Generation Failed");
                }
                #endregion

                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Schedule Generated Successfully", MessageType.Success);

            }

            catch (Exception exp)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                // Messages whose trimmed length exceeds 60 characters are cut to their first 60;
                // shorter messages are shown as they are.
                if (exp.Message.Trim().ToString().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, exp.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                }
            }
        }
        #endregion
    }
}
