#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

using Telerik.Web.UI;
#endregion

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        #region Controls

        /// <summary>
        /// ASP.NET assigns each of these protected fields to the server control with the same ID
        /// when the page is built, so renaming one here without renaming the control leaves the
        /// field null.
        /// </summary>
        protected RadAjaxManager RadAjaxManager1;
        protected Label lblHeading;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected HtmlInputHidden hDsg_id;
        protected HtmlInputHidden hDsg_Code;
        /// <summary>
        /// Holds the DesignationInJobProfile app setting for the life of the page; "1" shows the
        /// designation row and loads its combo, "0" generates designation codes automatically, and
        /// any other value does neither.
        /// </summary>
        protected HtmlInputHidden hDesignationTag;
        /// <summary>
        /// Holds the HTML-encoded Copyto query value; when it is non-empty and lblJDID is empty,
        /// saving takes the copy path.
        /// </summary>
        protected Label lblCopy;
        protected Label SectionGrid1Col2;
        protected Label SectionGrid2Col2;
        protected Label SectionGrid3Col2;
        protected Label SectionGrid4Col2;
        protected Label SectionGrid5Col2;
        protected HtmlImage imgedit;
        protected LinkButton SaveChanges;
        protected HtmlImage img1;
        protected LinkButton btnBack;
        protected RadTabStrip rdTab_JD;
        protected RadMultiPage RadMultiPage1;
        protected RadPageView rdpv_BasicInfo;
        /// <summary>
        /// Holds the current job description ID, which every section grid passes to the business
        /// object both to load rows and to tag new, edited or deleted detail rows.
        /// </summary>
        protected Label lblJDID;
        protected Label lblJobCode;
        protected Label Label1;
        protected RadTextBox txtJobCodePrefix;
        protected RadTextBox txtJobCode;
        protected CheckBox chkActive;
        protected Label lblDepartment;
        protected Label Label2;
        protected RadComboBox ddlDepartments;
        protected Label lblEmployeeGrade;
        protected Label Label3;
        protected RadComboBox ddlEmployeeGrade;
        protected HtmlGenericControl divJDImage;
        protected System.Web.UI.WebControls.Image JDimg;
        protected HtmlAnchor anchorID;
        protected LinkButton lnkRemove;
        protected Label Label9;
        protected Label Label10;
        protected RadComboBox ddlLocation;
        protected Label Label11;
        protected Label Label12;
        protected RadComboBox ddlSection;
        protected Label lblFunctionalArea;
        protected RadComboBox ddlFunctionalArea;
        protected Label lblJobTitle;
        protected Label Label4;
        protected RadComboBox ddlJobTitle;
        protected HtmlTableRow trDesignation;
        protected Label lblDesignation;
        protected Label Label5;
        protected RadComboBox ddlDesignation;
        protected Label Label8;
        protected Label Label7;
        protected RadTextBox txt_Hierarchy;
        protected Label lblJobDesc;
        protected Label Label6;
        protected RadTextBox txtJobDesc;
        protected Label lblRemarks;
        protected RadTextBox txtRemarks;
        protected Label lblReportto;
        protected Label lblAdministrative;
        protected RadComboBox ddlAdministrative;
        protected Label lblFunctional;
        protected RadComboBox ddlFunctional;
        protected HtmlGenericControl tabsLine;
        protected RadPageView rdpv_OtherDetails;
        protected HtmlGenericControl dvotherdetials;
        protected HtmlGenericControl divjdSection1;
        protected Label lblTitle;
        protected Label lblColumn1Title;
        protected Label lblColumn2Title;
        protected UpdatePanel UpdatePanel11;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected RadAjaxPanel RadAjaxPanel1;
        /// <summary>
        /// First of five section grids; each one loads by its own sort order (1 to 5), so the grid
        /// and the sort order must stay paired.
        /// </summary>
        protected RadGrid gvJDSection1;
        protected HtmlGenericControl divjdSection2;
        protected Label lblTitle2;
        protected Label lblColumn1Title2;
        protected Label lblColumn2Title2;
        protected UpdatePanel UpdatePanel12;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel2;
        protected RadAjaxPanel RadAjaxPanel2;
        protected RadGrid gvJDSection2;
        protected HtmlGenericControl divjdSection3;
        protected Label lblTitle3;
        protected Label lblColumn1Title3;
        protected Label lblColumn2Title3;
        protected UpdatePanel UpdatePanel13;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel3;
        protected RadAjaxPanel RadAjaxPanel3;
        protected RadGrid gvJDSection3;
        protected HtmlGenericControl divjdSection4;
        protected Label lblTitle4;
        protected Label lblColumn1Title4;
        protected Label lblColumn2Title4;
        protected UpdatePanel UpdatePanel14;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel4;
        protected RadAjaxPanel RadAjaxPanel4;
        protected RadGrid gvJDSection4;
        protected HtmlGenericControl divjdSection5;
        protected Label lblTitle5;
        protected Label lblColumn1Title5;
        protected Label lblColumn2Title5;
        protected UpdatePanel UpdatePanel15;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel5;
        protected RadAjaxPanel RadAjaxPanel5;
        protected RadGrid gvJDSection5;
        protected RadPageView rdpv_KeyCriteria;
        protected HtmlGenericControl dvKeyCriteria;
        protected Label lblMinAge;
        protected RadComboBox ddlMinAge;
        protected Label lblMaxAge;
        protected RadComboBox ddlMaxAge;
        protected Label lblGender;
        protected RadComboBox ddlGender;
        protected Label lblMaritalStatus;
        protected RadComboBox ddlMaritalStatus;
        protected Label skill;
        protected UpdatePanel UpdatePanel5;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel6;
        protected RadAjaxPanel RadAjaxPanel6;
        protected RadGrid gvKeyCriteria;
        protected RadPageView rdpv_Qualification;
        protected HtmlGenericControl dvQualification;
        protected UpdatePanel UpdatePanel6;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel7;
        protected RadAjaxPanel RadAjaxPanel7;
        protected RadGrid gvQualification;
        protected RadPageView rdpv_Experience;
        protected HtmlGenericControl dvExperience;
        protected UpdatePanel UpdatePanel7;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel8;
        protected RadAjaxPanel RadAjaxPanel8;
        protected RadGrid gvExperience;
        protected RadPageView rdpv_Language;
        protected HtmlGenericControl dvLanguage;
        protected UpdatePanel UpdatePanel9;
        protected RadAjaxLoadingPanel RadAjaxLoadingPanel9;
        protected RadAjaxPanel RadAjaxPanel9;
        protected RadGrid gvLanguage;

        #endregion

        /// <summary>
        /// Job code kept in ViewState so it survives postbacks; reads null until something assigns
        /// it.
        /// </summary>
        public string Code
        {
            get
            {
                if (this.ViewState["Code"] != null)
                {
                    string strCode = (String)this.ViewState["Code"];
                    if (strCode != null)
                        return strCode;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["Code"] = value;
            }
        }
        /// <summary>
        /// Job code prefix kept in ViewState; reads null when unset.
        /// </summary>
        public string CodePrefix
        {
            get
            {
                if (this.ViewState["CodePrefix"] != null)
                {
                    string strCodePrefix = (String)this.ViewState["CodePrefix"];
                    if (strCodePrefix != null)
                        return strCodePrefix;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["CodePrefix"] = value;
            }
        }
        /// <summary>
        /// Code length kept in ViewState; an unset entry reads as 0, and a stored 0 also reads as
        /// 0, so callers cannot tell the two apart.
        /// </summary>
        public int CodeLength
        {
            get
            {
                if (this.ViewState["CodeLength"] != null)
                {
                    // The unboxing cast requires the stored object to be an int, which the setter
                    // guarantees as long as only this property writes the key.
                    int intCodeLength = (int)this.ViewState["CodeLength"];
                    if (intCodeLength != 0)
                        return intCodeLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodeLength"] = value;
            }
        }
        /// <summary>
        /// Auto-code tag kept in ViewState; unlike Code it returns the stored string directly, and
        /// null when unset.
        /// </summary>
        public string AutoTag
        {
            get
            {
                if (this.ViewState["AutoTag"] != null)
                {
                    string strAutoTag = (String)this.ViewState["AutoTag"];
                    return strAutoTag;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["AutoTag"] = value;
            }
        }
        /// <summary>
        /// Job code prefix length kept in ViewState; reads 0 when unset.
        /// </summary>
        public int CodePrefixLength
        {
            get
            {
                if (this.ViewState["CodePrefixLength"] != null)
                {
                    int CodePrefixLength = (int)this.ViewState["CodePrefixLength"];
                    if (CodePrefixLength != 0)
                        return CodePrefixLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["CodePrefixLength"] = value;
            }
        }
        /// <summary>
        /// Designation code, kept under its own ViewState key so it stays separate from the job
        /// code.
        /// </summary>
        public string DesigCode
        {
            get
            {
                if (this.ViewState["DesigCode"] != null)
                {
                    string strCode = (String)this.ViewState["DesigCode"];
                    if (strCode != null)
                        return strCode;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["DesigCode"] = value;
            }
        }
        /// <summary>
        /// Designation code prefix kept in ViewState; reads null when unset.
        /// </summary>
        public string DesigCodePrefix
        {
            get
            {
                if (this.ViewState["DesigCodePrefix"] != null)
                {
                    string strCodePrefix = (String)this.ViewState["DesigCodePrefix"];
                    if (strCodePrefix != null)
                        return strCodePrefix;
                    else
                        return null;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["DesigCodePrefix"] = value;
            }
        }
        /// <summary>
        /// Designation auto-code tag kept in ViewState; reads null when unset.
        /// </summary>
        public string DesigAutoTag
        {
            get
            {
                if (this.ViewState["DesigAutoTag"] != null)
                {
                    string strAutoTag = (String)this.ViewState["DesigAutoTag"];
                    return strAutoTag;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["DesigAutoTag"] = value;
            }
        }
        /// <summary>
        /// Designation prefix length kept in ViewState; reads 0 when unset.
        /// </summary>
        public int DesigCodePrefixLength
        {
            get
            {
                if (this.ViewState["DesigCodePrefixLength"] != null)
                {
                    int CodePrefixLength = (int)this.ViewState["DesigCodePrefixLength"];
                    if (CodePrefixLength != 0)
                        return CodePrefixLength;
                    else
                        return 0;
                }
                else
                    return 0;
            }
            set
            {
                this.ViewState["DesigCodePrefixLength"] = value;
            }
        }
        
        
        
        /// <summary>
        /// Refreshed by the Copy getter on each successful read; the setter writes only ViewState
        /// and leaves this field untouched.
        /// </summary>
        string _strCopy;

        /// <summary>
        /// Copy source from the Copyto query value, stored under the key "_strCopy" so it survives
        /// later postbacks such as the save click.
        /// </summary>
        public string Copy
        {
            get
            {
                if (this.ViewState["_strCopy"] != null)
                {
                    _strCopy = (string)this.ViewState["_strCopy"];
                    return _strCopy;
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["_strCopy"] = value;
            }
        }

        #region PageEvents

        /// <summary>
        /// Runs on every request; the client-side handlers and the SaveChanges URL are reapplied
        /// each time, while data loading and mode selection happen only on the first, non-postback
        /// request.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            string strFuncArea = string.Empty, strDept = string.Empty, strJobTitle = string.Empty;

            if (ddlFunctionalArea.SelectedIndex > 0)
                strFuncArea = ddlFunctionalArea.SelectedItem.Text;
            if (ddlDepartments.SelectedIndex > 0)
                strDept = ddlDepartments.SelectedItem.Text;
            if (ddlJobTitle.SelectedIndex > 0)
                strJobTitle = ddlJobTitle.SelectedItem.Text;

            // Each of the three combos calls the same client function with all three client IDs,
            // so a change to functional area, department or job title triggers the same job-title
            // lookup in the browser; return false keeps the change from posting back.
            ddlFunctionalArea.Attributes.Add("onchange", "GetJobPositionTitle('" + ddlFunctionalArea.ClientID + "','" + ddlDepartments.ClientID + "','" + ddlJobTitle.ClientID + "'); return false;");
            ddlDepartments.Attributes.Add("onchange", "GetJobPositionTitle('" + ddlFunctionalArea.ClientID + "','" + ddlDepartments.ClientID + "','" + ddlJobTitle.ClientID + "'); return false;");
            ddlJobTitle.Attributes.Add("onchange", "GetJobPositionTitle('" + ddlFunctionalArea.ClientID + "','" + ddlDepartments.ClientID + "','" + ddlJobTitle.ClientID + "'); return false;");


            if (!IsPostBack)
            {
                // The setting is read once and kept in a hidden input, so later postbacks compare
                // hDesignationTag.Value instead of reading the configuration again.
                hDesignationTag.Value = System.Configuration.ConfigurationManager.AppSettings["DesignationInJobProfile"].ToString();
                
                // Lookup combos are filled before any record is bound, so BindData can select
                // existing values in them.
                GetMaritalStatus();
                GetGender();
                GetDepartments();
                GetLocations();
                GetSections();
                GetFunctionalAreas();
                GetJobTitle();
                GetGrade();
                GetJobDescription();
                // Only "1" loads designations and shows their row; every other value hides the
                // row.
                if (hDesignationTag.Value == "1")
                {
                    GetDesignation();
                    trDesignation.Style["display"] = "";
                }
                else
                    trDesignation.Style["display"] = "none";                
                PopulateMaxMinAgeCombo();

                // View rights are checked with the session token, a fixed page key and the full
                // query string before any record is bound.
                UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "de204aea-45e1-44de-b418-6810b84caa4a", Request.QueryString.ToString());

                OnLoad();
                // The heading is set before BindData, and the test below treats the page as new
                // only while the text still reads exactly "New Job Position"; any other text sends
                // it to SetAllTabs.
                lblHeading.Text = "New Job Position";
                if (Request.QueryString["id"] != null)
                    BindData(Request.QueryString["id"]);

                if (lblHeading.Text == "New Job Position")
                {
                    // New records get a generated job code, and a generated designation code only
                    // when designations come from code generation ("0") rather than from the
                    // combo.
                    AutoCodeTag();
                    if (hDesignationTag.Value == "0")
                        DesignationAutoCodeTag();

                    imgedit.Src = "../images/tools-icon-1.png";
                    // Tabs beyond basic info stay disabled until the record exists.
                    EnableDisableTabs(false);
                    // The image block is hidden only for an explicit id of "0", not when id is
                    // absent.
                    if (Request.QueryString["id"] == "0")
                    {
                        divJDImage.Style.Add("Display", "none");
                    }
                }
                else
                {
                    SetAllTabs();
                }


                //Copy to functionality
                if (Request.QueryString["Copyto"] != null)
                {
                    // Copy mode regenerates codes even after BindData has loaded the source
                    // record, so the copy gets fresh codes rather than the source's.
                    AutoCodeTag();
                    if (hDesignationTag.Value == "0")
                        DesignationAutoCodeTag();
                    Copy = Request.QueryString["Copyto"].ToString();
                    // Clearing lblJDID here, together with the non-empty lblCopy below, is what
                    // makes SaveChanges_Click call SaveRecordWithCopy instead of SaveRecord.
                    lblJDID.Text = string.Empty;

                    lblCopy.Text = HttpUtility.HtmlEncode(Request.QueryString["Copyto"].ToString());
                    // All nine grids are disabled in copy mode, so detail rows cannot be added
                    // before the copy is saved.
                    gvJDSection1.Enabled = false;
                    gvJDSection2.Enabled = false;
                    gvJDSection3.Enabled = false;
                    gvJDSection4.Enabled = false;
                    gvJDSection5.Enabled = false;
                    gvKeyCriteria.Enabled = false;
                    gvQualification.Enabled = false;
                    gvExperience.Enabled = false;
                    gvLanguage.Enabled = false;
                }
            }


            // After Refresh, "&id=0" is appended when the URL has no "id"; Contains matches those
            // two letters anywhere in the URL, not only as a parameter name.
            UXUtilities.Refresh(SaveChanges);
            if (!SaveChanges.PostBackUrl.Contains("id"))
            {
                SaveChanges.PostBackUrl = SaveChanges.PostBackUrl + "&id=0";
            }
        }

        #endregion

        #region Button

        /// <summary>
        /// Chooses copy-save or normal save from two labels, then refreshes the button URL and
        /// master menus; any exception is turned into an error message instead of leaving the page.
        /// </summary>
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Example: opened with Copyto=X, lblCopy reads "X" and lblJDID is empty, so the
                // copy save runs; once a save fills lblJDID, later clicks use SaveRecord.
                if (lblCopy.Text != string.Empty && lblJDID.Text == string.Empty)
                {
                    SaveRecordWithCopy();
                }
                else
                    SaveRecord();
                
                UXUtilities.Refresh(SaveChanges);
               if (!SaveChanges.PostBackUrl.Contains("id"))
               {
                   SaveChanges.PostBackUrl = SaveChanges.PostBackUrl + "&id=0";
               }
                
             
                
                // Menus are shown using the numeric S query value; a missing or non-numeric S
                // makes the parse throw.
                UXUtilities.ShowMenus(this.Master, 0, int.Parse(Request.QueryString["S"].ToString()));
                UXUtilities.ShowGroups(this.Master, 0);
            }
            catch (Exception ex)
            {
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                // A mapped friendly message is preferred; when GetExceptionMessage returns null
                // the raw exception text is shown, cut to its first 60 characters (a 75-character
                // message shows characters 0 to 59).
                string str = Utilities.GetExceptionMessage(ex.Message);

                if (str != null)
                    Utilities.SetMessage(this.lblMessage, str, MessageType.Error);
                else
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                    if (this.lblMessage.Text.Length > 60)
                        this.lblMessage.Text = this.lblMessage.Text.Substring(0, 60);
                }
                // The catch repeats the URL and menu refresh so the page looks the same after a
                // failed save as after a successful one.
                UXUtilities.Refresh(SaveChanges);
                    if (!SaveChanges.PostBackUrl.Contains("id"))
                    {
                      SaveChanges.PostBackUrl = SaveChanges.PostBackUrl + "&id=0";
                    }
                    UXUtilities.ShowMenus(this.Master, 0, int.Parse(Request.QueryString["S"].ToString()));
                    UXUtilities.ShowGroups(this.Master, 0);
            }
        }
        /// <summary>
        /// Returns to the job listing, forwarding the M and S query values and passing the session
        /// token as sys.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
           string _strToken = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
           Response.Redirect("JDListing.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + _strToken);

        }
        #endregion

        #region Grids

        #region JD Section 1

        /// <summary>
        /// Loads the rows for sort order 1 of the job description in lblJDID and binds the first
        /// returned table; Telerik calls this whenever the grid needs data, including after
        /// rebinds.
        /// </summary>
        protected void gvJDSection1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            IBLJDSection _iJDSection1 = ProfileBLFactory.GetJDSection();
            IEnvelope _iEnvelope = new Envelope();
            DataSet ds = (DataSet)_iJDSection1.GetJDSectionBySorOrder(1, true, this.lblJDID.Text).GetMaster();
            this.gvJDSection1.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Deletes one detail row of section 1, identified by the JDSECTIONDETAIL_ID data key of
        /// the clicked row.
        /// </summary>
        protected void gvJDSection1_DeleteCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // The message and both status images are reset first, so a result other than 1 leaves
            // the page with no message at all.
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            GridDataItem dataItem = (GridDataItem)e.Item;
            // The key is read outside the try, so a missing key value raises past the handler's
            // catch; the int.Parse further down sits inside the try and is caught.
            string JDSectionDetailID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();

            IBLJDSection _iJDSectionIBL = ProfileBLFactory.GetJDSection();
            IEnvelope _iEnvelope = new Envelope();
            JDSectionDetailSchema _iJDSectionDetailSchema = new JDSectionDetailSchema();

            try
            {
                _iJDSectionDetailSchema.JDSectionDetailID = int.Parse(JDSectionDetailID);
                _iJDSectionDetailSchema.JobDescriptionID = lblJDID.Text;
                _iEnvelope.SetMaster(_iJDSectionDetailSchema);
                // Success is reported only when the business object returns exactly 1.
                int intResult = _iJDSectionIBL.RemoveJDSectionDetail(_iEnvelope);
                if (intResult == 1)
                {
                    Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, "Unable to Delete JD Section. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles only the AddNew command, raised from the footer row, where the two add textboxes
        /// live.
        /// </summary>
        protected void gvJDSection1_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    // The two textboxes sit in different columns, found by the column unique names
                    // JDSECTIONDETAIL_DESCRIPTION1 and DESCRIPTION.
                    TextBox txtJDSECTIONDETAIL_DESCRIPTION1Add = (TextBox)footerItem["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Add");
                    TextBox txtJDSECTIONDETAIL_DESCRIPTION2Add = (TextBox)footerItem["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Add");


                    IBLJDSection _iJDSectionIBL = ProfileBLFactory.GetJDSection();
                    JDSectionDetailSchema _iJDSectionDetailSchema = new JDSectionDetailSchema();
                    IEnvelope _iEnvelope = new Envelope();
                    int intResult = 0;


                    _iJDSectionDetailSchema.JobDescriptionID = this.lblJDID.Text;
                    // A new detail ID is taken from getMaxJDSection before insert, and the section
                    // ID is looked up for sort order 1.
                    _iJDSectionDetailSchema.JDSectionDetailID = getMaxJDSection();
                    _iJDSectionDetailSchema.JDSectionDetailDescription1 = txtJDSECTIONDETAIL_DESCRIPTION1Add.Text;
                    _iJDSectionDetailSchema.JDSectionDetailDescription2 = txtJDSECTIONDETAIL_DESCRIPTION2Add.Text;
                    _iJDSectionDetailSchema.JDSectionID = getJDSectionID(1);

                    // Validation runs before the envelope is sent; if it throws, the catch below
                    // shows the reason and cancels the command, so nothing is inserted.
                    validateSectionDetail(_iJDSectionDetailSchema, lblColumn1Title, lblColumn2Title, SectionGrid1Col2);

                    _iEnvelope.SetMaster(_iJDSectionDetailSchema);
                    intResult = _iJDSectionIBL.InsertJDSectionDetail(_iEnvelope);
                    if (intResult == 1)
                    {
                        // After a successful insert the grid's data is reloaded and rebound so the
                        // new row appears at once.
                        FillGrid(1, gvJDSection1, this.lblJDID.Text);

                        gvJDSection1.DataBind();
                        Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The client script hides the progress overlay on every path; the same key
                        // "closeRemoveToolTip" means at most one such block is registered per
                        // response.
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(this.lblMessage, "Unable to insert JD Section. Reason: " + ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    // Cancelling keeps the footer input in place after a failed insert.
                    e.Canceled = true;
                }
            }
        }
        /// <summary>
        /// Saves an edited detail row of section 1, reusing its existing data key as the detail ID
        /// and re-reading the section ID for sort order 1.
        /// </summary>
        protected void gvJDSection1_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

            GridEditableItem dataItem = e.Item as GridEditableItem;
            // The key and the edit textboxes are read before the try, so a missing control or key
            // raises past the catch.
            string _strJDSECTIONDETAIL_ID = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();
            TextBox txtJDSECTIONDETAIL_DESCRIPTION1Edit = (TextBox)dataItem["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Edit");
            TextBox txtJDSECTIONDETAIL_DESCRIPTION2Edit = (TextBox)dataItem["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Edit");
            try
            {
                IBLJDSection _iJDSectionIBL = ProfileBLFactory.GetJDSection();
                JDSectionDetailSchema _iJDSectionDetailSchema = new JDSectionDetailSchema();
                IEnvelope _iEnvelope = new Envelope();
                int intResult = 0;

                _iJDSectionDetailSchema.JobDescriptionID = this.lblJDID.Text;
                _iJDSectionDetailSchema.JDSectionDetailID = int.Parse(_strJDSECTIONDETAIL_ID);
                _iJDSectionDetailSchema.JDSectionDetailDescription1 = txtJDSECTIONDETAIL_DESCRIPTION1Edit.Text;
                _iJDSectionDetailSchema.JDSectionDetailDescription2 = txtJDSECTIONDETAIL_DESCRIPTION2Edit.Text;
                _iJDSectionDetailSchema.JDSectionID = getJDSectionID(1);

                // Same validation as insert, with the same labels, so both paths enforce identical
                // rules.
                validateSectionDetail(_iJDSectionDetailSchema, lblColumn1Title, lblColumn2Title, SectionGrid1Col2);

                _iEnvelope.SetMaster(_iJDSectionDetailSchema);
                // Unlike insert, no explicit rebind happens here, and success is again reported
                // only for a result of 1.
                intResult = _iJDSectionIBL.EditJDSectionDetail(_iEnvelope);
                if (intResult == 1)
                {
                    Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    // This path registers under "closeRemoveToolTipupdate", so its block is
                    // tracked separately from the "closeRemoveToolTip" blocks used by insert, edit
                    // and cancel.
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTipupdate", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, "Unable to update JD Section. Reason: " + ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTipupdate", "$.hideprogress();", true);
            }
        }
        /// <summary>
        /// Entering edit mode only hides the progress overlay; the grid itself handles the switch
        /// to edit mode.
        /// </summary>
        protected void gvJDSection1_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
        /// <summary>
        /// Leaving edit mode likewise only hides the progress overlay.
        /// </summary>
        protected void gvJDSection1_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
        #endregion

        #region JD Section 2

        /// <summary>
        /// Same loading as section 1 but for sort order 2; the variable name is shared, yet the
        /// data is section 2's.
        /// </summary>
        protected void gvJDSection2_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            IBLJDSection _iJDSection1 = ProfileBLFactory.GetJDSection();
            IEnvelope _iEnvelope = new Envelope();
            DataSet ds = (DataSet)_iJDSection1.GetJDSectionBySorOrder(2, true, this.lblJDID.Text).GetMaster();
            this.gvJDSection2.DataSource = ds.Tables[0];
        }

        #endregion

        #endregion

    }
}
