/*
 * Drives an employee search screen that filters employees by personal fields, lookup values,
 * status and one chosen extra field, then shows the matches in RadGrid1. On the first request
 * Page_Load fills the lookup combos from SetupBLFactory business objects, builds the
 * ddl_SpeciField choices and sets the master page title and menus. Picking a ddl_SpeciField entry
 * swaps in either ddl_ActualData, filled with that lookup's values, or a pair of date pickers. The
 * search button and grid rebinds both call SearchCriteria, which turns the current control values
 * into a WHERE fragment and passes it to the employee business object. The positions 0 to 9 in
 * ddl_SpeciField mean the same thing in PopulateSpecField, the change handler and SearchCriteria,
 * so all three must change together.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Web.Configuration;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Services;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;
using System.Collections.Generic;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class ParameterForm_EmployeeData : BaseClass
    {
        #region Events

        /// <summary>
        /// Captions come from the label hierarchy's master object, so the field names shown in
        /// ddl_SpeciField and above ddl_ActualData follow that label set rather than fixed text.
        /// The initializer runs each time a page instance is created, so the labels are fetched on
        /// every request, postbacks included.
        /// </summary>
        private TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema _lbl = (TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema)TORSADEX.HR.HRIS.UX.CommonMethods.GetLabelHierarchy().GetMaster();
        /// <summary>
        /// Read from the DropDownSortingOrder app setting. The lookup binders accept "1" to "4":
        /// "1" and "2" put the code first in the display text, "3" and "4" put the title first; "1"
        /// and "4" sort by code, "2" and "3" sort by title. Any other value, or a missing setting,
        /// adds no Desc column and sets no sort.
        /// </summary>
        private string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];
        /// <summary>
        /// Populating only on the first request keeps a user's combo selections across postbacks,
        /// because the controls restore their items and selection from view state; rebinding here
        /// on a postback would reset every filter before the click handlers read it.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (this.Page.IsPostBack)
                return;

            // Order: the lookup combos and ddl_SpeciField are filled before OnLoad, which only
            // touches master page controls and does not depend on them.
            populateform();
            PopulateSpecField();
            OnLoad();

        }

        /// <summary>
        /// Fills the seven always-visible lookup combos. Each Get method queries its own business
        /// object, so one failing call stops the ones after it in this list.
        /// </summary>
        private void populateform()
        {
            GetReligion();
            GetCity();
            GetCountry();
            GetLeaveGroup();
            GetAccessGroup();
            GetGender();
            GetMaritalStatus();
        }

        /// <summary>
        /// Same pattern as the other fixed lookups. It fetches every gender record with
        /// RecordStatus.All, adds a computed Desc display column, sorts a DataView as _ddlSortOrder
        /// directs, binds it and puts a "Please Select" item with value "0" at index 0.
        /// </summary>
        private void GetGender()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boGender = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetGender();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            // GetMaster returns an object, and the cast assumes it is a DataSet whose first table
            // holds the GEN_ columns used below.
            DataSet ds = (DataSet)boGender.GetAll(RecordStatus.All).GetMaster();
            // With no rows the combo is left unbound and gets no placeholder. SelectedIndex then
            // never exceeds 0, so SearchCriteria adds no gender filter.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                // Columns.Add with an expression creates a computed DataColumn that evaluates for
                // every row. For a code X1 with title Alpha, settings "1" and "2" show "(X1)
                // Alpha" and settings "3" and "4" show "Alpha (X1)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

                // The DataView wraps the table without copying it. Sort only reorders the rows it
                // exposes to the combo.
                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "GEN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "GEN_TITLE";

                // Binding to the view, not the table, is what makes the Sort take effect in the
                // combo. The text comes from the computed Desc column and the value from GEN_ID,
                // which SearchCriteria compares against Emp.GEN_ID.
                ddl_Gender.DataSource = dv;
                ddl_Gender.DataTextField = "Desc";
                ddl_Gender.DataValueField = "GEN_ID";
                ddl_Gender.DataBind();
                // The placeholder is inserted after DataBind so that it stays at index 0.
                // SearchCriteria relies on that, treating SelectedIndex > 0 as a real choice.
                ddl_Gender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }

        /// <summary>
        /// Same steps as GetGender, using MAT_ columns. MAT_ID becomes the value that
        /// SearchCriteria matches against Emp.MAT_ID.
        /// </summary>
        private void GetMaritalStatus()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boMaritalStatus = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetMaritalStatus();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)boMaritalStatus.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "MAT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "MAT_TITLE";

                ddl_MaritalStatus.DataSource = dv;
                ddl_MaritalStatus.DataTextField = "Desc";
                ddl_MaritalStatus.DataValueField = "MAT_ID";
                ddl_MaritalStatus.DataBind();
                ddl_MaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }

        /// <summary>
        /// Same steps as GetGender, using REL_ columns. REL_ID becomes the value matched against
        /// Emp.REL_ID.
        /// </summary>
        private void GetReligion()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boReligion = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetReligion();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)boReligion.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+REL_CODE+')' + ' ' + REL_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "REL_TITLE + ' ' + '('+REL_CODE+')'");

                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "REL_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "REL_TITLE";

                ddl_Religion.DataSource = dv;
                ddl_Religion.DataTextField = "Desc";
                ddl_Religion.DataValueField = "REL_ID";
                ddl_Religion.DataBind();
                ddl_Religion.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetGender, using the city business object and CTY_ columns. CTY_ID feeds
        /// the Emp.CTY_ID filter. The local variable name boReligion is reused here and in the
        /// methods below, but each one holds a different business object.
        /// </summary>
        private void GetCity()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boReligion = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCity();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)boReligion.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "CTY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "CTY_TITLE";

                ddl_City.DataSource = dv;
                ddl_City.DataTextField = "Desc";
                ddl_City.DataValueField = "CTY_ID";
                ddl_City.DataBind();
                ddl_City.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetGender, using CON_ columns. CON_ID feeds the Emp.CON_ID filter.
        /// </summary>
        private void GetCountry()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boReligion = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCountry();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)boReligion.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "CON_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "CON_TITLE";
                ddl_Country.DataSource = dv;
                ddl_Country.DataTextField = "Desc";
                ddl_Country.DataValueField = "CON_ID";
                ddl_Country.DataBind();
                ddl_Country.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetGender, using LVG_ columns. LVG_ID feeds the Emp.LVG_ID filter.
        /// </summary>
        private void GetLeaveGroup()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boReligion = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetLeaveGroup();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)boReligion.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");

                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "LVG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "LVG_TITLE";

                ddl_LeaveGroup.DataSource = dv;
                ddl_LeaveGroup.DataTextField = "Desc";
                ddl_LeaveGroup.DataValueField = "LVG_ID";
                ddl_LeaveGroup.DataBind();
                ddl_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same steps as GetGender, using ACG_ columns. ACG_ID feeds the Emp.ACG_ID filter.
        /// </summary>
        private void GetAccessGroup()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boReligion = HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAccessGroup();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = (DataSet)boReligion.GetAll(RecordStatus.All).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dv = new DataView();

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    ds.Tables[0].Columns.Add("Desc", typeof(string), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");

                dv.Table = ds.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    dv.Sort = "ACG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    dv.Sort = "ACG_TITLE";

                ddl_AccessGroup.DataSource = dv;
                ddl_AccessGroup.DataTextField = "Desc";
                ddl_AccessGroup.DataValueField = "ACG_ID";
                ddl_AccessGroup.DataBind();
                ddl_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Fills the shared ddl_ActualData combo with locations, for ddl_SpeciField index 1. Unlike
        /// the fixed lookups it binds the raw table, so there is no Desc column and no sort, and it
        /// does not check for an empty table. The text is LOC_TITLE and the value LOC_ID.
        /// </summary>
        private void GetLocation()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLLocation boLocation = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetLocation();
            DataSet ds = (DataSet)boLocation.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "LOC_TITLE";
            ddl_ActualData.DataValueField = "LOC_ID";
            ddl_ActualData.DataBind();
            // The "0" placeholder at index 0 means SearchCriteria adds a PLAC filter only when
            // SelectedIndex > 0.
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills ddl_ActualData with departments for ddl_SpeciField index 2, using DPT_TITLE as
        /// text and DPT_ID as value, in the same way as GetLocation.
        /// </summary>
        private void GetDepartment()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLDepartment bodepartment = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetDepartment();
            DataSet ds = (DataSet)bodepartment.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "DPT_TITLE";
            ddl_ActualData.DataValueField = "DPT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills ddl_ActualData with designations for index 4, using DSG_TITLE and DSG_ID.
        /// </summary>
        private void GetDesignation()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLDesignation boDesignation = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetDesignation();
            DataSet ds = (DataSet)boDesignation.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "DSG_TITLE";
            ddl_ActualData.DataValueField = "DSG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills ddl_ActualData with grades for index 5, using EMPG_TITLE and EMPG_ID.
        /// </summary>
        private void GetGrade()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boGrade = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployeeGrade();
            DataSet ds = (DataSet)boGrade.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "EMPG_TITLE";
            ddl_ActualData.DataValueField = "EMPG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills ddl_ActualData with employee types for index 6, using EMT_TITLE and EMT_ID.
        /// </summary>
        private void GetEmployeeType()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boEmptype = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployeeType();
            DataSet ds = (DataSet)boEmptype.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "EMT_TITLE";
            ddl_ActualData.DataValueField = "EMT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills ddl_ActualData with shifts for index 7, using SHT_TITLE and SHT_ID.
        /// </summary>
        private void GetShift()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boShift = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetShift();
            DataSet ds = (DataSet)boShift.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "SHT_TITLE";
            ddl_ActualData.DataValueField = "SHT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Fills ddl_ActualData with sections for index 3, using SEC_TITLE and SEC_ID.
        /// SearchCriteria compares this value against PLAC.PL_DIVISION.
        /// </summary>
        private void GetSection()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations boSection = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetSection();
            DataSet ds = (DataSet)boSection.GetAll(RecordStatus.All).GetMaster();
            ddl_ActualData.DataSource = ds.Tables[0];
            ddl_ActualData.DataTextField = "SEC_TITLE";
            ddl_ActualData.DataValueField = "SEC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Runs on a server postback when ddl_SpeciField changes, and reshapes the extra-criteria
        /// area to match. Indices 1 to 7 reload ddl_ActualData and label it with the matching _lbl
        /// caption, indices 8 and 9 show the From/To date pickers, and index 0 clears and hides
        /// everything. The branches test SelectedIndex, not the item value, so they depend on the
        /// item order set in PopulateSpecField.
        /// </summary>
        protected void ddl_SpeciField_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Each lookup branch hides the date pickers and their labels, so a stale date
                // range is not visible while a lookup value is being chosen.
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    GetLocation();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.Location;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 2)
                {
                    GetDepartment();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.Department;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 3)
                {
                    GetSection();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.Section;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 4)
                {
                    GetDesignation();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.Designation;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 5)
                {
                    GetGrade();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.Grade;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 6)
                {
                    GetEmployeeType();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.EmployeeType;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 7)
                {
                    GetShift();
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = _lbl.Shift;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // This hides the ddl_ActualData cell with a CSS display style, so the cell is
                    // still rendered. The date branches then reuse lblActualDataDdl and
                    // lblActualDataDd2 as the From and To captions.
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "From";
                    lblActualDataDd2.Text = "To";
                    rdpFromDateSearch.Visible = true;
                    rdpToDateSearch.Visible = true;
                    ddl_ActualData.Visible = false;

                }
                else if (ddl_SpeciField.SelectedIndex == 9)
                {
                    ddlspecified.Style["display"] = "none";
                    lblActualDataDdl.Visible = true;
                    lblActualDataDd2.Visible = true;
                    lblActualDataDdl.Text = "From";
                    lblActualDataDd2.Text = "To";
                    rdpFromDateSearch.Visible = true;
                    rdpToDateSearch.Visible = true;
                    ddl_ActualData.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 0)
                {
                    // Clearing the items and both date pickers means that a later search with
                    // index 0 carries over no leftover lookup value or date range.
                    ddl_ActualData.Items.Clear();
                    lblActualDataDdl.Visible = false;
                    ddl_ActualData.Visible = false;
                    rdpFromDateSearch.Visible = false;
                    rdpFromDateSearch.Clear();
                    rdpToDateSearch.Clear();
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                // Hhide is a hidden input that EmployeeItemDataBound also writes, with an employee
                // id. Here it is set to "1" after any branch that does not throw.
                Hhide.Value = "1";
            }
            catch (Exception ex)
            {
                // A failing lookup load swaps the success image for the error image and shows the
                // exception text in lblMessage, leaving the controls in whatever state they had
                // reached.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Sets up the master page chrome. It sets the "contenttitle" element's text, makes
        /// "contentcolumn" visible and asks UXUtilities to show the menus and groups.
        /// </summary>
        private void OnLoad()
        {
            // FindControl on the master page returns null if the id is absent, and the cast plus
            // the property set below need the element to exist.
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentTitle.InnerText = "Employee Data";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;
            // Requires an "S" query string value that parses as an int. If it is missing, ToString
            // on the null value throws, and if it is not numeric, int.Parse throws; OnLoad is
            // outside any try block, so the page load fails.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 2);
            UXUtilities.ShowGroups(Master, 5);
        }

        /// <summary>
        /// Builds the search filter from every criteria control and sets RadGrid1.DataSource; it
        /// does not call DataBind. Each active criterion appends a condition followed by " AND ",
        /// and the trailing connector is trimmed at the end. Exceptions, including the date-range
        /// check, go up to the caller's catch, which shows the message.
        /// </summary>
        private void SearchCriteria()
        {
            // The default Enterprise Library database is created only so that its provider factory
            // name can be checked for Oracle in the status filter.
            Database db = DatabaseFactory.CreateDatabase();


            string DateFormat = string.Empty;
            string dt1 = string.Empty;
            string dt2 = string.Empty;

            DateTime dt = new DateTime();
            DateTime dt3 = new DateTime();
            // Convert.ToDateTime on an unset picker, a null DateTime?, gives DateTime.MinValue.
            // The range checks below compare against that value, written as "01-01-0001".
            dt = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
            dt3 = Convert.ToDateTime(rdpToDateSearch.SelectedDate);


            // Every fragment ends in " AND ", so the builder is either empty or ends with that
            // five-character tail, which the trimming step expects.
            StringBuilder whereClause = new StringBuilder();
            // Text inputs pass through SqlSafe, which doubles single quotes before the value is
            // placed between quotes in the SQL text.
            if (!string.IsNullOrEmpty(txt_EMPCode.Text))
                whereClause.Append(" Emp.EMP_CODE='" + SqlSafe(txt_EMPCode.Text) + "' AND ");

            // The appended % together with LOWER on both sides makes this a case-insensitive
            // "starts with" match. For example, "ann" matches first names beginning Ann or ANN.
            if (!string.IsNullOrEmpty(txt_firstName.Text))
                whereClause.Append(" LOWER(Emp.EMP_FIRSTNAME) like LOWER('" + SqlSafe(txt_firstName.Text) + "%') AND ");

            if (!string.IsNullOrEmpty(txt_LastName.Text))
                whereClause.Append(" LOWER(Emp.EMP_LASTNAME) like LOWER('" + SqlSafe(txt_LastName.Text) + "%') AND ");

            // SelectedIndex > 0 skips both the "Please Select" placeholder at index 0 and an
            // unbound combo at -1. The stored value is the lookup ID, not the display text.
            if (ddl_Gender.SelectedIndex > 0)
                whereClause.Append(" Emp.GEN_ID='" + SqlSafe(ddl_Gender.SelectedValue) + "' AND ");

            if (ddl_MaritalStatus.SelectedIndex > 0)
                whereClause.Append(" Emp.MAT_ID='" + SqlSafe(ddl_MaritalStatus.SelectedValue) + "' AND ");

            if (ddl_Religion.SelectedIndex > 0)
                whereClause.Append(" Emp.REL_ID='" + SqlSafe(ddl_Religion.SelectedValue) + "' AND ");

            // The NIC value is compared for exact equality. Only an empty Text leaves it out of
            // the filter.
            if (!string.IsNullOrEmpty(txtEmpNic.Text))
                whereClause.Append(" Emp.EMP_NIC='" + SqlSafe(txtEmpNic.Text) + "' AND ");

            if (ddl_City.SelectedIndex > 0)
                whereClause.Append(" Emp.CTY_ID='" + SqlSafe(ddl_City.SelectedValue) + "' AND ");

            if (ddl_Country.SelectedIndex > 0)
                whereClause.Append(" Emp.CON_ID='" + SqlSafe(ddl_Country.SelectedValue) + "' AND ");

            if (ddl_LeaveGroup.SelectedIndex > 0)
                whereClause.Append(" Emp.LVG_ID='" + SqlSafe(ddl_LeaveGroup.SelectedValue) + "' AND ");

            if (ddl_AccessGroup.SelectedIndex > 0)
                whereClause.Append(" Emp.ACG_ID='" + SqlSafe(ddl_AccessGroup.SelectedValue) + "' AND ");

            // Status "0" keeps rows whose EMP_DATELEAVE is NULL, empty, or equal to
            // GlobalVariableClass.DefaultNullDate, so all three count as "no leave date". Any
            // status value other than "0" or "1" adds no status condition.
            if (ddl_Status.SelectedValue == "0")
            {
                whereClause.Append("(Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + TORSADEX.HR.HRIS.CORE.GlobalVariableClass.DefaultNullDate + " ) AND ");
            }

            // Status "1" is the opposite case: rows that have a leave date. Only the NULL and
            // empty tests are negated, not the DefaultNullDate test.
            if (ddl_Status.SelectedValue == "1")
            {
                // Oracle treats an empty string as NULL, so on that provider the ='' comparison is
                // dropped. Other providers also exclude empty strings.
                if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                    whereClause.Append(" NOT ( Emp.EMP_DATELEAVE IS NULL ) AND ");
                else
                    whereClause.Append(" NOT ( Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' ) AND ");

            }



            // SelectedIndex is -1 only when ddl_SpeciField has no selection, so this block runs
            // for every real selection. Index 0 matches none of the branches and adds nothing.
            if (ddl_SpeciField.SelectedIndex >= 0)
            {
                if (ddl_SpeciField.SelectedIndex == 1)
                {
                    // Indices 1 to 7 each map the ddl_ActualData value onto one PLAC column, and
                    // they filter only when a real item, not the placeholder, is chosen.
                    if (ddl_ActualData.SelectedIndex > 0)
                        whereClause.Append(" PLAC.PL_LOCATION='" + SqlSafe(ddl_ActualData.SelectedValue) + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 2)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        whereClause.Append(" PLAC.PL_DEPARTMENT='" + SqlSafe(ddl_ActualData.SelectedValue) + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 3)
                {
                    // Index 3 is captioned with _lbl.Section and filled by GetSection, and its
                    // value is compared with PL_DIVISION.
                    if (ddl_ActualData.SelectedIndex > 0)
                        whereClause.Append(" PLAC.PL_DIVISION='" + SqlSafe(ddl_ActualData.SelectedValue) + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 4)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        whereClause.Append(" PLAC.PL_DESIGNATION='" + SqlSafe(ddl_ActualData.SelectedValue) + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 5)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        whereClause.Append(" PLAC.PL_GRADE='" + SqlSafe(ddl_ActualData.SelectedValue) + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 6)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        whereClause.Append(" PLAC.PL_EMPLOYEE_TYPE='" + SqlSafe(ddl_ActualData.SelectedValue) + "' AND ");
                }
                if (ddl_SpeciField.SelectedIndex == 7)
                {
                    if (ddl_ActualData.SelectedIndex > 0)
                        whereClause.Append(" PLAC.PL_SHIFT='" + SqlSafe(ddl_ActualData.SelectedValue) + "' AND ");
                }

                if (ddl_SpeciField.SelectedIndex == 8)
                {
                    // The range passes when From is set and To is strictly later, or when both are
                    // equal, which includes both being unset. A From later than the To, a set From
                    // with an unset To, or an unset From with a set To all reach the throw below,
                    // and the caller shows its message.
                    if ((dt != Convert.ToDateTime("01-01-0001") && dt3 > dt) || (dt == dt3))
                    {
                        // SQLDateFormat sets how each date is written into the SQL literal. An
                        // empty setting leaves dt1 and dt2 empty.
                        if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                        {
                            DateFormat = WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                            if (!string.IsNullOrEmpty(dt.ToString("MM/dd/yyyy")))
                            {
                                // A date that formats as "01/01/0001" is DateTime.MinValue,
                                // meaning the picker was left blank, and it is not turned into a
                                // literal.
                                if (dt.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    // The date is wrapped in single quotes here, so dt1 and dt2
                                    // are complete SQL string literals by the time they are
                                    // concatenated below.
                                    dt1 = "'" + dt.ToString(DateFormat) + "'";
                                }
                            }

                            if (!string.IsNullOrEmpty(dt3.ToString("MM/dd/yyyy")))
                            {
                                if (dt3.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    dt2 = "'" + dt3.ToString(DateFormat) + "'";
                                }
                            }
                        }
                        // This Oracle test reads the BackEnd app setting, while the status filter
                        // checks the provider factory name; the two must agree for one deployment.
                        // On Oracle the quoted strings go through to_date with the fixed mask
                        // 'MM/dd/yyyy HH:MI:SS AM', so SQLDateFormat has to produce text in that
                        // shape.
                        if (WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                            whereClause.Append(" emp.EMP_JOINDATE Between to_date(" + dt1 + ",'MM/dd/yyyy HH:MI:SS AM') AND " + " to_date(" + dt2 + ",'MM/dd/yyyy HH:MI:SS AM') " + " AND ");
                        else
                            whereClause.Append(" emp.EMP_JOINDATE Between " + dt1 + " AND " + " " + dt2 + " " + " AND ");
                    }
                    else
                    {
                        throw new Exception("To Date should be greater than From Date");
                    }

                }
                // Index 9 repeats index 8's validation and formatting, filtering on EMP_DATELEAVE
                // instead of EMP_JOINDATE.
                if (ddl_SpeciField.SelectedIndex == 9)
                {
                    if ((dt != Convert.ToDateTime("01-01-0001") && dt3 > dt) || (dt == dt3))
                    {
                        if (!string.IsNullOrEmpty(WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                        {
                            DateFormat = WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                            if (!string.IsNullOrEmpty(dt.ToString("MM/dd/yyyy")))
                            {
                                if (dt.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    dt1 = "'" + dt.ToString(DateFormat) + "'";
                                }
                            }

                            if (!string.IsNullOrEmpty(dt3.ToString("MM/dd/yyyy")))
                            {
                                if (dt3.ToString("MM/dd/yyyy") != "01/01/0001")
                                {
                                    dt2 = "'" + dt3.ToString(DateFormat) + "'";
                                }
                            }
                        }
                        if (WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                            whereClause.Append(" emp.EMP_DATELEAVE Between to_date(" + dt1 + ",'MM/dd/yyyy HH:MI:SS AM') AND " + " to_date(" + dt2 + ",'MM/dd/yyyy HH:MI:SS AM') " + " AND ");
                        else
                            whereClause.Append(" emp.EMP_DATELEAVE Between " + dt1 + " AND " + " " + dt2 + " " + " AND ");
                    }
                    else
                    {
                        throw new Exception("To Date should be greater than From Date");
                    }

                }



            }
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee boEmployee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope _curEnvelope = new TORSADEX.HR.HRIS.CORE.Envelope();
            DataSet ds = new DataSet();
            // With no criteria at all, GetAllDataByTables returns every employee with no WHERE
            // text passed.
            if (whereClause.Length <= 0)
                ds = (DataSet)boEmployee.GetAllDataByTables().GetMaster();
            else if (whereClause.Length > 5)
            {
                // Remove(Length - 5, 4) deletes the last " AND" and keeps the final space. For
                // example, " Emp.EMP_CODE='7' AND " becomes " Emp.EMP_CODE='7' ". A builder of 1
                // to 5 characters would match neither branch and leave ds as an empty DataSet, but
                // every fragment appended above is longer than that.
                whereClause = whereClause.Remove(whereClause.Length - 5, 4);
                // The trimmed fragment travels to GetEmpByCriteria as the master object of an
                // Envelope. The PLAC and Emp aliases used in it must match the query that method
                // builds.
                _curEnvelope.SetMaster(whereClause.ToString());
                ds = (DataSet)boEmployee.GetEmpByCriteria(_curEnvelope).GetMaster();
            }
            // Only the data source is set. SearchEmployee_Click binds it explicitly, while in
            // NeedDataSource the grid binds it itself.
            RadGrid1.DataSource = ds;
        }



        /// <summary>
        /// Runs the search and forces an immediate grid bind. Any exception from SearchCriteria,
        /// such as the date-range message, replaces the success image with the error image and
        /// shows the text in lblMessage.
        /// </summary>
        protected void SearchEmployee_Click(object sender, System.EventArgs e)
        {
            try
            {
                SearchCriteria();
                RadGrid1.DataBind();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// RadGrid raises this whenever it needs data, for example when paging, sorting or
        /// rebinding. Skipping InitialLoad keeps the grid empty until the user searches. Later
        /// requests rebuild the filter from the current control values rather than from the last
        /// search.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (!e.RebindReason.Equals(Telerik.Web.UI.GridRebindReason.InitialLoad))
                {
                    SearchCriteria();
                    // Saves the current grid page size for this user under the screen name held in
                    // HScreenName, so this runs on every rebind after the first load.
                    UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, RadGrid1.PageSize);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Handles the preview command from a grid row. CommandArgument must be the row's index in
        /// RadGrid1.Items; a non-numeric or out-of-range value throws, and unlike the other
        /// handlers this one has no catch.
        /// </summary>
        protected void Button1_Command(object sender, CommandEventArgs e)//PREVIEW
        {
            // The EMP_ID cell text is read as rendered, so the EMP_ID column must be present in
            // the grid for this lookup to succeed.
            GridDataItem dataItem = RadGrid1.Items[Convert.ToInt32(e.CommandArgument)];
            string empid1 = dataItem["EMP_ID"].Text;
            string emp_data_report = "../Home/ViewReport.aspx?ReportName=rptempdatareport&empid=" + empid1;
            // Builds client script that opens ViewReport.aspx in a named 950x800 popup window. The
            // employee id is added to the query string without encoding.
            string ReportIframeProperties = "window.open('" + emp_data_report + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes');";
            // Registering the script under the fixed key "script" means that only one such startup
            // script is emitted per response.
            ClientScript.RegisterStartupScript(this.GetType(), "script", ReportIframeProperties, true);
        }

        /// <summary>
        /// Runs once for each bound grid item. Header, footer and pager items fail the GridDataItem
        /// test and are skipped.
        /// </summary>
        protected void EmployeeItemDataBound(object source, GridItemEventArgs e) // EmployeeSearchResult Item Data Bound
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    System.Web.UI.WebControls.ImageButton lnkEdit = (System.Web.UI.WebControls.ImageButton)e.Item.FindControl("lnkEdit");
                    // Each data row overwrites Hhide, so after binding it holds the EMP_ID of the
                    // last row bound on the page. The lnkEdit lookup above is not used afterwards.
                    Hhide.Value = dataItem["EMP_ID"].Text;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Builds the fixed list that ddl_SpeciField_SelectedIndexChanged and SearchCriteria read
        /// by position. Index 0 is the placeholder, 1 to 7 are lookup fields captioned from _lbl,
        /// and 8 and 9 are date ranges. Reordering or inserting items here changes what every index
        /// branch means.
        /// </summary>
        private void PopulateSpecField()
        {
            // Items are added, not replaced, so this must run only on the first request, as
            // Page_Load does; otherwise the list would repeat on each call.
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Please Select", "0"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Location, "1"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Department, "2"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Section, "3"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Designation, "4"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Grade, "5"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.EmployeeType, "6"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Shift, "7"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Date of Join", "8"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Resignation Date", "9"));
        }

        /// <summary>
        /// Returns null unchanged; otherwise it replaces each single quote with two, so a'b becomes
        /// a''b. Callers place the result inside single-quoted SQL literals in the WHERE fragment.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

    }
}
