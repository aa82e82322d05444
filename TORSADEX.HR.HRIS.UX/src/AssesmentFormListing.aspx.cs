/*
 * Runs the code-behind for a listing page of assessment (evaluation) forms, with filters for
 * department, form type and status, a grid of matching forms, and per-row edit, copy and delete
 * actions. On the first request it checks view rights, sets the page title and menus, and fills
 * the three filter lists. It then restores the remembered department selection. Searching turns
 * the chosen filters into a criteria string and sends it to the recruitment business layer. The
 * same search runs again whenever the grid needs data. The department choice is kept in
 * CommonMethods.UserContext, so it carries over between searches.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using System.Collections.Generic;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
public class AssesmentFormListing : BaseClass
{
    protected RadAjaxManager RadAjaxManager1;
    protected System.Web.UI.WebControls.Image imgerror;
    protected System.Web.UI.WebControls.Image imgsuccess;
    protected Label lblMessage;
    protected HtmlImage imgedit;
    protected LinkButton SearchEvaluation;
    protected HtmlImage img1;
    protected LinkButton NewEvaluation;
    protected RadComboBox ddlDepartment;
    protected RadComboBox ddlAssessmentFormType;
    protected DropDownList ddlAssessmentFormStatus;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadAjaxPanel RadAjaxPanel1;
    protected RadGrid RadGrid1;

    #region PageEvents
    string root = VirtualPathUtility.ToAbsolute("~");
    /// <summary>
    /// Read once per page instance from appSettings; the values "1" to "4" choose both the label
    /// format and the sort column used by GetDepartment and GetAssesmentType.
    /// </summary>
    private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];  
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filter lists are filled only on the first request; on postbacks their items and
        // selections come back from view state, and refilling them would reset the user's choices.
        if (Page.IsPostBack) return;
        // Passes the session token, a fixed page identifier and the raw query string to
        // UXUtilities.CanView before any data is loaded.
        UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "76c9c316-1b4a-45df-8b43-fda801a24b33", Request.QueryString.ToString());
        OnLoad();
        UXUtilities.Refresh(SearchEvaluation);
        // The lists must be filled before FillAllDropDowns runs, since that call sets a department
        // selection that needs the items to exist.
        GetDepartment();
        GetAssesmentType();
        GetStatus();
        RadGrid1.DataBind();
        FillAllDropDowns();
    }
    protected void NewEvaluation_Click(object sender, EventArgs e)
    {
        // M selects which menu branch the page is shown under; a value of 1 is kept and any other
        // value, including a missing one (0), sends the new form to branch 3.
        int menu = Convert.ToInt32(Request.QueryString["M"]);
        if (menu == 1)
            Response.Redirect("../rec/AssesmentForm.aspx?M=1&S=0&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
        else
            Response.Redirect("../rec/AssesmentForm.aspx?M=3&S=0&sys=" + ((Dictionary<string, string>)Session["User"])["Token"]);
    }
    protected void SearchEvaluation_Click(object sender, EventArgs e)
    {
        // Search only runs if the session token is authorized for this action identifier;
        // otherwise the click changes nothing.
        if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "14fffd52-5260-4129-b575-53d280cb815c"))
        {
            SearchCriteria();
            RadGrid1.DataBind();
            // The postback rebuilds the grid, so menus driven by the M and S query values are
            // reapplied.
            RefreshUrl();
        }
    }

    #endregion

    #region RadGrid Events
    protected void RadGrid_DeleteRecord(object source, GridCommandEventArgs e)
    {
        try
        {
            IEnvelope oEnvelope = new Envelope();
            GridDataItem editedItem = e.Item as GridDataItem;
            // The hidden ASF_STATUS cell holds the numeric status, which is cast to the local
            // enum; only Drafted (0) forms may be removed.
            Assesment_Status Status = (Assesment_Status)Convert.ToInt16(editedItem["ASF_STATUS"].Text);
            if(Status == Assesment_Status.Drafted)
            {
            string ID = editedItem["ASF_ID"].Text;
            IBLAssesmentForm oBLAssesmentForm = RecruitmentBLFactory.GetAssesmentForm();
            AssesmentFormSchema oAssesmentFormSchema = new AssesmentFormSchema();
            IEnvelope oIEnvelope = new Envelope();
            oAssesmentFormSchema.AssesmentFormID = ID;
            // The removal request is built as one envelope whose master is the form schema and
            // whose details are the question and module schemas, all keyed by the same form ID.
            oIEnvelope.SetMaster(ID);


            List<object> oList = new List<object>();
            AssesmentFormQuestionSchema oAssesmentFormQuestionSchema = new AssesmentFormQuestionSchema();
            oAssesmentFormQuestionSchema.AssesmentFormID = ID;
            oList.Add(oAssesmentFormQuestionSchema);

            AssesmentFormModuleSchema oAssesmentFormModuleSchema = new AssesmentFormModuleSchema();
            oAssesmentFormModuleSchema.AssesmentFormID = ID;
            oList.Add(oAssesmentFormModuleSchema);

            oEnvelope.SetDetail(oList);
            oEnvelope.SetMaster(oAssesmentFormSchema);
            

            // Success is reported only when exactly one record is removed; any other count leaves
            // the message untouched.
            int iCount = oBLAssesmentForm.Remove(oEnvelope);
            if (iCount == 1)
            {
                // Re-running the search refreshes the grid's data source without the removed row.
                SearchCriteria();
                imgsuccess.Visible = true; imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Deleted Successfully",MessageType.Success);
               
            }
            }
            else
            {
                imgsuccess.Visible = false; imgerror.Visible = true;
                // The enum name goes into the text, so a finalized form gives "Can not Delete
                // Record Because it is Finalized" and an inactive one "... In_Active".
                Utilities.SetMessage(lblMessage, "Can not Delete Record Because it is "+Status,MessageType.Error);
            }
        }
        catch (Exception exe)
        {
            // GetExceptionMessage maps the raw text to a user message; when it returns null the
            // raw exception text is shown instead, without switching the error image on.
            string Message = Utilities.GetExceptionMessage(exe.Message);
            if (Message != null)
            {
                imgsuccess.Visible = false; imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, Message, MessageType.Error);
            }
            else
            {
                Utilities.SetMessage(lblMessage, exe.Message, MessageType.Error);
            }
        }
    }
    protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        // On every rebind except the initial load (paging, sorting, explicit rebinds), the current
        // filters are re-applied so the grid keeps showing the searched rows.
        if (e.RebindReason != GridRebindReason.InitialLoad)
            SearchCriteria();
    }

    #endregion
    /// <summary>
    /// 0=Drafted,1=Finalized
    /// </summary>
    private enum Assesment_Status
    {
       /// <summary>
       /// The numbers match the ASF_STATUS column values; their names surface in the delete error
       /// message.
       /// </summary>
       Drafted=0,Finalized=1,In_Active=2
    }

    #region Methods

    private void FillAllDropDowns()
    {       
        // Passes the department remembered in CommonMethods.UserContext, the value that
        // SearchCriteria stores on each search.
        CommonMethods.FillDropDown(ddlDepartment, CommonMethods.UserContext.Department);
    }

    private void OnLoad()
    {
        #region Page Title\
        HtmlGenericControl oHtmlGenericControl = (HtmlGenericControl)Master.FindControl("contenttitle");
        oHtmlGenericControl.InnerText = "Evaluation Form Listing";
        HtmlGenericControl oHtmlGenericControlMainMenu = (HtmlGenericControl)Master.FindControl("contentcolumn");
        oHtmlGenericControlMainMenu.Visible = true;
        #endregion

        #region MenuHeadings
        // Query value M chooses the start menu: 1 gives the Industrialist menu, anything else the
        // FarmEmployee menu; S gives the selected submenu and must parse as an integer.
        int iMenu = Convert.ToInt32(Request.QueryString["M"]);
        bool homemenuvisible = false;
        if (iMenu == 1)
            UXUtilities.ShowMenus(Master, iMenu, int.Parse(Request.QueryString["S"].ToString()), UXStartMenu.Industrialist);
        else
            UXUtilities.ShowMenus(Master, iMenu, int.Parse(Request.QueryString["S"].ToString()), UXStartMenu.FarmEmployee);
        UXUtilities.ShowGroups(Master, iMenu);
        // Clears any earlier message on first load.
        Utilities.SetMessage(lblMessage, "", MessageType.Information);
        #endregion

        #region Clear Grid
        // Preselects the first grid row.
        RadGrid1.SelectedIndexes.Add(0);

       #endregion

    }


    private void BindData()
    {
        IBLAssesmentForm oBLAssesmentForm = RecruitmentBLFactory.GetAssesmentForm();
        IEnvelope oIEnvelope = new Envelope();
        // Loads every assessment form without filters and adds display columns to the first table.
        DataSet oDataSet = (DataSet)oBLAssesmentForm.GetAllData().GetMaster();
        RadGrid1.DataSource = oDataSet;
        
        if (oDataSet != null)
            if (oDataSet.Tables.Count > 0)
                if (oDataSet.Tables[0].Rows.Count > 0)
                {
                    // STATUS holds the readable status name and DEL a constant "Del" text for each
                    // row; both are added only when rows exist.
                    oDataSet.Tables[0].Columns.Add("STATUS");
                    oDataSet.Tables[0].Columns.Add("DEL");
                    foreach (DataRow ListItem in oDataSet.Tables[0].Rows)
                    {
                        ListItem["DEL"]="Del";
                        // Status numbers 0, 1 and 2 map to Drafted, Finalized and InActive; any
                        // other value leaves STATUS empty.
                        switch (Convert.ToInt16(ListItem["ASF_STATUS"]))
                        {
                            case 0:
                                ListItem["STATUS"] = AssessmentFormStatus.Drafted.ToString();
                                break;
                            case 1:
                                ListItem["STATUS"] = AssessmentFormStatus.Finalized.ToString();
                                break;
                            case 2:
                             ListItem["STATUS"] = AssessmentFormStatus.InActive.ToString();                                    
                                break;
                        }
                    }
                }
    }

    private void GetAssesmentType()
    {
        //Get all AssesmentFormType
        IBLOperations oBLAssesmentFormType = SetupBLFactory.GetAssesmentFormType();
        IEnvelope oEnv = new Envelope();
        DataSet oOrderTypeList = (DataSet)oBLAssesmentFormType.GetAll(RecordStatus.Active).GetMaster();
        if (oOrderTypeList.Tables[0].Rows.Count > 0)
        {
            // Settings "1" and "2" label items "(CODE) TITLE", while "3" and "4" label them "TITLE
            // (CODE)"; e.g. code HR and title Human Resources under "3" give "Human Resources
            // (HR)".
            if(_ddlSortOrder == "1" || _ddlSortOrder == "2")              
                oOrderTypeList.Tables[0].Columns.Add("Desc", typeof(string), "'('+ ASF_TYPE_CODE + ')'+ ' ' + ASF_TYPE_TITLE");
           
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")              
                oOrderTypeList.Tables[0].Columns.Add("Desc", typeof(string), "ASF_TYPE_TITLE + ' ' + '('+ ASF_TYPE_CODE +')'");

            DataView oDataView = new DataView();
            oDataView.Table = oOrderTypeList.Tables[0];
            
            // Settings "1" and "4" sort by code and "2" and "3" by title, so the label format and
            // the sort column vary independently.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")                
                oDataView.Sort = "ASF_TYPE_CODE";
          
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")                
                oDataView.Sort = "ASF_TYPE_TITLE";
           
            ddlAssessmentFormType.DataSource = oDataView;
            ddlAssessmentFormType.DataTextField = "Desc";
            ddlAssessmentFormType.DataValueField = "ASF_TYPE_ID";
            ddlAssessmentFormType.DataBind();
        }

        // The placeholder with value "0" is inserted even when no types are returned;
        // SearchCriteria treats index 0 as no filter.
        ddlAssessmentFormType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
    }

    private void GetDepartment()
    {
        //Get all Department
        IBLOperations oBLDepartment = SetupBLFactory.GetDepartment();
        IEnvelope oEnv = new Envelope();
        DataSet oDepartmentList = (DataSet)oBLDepartment.GetAll(RecordStatus.Active).GetMaster();
        if (oDepartmentList.Tables[0].Rows.Count > 0)
        {
            // Uses the same label and sort rules as GetAssesmentType, applied to the department
            // code and title columns.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")            
                oDepartmentList.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")               
                oDepartmentList.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

            DataView oDataView = new DataView();
            oDataView.Table = oDepartmentList.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")               
                oDataView.Sort = "DPT_CODE";
            
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")                
                oDataView.Sort = "DPT_TITLE";

            ddlDepartment.DataSource = oDataView;
            ddlDepartment.DataTextField = "Desc";
                ddlDepartment.DataValueField = "DPT_ID";
            ddlDepartment.DataBind();
        }
        // Index 0 is the "Please Select" placeholder, which SearchCriteria skips.
        ddlDepartment.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
    }

    private void GetStatus()
    {
        // The list position encodes the status: position minus one equals the ASF_STATUS value
        // used in SearchCriteria.
        ddlAssessmentFormStatus.Items.Insert(0, "Please Select");
        ddlAssessmentFormStatus.Items.Insert(1, AssessmentFormStatus.Drafted.ToString());
        ddlAssessmentFormStatus.Items.Insert(2, AssessmentFormStatus.Finalized.ToString());
        ddlAssessmentFormStatus.Items.Insert(3, AssessmentFormStatus.InActive.ToString());
    }

    #endregion

    #region User defined Methods
    private void ChangeDropDownValues()
    {
        // Stores the selected department so FillAllDropDowns can restore it later.
        CommonMethods.UserContext.Department = ddlDepartment.SelectedValue;
    }
    private void SearchCriteria()
    {
        
        ChangeDropDownValues();
        StringBuilder strBuilder = new StringBuilder();
        // A department filter also matches forms with an empty DPT_ID; those rows are later shown
        // with department "All".
        if (ddlDepartment.SelectedIndex > 0) strBuilder.Append("(RECT_ASSESMENTFORM.DPT_ID='" + ddlDepartment.SelectedValue.Replace("'", "''") + "'OR RECT_ASSESMENTFORM.DPT_ID = '') AND ");
        if (ddlAssessmentFormType.SelectedIndex > 0) strBuilder.Append("RECT_ASSESMENTFORM.ASF_TYPE_ID='" + ddlAssessmentFormType.SelectedValue.Replace("'", "''") + "' AND ");
        if (ddlAssessmentFormStatus.SelectedIndex > 0)
        {
            // Converts list position to status value; e.g. choosing Finalized (index 2) adds
            // "RECT_ASSESMENTFORM.ASF_STATUS=1 AND ".
            Int16 index = (Int16)(ddlAssessmentFormStatus.SelectedIndex - 1);
            strBuilder.Append("RECT_ASSESMENTFORM.ASF_STATUS=" + index + " AND ");
        }

        IBLAssesmentForm oIBLAssesmentForm = RecruitmentBLFactory.GetAssesmentForm();
        IEnvelope oIEnvelope = new Envelope();
        DataSet oDataSet = new DataSet();
        // With no filter chosen, all forms are loaded instead of running a criteria query.
        if (!(strBuilder.Length > 0))
        {
            oDataSet = (DataSet)oIBLAssesmentForm.GetAllData().GetMaster();
        }

        else if (strBuilder.Length > 5)
        {
            // Each clause ends in " AND " (5 characters), and this removes the last four, leaving
            // a trailing space; e.g. "X='1' AND " becomes "X='1' ".
            strBuilder = strBuilder.Remove(strBuilder.Length - 5, 4);
            // The criteria string is passed as the envelope master to GetAllDataByCriteria.
            oIEnvelope.SetMaster(strBuilder.ToString());

            oDataSet = (DataSet)oIBLAssesmentForm.GetAllDataByCriteria(oIEnvelope).GetMaster();
        }
       
        if (oDataSet != null)
            if (oDataSet.Tables.Count > 0)
                if (oDataSet.Tables[0].Rows.Count > 0)
                {
                    // Adds the readable STATUS column only when rows come back; an empty result
                    // keeps the DataSet as loaded.
                    oDataSet.Tables[0].Columns.Add("STATUS");

                    foreach (DataRow ListItem in oDataSet.Tables[0].Rows)
                    {
                        switch (Convert.ToInt16(ListItem["ASF_STATUS"]))
                        {
                            case 0:
                                ListItem["STATUS"] = AssessmentFormStatus.Drafted.ToString();

                                break;
                            case 1:
                                ListItem["STATUS"] = AssessmentFormStatus.Finalized.ToString();
                               
                                break;
                            case 2:
                                ListItem["STATUS"] = AssessmentFormStatus.InActive.ToString();
                                break;
                        }

                        // Rows without a department apply to every department, so their title is
                        // shown as "All".
                        if (ListItem["DPT_ID"].ToString() == "" || ListItem["DPT_ID"].ToString() == string.Empty)
                        {
                            ListItem["DPT_TITLE"] = "All";
                        }
                    }
                }
        
        // Only sets the data source; callers decide whether to DataBind (search click) or let the
        // grid bind (NeedDataSource).
        RadGrid1.DataSource = oDataSet;
       
    }
    private void RefreshUrl()
    {
        UXUtilities.Refresh(SearchEvaluation);
        // Unlike OnLoad, this overload omits the start-menu argument and reads S from the query
        // string directly.
        UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
        UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
    }
    #endregion
    
    protected void AssessmentFormItemDataBound(object source, GridItemEventArgs e)
    {
      
        // Header, footer and other non-data items have no row links to set.
        if (e.Item is GridDataItem)
        {
            ImageButton oImageButton = (ImageButton)e.Item.FindControl("lnkEditAssesmentForm");
            Label oLabel = (Label)e.Item.FindControl("lbl_ASFID");
            // The form ID for each row's links is read from a custom ASFID attribute on the row's
            // label.
            string strFolliowupid = oLabel.Attributes["ASFID"].ToString();
            if (oImageButton != null)
            {
                int menu = Convert.ToInt32(Request.QueryString["M"]);
                // M equal to 1 keeps the menu branch at 1 and any other value uses 3, matching
                // NewEvaluation_Click; the S value and the session token are carried over.
                if (menu == 1)
                    oImageButton.PostBackUrl = "AssesmentForm.aspx?id=" + strFolliowupid + "&M=1&s=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
                else
                    oImageButton.PostBackUrl = "AssesmentForm.aspx?id=" + strFolliowupid + "&M=3&s=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
            }
            ImageButton oImageButton1 = (ImageButton)e.Item.FindControl("lnkCopyAssessmentForm");
            // The copy button carries its own ASFID attribute and builds the same URL as edit plus
            // Copyto=Copy.
            string strFolliowupid1 = oImageButton1.Attributes["ASFID"].ToString();
            if (oImageButton1 != null)
            {
                int menu = Convert.ToInt32(Request.QueryString["M"]);
                if (menu == 1)
                    oImageButton1.PostBackUrl = "AssesmentForm.aspx?id=" + strFolliowupid1 + "&M=1&s=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "&Copyto=Copy";
                else
                    oImageButton1.PostBackUrl = "AssesmentForm.aspx?id=" + strFolliowupid1 + "&M=3&s=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"] + "&Copyto=Copy";
            }
        }

    }

}
}
