/*
 * Lets a user create a new workflow definition or edit an existing one. On the first request the
 * page sets the master page's title and menus and fills the entity list, which app settings can
 * filter. When an "id" query value is present it then loads that record into the form. On save the
 * form is packed into a WFSchema inside an Envelope and sent to the workflow business layer. The
 * hidden ID label decides between edit and insert; after a successful save the page re-reads the
 * record and redirects to the stages page.
 */
namespace TORSADEX.HR.HRIS.UX.WF
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using CoreUtility = TORSADEX.HR.HRIS.CORE.Utilities;

    public partial class NewWorkFlow : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, so postbacks keep what the user typed instead
            // of reloading it from the database.
            if (!IsPostBack)
            {
                // OnLoad must come before BindData because BindData selects an entity in
                // ddlWFEntity, whose items are bound only in GetWorkFlowEntity.
                this.OnLoad();
                if (Request.QueryString["id"] != null)
                {
                    this.BindData(Request.QueryString["id"]);
                }
            }

        }
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the character checks, the int parsing or the business layer
                // is caught below and shown in lblMessage with the error image.
                this.SaveRecord();
            }
            catch (Exception Ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // A non-null mapped message is shown as is; otherwise the raw message is shown,
                // cut to 60 characters, so a 100-character message keeps only its first 60.
                string result = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(Ex.Message);
                if (result != null)
                {
                    CoreUtility.SetMessage(this.lblMessage, result, MessageType.Error);
                }
                else
                {
                    CoreUtility.SetMessage(this.lblMessage, Ex.Message, MessageType.Error);

                    if (this.lblMessage.Text.Length > 60)
                        this.lblMessage.Text = this.lblMessage.Text.Substring(0, 60);
                }
            }
        }

        private void BindData(string id)
        {
            IBLOperations temp = WFBLFactory.GetWF();

            IEnvelope envelope = new Envelope();

            if (!string.IsNullOrEmpty(id))
            {
                WFSchema schema = new WFSchema();
                schema.WorkFlowID = id;

                envelope.SetMaster(schema);

                // Only the first row of the first table is used; a null result, no tables or no
                // rows leaves the form blank with the "New Work Flow" title.
                DataSet ds = (DataSet)temp.GetByID(envelope).GetMaster();

                if (ds != null)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            this.lblWFID.Text = ds.Tables[0]
                                                    .Rows[0]["WF_ID"]
                                                    .ToString();

                            this.txtWFTitle.Text = ds.Tables[0]
                                                      .Rows[0]["WF_TITLE"]
                                                      .ToString();

                            this.txtWFDesc.Text = ds.Tables[0]
                                                     .Rows[0]["WF_DESCRIPTION"]
                                                     .ToString();

                            // The stored values go into the combo boxes through SelectedValue, so
                            // they need to match item values defined on the page.
                            this.ddlNoOfStages.SelectedValue = ds.Tables[0]
                                                            .Rows[0]["WF_NOOFSTAGES"]
                                                            .ToString();

                            this.ddlStatus.SelectedValue = ds.Tables[0]
                                                          .Rows[0]["WF_STATUS"]
                                                          .ToString();

                            this.txtAdminEmail.Text = ds.Tables[0]
                                                      .Rows[0]["WF_ADMINEMAILADDRESS"]
                                                      .ToString();
                            // Filling lblWFID here is what makes a later save take the Edit branch
                            // in SaveRecord.
                            this.chkEmailIntimation.Checked = Convert.ToBoolean(ds.Tables[0]
                                                                                  .Rows[0]["WF_EMAILINTIMATION"]);

                            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");

                            this.ddlWFEntity.SelectedValue = ds.Tables[0]
                                                            .Rows[0]["WFE_ID"]
                                                            .ToString();

                            // The heading changes to edit mode only when a record was actually
                            // found.
                            contenttitle.InnerText = "Edit Work Flow";
                            lblHeading.Text = "Edit Work Flow";

                        }
            }
        }

        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "New Work Flow";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // "S" picks the menu entry; when it is missing or empty, 0 is used.
            int sNo = string.IsNullOrEmpty(Request.QueryString["S"]) ? 0 : int.Parse(Request.QueryString["S"].ToString());
            UXUtilities.ShowMenus(Master, Global.Module.REC, sNo, 1);
            UXUtilities.ShowGroups(Master, Global.Module.REC);

            // Clears any earlier message at the start of the page.
            CoreUtility.SetMessage(this.lblMessage, "", MessageType.Information);

            GetWorkFlowEntity();
        }

        private void GetWorkFlowEntity()
        {
            IBLWFEntites bl = WFBLFactory.GetWFEntites();
            // Only active entities are offered.
            DataSet ds = bl.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // When the setting is absent, entities titled "Documentation" stay; when it is present
            // with any value other than "1", they are deleted from the table.
            if (ConfigurationManager.AppSettings["Documentation_Workflow"] != null)
            {
                if (ConfigurationManager.AppSettings["Documentation_Workflow"] != "1")
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        if (ds.Tables[0].Rows[i]["WFE_TITLE"].ToString() == "Documentation")
                            ds.Tables[0].Rows[i].Delete();
                    }
                }
            }

            if (ConfigurationManager.AppSettings["divPFWithdrawal"] != null)
            {
                if (ConfigurationManager.AppSettings["divPFWithdrawal"] != "1")
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        // The RowState check skips rows the loop above already deleted, since
                        // reading a field of a deleted DataRow throws.
                        if (ds.Tables[0].Rows[i].RowState != DataRowState.Deleted && ds.Tables[0].Rows[i]["WFE_TITLE"].ToString() == "PF WithDrawal")
                            ds.Tables[0].Rows[i].Delete();
                    }
                }
            }

            // Binding to the DataSet goes through the first table's default view, which leaves out
            // rows marked deleted, so the removed entities don't appear.
            this.ddlWFEntity.DataSource = ds;
            this.ddlWFEntity.DataTextField = "WFE_TITLE";
            this.ddlWFEntity.DataValueField = "WFE_ID";
            this.ddlWFEntity.DataBind();


        }

        private void SaveRecord()
        {
            // Text is checked before any value is read into the schema, so nothing is saved when a
            // check throws.
            CoreUtility.CheckInvalidCharacters(this.txtWFTitle.Text);
            CoreUtility.CheckInvalidCharacters(this.txtWFDesc.Text);
            CoreUtility.CheckInvalidCharacters(this.txtAdminEmail.Text);


            IBLWF tempWF = WFBLFactory.GetWF();

            WFSchema schema = new WFSchema();


            IEnvelope envelope = new Envelope();

            int success = 0;


            schema.WorkFlowID = this.lblWFID.Text;

            schema.Title = this.txtWFTitle.Text.Trim();
            schema.Description = this.txtWFDesc.Text.Trim();
            // Both combo values are parsed as integers, so their items need numeric values.
            schema.NoOfStages = int.Parse(this.ddlNoOfStages.SelectedValue);
            schema.Status = this.ddlStatus.SelectedValue;
            schema.AdminEmail = this.txtAdminEmail.Text.Trim();

            schema.WorkFLowEntityID = int.Parse(this.ddlWFEntity.SelectedValue);

            // The checkbox is stored as 1 or 0.
            if (this.chkEmailIntimation.Checked)
                schema.EmailIntimation = 1;
            else
                schema.EmailIntimation = 0;

            // An empty ID label means the form was never loaded from a record, so the schema is
            // inserted; otherwise it is edited.
            if (this.lblWFID.Text != string.Empty)
            {
                schema.WorkFlowID = this.lblWFID.Text;
                envelope.SetMaster(schema);
                success = tempWF.Edit(envelope);
            }
            else
            {
                envelope.SetMaster(schema);
                success = tempWF.Insert(envelope);
            }

            // Any result other than 1 ends the save quietly with no message.
            if (success == 1)
            {
                // The same envelope is reused to read the saved record back, and its WF_ID
                // replaces the label value.
                DataSet dsWF = (DataSet)tempWF.GetByID(envelope).GetMaster();
                if (dsWF.Tables[0].Rows.Count > 0)
                {
                    this.lblWFID.Text = dsWF.Tables[0].Rows[0]["WF_ID"].ToString();
                    // For example, ID 7 with 5 stages and entity 3 gives
                    // "WorkFlowStages.aspx?M=6&S=0&wfID=7&maxStages=5&entity=3".
                    Response.Redirect("WorkFlowStages.aspx?M=6&S=0&wfID=" + this.lblWFID.Text + "&maxStages=" + this.ddlNoOfStages.SelectedValue + "&entity=" + this.ddlWFEntity.SelectedValue + "");

                }

            }

        }
    }
}
