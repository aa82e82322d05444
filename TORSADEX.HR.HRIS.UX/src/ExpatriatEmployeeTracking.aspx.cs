/*
 * Runs a search screen that filters employees, including expatriate camp, visa, air-ticket and
 * labor-card data, and lists them in a Telerik grid with edit links. On first load it binds the
 * lookup combos, then either restores the last search from the Enterprise Library cache when
 * ClickTag is 1 or removes those cache entries. SearchCriteria turns the form into a SQL condition
 * string, runs it through the employee business object, sets the grid's source and writes every
 * criterion back to the cache. The combos must be filled before any cached value is selected in
 * them, and ddl_SpeciField item positions decide both the list in ddl_ActualData and the placement
 * column that is filtered.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TraceSourceSwitch = System.Diagnostics.TraceSwitch;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using Microsoft.Practices.EnterpriseLibrary.Caching;

using Recruitment = TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using RecruitmentBL = TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

#endregion USING_DIRECTIVES

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExpatriatEmployeeTracking : BaseClass
    {
		#region CLASS_VARIABLES

        /// <summary>
        /// Label names from the label hierarchy master; they title the grid's placement headers,
        /// the ddl_SpeciField items and the ddl_ActualData caption set by the selection handler.
        /// </summary>
        LabelSchema _lbl = (LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
        string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Read once per page instance from the "DropDownSortingOrder" app setting. The lookup
        /// binders expect "1" to "4": 1 and 2 show "(code) title", 3 and 4 show "title (code)", 1
        /// and 4 sort by code, and 2 and 3 sort by title.
        /// </summary>
        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        #endregion CLASS_VARIABLES

		#region PAGE_EVENTS

        /// <summary>
        /// All work happens only on the first GET; on postbacks the controls keep their items and
        /// selections through ViewState, and the event handlers below take over.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                #region TRY

                try
                {
                    // Order matters: OnLoad sets the master chrome, PopulateForm binds the lookup
                    // lists, FillAllDropDowns hands UserContext values to those combos, and
                    // PopulateSpecField adds the field items. The cache restore below sets
                    // SelectedValue, which can only match items already bound.
                    OnLoad();
                    PopulateForm();
                    FillAllDropDowns();
                    ShowHideFilter();
                    PopulateSpecField();
                    
				   // Every variable comes from the same parameterless call for the default cache
				   // manager, and entries are told apart only by their CacheKey string, so which
				   // numbered variable reads a key makes no difference; _cache7 is used only for
				   // removal.
				   ICacheManager _cache = CacheFactory.GetCacheManager();
                    ICacheManager _cache1 = CacheFactory.GetCacheManager();
                    ICacheManager _cache2 = CacheFactory.GetCacheManager();
                    ICacheManager _cache3 = CacheFactory.GetCacheManager();
                    ICacheManager _cache4 = CacheFactory.GetCacheManager();
                    ICacheManager _cache5 = CacheFactory.GetCacheManager();
                    ICacheManager _cache6 = CacheFactory.GetCacheManager();
                    ICacheManager _cache7 = CacheFactory.GetCacheManager();
                    ICacheManager _cache8 = CacheFactory.GetCacheManager();
                    ICacheManager _cache9 = CacheFactory.GetCacheManager();
                    ICacheManager _cache10 = CacheFactory.GetCacheManager();
                    ICacheManager _cache11 = CacheFactory.GetCacheManager();
                    ICacheManager _cache12 = CacheFactory.GetCacheManager();
                    ICacheManager _cache13 = CacheFactory.GetCacheManager();
                    ICacheManager _cache14 = CacheFactory.GetCacheManager();
                    ICacheManager _cache15 = CacheFactory.GetCacheManager();
                    ICacheManager _cache16 = CacheFactory.GetCacheManager();
                    ICacheManager _cache17 = CacheFactory.GetCacheManager();
                    ICacheManager _cache18 = CacheFactory.GetCacheManager();
                    ICacheManager _cache19 = CacheFactory.GetCacheManager();
                    ICacheManager _cache20 = CacheFactory.GetCacheManager();
                    ICacheManager _cache21= CacheFactory.GetCacheManager();

                    // ClickTag "1" restores the previous search and no ClickTag removes the saved
                    // criteria; any other ClickTag value does neither and leaves the form as bound
                    // above.
                    if (!string.IsNullOrEmpty(Request.QueryString["ClickTag"]))
                    {
                        if (Request.QueryString["ClickTag"].ToString() == "1")
                        {
                            #region "FormValue"

                            // Each entry exists only if SearchCriteria saved a non-empty value or
                            // a real pick. Text boxes take the string back and combos select by
                            // value; a missing key leaves the control as bound.
                            if (_cache1.Contains(CommonMethods.CacheKey("Code")))
                            {
                                string _strCode = (string)_cache1.GetData(CommonMethods.CacheKey("Code"));
                                EMP_CODE.Text = _strCode;
                            }

                            if (_cache2.Contains(CommonMethods.CacheKey("FName")))
                            {
                                string _strFName = (string)_cache2.GetData(CommonMethods.CacheKey("FName"));
                                EMP_FIRSTNAME.Text = _strFName;
                            }

                            if (_cache3.Contains(CommonMethods.CacheKey("LName")))
                            {
                                string _strLname = (string)_cache3.GetData(CommonMethods.CacheKey("LName"));
                                EMP_LASTNAME.Text = _strLname;
                            }

                            if (_cache4.Contains(CommonMethods.CacheKey("Gender")))
                            {
                                string _strGender = (string)_cache4.GetData(CommonMethods.CacheKey("Gender"));
                                ddl_Gender.SelectedValue = _strGender;
                            }

                            if (_cache5.Contains(CommonMethods.CacheKey("MatStatus")))
                            {
                                string _strMatStatus = (string)_cache5.GetData(CommonMethods.CacheKey("MatStatus"));
                                ddl_MaritalStatus.SelectedValue = _strMatStatus;
                            }

                            if (_cache6.Contains(CommonMethods.CacheKey("Religion")))
                            {
                                string _strReligion = (string)_cache6.GetData(CommonMethods.CacheKey("Religion"));
                                ddl_Religion.SelectedValue = _strReligion;
                            }

                            if (_cache8.Contains(CommonMethods.CacheKey("City")))
                            {
                                string _strCity = (string)_cache8.GetData(CommonMethods.CacheKey("City"));
                                ddl_City.SelectedValue = _strCity;
                            }

                            if (_cache9.Contains(CommonMethods.CacheKey("Country")))
                            {
                                string _strCountry = (string)_cache9.GetData(CommonMethods.CacheKey("Country"));
                                ddl_Country.SelectedValue = _strCountry;
                            }

                            if (_cache10.Contains(CommonMethods.CacheKey("LeaveG")))
                            {
                                string _strLvg = (string)_cache10.GetData(CommonMethods.CacheKey("LeaveG"));
                                ddl_LeaveGroup.SelectedValue = _strLvg;
                            }

                            if (_cache11.Contains(CommonMethods.CacheKey("AccessG")))
                            {
                                string _strACg = (string)_cache11.GetData(CommonMethods.CacheKey("AccessG"));
                                ddl_AccessGroup.SelectedValue = _strACg;
                            }

                            if (_cache12.Contains(CommonMethods.CacheKey("EmpStatus")))
                            {
                                string _strSearchEmp = (string)_cache12.GetData(CommonMethods.CacheKey("EmpStatus"));
                                ddl_SearchEmployee.SelectedValue = _strSearchEmp;
                            }

                            // ddl_SpeciField values are "0" to "7" from PopulateSpecField, and
                            // SearchCriteria saves the value only when the selected index is above
                            // 0.
                            if (_cache13.Contains(CommonMethods.CacheKey("SpeciField")))
                            {
                                string _strSpeciField = (string)_cache13.GetData(CommonMethods.CacheKey("SpeciField"));
                                ddl_SpeciField.SelectedValue = _strSpeciField;
                                

                                if (ddl_SpeciField.SelectedValue != "Please Select")
                                {
                                    // ddl_ActualData has no items until a binder fills it, so each
                                    // branch loads the list for the saved field first and only
                                    // then selects the saved id; selecting before binding would
                                    // find no matching item. The captions here are fixed text with
                                    // &nbsp;, unlike the _lbl captions used by
                                    // ddl_SpeciField_SelectedIndexChanged.
                                    if (_cache14.Contains(CommonMethods.CacheKey("ActualData")))
                                    {
                                        string _strActualData = (string)_cache14.GetData(CommonMethods.CacheKey("ActualData"));

                                        #region "LOCATION"

                                        // Example: saved SpeciField "2" with ActualData "14" takes
                                        // the department branch, so "14" is matched against DPT_ID
                                        // values loaded by GetDepartment.
                                        if (_strSpeciField == "1")
                                        {
                                            GetLocation();
                                            lblActualDataDdl.Visible = true;
                                            lblActualDataDdl.Text = "Location&nbsp;";
                                            ddl_ActualData.SelectedValue = _strActualData;
                                            ddl_ActualData.Visible = true;
                                        }

                                        #endregion "LOCATION"

                                        #region "Department"

                                        else if (_strSpeciField == "2")
                                        {
                                            GetDepartment();
                                            lblActualDataDdl.Visible = true;
                                            lblActualDataDdl.Text = "Department&nbsp;";
                                            ddl_ActualData.SelectedValue = _strActualData;
                                            ddl_ActualData.Visible = true;
                                        }

                                        #endregion "Department"
                                        #region "Section"

                                        else if (_strSpeciField == "3")
                                        {
                                            GetSection();
                                            lblActualDataDdl.Visible = true;
                                            lblActualDataDdl.Text = "Section&nbsp;";
                                            ddl_ActualData.SelectedValue = _strActualData;
                                            ddl_ActualData.Visible = true;
                                        }

                                        #endregion "SecCTION"
                                        #region "DESIGNATION"

                                        else if (_strSpeciField == "4")
                                        {
                                            GetDesignation();
                                            lblActualDataDdl.Visible = true;
                                            lblActualDataDdl.Text = "Designation&nbsp;";
                                            ddl_ActualData.SelectedValue = _strActualData;
                                            ddl_ActualData.Visible = true;

                                        }

                                        #endregion "DESIGNATION"

                                        #region "GRADE"

                                        else if (_strSpeciField == "5")
                                        {
                                            GetGrade();
                                            lblActualDataDdl.Visible = true;
                                            lblActualDataDdl.Text = "Grade";
                                            ddl_ActualData.SelectedValue = _strActualData;
                                            ddl_ActualData.Visible = true;
                                        }

                                        #endregion "GRADE"

                                        #region "EMPLOYEE_TYPE"

                                        else if (_strSpeciField == "6")
                                        {
                                            GetEmployeeType();
                                            lblActualDataDdl.Visible = true;
                                            lblActualDataDdl.Text = "Employee Type&nbsp;";
                                            ddl_ActualData.SelectedValue = _strActualData;
                                            ddl_ActualData.Visible = true;
                                        }

                                        #endregion "EMPLOYEE_TYPE"

                                        #region "SHIFT"

                                        else if (_strSpeciField == "7")
                                        {
                                            GetShift();
                                            lblActualDataDdl.Visible = true;
                                            lblActualDataDdl.Text = "Shift&nbsp;";
                                            ddl_ActualData.SelectedValue = _strActualData;
                                            ddl_ActualData.Visible = true;
                                        }

                                        #endregion "SHIFT"
                                    }
                                }
                            }

                            // The cached DataSet is the result of the last search;
                            // SetScreenSettings runs before DataBind so a saved page size is
                            // already in force when the restored rows are paged.
                            if (_cache.Contains(CommonMethods.CacheKey("EmpDS")))
                            {
                                DataSet _ds = (DataSet)_cache.GetData(CommonMethods.CacheKey("EmpDS"));
                                RadGrid1.DataSource = _ds;
                                SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                                 RadGrid1.DataBind();
                            }

                            #endregion "FormValue"
                            #region "Expatriat"

                            // Checkbox flags are always saved as "1" or "0"; any value other than
                            // "1" unchecks the box.
                            if (_cache15.Contains(CommonMethods.CacheKey("Expatriate")))
                            {
                                string _strActualData = (string)_cache15.GetData(CommonMethods.CacheKey("Expatriate"));
                                if (_strActualData == "1")
                                    chkExpatriatEmp.Checked = true;
                                else
                                    chkExpatriatEmp.Checked = false;
                            }

                            // Camp and visa type come back as raw text; SearchCriteria saves them
                            // only when they are non-empty.
                            if (_cache16.Contains(CommonMethods.CacheKey("Camp")))
                            {
                                string _strActualData = (string)_cache16.GetData(CommonMethods.CacheKey("Camp"));
                                txtCamp.Text = _strActualData;
                            }

                            if (_cache17.Contains(CommonMethods.CacheKey("VisaType")))
                            {
                                string _strActualData = (string)_cache17.GetData(CommonMethods.CacheKey("VisaType"));
                                txtType.Text = _strActualData;
                            }

                            if (_cache18.Contains(CommonMethods.CacheKey("AirTicket")))
                            {
                                string _strActualData = (string)_cache18.GetData(CommonMethods.CacheKey("AirTicket"));
                                if (_strActualData == "1")
                                    chkAirTicket.Checked = true;
                                else
                                    chkAirTicket.Checked = false;
                            }
                             if (_cache19.Contains(CommonMethods.CacheKey("LaborCard")))
                            {
                                string _strActualData = (string)_cache19.GetData(CommonMethods.CacheKey("LaborCard"));
                                if (_strActualData == "1")
                                    chkLaborCard.Checked = true;
                                else
                                    chkLaborCard.Checked = false;
                            }

                            if (_cache20.Contains(CommonMethods.CacheKey("Visa")))
                            {
                                string _strActualData = (string)_cache20.GetData(CommonMethods.CacheKey("Visa"));
                                if (_strActualData == "1")
                                    chkVisa.Checked = true;
                                else
                                    chkVisa.Checked = false;
                            }

                            #endregion "Expatriat"
                        }
                    }
                    else
                    {
                        // A visit without ClickTag drops the saved grid data and the field and
                        // placement criteria, so the form opens without the earlier values.
                        if (_cache.Contains(CommonMethods.CacheKey("EmpDS"))) _cache.Remove(CommonMethods.CacheKey("EmpDS"));

                        if (_cache1.Contains(CommonMethods.CacheKey("Code"))) _cache1.Remove(CommonMethods.CacheKey("Code"));
                        if (_cache2.Contains(CommonMethods.CacheKey("FName"))) _cache2.Remove(CommonMethods.CacheKey("FName"));
                        if (_cache3.Contains(CommonMethods.CacheKey("LName"))) _cache3.Remove(CommonMethods.CacheKey("LName"));
                        if (_cache4.Contains(CommonMethods.CacheKey("Gender"))) _cache4.Remove(CommonMethods.CacheKey("Gender"));
                        if (_cache5.Contains(CommonMethods.CacheKey("MatStatus"))) _cache5.Remove(CommonMethods.CacheKey("MatStatus"));
                        if (_cache6.Contains(CommonMethods.CacheKey("Religion"))) _cache6.Remove(CommonMethods.CacheKey("Religion"));
                        if (_cache7.Contains(CommonMethods.CacheKey("Cnic"))) _cache7.Remove(CommonMethods.CacheKey("Cnic"));
                        if (_cache8.Contains(CommonMethods.CacheKey("City"))) _cache8.Remove(CommonMethods.CacheKey("City"));
                        if (_cache9.Contains(CommonMethods.CacheKey("Country"))) _cache9.Remove(CommonMethods.CacheKey("Country"));
                        if (_cache10.Contains(CommonMethods.CacheKey("LeaveG"))) _cache10.Remove(CommonMethods.CacheKey("LeaveG"));
                        if (_cache11.Contains(CommonMethods.CacheKey("AccessG"))) _cache11.Remove(CommonMethods.CacheKey("AccessG"));

                        if (_cache12.Contains(CommonMethods.CacheKey("EmpStatus"))) _cache12.Remove(CommonMethods.CacheKey("EmpStatus"));
                        if (_cache13.Contains(CommonMethods.CacheKey("SpeciField"))) _cache13.Remove(CommonMethods.CacheKey("SpeciField"));
                        if (_cache14.Contains(CommonMethods.CacheKey("ActualData"))) _cache14.Remove(CommonMethods.CacheKey("ActualData"));

                    }

                    // Applies the saved page size for both branches; on the restore path this
                    // repeats the call made before binding.
                    SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
                    UXUtilities.Refresh(SearchEmployee);
                }
                catch (Exception ex)
                {
                    // GetExceptionMessage may return null, in which case the raw exception text is
                    // shown instead. Either way the error image is shown and the success image
                    // hidden.
                    string _msg = Utilities.GetExceptionMessage(ex.Message);
                    if (_msg != null) Utilities.SetMessage(lblMessage, _msg, CORE.MessageType.Error);
                    else Utilities.SetMessage(lblMessage, ex.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }

                #endregion TRY
            }
        }

        #endregion PAGE_EVENTS

		#region OBJECT_EVENTS
        
        #region GRID EVENTS
        
        #region "NEED_DATA_SOURCE"
        
        /// <summary>
        /// Telerik raises this for paging, sorting, filtering and explicit rebinds. The initial
        /// load is skipped because Page_Load binds the grid itself when it restores a search and
        /// otherwise leaves it without data until the user searches.
        /// </summary>
        protected void RadGrid1_NeedDataSource(Object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != Telerik.Web.UI.GridRebindReason.InitialLoad)
            {
                // SearchCriteria reassigns RadGrid1.DataSource and rewrites the cache from the
                // current control values, so a page or sort change reruns the query instead of
                // reusing the cached EmpDS.
                SearchCriteria();
                ControlFieldListingGrid();

                // Stores the grid's current page size under the user id and screen name, the same
                // pair SetScreenSettings passes to SelectScreenSettings.
                UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
            }
        }
        #endregion

        #region "EMPLOYEE_ITEM_DATABOUND"

        protected void EmployeeItemDataBound(object source, Telerik.Web.UI.GridItemEventArgs e)
        {
            // Header cells are looked up by column unique name; the seven placement columns get
            // their captions from _lbl on every bind.
            if (e.Item is GridHeaderItem)
            {
                GridHeaderItem HeaderItem = e.Item as GridHeaderItem;
                HeaderItem["DSG_TITLE"].Text = _lbl.Designation;
                HeaderItem["LOC_TITLE"].Text = _lbl.Location;
                HeaderItem["DPT_TITLE"].Text = _lbl.Department;
                HeaderItem["SEC_TITLE"].Text = _lbl.Section;
                HeaderItem["EMPG_TITLE"].Text = _lbl.Grade;
                HeaderItem["EMT_TITLE"].Text = _lbl.EmployeeType;
                HeaderItem["SHT_TITLE"].Text = _lbl.Shift;
            }
            if (e.Item is GridDataItem)
            {
                GridDataItem dataBoundItem = (GridDataItem)e.Item;
                // Only rows whose template holds lnkEdit get a target. The URL carries the row's
                // EMP_ID and EMP_CODE cell text, forwards M, reparses S as an integer and takes
                // sys from the "Token" entry of the session "User" dictionary; a missing or
                // non-numeric S throws here.
                ImageButton _lnkEdit = (ImageButton)e.Item.FindControl("lnkEdit");
                if (_lnkEdit != null)
                    _lnkEdit.PostBackUrl = "ExpatriateEmployee.aspx?ClickTag=0&id=" + dataBoundItem["EMP_ID"].Text +"&empcode=" + dataBoundItem["EMP_CODE"].Text + "&M=" + Request.QueryString["M"] + "&S=" + int.Parse(Request.QueryString["S"].ToString()) + "&sys=" + ((Dictionary<string, string>)Session["User"])["Token"];
            }
        }
        #endregion

        #endregion

        #region BUTTON EVENTS
        
        #region "NEW"
        
        protected void NewEmployee_Click(object sender, System.EventArgs e)
        {
            // M, S and sys are forwarded unchanged from this page's query string.
            Response.Redirect("Employee.aspx?M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + Request.QueryString["sys"]);
        }
        #endregion

        #region "SEARCH"
        
        protected void SearchEmployee_Click(object sender, System.EventArgs e)
        {
            // SearchCriteria sets the grid's data source and caches the criteria; Hhide "0" makes
            // ControlFieldListingGrid collapse the criteria table; DataBind then renders the rows,
            // and RefreshUrl redraws the master menus from M and S.
            SearchCriteria();
            //hideField
            Hhide.Value = "0";
            //hideField

            ControlFieldListingGrid();

            RadGrid1.DataBind();
            RefreshUrl();


        }
        #endregion

        #endregion

        /// <summary>
        /// Each index from 1 to 7 reloads ddl_ActualData with the matching lookup list and shows it
        /// under the _lbl caption; index 0 empties and hides it. The indexes follow the item order
        /// in PopulateSpecField, so reordering those items changes which list loads.
        /// </summary>
        protected void ddl_SpeciField_SelectedIndexChanged(object sender, EventArgs e)
        {

            #region "LOCATION"
            // Example: the first real item (index 1) loads LOC_ID values, which SearchCriteria
            // compares with PLAC.PL_LOCATION.
            if (ddl_SpeciField.SelectedIndex == 1)
            {
                GetLocation();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = _lbl.Location;
                ddl_ActualData.Visible = true;                
               

            }

            #endregion "LOCATION"

            #region "DEPARTMENT"
            // Index 2 loads DPT_ID values, compared with PLAC.PL_DEPARTMENT in SearchCriteria.
            if (ddl_SpeciField.SelectedIndex == 2)
            {
                GetDepartment();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = _lbl.Department;
                ddl_ActualData.Visible = true;                

            }

            #endregion "DEPARTMENT"

            #region "SECTION"
            // Index 3 loads SEC_ID values, which SearchCriteria compares with PLAC.PL_DIVISION.
            if (ddl_SpeciField.SelectedIndex == 3)
            {
                GetSection();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = _lbl.Section;
                ddl_ActualData.Visible = true;

            }

            #endregion "SECTION"

            #region "DESIGNATION"
            if (ddl_SpeciField.SelectedIndex == 4)
            {
                GetDesignation();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = _lbl.Designation;
                ddl_ActualData.Visible = true;

            }

            #endregion "DESIGNATION"

            #region "GRADE"
            if (ddl_SpeciField.SelectedIndex == 5)
            {
                GetGrade();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = _lbl.Grade;
                ddl_ActualData.Visible = true;

            }

            #endregion "GRADE"

            #region "EMPLOYEE_TYPE"
            if (ddl_SpeciField.SelectedIndex == 6)
            {
                GetEmployeeType();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = _lbl.EmployeeType;
                ddl_ActualData.Visible = true;

            }

            #endregion "EMPLOYEE_TYPE"


            #region "SHIFT"
            if (ddl_SpeciField.SelectedIndex == 7)
            {
                GetShift();
                lblActualDataDdl.Visible = true;
                lblActualDataDdl.Text = _lbl.Shift;
                ddl_ActualData.Visible = true;

            }

            #endregion "SHIFT"

            #region "SpecificFiedNoSelect"
            // Clearing the items matters because SearchCriteria caches ddl_ActualData whenever its
            // index is above 0, whatever ddl_SpeciField shows; an emptied list has nothing to
            // save.
            if (ddl_SpeciField.SelectedIndex == 0)
            {
                ddl_ActualData.Items.Clear();
                lblActualDataDdl.Visible = false;
                ddl_ActualData.Visible = false;                

            }
            #endregion "SpecificFiedNoSelect"

        }
        #endregion OBJECT_EVENTS

        #region FUNCTIONS

        /// <summary>
        /// The master page must contain "contenttitle" and "contentcolumn" controls, since the
        /// looked-up results are used without a null check.
        /// </summary>
        private void OnLoad()
        {
            #region TITLE
            HtmlGenericControl contname = (HtmlGenericControl)Master.FindControl("contenttitle");
            contname.InnerText = "Expatriate Profile";
            #endregion TITLE
            #region CONTENT_COLUMN
            HtmlGenericControl contcol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contcol.Visible = true;
            #endregion CONTENT_COLUMN
            // The S query value must be an integer; int.Parse throws otherwise and Page_Load's
            // catch shows the message.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 5);
            // Clears the message area by setting an empty success message.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Marks the first grid row as selected.
            RadGrid1.SelectedIndexes.Add(0);
        }
        /// <summary>
        /// Hands each criteria combo and the value ChangeDropDownValues last stored in
        /// CommonMethods.UserContext to CommonMethods.FillDropDown; it must run after PopulateForm,
        /// which binds the items those values refer to.
        /// </summary>
        private void FillAllDropDowns()
        {
            // Gender
            CommonMethods.FillDropDown(ddl_Gender, CommonMethods.UserContext.Gender);

            // Marital Status
            CommonMethods.FillDropDown(ddl_MaritalStatus, CommonMethods.UserContext.MaritalStatus);

            // Religions
            CommonMethods.FillDropDown(ddl_Religion, CommonMethods.UserContext.Religion);

            // City
            CommonMethods.FillDropDown(ddl_City, CommonMethods.UserContext.City);

            // Country
            CommonMethods.FillDropDown(ddl_Country, CommonMethods.UserContext.Country);

            // LeaveGroup
            CommonMethods.FillDropDown(ddl_LeaveGroup, CommonMethods.UserContext.LeaveGroup);

            // AccessGroup
            CommonMethods.FillDropDown(ddl_AccessGroup, CommonMethods.UserContext.AccessGroup);
        }

        /// <summary>
        /// Binds the seven lookup combos of the criteria form. Each ends with a "Please Select"
        /// item of value "0" at index 0, which the SelectedIndex &gt; 0 checks in SearchCriteria
        /// treat as no filter.
        /// </summary>
        private void PopulateForm()
        {
            GetReligion();
            GetCity();
            GetCountry();
            GetLeaveGroup();
            GetAccessGroup();

            GetGender();
            GetMaritalStatus();



        }
        #region "DROPDOWN"
        /// <summary>
        /// Shared binder pattern: fetch every record regardless of status, add a computed Desc
        /// column, sort a DataView over the table, bind it, then insert the placeholder.
        /// </summary>
        private void GetReligion()
        {
            IBLOperations _BLReligion = SetupBLFactory.GetReligion();
            IEnvelope _ienv = new Envelope();
            // GetAll returns an envelope whose master is cast to a DataSet; only Tables[0] is
            // used.
            System.Data.DataSet _dsGetData = (DataSet)_BLReligion.GetAll(RecordStatus.All).GetMaster();


            // Desc is a DataColumn expression evaluated per row. Example: REL_CODE "R01" and
            // REL_TITLE "Alpha" give "(R01) Alpha" for settings 1 and 2, and "Alpha (R01)" for 3
            // and 4. The setting must be 1 to 4, otherwise no Desc column exists for DataTextField
            // to read.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                _dsGetData.Tables[0].Columns.Add("Desc", typeof(string), "'('+REL_CODE+')' + ' ' + REL_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                _dsGetData.Tables[0].Columns.Add("Desc", typeof(string), "REL_TITLE + ' ' + '('+REL_CODE+')'");

            DataView _tableView = new DataView();
            _tableView.Table = _dsGetData.Tables[0];
            // Sorting is independent of the text layout: setting 4 shows "title (code)" but in
            // code order, and setting 2 shows "(code) title" in title order.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "REL_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "REL_TITLE";

            ddl_Religion.DataSource = _tableView;
            ddl_Religion.DataTextField = "Desc";
            ddl_Religion.DataValueField = "REL_ID";
            ddl_Religion.DataBind();
            // Inserted after DataBind so the placeholder stays at index 0 whatever the sort.
            ddl_Religion.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetReligion over the CTY_* columns, with CTY_ID as the value.
        /// </summary>
        private void GetCity()
        {
            IBLOperations _BLCity = SetupBLFactory.GetCity();
            IEnvelope _iEnv = new Envelope();

            DataSet ds = (DataSet)_BLCity.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "CTY_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "CTY_TITLE";

            ddl_City.DataSource = _tableView;
            ddl_City.DataValueField = "CTY_ID";
            ddl_City.DataTextField = "desc";
            ddl_City.DataBind();
            ddl_City.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Unlike the other binders, the country list ignores the sort setting and binds CON_TITLE
        /// directly, in the order Tables[0] returns.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations _BLCity = SetupBLFactory.GetCountry();
            IEnvelope _iEnv = new Envelope();

            DataSet ds = (DataSet)_BLCity.GetAll(RecordStatus.All).GetMaster();

            ddl_Country.DataSource = ds.Tables[0];
            ddl_Country.DataValueField = "CON_ID";
            ddl_Country.DataTextField = "CON_TITLE";
            ddl_Country.DataBind();
            ddl_Country.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetReligion over the LVG_* columns, with LVG_ID as the value.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations _BLLeaveGRP = SetupBLFactory.GetLeaveGroup();
            IEnvelope _iEnv = new Envelope();

            DataSet ds = (DataSet)_BLLeaveGRP.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "LVG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "LVG_TITLE";


            ddl_LeaveGroup.DataSource = _tableView;
            ddl_LeaveGroup.DataTextField = "Desc";
            ddl_LeaveGroup.DataValueField = "LVG_ID";
            ddl_LeaveGroup.DataBind();
            ddl_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Same pattern as GetReligion over the ACG_* columns, with ACG_ID as the value.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations _BLAccessGrp = SetupBLFactory.GetAccessGroup();
            IEnvelope _iEnv = new Envelope();

            DataSet ds = (DataSet)_BLAccessGrp.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "ACG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "ACG_TITLE";


            ddl_AccessGroup.DataSource = _tableView;
            ddl_AccessGroup.DataTextField = "Desc";
            ddl_AccessGroup.DataValueField = "ACG_ID";
            ddl_AccessGroup.DataBind();
            ddl_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Same pattern as GetReligion over the GEN_* columns, with GEN_ID as the value.
        /// </summary>
        private void GetGender()
        {
            IBLOperations _BLGender = SetupBLFactory.GetGender();
            IEnvelope _iEv = new Envelope();

            DataSet ds = (DataSet)_BLGender.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");


            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "GEN_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "GEN_TITLE";

            ddl_Gender.DataSource = _tableView;
            ddl_Gender.DataTextField = "Desc";
            ddl_Gender.DataValueField = "GEN_ID";
            ddl_Gender.DataBind();
            ddl_Gender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Same pattern as GetReligion over the MAT_* columns, with MAT_ID as the value.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLOperations _BLMaritalSt = SetupBLFactory.GetMaritalStatus();
            IEnvelope _iEv = new Envelope();

            DataSet ds = (DataSet)_BLMaritalSt.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");



            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "MAT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "MAT_TITLE";

            ddl_MaritalStatus.DataSource = _tableView;
            ddl_MaritalStatus.DataTextField = "Desc";
            ddl_MaritalStatus.DataValueField = "MAT_ID";
            ddl_MaritalStatus.DataBind();
            ddl_MaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// The placement binders all target the single ddl_ActualData combo, replacing its items
        /// and value field, so its SelectedValue means whatever the last binder loaded, as chosen
        /// in ddl_SpeciField. Their placeholder text ends with a space.
        /// </summary>
        private void GetLocation()
        {
            IBLLocation _BLLocation = SetupBLFactory.GetLocation();
            DataSet ds = (DataSet)_BLLocation.GetAll(RecordStatus.All).GetMaster();
             if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "LOC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "LOC_TITLE";

            ddl_ActualData.DataSource = _tableView;
            ddl_ActualData.DataTextField = "Desc";
            ddl_ActualData.DataValueField = "LOC_ID";

            ddl_ActualData.DataBind();


            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Department list; its DPT_ID values are compared with PLAC.PL_DEPARTMENT.
        /// </summary>
        private void GetDepartment()
        {
            IBLDepartment _BLDepartment = SetupBLFactory.GetDepartment();

            DataSet ds = (DataSet)_BLDepartment.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "DPT_TITLE";

            ddl_ActualData.DataSource = _tableView;
            ddl_ActualData.DataTextField = "Desc";
            ddl_ActualData.DataValueField = "DPT_ID";

            ddl_ActualData.DataBind();


            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Designation list; its DSG_ID values are compared with PLAC.PL_DESIGNATION.
        /// </summary>
        private void GetDesignation()
        {
            IBLDesignation _BLDesignation = SetupBLFactory.GetDesignation();
            DataSet ds = (DataSet)_BLDesignation.GetAll(RecordStatus.All).GetMaster();
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+DSG_CODE+')' + ' ' + DSG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DSG_TITLE + ' ' + '('+DSG_CODE+')'");


            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "DSG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "DSG_TITLE";

            ddl_ActualData.DataSource = _tableView;
            ddl_ActualData.DataTextField = "Desc";
            ddl_ActualData.DataValueField = "DSG_ID";

            ddl_ActualData.DataBind();

            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Grade list; its EMPG_ID values are compared with PLAC.PL_GRADE.
        /// </summary>
        private void GetGrade()
        {
            IBLOperations _BLEmployeeGrade = SetupBLFactory.GetEmployeeGrade();
            DataSet ds = (DataSet)_BLEmployeeGrade.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "EMPG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "EMPG_TITLE";

            ddl_ActualData.DataSource = _tableView;
            ddl_ActualData.DataTextField = "Desc";
            ddl_ActualData.DataValueField = "EMPG_ID";

            ddl_ActualData.DataBind();


            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Employee type list; its EMT_ID values are compared with PLAC.PL_EMPLOYEE_TYPE.
        /// </summary>
        private void GetEmployeeType()
        {
            IBLOperations _BLEmployeeType = SetupBLFactory.GetEmployeeType();
            DataSet ds = (DataSet)_BLEmployeeType.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMT_CODE +')' + ' ' + EMT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "EMT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "EMT_TITLE";


            ddl_ActualData.DataSource = _tableView;
            ddl_ActualData.DataTextField = "Desc";
            ddl_ActualData.DataValueField = "EMT_ID";

            ddl_ActualData.DataBind();


            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Shift list; its SHT_ID values are compared with PLAC.PL_SHIFT.
        /// </summary>
        private void GetShift()
        {
            IBLOperations _BLShift = SetupBLFactory.GetShift();
            DataSet ds = (DataSet)_BLShift.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+SHT_CODE +')' + ' ' + SHT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'");

            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "SHT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "SHT_TITLE";

            ddl_ActualData.DataSource = _tableView;
            ddl_ActualData.DataTextField = "Desc";

            ddl_ActualData.DataValueField = "SHT_ID";

            ddl_ActualData.DataBind();


            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Section list; its SEC_ID values are compared with PLAC.PL_DIVISION, not a section
        /// column.
        /// </summary>
        private void GetSection()
        {
            IBLOperations _BLSection = SetupBLFactory.GetSection();

            DataSet ds = (DataSet)_BLSection.GetAll(RecordStatus.All).GetMaster();

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+SEC_CODE+')' + ' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '('+SEC_CODE+')'");


            DataView _tableView = new DataView();
            _tableView.Table = ds.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                _tableView.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                _tableView.Sort = "SEC_TITLE";

            ddl_ActualData.DataSource = _tableView;
            ddl_ActualData.DataTextField = "Desc";
            ddl_ActualData.DataValueField = "SEC_ID";

            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        #endregion
        /// <summary>
        /// Copies the seven criteria combo values into CommonMethods.UserContext, which
        /// FillAllDropDowns passes back on a later first load; the placeholder stores "0". Runs at
        /// the start of every SearchCriteria.
        /// </summary>
        private void ChangeDropDownValues()
        {
            CommonMethods.UserContext.Gender = ddl_Gender.SelectedValue;
            CommonMethods.UserContext.MaritalStatus = ddl_MaritalStatus.SelectedValue;
            CommonMethods.UserContext.Religion = ddl_Religion.SelectedValue;
            CommonMethods.UserContext.City = ddl_City.SelectedValue;
            CommonMethods.UserContext.Country = ddl_Country.SelectedValue;
            CommonMethods.UserContext.LeaveGroup = ddl_LeaveGroup.SelectedValue;
            CommonMethods.UserContext.AccessGroup = ddl_AccessGroup.SelectedValue;

        }
        /// <summary>
        /// Doubles every single quote so a value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Each active criterion appends one condition ending in " AND ", and the trailing
        /// connector is trimmed once at the end. Empty text and placeholder selections add nothing,
        /// and an empty builder means no filter at all.
        /// </summary>
        private void SearchCriteria()
        {
            ChangeDropDownValues();
            StringBuilder s = new StringBuilder();

            if (!string.IsNullOrEmpty(EMP_CODE.Text))
                s.Append(" Emp.EMP_CODE='" + EscapeSqlValue(EMP_CODE.Text) + "' AND ");
            // Name filters are case-insensitive prefix matches: "al" gives
            // LOWER(Emp.EMP_FIRSTNAME) like LOWER('al%'), which matches "Alan". The employee code
            // above needs an exact match.
            if (!string.IsNullOrEmpty(EMP_FIRSTNAME.Text))
                s.Append(" LOWER(Emp.EMP_FIRSTNAME) like LOWER('" + EscapeSqlValue(EMP_FIRSTNAME.Text) + "%') AND ");

            if (!string.IsNullOrEmpty(EMP_LASTNAME.Text))
                s.Append(" LOWER(Emp.EMP_LASTNAME) like LOWER('" + EscapeSqlValue(EMP_LASTNAME.Text) + "%') AND ");

            // Index 0 is the "Please Select" item, so only a real pick adds a condition on its id
            // column.
            if (ddl_Gender.SelectedIndex > 0)
                s.Append(" Emp.GEN_ID='" + EscapeSqlValue(ddl_Gender.SelectedValue) + "' AND ");

            if (ddl_MaritalStatus.SelectedIndex > 0)
                s.Append(" Emp.MAT_ID='" + EscapeSqlValue(ddl_MaritalStatus.SelectedValue) + "' AND ");

            if (ddl_Religion.SelectedIndex > 0)
                s.Append(" Emp.REL_ID='" + EscapeSqlValue(ddl_Religion.SelectedValue) + "' AND ");

            if (ddl_City.SelectedIndex > 0)
                s.Append(" Emp.CTY_ID='" + EscapeSqlValue(ddl_City.SelectedValue) + "' AND ");


            if (ddl_Country.SelectedIndex > 0)
                s.Append(" Emp.CON_ID='" + EscapeSqlValue(ddl_Country.SelectedValue) + "' AND ");
            if (ddl_LeaveGroup.SelectedIndex > 0)
                s.Append(" Emp.LVG_ID='" + EscapeSqlValue(ddl_LeaveGroup.SelectedValue) + "' AND ");


            if (ddl_AccessGroup.SelectedIndex > 0)
                s.Append(" Emp.ACG_ID='" + EscapeSqlValue(ddl_AccessGroup.SelectedValue) + "' AND ");


            // Status "1" keeps rows whose EMP_DATELEAVE is null, empty or equal to
            // GlobalVariableClass.DefaultNullDate, and "2" keeps the rest. DefaultNullDate is
            // inserted as written, without quotes; any other status value adds nothing.
            if (ddl_SearchEmployee.SelectedIndex > 0)
            {
                if (ddl_SearchEmployee.SelectedValue == "1")
                    s.Append("(Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + " ) AND ");
                if (ddl_SearchEmployee.SelectedValue == "2")
                    s.Append(" NOT ( Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + " ) AND ");
            }
            // Any selected item passes this check: index 0 adds no placement condition but still
            // lets the expatriate block run, while an index of -1 skips both.
            if (ddl_SpeciField.SelectedIndex >= 0)
            {
                #region "Location"
                // A placement condition is added only when ddl_ActualData has a real pick, and the
                // column follows ddl_SpeciField's index: 1 location, 2 department, 3 PL_DIVISION
                // for section, 4 designation, 5 grade, 6 employee type, 7 shift.
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        s.Append(" PLAC.PL_LOCATION='" + EscapeSqlValue(ddl_ActualData.SelectedValue) + "' AND ");

                }
                #endregion "Location"

                #region "Department"
                if (ddl_SpeciField.SelectedIndex == 2)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        s.Append(" PLAC.PL_DEPARTMENT='" + EscapeSqlValue(ddl_ActualData.SelectedValue) + "' AND ");
                }
                #endregion "Department"
                #region "Section"
                if (ddl_SpeciField.SelectedIndex == 3)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        s.Append(" PLAC.PL_DIVISION='" + EscapeSqlValue(ddl_ActualData.SelectedValue) + "' AND ");

                }
                #endregion "Section"
                #region "Designation"
                if (ddl_SpeciField.SelectedIndex == 4)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        s.Append(" PLAC.PL_DESIGNATION='" + EscapeSqlValue(ddl_ActualData.SelectedValue) + "' AND ");

                }
                #endregion "Designation"
                #region "Grade"
                if (ddl_SpeciField.SelectedIndex == 5)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        s.Append(" PLAC.PL_GRADE='" + EscapeSqlValue(ddl_ActualData.SelectedValue) + "' AND ");
                }
                #endregion "Grade"
                #region "Employee Type"
                if (ddl_SpeciField.SelectedIndex == 6)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        s.Append(" PLAC.PL_EMPLOYEE_TYPE='" + EscapeSqlValue(ddl_ActualData.SelectedValue) + "' AND ");
                }
                #endregion "Employee Type"
                #region "Shift"
                if (ddl_SpeciField.SelectedIndex == 7)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        s.Append(" PLAC.PL_SHIFT='" + EscapeSqlValue(ddl_ActualData.SelectedValue) + "' AND ");
                }
                #endregion "Shift"

                // Expatriate conditions apply only when chkExpatriatEmp is checked. Camp and visa
                // type are substring matches, and an unchecked flag box adds no condition rather
                // than requiring 0.
                if (chkExpatriatEmp.Checked == true)
                {
                    if (!string.IsNullOrEmpty(txtCamp.Text) )
                        s.Append(" EXPEMP.EXP_CAMP like '%" + EscapeSqlValue(txtCamp.Text) + "%' AND ");

                    if (!string.IsNullOrEmpty(txtType.Text) )
                        s.Append(" EXPEMP.EXP_VISATYPE like '%" + EscapeSqlValue(txtType.Text) + "%' AND ");

                    if (chkAirTicket.Checked == true )
                        s.Append(" EXPEMP.EXP_AIRTICKET_TAG=1 AND ");

                    if (chkLaborCard.Checked == true)
                        s.Append(" EXPEMP.EXP_LABORCARD_TAG=1 AND ");
                    if (chkVisa.Checked == true)
                        s.Append(" EXPEMP.EXP_VISA_TAG=1 AND ");

                    // Always added with the expatriate block: keeps only the EXPEMP row whose
                    // CLP_ID is the highest among that employee's rows in
                    // SETUP_EXPATRIAT_EMPLOYEE, so earlier rows of the same employee drop out.
                    s.Append("EXPEMP.CLP_ID=(SELECT MAX(CLP_ID) FROM SETUP_EXPATRIAT_EMPLOYEE EMPEXP WHERE EMPEXP.EMP_ID=EXPEMP.EMP_ID) AND ");
                    
                }

            }

            IBLEmployee _BLEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _iEmpDS = new Envelope();
            DataSet ds = new DataSet();
            // With no conditions, the unfiltered set from GetAllDataByTables is used. Otherwise
            // Remove(Length - 5, 4) drops the final " AND" but keeps the trailing space, e.g. "
            // Emp.EMP_CODE='E1' AND " becomes " Emp.EMP_CODE='E1' ". A builder of 1 to 5
            // characters would leave ds as the new empty DataSet, though every clause is longer
            // than that.
            if (!(s.Length > 0))
            {
                ds = (DataSet)_BLEmployee.GetAllDataByTables().GetMaster();

            }
            else if (s.Length > 5)
            {
                s = s.Remove(s.Length - 5, 4);
                // The condition string travels as the envelope's master to
                // GetExpatriatEmpByCriteria, and the master of the returned envelope is the result
                // DataSet.
                _iEmpDS.SetMaster(s.ToString());
                ds = (DataSet)_BLEmployee.GetExpatriatEmpByCriteria(_iEmpDS).GetMaster();
            }

            // Only assigns the source; binding happens in the caller, by DataBind in
            // SearchEmployee_Click or by the grid itself after NeedDataSource.
            RadGrid1.DataSource = ds;

            // As in Page_Load, every manager is the default one and only the keys matter; the
            // numbering here is shifted, e.g. City is written through _cache7 and read in
            // Page_Load through _cache8.
            ICacheManager _cache0 = CacheFactory.GetCacheManager();
            ICacheManager _cache = CacheFactory.GetCacheManager();
            ICacheManager _cache1 = CacheFactory.GetCacheManager();
            ICacheManager _cache2 = CacheFactory.GetCacheManager();
            ICacheManager _cache3 = CacheFactory.GetCacheManager();
            ICacheManager _cache4 = CacheFactory.GetCacheManager();
            ICacheManager _cache5 = CacheFactory.GetCacheManager();
            ICacheManager _cache6 = CacheFactory.GetCacheManager();
            ICacheManager _cache7 = CacheFactory.GetCacheManager();
            ICacheManager _cache8 = CacheFactory.GetCacheManager();
            ICacheManager _cache9 = CacheFactory.GetCacheManager();
            ICacheManager _cache10 = CacheFactory.GetCacheManager();
            ICacheManager _cache11 = CacheFactory.GetCacheManager();
            ICacheManager _cache12 = CacheFactory.GetCacheManager();
            ICacheManager _cache13 = CacheFactory.GetCacheManager();
            ICacheManager _cache14 = CacheFactory.GetCacheManager();
            ICacheManager _cache15 = CacheFactory.GetCacheManager();
            ICacheManager _cache16 = CacheFactory.GetCacheManager();
            ICacheManager _cache17 = CacheFactory.GetCacheManager();
            ICacheManager _cache18 = CacheFactory.GetCacheManager();
            ICacheManager _cache19 = CacheFactory.GetCacheManager();


            // Resets the listing values held in CommonMethods.UserContext on every search.
            CommonMethods.UserContext.CodeListing = string.Empty;
            CommonMethods.UserContext.FNameListing = string.Empty;
            CommonMethods.UserContext.LNAMEListing = string.Empty;
            CommonMethods.UserContext.GenderListing = string.Empty;
            CommonMethods.UserContext.MatStatusListing = string.Empty;
            CommonMethods.UserContext.ReligionListing = string.Empty;
            CommonMethods.UserContext.CnicListing = string.Empty;
            CommonMethods.UserContext.CountryListing = string.Empty;
            CommonMethods.UserContext.LeaveGListing = string.Empty;
            CommonMethods.UserContext.AccessGListing = string.Empty;
            CommonMethods.UserContext.SpeciFieldListing = string.Empty;
            CommonMethods.UserContext.EmpStatusListing = string.Empty;



            // Every saved key is removed before anything is added, so a criterion the user cleared
            // does not survive from an earlier search and the Add calls below never meet an
            // existing key.
            if (_cache.Contains(CommonMethods.CacheKey("EmpDS"))) _cache.Remove(CommonMethods.CacheKey("EmpDS"));
            if (_cache0.Contains(CommonMethods.CacheKey("Code"))) _cache0.Remove(CommonMethods.CacheKey("Code"));
            if (_cache1.Contains(CommonMethods.CacheKey("FName"))) _cache1.Remove(CommonMethods.CacheKey("FName"));
            if (_cache2.Contains(CommonMethods.CacheKey("LName"))) _cache2.Remove(CommonMethods.CacheKey("LName"));
            if (_cache3.Contains(CommonMethods.CacheKey("Gender"))) _cache3.Remove(CommonMethods.CacheKey("Gender"));
            if (_cache4.Contains(CommonMethods.CacheKey("MatStatus"))) _cache4.Remove(CommonMethods.CacheKey("MatStatus"));
            if (_cache5.Contains(CommonMethods.CacheKey("Religion"))) _cache5.Remove(CommonMethods.CacheKey("Religion"));
            if (_cache6.Contains(CommonMethods.CacheKey("Cnic"))) _cache6.Remove(CommonMethods.CacheKey("Cnic"));
            if (_cache7.Contains(CommonMethods.CacheKey("City"))) _cache7.Remove(CommonMethods.CacheKey("City"));
            if (_cache8.Contains(CommonMethods.CacheKey("Country"))) _cache8.Remove(CommonMethods.CacheKey("Country"));
            if (_cache9.Contains(CommonMethods.CacheKey("LeaveG"))) _cache9.Remove(CommonMethods.CacheKey("LeaveG"));
            if (_cache10.Contains(CommonMethods.CacheKey("AccessG"))) _cache10.Remove(CommonMethods.CacheKey("AccessG"));
            if (_cache11.Contains(CommonMethods.CacheKey("EmpStatus"))) _cache11.Remove(CommonMethods.CacheKey("EmpStatus"));
            if (_cache12.Contains(CommonMethods.CacheKey("SpeciField"))) _cache12.Remove(CommonMethods.CacheKey("SpeciField"));
            if (_cache13.Contains(CommonMethods.CacheKey("ActualData"))) _cache13.Remove(CommonMethods.CacheKey("ActualData"));

            if (_cache14.Contains(CommonMethods.CacheKey("Expatriate"))) _cache14.Remove(CommonMethods.CacheKey("Expatriate"));
            if (_cache15.Contains(CommonMethods.CacheKey("Camp"))) _cache15.Remove(CommonMethods.CacheKey("Camp"));
            if (_cache16.Contains(CommonMethods.CacheKey("VisaType"))) _cache16.Remove(CommonMethods.CacheKey("VisaType"));
            if (_cache17.Contains(CommonMethods.CacheKey("AirTicket"))) _cache17.Remove(CommonMethods.CacheKey("AirTicket"));
            if (_cache18.Contains(CommonMethods.CacheKey("LaborCard"))) _cache18.Remove(CommonMethods.CacheKey("LaborCard"));
            if (_cache19.Contains(CommonMethods.CacheKey("Visa"))) _cache19.Remove(CommonMethods.CacheKey("Visa"));

            // The result set is always saved, even when empty, so Page_Load can bind it on a
            // ClickTag=1 visit.
            _cache.Add(CommonMethods.CacheKey("EmpDS"), ds);

            // Text and combo criteria are saved only when set, matching the Contains checks
            // Page_Load makes before restoring each one.
            if (!string.IsNullOrEmpty(EMP_CODE.Text))
                _cache0.Add(CommonMethods.CacheKey("Code"), EMP_CODE.Text);
            if (!string.IsNullOrEmpty(EMP_FIRSTNAME.Text))
                _cache1.Add(CommonMethods.CacheKey("FName"), EMP_FIRSTNAME.Text);
            if (!string.IsNullOrEmpty(EMP_LASTNAME.Text))
                _cache2.Add(CommonMethods.CacheKey("LName"), EMP_LASTNAME.Text);
            if (ddl_Gender.SelectedIndex > 0)
                _cache3.Add(CommonMethods.CacheKey("Gender"), ddl_Gender.SelectedValue);
            if (ddl_MaritalStatus.SelectedIndex > 0)
                _cache4.Add(CommonMethods.CacheKey("MatStatus"), ddl_MaritalStatus.SelectedValue);
            if (ddl_Religion.SelectedIndex > 0)
                _cache5.Add(CommonMethods.CacheKey("Religion"), ddl_Religion.SelectedValue);
            if (ddl_City.SelectedIndex > 0)
                _cache7.Add(CommonMethods.CacheKey("City"), ddl_City.SelectedValue);
            if (ddl_Country.SelectedIndex > 0)
                _cache8.Add(CommonMethods.CacheKey("Country"), ddl_Country.SelectedValue);
            if (ddl_LeaveGroup.SelectedIndex > 0)
                _cache9.Add(CommonMethods.CacheKey("LeaveG"), ddl_LeaveGroup.SelectedValue);
            if (ddl_AccessGroup.SelectedIndex > 0)
                _cache10.Add(CommonMethods.CacheKey("AccessG"), ddl_AccessGroup.SelectedValue);
            if (ddl_SearchEmployee.SelectedIndex > 0)
                _cache11.Add(CommonMethods.CacheKey("EmpStatus"), ddl_SearchEmployee.SelectedValue);
            // Stored as the item value, "1" to "7", which Page_Load compares as a string to choose
            // the list to reload.
            if (ddl_SpeciField.SelectedIndex > 0)
                _cache12.Add(CommonMethods.CacheKey("SpeciField"), ddl_SpeciField.SelectedValue);
            if (ddl_ActualData.SelectedIndex > 0)
                _cache13.Add(CommonMethods.CacheKey("ActualData"), ddl_ActualData.SelectedValue);

            // Checkbox states are saved on every search as "1" or "0", so Page_Load always finds
            // these keys after a search.
            if (chkExpatriatEmp.Checked == true)
                _cache14.Add(CommonMethods.CacheKey("Expatriate"), "1");
            else
                _cache14.Add(CommonMethods.CacheKey("Expatriate"), "0");

            if (!string.IsNullOrEmpty(txtCamp.Text))
                _cache15.Add(CommonMethods.CacheKey("Camp"), txtCamp.Text);
            if (!string.IsNullOrEmpty(txtType.Text))
                _cache16.Add(CommonMethods.CacheKey("VisaType"), txtType.Text);
            
            if (chkAirTicket.Checked == true)
                _cache17.Add(CommonMethods.CacheKey("AirTicket"), "1");
            else
                _cache17.Add(CommonMethods.CacheKey("AirTicket"), "0");
            if (chkLaborCard.Checked == true)
                _cache18.Add(CommonMethods.CacheKey("LaborCard"), "1");
            else
                _cache18.Add(CommonMethods.CacheKey("LaborCard"), "0");
            if (chkVisa.Checked == true)
                _cache19.Add(CommonMethods.CacheKey("Visa"), "1");
            else
                _cache19.Add(CommonMethods.CacheKey("Visa"), "0");


        }

        /// <summary>
        /// Redraws the master menus with M and S parsed as integers; both must be present and
        /// numeric, or int.Parse throws.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(SearchEmployee);
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
        #region ControlFields DropDownCmd
        /// <summary>
        /// Hhide carries the criteria panel state between requests: "1" shows tbCri and the hide
        /// link and hides the show link; any other value collapses the panel and leaves only the
        /// show link.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        }
        #endregion
        /// <summary>
        /// A page size of 0 from SelectScreenSettings means none is stored, so the grid keeps the
        /// PageSize set in its markup.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {

            int _gridPageSize = UXUtilities.SelectScreenSettings(_screenName, _userId);

            if (_gridPageSize != 0)
            {
                RadGrid1.PageSize = _gridPageSize;
            }
        }
        #region "ShowHideFilter"

        /// <summary>
        /// "GriFilter" app setting: "0" collapses the grid's filter row; any other value, including
        /// a missing key, makes the filter menu visible.
        /// </summary>
        private void ShowHideFilter()
        {
            string _showHideFilter = ConfigurationManager.AppSettings["GriFilter"];

            if (_showHideFilter == "0")
            {
                RadGrid1.MasterTableView.IsFilterItemExpanded = false;

            }
            else
            {
                RadGrid1.FilterMenu.Visible = true;

            }
        }

        #endregion "ShowHideFilter"

        /// <summary>
        /// Item values "0" to "7" equal their indexes; SearchCriteria and the selection handler
        /// rely on the index and Page_Load on the value. Runs only on first load, since Items.Add
        /// appends and ViewState keeps the items across postbacks.
        /// </summary>
        private void PopulateSpecField()
        {
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Please Select", "0"));

            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Location, "1"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Department, "2"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Section, "3"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Designation, "4"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Grade, "5"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.EmployeeType, "6"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Shift, "7"));


        }
        #endregion

    }
}
