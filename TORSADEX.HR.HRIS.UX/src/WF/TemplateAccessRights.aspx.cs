/*
 * Lets a user attach workflow templates to an employee group. The group type dropdown and the
 * template list box are filled from the workflow business layer, and the chosen templates are
 * saved as group detail rows. The EMPGID query value picks the mode: zero starts a new record with
 * a group code prepared from installation parameters, while any other value loads that group,
 * locks its group type and preselects its templates. The save button's text doubles as the mode
 * flag that SaveTemplateGroup reads to choose insert or edit. Code settings sit in
 * ViewState-backed properties so they survive postbacks, and each try/catch handler reports
 * failures in lblMessage and then redraws the menus through RefreshUrl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.WF
{
    public partial class TemplateAccessRights : BaseClass
    {
        #region Variables
        /// <summary>
        /// Absolute virtual path of the application root, computed when the page instance is built.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        #endregion

        #region Properties
        /// <summary>
        /// Full group code, kept in ViewState so it lasts across postbacks; returns null until
        /// AutoCodeTag or CheckCodeTag has set it.
        /// </summary>
        public string Code
        {
            get
            {
                if(this.ViewState["Code"] != null)
                {
                    string _code = (string)this.ViewState["Code"];
                    if (_code != null) return _code;
                    else return null;
                }
                else return null;
            }
            set { this.ViewState["Code"] = value; }
        }
        /// <summary>
        /// Prefix shown in lblCodePrefix ahead of the editable part of the code; null until one of
        /// the code methods stores it.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if(this.ViewState["CodePrefix"] != null)
                {
                    string _CodePrefix = (string)this.ViewState["CodePrefix"];
                    if (_CodePrefix != null) return _CodePrefix;
                    else return null;
                }
                else return null;
            }
            set { this.ViewState["CodePrefix"] = value; }
        }
        /// <summary>
        /// Maximum length of a hand-typed code, read from the LENGTH parameter in manual mode; 0
        /// when never set.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    int _len = (int)this.ViewState["CodeLength"];
                    if (_len != 0) return _len;
                    else return 0;
                }
                else return 0;
            }
            set { this.ViewState["CodeLength"] = value; }
        }
        /// <summary>
        /// Raw AUTOTAG parameter text; only the exact string "true" turns on automatic code
        /// generation.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string _tag = (string)this.ViewState["AutoTag"];
                    return _tag;
                }
                else return null;
            }
            set { this.ViewState["AutoTag"] = value; }
        }
        /// <summary>
        /// Number of leading characters of Code that form the prefix; 0 means the code has no
        /// prefix and the label is hidden.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int _len = (int)this.ViewState["CodePrefixLength"];
                    if (_len != 0) return _len;
                    else return 0;
                }
                else return 0;
            }
            set { this.ViewState["CodePrefixLength"] = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// All setup runs only on the first request; postbacks rely on ViewState to keep the
        /// controls filled.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack)
            {
            }
            else
            {
                try
                {
                    // Order matters: the dropdown and list box must be filled before BindData
                    // tries to select values in them.
                    OnLoad();
                    GetTemplateGroups();
                    GetTemplates();
                
                    // "0" means a new group. A non-zero, non-empty value means edit. An empty
                    // value passes this test but fails the next one, so neither edit loading nor
                    // AutoCodeTag runs. If EMPGID is absent, ToString throws and the catch below
                    // reports it.
                    if (Request.QueryString["EMPGID"].ToString() != "0")
                    {
                        if (!String.IsNullOrEmpty(Request.QueryString["EMPGID"].ToString()))
                        {
                            // Changing the text from its initial value switches SaveTemplateGroup
                            // into edit mode, because it tests for the text "Add".
                            btnSave.Text = "Save";
                            imgsave.Src = "../images/tools-icon-3.png";
                            // Stored in a hidden field so FilterTemplateForEdit, and later
                            // postbacks, can read the group id.
                            hEMPGID.Value = Request.QueryString["EMPGID"].ToString();
                            BindData(hEMPGID.Value);

                            // Index 0 counts as no selection. SelectedValue holds the EMPGRP_ID
                            // column, so the "Alert" test compares against that id.
                            if (ddl_GroupType.SelectedIndex > 0)
                            {
                                if (ddl_GroupType.SelectedValue == "Alert")
                                {
                                    // For Alert groups, templates returned for this group id are
                                    // taken out of the list.
                                    FilterTemplateForEdit();
                                }

                            }
                        }

                    }
                    else
                    {
                        AutoCodeTag();
                    }
                }

                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                    RefreshUrl();
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                // Saving happens only when the session token is authorized for this action id. An
                // unauthorized click leaves the cleared message and hidden images as they are.
                if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
                {
                    SaveTemplateGroup();
                    RefreshUrl();
                }
            }

            catch (Exception ex)
            {
                // Prefers a mapped, readable description of the error and falls back to the raw
                // exception text.
                string errordesc = Utilities.GetExceptionMessage(ex.Message);
                if (errordesc != null) Utilities.SetMessage(lblMessage, errordesc, MessageType.Error);
                else Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;

                RefreshUrl();
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                string _token = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                // Returns to the listing page, passing on the menu (M) and submenu (S) values and
                // the session token as sys, each URL-encoded.
                Response.Redirect("TemplateGroupListing.aspx?ClickTag=1&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]) + "&sys=" + HttpUtility.UrlEncode(_token));
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        protected void ddl_GroupType_IndexChanged(Object o, EventArgs e)
        {
            if (ddl_GroupType.SelectedIndex > 0)
            {
                if (ddl_GroupType.SelectedValue != "Alert")
                {
                }
            }
        }
        #endregion
        #region Methods
        private void OnLoad()
        {
            // Sets the master page title and shows its content column; both controls must exist on
            // the master page, or the casts or property sets fail.
            HtmlGenericControl _htmlcontrol1 = (HtmlGenericControl)Master.FindControl("contenttitle");
            _htmlcontrol1.InnerText = "Template Access Rights";

            HtmlGenericControl _htmlcontrol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            _htmlcontrol.Visible = true;

            // Menu module is fixed at 6 here, while the submenu comes from the S query value;
            // int.Parse throws if S is missing or not numeric.
            UXUtilities.ShowMenus(Master, 6, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 6);
        }

        /// <summary>
        /// Reloads the template list and nothing else.
        /// </summary>
        private void PopulateForm()
        {
            GetTemplates();
        }
        /// <summary>
        /// Appends one item per group type (value EMPGRP_ID, text EMPGRP_TITLE) without clearing
        /// first, so it belongs in first-load setup only.
        /// </summary>
        private void GetTemplateGroups()
        {
            IBLWFTemplate _iBLWFTemplate = WFBLFactory.GetWFTemplate();
            IEnvelope _result = new Envelope();
            DataSet _rst = (DataSet)_iBLWFTemplate.GetTemplateGroupTypes().GetMaster();

            if (_rst.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem _item;
                foreach (DataRow dRow in _rst.Tables[0].Rows)
                {
                    _item = new RadComboBoxItem();
                    _item.Value = dRow["EMPGRP_ID"].ToString();
                    _item.Text = dRow["EMPGRP_TITLE"].ToString();

                    ddl_GroupType.Items.Add(_item);
                }
            }
        }
        /// <summary>
        /// Clears and rebinds the full template list, showing TMP_NAME with TMP_ID as the value.
        /// Any earlier selection or removals are lost.
        /// </summary>
        private void GetTemplates()
        {
            lsbTemplates.Items.Clear();

            IBLWFTemplate _iBLWFTemplate = WFBLFactory.GetWFTemplate();
            DataSet _rst = (DataSet)_iBLWFTemplate.GetAllLeaveandLoanTemplates().GetMaster();
            lsbTemplates.DataSource = _rst.Tables[0];
            lsbTemplates.DataTextField = "TMP_NAME";
            lsbTemplates.DataValueField = "TMP_ID";
            lsbTemplates.DataBind();

        }

        /// <summary>
        /// Loads one group by id. The first row supplies the title, admin flag, group type and
        /// code; every row's TMP_ID drives the preselection.
        /// </summary>
        private void BindData(string _EmpgId)
        {
            IBLWFTemplate _iBLWFTemplate = WFBLFactory.GetWFTemplate();
            IEnvelope _result = new Envelope();
            _result.SetMaster(_EmpgId);
            DataSet _rst = (DataSet)_iBLWFTemplate.GetTempGrpByEmpGrpID(_result).GetMaster();

            if (_rst.Tables[0].Rows.Count > 0)
            {
                txtTitle.Text = _rst.Tables[0].Rows[0]["EMPGRP_TITLE"].ToString();

                // The admin box is ticked for "1" and cleared for any other non-empty tag. An
                // empty tag leaves the box as it was.
                if (!String.IsNullOrEmpty(_rst.Tables[0].Rows[0]["EMPGRP_ADMIN_TAG"].ToString()))
                    if (_rst.Tables[0].Rows[0]["EMPGRP_ADMIN_TAG"].ToString() == "1")
                        chkAdminGroup.Checked = true;
                    else
                        chkAdminGroup.Checked = false;

                if (!String.IsNullOrEmpty(_rst.Tables[0].Rows[0]["EMPGRP_ID"].ToString()))
                    ddl_GroupType.SelectedValue = _rst.Tables[0].Rows[0]["EMPGRP_ID"].ToString();
                // The group type is locked so an edit cannot move the templates to another group.
                ddl_GroupType.Enabled = false;

                CheckCodeTag(_rst.Tables[0].Rows[0]["EMPGRP_CODE"].ToString());
                BindSelectedTemplate(_rst);
            }
        }
        /// <summary>
        /// Selects each list item whose value equals some row's TMP_ID. It never deselects
        /// anything, and rows with an empty TMP_ID are skipped.
        /// </summary>
        private void BindSelectedTemplate(DataSet _ds)
        {
            lsbTemplates.SelectionMode = ListSelectionMode.Multiple;
            foreach (ListItem li in lsbTemplates.Items)
            {
                foreach (System.Data.DataRow row in _ds.Tables[0].Rows)
                {
                    if (!String.IsNullOrEmpty(row["TMP_ID"].ToString()))
                    {
                        if (li.Value == (row["TMP_ID"].ToString()))
                        {
                            li.Selected = true; //Select the item
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes from the list every item whose value matches a selected item, so just-saved
        /// templates cannot be picked again. Example: items A, B, C with B selected gives a
        /// selected set [B], and the list ends as A, C. Items that share a selected value are
        /// removed too.
        /// </summary>
        private void RemoveSelectedTemplate()
        {
            int pos = 0;
            ListBox _tempbx = new ListBox();
            foreach (ListItem li in lsbTemplates.Items)
            {
                if (li.Selected)
                {
                    _tempbx.Items.Insert(pos, li);
                    pos++;
                }
            }
            // Both collections are copied into arrays first, so removing from lsbTemplates.Items
            // does not happen while that same collection is being enumerated.
            ListItemCollection _collection = _tempbx.Items;
            ListItem[] _collection1 = new ListItem[_collection.Count];

            ListItemCollection _collection2 = lsbTemplates.Items;
            ListItem[] _collection3 = new ListItem[_collection2.Count];

            int i = 0;
            int j = 0;
            ListItem _item;

            foreach (Object obj in _collection)
            {
                _item = (ListItem)obj;
                _collection1[i] = _item;
                i++;
            }

            foreach (Object obj in _collection2)
            {
                _item = (ListItem)obj;
                _collection3[j] = _item;
                j++;
            }

            foreach (ListItem litem in _collection3)
            {
                _item = litem;
                foreach (ListItem _itm in _collection1)
                {
                    if (_item.Value == _itm.Value)
                        lsbTemplates.Items.Remove(_item);
                }
            }
        }
        /// <summary>
        /// Builds a set of TMP_ID strings from the employee-group filter and removes list items
        /// with matching values. It uses the same snapshot-then-remove steps as
        /// RemoveSelectedTemplate.
        /// </summary>
        private void FilterTemplate()
        {
            IBLEmployeeGroup _emply = SetupBLFactory.GetEmployeeGroup();
            DataSet eds = (DataSet)_emply.FilterEmployee().GetMaster();

            int pos = 0;
            ListBox _tempbx = new ListBox();
            foreach (System.Data.DataRow row in eds.Tables[0].Rows)
            {
                if (!String.IsNullOrEmpty(row["TMP_ID"].ToString()))
                {
                    // Insert with a string makes an item whose text and value are both the TMP_ID;
                    // only the value is compared later.
                    _tempbx.Items.Insert(pos, row["TMP_ID"].ToString());
                    pos++;
                }
            }
            ListItemCollection _collection = _tempbx.Items;
            ListItem[] _collection1 = new ListItem[_collection.Count];

            ListItemCollection _collection2 = lsbTemplates.Items;
            ListItem[] _collection3 = new ListItem[_collection2.Count];

            int i = 0;
            int j = 0;
            ListItem _item;

            foreach (Object obj in _collection)
            {
                _item = (ListItem)obj;
                _collection1[i] = _item;
                i++;
            }

            foreach (Object obj in _collection2)
            {
                _item = (ListItem)obj;
                _collection3[j] = _item;
                j++;
            }

            foreach (ListItem litem in _collection3)
            {
                _item = litem;
                foreach (ListItem _itm in _collection1)
                {
                    if (_item.Value == _itm.Value)
                        lsbTemplates.Items.Remove(_item);
                }
            }
        }
        /// <summary>
        /// Same removal as FilterTemplate, but the TMP_IDs come from the lookup for the group in
        /// hEMPGID, which must already be set.
        /// </summary>
        private void FilterTemplateForEdit()
        {
            IBLEmployeeGroup _emply = SetupBLFactory.GetEmployeeGroup();
            DataSet eds = (DataSet)_emply.FilterEmployeeById(hEMPGID.Value).GetMaster();

            int pos = 0;
            ListBox _tempbx = new ListBox();
            foreach (System.Data.DataRow row in eds.Tables[0].Rows)
            {
                if (!String.IsNullOrEmpty(row["TMP_ID"].ToString()))
                {
                    _tempbx.Items.Insert(pos, row["TMP_ID"].ToString());
                    pos++;
                }
            }
            ListItemCollection _collection = _tempbx.Items;
            ListItem[] _collection1 = new ListItem[_collection.Count];

            ListItemCollection _collection2 = lsbTemplates.Items;
            ListItem[] _collection3 = new ListItem[_collection2.Count];

            int i = 0;
            int j = 0;
            ListItem _item;

            foreach (Object obj in _collection)
            {
                _item = (ListItem)obj;
                _collection1[i] = _item;
                i++;
            }

            foreach (Object obj in _collection2)
            {
                _item = (ListItem)obj;
                _collection3[j] = _item;
                j++;
            }

            foreach (ListItem litem in _collection3)
            {
                _item = litem;
                foreach (ListItem _itm in _collection1)
                {
                    if (_item.Value == _itm.Value)
                        lsbTemplates.Items.Remove(_item);
                }
            }
        }
        /// <summary>
        /// Builds one detail schema per selected template, all carrying the dropdown's group id,
        /// then inserts or edits depending on the button text.
        /// </summary>
        private void SaveTemplateGroup()
        {
            List<Object> _tgroups = new List<Object>();
            IBLTemplateGroupDetail _iBLTemplateGroup = (IBLTemplateGroupDetail)WFBLFactory.GetTemplateGroup();
            IEnvelope _result = new Envelope();

            int count = 0;
            TemplateGroupDetailSchema _oSchema = new TemplateGroupDetailSchema();

            foreach (ListItem item in lsbTemplates.Items)
            {
                if (item.Selected)
                {
                    _oSchema = new TemplateGroupDetailSchema();
                    _oSchema.TemplateID = item.Value;
                    _oSchema.EmpGroupID = this.ddl_GroupType.SelectedValue;
                    _tgroups.Add(_oSchema);
                }
            }

            // An empty selection stops the save; btnSave_Click shows this message as an error.
            if (_tgroups.Count == 0)
                throw new Exception("Please select Templates.");

            if (btnSave.Text == "Add")
            {
                _result.SetDetail(_tgroups);
                // The group id is read from the last schema built in the loop, which matches every
                // entry since all take the same dropdown value.
                count = _iBLTemplateGroup.InsertEmployeeInGroup(_result, _oSchema.EmpGroupID);
            }
            else
            {
                _result.SetMaster(_oSchema);
                _result.SetDetail(_tgroups);
                count = _iBLTemplateGroup.Edit(_result);
            }

            // Only a returned count of exactly 1 shows a success message; any other count changes
            // nothing on screen.
            if (count == 1)
            {
                if (btnSave.Text == "Add")
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Information);

                    // After an insert the form is reset for the next entry: a fresh code, a blank
                    // title, an unticked admin box and no group type.
                    AutoCodeTag();
                    this.txtTitle.Text = string.Empty;
                    this.chkAdminGroup.Checked = false;
                    // Captured before the reset, because setting SelectedIndex to 0 changes
                    // SelectedValue.
                    string _savedGroupType = this.ddl_GroupType.SelectedValue;
                    this.ddl_GroupType.SelectedIndex = 0;
                    // Saved templates leave the list for non-Alert groups; for Alert groups they
                    // stay available.
                    if (_savedGroupType != "Alert")
                    {
                        RemoveSelectedTemplate();
                    }
                }
                else
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully.", MessageType.Information);
                }
            }
        }
        #region Automatic Code Generation (Methods)
        /// <summary>
        /// Prepares the code field for a new group from the SETUP_EMP_GROUP installation
        /// parameters. A missing table or an empty table leaves the field untouched.
        /// </summary>
        private void AutoCodeTag()
        {
            DataTable _dtbl = UXUtilities.GetInstallationParameter("SETUP_EMP_GROUP");
            if (_dtbl != null)
            {
                if (_dtbl.Rows.Count > 0)
                {
                    AutoTag = _dtbl.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(_dtbl.Rows[0]["PREFIXLENGTH"]);

                    // Automatic mode generates the next EMPGRP_CODE and locks the text box.
                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dtbl.Rows[0]["PREFIX"].ToString(); ;
                            Code = UXUtilities.GenerateCode("SETUP_EMP_GROUP", "EMPGRP_CODE");
                            lblCodePrefix.Text = CodePrefix.ToString();
                            // The box shows only the part after the prefix. Example: PREFIXLENGTH
                            // 3 with a generated code of "GRP0007" shows "0007", and the label
                            // holds the prefix. A generated code shorter than the prefix length
                            // makes Substring throw.
                            txtCode.Text = (Code.Substring(Convert.ToInt32(CodePrefixLength.ToString())));
                        }
                        else
                        {
                            Code = UXUtilities.GenerateCode("SETUP_EMP_GROUP", "EMPGRP_CODE");
                            txtCode.Text = Code.ToString();
                            lblCodePrefix.Visible = false;
                        }

                        txtCode.Enabled = false;
                    }
                    else
                    {
                        // Manual mode shows the prefix label, if any, caps the typed length at
                        // LENGTH and starts with an empty box.
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dtbl.Rows[0]["PREFIX"].ToString();
                            lblCodePrefix.Text = CodePrefix.ToString();
                        }
                        else
                        {
                            lblCodePrefix.Visible = false;
                        }

                        CodeLength = Convert.ToInt32(_dtbl.Rows[0]["LENGTH"]);
                        txtCode.MaxLength = CodeLength;
                        txtCode.Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Shows an existing group's stored code using the same parameter rules as AutoCodeTag,
        /// without generating a new one.
        /// </summary>
        private void CheckCodeTag(string _code)
        {
            DataTable _dtbl = UXUtilities.GetInstallationParameter("SETUP_EMP_GROUP");
            if (_dtbl != null)
            {
                if (_dtbl.Rows.Count > 0)
                {
                    AutoTag = _dtbl.Rows[0]["AUTOTAG"].ToString();
                    CodePrefixLength = Convert.ToInt32(_dtbl.Rows[0]["PREFIXLENGTH"]);

                    if (AutoTag == "true")
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dtbl.Rows[0]["PREFIX"].ToString();
                            Code = _code;
                            lblCodePrefix.Text = CodePrefix.ToString();
                            // In automatic mode the stored code loses its first CodePrefixLength
                            // characters, as in AutoCodeTag.
                            txtCode.Text = (Code.Substring(Convert.ToInt32(CodePrefixLength.ToString())));
                        }
                        else
                        {
                            Code = _code;
                            txtCode.Text = Code.ToString();
                            lblCodePrefix.Visible = false;
                        }
                        txtCode.Enabled = false;
                    }
                    else
                    {
                        if (CodePrefixLength != 0)
                        {
                            CodePrefix = _dtbl.Rows[0]["PREFIX"].ToString();
                            lblCodePrefix.Text = CodePrefix.ToString();
                        }
                        else
                        {
                            lblCodePrefix.Visible = false;
                        }

                        // In manual mode the whole stored code goes into the box, with no prefix
                        // characters removed.
                        txtCode.Text = _code;
                        CodeLength = Convert.ToInt32(_dtbl.Rows[0]["LENGTH"]);
                        txtCode.MaxLength = CodeLength;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Called after saves and from error handlers. It refreshes the save button and redraws the
        /// menus and groups from the M and S query values, and int.Parse throws if either is
        /// missing or not numeric.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(new LinkButton[] { btnSave });
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #endregion



    }
}
