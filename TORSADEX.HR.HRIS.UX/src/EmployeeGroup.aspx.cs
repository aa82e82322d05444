/*
 * Creates or edits one employee group: a code, a title, an admin flag, a group type and the set of
 * employees picked in a multi-select list. On the first request, an EMPGID of "0" means a new
 * group: the list is filled with every employee, the IDs returned by FilterEmployee are removed,
 * and AutoCodeTag proposes a code. Any other EMPGID loads that group through BindData, which fills
 * the header, splits the stored code through CheckCodeTag and preselects the members. Saving
 * builds header and detail schemas and calls Insert when the button reads "Add", otherwise Edit.
 * The code-setup values live in ViewState, so later postbacks see what the first load computed.
 */
#region namespaces

using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Security;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
public partial class EmployeeGroup : BaseClass
{
    private string root = VirtualPathUtility.ToAbsolute("~");


    /// <summary>
    /// All work here runs only on the first request; on postbacks the list contents, selections and
    /// code fields come back from view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            try
            {
                // The list must be filled before BindData or the filters run, because selecting
                // and removing employees both act on the items GetAllEmployees binds.
                OnLoad();
                GetAllEmployees();

                if (Request.QueryString["EMPGID"].ToString() != "0")
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["EMPGID"].ToString()))
                    {
                        // The button text doubles as the mode flag that SaveEmployeeGroup reads:
                        // anything other than "Add" saves through Edit.
                        btnSave.Text = "Save"; imgsave.Src = "../images/tools-icon-3.png";
                        hEMPGID.Value = Request.QueryString["EMPGID"].ToString();
                        BindData(hEMPGID.Value);


                        // For an existing Alert group, the employees returned for this group ID
                        // are taken out of the list after the members have been preselected.
                        if (ddl_GroupType.SelectedIndex > 0)
                        {
                            if (ddl_GroupType.SelectedValue == "Alert")
                            {
                                FilterEmployeeForEdit();
                            }
                        }
                    }
                }
                else
                {

                    // A new group hides every employee returned by FilterEmployee, whatever type
                    // is chosen later, and then gets its code proposed.
                    FilterEmployee();
                    AutoCodeTag();
                }
            }
            catch (Exception ex)
            {
                // A failure in any step above stops the rest of the load, so the form can be
                // partly filled when the message appears.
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

            // The session token and a fixed action ID decide whether the user may save. When the
            // check fails, nothing is saved and the message stays blank.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "9348a423-5543-4d29-9483-24bfb2e835b8"))
            {
                SaveEmployeeGroup();
                RefreshUrl();
            }
        }
        catch (Exception ex)
        {
            // GetExceptionMessage may turn the raw message into a friendlier text; when it returns
            // null, the raw message is shown instead.
            string err = Utilities.GetExceptionMessage(ex.Message);
            if (err != null) Utilities.SetMessage(lblMessage, err, MessageType.Error);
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
            // The M and S menu parameters are carried back so the listing page keeps the same menu
            // state; the listing takes the token from the session.
            Response.Redirect("EmployeeGroupListing.aspx?ClickTag=1&M=" + HttpUtility.UrlEncode(Request.QueryString["M"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]));
        }
        catch (Exception ex)
        {
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            imgsuccess.Visible = false;
            imgerror.Visible = true;
            RefreshUrl();
        }
    }

    /// <summary>
    /// Picking any real type other than Alert rebinds the full employee list, which drops earlier
    /// selections and any filtering. Picking Alert or the placeholder at index 0 leaves the list as
    /// it is.
    /// </summary>
    protected void ddl_GroupType_IndexChanged(object o, EventArgs e)
    {
        if(ddl_GroupType.SelectedIndex > 0)
        {
            if(ddl_GroupType.SelectedValue != "Alert")
            {
                GetAllEmployees();
            }
        }
    }


    #region "Custom Functions"

    /// <summary>
    /// This function contains the contents of the title and context of the grouping/menu page
    /// </summary>
    private void OnLoad()
    {
        // The master page must contain controls with these IDs; the casts and property sets assume
        // both are found.
        HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
        contenttitle.InnerText = "Employee Group";

        HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
        contentcolumn.Visible = true;
        // The S query value must parse as an integer. The first menu argument and the group are
        // fixed here, while RefreshUrl takes them from the M query value.
        UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 3);
        UXUtilities.ShowGroups(Master, 5);
    }

    private void PopulateForm()
    {
        GetAllEmployees();
    }

    /// <summary>
    /// Clearing first means each call replaces the whole list and resets every selection. The items
    /// show EMP_FULLNAME and carry EMP_ID as their value, which is what the filters and the save
    /// compare.
    /// </summary>
    private void GetAllEmployees()
    {
        lsbEmployee.Items.Clear();
        IBLEmployee _iBLEmployee = SetupBLFactory.GetEmployee();
        DataSet dtsemployee = (DataSet)_iBLEmployee.GetEmployeeFullNameForWorkFlow().GetMaster();
        lsbEmployee.DataSource = dtsemployee.Tables[0];
        lsbEmployee.DataTextField = "EMP_FULLNAME";
        lsbEmployee.DataValueField = "EMP_ID";
        lsbEmployee.DataBind();
    }

    /// <summary>
    /// The envelope carries only the group ID. The first row of the result supplies the header
    /// fields, and every row is also read for member EMP_ID values, so an empty result leaves the
    /// form untouched.
    /// </summary>
    private void BindData(string _EmpgId)
    {
        IBLEmployeeGroup _IBLEmployeeGroup = SetupBLFactory.GetEmployeeGroup();
        IEnvelope _IEnvelop = new Envelope();
        _IEnvelop.SetMaster(_EmpgId);
        DataSet dtsGroup = (DataSet)_IBLEmployeeGroup.GetEmpGroupByID(_IEnvelop).GetMaster();

        if (dtsGroup.Tables[0].Rows.Count > 0)
        {
            txtTitle.Text = dtsGroup.Tables[0].Rows[0]["EMPGRP_TITLE"].ToString();

            // The else belongs to the inner if: an empty tag leaves the checkbox as it is, "1"
            // checks it, and any other value clears it.
            if (!string.IsNullOrEmpty(dtsGroup.Tables[0].Rows[0]["EMPGRP_ADMIN_TAG"].ToString()))
            if (dtsGroup.Tables[0].Rows[0]["EMPGRP_ADMIN_TAG"].ToString() == "1")
                chkAdminGroup.Checked = true;
            else
                chkAdminGroup.Checked = false;

            // The stored type is applied only when present; otherwise the combo box keeps its
            // default selection.
            if (!string.IsNullOrEmpty(dtsGroup.Tables[0].Rows[0]["EMPGRP_GROUP_TYPE"].ToString()))
            ddl_GroupType.SelectedValue = dtsGroup.Tables[0].Rows[0]["EMPGRP_GROUP_TYPE"].ToString();

            CheckCodeTag(dtsGroup.Tables[0].Rows[0]["EMPGRP_CODE"].ToString());


            BindSelectedEmployee(dtsGroup);
        }
    }

    /// <summary>
    /// Each list item is compared against every row, so the cost is items times rows. Rows with an
    /// empty EMP_ID are skipped. Items with no matching row keep whatever selection they already
    /// had, so a row-less ID just selects nothing.
    /// </summary>
    private void BindSelectedEmployee(DataSet _ds)
    {
        lsbEmployee.SelectionMode = ListSelectionMode.Multiple;

        foreach (ListItem li in lsbEmployee.Items)
        {
            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                if (!string.IsNullOrEmpty(dr["EMP_ID"].ToString()))
                {
                    if (li.Value == dr["EMP_ID"].ToString())
                    {
                        li.Selected = true;
                    }
                }
            }

        }
    }

    /// <summary>
    /// Removes from the employee list every item whose value matches a selected one. The selected
    /// items are gathered in a scratch ListBox, and both collections are copied to arrays first
    /// because removing from lsbEmployee.Items while enumerating it would throw. With items A, B
    /// and C and only B selected, the arrays are [B] and [A, B, C], and the list ends as A, C.
    /// </summary>
    private void RemoveSelectedEmployee()
    {
        int index = 0;
        System.Web.UI.WebControls.ListBox _ListBox = new System.Web.UI.WebControls.ListBox();
        foreach (ListItem li in lsbEmployee.Items)
        {
            if (li.Selected)
            {
                // Inserting at a growing index appends, so the scratch list keeps the original
                // order.
                _ListBox.Items.Insert(index, li);
                index++;
            }
        }

        ListItemCollection list1 = _ListBox.Items;
        ListItem[] Selected_Item = new ListItem[list1.Count];
        ListItemCollection list2 = lsbEmployee.Items;
        ListItem[] Source_Item = new ListItem[list2.Count];

        int temp1 = 0;
        int temp2 = 0;
        foreach (ListItem li in list1)
        {
            Selected_Item[temp1] = li;
            temp1++;
        }
        foreach (ListItem li in list2)
        {
            Source_Item[temp2] = li;
            temp2++;
        }

        // The loop walks the array copy, so removals do not disturb the enumeration over the live
        // collection.
        foreach (ListItem li2 in Source_Item)
        {
            foreach (ListItem li in Selected_Item)
            {
                if (li2.Value == li.Value)
                    lsbEmployee.Items.Remove(li2);
            }
        }
    }

    /// <summary>
    /// The same copy-then-remove pattern, except the IDs to hide come from the business layer. If
    /// it returns 12 and 40, list items with values 12 and 40 disappear and the rest stay in order.
    /// Empty IDs are ignored.
    /// </summary>
    private void FilterEmployee()
    {
        IBLEmployeeGroup _IBLEmployeeGroup = SetupBLFactory.GetEmployeeGroup();
        DataSet dtsFilterEmployee = (DataSet)_IBLEmployeeGroup.FilterEmployee().GetMaster();

        int index = 0;
        System.Web.UI.WebControls.ListBox _ListBox = new System.Web.UI.WebControls.ListBox();
        foreach (DataRow dr in dtsFilterEmployee.Tables[0].Rows)
        {
            if(!string.IsNullOrEmpty(dr["EMP_ID"].ToString()))
            {
                // Insert with a string makes a ListItem whose text and value are both the ID, so
                // the later comparison on Value matches EMP_ID.
                _ListBox.Items.Insert(index, dr["EMP_ID"].ToString());
                index++;
            }
        }

        ListItemCollection list1 = _ListBox.Items;
        ListItem[] Selected_Item = new ListItem[list1.Count];
        ListItemCollection list2 = lsbEmployee.Items;
        ListItem[] Source_Item = new ListItem[list2.Count];

        int temp1 = 0;
        int temp2 = 0;
        foreach (ListItem li in list1)
        {
            Selected_Item[temp1] = li;
            temp1++;
        }
        foreach (ListItem li in list2)
        {
            Source_Item[temp2] = li;
            temp2++;
        }

        foreach (ListItem li2 in Source_Item)
        {
            foreach (ListItem li in Selected_Item)
            {
                if(li2.Value == li.Value)
                lsbEmployee.Items.Remove(li2);
            }
        }
        
    }

    /// <summary>
    /// Same as FilterEmployee, but the IDs to hide are those returned for the group held in
    /// hEMPGID. BindData must therefore have set that field first.
    /// </summary>
    private void FilterEmployeeForEdit()
    {
        IBLEmployeeGroup _IBLEmployeeGroup = SetupBLFactory.GetEmployeeGroup();
        DataSet dtsFilterEmployee = (DataSet)_IBLEmployeeGroup.FilterEmployeeById(hEMPGID.Value).GetMaster();

        int index = 0;
        System.Web.UI.WebControls.ListBox _ListBox = new System.Web.UI.WebControls.ListBox();
        foreach (DataRow dr in dtsFilterEmployee.Tables[0].Rows)
        {
            if(!string.IsNullOrEmpty(dr["EMP_ID"].ToString()))
            {
                _ListBox.Items.Insert(index, dr["EMP_ID"].ToString());
                index++;
            }
        }

        ListItemCollection list1 = _ListBox.Items;
        ListItem[] Selected_Item = new ListItem[list1.Count];
        ListItemCollection list2 = lsbEmployee.Items;
        ListItem[] Source_Item = new ListItem[list2.Count];

        int temp1 = 0;
        int temp2 = 0;
        foreach (ListItem li in list1)
        {
            Selected_Item[temp1] = li;
            temp1++;
        }
        foreach (ListItem li in list2)
        {
            Source_Item[temp2] = li;
            temp2++;
        }

        foreach (ListItem li2 in Source_Item)
        {
            foreach (ListItem li in Selected_Item)
            {
                if (li2.Value == li.Value)
                    lsbEmployee.Items.Remove(li2);
            }
        }

    }

    /// <summary>
    /// The checks run in this order, and each throws an exception whose message btnSave_Click
    /// shows: an empty code, an existing group for the chosen type when adding, and no employee
    /// selected. Nothing is sent to Insert or Edit until all three pass.
    /// </summary>
    private void SaveEmployeeGroup()
    {
        List<Object> _List = new List<object>();
        IBLEmployeeGroup _IBLEmployeeGroup = SetupBLFactory.GetEmployeeGroup();
        IEnvelope _IEnvelop = new Envelope();
        int status = 0;

        EmployeeGroupSchema _EmpGrpSchema = new EmployeeGroupSchema();

        if (string.IsNullOrEmpty(txtCode.Text))
            throw new Exception("Code can not be empty.");

        // The stored code is the prefix label followed by the typed part. With prefix "EG" and
        // text "0007", the saved code is "EG0007", the same shape CheckCodeTag later splits back
        // apart.
        _EmpGrpSchema.EmpGroupCode = lblCodePrefix.Text + txtCode.Text;

        _EmpGrpSchema.EmpGroupTitle = txtTitle.Text;
        if (chkAdminGroup.Checked)
            _EmpGrpSchema.AdminGroupTag = 1;
        else
            _EmpGrpSchema.AdminGroupTag = 0;

        // At the placeholder index 0, GroupType is left at the schema's default.
        if(ddl_GroupType.SelectedIndex > 0)
        {
            _EmpGrpSchema.GroupType = ddl_GroupType.SelectedValue.ToString();

        }

        // This check runs only for a new group with a type chosen. Any row CheckAdminGroup returns
        // for the selected type blocks the insert.
        if (btnSave.Text == "Add" && ddl_GroupType.SelectedIndex >0)
        {
            DataSet dsAdmingroup = (DataSet)_IBLEmployeeGroup.CheckAdminGroup(ddl_GroupType.SelectedValue).GetMaster();
            if (dsAdmingroup.Tables[0].Rows.Count > 0)
                throw new Exception("There is already one admin group exist.you cannot make another.");
        }

        ListItemCollection lstItemCollection = lsbEmployee.Items;
        EmployeeGroupDetailSchema _EmpGrpDtl;
        // Only selected items become detail rows, one per employee, each holding just the
        // EmployeeID.
        foreach (ListItem _item in lstItemCollection)
        {
            if (_item.Selected == true)
            {
                _EmpGrpDtl = new EmployeeGroupDetailSchema();
                _EmpGrpDtl.EmployeeID = _item.Value;
                _List.Add(_EmpGrpDtl);
            }
        }

        if (_List.Count == 0)
            throw new Exception("Please select Employees.");

        // Both calls send the header as the envelope master and the employee list as its detail.
        // Edit also needs the group ID from the hidden field.
        if (btnSave.Text == "Add")
        {
            _IEnvelop.SetMaster(_EmpGrpSchema);
            _IEnvelop.SetDetail(_List);
            status = _IBLEmployeeGroup.Insert(_IEnvelop);
        }
        else
        {
            _EmpGrpSchema.EmpGroupID = hEMPGID.Value;
            _IEnvelop.SetMaster(_EmpGrpSchema);
            _IEnvelop.SetDetail(_List);
            status = _IBLEmployeeGroup.Edit(_IEnvelop);
        }
        // Only a status of 1 gives feedback. Any other value returns quietly, with the message
        // left blank by btnSave_Click.
        if (status == 1)
        {
            if (btnSave.Text == "Add")
            {
                imgerror.Visible = false;
                imgsuccess.Visible = true;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Information);
                // After an insert, the form is reset for the next group: a fresh code is proposed,
                // the title and admin flag are cleared, and the type returns to the placeholder.
                AutoCodeTag();
                txtTitle.Text = string.Empty;
                chkAdminGroup.Checked = false;
                string _savedGroupType = ddl_GroupType.SelectedValue;
                ddl_GroupType.SelectedIndex = 0;
             
                // The type just saved is tested, not the reset one. When it is not Alert, the
                // saved members are removed from the list.
                if (_savedGroupType != "Alert")
                {
                    RemoveSelectedEmployee();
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

    /// <summary>
    /// Reads the SETUP_EMP_GROUP setup row. When AUTOTAG is "true", a generated code fills the form
    /// and the textbox is locked. Otherwise the user types the code, limited to LENGTH characters,
    /// behind the prefix label. A missing table or row changes nothing.
    /// </summary>
    private void AutoCodeTag()
    {
        DataTable dt = UXUtilities.GetInstallationParameter("SETUP_EMP_GROUP");
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                // The comparison is exact and case-sensitive, so only the string "true" turns on
                // generated codes.
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        // With PREFIXLENGTH 3, prefix "GRP" and a generated "GRP0012", the label
                        // shows "GRP" and the textbox "0012", and saving puts them back together
                        // as "GRP0012".
                        CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                        Code = UXUtilities.GenerateCode("SETUP_EMP_GROUP", "EMPGRP_CODE");
                        lblCodePrefix.Text = CodePrefix.ToString();
                        txtCode.Text = Code.Substring(Convert.ToInt32(CodePrefixLength.ToString())); ;
                    }
                    else
                    {
                        // Without a prefix, the whole generated code goes in the textbox and the
                        // label is hidden.
                        Code = UXUtilities.GenerateCode("SETUP_EMP_GROUP", "EMPGRP_CODE");
                        txtCode.Text = Code.ToString();
                        lblCodePrefix.Visible = false;
                    }
                    txtCode.Enabled = false;
                }
                else
                {
                    if (CodePrefixLength != 0)
                    {
                        CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                        lblCodePrefix.Text = CodePrefix.ToString();
                    }
                    else
                    {
                        lblCodePrefix.Visible = false;
                    }
                    CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                    txtCode.MaxLength = CodeLength;
                    txtCode.Text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Works like AutoCodeTag but splits an existing code instead of generating one, so an edited
    /// group shows the same prefix and editable part as a new one. The same values are written to
    /// ViewState.
    /// </summary>
    private void CheckCodeTag(string _code)
    {
        DataTable dt = UXUtilities.GetInstallationParameter("SETUP_EMP_GROUP");
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                AutoTag = dt.Rows[0]["AUTOTAG"].ToString();
                CodePrefixLength = Convert.ToInt32(dt.Rows[0]["PREFIXLENGTH"]);
                if (AutoTag == "true")
                {
                    if (CodePrefixLength != 0)
                    {
                        CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                        Code = _code;
                        lblCodePrefix.Text = CodePrefix.ToString();
                        // In generated mode, the first PREFIXLENGTH characters are dropped from
                        // the stored code, whatever they are.
                        txtCode.Text = Code.Substring(Convert.ToInt32(CodePrefixLength.ToString()));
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
                        CodePrefix = dt.Rows[0]["PREFIX"].ToString();
                        lblCodePrefix.Text = CodePrefix.ToString();
                    }
                    else
                    {
                        lblCodePrefix.Visible = false;
                    }
                    // In manual mode, the prefix is stripped only when the code really starts with
                    // it: with prefix "EG", "EG0007" shows "0007", while "X1" stays "X1".
                    txtCode.Text = (CodePrefixLength != 0 && _code.StartsWith(CodePrefix)) ? _code.Substring(CodePrefix.Length) : _code;
                    CodeLength = Convert.ToInt32(dt.Rows[0]["LENGTH"]);
                    txtCode.MaxLength = CodeLength;
                }
            }
        }
    }

    /// <summary>
    /// Called after a save or an error so the save button and the master page menus are set up
    /// again. The M and S query values must parse as integers.
    /// </summary>
    private void RefreshUrl()
    {
        UXUtilities.Refresh(new LinkButton[] {btnSave});
        UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
        UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
    }
    #endregion

    #region properties
    /// <summary>
    /// Kept in ViewState so a value set on the first load survives postbacks; null when never set.
    /// </summary>
    public string Code
    {
        get
        {
            if (ViewState["Code"] != null)
            {
                string _Code = (string)ViewState["Code"];
                if (_Code != null)
                {
                    return _Code;
                }
                else
                { return null; }
            }
            else
            {
                return null;
            }
        }
        set
        {
            ViewState["Code"] = value;
        }
    }

    public string CodePrefix
    {
        get
        {
            if (ViewState["CodePrefix"] != null)
            {
                string _CodePrefix = (string)ViewState["CodePrefix"];
                if (_CodePrefix != null)
                {
                    return _CodePrefix;
                }
                else
                { return null; }
            }
            else
            {
                return null;
            }
        }
        set
        {
            ViewState["CodePrefix"] = value;
        }
    }

    /// <summary>
    /// Stored as a boxed int in ViewState; reads 0 when never set.
    /// </summary>
    public int CodeLength
    {
        get
        {
            if (ViewState["CodeLength"] != null)
            {
                int _CodeLength = (int)ViewState["CodeLength"];
                if (_CodeLength != 0)
                {
                    return _CodeLength;
                }
                else
                { return 0; }
            }
            else
            {
                return 0;
            }
        }
        set
        {
            ViewState["CodeLength"] = value;
        }
    }

    /// <summary>
    /// Holds the raw AUTOTAG text from the setup row; null until AutoCodeTag or CheckCodeTag has
    /// run.
    /// </summary>
    public string AutoTag
    {
        get
        {
            if (ViewState["AutoTag"] != null)
            {
                string _AutoTag = (string)ViewState["AutoTag"];

                return _AutoTag;
            }
            else
            {
                return null;
            }
        }
        set
        {
            ViewState["AutoTag"] = value;
        }
    }

    /// <summary>
    /// 0 either means "no prefix" in the setup or that no setup row was read; both cases hide the
    /// prefix label.
    /// </summary>
    public int CodePrefixLength
    {
        get
        {
            if (ViewState["CodePrefixLength"] != null)
            {
                int _CodePrefixLength = (int)ViewState["CodePrefixLength"];
                if (_CodePrefixLength != 0)
                {
                    return _CodePrefixLength;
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
        }
        set
        {
            ViewState["CodePrefixLength"] = value;
        }
    }
    #endregion
}
}
