/*
 * Lets a user create or update interview schedules for one candidate whose candidate and schedule
 * ids come from the query string and are kept in hidden labels across postbacks. On first load the
 * assessor and assessment-form lists are bound, and for an existing schedule its stored values are
 * shown. Saving branches on the schedule id: "0" inserts and anything else edits. When the
 * MultiSchedule app setting is "1", the add-row button collects rows in a DataTable kept in
 * ViewState under "TempData", and saving inserts one record per row; otherwise one record is built
 * from the form fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using TORSADEX.HR.HRIS.UX;
using System.Web.Configuration;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class AddSchedule : BaseClass 
    {
        /// <summary>
        /// Scratch table for the add-row handler. A new one is made on every request, so rows only
        /// survive a postback through ViewState "TempData".
        /// </summary>
        DataTable table = new DataTable("Customers");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, because it sits before the early return.
            CommonMethods.UserContext.AssessedTag = "1";

            // Lists and stored values are bound only on the first request so that postbacks keep
            // the user's selections from view state.
            if (Page.IsPostBack) return;
            OnLoad();
            // Both lists must be bound before BindControls, because it selects items in them by
            // value.
            GetAssessor();
            GetFinalizedEvaluationForm();
            
            // Both ids are required. Without them Response.Redirect sends the user to login and
            // ends the response, so nothing below runs. SCHID "0" marks a new schedule.
            if (Request.QueryString["CNDID"] != null && Request.QueryString["SCHID"] != null)
            {
                CANID.Text = Request.QueryString["CNDID"];
                SCHID.Text = Request.QueryString["SCHID"];
                BindControls();
            }
            else
            {
                Response.Redirect("~/Login/Login.aspx");
            }

            // Only the exact string "1" turns on multi-row scheduling and shows the add-row
            // button.
            string multiSchedule = WebConfigurationManager.AppSettings["MultiSchedule"].ToString();
            if (multiSchedule == "1")
            {
                AddNewSchedule.Visible = true;
            }
            else
            {
                img1.Visible = false;
                AddNewSchedule.Visible = false;
            }

            // The success and error markers start hidden; the save and add handlers turn them on.
            imgerrorAddSchedule.Visible = false;
            imgsuccessAddSchedule.Visible = false;
            lblMassageAddSchedle.Visible = false;
        }


        #region Functions/Methods

        private void OnLoad()
        {
            contenttitle.InnerText = "Add Schedule";

            contentcolumnModal.Visible = true;

            // Empties the message label.
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMassageAddSchedle, "", MessageType.Success);
        }

        private void RefreshUrl()
        {
        }

        private void GetAssessor()
        {
            // Assessors are employees, shown by full name and valued by employee id. Saving later
            // turns that employee id into a user id through GetUserIDByEmpID.
            IBLEmployee IBL = SetupBLFactory.GetEmployee();
            IEnvelope reqEnv = new Envelope();

            DataSet ds = (DataSet)IBL.GetEmployeeFullNameForWorkFlow().GetMaster();
            Assessor.DataSource = ds.Tables[0];
            Assessor.DataTextField = "EMP_FULLNAME";
            Assessor.DataValueField = "EMP_ID";
            Assessor.DataBind();
        }

        /// <summary>
        /// Called after a successful insert. Index 0 selects the first bound item because neither
        /// list gets a placeholder here.
        /// </summary>
        private void ClearFields()
        {
            txtSchTitle.Text = "";
            ScheduleOn.Clear();
            ddl_AssesmentForm.SelectedIndex = 0;
            Assessor.SelectedIndex = 0;
        }

        private void GetFinalizedEvaluationForm()
        {
            IBLAssesmentForm IBL = RecruitmentBLFactory.GetAssesmentForm();
            IEnvelope reqEnv = new Envelope();
            // Only active assessment forms are offered.
            DataSet ds = (DataSet)IBL.GetAllEvaluationForm(RecordStatus.Active).GetMaster();
            ddl_AssesmentForm.DataSource = ds.Tables[0];
            ddl_AssesmentForm.DataTextField = "ASF_TITLE";
            ddl_AssesmentForm.DataValueField = "ASF_ID";
            ddl_AssesmentForm.DataBind();
        }


        /// <summary>
        /// Returns USER_ID from the first row of the lookup for the given employee id, or an empty
        /// string when no data set comes back.
        /// </summary>
        private string GetUserIDByEmpID(string Empid)
        {
            IBLScheduling IBL = RecruitmentBLFactory.GetScheduling();
            IEnvelope reqEnv = new Envelope();

            string dsUserID = string.Empty;
            reqEnv.SetMaster(Empid);
            DataSet ds = (DataSet)IBL.GetUserIDByEmpID(reqEnv).GetMaster();
            if (ds != null)
            {
                dsUserID = ds.Tables[0].Rows[0]["USER_ID"].ToString();
                return dsUserID;
            }
            else
                return dsUserID;

        }

        /// <summary>
        /// Reads the first cell of the result for the candidate. An empty string maps to 1;
        /// otherwise the text is parsed, so "4" gives 4. Callers use the number directly as the new
        /// SchedulingID.
        /// </summary>
        private int GetMaxScheduleID(string CNDID)
        {
            IBLScheduling IBL = RecruitmentBLFactory.GetScheduling();
            DataSet ds = (DataSet)IBL.GettMaxScheduleID(CNDID).GetMaster();

            if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                return 1;
            else
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());


        }

        /// <summary>
        /// Inserts new schedules for the candidate in CANID.
        /// </summary>
        private void AddScheduling()
        {
            IBLScheduling IBL = RecruitmentBLFactory.GetScheduling();
            SchedulingSchema schema = new SchedulingSchema();
            IEnvelope reqEnv = new Envelope();
            string scheduleto = string.Empty; int success = 0;

            string multiSchedule = WebConfigurationManager.AppSettings["MultiSchedule"].ToString();

            if (multiSchedule == "1")
            {
                DataTable dataTable = new DataTable("Customers");
                // Rows come from AddNewSchedule_Click and already carry the creator and submit-to
                // user ids resolved when each row was added. One schema and one envelope are
                // reused, with every field overwritten before each Insert, and success keeps only
                // the last Insert's result.
                dataTable = (DataTable)this.ViewState["TempData"];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    

                    schema.SchedulingCandidateID = CANID.Text;
                    // Asked again for every row, after the previous row was inserted.
                    schema.SchedulingID = GetMaxScheduleID(CANID.Text);
                    schema.SchedulingOn = Convert.ToDateTime(dataTable.Rows[i]["SCH_ON"].ToString());
                    schema.AssessorID = dataTable.Rows[i]["ASR_ID"].ToString();
                    schema.AssesmentFormID = dataTable.Rows[i]["ASF_ID"].ToString();
                    schema.SchedulingCreatedBy = dataTable.Rows[i]["SCH_CREATED_BY"].ToString();
                    schema.SchedulingSubmitedTo = dataTable.Rows[i]["SCH_SUBMIT_TO"].ToString();
                    schema.SchedulingTitle = dataTable.Rows[i]["SCH_TITLE"].ToString();


                    reqEnv.SetMaster(schema);

                    success = IBL.Insert(reqEnv);
                }
            }

            else
            {
                schema.SchedulingCandidateID = CANID.Text;
                schema.SchedulingID = GetMaxScheduleID(CANID.Text);
                // With no date picked, SchedulingOn keeps the schema's default.
                if (ScheduleOn.SelectedDate.HasValue) schema.SchedulingOn = ScheduleOn.SelectedDate.Value;
                schema.AssessorID = Assessor.SelectedValue.ToString();
                schema.AssesmentFormID = ddl_AssesmentForm.SelectedValue.ToString();
                schema.SchedulingCreatedBy = Utilities.CurrentUserID;

                // The record is submitted to the assessor's user id, not their employee id.
                scheduleto = GetUserIDByEmpID(Assessor.SelectedValue);
                schema.SchedulingSubmitedTo = scheduleto;
                schema.SchedulingTitle = txtSchTitle.Text;

                reqEnv.SetMaster(schema);

                success = IBL.Insert(reqEnv);
            }

            // Only a result of 1 drops the pending rows, clears the form and shows success. Any
            // other result leaves the page as it was, with no message.
            if (success == 1)
            {
                this.ViewState["TempData"] = null;
                ClearFields();
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMassageAddSchedle, "Record saved Successfully.", MessageType.Success);
                imgsuccessAddSchedule.Visible = true;
                imgerrorAddSchedule.Visible = false;
            }
        }

        /// <summary>
        /// Overwrites schedule SCHID for candidate CANID with the form values. A result other than
        /// 1 is thrown, so SaveSchedule_Click shows it as an error.
        /// </summary>
        private void EditScheduling()
        {
            IBLScheduling IBL = RecruitmentBLFactory.GetScheduling();
            SchedulingSchema schema = new SchedulingSchema();
            IEnvelope reqEnv = new Envelope();
            string scheduleto = string.Empty; int success = 0;

            schema.SchedulingID = Convert.ToInt32(SCHID.Text);
            schema.SchedulingCandidateID = CANID.Text;
            if (ScheduleOn.SelectedDate.HasValue) schema.SchedulingOn = ScheduleOn.SelectedDate.Value;
            schema.AssessorID = Assessor.SelectedValue;
            schema.AssesmentFormID = ddl_AssesmentForm.SelectedValue;
            schema.SchedulingCreatedBy = Utilities.CurrentUserID;
            scheduleto = GetUserIDByEmpID(Assessor.SelectedValue);
            schema.SchedulingSubmitedTo = scheduleto;
            schema.SchedulingTitle = txtSchTitle.Text;


            reqEnv.SetMaster(schema);

            success = IBL.Edit(reqEnv);

            if (success == 1)
            {
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMassageAddSchedle, "Record Update Successfully.", MessageType.Success);
                imgsuccessAddSchedule.Visible = true;
                imgerrorAddSchedule.Visible = false;
            }

            else
                throw new Exception("No records to edit.");
        }


        private void BindControls()
        {
            // The name, cell number and email are joined as "name (cell) email" and HTML-encoded
            // before display.
            if (Request.QueryString["CNDNAME"] != null && Request.QueryString["CNDCELLNO"] != null &&  Request.QueryString["CNDEMAIL"] != null)
            {
                LblCandidateName.Text = HttpUtility.HtmlEncode(Request.QueryString["CNDNAME"].ToString() + " (" + Request.QueryString["CNDCELLNO"].ToString() + ") " + Request.QueryString["CNDEMAIL"].ToString());
            }

            // Existing schedules only: copy the stored title, date, form and assessor into the
            // controls.
            if (SCHID.Text != "0")
            {
                IBLScheduling IBL = RecruitmentBLFactory.GetScheduling();
                DataSet ds = (DataSet)IBL.GetSchedulingByCandidateAndScheduleID(CANID.Text, Convert.ToInt32(SCHID.Text)).GetMaster();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        txtSchTitle.Text = ds.Tables[0].Rows[0]["SCH_TITLE"].ToString();
                        ScheduleOn.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["SCH_ON"]);
                        ddl_AssesmentForm.SelectedValue = ds.Tables[0].Rows[0]["ASF_ID"].ToString();
                        Assessor.SelectedValue = ds.Tables[0].Rows[0]["ASR_ID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// SCHID "0" means no stored schedule yet, so it adds; any other id edits.
        /// </summary>
        private void SaveScheduling()
        {
            if (SCHID.Text != "0")
            {
                EditScheduling();
            }
            else
            {
                AddScheduling();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Any exception from saving, including EditScheduling's "No records to edit.", is shown in
        /// the message label with the error image.
        /// </summary>
        protected void SaveSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                SaveScheduling();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgerrorAddSchedule.Visible = true;
                imgsuccessAddSchedule.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMassageAddSchedle, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }

        /// <summary>
        /// Appends the form values as one pending row in ViewState and rejects an assessor already
        /// in the list. It then shows all pending rows in GridView1 and resets the assessor choice
        /// for the next row.
        /// </summary>
        protected void AddNewSchedule_Click(object sender, EventArgs e)
        {
            IBLScheduling IBL = RecruitmentBLFactory.GetScheduling();
            SchedulingSchema schema = new SchedulingSchema();

            string scheduleto = string.Empty;
            scheduleto = GetUserIDByEmpID(Assessor.SelectedValue);
            schema.SchedulingSubmitedTo = scheduleto;
            string createdby = schema.SchedulingCreatedBy = Utilities.CurrentUserID;
            int rowNumber;

            try
            {

                // For the first row, this creates the columns that AddScheduling reads back and
                // numbers the row "1".
                if (this.ViewState["TempData"] == null)
                {
                    if (table.Rows.Count == 0)
                    {
                        table.Columns.Add("SCH_NO", typeof(string));
                        table.Columns.Add("SCH_ID", typeof(string));
                        table.Columns.Add("CND_ID", typeof(string));
                        table.Columns.Add("SCH_ON", typeof(DateTime));
                        table.Columns.Add("ASR_ID", typeof(string));
                        table.Columns.Add("ASF_ID", typeof(string));
                        table.Columns.Add("ASF_NAME", typeof(string));
                        table.Columns.Add("SCH_CREATED_BY", typeof(string));
                        table.Columns.Add("SCH_SUBMIT_TO", typeof(string));
                        table.Columns.Add("SCH_TITLE", typeof(string));
                        table.Columns.Add("ASR_NAME", typeof(string));
                        // Values follow the column order above. ASF_NAME and ASR_NAME carry
                        // display text for the grid.
                        table.Rows.Add("1", SCHID.Text, CANID.Text, ScheduleOn.SelectedDate, Assessor.SelectedValue.ToString(), ddl_AssesmentForm.SelectedValue.ToString(), ddl_AssesmentForm.SelectedItem.Text.ToString(), createdby.ToString(), scheduleto.ToString(), txtSchTitle.Text, Assessor.SelectedItem.Text);
                        table.AcceptChanges();
                        // The table is stored in view state, so later requests get it back through
                        // postbacks.
                        this.ViewState["TempData"] = table;

                    }
                }
                else
                {

                    table = (DataTable)this.ViewState["TempData"];

                    // The next row number is the count plus one, so two pending rows give "3".
                    rowNumber = table.Rows.Count;
                    rowNumber++;
                    if (table.Rows.Count > 0)
                    {
                        table = (DataTable)this.ViewState["TempData"];

                        // The view is filtered on the selected assessor id. Any match stops the
                        // method with a message, and no row is added.
                        table.DefaultView.RowFilter = "ASR_ID = '" + Assessor.SelectedItem.Value + "'";
                        if (table.DefaultView.Count > 0)
                        {
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMassageAddSchedle, "ASR ID is alreday exsist", MessageType.Error);
                            imgerrorAddSchedule.Visible = true;
                            imgsuccessAddSchedule.Visible = true;
                            lblMassageAddSchedle.Visible = true;

                            return;

                        }
                        // Clears the filter so that GridView1, which binds through the table's
                        // default view, shows every row.
                        table.DefaultView.RowFilter = "";

                    }

                    table.Rows.Add(rowNumber.ToString(), SCHID.Text, CANID.Text, ScheduleOn.SelectedDate, Assessor.SelectedValue.ToString(), ddl_AssesmentForm.SelectedValue.ToString(), ddl_AssesmentForm.SelectedItem.Text, createdby.ToString(), scheduleto.ToString(), txtSchTitle.Text, Assessor.SelectedItem.Text);
                    table.AcceptChanges();
                    this.ViewState["TempData"] = table;
                }

                GridView1.DataSource = table;
                GridView1.DataBind();
                // Goes back to the first assessor so the next row needs a fresh choice.
                Assessor.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                imgerrorAddSchedule.Visible = true;
                imgsuccessAddSchedule.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMassageAddSchedle, ex.Message, MessageType.Error);
                RefreshUrl();
            }

        }
        #endregion
    }
}
