/*
 * Code-behind for a page that edits the stages of one workflow, whose ID comes from the wfID query
 * value, and lists them in a Telerik grid. On first load it fills the actor, employee,
 * designation, action and sequence lists, then loads the existing stages. Clicking a stage fills
 * the form and marks that stage's actions, employees, designations and dependent-field rows.
 * Employees and designations move between paired list boxes, and dependent-field rows are edited
 * in a second grid backed by a DataTable kept in ViewState. Saving packs the stage and one mixed
 * list of action, actor and dependent-field schemas into an envelope, then calls Insert or Edit
 * depending on whether lblWSGID holds a stage ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using GridItem = Telerik.Web.UI.GridItem;
using TORSADEX.HR.HRIS.CORE;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class WorkFlowStages : BaseClass
    {
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// One Label shared by every RadGridRoleDetail command to show its result inside the grid.
        /// It is created with each page instance, so a message appears only in the response to the
        /// command that set it.
        /// </summary>
        Label lblMsg = new Label();
        /// <summary>
        /// Rows for the dependent-field grid, held in ViewState so they survive the postbacks
        /// between add, edit, delete and save. The getter returns null until Page_Load assigns the
        /// table built by CreateRoleDetailDataTable, so handlers that use it rely on a completed
        /// first load. Callers change rows in place through the getter rather than assigning a new
        /// table.
        /// </summary>
        public DataTable dtRoleDetail
        {
            get
            {
                if (ViewState["_dtRoleDetail"] == null)
                    return null;
                else
                    return (DataTable)ViewState["_dtRoleDetail"];
            }
            set
            {
                ViewState["_dtRoleDetail"] = value;
            }
        }


        /// <summary>
        /// A string kept in ViewState under its own key; it reads as null until something assigns
        /// it.
        /// </summary>
        public string CheckBoxHidden
        {
            get
            {
                if (ViewState["_chkHidden"] == null)
                    return null;
                else
                    return ViewState["_chkHidden"].ToString();
            }
            set
            {
                ViewState["_chkHidden"] = value;
            }
        }


        /// <summary>
        /// Builds the empty schema behind dtRoleDetail. The six column names match the grid's data
        /// fields and the dr[...] keys used in RadGridRoleDetail_ItemCommand,
        /// BindWFActionsListRoleDetail and SaveRecord, so renaming one here breaks those lookups.
        /// SEQ_NO and SAME_AS_INITIATOR are Int32 and the other columns are strings.
        /// </summary>
        private DataTable CreateRoleDetailDataTable()
        {
            DataTable dtITH = new DataTable();

            DataColumn dcWID = new DataColumn("WSG_ID");
            DataColumn dcSID = new DataColumn("SEQ_NO");
            DataColumn dcDField = new DataColumn("DEP_FIELD");
            DataColumn dcDFValues = new DataColumn("DEP_FIELD_VALUE");
            DataColumn dcDFVTexts = new DataColumn("DEP_FIELD_VALUE_TEXT");
            DataColumn dcInitiator = new DataColumn("SAME_AS_INITIATOR");
            dcWID.DataType = System.Type.GetType("System.String");
            dcSID.DataType = System.Type.GetType("System.Int32");
            dcDField.DataType = System.Type.GetType("System.String");
            dcDFValues.DataType = System.Type.GetType("System.String");
            dcDFVTexts.DataType = System.Type.GetType("System.String");
            dcInitiator.DataType = System.Type.GetType("System.Int32");

            dtITH.Columns.Add(dcWID);
            dtITH.Columns.Add(dcSID);
            dtITH.Columns.Add(dcDField);
            dtITH.Columns.Add(dcDFValues);
            dtITH.Columns.Add(dcDFVTexts);
            dtITH.Columns.Add(dcInitiator);

            return dtITH;
        }
        private void OnSelected(object sender, EventArgs e)
        {
            string value = "";
        }

        /// <summary>
        /// Registers the client call to myFunction on every request, postbacks included. On first
        /// load it then fills the lists and grids in a fixed order. Any exception raised here,
        /// including one from an absent or non-numeric query value, is caught below and shown in
        /// lblMessage.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "test", "myFunction()", true);

                if (!IsPostBack)
                {
                    OnLoad();
                    BindAllActors();
                    CommonMethods.GetEmployees(lsbEmployees);
                    CommonMethods.GetDesignation(lsbDesignation);

                    // maxStages sizes the sequence dropdown, and BindSequenceNo parses it again on
                    // later postbacks, so it has to stay in the URL. Without it the page sends the
                    // user to NewWorkFlow.aspx.
                    if (Request.QueryString["maxStages"] != null)
                        CommonMethods.GetWFNoOfStages(ddlSequenceNo, int.Parse(Request.QueryString["maxStages"]));
                    else
                        Response.Redirect("NewWorkFlow.aspx?M=6&S=0");

                    // The sequence list is filled before this step because BindWFStages passes
                    // ddlSequenceNo to CommonMethods.RemoveAddedSequence together with the loaded
                    // stages. The workflow ID is kept in lblWFID, which later handlers read as the
                    // workflow being edited.
                    if (Request.QueryString["wfID"] != null)
                    {
                        lblWFID.Text = Request.QueryString["wfID"];
                        CommonMethods.FilterWFActions(lblWFID.Text, lsbWFActions);
                        BindWFStages(lblWFID.Text);
                        gvWFStages.DataBind();
                    }
                    else
                        Response.Redirect("NewWorkFlow.aspx?M=6&S=0");

                    // entity is read through ToString, so the key has to be present; without it
                    // the call throws and the catch shows the message. Values 3, 5 and 6 reveal
                    // the actor-modify row, the same values BindControls checks.
                    if (!string.IsNullOrEmpty(Request.QueryString["entity"].ToString()))
                    {
                        hEnity.Value = Request.QueryString["entity"].ToString();
                        if (hEnity.Value == "3" || hEnity.Value == "5" || hEnity.Value == "6")
                            trActorModify.Style["display"] = "";
                    }

                    // The table is assigned before BindWFActionsListRoleDetail runs because that
                    // method starts by calling Clear on it. On first load lblWSGID is still empty,
                    // so that call only empties the table.
                    dtRoleDetail = new System.Data.DataTable();
                    dtRoleDetail = this.CreateRoleDetailDataTable();

                    BindWFActionsListRoleDetail(lblWSGID.Text);
                    RadGridRoleDetail.DataBind();
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage may supply replacement text. When it returns null, the raw
                // message is shown but cut to 60 characters: an 85-character message, for example,
                // shows only its first 60. The other handlers on this page report errors with the
                // same pattern.
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        /// <summary>
        /// Validation runs first, so an empty title or description, or no sequence choice, stops
        /// the save before any service call. Both methods report problems by throwing, and the
        /// catch turns the exception text into the page message.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateControls();
                SaveRecord();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }
        /// <summary>
        /// Returns the form to insert mode. ClearFields empties lblWSGID, which makes the next save
        /// call Insert rather than Edit.
        /// </summary>
        protected void NewWFStage_Click(object sender, EventArgs e)
        {
            ClearFields();
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            lblMessage.Text = string.Empty;
        }
        #region Work Flow Stages - Grid
        /// <summary>
        /// Handles the stage grid's row buttons. The stage ID is read from the fourth cell of the
        /// row, so it depends on the column order in the grid markup.
        /// </summary>
        protected void gvWFStages_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("EditWF"))
            {
                string wfStageID = e.Item.Cells[3].Text;
                BindControlsForEdit(wfStageID);
            }
            else if (e.CommandName.Equals("DeleteWF"))
            {
                string wfStageID = e.Item.Cells[3].Text;
                // Remove returns an affected-row count. Only a count of exactly 1 refreshes the
                // sequence list and the grid and reports success; any other count leaves the page
                // as it was and shows no message.
                IBLWFStages objWFBL = (IBLWFStages)WFBLFactory.GetWFStages();
                WFStagesSchema objWFStageSchema = new WFStagesSchema();
                IEnvelope objEnvelope = new Envelope();
                int count = 0;

                objWFStageSchema.WFStageID = wfStageID;
                objEnvelope.SetMaster((object)objWFStageSchema);
                count = objWFBL.Remove(objEnvelope);
                if (count == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    // BindSequenceNo rebuilds the sequence dropdown and resets the grid's
                    // DataSource from the service, so the DataBind that follows shows the list
                    // without the deleted stage.
                    BindSequenceNo();
                    gvWFStages.DataBind();
                    ClearFields();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                }
            }
        }
        /// <summary>
        /// Supplies a fresh DataSource whenever the grid asks for one, for example on paging or
        /// Rebind. The call also re-applies the sequence adjustment to ddlSequenceNo.
        /// </summary>
        protected void gvWFStages_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            BindWFStages(lblWFID.Text);
        }
        #endregion
        /// <summary>
        /// Moves the selected entries from lsbEmployees to lsbSelectedEmp. Selected items are
        /// collected into an array first and removed only afterwards, because changing a
        /// ListItemCollection while foreach walks it throws. The array is sized to the whole list,
        /// so the slots after the last selected item stay null.
        /// </summary>
        protected void btnAddEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                ListItemCollection items = lsbEmployees.Items;
                ListItem[] rem = new ListItem[items.Count];

                int i = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        // The same ListItem object moves to the target list, so it keeps its text,
                        // its value and its selected flag.
                        lsbSelectedEmp.Items.Add(item);
                        rem[i] = item;
                        i++;
                    }
                }

                foreach (ListItem item in rem)
                {
                    lsbEmployees.Items.Remove(item);
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // Choosing specific employees shows the employee panel and hides the role panel. It
            // also discards any dependent-field rows, unticks the criteria box and hides its grid
            // row, because SaveRecord sends those rows only when the actor is 2.
            specificPerson.Style.Add("display", "");
            role.Style.Add("display", "none");
            if (dtRoleDetail.Rows.Count > 0)
            {
                dtRoleDetail.Clear();
                RadGridRoleDetail.DataSource = dtRoleDetail;
                RadGridRoleDetail.DataBind();
            }
            chkAddCri.Checked = false;
            trRoleDetail.Style["display"] = "none";
            hFocus.Focus();
        }
        /// <summary>
        /// Works like btnAddEmp_Click, but marks every item selected first, so the whole of
        /// lsbEmployees ends up in lsbSelectedEmp. An empty source list moves nothing; the panels
        /// below are still reset.
        /// </summary>
        protected void btnAddAllEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                if (lsbEmployees.Items.Count > 0)
                {
                    for (int i = 0; i < lsbEmployees.Items.Count; i++)
                    {
                        lsbEmployees.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbEmployees.Items;
                    ListItem[] rem = new ListItem[items.Count];

                    int j = 0;
                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedEmp.Items.Add(item);
                            rem[j] = item;
                            j++;
                        }
                    }

                    foreach (ListItem item in rem)
                    {
                        lsbEmployees.Items.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            specificPerson.Style.Add("display", "");
            role.Style.Add("display", "none");
            if (dtRoleDetail.Rows.Count > 0)
            {
                dtRoleDetail.Clear();
                RadGridRoleDetail.DataSource = dtRoleDetail;
                RadGridRoleDetail.DataBind();
            }
            chkAddCri.Checked = false;
            trRoleDetail.Style["display"] = "none";
            hFocus.Focus();
        }
        /// <summary>
        /// The reverse of btnAddEmp_Click: selected entries go from lsbSelectedEmp to the end of
        /// lsbEmployees. lsbEmployees keeps this changed order until ClearFields or an edit reloads
        /// it.
        /// </summary>
        protected void btnRemoveEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                ListItemCollection items = lsbSelectedEmp.Items;
                ListItem[] rem = new ListItem[items.Count];

                int i = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        lsbEmployees.Items.Add(item);
                        rem[i] = item;
                        i++;
                    }
                }

                foreach (ListItem item in rem)
                {
                    lsbSelectedEmp.Items.Remove(item);
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            specificPerson.Style.Add("display", "");
            role.Style.Add("display", "none");
            if (dtRoleDetail.Rows.Count > 0)
            {
                dtRoleDetail.Clear();
                RadGridRoleDetail.DataSource = dtRoleDetail;
                RadGridRoleDetail.DataBind();
            }
            chkAddCri.Checked = false;
            trRoleDetail.Style["display"] = "none";
            hFocus.Focus();
        }
        /// <summary>
        /// Returns every chosen employee to lsbEmployees and then resets the panels like the other
        /// employee moves. Focus is set on lsbEmployees and then on hFocus; the later Focus call is
        /// the one the page keeps.
        /// </summary>
        protected void btnRemoveAllEmp_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            try
            {
                if (lsbSelectedEmp.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedEmp.Items.Count; i++)
                    {
                        lsbSelectedEmp.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedEmp.Items;
                    ListItem[] rem = new ListItem[items.Count];

                    int j = 0;
                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbEmployees.Items.Add(item);
                            rem[j] = item;
                            j++;
                        }
                    }

                    foreach (ListItem item in rem)
                    {
                        lsbSelectedEmp.Items.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            specificPerson.Style.Add("display", "");
            role.Style.Add("display", "none");
            if (dtRoleDetail.Rows.Count > 0)
            {
                dtRoleDetail.Clear();
                RadGridRoleDetail.DataSource = dtRoleDetail;
                RadGridRoleDetail.DataBind();
            }
            chkAddCri.Checked = false;
            trRoleDetail.Style["display"] = "none";
            lsbEmployees.Focus();
            hFocus.Focus();
        }
        /// <summary>
        /// Moves the selected designations into lsbSelectedDesig with the same collect-then-remove
        /// steps as the employee moves, then shows the role panel. chkAddCri is enabled only while
        /// lsbSelectedDesig holds at least one item.
        /// </summary>
        protected void btnAddDsg_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                ListItemCollection items = lsbDesignation.Items;
                ListItem[] rem = new ListItem[items.Count];

                int i = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        lsbSelectedDesig.Items.Add(item);
                        rem[i] = item;
                        i++;
                    }
                }

                foreach (ListItem item in rem)
                {
                    lsbDesignation.Items.Remove(item);
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // Unlike the employee moves, these designation moves keep the existing dependent-field
            // rows in dtRoleDetail.
            role.Style.Add("display", "");
            specificPerson.Style.Add("display", "none");
            if (lsbSelectedDesig.Items.Count > 0)
                chkAddCri.Enabled = true;
            else
                chkAddCri.Enabled = false;
            lseSelDesig.Focus();
        }
        /// <summary>
        /// Selects every designation and moves them all. With an empty source list nothing moves,
        /// but the panel and the checkbox state are still refreshed.
        /// </summary>
        protected void btnAddAllDsg_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                if (lsbDesignation.Items.Count > 0)
                {
                    for (int i = 0; i < lsbDesignation.Items.Count; i++)
                    {
                        lsbDesignation.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbDesignation.Items;
                    ListItem[] rem = new ListItem[items.Count];

                    int j = 0;
                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbSelectedDesig.Items.Add(item);
                            rem[j] = item;
                            j++;
                        }
                    }

                    foreach (ListItem item in rem)
                    {
                        lsbDesignation.Items.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            role.Style.Add("display", "");
            specificPerson.Style.Add("display", "none");

            if (lsbSelectedDesig.Items.Count > 0)
                chkAddCri.Enabled = true;
            else
                chkAddCri.Enabled = false;
            lseSelDesig.Focus();
        }
        /// <summary>
        /// Moves the selected designations back to lsbDesignation. If that leaves lsbSelectedDesig
        /// empty, chkAddCri is disabled, but any rows already in dtRoleDetail stay.
        /// </summary>
        protected void btnRemoveDsg_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                ListItemCollection items = lsbSelectedDesig.Items;
                ListItem[] rem = new ListItem[items.Count];

                int i = 0;
                foreach (ListItem item in items)
                {
                    if (item.Selected)
                    {
                        lsbDesignation.Items.Add(item);
                        rem[i] = item;
                        i++;
                    }
                }

                foreach (ListItem item in rem)
                {
                    lsbSelectedDesig.Items.Remove(item);
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            role.Style.Add("display", "");
            specificPerson.Style.Add("display", "none");

            if (lsbSelectedDesig.Items.Count > 0)
                chkAddCri.Enabled = true;
            else
                chkAddCri.Enabled = false;
            lseSelDesig.Focus();
        }
        /// <summary>
        /// Returns all chosen designations. After a successful move lsbSelectedDesig is empty, so
        /// chkAddCri ends up disabled.
        /// </summary>
        protected void btnRemoveAllDsg_Click(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);

            try
            {
                if (lsbSelectedDesig.Items.Count > 0)
                {
                    for (int i = 0; i < lsbSelectedDesig.Items.Count; i++)
                    {
                        lsbSelectedDesig.Items[i].Selected = true;
                    }

                    ListItemCollection items = lsbSelectedDesig.Items;
                    ListItem[] rem = new ListItem[items.Count];

                    int j = 0;
                    foreach (ListItem item in items)
                    {
                        if (item.Selected)
                        {
                            lsbDesignation.Items.Add(item);
                            rem[j] = item;
                            j++;
                        }
                    }

                    foreach (ListItem item in rem)
                    {
                        lsbSelectedDesig.Items.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                {
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            role.Style.Add("display", "");
            specificPerson.Style.Add("display", "none");

            if (lsbSelectedDesig.Items.Count > 0)
                chkAddCri.Enabled = true;
            else
                chkAddCri.Enabled = false;
            lseSelDesig.Focus();
        }

        /// <summary>
        /// Replaces the stored field code in each read-only row with a display name, for example
        /// DPT with Department. Codes other than the seven listed are shown as stored. Edit-mode
        /// rows and non-data items are skipped, so the lblDField lookup runs only on plain data
        /// rows.
        /// </summary>
        protected void RadGridRoleDetail_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                GridDataItem item = (GridDataItem)e.Item;

                Label lbl = (Label)((GridEditableItem)item)["DEP_FIELD"].FindControl("lblDField");

                if (lbl.Text == "LOC")
                    lbl.Text = "Location";
                else if (lbl.Text == "DPT")
                    lbl.Text = "Department";
                else if (lbl.Text == "SEC")
                    lbl.Text = "Section";
                else if (lbl.Text == "DSG")
                    lbl.Text = "Designation";
                else if (lbl.Text == "GRD")
                    lbl.Text = "Grade";
                else if (lbl.Text == "EMPT")
                    lbl.Text = "Employee Type";
                else if (lbl.Text == "SHT")
                    lbl.Text = "Shift";
            }
            this.hFocus.Focus();
        }
        /// <summary>
        /// Provides inline add, edit, cancel, update and delete for the dependent-field rows
        /// without Telerik's own edit mode. Edit and cancel only swap which controls are visible;
        /// update, add and delete change dtRoleDetail and rebind the grid. Nothing is written to
        /// storage here: the rows reach the service only through SaveRecord.
        /// </summary>
        protected void RadGridRoleDetail_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Shows the update and cancel buttons, the two dropdowns and the initiator checkbox in
            // place of the labels. This page refills the value dropdown only when
            // ddlEditDField_SelectedIndexChanged fires.
            if (e.CommandName.Equals("EditRole"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateRole");
                ImageButton btnCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelRole");
                ImageButton btnEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditRole");
                ImageButton btnDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteRole");

                DropDownList ddl = (DropDownList)((GridEditableItem)item)["DEP_FIELD"].FindControl("ddlEditDField");
                Label lbl = (Label)((GridEditableItem)item)["DEP_FIELD"].FindControl("lblDField");

                CheckBox chkBox = (CheckBox)((GridEditableItem)item)["SAME_AS_INITIATOR"].FindControl("chkEditInitiator");
                Label lblInitiator = (Label)((GridEditableItem)item)["SAME_AS_INITIATOR"].FindControl("lblInitiator");

                DropDownList ddlDFValue = (DropDownList)((GridEditableItem)item)["DEP_FIELD_VALUE"].FindControl("ddlEditDFValues");
                Label lblDFValue = (Label)((GridEditableItem)item)["DEP_FIELD_VALUE"].FindControl("lblDFValues");

                btnEdit.Visible = false;
                btnDelete.Visible = false;
                lbl.Visible = false;
                lblInitiator.Visible = false;
                lblDFValue.Visible = false;

                btnUpdate.Visible = true;
                btnCancel.Visible = true;
                ddl.Visible = true;
                ddlDFValue.Visible = true;
                chkBox.Visible = true;
                // Runs $.hideprogress on the client after the postback; every branch registers it
                // under the same key.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            // This test starts a new if chain, so after an EditRole command the remaining tests
            // are still checked and none of them matches.
            if (e.CommandName.Equals("CancelRole"))
            {
                GridDataItem item = (GridDataItem)e.Item;

                ImageButton btnUpdate = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateRole");
                ImageButton btnCancel = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelRole");
                ImageButton btnEdit = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditRole");
                ImageButton btnDelete = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteRole");

                DropDownList ddl = (DropDownList)((GridEditableItem)item)["DEP_FIELD"].FindControl("ddlEditDField");
                Label lbl = (Label)((GridEditableItem)item)["DEP_FIELD"].FindControl("lblDField");

                CheckBox chkBox = (CheckBox)((GridEditableItem)item)["SAME_AS_INITIATOR"].FindControl("chkEditInitiator");
                Label lblInitiator = (Label)((GridEditableItem)item)["SAME_AS_INITIATOR"].FindControl("lblInitiator");

                DropDownList ddlDFValue = (DropDownList)((GridEditableItem)item)["DEP_FIELD_VALUE"].FindControl("ddlEditDFValues");
                Label lblDFValue = (Label)((GridEditableItem)item)["DEP_FIELD_VALUE"].FindControl("lblDFValues");

                btnEdit.Visible = true;
                btnDelete.Visible = true;
                lbl.Visible = true;
                lblInitiator.Visible = true;
                lblDFValue.Visible = true;

                btnUpdate.Visible = false;
                btnCancel.Visible = false;
                ddl.Visible = false;
                ddlDFValue.Visible = false;
                chkBox.Visible = false;
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("UpdateRole"))
            {
                GridEditableItem item = (GridEditableItem)e.Item;

                DropDownList ddl = (DropDownList)item["DEP_FIELD"].FindControl("ddlEditDField");
                CheckBox chkBox = (CheckBox)item["SAME_AS_INITIATOR"].FindControl("chkEditInitiator");
                DropDownList ddlFValue = (DropDownList)item["DEP_FIELD_VALUE"].FindControl("ddlEditDFValues");

                // The keys come from the grid's DataKeyValues, and the table row is found by the
                // same ItemIndex. That relies on the grid showing the dtRoleDetail rows in table
                // order on a single page.
                string _wsid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["WSG_ID"].ToString();
                string _seqno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["SEQ_NO"].ToString();
                try
                {
                    DataRow dr = dtRoleDetail.Rows[item.ItemIndex];

                    IBLWFStageActionsRoles objWFBL = WFBLFactory.GetWFStageActionsRoles();
                    IEnvelope objEnvelope = new Envelope();

                    dr["WSG_ID"] = _wsid;
                    dr["SEQ_NO"] = Convert.ToInt32(_seqno);

                    // Index 0 in both dropdowns is the placeholder inserted by the Get* helpers,
                    // so only an index above 0 counts as a choice.
                    if (ddl.SelectedIndex > 0)
                        dr["DEP_FIELD"] = ddl.SelectedValue;
                    else
                        throw new Exception("Please Select Dependent Field");

                    // When the initiator box is ticked, the value and its text are cleared, so
                    // rows with SAME_AS_INITIATOR = 1 carry no value. Otherwise a value must be
                    // chosen.
                    if (chkBox.Checked)
                    {
                        dr["SAME_AS_INITIATOR"] = 1;
                        dr["DEP_FIELD_VALUE"] = null;
                        dr["DEP_FIELD_VALUE_TEXT"] = null;
                    }
                    else
                    {
                        dr["SAME_AS_INITIATOR"] = 0;
                        if (ddlFValue.SelectedIndex > 0)
                        {
                            dr["DEP_FIELD_VALUE"] = ddlFValue.SelectedValue;
                            dr["DEP_FIELD_VALUE_TEXT"] = ddlFValue.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Dependent Field Value");
                    }
                    RadGridRoleDetail.DataSource = dtRoleDetail;
                    RadGridRoleDetail.DataBind();
                    // lblMsg is added to the grid's Controls after binding, so the result message
                    // appears inside the grid.
                    Utilities.SetMessage(lblMsg, "Record Updated Successfully", MessageType.Success);
                    RadGridRoleDetail.Controls.Add(lblMsg);

                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridRoleDetail.Controls.Add(lblMsg);
                    // Setting Canceled on failure stops the grid's default handling of this
                    // command.
                    e.Canceled = true;
                }

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            else if (e.CommandName.Equals("DeleteRole"))
            {
                // Removes the row at the clicked item's index from dtRoleDetail only. ItemIndex
                // must still match the table's row order.
                GridDataItem item = (GridDataItem)e.Item;
                string _wsid = item.OwnerTableView.DataKeyValues[item.ItemIndex]["WSG_ID"].ToString();
                string _seqno = item.OwnerTableView.DataKeyValues[item.ItemIndex]["SEQ_NO"].ToString();

                IBLEmployee objWfBl = SetupBLFactory.GetEmployee();
                IEnvelope objEnvelope = new Envelope();
                EmployeeSkillsSchema objWfSchema = new EmployeeSkillsSchema();
                try
                {
                    dtRoleDetail.Rows.RemoveAt(item.ItemIndex);
                    RadGridRoleDetail.DataSource = dtRoleDetail;
                    RadGridRoleDetail.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Deleted Successfully", MessageType.Success);
                    RadGridRoleDetail.Controls.Add(lblMsg);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridRoleDetail.Controls.Add(lblMsg);
                    e.Canceled = true;
                }

            }
            else if (e.CommandName.Equals("AddNew"))
            {
                // The inputs sit in the grid footer. The row is added to the table only after both
                // checks pass, so a rejected entry leaves dtRoleDetail unchanged.
                try
                {
                    IBLWFStageActionsRoles objWfBl = WFBLFactory.GetWFStageActionsRoles();
                    IEnvelope objEnvelope = new Envelope();
                    GridFooterItem dataItem = (GridFooterItem)e.Item;

                    DropDownList ddl = (DropDownList)dataItem["DEP_FIELD"].FindControl("ddlAddDField");
                    CheckBox chkBox = (CheckBox)dataItem["SAME_AS_INITIATOR"].FindControl("chkAddInitiator");
                    DropDownList ddlFValue = (DropDownList)dataItem["DEP_FIELD_VALUE"].FindControl("ddlAddDFValues");

                    DataRow dr = dtRoleDetail.NewRow();

                    // A new row has an empty WSG_ID and SEQ_NO 0. SaveRecord later sends that 0 as
                    // the row's SeqNo, together with the field, the value and the initiator flag.
                    dr["WSG_ID"] = "";
                    dr["SEQ_NO"] = 0;

                    if (ddl.SelectedIndex > 0)
                        dr["DEP_FIELD"] = ddl.SelectedValue;
                    else
                        throw new Exception("Please Select Dependent Field");

                    if (chkBox.Checked)
                    {
                        dr["SAME_AS_INITIATOR"] = 1;
                        dr["DEP_FIELD_VALUE"] = null;
                        dr["DEP_FIELD_VALUE_TEXT"] = null;
                    }
                    else
                    {
                        dr["SAME_AS_INITIATOR"] = 0;
                        if (ddlFValue.SelectedIndex > 0)
                        {
                            dr["DEP_FIELD_VALUE"] = ddlFValue.SelectedValue;
                            dr["DEP_FIELD_VALUE_TEXT"] = ddlFValue.SelectedItem.Text;
                        }
                        else
                            throw new Exception("Please Select Dependent Field Value");
                    }
                    dtRoleDetail.Rows.Add(dr);
                    RadGridRoleDetail.DataSource = dtRoleDetail;
                    RadGridRoleDetail.DataBind();
                    Utilities.SetMessage(lblMsg, "Record Saved Successfully", MessageType.Success);
                    RadGridRoleDetail.Controls.Add(lblMsg);

                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMsg, ex.Message, MessageType.Error);
                    RadGridRoleDetail.Controls.Add(lblMsg);
                    e.Canceled = true;
                }

                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            this.hFocus.Focus();
        }
        /// <summary>
        /// Skips the initial load, which Page_Load binds itself, and on every other rebind reloads
        /// the rows from storage for the stage in lblWSGID. That reload clears dtRoleDetail first,
        /// so a rebind while lblWSGID is empty leaves the table empty.
        /// </summary>
        protected void RadGridRoleDetail_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != GridRebindReason.InitialLoad)
                BindWFActionsListRoleDetail(lblWSGID.Text);
        }
        /// <summary>
        /// Fills the footer value dropdown from the lookup that matches the chosen field. The
        /// mapping goes by position (1 Location, 2 Department, 3 Section, 4 Designation, 5 Grade, 6
        /// Employee Type, 7 Shift), so it depends on the order of the field dropdown's items, not
        /// on their values. Index 0 leaves the value list unchanged.
        /// </summary>
        protected void ddlAddDField_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridFooterItem dataItem = (sender as DropDownList).NamingContainer as GridFooterItem;
            DropDownList ddl = (DropDownList)dataItem["DEP_FIELD"].FindControl("ddlAddDField");
            DropDownList ddlFValue = (DropDownList)dataItem["DEP_FIELD_VALUE"].FindControl("ddlAddDFValues");
            if (ddl.SelectedIndex == 1)
                GetLocation(ddlFValue);
            else if (ddl.SelectedIndex == 2)
                GetDepartment(ddlFValue);
            else if (ddl.SelectedIndex == 3)
                GetSection(ddlFValue);
            else if (ddl.SelectedIndex == 4)
                GetDesignation(ddlFValue);
            else if (ddl.SelectedIndex == 5)
                GetGrade(ddlFValue);
            else if (ddl.SelectedIndex == 6)
                GetEmployeeType(ddlFValue);
            else if (ddl.SelectedIndex == 7)
                GetShift(ddlFValue);
        }
        /// <summary>
        /// Uses the same position mapping as ddlAddDField_SelectedIndexChanged, applied to the
        /// dropdowns of the row being edited.
        /// </summary>
        protected void ddlEditDField_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridDataItem item = (sender as DropDownList).NamingContainer as GridDataItem;
            DropDownList ddl = (DropDownList)((GridEditableItem)item)["DEP_FIELD"].FindControl("ddlEditDField");
            DropDownList ddlFValue = (DropDownList)((GridEditableItem)item)["DEP_FIELD_VALUE"].FindControl("ddlEditDFValues");
            if (ddl.SelectedIndex == 1)
                GetLocation(ddlFValue);
            else if (ddl.SelectedIndex == 2)
                GetDepartment(ddlFValue);
            else if (ddl.SelectedIndex == 3)
                GetSection(ddlFValue);
            else if (ddl.SelectedIndex == 4)
                GetDesignation(ddlFValue);
            else if (ddl.SelectedIndex == 5)
                GetGrade(ddlFValue);
            else if (ddl.SelectedIndex == 6)
                GetEmployeeType(ddlFValue);
            else if (ddl.SelectedIndex == 7)
                GetShift(ddlFValue);
        }
        /// <summary>
        /// Disables the footer value dropdown while the initiator box is ticked. This matches
        /// AddNew, which ignores the value in that case.
        /// </summary>
        protected void chkAddInitiator_CheckedChanged(object sender, EventArgs e)
        {
            GridFooterItem item = (sender as CheckBox).NamingContainer as GridFooterItem;
            DropDownList ddlFValue = (DropDownList)item["DEP_FIELD_VALUE"].FindControl("ddlAddDFValues");
            CheckBox chkBox = (CheckBox)item["SAME_AS_INITIATOR"].FindControl("chkAddInitiator");
            if (chkBox != null)
                if (chkBox.Checked)
                    ddlFValue.Enabled = false;
                else
                    ddlFValue.Enabled = true;
        }
        /// <summary>
        /// Does the same for the row in edit mode, matching UpdateRole.
        /// </summary>
        protected void chkEditInitiator_CheckedChanged(object sender, EventArgs e)
        {
            GridDataItem item = (sender as CheckBox).NamingContainer as GridDataItem;
            DropDownList ddlFValue = (DropDownList)((GridEditableItem)item)["DEP_FIELD_VALUE"].FindControl("ddlEditDFValues");
            CheckBox chkBox = (CheckBox)((GridEditableItem)item)["SAME_AS_INITIATOR"].FindControl("chkEditInitiator");
            if (chkBox != null)
                if (chkBox.Checked)
                    ddlFValue.Enabled = false;
                else
                    ddlFValue.Enabled = true;
        }
        #region Bind Methods

        /// <summary>
        /// Loads the workflow's stages into the grid's DataSource without calling DataBind;
        /// callers, or the grid itself, bind afterwards. The loaded set also goes to
        /// CommonMethods.RemoveAddedSequence together with ddlSequenceNo and the WSG_SEQUENCENO
        /// column. An empty ID leaves both untouched.
        /// </summary>
        private void BindWFStages(string id)
        {
            IBLWFStages objWFBL = (IBLWFStages)WFBLFactory.GetWFStages();
            IEnvelope objEnvelope = new Envelope();
            if (!string.IsNullOrEmpty(id))
            {
                WFStagesSchema _wfstage = new WFStagesSchema();
                _wfstage.WorkFlowID = id;
                objEnvelope.SetMaster((object)_wfstage);
                System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetByWFID(objEnvelope).GetMaster();
                gvWFStages.DataSource = objDataSet.Tables[0];
                CommonMethods.RemoveAddedSequence(ddlSequenceNo, objDataSet, "WSG_SEQUENCENO");
            }
        }
        /// <summary>
        /// Fills the form from the first row returned for one stage and sets lblWSGID, which
        /// switches SaveRecord to Edit. If no rows come back, the form stays as it was.
        /// </summary>
        private void BindControls(string id)
        {
            IBLWFStages objWFBL = (IBLWFStages)WFBLFactory.GetWFStages();
            IEnvelope objEnvelope = new Envelope();

            if (!string.IsNullOrEmpty(id))
            {
                WFStagesSchema _wfstage = new WFStagesSchema();
                _wfstage.WFStageID = id;

                objEnvelope.SetMaster((object)_wfstage);
                System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetByID(objEnvelope).GetMaster();

                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    lblWSGID.Text = objDataSet.Tables[0].Rows[0]["WSG_ID"].ToString();
                    txtWFStageTitle.Text = objDataSet.Tables[0].Rows[0]["WSG_TITLE"].ToString();
                    txtWFStageDesc.Text = objDataSet.Tables[0].Rows[0]["WSG_DESCRIPTION"].ToString();
                    string seqNo = objDataSet.Tables[0].Rows[0]["WSG_SEQUENCENO"].ToString();

                    // BindSequenceNo refills the list; then the stage's own number is added to the
                    // end and selected, so the stage can keep its current position while it is
                    // edited. For example, a stage with sequence 2 gets an extra item 2 after the
                    // refill.
                    BindSequenceNo();
                    ddlSequenceNo.Items.Add(new ListItem(seqNo, seqNo));
                    ddlSequenceNo.SelectedValue = seqNo;

                    // WSG_ACTORS decides which panels show: 1 shows the employee panel, 2 the role
                    // panel, and any other value hides both. hRole records 1, 2 or 0 for
                    // BindControlsForEdit.
                    if (objDataSet.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "1")
                    {
                        SetActors(objDataSet.Tables[0].Rows[0]["WSG_ACTORS"].ToString(), "", "none");
                        hRole.Value = "1";
                    }
                    else if (objDataSet.Tables[0].Rows[0]["WSG_ACTORS"].ToString() == "2")
                    {
                        SetActors(objDataSet.Tables[0].Rows[0]["WSG_ACTORS"].ToString(), "none", "");
                        hRole.Value = "2";
                    }
                    else
                    {
                        SetActors(objDataSet.Tables[0].Rows[0]["WSG_ACTORS"].ToString(), "none", "none");
                        hRole.Value = "0";
                    }

                    // For entities 3, 5 and 6, the row is shown and the box ticked for a stored 1,
                    // but only when the column has a value; an empty column leaves both the
                    // checkbox and the row as they were. For other entities the row is hidden.
                    if (hEnity.Value == "3" || hEnity.Value == "5" || hEnity.Value == "6")
                    {
                        if (!string.IsNullOrEmpty(objDataSet.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString()))
                        {
                            string cbstatus = objDataSet.Tables[0].Rows[0]["WSG_ACTOR_MODIFY"].ToString();
                            if (cbstatus == "1")
                                chkActorModify.Checked = true;
                            else
                                chkActorModify.Checked = false;
                            trActorModify.Style["display"] = "";
                        }
                    }
                    else
                        trActorModify.Style["display"] = "none";
                }
            }
        }
        /// <summary>
        /// Selects every item of lsbWFActions whose value appears in the stage's WAC_ID column. It
        /// does not clear earlier selections, which is why BindControlsForEdit clears them first.
        /// Each item is compared with every row until it finds a match, so the work grows with the
        /// number of items times rows.
        /// </summary>
        private void BindWFActionsList(string id)
        {
            IBLWFStageActions objWFBL = (IBLWFStageActions)WFBLFactory.GetWFStageActions();
            IEnvelope objEnvelope = new Envelope();
            if (!string.IsNullOrEmpty(id))
            {
                WFStageActionSchema _wfstageact = new WFStageActionSchema();
                _wfstageact.WFStageID = id;
                objEnvelope.SetMaster((object)_wfstageact);
                System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetByID(objEnvelope).GetMaster();

                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (ListItem item in lsbWFActions.Items)
                    {
                        for (int i = 0; i < objDataSet.Tables[0].Rows.Count; i++)
                        {
                            System.Data.DataRow dr = objDataSet.Tables[0].Rows[i];
                            if (item.Value == dr["WAC_ID"].ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Binds the stage's employees into lsbSelectedEmp, showing EMP_FIRSTNAME, and then selects
        /// the matching entries in lsbEmployees. IndexOf uses ListItem equality, which compares
        /// both text and value, so each stage employee has to appear in lsbEmployees with the same
        /// text. Otherwise IndexOf returns -1 and the indexer throws.
        /// </summary>
        private void BindWFActionsListEmp(string id)
        {
            IBLWFStageActionsEmp objWFBL = (IBLWFStageActionsEmp)WFBLFactory.GetWFStageActionsEmp();
            IEnvelope objEnvelope = new Envelope();
            if (!string.IsNullOrEmpty(id))
            {
                WFStageActionEmpSchema _wfstageactemp = new WFStageActionEmpSchema();
                _wfstageactemp.WFStageID = id;
                objEnvelope.SetMaster((object)_wfstageactemp);
                System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetEmpByID(objEnvelope).GetMaster();

                lsbSelectedEmp.DataSource = objDataSet.Tables[0];
                lsbSelectedEmp.DataTextField = "EMP_FIRSTNAME";
                lsbSelectedEmp.DataValueField = "EMP_ID";
                lsbSelectedEmp.DataBind();

                foreach (ListItem item in lsbSelectedEmp.Items)
                {
                    lsbEmployees.Items[lsbEmployees.Items.IndexOf(item)].Selected = true;
                }
            }
        }
        /// <summary>
        /// Removes from lsbEmployees every entry whose value is already in lsbSelectedEmp. Both
        /// lists are copied to arrays first, so lsbEmployees can shrink while the loop walks the
        /// copy. Matching uses the value only: values A, B and C with B chosen leave A and C.
        /// </summary>
        private void RemoveSelectedEmployeesFromEmpList()
        {
            ListItemCollection selectedItems = lsbSelectedEmp.Items;
            ListItem[] selArr = new ListItem[selectedItems.Count];

            ListItemCollection empItems = lsbEmployees.Items;
            ListItem[] empArr = new ListItem[empItems.Count];

            int i = 0;
            int j = 0;
            ListItem li;

            foreach (object sel in selectedItems)
            {
                li = (ListItem)sel;
                selArr[i] = li;
                i++;
            }

            foreach (object emp in empItems)
            {
                li = (ListItem)emp;
                empArr[j] = li;
                j++;
            }

            foreach (ListItem emp in empArr)
            {
                li = emp;
                foreach (ListItem selEmp in selArr)
                {
                    if (li.Value == selEmp.Value)
                        lsbEmployees.Items.Remove(li);
                }
            }
        }
        /// <summary>
        /// The designation version of BindWFActionsListEmp. It binds DSG_TITLE and DSG_ID for the
        /// stage into lsbSelectedDesig and selects each match in lsbDesignation, so every
        /// designation must exist there with the same text and value.
        /// </summary>
        private void BindWFActionsListRole(string id)
        {
            IBLWFStageActionsRoles objWFBL = WFBLFactory.GetWFStageActionsRoles();
            IEnvelope objEnvelope = new Envelope();
            if (!string.IsNullOrEmpty(id))
            {
                WFStageActionRolesSchema _wfstageactrole = new WFStageActionRolesSchema();
                _wfstageactrole.WFStageID = id;
                objEnvelope.SetMaster((object)_wfstageactrole);
                System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetStageRoleByID(objEnvelope).GetMaster();

                lsbSelectedDesig.DataSource = objDataSet.Tables[0];
                lsbSelectedDesig.DataTextField = "DSG_TITLE";
                lsbSelectedDesig.DataValueField = "DSG_ID";
                lsbSelectedDesig.DataBind();

                foreach (ListItem item in lsbSelectedDesig.Items)
                {
                    lsbDesignation.Items[lsbDesignation.Items.IndexOf(item)].Selected = true;
                }
            }
        }
        /// <summary>
        /// The designation version of RemoveSelectedEmployeesFromEmpList: it removes from
        /// lsbDesignation, by value, every entry already in lsbSelectedDesig.
        /// </summary>
        private void RemoveSelectedDesignationFromDesigList()
        {
            ListItemCollection selectedItems = lsbSelectedDesig.Items;
            ListItem[] selArr = new ListItem[selectedItems.Count];

            ListItemCollection empItems = lsbDesignation.Items;
            ListItem[] empArr = new ListItem[empItems.Count];

            int i = 0;
            int j = 0;
            ListItem li;

            foreach (object sel in selectedItems)
            {
                li = (ListItem)sel;
                selArr[i] = li;
                i++;
            }

            foreach (object emp in empItems)
            {
                li = (ListItem)emp;
                empArr[j] = li;
                j++;
            }

            foreach (ListItem emp in empArr)
            {
                li = emp;
                foreach (ListItem selEmp in selArr)
                {
                    if (li.Value == selEmp.Value)
                        lsbDesignation.Items.Remove(li);
                }
            }
        }
        /// <summary>
        /// Reloads a stage's dependent-field rows. The table is cleared on every call, even when
        /// the ID is empty. The envelope master is the raw ID string, not a schema object.
        /// </summary>
        private void BindWFActionsListRoleDetail(string id)
        {
            dtRoleDetail.Clear();
            IBLWFStageActionsRoles objWFBL = WFBLFactory.GetWFStageActionsRoles();
            IEnvelope objEnvelope = new Envelope();

            if (!string.IsNullOrEmpty(id))
            {
                objEnvelope.SetMaster(id);
                System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetByIDDetail(objEnvelope).GetMaster();

                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // The service rows hold only the stored value ID, so each row's display text
                    // is looked up by its field code. A row with any other code keeps the
                    // DEP_FIELD_VALUE_TEXT it came with.
                    foreach (System.Data.DataRow row in objDataSet.Tables[0].Rows)
                    {
                        if (row["DEP_FIELD"].ToString() == "LOC")
                            row["DEP_FIELD_VALUE_TEXT"] = objWFBL.GetLocationByID(row["DEP_FIELD_VALUE"].ToString());
                        else if (row["DEP_FIELD"].ToString() == "DPT")
                            row["DEP_FIELD_VALUE_TEXT"] = objWFBL.GetDepartmentByID(row["DEP_FIELD_VALUE"].ToString());
                        else if (row["DEP_FIELD"].ToString() == "DSG")
                            row["DEP_FIELD_VALUE_TEXT"] = objWFBL.GetDesignationByID(row["DEP_FIELD_VALUE"].ToString());
                        else if (row["DEP_FIELD"].ToString() == "SEC")
                            row["DEP_FIELD_VALUE_TEXT"] = objWFBL.GetSectionByID(row["DEP_FIELD_VALUE"].ToString());
                        else if (row["DEP_FIELD"].ToString() == "EMPT")
                            row["DEP_FIELD_VALUE_TEXT"] = objWFBL.GetEmpTypeByID(row["DEP_FIELD_VALUE"].ToString());
                        else if (row["DEP_FIELD"].ToString() == "GRD")
                            row["DEP_FIELD_VALUE_TEXT"] = objWFBL.GetEmpGradeByID(row["DEP_FIELD_VALUE"].ToString());
                        else if (row["DEP_FIELD"].ToString() == "SHT")
                            row["DEP_FIELD_VALUE_TEXT"] = objWFBL.GetShiftByID(row["DEP_FIELD_VALUE"].ToString());
                    }

                    // The rows, now carrying text, are copied into dtRoleDetail so that later add,
                    // edit, delete and save work from the ViewState table.
                    foreach (System.Data.DataRow row in objDataSet.Tables[0].Rows)
                    {
                        System.Data.DataRow dr = dtRoleDetail.NewRow();

                        dr["WSG_ID"] = row["WSG_ID"];
                        dr["SEQ_NO"] = row["SEQ_NO"];
                        dr["DEP_FIELD"] = row["DEP_FIELD"];
                        dr["DEP_FIELD_VALUE"] = row["DEP_FIELD_VALUE"];
                        dr["DEP_FIELD_VALUE_TEXT"] = row["DEP_FIELD_VALUE_TEXT"];
                        dr["SAME_AS_INITIATOR"] = row["SAME_AS_INITIATOR"];

                        dtRoleDetail.Rows.Add(dr);
                    }
                    // The second assignment replaces the first, so the grid binds to the service
                    // table. Its rows were copied in the same order, so ItemIndex positions still
                    // line up with dtRoleDetail.
                    RadGridRoleDetail.DataSource = dtRoleDetail;
                    RadGridRoleDetail.DataSource = objDataSet.Tables[0];
                    RadGridRoleDetail.DataBind();
                    lsbSelectedDesig.DataBind();
                }
                else
                {
                    if (dtRoleDetail.Rows.Count > 0)
                    {
                        dtRoleDetail.Clear();
                        RadGridRoleDetail.DataSource = dtRoleDetail;
                        RadGridRoleDetail.DataBind();
                    }

                }
            }
        }
        #endregion

        #region Dependent Field

        /// <summary>
        /// Any change of the criteria value runs the employee search again.
        /// </summary>
        protected void ddl_ActualData_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchCriteria();
        }
        //Depending on the selection of the FIelds in the dropdown, a selection(like Location, account, division) is populated in other 
        //dropdown
        protected void ddl_SpeciField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Positions 1 to 7 load the matching lookup into ddl_ActualData and set its caption,
            // position 8 hides the value list, and position 0 clears it. Whatever the position,
            // the employee panels are set to display as blocks at the end, unless a lookup throws
            // first.
            try
            {
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    GetLocation();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Location";
                    ddl_ActualData.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 2)
                {
                    GetDepartment();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Department";
                    ddl_ActualData.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 3)
                {
                    GetSection();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Section";
                    ddl_ActualData.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 4)
                {
                    GetDesignation();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Designation";
                    ddl_ActualData.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 5)
                {
                    GetGrade();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Grade";
                    ddl_ActualData.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 6)
                {
                    GetEmployeeType();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Employee Type";
                    ddl_ActualData.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 7)
                {
                    GetShift();
                    ddlspecified.Style["display"] = "normal";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = "Shift";
                    ddl_ActualData.Visible = true;
                }
                else if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // Position 8 hides the value list but keeps its items. SearchCriteria adds no
                    // condition for position 8.
                    ddlspecified.Style["display"] = "none";
                    ddl_ActualData.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 0)
                {
                    ddl_ActualData.Items.Clear();
                    lblActualDataDdl.Visible = false;
                    ddl_ActualData.Visible = false;
                }
                specificPerson1.Style.Add("Display", "block");
                specificPerson.Style.Add("Display", "block");
                specificPerson1.Style.Add("Margin-left", "70px");
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        //Searching the employees depending on  User Criteria
        private void SearchCriteria()
        {
            string Strcriteria = string.Empty;
            string strOperator = string.Empty;
            string strEmployeeStatus = string.Empty;

            // Builds a WHERE fragment from the chosen field and value. Only one branch can match
            // because the field list has a single selected index, and a value at index 0, the
            // placeholder, adds nothing. Single quotes in the value are doubled so the value stays
            // inside its literal.
            System.Text.StringBuilder strSearch = new System.Text.StringBuilder();
            if (ddl_SpeciField.SelectedIndex >= 0)
            {
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        strSearch.Append(" PLAC.PL_LOCATION='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 2)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        strSearch.Append(" PLAC.PL_DEPARTMENT='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 3)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        strSearch.Append(" PLAC.PL_DIVISION='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 4)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        strSearch.Append(" PLAC.PL_DESIGNATION='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 5)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        strSearch.Append(" PLAC.PL_GRADE='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 6)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        strSearch.Append(" PLAC.PL_EMPLOYEE_TYPE='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 7)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        strSearch.Append(" PLAC.PL_SHIFT='" + ddl_ActualData.SelectedValue.Replace("'", "''") + "' AND ");
                }
            }

            IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            System.Data.DataSet ObjempDataSet = new System.Data.DataSet();
            // With no condition, all employees are loaded. Otherwise the trailing joiner is
            // trimmed: Remove(Length - 5, 4) deletes the space and AND just before the final
            // space, so " PLAC.PL_LOCATION='L1' AND " becomes " PLAC.PL_LOCATION='L1' ".
            if (strSearch.Length <= 0)
            {
                ObjempDataSet = (System.Data.DataSet)objEmployee.GetAllDataByTables().GetMaster();
            }
            else if (strSearch.Length > 5)
            {
                strSearch = strSearch.Remove(strSearch.Length - 5, 4);
                objEnvelope.SetMaster(strSearch.ToString());
                ObjempDataSet = (System.Data.DataSet)objEmployee.GetFullNameEmpByCriteria(objEnvelope).GetMaster();
            }

            CommonMethods.UserContext.SpeciFieldListing = ddl_SpeciField.SelectedValue;
            CommonMethods.UserContext.ActualDataListing = ddl_ActualData.SelectedValue;
            // Binding replaces every item in lsbEmployees with the search result, showing
            // FullName. Employees already moved to lsbSelectedEmp are not filtered out of the
            // result.
            lsbEmployees.DataSource = ObjempDataSet.Tables[0];
            lsbEmployees.DataTextField = "FullName";
            lsbEmployees.DataValueField = "EMP_ID";
            lsbEmployees.DataBind();
            specificPerson1.Visible = true;
            specificPerson1.Style.Add("Display", "block");
            specificPerson1.Style.Add("Margin-left", "70px");
            specificPerson.Style.Add("Display", "block");
        }

        //Fuctions to get Location, Department, Division, Designation, Grade, Employee types and Shift to populate in the dropdown      
        private void GetLocation()
        {
            // Fills ddl_ActualData, a Telerik combo box, with every location and puts a Please
            // Select item with value 0 at index 0. The placeholder is inserted after DataBind so
            // the bind does not drop it, and the index checks in SearchCriteria rely on it being
            // there.
            IBLLocation bLLocation = SetupBLFactory.GetLocation();
            System.Data.DataSet dsLocation = (System.Data.DataSet)bLLocation.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsLocation.Tables[0];
            ddl_ActualData.DataTextField = "LOC_TITLE";
            ddl_ActualData.DataValueField = "LOC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        private void GetDepartment()
        {
            // The same steps as GetLocation, for departments bound on DPT_TITLE and DPT_ID.
            IBLDepartment bLDepartment = SetupBLFactory.GetDepartment();
            System.Data.DataSet dsDepartment = (System.Data.DataSet)bLDepartment.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsDepartment.Tables[0];
            ddl_ActualData.DataTextField = "DPT_TITLE";
            ddl_ActualData.DataValueField = "DPT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        private void GetDesignation()
        {
            // The same steps for designations, bound on DSG_TITLE and DSG_ID.
            IBLDesignation bLDesignation = SetupBLFactory.GetDesignation();
            System.Data.DataSet dsDesignation = (System.Data.DataSet)bLDesignation.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsDesignation.Tables[0];
            ddl_ActualData.DataTextField = "DSG_TITLE";
            ddl_ActualData.DataValueField = "DSG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        private void GetGrade()
        {
            // The same steps for employee grades, bound on EMPG_TITLE and EMPG_ID.
            IBLOperations bLEmployeeGrade = SetupBLFactory.GetEmployeeGrade();
            System.Data.DataSet dsEmpGrade = (System.Data.DataSet)bLEmployeeGrade.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsEmpGrade.Tables[0];
            ddl_ActualData.DataTextField = "EMPG_TITLE";
            ddl_ActualData.DataValueField = "EMPG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        private void GetEmployeeType()
        {
            // The same steps for employee types, bound on EMT_TITLE and EMT_ID.
            IBLOperations bLEmpType = SetupBLFactory.GetEmployeeType();
            System.Data.DataSet dsEmpType = (System.Data.DataSet)bLEmpType.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsEmpType.Tables[0];
            ddl_ActualData.DataTextField = "EMT_TITLE";
            ddl_ActualData.DataValueField = "EMT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        private void GetShift()
        {
            // The same steps for shifts, bound on SHT_TITLE and SHT_ID.
            IBLOperations bLShift = SetupBLFactory.GetShift();
            System.Data.DataSet dsShift = (System.Data.DataSet)bLShift.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsShift.Tables[0];
            ddl_ActualData.DataTextField = "SHT_TITLE";
            ddl_ActualData.DataValueField = "SHT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        private void GetSection()
        {
            // The same steps for sections, bound on SEC_TITLE and SEC_ID.
            IBLOperations bLSection = SetupBLFactory.GetSection();
            System.Data.DataSet dsSection = (System.Data.DataSet)bLSection.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = dsSection.Tables[0];
            ddl_ActualData.DataTextField = "SEC_TITLE";
            ddl_ActualData.DataValueField = "SEC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Sets the master page title and shows its content column. The master page must contain
        /// contenttitle and contentcolumn, because a null FindControl result makes the next member
        /// access throw.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentTitle.InnerText = "Work Flow Stages";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;

            // The screen ID comes from S and is 0 when S is absent. A non-numeric S makes
            // int.Parse throw, and Page_Load's catch reports it.
            int screenID = string.IsNullOrEmpty(Request.QueryString["S"]) ? 0 : int.Parse(Request.QueryString["S"].ToString());

            UXUtilities.ShowMenus(Master, 6, screenID, 1);
            UXUtilities.ShowGroups(Master, 6);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        #region Save and clear

        /// <summary>
        /// Builds one stage from the form and saves it. The text checks run before anything is
        /// built. The stage fields go into a WFStagesSchema master, while actions, actors and
        /// dependent-field rows go into one mixed List&lt;object&gt; used as the envelope detail.
        /// For example, two ticked actions plus role actor 2 with three designations and two
        /// dependent rows give a detail list of seven objects.
        /// </summary>
        private void SaveRecord()
        {
            Utilities.CheckInvalidCharacters(txtWFStageTitle.Text);
            Utilities.CheckInvalidCharacters(txtWFStageDesc.Text);

            IBLWFStages objWFBL = (IBLWFStages)WFBLFactory.GetWFStages();
            WFStagesSchema objWFStages = new WFStagesSchema();
            IEnvelope objEnvelope = new Envelope();
            int count = 0;

            objWFStages.WorkFlowID = lblWFID.Text;
            objWFStages.Title = txtWFStageTitle.Text.Trim();
            objWFStages.Description = txtWFStageDesc.Text.Trim();
            // int.Parse needs a numeric value; ValidateControls has already rejected index 0.
            objWFStages.SequenceNo = int.Parse(ddlSequenceNo.SelectedValue);

            // For actor 1, AddCriteria is 1 only when the box is ticked and the dependent grid has
            // rows, and 0 when the box is unticked. Ticked with an empty grid leaves it
            // unassigned, and actor 2 never sets it. Any other actor value comes from a
            // service-bound item and must convert to an integer.
            if (ddlActor.SelectedValue == "1")
            {
                objWFStages.Actors = 1;
                if (chkAddCri.Checked)
                {
                    if (RadGridRoleDetail.Items.Count > 0)
                        objWFStages.AddCriteria = 1;
                }
                else
                    objWFStages.AddCriteria = 0;
            }
            else if (ddlActor.SelectedValue == "2")
                objWFStages.Actors = 2;
            else
                objWFStages.Actors = Convert.ToInt32(ddlActor.SelectedValue);

            // entity must be present and fit in Int16. ActorModify is set to 1 for entities 3, 5,
            // 6 and 9 and left unassigned for all others.
            int modeID = Convert.ToInt16(Request.QueryString["entity"].ToString());
            if (modeID == 3 || modeID == 5 || modeID == 6 || modeID == 9)
                objWFStages.ActorModify = 1;

            List<object> objArray = new List<object>();
            int count1 = 0;

            WFStageActionSchema objWFActions;
            // At least one ticked action is required; SaveChanges_Click shows the exception
            // message.
            foreach (ListItem currentListItem in lsbWFActions.Items)
            {
                objWFActions = new WFStageActionSchema();
                if (currentListItem.Selected)
                {
                    objWFActions.WorkFlowActionID = currentListItem.Value;
                    objArray.Add(objWFActions);
                    count1++;
                }
            }
            if (count1 == 0)
                throw new Exception("Please select status");

            // For actor 1, every item in lsbSelectedEmp is sent, selected or not, and at least one
            // item is required.
            if (ddlActor.SelectedValue == "1")
            {
                int count2 = 0;
                WFStageActionEmpSchema objWFEmployees;

                foreach (ListItem currentListItem in lsbSelectedEmp.Items)
                {
                    objWFEmployees = new WFStageActionEmpSchema();
                    objWFEmployees.EmployeeID = currentListItem.Value;
                    objArray.Add(objWFEmployees);
                    count2++;
                }
                if (count2 == 0)
                    throw new Exception("Please select Employee");
            }

            // For actor 2, every chosen designation is sent. Dependent rows from dtRoleDetail are
            // added only when the box is ticked and the grid shows rows. The designation count is
            // checked after those rows are added, and a stage with no designation still fails
            // before any service call.
            if (ddlActor.SelectedValue == "2")
            {
                int count2 = 0;
                WFStageActionRolesSchema objWFRoles;

                foreach (ListItem currentListItem in lsbSelectedDesig.Items)
                {
                    objWFRoles = new WFStageActionRolesSchema();
                    objWFRoles.DesignationID = currentListItem.Value;
                    objArray.Add(objWFRoles);
                    count2++;
                }
                if (chkAddCri.Checked)
                {
                    if (RadGridRoleDetail.Items.Count > 0)
                    {
                        WFStageActionRolesDetailSchema objWFRolesDetail;
                        foreach (System.Data.DataRow dr in dtRoleDetail.Rows)
                        {
                            objWFRolesDetail = new WFStageActionRolesDetailSchema();
                            // Rows added through the grid carry SEQ_NO 0, while rows loaded from
                            // storage keep their stored number.
                            if (dr["SEQ_NO"] != null)
                                objWFRolesDetail.SeqNo = Convert.ToInt32(dr["SEQ_NO"].ToString());
                            objWFRolesDetail.DependentField = dr["DEP_FIELD"].ToString();
                            objWFRolesDetail.DependentFieldValue = dr["DEP_FIELD_VALUE"].ToString();
                            objWFRolesDetail.SameAsInitiator = Convert.ToInt32(dr["SAME_AS_INITIATOR"]);
                            objArray.Add(objWFRolesDetail);
                        }
                    }
                }

                if (count2 == 0)
                    throw new Exception("Please select Role");
            }
            objEnvelope.SetDetail((object)objArray);

            objEnvelope.SetMaster((object)objWFStages);

            // A non-empty lblWSGID, set by BindControls while editing, means Edit with that stage
            // ID; an empty one means Insert.
            if (lblWSGID.Text != string.Empty)
            {
                objWFStages.WFStageID = lblWSGID.Text;
                objEnvelope.SetMaster((object)objWFStages);
                count = objWFBL.Edit(objEnvelope);
            }
            else
            {
                objEnvelope.SetMaster((object)objWFStages);
                count = objWFBL.Insert(objEnvelope);
            }
            // Only a count of 1 refreshes the grid, clears the form and reports success. Any other
            // count keeps the form filled and shows no message.
            if (count == 1)
            {
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                BindWFStages(lblWFID.Text);
                gvWFStages.DataBind();
                ClearFields();
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
            }
        }

        /// <summary>
        /// Returns the page to insert mode. lblWSGID is emptied, selections and chosen lists are
        /// cleared, dependent rows are dropped and panels hidden. Both source lists are reloaded so
        /// moved entries come back. BindSequenceNo also resets the stage grid's DataSource.
        /// </summary>
        private void ClearFields()
        {
            lblWSGID.Text = string.Empty;
            txtWFStageTitle.Text = string.Empty;
            txtWFStageDesc.Text = string.Empty;
            ddlSequenceNo.SelectedIndex = 0;
            ddlActor.SelectedIndex = 0;
            chkAddCri.Checked = false;
            lsbWFActions.ClearSelection();
            lsbEmployees.ClearSelection();
            lsbDesignation.ClearSelection();
            BindSequenceNo();
            if (lsbSelectedEmp.Items.Count > 0)
                lsbSelectedEmp.Items.Clear();
            if (lsbSelectedDesig.Items.Count > 0)
                lsbSelectedDesig.Items.Clear();

            dtRoleDetail.Clear();
            RadGridRoleDetail.DataSource = dtRoleDetail;
            RadGridRoleDetail.DataBind();
            specificPerson.Style["display"] = "none";
            role.Style["display"] = "none";
            trRoleDetail.Style["display"] = "none";
            CommonMethods.GetEmployees(lsbEmployees);
            CommonMethods.GetDesignation(lsbDesignation);
            trActorModify.Style["display"] = "none";
        }
        /// <summary>
        /// Clears and rebuilds the sequence choices from maxStages, then runs BindWFStages again so
        /// the loaded stages are applied to ddlSequenceNo. maxStages must still be in the query
        /// string; an absent or non-numeric value makes int.Parse throw.
        /// </summary>
        private void BindSequenceNo()
        {
            ddlSequenceNo.Items.Clear();
            CommonMethods.GetWFNoOfStages(ddlSequenceNo, int.Parse(Request.QueryString["maxStages"]));
            BindWFStages(lblWFID.Text);
        }
        #endregion
        /// <summary>
        /// The checks compare with string.Empty, so a title made only of spaces passes here and is
        /// saved empty after SaveRecord trims it. Index 0 of the sequence list is rejected.
        /// </summary>
        private void ValidateControls()
        {
            if (txtWFStageTitle.Text == string.Empty)
                throw new Exception("Please enter stage title");

            if (txtWFStageDesc.Text == string.Empty)
                throw new Exception("Please enter stage description");
            if (ddlSequenceNo.SelectedIndex == 0)
                throw new Exception("Please select stage sequence");
        }
        /// <summary>
        /// Order matters here. BindControls sets lblWSGID and hRole first; the source lists are
        /// then cleared and reloaded; only after that are actions, employees and designations
        /// marked, because those steps index into the freshly loaded lists. The dependent rows load
        /// last so the criteria box can follow them: for a role actor the box is ticked and its row
        /// shown when rows exist, and disabled and hidden otherwise.
        /// </summary>
        private void BindControlsForEdit(string _wFStageID)
        {
            BindControls(_wFStageID);
            lsbWFActions.ClearSelection();
            lsbEmployees.ClearSelection();
            lsbDesignation.ClearSelection();
            // Editing loads the employee list through GetAllEmployees, while the first load and
            // ClearFields use GetEmployees.
            CommonMethods.GetAllEmployees(lsbEmployees);
            CommonMethods.GetDesignation(lsbDesignation);
            BindWFActionsList(_wFStageID);
            BindWFActionsListEmp(_wFStageID);
            BindWFActionsListRole(_wFStageID);
            BindWFActionsListRoleDetail(_wFStageID);
            if (hRole.Value == "2")
            {
                if (RadGridRoleDetail.Items.Count > 0)
                {
                    chkAddCri.Enabled = true;
                    chkAddCri.Checked = true;
                    trRoleDetail.Style["display"] = "";
                }
                else
                {
                    chkAddCri.Enabled = false;
                    chkAddCri.Checked = false;
                    trRoleDetail.Style["display"] = "none";
                }
            }
        }
        /// <summary>
        /// Selects the actor and sets the display styles of the employee and role panels. Assigning
        /// SelectedValue throws ArgumentOutOfRangeException when no item has that value.
        /// </summary>
        private void SetActors(string _val, string specdisplay, string roledisplay)
        {
            ddlActor.SelectedValue = _val;
            specificPerson.Style.Add("display", specdisplay);
            role.Style.Add("display", roledisplay);
        }

        #region Bind DependentField DropDown
        //Fuctions to get Location, Department, Division, Designation, Grade, Employee types and Shift to populate in the dropdown      
        private void GetLocation(DropDownList ddlActualData)
        {
            // Fills a standard DropDownList, such as a grid's value dropdown, with every location
            // and puts "Please Select " with value 0 at index 0. The SelectedIndex > 0 checks in
            // RadGridRoleDetail_ItemCommand rely on that placeholder.
            IBLLocation bLLocation = SetupBLFactory.GetLocation();
            System.Data.DataSet dsLocation = (System.Data.DataSet)bLLocation.GetAll(RecordStatus.All).GetMaster();
            ddlActualData.DataSource = dsLocation.Tables[0];
            ddlActualData.DataTextField = "LOC_TITLE";
            ddlActualData.DataValueField = "LOC_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new ListItem("Please Select ", "0"));
        }

        private void GetDepartment(DropDownList ddlActualData)
        {
            // The same steps as the location version above, for departments bound on DPT_TITLE and
            // DPT_ID.
            IBLDepartment bLDepartment = SetupBLFactory.GetDepartment();
            System.Data.DataSet dsDepartment = (System.Data.DataSet)bLDepartment.GetAll(RecordStatus.All).GetMaster();
            ddlActualData.DataSource = dsDepartment.Tables[0];
            ddlActualData.DataTextField = "DPT_TITLE";
            ddlActualData.DataValueField = "DPT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new ListItem("Please Select ", "0"));
        }

        private void GetDesignation(DropDownList ddlActualData)
        {
            IBLDesignation bLDesignation = SetupBLFactory.GetDesignation();
            System.Data.DataSet dsDesignation = (System.Data.DataSet)bLDesignation.GetAll(RecordStatus.All).GetMaster();
            ddlActualData.DataSource = dsDesignation.Tables[0];
            ddlActualData.DataTextField = "DSG_TITLE";
            ddlActualData.DataValueField = "DSG_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new ListItem("Please Select ", "0"));
        }

        private void GetGrade(DropDownList ddlActualData)
        {
            IBLOperations bLEmployeeGrade = SetupBLFactory.GetEmployeeGrade();
            System.Data.DataSet dsEmpGrade = (System.Data.DataSet)bLEmployeeGrade.GetAll(RecordStatus.All).GetMaster();
            ddlActualData.DataSource = dsEmpGrade.Tables[0];
            ddlActualData.DataTextField = "EMPG_TITLE";
            ddlActualData.DataValueField = "EMPG_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new ListItem("Please Select ", "0"));
        }

        private void GetEmployeeType(DropDownList ddlActualData)
        {
            IBLOperations bLEmpType = SetupBLFactory.GetEmployeeType();
            System.Data.DataSet dsEmpType = (System.Data.DataSet)bLEmpType.GetAll(RecordStatus.All).GetMaster();
            ddlActualData.DataSource = dsEmpType.Tables[0];
            ddlActualData.DataTextField = "EMT_TITLE";
            ddlActualData.DataValueField = "EMT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new ListItem("Please Select ", "0"));
        }

        private void GetShift(DropDownList ddlActualData)
        {
            IBLOperations bLShift = SetupBLFactory.GetShift();
            System.Data.DataSet dsShift = (System.Data.DataSet)bLShift.GetAll(RecordStatus.All).GetMaster();
            ddlActualData.DataSource = dsShift.Tables[0];
            ddlActualData.DataTextField = "SHT_TITLE";
            ddlActualData.DataValueField = "SHT_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new ListItem("Please Select ", "0"));
        }

        private void GetSection(DropDownList ddlActualData)
        {
            IBLOperations bLSection = SetupBLFactory.GetSection();
            System.Data.DataSet dsSection = (System.Data.DataSet)bLSection.GetAll(RecordStatus.All).GetMaster();
            ddlActualData.DataSource = dsSection.Tables[0];
            ddlActualData.DataTextField = "SEC_TITLE";
            ddlActualData.DataValueField = "SEC_ID";
            ddlActualData.DataBind();
            ddlActualData.Items.Insert(0, new ListItem("Please Select ", "0"));
        }
        #endregion

        #endregion
        /// <summary>
        /// Appends a stage's dependent rows to whatever dtRoleDetail already holds, without their
        /// value text. The grid's DataSource ends up as the whole DataSet, and no DataBind happens
        /// here.
        /// </summary>
        private void BindRoleDetail(string _id)
        {
            IBLWFStageActionsRoles objWFBL = WFBLFactory.GetWFStageActionsRoles();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(_id);
            System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetByIDDetail(objEnvelope).GetMaster();

            if (objDataSet != null)
            {
                foreach (System.Data.DataRow row in objDataSet.Tables[0].Rows)
                {
                    System.Data.DataRow dr = dtRoleDetail.NewRow();

                    dr["WSG_ID"] = row["WSG_ID"];
                    dr["SEQ_NO"] = row["SEQ_NO"];
                    dr["DEP_FIELD"] = row["DEP_FIELD"];
                    dr["DEP_FIELD_VALUE"] = row["DEP_FIELD_VALUE"];
                    dr["SAME_AS_INITIATOR"] = row["SAME_AS_INITIATOR"];

                    dtRoleDetail.Rows.Add(dr);
                }
                RadGridRoleDetail.DataSource = dtRoleDetail;
                RadGridRoleDetail.DataSource = objDataSet;
            }
        }


        /// <summary>
        /// Binds the actor list from the service's RT_TITLE and RT_ID rows, then inserts Specific
        /// Employees (value 1) and Specific Role/Designation (value 2) at positions 1 and 2, after
        /// the first bound row. Inserting at position 1 needs at least one bound row. SaveRecord
        /// and BindControls treat the values 1 and 2 specially.
        /// </summary>
        private void BindAllActors()
        {
            IBLWFStages objWFBL = (IBLWFStages)WFBLFactory.GetWFStages();
            IEnvelope objEnvelope = new Envelope();
            System.Data.DataSet objDataSet = (System.Data.DataSet)objWFBL.GetAllImmediateActor().GetMaster();
            ddlActor.DataSource = objDataSet.Tables[0];
            ddlActor.DataTextField = "RT_TITLE";
            ddlActor.DataValueField = "RT_ID";
            ddlActor.DataBind();
            ddlActor.Items.Insert(1, new ListItem("Specific Employees", "1"));
            ddlActor.Items.Insert(2, new ListItem("Specific Role/Designation ", "2"));
        }

    }
}
