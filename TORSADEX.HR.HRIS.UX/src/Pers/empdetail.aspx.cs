/*
 * Builds an employee detail report screen: it fills filter combos from setup lookup tables, lets
 * the user pick one extra placement or date filter, and shows the report's selected columns in two
 * list boxes. On first load it also creates this user's report setting and column rows when none
 * exist yet. On the view button it turns every chosen filter into one SQL condition string and
 * saves the column order through the business layer. The condition and the column list go into
 * session, and a popup window opens the report page for this employee.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE.Interfaces;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Collections.Generic;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
using System.Text;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class empdetail : System.Web.UI.Page
    {
        /// <summary>
        /// Report key; it selects this report's field rows in populatelist and becomes rp_id on the
        /// setting and columns created in Page_Load.
        /// </summary>
        public string _rptname = "employeedetail";
        /// <summary>
        /// Label captions resolved once per page instance; PopulateSpecField uses them as the
        /// display texts of the specific-field choices.
        /// </summary>
        private LabelSchema _lbl = CommonMethods.GetLabelHierarchy().GetMaster() as LabelSchema;
        /// <summary>
        /// Read from application settings; "1" or "2" builds the lookup text as code then title,
        /// "3" or "4" as title then code, and "1" or "4" sort by code while "2" or "3" sort by
        /// title.
        /// </summary>
        string _ddlSortOrder = System.Configuration.ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Sets up the master page for this screen (title, visible content column, menus and
        /// groups) and clears the message label to an empty success state. Page_Load calls it only
        /// on the first request.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentTitle.InnerText = "Employee Detailed Report";
            var ctl = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctl.Visible = true;
            // Int32.Parse needs a numeric S query value on the request; without S the ToString
            // call on null throws, and a non-numeric S throws a FormatException.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 7);
            UXUtilities.ShowGroups(Master, 5);
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);
        }


        /// <summary>
        /// Binds the seven primary filter combos, each from its own lookup table. All seven share
        /// one pattern: an optional "Desc" display column, a sort set by _ddlSortOrder, and a
        /// "Please Select" placeholder at index 0.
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

        /// <summary>
        /// Loads every religion record and binds it to ddl_Religion. The same steps are repeated
        /// below for city, country, leave group, access group, gender and marital status, with each
        /// table's own column prefix.
        /// </summary>
        private void GetReligion()
        {
            IBLOperations blReligion = SetupBLFactory.GetReligion();
            Envelope envReligion = new Envelope();
            // RecordStatus.All fetches records of every status, and the first table of the
            // returned DataSet holds the rows.
            DataSet dsReligion = blReligion.GetAll(RecordStatus.All).GetMaster() as DataSet;
            // An empty table leaves the combo unbound and without the placeholder, so
            // btnView_click sees no selection above index 0 and adds no filter for it.
            if (dsReligion.Tables[0].Rows.Count > 0)
            {
                DataView view = new DataView();
                // Adds "Desc" as an expression column computed from code and title. For example,
                // with code A1 and title Alpha, sort order "1" shows "(A1) Alpha" and sort order
                // "3" shows "Alpha (A1)".
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsReligion.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+REL_CODE+')' + ' ' + REL_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsReligion.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "REL_TITLE + ' ' + '('+REL_CODE+')'");

                view.Table = dsReligion.Tables[0];
                // The sort is set after the view gets its table, and it decides the order of the
                // items the combo receives.
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "REL_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "REL_TITLE";

                ddl_Religion.DataSource = view;
                ddl_Religion.DataTextField = "Desc";
                ddl_Religion.DataValueField = "REL_ID";
                ddl_Religion.DataBind();
                // The placeholder goes in after DataBind so it stays first with value "0";
                // btnView_click treats index 0 as "no filter".
                ddl_Religion.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }
        /// <summary>
        /// Same binding pattern as GetReligion, for cities, so that ddl_City values are CTY_ID.
        /// </summary>
        private void GetCity()
        {
            IBLOperations blCity = SetupBLFactory.GetCity();
            Envelope envCity = new Envelope();
            DataSet dsCity = blCity.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsCity.Tables[0].Rows.Count > 0)
            {
                DataView view = new DataView();
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsCity.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsCity.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

                view.Table = dsCity.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "CTY_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "CTY_TITLE";

                ddl_City.DataSource = view;
                ddl_City.DataTextField = "Desc";
                ddl_City.DataValueField = "CTY_ID";
                ddl_City.DataBind();
                ddl_City.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        /// <summary>
        /// Same binding pattern for countries; ddl_Country values are CON_ID, which btnView_click
        /// compares with Emp.CON_ID.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations blCny = SetupBLFactory.GetCountry();
            Envelope envCny = new Envelope();
            DataSet dsCat = blCny.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsCat.Tables[0].Rows.Count > 0)
            {
                DataView view = new DataView();
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsCat.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+CON_CODE+')' + ' ' + CON_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsCat.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "CON_TITLE + ' ' + '('+CON_CODE+')'");

                view.Table = dsCat.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "CON_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "CON_TITLE";


                ddl_Country.DataSource = view;
                ddl_Country.DataTextField = "Desc";
                ddl_Country.DataValueField = "CON_ID";
                ddl_Country.DataBind();
                ddl_Country.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        /// <summary>
        /// Same binding pattern for leave groups; ddl_LeaveGroup values are LVG_ID.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations blLvg = SetupBLFactory.GetLeaveGroup();
            Envelope envLvg = new Envelope();
            DataSet dsLvg = blLvg.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsLvg.Tables[0].Rows.Count > 0)
            {
                DataView view = new DataView();
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsLvg.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsLvg.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");


                view.Table = dsLvg.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "LVG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "LVG_TITLE";
                ddl_LeaveGroup.DataSource = view;
                ddl_LeaveGroup.DataTextField = "Desc";
                ddl_LeaveGroup.DataValueField = "LVG_ID";
                ddl_LeaveGroup.DataBind();
                ddl_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
               
            }


        }
        /// <summary>
        /// Same binding pattern for access groups; ddl_AccessGroup values are ACG_ID.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations blAcg = SetupBLFactory.GetAccessGroup();
            Envelope envAcg = new Envelope();
            DataSet dsAcg = blAcg.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsAcg.Tables[0].Rows.Count > 0)
            {
                DataView view = new DataView();
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsAcg.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsAcg.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");

                view.Table = dsAcg.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "ACG_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "ACG_TITLE";

                ddl_AccessGroup.DataSource = view;
                ddl_AccessGroup.DataTextField = "Desc";
                ddl_AccessGroup.DataValueField = "ACG_ID";
                ddl_AccessGroup.DataBind();
                ddl_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
              
            }

        }
        /// <summary>
        /// Same binding pattern for genders; ddl_Gender values are GEN_ID, matched against
        /// Emp.GEN_ID.
        /// </summary>
        private void GetGender()
        {
            IBLOperations blGender = SetupBLFactory.GetGender();
            Envelope envGender = new Envelope();
            DataSet dsGender = blGender.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsGender.Tables[0].Rows.Count > 0)
            {
                DataView view = new DataView();
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsGender.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsGender.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

                view.Table = dsGender.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "GEN_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "GEN_TITLE";

                ddl_Gender.DataSource = view;
                ddl_Gender.DataTextField = "Desc";
                ddl_Gender.DataValueField = "GEN_ID";
                ddl_Gender.DataBind();
                ddl_Gender.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }
        /// <summary>
        /// Same binding pattern for marital statuses; ddl_MaritalStatus values are MAT_ID.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLOperations blMateritalstatus = SetupBLFactory.GetMaritalStatus();
            Envelope envMateritalstatus = new Envelope();
            DataSet dsMateritalstatus = blMateritalstatus.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsMateritalstatus.Tables[0].Rows.Count > 0)
            {
                DataView view = new DataView();
                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsMateritalstatus.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                    dsMateritalstatus.Tables[0].Columns.Add("Desc", System.Type.GetType("System.String"), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

                view.Table = dsMateritalstatus.Tables[0];
                if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                    view.Sort = "MAT_CODE";
                else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                    view.Sort = "MAT_TITLE";


                ddl_MaritalStatus.DataSource = view;
                ddl_MaritalStatus.DataTextField = "Desc";
                ddl_MaritalStatus.DataValueField = "MAT_ID";
                ddl_MaritalStatus.DataBind();
                ddl_MaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
        }

        /// <summary>
        /// Fills the shared ddl_ActualData combo with locations. This method and the five after it
        /// all bind the same combo, so each call replaces the previous choice list. They bind by
        /// title only, without the Desc column or sort, and they have no row-count check.
        /// </summary>
        private void GetLocation()
        {
            IBLLocation blLocation = SetupBLFactory.GetLocation();
            DataSet dsLocation = blLocation.GetAll(RecordStatus.All).GetMaster() as DataSet;

            // The table is bound directly, so items keep the order the business layer returned.
            ddl_ActualData.DataSource = dsLocation.Tables[0];
            ddl_ActualData.DataTextField = "LOC_TITLE";
            ddl_ActualData.DataValueField = "LOC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Fills ddl_ActualData with departments for specific-field choice 2; values are DPT_ID and
        /// are compared with PLAC.PL_DEPARTMENT.
        /// </summary>
        private void GetDepartment()
        {
            IBLDepartment blDept = SetupBLFactory.GetDepartment();
            DataSet dsDept = blDept.GetAll(RecordStatus.All).GetMaster() as DataSet;

            ddl_ActualData.DataSource = dsDept.Tables[0];
            ddl_ActualData.DataTextField = "DPT_TITLE";
            ddl_ActualData.DataValueField = "DPT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Fills ddl_ActualData with designations for specific-field choice 4; values are DSG_ID.
        /// </summary>
        private void GetDesignation()
        {
            IBLDesignation blDesig = SetupBLFactory.GetDesignation();
            DataSet dsDesig = blDesig.GetAll(RecordStatus.All).GetMaster() as DataSet;

            ddl_ActualData.DataSource = dsDesig.Tables[0];
            ddl_ActualData.DataTextField = "DSG_TITLE";
            ddl_ActualData.DataValueField = "DSG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Fills ddl_ActualData with employee grades for specific-field choice 5; values are
        /// EMPG_ID.
        /// </summary>
        private void GetGrade()
        {
            IBLOperations blGrade = SetupBLFactory.GetEmployeeGrade();
            DataSet dsGrade = blGrade.GetAll(RecordStatus.All).GetMaster() as DataSet;

            ddl_ActualData.DataSource = dsGrade.Tables[0];
            ddl_ActualData.DataTextField = "EMPG_TITLE";
            ddl_ActualData.DataValueField = "EMPG_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Fills ddl_ActualData with employee types for specific-field choice 6; values are EMT_ID.
        /// </summary>
        private void GetEmployeeType()
        {
            IBLOperations blEmpType = SetupBLFactory.GetEmployeeType();
            DataSet dsEmpType = blEmpType.GetAll(RecordStatus.All).GetMaster() as DataSet;

            ddl_ActualData.DataSource = dsEmpType.Tables[0];
            ddl_ActualData.DataTextField = "EMT_TITLE";
            ddl_ActualData.DataValueField = "EMT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Fills ddl_ActualData with shifts for specific-field choice 7; values are SHT_ID.
        /// </summary>
        private void GetShift()
        {
            IBLOperations blShift = SetupBLFactory.GetShift();
            DataSet dsShift = blShift.GetAll(RecordStatus.All).GetMaster() as DataSet;

            ddl_ActualData.DataSource = dsShift.Tables[0];
            ddl_ActualData.DataTextField = "SHT_TITLE";
            ddl_ActualData.DataValueField = "SHT_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }

        /// <summary>
        /// Fills ddl_ActualData with sections for specific-field choice 3; btnView_click compares
        /// these SEC_ID values with PLAC.PL_DIVISION.
        /// </summary>
        private void GetSection()
        {
            IBLOperations blSection = SetupBLFactory.GetSection();
            DataSet dsSection = blSection.GetAll(RecordStatus.All).GetMaster() as DataSet;

            ddl_ActualData.DataSource = dsSection.Tables[0];
            ddl_ActualData.DataTextField = "SEC_TITLE";
            ddl_ActualData.DataValueField = "SEC_ID";
            ddl_ActualData.DataBind();
            ddl_ActualData.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

        }
        /// <summary>
        /// Builds the fixed list of specific-field choices. Both handlers branch on SelectedIndex
        /// rather than on the value, so the items must keep this order, in which index and value
        /// are equal (0 to 9).
        /// </summary>
        private void PopulateSpecField()
        {
            // Index 0 stands for no specific field; choosing it hides and clears the second-level
            // inputs.
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Please Select", "0"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Location, "1"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Department, "2"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Section, "3"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Designation, "4"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Grade, "5"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.EmployeeType, "6"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem(_lbl.Shift, "7"));
            // Choices 8 and 9 switch the screen from the ddl_ActualData combo to a From/To date
            // range.
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Date Of Join", "8"));
            ddl_SpeciField.Items.Add(new RadComboBoxItem("Resignation Date", "9"));

        }


        /// <summary>
        /// Reads this employee's stored field rows for the report and splits the selected ones
        /// between the two list boxes: rows with a sequence number go to ListBox1 in sequence
        /// order, and rows without one go to lsbEmployee.
        /// </summary>
        private void populatelist()
        {

            ListItemCollection li = new ListItemCollection();
            ListItemCollection reportFields = new ListItemCollection();

            IBLEmployeeDynamicReport bl = SetupBLFactory.GetEmployeeDetail();
            // Each row carries col_columndb (the field shown), col_selected and col_iseqno;
            // EmployeeId must already hold the current user's code.
            DataSet ds = bl.GetallReportFields(_rptname, EmployeeId.Value).GetMaster() as DataSet;
            // Any stored field row marks the user as already set up, and Page_Load uses this to
            // skip creating the setting and columns again.
            if(ds.Tables[0].Rows.Count>0)
            TagId.Value = "1";
            // The table is renamed so that the sorted copy added below is the only table left in
            // the DataSet, at index 0.
            ds.Tables[0].TableName = "Unsorted";

            DataView dv = new DataView();
            dv = ds.Tables[0].DefaultView;
            // Sorting by col_iseqno makes ListBox1 list its fields in their saved sequence, the
            // sequence btnView_click writes with AddSeq.
            dv.Sort = "col_iseqno";
            ds.Tables.Clear();
            // ToTable copies the rows in the view's sort order into a new table; the loops below
            // read that copy.
            ds.Tables.Add(dv.ToTable());
            if (ds != null)
            {

                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Rows whose col_selected is not 1 go to neither list.
                        if (Convert.ToInt32(dr["col_selected"]) == 1)
                        {
                            // A blank sequence number means the field is offered but not placed,
                            // so it goes to the available list (lsbEmployee) instead of the
                            // ordered one.
                            if (!string.IsNullOrEmpty(dr["col_iseqno"].ToString()))
                            {
                                ListBox1.Items.Add(dr["col_columndb"].ToString());
                            }
                            else
                            {

                                lsbEmployee.Items.Add(dr["col_columndb"].ToString());
                            }
                        }

                    }
                }
            }
            // Leaves no item highlighted in the available list after it is refilled.
            lsbEmployee.SelectedIndex = -1;
        }

        /// <summary>
        /// Empties both field list boxes.
        /// </summary>
        private void ClearAll()
        {
            lsbEmployee.Items.Clear();
            ListBox1.Items.Clear();
        }

        /// <summary>
        /// Doubles each single quote so that a selected value stays inside the quoted SQL literal
        /// it is pasted into; for example O'Neil becomes O''Neil. A null input is returned
        /// unchanged.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Postback handler for the specific-field combo. Choices 1 to 7 load the matching lookup
        /// into ddl_ActualData and show it under the right caption; 8 and 9 show the From/To date
        /// pickers instead; 0 hides everything and clears the dates.
        /// </summary>
        protected void ddl_SpeciField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The captions are read again here rather than taken from _lbl, which gives the same
            // label hierarchy.
            LabelSchema lbl = CommonMethods.GetLabelHierarchy().GetMaster() as LabelSchema;

            try
            {

                // Index 1 matches the Location item added in PopulateSpecField.
                if (ddl_SpeciField.SelectedIndex == 1 )
                {


                    // Loading is done first, so a lookup failure falls into the catch and leaves
                    // the visibility of the controls unchanged.
                    GetLocation();

                    // Shows the table cell that holds ddl_ActualData; choices 8 and 9 hide it with
                    // display none.
                    ddlspecified.Style.Add("display", "normal");
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = lbl.Location;
                   
                    ddl_ActualData.Visible = true;

                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 2)
                {

                    GetDepartment();
                    ddlspecified.Style.Add("display", "normal");
                  
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = lbl.Department;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 3)
                {
                     
                    GetSection();
                    ddlspecified.Style.Add("display", "normal");
                    
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = lbl.Section;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 4)
                {

                    GetDesignation();
                    ddlspecified.Style.Add("display", "normal");
                   
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = lbl.Designation;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 5)
                {

                    GetGrade();
                    ddlspecified.Style.Add("display", "normal");
                    
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = lbl.Grade;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 6)
                {

                    GetEmployeeType();
                    ddlspecified.Style.Add("display", "normal");
                    
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = lbl.EmployeeType;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 7)
                {

                    GetShift();
                    ddlspecified.Style.Add("display", "normal");
                   
                    lblActualDataDdl.Visible = true;
                    lblActualDataDdl.Text = lbl.Shift;
                    ddl_ActualData.Visible = true;
                    rdpFromDateSearch.Visible = false;
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;
                }
                else if (ddl_SpeciField.SelectedIndex == 8)
                {

                    // The date range reuses both caption labels as "From" and "To"; the lookup
                    // combo is hidden but keeps its items.
                    ddlspecified.Style.Add("display", "none");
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

                    ddlspecified.Style.Add("display", "none");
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


                    // Clearing the items and both dates means a later view request adds no
                    // specific-field condition from stale input.
                    ddl_ActualData.Items.Clear();
                    lblActualDataDdl.Visible = false;
                    ddl_ActualData.Visible = false;
                    rdpFromDateSearch.Visible = false;
                    // Clearing the pickers makes their SelectedDate null again, which
                    // btnView_click reads as the empty date 01/01/0001.
                    rdpFromDateSearch.Clear();
                    rdpToDateSearch.Clear();
                    rdpToDateSearch.Visible = false;
                    lblActualDataDd2.Visible = false;
                    dtfrom.Visible = false;

                }
                // Set on every branch, including index 0, but only when no exception was thrown.
                Hhide.Value = "1";
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }


        /// <summary>
        /// On the first request only, it takes the employee code from the user context, binds all
        /// combos and lists, and, when no field rows exist yet, creates them and then reloads the
        /// lists. Postbacks keep the state the controls already hold.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Every read and write of report fields and settings is keyed on this hidden
                // value.
                EmployeeId.Value = CommonMethods.UserContext.EmployeeCode;
                // Reset before populatelist, which sets it to "1" when this user already has field
                // rows.
                TagId.Value = "0";
                
                // OnLoad runs after the combos are bound; its failure on a missing S query value
                // would stop everything that follows.
                PopulateForm();
                OnLoad();
                PopulateSpecField();
                populatelist();
                // An employee without a layout of this report gets its setting and fields (TagId "0"), which
                // the report viewer reads; nothing else made them. The fields are stored unselected, and the
                // lists offer selected ones only: UpdateSetupColumn (which no screen called) selects them all.
                if (TagId.Value == "0" && !string.IsNullOrEmpty(EmployeeId.Value))
                {
                    // The new setting names this report, sets zoom to 100 and belongs to the
                    // current employee.
                    ReportSetting setting = new ReportSetting();
                    setting.rp_id = _rptname;
                    setting.rp_name = "Employee Detail Report";
                    setting.rp_zoom = "100";
                    setting.rp_emp_id = EmployeeId.Value;
                    EmployeeDetailColumn columns = new EmployeeDetailColumn();
                    columns.rp_emp_id = EmployeeId.Value;
                    columns.rp_id = _rptname;
                    Envelope env = new Envelope();
                    env.SetMaster(setting);
                    env.SetDetail(columns);
                    IBLEmployeeDynamicReport bl = SetupBLFactory.GetEmployeeDetail();
                    bl.InsertColumnsAndAddSetting(env);
                    List<EmployeeDetailColumn> fields = new List<EmployeeDetailColumn>();
                    // Re-reads the fields just inserted so that each one can be marked selected by
                    // its col_id.
                    foreach (DataRow dr in ((DataSet)bl.GetallReportFields(_rptname, EmployeeId.Value).GetMaster()).Tables[0].Rows)
                        fields.Add(new EmployeeDetailColumn { column_id = Convert.ToInt32(dr["col_id"]), column_title = dr["col_columndb"].ToString(), col_selected = 1 });
                    env = new Envelope();
                    env.SetMaster(fields);
                    env.SetDetail(setting);
                    // For UpdateSetupColumn the envelope swaps roles: the field list is the master
                    // and the setting is the detail, the reverse of the insert call.
                    bl.UpdateSetupColumn(env);
                    // Reloading now finds rows, so TagId becomes "1" and the lists show the newly
                    // selected fields.
                    populatelist();
                }
            }
        }

        /// <summary>
        /// Builds the report criteria and column order, then opens the report in a popup. Every
        /// filter adds a fragment ending in " AND ", and the last connector is cut off at the end.
        /// Any exception, including the date-range check, is shown in lblMessage with the error
        /// image.
        /// </summary>
        protected void btnView_click(object sender, EventArgs e)
        {
            try
            {
                IBLEmployeeDynamicReport bl = SetupBLFactory.GetEmployeeDetail();
                string strin = string.Empty;
                string fDate = string.Empty;
                string tDate = string.Empty;
                StringBuilder searchstring = new StringBuilder();
                DateTime fDate1 = default(DateTime);
                DateTime tDate1 = default(DateTime);
                // Convert.ToDateTime on a null SelectedDate gives DateTime.MinValue, so an empty
                // picker reads as 01/01/0001; the date checks below rely on this.
                fDate1 = Convert.ToDateTime(rdpFromDateSearch.SelectedDate);
                tDate1 = Convert.ToDateTime(rdpToDateSearch.SelectedDate);

                //Primary search field
                if (ddl_Gender.SelectedIndex > 0)
                    searchstring.Append(" Emp.GEN_ID='" + QuoteValue(ddl_Gender.SelectedValue) + "' AND ");
                // Index 0 is the "Please Select" placeholder, so only a real choice adds a
                // condition; the same rule holds for each combo below.
                if (ddl_MaritalStatus.SelectedIndex > 0)
                    searchstring.Append(" Emp.MAT_ID='" + QuoteValue(ddl_MaritalStatus.SelectedValue) + "' AND ");
                if (ddl_Religion.SelectedIndex > 0)
                    searchstring.Append(" Emp.REL_ID='" + QuoteValue(ddl_Religion.SelectedValue) + "' AND ");
                if (ddl_City.SelectedIndex > 0)
                    searchstring.Append(" Emp.CTY_ID='" + QuoteValue(ddl_City.SelectedValue) + "' AND ");
                if (ddl_Country.SelectedIndex > 0)
                    searchstring.Append(" Emp.CON_ID='" + QuoteValue(ddl_Country.SelectedValue) + "' AND ");
                if (ddl_LeaveGroup.SelectedIndex > 0)
                    searchstring.Append(" Emp.LVG_ID='" + QuoteValue(ddl_LeaveGroup.SelectedValue) + "' AND ");
                if (ddl_AccessGroup.SelectedIndex > 0)
                    searchstring.Append(" Emp.ACG_ID='" + QuoteValue(ddl_AccessGroup.SelectedValue) + "' AND ");
                // Value "0" keeps employees with no leave date, an empty one or the configured
                // default null date; value "1" keeps only those with a leave date. Any other value
                // adds no condition.
                if (ddl_SearchEmployee.SelectedValue == "0")
                    searchstring.Append("(Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + " ) AND ");
                if (ddl_SearchEmployee.SelectedValue == "1")
                    searchstring.Append(" NOT ( Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' ) AND ");

                //Specific Field
                if (ddl_SpeciField.SelectedIndex > 0)
                {
                    // The specific field decides which placement column the ddl_ActualData value
                    // is matched against; index 3 (Section) uses PLAC.PL_DIVISION.
                    if (ddl_SpeciField.SelectedIndex == 1)
                    {
                        if (ddl_ActualData.SelectedIndex > 0)
                            searchstring.Append(" PLAC.PL_LOCATION='" + QuoteValue(ddl_ActualData.SelectedValue) + "' AND ");
                    }
                    if (ddl_SpeciField.SelectedIndex == 2)
                    {
                        if (ddl_ActualData.SelectedIndex > 0)
                            searchstring.Append(" PLAC.PL_DEPARTMENT='" + QuoteValue(ddl_ActualData.SelectedValue) + "' AND ");
                    }
                    if (ddl_SpeciField.SelectedIndex == 3)
                    {
                        if (ddl_ActualData.SelectedIndex > 0)
                            searchstring.Append(" PLAC.PL_DIVISION='" + QuoteValue(ddl_ActualData.SelectedValue) + "' AND ");
                    }
                    if (ddl_SpeciField.SelectedIndex == 4)
                    {
                        if (ddl_ActualData.SelectedIndex > 0)
                            searchstring.Append(" PLAC.PL_DESIGNATION='" + QuoteValue(ddl_ActualData.SelectedValue) + "' AND ");
                    }
                    if (ddl_SpeciField.SelectedIndex == 5)
                    {
                        if (ddl_ActualData.SelectedIndex > 0)
                            searchstring.Append(" PLAC.PL_GRADE='" + QuoteValue(ddl_ActualData.SelectedValue) + "' AND ");
                    }
                    if (ddl_SpeciField.SelectedIndex == 6)
                    {
                        if (ddl_ActualData.SelectedIndex > 0)
                            searchstring.Append(" PLAC.PL_EMPLOYEE_TYPE='" + QuoteValue(ddl_ActualData.SelectedValue) + "' AND ");
                    }
                    if (ddl_SpeciField.SelectedIndex == 7)
                    {
                        if (ddl_ActualData.SelectedIndex > 0)
                            searchstring.Append(" PLAC.PL_SHIFT='" + QuoteValue(ddl_ActualData.SelectedValue) + "' AND ");
                    }
                    if (ddl_SpeciField.SelectedIndex == 8)
                    {
                        // The range is accepted only when From is set and To is on or after it.
                        // For example, From 05/01 with To left empty makes To 01/01/0001, which is
                        // earlier than From, so the "To Date" exception below is thrown.
                        if ((fDate1 != Convert.ToDateTime("01-01-0001")) && ((tDate1 > fDate1) || fDate1 == tDate1))
                        {
                            // SQLDateFormat decides how both dates are written; when it is empty,
                            // fDate and tDate stay empty strings inside the Between clause.
                            if (!string.IsNullOrEmpty(System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                            {
                                strin = System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                                if (!string.IsNullOrEmpty(fDate1.ToString("MM/dd/yyyy")))
                                {
                                    // Comparing with the MinValue text skips the quoting for a
                                    // date that was never picked.
                                    if (fDate1.ToString("MM/dd/yyyy") != "01/01/0001")
                                    {
                                        fDate = "'" + fDate1.ToString(strin) + "'";
                                    }
                                }
                                if (!string.IsNullOrEmpty(tDate1.ToString("MM/dd/yyyy")))
                                {
                                    if (tDate1.ToString("MM/dd/yyyy") != "01/01/0001")
                                    {
                                        tDate = "'" + tDate1.ToString(strin) + "'";
                                    }
                                }
                            }

                            // Only a BackEnd setting of "oracle", in any letter case, wraps the
                            // dates in to_date. That mask has to match the text SQLDateFormat
                            // produces, or the conversion fails.
                            if (System.Web.Configuration.WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                            {

                                searchstring.Append(" emp.EMP_JOINDATE Between to_date(" + fDate + ",'MM/dd/yyyy HH:MI:SS AM') AND  to_date(" + tDate + ",'MM/dd/yyyy HH:MI:SS AM')  AND ");
                            }
                            else
                            {
                                // Other back ends get the quoted date strings directly, for
                                // example Between '01/05/2020' AND '01/06/2020' when SQLDateFormat
                                // is MM/dd/yyyy.
                                searchstring.Append(" emp.EMP_JOINDATE Between " + fDate + " AND  " + tDate + "  AND ");
                            }
                        }
                        else
                        {
                            // Thrown into the catch below, which shows this text as the error
                            // message.
                            throw new Exception("To Date should be greater than From Date");
                        }
                    }
                    // Same range check and formatting as choice 8, applied to the leave date
                    // instead of the join date.
                    if (ddl_SpeciField.SelectedIndex == 9)
                    {
                        if ((fDate1 != Convert.ToDateTime("01-01-0001")) && ((tDate1 > fDate1) || fDate1 == tDate1))
                        {
                            if (!string.IsNullOrEmpty(System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString()))
                            {
                                strin = System.Web.Configuration.WebConfigurationManager.AppSettings["SQLDateFormat"].ToString();
                                if (!string.IsNullOrEmpty(fDate1.ToString("MM/dd/yyyy")))
                                {
                                    if (fDate1.ToString("MM/dd/yyyy") != "01/01/0001")
                                    {
                                        fDate = "'" + fDate1.ToString(strin) + "'";
                                    }
                                }
                                if (!string.IsNullOrEmpty(tDate1.ToString("MM/dd/yyyy")))
                                {
                                    if (tDate1.ToString("MM/dd/yyyy") != "01/01/0001")
                                    {
                                        tDate = "'" + tDate1.ToString(strin) + "'";
                                    }

                                }
                            }
                            if (System.Web.Configuration.WebConfigurationManager.AppSettings["BackEnd"].ToString().ToLower() == "oracle")
                            {
                                searchstring.Append(" emp.EMP_DATELEAVE Between to_date(" + fDate + ",'MM/dd/yyyy HH:MI:SS AM') AND  to_date(" + tDate + ",'MM/dd/yyyy HH:MI:SS AM')  AND ");
                            }
                            else
                            {
                                searchstring.Append(" emp.EMP_DATELEAVE Between " + fDate + " AND  " + tDate + "  AND ");
                            }
                        }
                        else
                        {
                            throw new Exception("To Date should be greater than From Date");
                        }
                    }
                }

                // Each fragment ends in " AND " (5 characters). Remove(Length - 5, 4) drops " AND"
                // and leaves one trailing space; for example "A AND " becomes "A ". A length of 5
                // or less is left as it is.
                if (searchstring.Length > 5)
                {
                    searchstring = searchstring.Remove(searchstring.Length - 5, 4);
                }
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Text = string.Empty;
                // These hidden fields come from the page, as comma-separated field entries: the
                // placed fields in their new order, and the fields taken out.
                string store = assignedIDHiddenInput.Value;
                string unstore = UnassignedIDHiddenInput.Value;
                // Split always returns at least one element, so an empty hidden field gives one
                // empty string rather than an empty array.
                string[] storesplited = store.Split(',');
                string[] unstoresplited = unstore.Split(',');
                ListItemCollection li = new ListItemCollection();
                foreach (string n in storesplited)
                {
                    li.Add(n);
                }
                int abc = 0;

                // A field's position in the assigned list becomes its saved sequence; the first
                // field gets 0.
                for (int i = 0; i < li.Count; i++)
                {
                    // The returned count is kept in abc and not read afterward.
                    abc = bl.AddSeq(li[i].Value, i);
                }

                // This branch runs even for an empty field, because Split returned at least one
                // element; RemoveSeq then gets one empty string.
                if (unstoresplited.Length > 0)
                {

                    foreach (string un in unstoresplited)
                    {
                        abc = bl.RemoveSeq(un);

                    }
                }

                // The ordered field list and the condition builder (a StringBuilder, not a string)
                // are kept in session under these keys; the URL carries only the report name and
                // the employee code.
                Session["arr"] = li;
                Session["Criteria"] = searchstring;
                // UrlEncode keeps the employee code intact as a query value.
                string url = "../Home/ViewReport.aspx?ReportName=rptEmpDetail&EmpId=" + System.Web.HttpUtility.UrlEncode(EmployeeId.Value);
                
                // JavaScriptStringEncode escapes the URL so it stays inside the single-quoted
                // window.open argument of the startup script.
                string pageurl = "window.open('" + System.Web.HttpUtility.JavaScriptStringEncode(url) + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=1');";
                ClientScript.RegisterStartupScript(this.GetType(), "script", pageurl, true);
                ListBox1.Items.Clear();
                lsbEmployee.Items.Clear();
                // Reloading after AddSeq and RemoveSeq shows the lists in the order just saved.
                populatelist();
            }

            catch (Exception ex)
            {
                // Both the date-range message and business-layer failures end here; the report
                // popup is not registered, because the script is added only at the end of the try
                // block.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

    }
}
