/*
 * Code-behind for an ASP.NET Web Forms page that maintains reward calculation templates and their
 * score-band rules. On first load it sets the master page title and menus, clears the template
 * fields, binds the rules grid and fills the template combo. No template ID is stored yet at that
 * point, so the rules lookup sends "0". Picking a template stores its ID in ViewState, shows its
 * code and reloads its rules. Clicking a grid row copies that rule into the edit boxes, and the
 * tab strip switches between editing the selected rule (tab 0) and adding a new one (tab 1). Saves
 * and deletes wrap schema objects in an Envelope for the IBLTargetTemplate object from
 * PerformanceBLFactory, and ViewState["TargetTemplateID"] is the shared state that every rule save
 * first checks.
 */
#region Using Section

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Telerik.Web.UI;
using Utilities = TORSADEX.HR.HRIS.CORE.Utilities;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Page for reward calculation templates; its protected fields are matched by ID to the
    /// controls declared in the page markup, so renaming a field without renaming the control
    /// leaves it unbound.
    /// </summary>
    public class TargetTemplate : BaseClass
    {
        protected RadCodeBlock RadCodeBlock1;
        protected UpdatePanel UpdatePanel3;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected TextBox txt_PlanId;
        protected HtmlImage imgsave;
        protected LinkButton btn_SaveTemplate;
        protected Label Label1;
        protected TextBox TrgtTplt_Title;
        protected RadComboBox cmb_Template;
        protected Label Label2;
        protected RadTextBox TrgtTplt_Code;
        protected CheckBox TrgtTplt_Status;
        protected RadGrid RadGrid1;
        protected RadTabStrip RadTabStrip1;
        protected HtmlImage imgedit;
        protected LinkButton btn_SaveRules;
        protected HtmlImage imgdelete;
        protected LinkButton Delete;
        protected Label CKEY;
        protected Label TrgtTplt_Id;
        protected Label TrgtTplt_Code12;
        protected RadTextBox txt_Section;
        protected RadNumericTextBox txt_MinScore;
        protected RadNumericTextBox Txt_MaxScore;
        protected RadNumericTextBox Txt_IncrPercnt;
        protected RadNumericTextBox Txt_IncrAbsult;
        protected Label TG_ID;

        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// The success and error images and the message label are cleared on every request, so a
        /// result shown by an earlier postback does not linger; click handlers run after Page_Load
        /// and set them again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            if (!Page.IsPostBack)
            {
                HtmlGenericControl ContentTitle;
                ContentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                ContentTitle.InnerText = "Reward Calculation Template";
                HtmlGenericControl ContentColumn;
                ContentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                ContentColumn.Visible = true;
                // The page expects an integer "S" query-string value; if it is missing or not
                // numeric, the parse throws before any control is set up.
                UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 1);
                UXUtilities.ShowGroups(Master, 2);
                UXUtilities.Refresh(btn_SaveTemplate, btn_SaveRules, Delete);
                SetMenu();
                // The rules are bound before the combo is filled, while ViewState has no template
                // ID, so this first grid load asks for template "0".
                this.ResetTemplate();
                RetrieveTemplateRules();
                PopulateTemplatesDropdown();
            }
        }
        private void SetMenu()
        {
            UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()));
        }
        /// <summary>
        /// Fills the template combo with active templates, showing TrgtTplt_Title and keeping
        /// TrgtTplt_Id as each item's value.
        /// </summary>
        private void PopulateTemplatesDropdown()
        {
            IBLTargetTemplate TargetTemplate;
            TargetTemplate = PerformanceBLFactory.GetTargetTemplate();
            DataSet objDataset = TargetTemplate.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            RadComboBoxItem item = new RadComboBoxItem("--Select--");
            cmb_Template.Items.Add(item);
            cmb_Template.DataSource = objDataset;
            cmb_Template.DataTextField = "TrgtTplt_Title";
            cmb_Template.DataValueField = "TrgtTplt_Id";
            cmb_Template.DataBind();
            // After a template has been inserted or chosen, its ID is still in ViewState, and this
            // line reselects that template when the combo is refilled.
            if (ViewState["TargetTemplateID"] != null)
                cmb_Template.SelectedValue = ViewState["TargetTemplateID"].ToString();
        }
        /// <summary>
        /// Inserts a new rule when the "add" tab (index 1) is selected, and otherwise updates the
        /// rule in the selected grid row. It refreshes the grid only when the business call returns
        /// nonzero.
        /// </summary>
        private void SaveRecord()
        {
            IBLTargetTemplate TargetTemplate = PerformanceBLFactory.GetTargetTemplate();
            TargetTemplateRulesSchema TargetRule = new TargetTemplateRulesSchema();
            IEnvelope ruleEnvelope = new Envelope();
            int iResult = 0;
            // Rules belong to a template, so nothing is sent until ViewState holds a non-empty
            // template ID from the combo or from an insert.
            if (ViewState["TargetTemplateID"] != null && ViewState["TargetTemplateID"].ToString() != "")
            {
                if (RadTabStrip1.SelectedIndex == 1)
                {
                    // A new rule gets its ID from GetMaxRuleId before insertion instead of letting
                    // the store assign one.
                    TargetRule.TargetTemplateRulesID = TargetTemplate.GetMaxRuleId();
                    TargetRule.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                    string TargetTemplateRulesSection;
                    // Blank boxes become "" for the section and 0 for each number. For example, a
                    // min score of "  " gives 0 and "12.5" gives 12.5, while non-numeric text
                    // makes Convert.ToDecimal throw a FormatException, which btn_SaveRules_Click
                    // shows as the message.
                    if (txt_Section.Text == null || txt_Section.Text.Trim() == "")
                        TargetTemplateRulesSection = "";
                    else
                        TargetTemplateRulesSection = txt_Section.Text.Trim();

                    decimal TargetTemplateRulesMinScore;
                    if (txt_MinScore.Text == null || txt_MinScore.Text.Trim() == "")
                        TargetTemplateRulesMinScore = 0;
                    else
                        TargetTemplateRulesMinScore = System.Convert.ToDecimal(txt_MinScore.Text.Trim());

                    decimal TargetTemplateRulesMaxScore;
                    if (Txt_MaxScore.Text == null || Txt_MaxScore.Text.Trim() == "")
                        TargetTemplateRulesMaxScore = 0;
                    else
                        TargetTemplateRulesMaxScore = System.Convert.ToDecimal(Txt_MaxScore.Text.Trim());

                    decimal TargetTemplateRulesIncrPercnt;
                    if (Txt_IncrPercnt.Text == null || Txt_IncrPercnt.Text.Trim() == "")
                        TargetTemplateRulesIncrPercnt = 0;
                    else
                        TargetTemplateRulesIncrPercnt = System.Convert.ToDecimal(Txt_IncrPercnt.Text.Trim());

                    decimal TargetTemplateRulesIncrAbsult;
                    if (Txt_IncrAbsult.Text == null || Txt_IncrAbsult.Text.Trim() == "")
                        TargetTemplateRulesIncrAbsult = 0;
                    else
                        TargetTemplateRulesIncrAbsult = System.Convert.ToDecimal(Txt_IncrAbsult.Text.Trim());

                    TargetRule.TargetTemplateRulesSection = TargetTemplateRulesSection;
                    TargetRule.TargetTemplateRulesMinScore = TargetTemplateRulesMinScore;
                    TargetRule.TargetTemplateRulesMaxScore = TargetTemplateRulesMaxScore;
                    TargetRule.TargetTemplateRulesIncrPercnt = TargetTemplateRulesIncrPercnt;
                    TargetRule.TargetTemplateRulesIncrAbsult = TargetTemplateRulesIncrAbsult;
                    // Links the new rule to the template whose ID is held in ViewState.
                    TargetRule.TargetTemplateID = Convert.ToInt32(ViewState["TargetTemplateID"].ToString());
                    ruleEnvelope.SetMaster(TargetRule);
                    iResult = TargetTemplate.InsertRule(ruleEnvelope);
                }
                else
                {
                    // In edit mode a grid row must be selected; with no selection the method
                    // returns without saving and without a message.
                    if (RadGrid1.SelectedItems.Count > 0)
                    {
                        // The rule ID comes from the third cell of the selected grid row; it is
                        // parsed as double then truncated, so a cell such as "12.0" still yields
                        // 12, while an empty or "&nbsp;" cell throws a FormatException that
                        // btn_SaveRules_Click shows as the message.
                        TargetRule.TargetTemplateRulesID = (Int32)double.Parse(RadGrid1.SelectedItems[0].Cells[2].Text);
                        string TargetTemplateRulesSection;
                        if (txt_Section.Text == null || txt_Section.Text.Trim() == "")
                            TargetTemplateRulesSection = "";
                        else
                            TargetTemplateRulesSection = txt_Section.Text.Trim();

                        decimal TargetTemplateRulesMinScore;
                        if (txt_MinScore.Text == null || txt_MinScore.Text.Trim() == "")
                            TargetTemplateRulesMinScore = 0;
                        else
                            TargetTemplateRulesMinScore = System.Convert.ToDecimal(txt_MinScore.Text.Trim());

                        decimal TargetTemplateRulesMaxScore;
                        if (Txt_MaxScore.Text == null || Txt_MaxScore.Text.Trim() == "")
                            TargetTemplateRulesMaxScore = 0;
                        else
                            TargetTemplateRulesMaxScore = System.Convert.ToDecimal(Txt_MaxScore.Text.Trim());

                        decimal TargetTemplateRulesIncrPercnt;
                        if (Txt_IncrPercnt.Text == null || Txt_IncrPercnt.Text.Trim() == "")
                            TargetTemplateRulesIncrPercnt = 0;
                        else
                            TargetTemplateRulesIncrPercnt = System.Convert.ToDecimal(Txt_IncrPercnt.Text.Trim());

                        decimal TargetTemplateRulesIncrAbsult;
                        if (Txt_IncrAbsult.Text == null || Txt_IncrAbsult.Text.Trim() == "")
                            TargetTemplateRulesIncrAbsult = 0;
                        else
                            TargetTemplateRulesIncrAbsult = System.Convert.ToDecimal(Txt_IncrAbsult.Text.Trim());

                        // The edit payload carries the rule ID from the grid, the edited fields
                        // and the company ID.
                        TargetRule.TargetTemplateRulesSection = TargetTemplateRulesSection;
                        TargetRule.TargetTemplateRulesMinScore = TargetTemplateRulesMinScore;
                        TargetRule.TargetTemplateRulesMaxScore = TargetTemplateRulesMaxScore;
                        TargetRule.TargetTemplateRulesIncrPercnt = TargetTemplateRulesIncrPercnt;
                        TargetRule.TargetTemplateRulesIncrAbsult = TargetTemplateRulesIncrAbsult;
                        TargetRule.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());

                        ruleEnvelope.SetMaster(TargetRule);
                        iResult = TargetTemplate.EditRule(ruleEnvelope);
                    }
                    else
                    {
                        return;
                    }
                }
                // Only a nonzero result counts as saved; a zero result leaves the message blank
                // because Page_Load already cleared it.
                if (iResult != 0)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
                    // The grid is rebound before the boxes are cleared, so the saved rule appears
                    // and the form is ready for the next entry.
                    RetrieveTemplateRules();
                    ResetDetail();
                }
            }
            else
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please save template before saving rules", MessageType.Error);
            }
        }
        /// <summary>
        /// Deletes the rule in the first selected grid row, taking its ID from the third cell as
        /// SaveRecord does; Delete_Click calls it only after checking that a row is selected.
        /// </summary>
        private void DeleteRecord()
        {
            IBLTargetTemplate TargetTemplate = PerformanceBLFactory.GetTargetTemplate();
            IEnvelope ruleEnvelope = new Envelope();
            TargetTemplateRulesSchema TargetRule = new TargetTemplateRulesSchema();

            TargetRule.TargetTemplateRulesID = (Int32)double.Parse(RadGrid1.SelectedItems[0].Cells[2].Text);
            ruleEnvelope.SetMaster(TargetRule);
            Int32 iResult = TargetTemplate.RemoveRule(ruleEnvelope);
            // Only a result of exactly 1 is treated as a successful delete; any other value
            // changes nothing on screen.
            if (iResult == 1)
            {
                RetrieveTemplateRules();
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record deleted Successfully.", MessageType.Information);
                this.ResetDetail();
            }
        }
        /// <summary>
        /// Copies the combo's selected value into ViewState and loads that template's code. It
        /// returns 1 when a row is found and -1 otherwise, sending "0" when no value is selected.
        /// </summary>
        private int RetrieveTemplate()
        {
            IBLTargetTemplate TargetTemplate = PerformanceBLFactory.GetTargetTemplate();
            IEnvelope EnMaster = new Envelope();
            // ViewState is updated before the lookup, so the stored template ID changes even when
            // the lookup then finds no row.
            ViewState["TargetTemplateID"] = cmb_Template.SelectedValue;
            if (ViewState["TargetTemplateID"] != null && ViewState["TargetTemplateID"].ToString() != "")
                EnMaster.SetMaster(ViewState["TargetTemplateID"].ToString());
            else
                EnMaster.SetMaster("0");
            DataSet objDataSet = TargetTemplate.GetByID(EnMaster).GetMaster() as DataSet;
            // The code box is filled only from the first row of the first table.
            if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
            {
                TrgtTplt_Code.Text = objDataSet.Tables[0].Rows[0]["TrgtTplt_Code"].ToString();
            }
            else
            {
                return -1;
            }

            return 1;
        }
        /// <summary>
        /// Binds the grid to the rules of the template in ViewState, or of template "0" when none
        /// is stored, then sets the tabs and buttons to match.
        /// </summary>
        private void RetrieveTemplateRules()
        {
            IBLTargetTemplate TargetTemplate = PerformanceBLFactory.GetTargetTemplate();
            IEnvelope EnMaster = new Envelope();
            if (ViewState["TargetTemplateID"] != null && ViewState["TargetTemplateID"].ToString() != "")
                EnMaster.SetMaster(ViewState["TargetTemplateID"].ToString());
            else
                EnMaster.SetMaster("0");
            DataSet objDataSet = TargetTemplate.GetRulesByTemplateID(EnMaster).GetMaster() as DataSet;
            RadGrid1.DataSource = objDataSet;
            RadGrid1.DataBind();
            // With no rules there is nothing to edit, so the edit tab is disabled, the add tab is
            // selected, the button reads "Add" and delete is hidden. Otherwise the edit tab is
            // selected and the button reads "Save".
            if (objDataSet.Tables[0].Rows.Count == 0)
            {
                RadTabStrip1.Tabs[0].Enabled = false;
                RadTabStrip1.Tabs[1].Selected = true;
                btn_SaveRules.Text = "Add";
                Delete.Style["display"] = "none";
                imgdelete.Visible = false;
                imgedit.Src = "../images/tools-icon-1.png";
            }
            else
            {
                RadTabStrip1.Tabs[0].Enabled = true;
                RadTabStrip1.Tabs[0].Selected = true;
                btn_SaveRules.Text = "Save";
                Delete.Style["display"] = "";
                imgedit.Src = "../images/tools-icon-3.png";
                imgdelete.Src = "../images/tools-icon-2.png";
                imgdelete.Visible = true;
            }
        }
        /// <summary>
        /// Runs after every save or delete attempt, whether it succeeded or failed. Unlike
        /// Page_Load it reads both the "M" and "S" query-string values, and either must parse as an
        /// integer.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btn_SaveTemplate, btn_SaveRules, Delete);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        private void ResetTemplate()
        {
            TrgtTplt_Code.Text = "";
            TrgtTplt_Title.Text = "";
        }
        /// <summary>
        /// Clears only the rule detail boxes; the template code and title are left as they are.
        /// </summary>
        private void ResetDetail()
        {
            txt_MinScore.Text = "";
            txt_Section.Text = "";
            Txt_MaxScore.Text = "";
            Txt_IncrPercnt.Text = "";
            Txt_IncrAbsult.Text = "";
        }
        /// <summary>
        /// Any exception from SaveRecord, such as a number parse failure or a business-layer error,
        /// is shown as an error message instead of breaking the page.
        /// </summary>
        protected void btn_SaveRules_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                RefreshUrl();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Rules are reloaded only when the chosen template is found; on a -1 result the grid keeps
        /// its current rows.
        /// </summary>
        protected void cmb_Template_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            if (this.RetrieveTemplate() > 0)
            {
                RetrieveTemplateRules();
            }
            TrgtTplt_Code.Focus();
        }
        /// <summary>
        /// With an empty grid the click does nothing and shows no message. With rows but no
        /// selection, the thrown exception is caught below so its text appears as the error
        /// message.
        /// </summary>
        protected void Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RadGrid1.Items.Count > 0)
                {
                    if (RadGrid1.SelectedItems.Count > 0)
                    {
                        DeleteRecord();
                        RefreshUrl();
                    }
                    else
                    {
                        throw new Exception("Please!Select a row to delete record");
                    }
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                RefreshUrl();
            }
        }
        /// <summary>
        /// Copies the cells of the clicked row into the edit boxes, reading each column by its
        /// unique name from RadGrid1.Items at the clicked item's index.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                string TargetTemplateRulesSection;
                // Grid cells show "&nbsp;" for empty data, so that text is treated as blank and
                // not copied into the edit boxes.
                if (((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_Section"].Text == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_Section"].Text.Trim() == "")
                    TargetTemplateRulesSection = "";
                else
                    TargetTemplateRulesSection = ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_Section"].Text;


                string TargetTemplateRulesMinScore;
                if (((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_ScoreMin"].Text == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_ScoreMin"].Text.Trim() == "")
                    TargetTemplateRulesMinScore = "";
                else
                    TargetTemplateRulesMinScore = ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_ScoreMin"].Text;

                string TargetTemplateRulesMaxScore;
                if (((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_ScoreMax"].Text == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_ScoreMax"].Text.Trim() == "")
                    TargetTemplateRulesMaxScore = "";
                else
                    TargetTemplateRulesMaxScore = ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_ScoreMax"].Text;

                string TargetTemplateRulesIncrPercnt;
                if (((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_IncrPercentage"].Text == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_IncrPercentage"].Text.Trim() == "")
                    TargetTemplateRulesIncrPercnt = "";
                else
                    TargetTemplateRulesIncrPercnt = ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_IncrPercentage"].Text;

                string TargetTemplateRulesIncrAbsult;
                if (((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_IncrAbsolute"].Text == "&nbsp;" || ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_IncrAbsolute"].Text.Trim() == "")
                    TargetTemplateRulesIncrAbsult = "";
                else
                    TargetTemplateRulesIncrAbsult = ((GridEditableItem)RadGrid1.Items[e.Item.ItemIndex])["TpltRule_IncrAbsolute"].Text;

                txt_Section.Text = TargetTemplateRulesSection;
                txt_MinScore.Text = TargetTemplateRulesMinScore;
                Txt_MaxScore.Text = TargetTemplateRulesMaxScore;
                Txt_IncrPercnt.Text = TargetTemplateRulesIncrPercnt;
                Txt_IncrAbsult.Text = TargetTemplateRulesIncrAbsult;

                // Switching to tab 0 makes a later save run the edit branch of SaveRecord on the
                // selected row.
                RadTabStrip1.SelectedIndex = 0;
                btn_SaveRules.Text = "Save";
                Delete.Visible = true;
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Tab 1 sets up add mode: it clears the detail boxes so a new rule starts empty and hides
        /// delete. Tab 0 restores "Save" and shows delete.
        /// </summary>
        protected void RadTabStrip1_TabClick(object sender, RadTabStripEventArgs e)
        {
            if (RadTabStrip1.SelectedIndex == 1)
            {
                btn_SaveRules.Text = "Add";
                // Setting Visible to false keeps the button out of the rendered page, unlike the
                // display style that RetrieveTemplateRules sets.
                Delete.Visible = false;
                ResetDetail();
            }
            else
            {
                btn_SaveRules.Text = "Save";
                Delete.Visible = true;
            }
        }
        /// <summary>
        /// Inserts a template only when the combo has no selected item (SelectedIndex below 0);
        /// with an item selected the click does nothing.
        /// </summary>
        protected void btn_SaveTemplate_Click(object sender, EventArgs e)
        {
            if (cmb_Template.SelectedIndex < 0)
            {
                #region proceed with insert
                IBLTargetTemplate TargetTemplate = PerformanceBLFactory.GetTargetTemplate();
                TargetTemplateSchema Template = new TargetTemplateSchema();
                IEnvelope TermsEnvelope = new Envelope();

                // The new template's ID comes from GetMaxSeqId and is sent with the insert.
                Template.TargetTemplateID = TargetTemplate.GetMaxSeqId().ToString();
                Template.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                Template.TargetTemplateCode = TrgtTplt_Code.Text;
                Template.TargetTemplateTitle = TrgtTplt_Title.Text;
                // The stored title is the combo's current text, and it replaces the value read
                // from TrgtTplt_Title on the line above.
                Template.TargetTemplateTitle = cmb_Template.Text;
                if (TrgtTplt_Status.Checked)
                    Template.TargetTemplateStatus = "Active";
                else
                    Template.TargetTemplateStatus = "InActive";

                TermsEnvelope.SetMaster(Template);

                try
                {
                    // The value returned by Insert becomes the template ID in ViewState, so rules
                    // can be added to the new template right away.
                    ViewState["TargetTemplateID"] = TargetTemplate.Insert(TermsEnvelope);
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may turn the exception text into a friendlier message;
                    // when it returns null, the raw exception message is shown.
                    string str = Utilities.GetExceptionMessage(ex.Message);

                    if (str != null)
                    {
                        Utilities.SetMessage(lblMessage, str, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    return;
                }
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
                // Refilling the combo reselects the new template through the ID just stored in
                // ViewState.
                PopulateTemplatesDropdown();
                #endregion
            }
        }
    }
}
