/*
 * Serves a popup page where a user picks an employee and a year, loads that employee's objective
 * record for the plan held in Session["Plan_id"], and edits it through a two-level Telerik grid:
 * objective details, each with nested sections. Page_Load runs once per page visit. It fills the
 * filter and employee lists, then follows the refresh path btnRefresh_Click → Retrieve →
 * LoadDetailGrid. ViewState["ObjectiveID"] carries the current objective id across postbacks, and
 * null, "" or "0" mean no objective has been saved yet. Each successful detail or section insert
 * or edit recomputes ratings upward. Section ratings are averaged into their detail, and detail
 * supervisor ratings are averaged into the objective total. Both are scaled by the number of
 * assessment scale rows.
 */
#region Namespace

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
#endregion

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargets_Popup : BaseClass
    {
        #region "--Global Variable--"

        private double _TotalRating = 0;
        private double _TotalPoints = 0;
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// A new Label is created with each page instance and is never shown. The detail id that
        /// SaveDetail writes into it lasts only for the current request.
        /// </summary>
        private Label lblDetailID = new Label();
        /// <summary>
        /// Holds the section id from the last section insert or update, for the current request
        /// only, in the same way as lblDetailID.
        /// </summary>
        private Label lblDetailSectionID = new Label();
        #endregion

        #region "--Events--"
        #region "--PAGE_LOAD--"
        /// <summary>
        /// Does all of its work on the first request only, because postbacks return at once and the
        /// control values come back from view state. The order of the steps matters.
        /// PopulateEmployee binds the employee list from the department, section and location
        /// filters, and PopulateEmpSelection may then rebind it from whichever team radio is
        /// checked. Only after that is the current user selected, and btnRefresh_Click loads the
        /// objective for that user and year. PopulateYear expects Session["YearId"] to be set, and
        /// Retrieve expects Session["Plan_id"].
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (this.Page.IsPostBack)
            {
                return;
            }

            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // Resets the shared grid message flag so that messages from an earlier page do not
            // carry over into this popup.
            Utilities.GridMessageFlag = 0;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            // Builds the scale legend first, so the title shows the assessment scale descriptions
            // before any data is loaded.
            UpdateTitle();
            PopulateDepartment();
            PopulateSection();
            PopulateLocation();
            PopulateEmployee();
            PopulateYear();
            // Reads the current user's id before PopulateEmpSelection runs, so it can be
            // reselected after the employee list has been rebuilt.
            string employeeID = CommonMethods.UserContext.EmployeeID.ToString();
            PopulateEmpSelection();
            visibilityCheckAdmin();
            // Selecting a value needs at least one item in the list. If both populate calls left
            // the list empty, the default selection is skipped.
            if (ddlb_Employee1.Items.Count > 0)
            {
                ddlb_Employee1.SelectedValue = employeeID;
            }

            // Passes null event args because btnRefresh_Click does not read them. This runs the
            // same validation and loading path as the refresh button.
            btnRefresh_Click(sender, null);

        }
        #endregion
        #region "--Retrieve--"
        /// <summary>
        /// Looks up the objective header for the selected company, employee, year and plan. It
        /// returns 1 when a header with a non-blank ID is found and -1 when none is found or an
        /// exception occurs. On success it stores the id in ViewState, fills the total award and
        /// comments boxes, and rebinds the detail grid. The grid is hidden whenever the id is
        /// missing or "0".
        /// </summary>
        private int Retrieve()
        {
            IBLObjectives ObjectiveBL = PerformanceBLFactory.GetObjectives();
            ObjectivesSchema repObj = new ObjectivesSchema();
            IEnvelope repEnv = new Envelope();
            try
            {
                // Index -1 tells the grid handlers that no row is being edited or inserted, which
                // matches the grid being rebuilt from scratch here.
                Utilities.Index = -1;
                repObj.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                repObj.EmployeeID = ddlb_Employee1.SelectedValue;
                repObj.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                // Session["Plan_id"] must exist, because ToString is called on it directly. A
                // blank plan id is sent as 0.
                if (!string.IsNullOrWhiteSpace(Session["Plan_id"].ToString()))
                {
                    repObj.PLN_ID = Convert.ToInt32(Session["Plan_id"].ToString());
                }
                else { repObj.PLN_ID = 0; }

                repEnv.SetMaster(repObj);
                DataSet dsSelected = (DataSet)ObjectiveBL.GetObjectiveIDOnRefresh(repEnv).GetMaster();
                // DBNull cells pass the null check, but their ToString() gives "", so the
                // empty-string test is what actually catches database nulls.
                if (dsSelected.Tables.Count > 0 && dsSelected.Tables[0].Rows.Count > 0 &&
                   dsSelected.Tables[0].Rows[0]["ID"] != null &&
                   dsSelected.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    ViewState["ObjectiveID"] = dsSelected.Tables[0].Rows[0]["ID"];
                    // The award is stored as a fraction and shown as a percentage. For example, a
                    // stored 0.7 is displayed as "70". A zero, blank or null award leaves the box
                    // empty instead of showing "0".
                    if (dsSelected.Tables[0].Rows[0]["Objt_TotalAward"] != null &&
                        dsSelected.Tables[0].Rows[0]["Objt_TotalAward"].ToString() != "" &&
                        Convert.ToDouble(dsSelected.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) > 0)
                    {
                        txt_TotalAwards.Text = (Convert.ToDouble(dsSelected.Tables[0].Rows[0]["Objt_TotalAward"].ToString()) * 100).ToString();
                    }
                    else
                    {
                        txt_TotalAwards.Text = "";
                    }

                    if (dsSelected.Tables[0].Rows[0]["Objt_Remarks"] != null &&
                        dsSelected.Tables[0].Rows[0]["Objt_Remarks"].ToString() != "")
                    {
                        txt_Comments.Text = dsSelected.Tables[0].Rows[0]["Objt_Remarks"].ToString();
                    }
                    else
                    {
                        txt_Comments.Text = "";
                    }
                    // LoadDetailGrid only assigns the DataSource, so the explicit DataBind that
                    // follows is what renders the rows.
                    LoadDetailGrid();
                    GridView1.DataBind();

                    // Publishes the displayed score string to the shared Utilities state.
                    Utilities.Score = txt_TotalAwards.Text;
                    // ViewState["ObjectiveID"] was assigned just above, so this check hides the
                    // grid only when the returned ID was "0".
                    if (ViewState["ObjectiveID"] == null || ViewState["ObjectiveID"].ToString() == "" || ViewState["ObjectiveID"].ToString() == "0")
                    {
                        GridView1.Visible = false;

                    }
                    else
                    {
                        GridView1.Visible = true;
                    }
                }
                else
                {
                    // "0" marks that no objective exists. btnRefresh_Click later overwrites it
                    // with "" when this method returns -1.
                    ViewState["ObjectiveID"] = "0";
                    txt_Comments.Text = "";
                    txt_TotalAwards.Text = "";
                    Utilities.Score = txt_TotalAwards.Text;
                    // ViewState["ObjectiveID"] was just set to "0", so this branch always hides
                    // the grid.
                    if (ViewState["ObjectiveID"] == null || ViewState["ObjectiveID"].ToString() == "" || ViewState["ObjectiveID"].ToString() == "0")
                    {
                        GridView1.Visible = false;

                    }
                    else
                    {
                        GridView1.Visible = true;
                    }
                    return -1;
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // Error messages are cut to their first 60 characters. A message exactly 60
                // characters long still goes through Substring and stays whole.
                if (ex.Message.ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }


                return -1;
            }
            return 1;
        }
        #endregion
        /// <summary>
        /// Kept in ViewState so the admin check made on first load is still known on postbacks. If
        /// it was never set, the property reads false.
        /// </summary>
        public bool IsPerfomormanceAdminGroup
        {
            get
            {
                if (ViewState["isperfomormanceadmingroup"] != null)
                    return Convert.ToBoolean(ViewState["isperfomormanceadmingroup"]);
                else
                    return false;
            }
            set
            {
                ViewState["isperfomormanceadmingroup"] = value;
            }
        }
        /// <summary>
        /// Asks the employee-group logic whether the current user is a performance admin, and shows
        /// the "all employees" radio button only when that is true.
        /// </summary>
        private void visibilityCheckAdmin()
        {
            IBLEmployeeGroup bll = SetupBLFactory.GetEmployeeGroup();
            IsPerfomormanceAdminGroup = bll.IsPerformanceAdminGroup(CommonMethods.UserContext.EmployeeID);
            if (IsPerfomormanceAdminGroup == true)
            {
                rbAllEmp1.Visible = true;
            }
            else
            {
                rbAllEmp1.Visible = false;
            }

        }
        /// <summary>
        /// Rebuilds the employee list from whichever of the three scope radios is checked, and does
        /// nothing if none is checked. The two team branches fetch the user's team. When a team
        /// boss record exists, they add a "-- Please Select --" row and a row built from the boss
        /// record, then sort by first name. The all-employees branch adds a two-column placeholder
        /// and sorts by full name. In every branch the current user is selected afterwards.
        /// </summary>
        private void PopulateEmpSelection()
        {
            if (rbFuncTeam1.Checked)
            {
                IBLEmployee bll = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                envelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)bll.GetSelectFunctionalToTeam(envelope).GetMaster();

                DataSet dsBoss = (DataSet)bll.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                if (dsBoss.Tables[0].Rows.Count > 0)
                {
                    // NewRow only creates a detached row with the table's schema. It joins the
                    // table when Rows.Add(Row) runs below, after its fields are filled from the
                    // boss record.
                    DataRow Row = ds.Tables[0].NewRow();
                    // The positional Rows.Add fills the columns in table order, so it depends on
                    // the team query returning six columns in the order the boss fields are copied
                    // below.
                    ds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                    Row["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    Row["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    Row["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    Row["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    Row["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    // The boss query names its column EMP_FULLNAME, while the team table uses
                    // EMPFULLNAME. The value is copied across so both kinds of row show text in
                    // the drop-down.
                    Row["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(Row);
                    // Binding a DataTable goes through its DefaultView, so this sort decides the
                    // order of the drop-down items.
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                // Selecting the current user assumes that user's EMP_ID is among the bound rows.
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
            else if (rbAdminTeam1.Checked)
            {
                IBLEmployee bll = SetupBLFactory.GetEmployee();
                IEnvelope envelope = new Envelope();
                envelope.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet ds = (DataSet)bll.GetSelectAdminstrativeToTeam(envelope).GetMaster();
                DataSet dsBoss = (DataSet)bll.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                if (dsBoss.Tables[0].Rows.Count > 0)
                {
                    DataRow Row = ds.Tables[0].NewRow();
                    ds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                    Row["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    Row["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    Row["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    Row["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    Row["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    Row["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(Row);
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
            else if (rbAllEmp1.Checked)
            {
                ddlb_Employee1.Items.Clear();
                IBLEmployee objBL = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)objBL.GetEmployeeFullNameForWorkFlow().GetMaster();
                // The placeholder row fills only the first two columns, so the all-employees query
                // must return the full name first and the id second.
                ds.Tables[0].Rows.Add("-- Please Select --", "11111111111");
                ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
                ddlb_Employee1.DataSource = ds.Tables[0];
                ddlb_Employee1.DataTextField = "EMP_FULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
            }
        }

        #region "--PopulateDepartment--"
        /// <summary>
        /// Binds every department record, whatever its status. An "All" item with value "0" is put
        /// at the top only when at least one department exists, so an empty result leaves the combo
        /// empty.
        /// </summary>
        private void PopulateDepartment()
        {
            IBLOperations bllDepartment = SetupBLFactory.GetDepartment();
            DataSet dsDepartment = (DataSet)bllDepartment.GetAll(RecordStatus.All).GetMaster();
            ddlb_Department.DataTextField = "DPT_TITLE";
            ddlb_Department.DataValueField = "DPT_ID";
            ddlb_Department.DataSource = dsDepartment.Tables[0];
            ddlb_Department.DataBind();
            if (dsDepartment.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcdepartmentselect = new RadComboBoxItem();
                rcdepartmentselect.Text = "All";
                rcdepartmentselect.Value = "0";
                ddlb_Department.Items.Insert(0, rcdepartmentselect);

            }

        }
        #endregion
        #region "--PopulateSection--"
        /// <summary>
        /// Same pattern as PopulateDepartment, for sections: all records are bound, and "All" with
        /// value "0" is added only when there is data.
        /// </summary>
        private void PopulateSection()
        {
            IBLOperations bllSection = SetupBLFactory.GetSection();
            DataSet dsSection = (DataSet)bllSection.GetAll(RecordStatus.All).GetMaster();
            ddlb_Section.DataSource = dsSection.Tables[0];
            ddlb_Section.DataTextField = "SEC_TITLE";
            ddlb_Section.DataValueField = "SEC_ID";
            ddlb_Section.DataBind();
            if (dsSection.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcSectionselect = new RadComboBoxItem();
                rcSectionselect.Text = "All";
                rcSectionselect.Value = "0";
                ddlb_Section.Items.Insert(0, rcSectionselect);

            }

        }
        #endregion
        #region "--PopulateLocation--"
        /// <summary>
        /// Same pattern for locations. The local variable name is reused from the section method,
        /// but the item goes into the location combo.
        /// </summary>
        private void PopulateLocation()
        {
            IBLOperations bllLocation = SetupBLFactory.GetLocation();
            DataSet dsLocation = (DataSet)bllLocation.GetAll(RecordStatus.All).GetMaster();
            ddlb_Location.DataSource = dsLocation.Tables[0];
            ddlb_Location.DataTextField = "LOC_TITLE";
            ddlb_Location.DataValueField = "LOC_ID";
            ddlb_Location.DataBind();
            if (dsLocation.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcSectionselect = new RadComboBoxItem();
                rcSectionselect.Text = "All";
                rcSectionselect.Value = "0";
                ddlb_Location.Items.Insert(0, rcSectionselect);

            }
        }
        #endregion
        #region "--PopulateEmployee--"
        /// <summary>
        /// Rebinds the employee list using the current department, section and location choices.
        /// Each filter is copied only when its combo has a selection, so on first load the first
        /// item, "All" with value "0", is what gets sent. A "Select" item with value "0" is put at
        /// the top when employees are returned. Save and refresh reject that value. The method
        /// always returns 1.
        /// </summary>
        private int PopulateEmployee()
        {
            IBLEmployee objEmployee = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            EmployeePlacementSchema objEmployeePlacement = new EmployeePlacementSchema();


            // A SelectedIndex of -1 means the combo is empty. The filter field is then left unset
            // rather than read from a missing item.
            if (ddlb_Department.SelectedIndex >= 0)
                objEmployeePlacement.Department = ddlb_Department.SelectedValue.ToString();
            if (ddlb_Section.SelectedIndex >= 0)
                objEmployeePlacement.SectionDivision = ddlb_Section.SelectedValue.ToString();
            if (ddlb_Location.SelectedIndex >= 0)
                objEmployeePlacement.Location = ddlb_Location.SelectedValue.ToString();
            objEnvelope.SetMaster(objEmployeePlacement);
            // Uses the as cast, so dsTE must not be null. Its first table is read directly below.
            DataSet dsTE = objEmployee.GetEmployeeByDeptSecLoc(objEnvelope).GetMaster() as DataSet;
            ddlb_Employee1.DataTextField = "EMP_FIRSTNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataSource = dsTE.Tables[0];
            ddlb_Employee1.DataBind();
            if (dsTE.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem rcEmployeeselect = new RadComboBoxItem();
                rcEmployeeselect.Text = "Select";
                rcEmployeeselect.Value = "0";
                ddlb_Employee1.Items.Insert(0, rcEmployeeselect);

            }
            return 1;

        }
        #endregion
        #region "--PopulateYear--"
        /// <summary>
        /// Adds one item per year, from 2008 up to and including the current year, with text and
        /// value both set to the year. It then selects the year stored in Session["YearId"], which
        /// must be present and must match one of those values to be selected.
        /// </summary>
        private int PopulateYear()
        {
            RadComboBoxItem rcEmployeeselect = new RadComboBoxItem();
            for (int i = 2008; i <= DateTime.Now.Year; i++)
            {
                RadComboBoxItem rcYear = new RadComboBoxItem();
                rcYear.Text = i.ToString();
                rcYear.Value = i.ToString();
                ddlb_Year.Items.Add(rcYear);
            }
            ddlb_Year.SelectedValue = Session["YearId"].ToString();
            return 1;

        }
        #endregion
        #region "--PopulateMonth--"
        private int PopulateMonth()
        {
            return 1;
        }
        #endregion
        #region "--LoadDetailGrid--"
        /// <summary>
        /// Loads the detail rows for the objective in ViewState["ObjectiveID"] and adds a boolean
        /// ObjtDt_AddTask column for the grid's checkbox. It sets the result as the grid's
        /// DataSource and also keeps it in Session["dsDetail"]. It does not call DataBind itself,
        /// so callers either bind explicitly or rely on NeedDataSource.
        /// </summary>
        private void LoadDetailGrid()
        {
            try
            {
                IBLObjectives ObjBl = PerformanceBLFactory.GetObjectives();
                IEnvelope IEnvObj = new Envelope();
                ObjtDetailSchema objObjtDetail = new ObjtDetailSchema();
                // ViewState["ObjectiveID"] must hold a number here. "" or null makes the
                // conversion throw, which is handled in the catch below.
                objObjtDetail.ID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());
                IEnvObj.SetMaster(objObjtDetail);
                DataSet Objds = (DataSet)ObjBl.GetDetailByObjectiveID(IEnvObj).GetMaster();
                // The checkbox column is added in memory only. It is derived from the
                // AdditionalTask value on each row.
                Objds.Tables[0].Columns.Add("ObjtDt_AddTask", System.Type.GetType("System.Boolean"));
                for (int i = 0; i <= Objds.Tables[0].Rows.Count - 1; i++)
                {
                    // Null, blank and "0" count as not an additional task, and any other value
                    // counts as one. For example, "1" gives true and "0" gives false.
                    if (Objds.Tables[0].Rows[i]["AdditionalTask"] == null || Objds.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "" || Objds.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "0")
                    {
                        Objds.Tables[0].Rows[i]["ObjtDt_AddTask"] = false;
                    }
                    else
                    {
                        Objds.Tables[0].Rows[i]["ObjtDt_AddTask"] = true;
                    }
                }
                GridView1.DataSource = Objds;
                Session["dsDetail"] = Objds;

                // Resets the shared counter after each reload of the detail data.
                Utilities.Count = 0;
            }
            catch (Exception ex)
            {
                // Messages that contain "Object" are shown as a blank error with both icons
                // hidden, so a null-reference message during a reload does not reach the user. Any
                // other message is shown, cut to 60 characters.
                if (ex.Message.Contains("Object"))
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, " ", MessageType.Error);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }
            }
        }
        #endregion
        #region "--Save--"
        /// <summary>
        /// Creates the objective header when none is recorded yet, or updates only its remarks when
        /// one exists. It returns the business layer's result, which btnSave_Click treats as
        /// failure unless it is positive.
        /// </summary>
        public int Save()
        {
            lblMessage.Text = "";
            IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
            ObjectivesSchema objSchema = new ObjectivesSchema();
            IEnvelope Env = new Envelope();
            int result;
            // Null, "" and "0" all mean no objective is saved yet. btnRefresh_Click sets "", and
            // Retrieve sets "0".
            if (ViewState["ObjectiveID"] == null || ViewState["ObjectiveID"].ToString() == "" || ViewState["ObjectiveID"].ToString() == "0")
            {
                // The new id is the current maximum plus one, fetched just before the insert. It
                // goes into ViewState at once, so the next save takes the edit branch.
                objSchema.ID = ObjectBL.GetMaxObjectiveID() + 1;
                ViewState["ObjectiveID"] = objSchema.ID;
                objSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                objSchema.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                objSchema.EmployeeID = ddlb_Employee1.SelectedValue;
                // Fields that the form does not collect are given fixed starting values, with all
                // three timestamps set to the current time.
                objSchema.SalaryBefore = 0;
                objSchema.Status = "";
                objSchema.EnteredBy = "";
                objSchema.EnteredWhen = DateTime.Now;
                objSchema.VerifiedWhen = DateTime.Now;
                objSchema.Date = DateTime.Now;
                objSchema.Remarks = txt_Comments.Text;
                // The plan id is set only when the session value is non-blank. Otherwise the
                // schema keeps its default.
                if (!string.IsNullOrWhiteSpace(Session["Plan_id"].ToString())) objSchema.PLN_ID = Convert.ToInt32(Session["Plan_id"].ToString());
                Env.SetMaster(objSchema);
                result = ObjectBL.Insert(Env);

            }
            else
            {
                // The edit branch sends only the id and the remarks. Year, employee and plan are
                // not changed here.
                objSchema.ID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());
                objSchema.Remarks = txt_Comments.Text;
                Env.SetMaster(objSchema);
                result = ObjectBL.Edit(Env);
            }
            return result;
        }
        #endregion
        #region "--SaveDetail--"
        /// <summary>
        /// Inserts one objective detail under the current objective. Blank strings leave the
        /// matching schema fields unset. The supervisor rating is also turned into a percentage of
        /// the top scale value, which is the number of assessment scale rows. For example, with 5
        /// scale rows, a supervisor rating of 4 gives 4 / 5 * 100 = 80. On a positive insert result
        /// it recomputes the objective total. It returns the insert result, or 0 after an exception
        /// has been shown.
        /// </summary>
        private int SaveDetail(string _Milestome, string _Rating, string _AssesseRemarks, string _HODRating, string _HODRemarks, int _AddTask)
        {
            IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale AssPaperBL = PerformanceBLFactory.GetAssessmentPaperScale();
            IEnvelope Env = new Envelope();
            ObjtDetailSchema objSchema = new ObjtDetailSchema();
            DataSet ds = new DataSet();
            int MaxRating = 0;
            int result = 0;
            try
            {

                ds = AssPaperBL.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Counting ASTPPRSCL_ID rows gives the size of the rating scale, which is used
                    // as the top of the rating range. An empty table leaves MaxRating at 0.
                    MaxRating = Convert.ToInt32(ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }

                // The detail id is the current maximum plus one, read just before the insert.
                objSchema.ID = ObjectBL.GetMaxObjDetailID() + 1;
                lblDetailID.Text = objSchema.ID.ToString();
                // ViewState["ObjectiveID"] must be numeric here. The caller checks only that it is
                // not null or empty.
                objSchema.ObjectiveID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());
                objSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                if (_Milestome != null && _Milestome.Trim().ToString() != "")
                {
                    objSchema.Milestone = _Milestome;
                }
                objSchema.AddTask = _AddTask;
                if (_Rating != null && _Rating.Trim().ToString() != "")
                {
                    // The rating strings come from the grid handlers, which already turn blank or
                    // non-positive input into "". Any string that reaches this point is expected
                    // to parse as a positive number.
                    objSchema.Rating = Convert.ToDouble(_Rating);
                }
                if (_AssesseRemarks != null && _AssesseRemarks.Trim().ToString() != "")
                {
                    objSchema.AssessRemarks = _AssesseRemarks;
                }
                if (_HODRating != null && _HODRating.Trim().ToString() != "")
                {
                    objSchema.HODRating = Convert.ToDouble(_HODRating);
                    objSchema.PercentAge = (Convert.ToDouble(_HODRating) / MaxRating) * 100;

                }
                if (_HODRemarks != null && _HODRemarks.Trim().ToString() != "")
                {
                    objSchema.HODRemarks = _HODRemarks;
                }

                Env.SetMaster(objSchema);
                result = ObjectBL.InsertObjectiveDetails(Env);
                if (result > 0)
                {
                    // Runs only after a successful insert, so the objective total includes the new
                    // detail's supervisor rating.
                    UpdateObjectiveRating(objSchema.ObjectiveID);
                }
            }


            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }


            return result;
        }
        #endregion
        #region "--UpdateDetail--"
        /// <summary>
        /// Updates an existing detail with the id given in txtObjectiveDetailId. It follows the
        /// same field rules and percentage formula as SaveDetail, and on a positive edit result it
        /// recomputes the objective total. It returns the edit result, or 0 if an exception was
        /// caught and shown.
        /// </summary>
        private int UpdateDetal(string txtObjectiveDetailId, string ObjectiveId, string _Milestome, string _Rating, string _AssesseRemarks, string _HODRating, string _HODRemarks, int _AddTask)
        {
            IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale AssPaperBL = PerformanceBLFactory.GetAssessmentPaperScale();
            ObjtDetailSchema objSchema = new ObjtDetailSchema();
            DataSet ds = new DataSet();
            int MaxRating = 0;
            int result = 0;
            try
            {
                ds = AssPaperBL.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    MaxRating = Convert.ToInt32(ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }

                // Both ids arrive as strings from the grid and view state, and both must parse as
                // integers.
                objSchema.ID = Convert.ToInt32(txtObjectiveDetailId);
                objSchema.ObjectiveID = Convert.ToInt32(ObjectiveId);
                objSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                if (_Milestome != null && _Milestome.Trim().ToString() != "")
                {
                    objSchema.Milestone = _Milestome;
                }
                objSchema.AddTask = _AddTask;
                if (_Rating != null && _Rating.Trim().ToString() != "")
                {
                    objSchema.Rating = Convert.ToDouble(_Rating);
                }
                if (_AssesseRemarks != null && _AssesseRemarks.Trim().ToString() != "")
                {
                    objSchema.AssessRemarks = _AssesseRemarks;
                }
                if (_HODRating != null && _HODRating.Trim().ToString() != "")
                {
                    objSchema.HODRating = Convert.ToDouble(_HODRating);
                    // The percentage uses the same scale-row count as the insert path. For
                    // example, 3 out of 5 rows gives 60.
                    objSchema.PercentAge = (Convert.ToDouble(_HODRating) / MaxRating) * 100;

                }
                if (_HODRemarks != null && _HODRemarks.Trim().ToString() != "")
                {
                    objSchema.HODRemarks = _HODRemarks;
                }
                // Uses the concrete Envelope type here, where the other methods use IEnvelope. The
                // payload is the same.
                Envelope objEnv = new Envelope();
                objEnv.SetMaster(objSchema);
                result = ObjectBL.EditObjectiveDetails(objEnv);
                if (result > 0)
                {
                    UpdateObjectiveRating(objSchema.ObjectiveID);
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
                
            }
            return result;
        }
        #endregion
        #region "--DeleteDetail--"
        /// <summary>
        /// Deletes one objective detail by id through the business layer and returns its result. If
        /// an exception occurs, it shows the message and returns 0, which the Delete command treats
        /// as no change.
        /// </summary>
        private int DeleteDetail(int lblDetailId)
        {
            try
            {
                IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
                IEnvelope Env = new Envelope();
                Env.SetMaster(lblDetailId.ToString());
                return ObjectBL.RemoveObjectiveDetails(Env);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
            return 0;
        }
        #endregion
        #region "--GetAverageRating--"
        /// <summary>
        /// Sends the detail id as a string in the envelope and returns the business layer's
        /// average-rating data set.
        /// </summary>
        private DataSet GetAverageRating(string ObjectiveDtId)
        {
            IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
            IEnvelope Env = new Envelope();
            Env.SetMaster(ObjectiveDtId);
            return (DataSet)ObjectBL.GetAverageRatingByObjtDetailID(Env).GetMaster();
        }
        #endregion
        #region "--GetTotalPointsObjDtl--"
        /// <summary>
        /// Sends the objective id as a string and returns the business layer's total-points data
        /// set.
        /// </summary>
        private DataSet GetTotalPointsObjtDetail(string ObjtiveId)
        {
            IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
            IEnvelope Env = new Envelope();
            Env.SetMaster(ObjtiveId);
            return (DataSet)ObjectBL.GetTotalPointsByObjtiveID(Env).GetMaster();
        }
        #endregion
        #region "--UpdateObjectiveRating--"
        /// <summary>
        /// Recomputes the objective's total award from its details. It averages only the positive
        /// supervisor ratings, rounds to two decimals, and divides by the scale-row count. The box
        /// shows the value as a percentage and the stored value is a fraction. For example, details
        /// rated 4, 3 and blank, with 5 scale rows, give (4 + 3) / 2 = 3.5, then 3.5 / 5 = 0.7,
        /// stored as 0.7 and shown as "70".
        /// </summary>
        private void UpdateObjectiveRating(int ObjId)
        {
            IBLAssessmentPaperScale AssPaperBL = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
            IEnvelope Env = new Envelope();
            ObjectivesSchema objSchema = new ObjectivesSchema();
            ObjtDetailSchema repobjDetSchema = new ObjtDetailSchema();
            DataSet dsObjtDetails = new DataSet();
            DataSet dsAssPaperCount = new DataSet();
            double totalHODRating = 0;
            int MaxRating = 0;
            int result;
            int counter=0;

            // The scale-row count is fetched again on each call, so a change to the scale is
            // picked up on the next recalculation.
            dsAssPaperCount = AssPaperBL.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsAssPaperCount.Tables.Count > 0 && dsAssPaperCount.Tables[0].Rows.Count > 0)
            {
                MaxRating = Convert.ToInt32(dsAssPaperCount.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
            }

            // The detail lookup takes the objective id in the detail schema's ID field.
            // LoadDetailGrid calls it the same way.
            repobjDetSchema.ID = ObjId;
            objSchema.ID = ObjId; 
            Env.SetMaster(repobjDetSchema);
            dsObjtDetails = ObjectBL.GetDetailByObjectiveID(Env).GetMaster() as DataSet;
            if (dsObjtDetails.Tables.Count > 0 && dsObjtDetails.Tables[0].Rows.Count > 0)
            {
                
                // result is used only as the loop index, and counter counts the details with a
                // positive supervisor rating. A blank, zero or negative rating leaves both the sum
                // and the count unchanged, so such rows do not drag the average down.
                for (result = 0; result <= dsObjtDetails.Tables[0].Rows.Count - 1; result++)
                {
                    if (dsObjtDetails.Tables[0].Rows[result]["ObjtDt_HODRating"] != null &&
                        dsObjtDetails.Tables[0].Rows[result]["ObjtDt_HODRating"].ToString() != "" &&
                        Convert.ToDouble(dsObjtDetails.Tables[0].Rows[result]["ObjtDt_HODRating"].ToString()) > 0)
                    {
                        totalHODRating = totalHODRating + Convert.ToDouble(dsObjtDetails.Tables[0].Rows[result]["ObjtDt_HODRating"].ToString());
                        counter++;
                    }
                }
                // The average is taken only when something was summed, which also means counter is
                // above zero at this point.
                if (totalHODRating > 0)
                {
                    totalHODRating = System.Math.Round((totalHODRating / counter), 2);
                }
            }
            
            // Both values must be positive to produce a percentage. Otherwise the box is cleared
            // and the unscaled value is stored. That value is 0 when no details are rated, or the
            // raw average when the scale has no rows.
            if (totalHODRating > 0 && MaxRating>0)
            {
                totalHODRating = totalHODRating / MaxRating;
                txt_TotalAwards.Text = Convert.ToString(totalHODRating * 100);
                objSchema.TotalAwards = totalHODRating;
                Env.SetMaster(objSchema);
                ObjectBL.UpdateObjtTotalPoints(Env);
            }
            else
            {
                txt_TotalAwards.Text = "";
                objSchema.TotalAwards = totalHODRating;
                Env.SetMaster(objSchema);
                ObjectBL.UpdateObjtTotalPoints(Env);
            }
        }
        #endregion
        #region "--UpdateObjecDetailRating--"
        /// <summary>
        /// Recomputes one detail's ratings from its sections. The self ratings and the supervisor
        /// ratings are averaged separately, and only positive values count. Each average is rounded
        /// to two decimals, and the percentage is set from the supervisor average and the scale-row
        /// count. For example, sections with self ratings 3 and 4 and supervisor ratings 5 and 0
        /// give Rating 3.5 and HODRating 5. With 5 scale rows that makes a percentage of 100.
        /// </summary>
        private void UpdateObjecDetailRating(int ObjDetId)
        {
            IBLAssessmentPaperScale AssPaperBL = PerformanceBLFactory.GetAssessmentPaperScale();
            IBLObjectives ObjectBL = PerformanceBLFactory.GetObjectives();
            IEnvelope Env = new Envelope();
            ObjtDetailSchema objSchema = new ObjtDetailSchema();
            DataSet dsobjDtSection = new DataSet();
            DataSet dsAssPaper = new DataSet();
            double totalRating = 0;
            double totalHODRating = 0;
            int MaxRating = 0;
            int result;
            int counter = 0;
            int HODcounter = 0;
            try
            {
                dsAssPaper = AssPaperBL.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if (dsAssPaper.Tables.Count > 0 && dsAssPaper.Tables[0].Rows.Count > 0)
                {
                    MaxRating = Convert.ToInt32(dsAssPaper.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }

                Env.SetMaster(ObjDetId.ToString());
                dsobjDtSection = ObjectBL.GetObjtDtSectionByDetailID(Env).GetMaster() as DataSet;
                if (dsobjDtSection.Tables.Count > 0 && dsobjDtSection.Tables[0].Rows.Count > 0)
                {
                    // Two separate counters let a section with only a self rating count toward one
                    // average and not the other.
                    for (result = 0; result <= dsobjDtSection.Tables[0].Rows.Count - 1; result++)
                    {

                        if (dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_Rating"] != null &&
                        dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_Rating"].ToString() != "" &&
                        Convert.ToDouble(dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_Rating"].ToString()) > 0)
                        {
                            totalRating = totalRating + Convert.ToDouble(dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_Rating"].ToString());
                            counter++;
                        }
                        if (dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_HODRating"] != null &&
                        dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_HODRating"].ToString() != "" &&
                        Convert.ToDouble(dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_HODRating"].ToString()) > 0)
                        {
                            totalHODRating = totalHODRating + Convert.ToDouble(dsobjDtSection.Tables[0].Rows[result]["ObjtDtSec_HODRating"].ToString());
                            HODcounter++;
                        }
                    }
                    if (totalRating > 0)
                    {
                        totalRating = System.Math.Round((totalRating / counter), 2);
                    }
                    if (totalHODRating > 0)
                    {
                        totalHODRating = System.Math.Round((totalHODRating / HODcounter), 2);
                    }
                }
                // With no sections, both averages stay 0 and 0 is written to the detail.
                // PercentAge is set only when there is a positive supervisor average and the scale
                // has rows.
                objSchema.ID = ObjDetId;
                objSchema.Rating = totalRating;
                objSchema.HODRating = totalHODRating;
                if (totalHODRating > 0 && MaxRating > 0)
                {
                    objSchema.PercentAge = (totalHODRating / MaxRating) * 100;
                }
                Env.SetMaster(objSchema);
                ObjectBL.UpdateObjtDetailRating(Env);
            }
            catch (Exception)
            {
                
            }
        }
        #endregion
        #region "--GetRating--"
        /// <summary>
        /// Returns the assessment scale table with an extra row: id "0", title "Select". The
        /// table's DefaultView is sorted by ASTPPRSCL_ID, and anything bound to the returned table
        /// through that view sees the sorted order.
        /// </summary>
        public DataTable GetRating()
        {
            IBLOperations AssPaperScaleBLO = PerformanceBLFactory.GetAssessmentPaperScale();
            IEnvelope Env = new Envelope();
            DataSet ds = (DataSet)AssPaperScaleBLO.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            // Rows.Add(1) fills only the first column. The id and title of the new last row are
            // then set by name.
            ds.Tables[0].Rows.Add(1);
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["ASTPPRSCL_ID"] = "0";
            ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["ASTPPRSCL_TITLE"] = "Select";
            dv = ds.Tables[0].DefaultView;
            // Sort by ID
            dv.Sort = "ASTPPRSCL_ID";
            
            return ds.Tables[0];
        }
        #endregion
        #region "--UpdateTitle--"
        /// <summary>
        /// Joins the non-blank scale descriptions into the page title, trimmed and in row order.
        /// The first one is prefixed with a space and the rest are joined with " - ". For example,
        /// descriptions "Poor" and "Good" give " Poor - Good". The title is left unchanged when the
        /// scale has no rows.
        /// </summary>
        private void UpdateTitle()
        {
            IBLAssessmentPaperScale AssPaperScaleBLO = PerformanceBLFactory.GetAssessmentPaperScale();
            DataSet ds = new DataSet();
            string allTitle = "";

            try
            {
                ds = AssPaperScaleBLO.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        if (ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"] != null &&
                            ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"].ToString().Trim() != "")
                        {
                             // allTitle starts as "", so this branch runs only for the first
                             // description that is added.
                             if (allTitle == null || allTitle.Trim() == "")
                             {
                                 allTitle = allTitle + " " + ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"].ToString().Trim();
                             }
                             else
                             {
                                 allTitle = allTitle + " - " + ds.Tables[0].Rows[i]["ASTPPRSCL_DESCRIPTION"].ToString().Trim();

                             }
                        }
                    }
                    lbl_Title.Text = allTitle;
                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }
        #endregion
        #region "--GridView1_NeedDataSource--"
        /// <summary>
        /// Telerik raises this event when the grid needs data. The detail rows are reloaded only on
        /// postbacks that carry a non-empty objective id. On first load, Retrieve supplies the data
        /// and binds it itself.
        /// </summary>
        protected void GridView1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (Page.IsPostBack && ViewState["ObjectiveID"] != null && ViewState["ObjectiveID"].ToString()!="")
            {
                LoadDetailGrid();

            }
        }
        #endregion
        #region "--GridView1_DataBound--"
        protected void GridView1_DataBound(object sender, EventArgs e)
        {
            try
            {
                if (Utilities.Index >= 0)
                {

                }
            }
            catch
            {
            }
        }
        #endregion
        #region "--GridView1_ItemDataBound--"
        /// <summary>
        /// Runs for every grid item, in both the Objectives master table and the Sections detail
        /// table. It reads the scale-row count on each item to write "(1-N)" into the rating
        /// headers and to cap the numeric editors at N. For example, 5 scale rows give "Self Rating
        /// (1-5)".
        /// </summary>
        protected void GridView1_ItemDataBound(object source, GridItemEventArgs e)
        {
            IBLAssessmentPaperScale objBLObjectives = PerformanceBLFactory.GetAssessmentPaperScale();
            DataSet dsAssScale = new DataSet();
            int MaxRating = 0 ;
            dsAssScale = objBLObjectives.GetAll(RecordStatus.All).GetMaster() as DataSet;
            if (dsAssScale.Tables.Count > 0 && dsAssScale.Tables[0].Rows.Count > 0)
            {
                MaxRating = Convert.ToInt32(dsAssScale.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
            }
            // The column positions 5 and 7, and 8 and 10 in the first detail table, must match the
            // grid markup. Moving a column without changing these numbers relabels the wrong
            // header.
            GridView1.Columns[5].HeaderText = "Self Rating (1-" + MaxRating.ToString() + ")";
            GridView1.Columns[7].HeaderText = "Supervisor's Rating (1-" + MaxRating.ToString() + ")";
            GridView1.MasterTableView.DetailTables[0].Columns[8].HeaderText = "Self Rating (1-" + MaxRating.ToString() + ")";
            GridView1.MasterTableView.DetailTables[0].Columns[10].HeaderText = "Supervisor's Rating (1-" + MaxRating.ToString() + ")";

            // The table Name decides which editors exist. Objectives rows carry milestone, remark
            // and rating editors, and Sections rows carry only the section rating editors that are
            // handled here.
            if (e.Item.OwnerTableView.Name == "Objectives")
            {
                bool ItemInserted;
                // An item counts as being inserted only when the table is in insert mode and the
                // item is the insert row itself, so ordinary data rows in that table fall through
                // to the edit check.
                if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                    ItemInserted = true;
                else
                    ItemInserted = false;
               
                if (ItemInserted == true)
                {
                    ((TextBox)(((GridEditableItem)e.Item)["ObjtDt_Milestone"].Controls[0])).Width = Unit.Percentage(100);
                    ((TextBox)(((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0])).Width = Unit.Percentage(100);
                    ((TextBox)(((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0])).Width = Unit.Percentage(100);
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0])).MaxValue = MaxRating;
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0])).MaxValue = MaxRating;
                }
                else if (e.Item is GridDataItem && (e.Item.IsInEditMode))
                {
                    IBLObjectives objectiveBLO = PerformanceBLFactory.GetObjectives();
                    IEnvelope environment = new Envelope();
                    environment.SetMaster(((TextBox)(((GridEditableItem)e.Item)["ObjtDt_Id"].Controls[0])).Text.ToString());
                    // HasChild counts the sections under the edited detail. When the count is
                    // positive, both rating editors are disabled, and those ratings are set by
                    // UpdateObjecDetailRating from the section averages.
                    int counter = objectiveBLO.HasChild(environment);

                    ((TextBox)(((GridEditableItem)e.Item)["ObjtDt_Milestone"].Controls[0])).Width = Unit.Percentage(100);
                    ((TextBox)(((GridEditableItem)e.Item)["ObjtDt_AssesseRemarks"].Controls[0])).Width = Unit.Percentage(100);
                    ((TextBox)(((GridEditableItem)e.Item)["ObjtDt_HODRemarks"].Controls[0])).Width = Unit.Percentage(100);
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0])).MaxValue = MaxRating;
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0])).MaxValue = MaxRating;
                    if (counter > 0)
                    {
                        ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0])).Enabled = false;
                        ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0])).Enabled = false;
                    }
                    else
                    {
                        ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_Rating"].Controls[0])).Enabled = true;
                        ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDt_HODRating"].Controls[0])).Enabled = true;
                    }

                }

            }
            else if (e.Item.OwnerTableView.Name == "Sections")
            {
                bool ItemInserted;
                if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
                    ItemInserted = true;
                else
                    ItemInserted = false;

                if (ItemInserted == true)
                {
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0])).MaxValue = MaxRating;
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0])).MaxValue = MaxRating;

                }
                else if (e.Item is GridDataItem && (e.Item.IsInEditMode))
                {
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDtSec_Rating"].Controls[0])).MaxValue = MaxRating;
                    ((RadNumericTextBox)(((GridEditableItem)e.Item)["ObjtDtSec_HODRating"].Controls[0])).MaxValue = MaxRating;
                }
            }
              
        }
        #endregion
        #region "--GridView1_InsertCommand--"
        /// <summary>
        /// Handles the insert row in both tables. A Sections insert builds a section under its
        /// parent detail, saves it, and then recomputes the detail and objective ratings in that
        /// order, because the objective average reads the supervisor ratings that the detail
        /// recalculation has just written. An Objectives insert gathers the editor values as
        /// strings and passes them to SaveDetail, but only when an objective id is present.
        /// </summary>
        protected void GridView1_InsertCommand(object source, GridCommandEventArgs e)
        {
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                GridDataInsertItem insertedItem = (GridDataInsertItem)e.Item;
                // The parent detail's id is read from the data key of the item that owns this
                // nested table, not from the inserted row.
                string ObjtDtlid = ((GridEditableItem)(e.Item.OwnerTableView.ParentItem)).GetDataKeyValue("ObjtDt_Id").ToString();
                TextBox txtObjective = ((GridEditableItem)insertedItem)["ObjtDt_Objective"].Controls[0] as TextBox;
                RadDatePicker txttargetDt = ((GridEditableItem)insertedItem)["ObjtDt_TargetDate"].Controls[0] as RadDatePicker;
                RadDatePicker txtStartDt = ((GridEditableItem)insertedItem)["OBJTDT_STARTDATE"].Controls[0] as RadDatePicker;
                RadDatePicker txtActualDt = ((GridEditableItem)insertedItem)["OBJTDT_ACTUALDATE"].Controls[0] as RadDatePicker;
                TextBox txtRemarks = ((GridEditableItem)insertedItem)["ObjtDtSec_Remarks"].Controls[0] as TextBox;
                TextBox txtHodRemarks = ((GridEditableItem)insertedItem)["ObjtDtSec_HODRemarks"].Controls[0] as TextBox;
                RadNumericTextBox txtRating = ((GridEditableItem)insertedItem)["ObjtDtSec_Rating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox txtHODRating = ((GridEditableItem)insertedItem)["ObjtDtSec_HODRating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox txtPrecntCompltd = ((GridEditableItem)insertedItem)["ObjtDtSec_PrcntCompltd"].Controls[0] as RadNumericTextBox;
                try
                {
                    IBLObjectives ObjBl = PerformanceBLFactory.GetObjectives();
                    ObjtDtSectionSchema objSchema = new ObjtDtSectionSchema();
                    // The section id is the current maximum plus one, read just before the insert.
                    objSchema.ID = ObjBl.GetMaxObjDtSectionID() + 1;

                    objSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    lblDetailSectionID.Text = objSchema.ID.ToString();
                    objSchema.ObectiveDetailID = Convert.ToInt32(ObjtDtlid);
                    if (txtObjective.Text != null && txtObjective.Text.Trim() != "")
                    {
                        objSchema.Objective = txtObjective.Text;
                    }
                    // Dates are copied only when a date was picked. An empty picker leaves the
                    // schema date unset.
                    if (txttargetDt.SelectedDate != null && txttargetDt.SelectedDate.ToString() != "")
                    {
                        objSchema.TargetDate = Convert.ToDateTime(txttargetDt.SelectedDate);
                    }
                    if (txtStartDt.SelectedDate != null && txtStartDt.SelectedDate.ToString() != "")
                    {
                        objSchema.StartDate = Convert.ToDateTime(txtStartDt.SelectedDate);
                    }
                    if (txtActualDt.SelectedDate != null && txtActualDt.SelectedDate.ToString() != "")
                    {
                        objSchema.ActualDate = Convert.ToDateTime(txtActualDt.SelectedDate);
                    }
                    // A blank, zero or negative rating is stored as 0. The edit path below behaves
                    // differently and leaves the field unset instead.
                    if (txtRating.Text == null || txtRating.Text.Trim() == "" || Convert.ToDouble(txtRating.Text.Trim()) <= 0)
                    {
                        objSchema.Rating = 0;
                    }
                    else
                    {
                        objSchema.Rating = Convert.ToDouble(txtRating.Text.Trim());
                    }
                    if (txtHODRating.Text == null || txtHODRating.Text.Trim() == "" || Convert.ToDouble(txtHODRating.Text.Trim()) <= 0)
                    {
                        objSchema.HODRating = 0;

                    }
                    else
                    {
                        objSchema.HODRating = Convert.ToDouble(txtHODRating.Text.Trim());
                    }
                    if (txtRemarks.Text != null && txtRemarks.Text.Trim().ToString() != "")
                    {
                        objSchema.Remarks = txtRemarks.Text.Trim().ToString();
                    }
                    if (txtHodRemarks.Text != null && txtHodRemarks.Text.Trim().ToString() != "")
                    {
                        objSchema.HODRemarks = txtHodRemarks.Text.Trim().ToString();
                    }
                    if (txtPrecntCompltd.Text != null && txtPrecntCompltd.Text.Trim() != "")
                    {
                        objSchema.PercentCompleted = Convert.ToDouble(txtPrecntCompltd.Text);
                    }
                    Envelope environment = new Envelope();
                    environment.SetMaster(objSchema);
                    int result = ObjBl.InsertObjectiveDtSection(environment);
                    // Only an exact result of 1 triggers the rating recalculation and the success
                    // message. Any other value passes without feedback.
                    if (result == 1)
                    {
                        UpdateObjecDetailRating(Convert.ToInt32(ObjtDtlid));
                        // ViewState["ObjectiveID"] must be numeric here. Sections only exist under
                        // details, and details need a saved objective.
                        UpdateObjectiveRating(Convert.ToInt32(ViewState["ObjectiveID"].ToString()));
                        
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);

                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may return a friendlier text for the message. When it
                    // returns null, the raw exception message is shown instead, cut to 60
                    // characters.
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                    {
                        if (msg.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, msg.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, msg.ToString(), MessageType.Error);
                        }
                    }
                    else
                    {
                        if (ex.Message.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                        }
                    }
                }
            }
            else
            {

                try
                {
                    GridDataInsertItem insertedItem = (GridDataInsertItem)e.Item;
                    int addTask = 0;
                    TextBox txtMilestone = ((GridEditableItem)insertedItem)["ObjtDt_Milestone"].Controls[0] as TextBox;
                    TextBox txtRemarks = ((GridEditableItem)insertedItem)["ObjtDt_AssesseRemarks"].Controls[0] as TextBox;
                    TextBox txtHodRemarks = ((GridEditableItem)insertedItem)["ObjtDt_HODRemarks"].Controls[0] as TextBox;
                    RadNumericTextBox txtRating = ((GridEditableItem)insertedItem)["ObjtDt_Rating"].Controls[0] as RadNumericTextBox;
                    RadNumericTextBox txtHODRating = ((GridEditableItem)insertedItem)["ObjtDt_HODRating"].Controls[0] as RadNumericTextBox;
                    CheckBox addTsk = ((GridEditableItem)insertedItem)["ObjtDt_AddTask"].Controls[0] as CheckBox;

                    string milestone;
                    string rating;
                    string assRemarks;
                    string hodRating;
                    string hodRemarks;
                    if(txtMilestone.Text==null || txtMilestone.Text.Trim().ToString()=="")
                    {
                        milestone="";
                    }
                    else
                    {
                        milestone=txtMilestone.Text.Trim().ToString();
                    }
                    // Non-positive or blank ratings become "", so SaveDetail leaves the rating
                    // unset instead of storing 0.
                    if (txtRating.Text == null || txtRating.Text.Trim() == "" || Convert.ToDouble(txtRating.Text.Trim()) <= 0)
                    {
                        rating = "";
                    }
                    else
                    {
                        rating = txtRating.Text.Trim();
                    }
                    if (txtHODRating.Text == null || txtHODRating.Text.Trim() == "" || Convert.ToDouble(txtHODRating.Text.Trim()) <= 0)
                    {
                        hodRating = "";

                    }
                    else
                    {
                        hodRating =txtHODRating.Text.Trim();
                    }
                    if (txtRemarks.Text == null || txtRemarks.Text.Trim().ToString() == "")
                    {
                        assRemarks = "";
                    }
                    else
                    {
                        assRemarks = txtRemarks.Text.Trim().ToString();
                    }
                    if (txtHodRemarks.Text == null || txtHodRemarks.Text.Trim().ToString() == "")
                    {
                        hodRemarks = "";
                    }
                    else
                    {
                        hodRemarks = txtHodRemarks.Text.Trim().ToString();
                    }
                    // The checkbox becomes the integer 1 or 0 that the detail schema's AddTask
                    // field expects.
                    if (addTsk.Checked == true)
                    {
                        addTask = 1;
                    }
                    else
                    {
                        addTask = 0;
                    }
                    // An empty id, as set by btnRefresh_Click when no objective exists, blocks the
                    // insert and asks the user to save the objective first. The value "0" passes
                    // this check.
                    if (ViewState["ObjectiveID"] != null && ViewState["ObjectiveID"].ToString()!="")
                    {
                        // After a successful save the grid is reloaded and rebound, so the new
                        // detail and the recomputed total both show at once.
                        if (SaveDetail(milestone, rating, assRemarks, hodRating, hodRemarks, addTask) > 0)
                        {
                            LoadDetailGrid();
                            GridView1.DataBind();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
                        }
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, "Please save objective first", MessageType.Error);
                    }


                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                    {
                        if (msg.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, msg.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, msg.ToString(), MessageType.Error);
                        }
                    }
                    else
                    {
                        if (ex.Message.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                        }
                    }

                }
            }
        }
        #endregion
        #region "--GridView1_DeleteCommand--"
        protected void GridView1_DeleteCommand(object source, GridCommandEventArgs e)
        {
        }
        #endregion
        #region "--GridView1_UpdateCommand--"
        /// <summary>
        /// Handles edits in both tables. A Sections edit reads the section and detail ids from
        /// their editor boxes, saves the changes, and recomputes the detail and then the objective
        /// ratings. An Objectives edit gathers the editor values as strings and passes them to
        /// UpdateDetal together with the current objective id.
        /// </summary>
        protected void GridView1_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (e.Item.OwnerTableView.Name == "Sections")
            {
                GridEditableItem editedItem = e.Item as GridEditableItem;
                // The ids are read from the edit form's text boxes, so the ObjtDtSec_Id and
                // ObjtDt_Id columns must render editable text boxes in the Sections table.
                TextBox txtSecId = editedItem["ObjtDtSec_Id"].Controls[0] as TextBox;
                TextBox txtObjectiveDtlId = editedItem["ObjtDt_Id"].Controls[0] as TextBox;
                TextBox txtObjective = editedItem["ObjtDt_Objective"].Controls[0] as TextBox;
                RadDatePicker txttargetDt = editedItem["ObjtDt_TargetDate"].Controls[0] as RadDatePicker;
                RadDatePicker txtStartDt = editedItem["OBJTDT_STARTDATE"].Controls[0] as RadDatePicker;
                RadDatePicker txtActualDt = editedItem["OBJTDT_ACTUALDATE"].Controls[0] as RadDatePicker;
                RadNumericTextBox txtRating = editedItem["ObjtDtSec_Rating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox txtHODRating = editedItem["ObjtDtSec_HODRating"].Controls[0] as RadNumericTextBox;
                TextBox txtRemarks = editedItem["ObjtDtSec_Remarks"].Controls[0] as TextBox;
                TextBox txtHodRemarks = editedItem["ObjtDtSec_HODRemarks"].Controls[0] as TextBox;
                RadNumericTextBox txtPrecntCompltd = editedItem["ObjtDtSec_PrcntCompltd"].Controls[0] as RadNumericTextBox;
                try
                {
                    IBLObjectives ObjBl = PerformanceBLFactory.GetObjectives();
                    ObjtDtSectionSchema objSchema = new ObjtDtSectionSchema();
                    objSchema.ID = Convert.ToInt32(txtSecId.Text);
                    objSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                    lblDetailSectionID.Text = objSchema.ID.ToString();
                    objSchema.ObectiveDetailID = Convert.ToInt32(txtObjectiveDtlId.Text);
                    if (txtObjective.Text != null && txtObjective.Text.Trim() != "")
                    {
                        objSchema.Objective = txtObjective.Text;
                    }
                    if (txttargetDt.SelectedDate != null && txttargetDt.SelectedDate.ToString() != "")
                    {
                        objSchema.TargetDate = Convert.ToDateTime(txttargetDt.SelectedDate);
                    }
                    if (txtStartDt.SelectedDate != null && txtStartDt.SelectedDate.ToString() != "")
                    {
                        objSchema.StartDate = Convert.ToDateTime(txtStartDt.SelectedDate);
                    }
                    if (txtActualDt.SelectedDate != null && txtActualDt.SelectedDate.ToString() != "")
                    {
                        objSchema.ActualDate = Convert.ToDateTime(txtActualDt.SelectedDate);
                    }
                    // A blank, zero or negative rating leaves the field unset in the update,
                    // unlike the insert path, which writes 0.
                    if (txtRating.Text != null && txtRating.Text.Trim() != "" && Convert.ToDouble(txtRating.Text.Trim()) > 0)
                    {
                        objSchema.Rating = Convert.ToDouble(txtRating.Text.Trim());
                    }
                    if (txtHODRating.Text != null && txtHODRating.Text.Trim() != "" && Convert.ToDouble(txtHODRating.Text.Trim()) > 0)
                    {
                        objSchema.HODRating = Convert.ToDouble(txtHODRating.Text.Trim());
                    }
                    if (txtRemarks.Text != null && txtRemarks.Text.Trim().ToString() != "")
                    {
                        objSchema.Remarks = txtRemarks.Text.Trim().ToString();
                    }
                    if (txtHodRemarks.Text != null && txtHodRemarks.Text.Trim().ToString() != "")
                    {
                        objSchema.HODRemarks = txtHodRemarks.Text.Trim().ToString();
                    }
                    if (txtPrecntCompltd.Text != null && txtPrecntCompltd.Text.Trim() != "")
                    {
                        objSchema.PercentCompleted = Convert.ToDouble(txtPrecntCompltd.Text);
                    }
                    Envelope environment = new Envelope();
                    environment.SetMaster(objSchema);
                    int result = ObjBl.EditObjectiveDtSection(environment);
                    // Only a positive edit result triggers the recalculation and the success
                    // message.
                    if (result > 0)
                    {
                        // The detail is recomputed before the objective, because the objective
                        // total reads the detail supervisor ratings written in this step.
                        UpdateObjecDetailRating(Convert.ToInt32(txtObjectiveDtlId.Text));
                        UpdateObjectiveRating(Convert.ToInt32(ViewState["ObjectiveID"].ToString()));
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);

                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                    }
                }
            }
            else
            {                       
                GridEditableItem editedItem = e.Item as GridEditableItem;
                int addtask = 0;
                TextBox txtId = editedItem["ObjtDt_Id"].Controls[0] as TextBox;
                TextBox txtMilestone = editedItem["ObjtDt_Milestone"].Controls[0] as TextBox;
                RadNumericTextBox txtRating = editedItem["ObjtDt_Rating"].Controls[0] as RadNumericTextBox;
                RadNumericTextBox txtHODRating = editedItem["ObjtDt_HODRating"].Controls[0] as RadNumericTextBox;
                TextBox txtAssRemarks = editedItem["ObjtDt_AssesseRemarks"].Controls[0] as TextBox;
                TextBox txtHodRemarks = editedItem["ObjtDt_HODRemarks"].Controls[0] as TextBox;
                CheckBox addtsk = editedItem["ObjtDt_AddTask"].Controls[0] as CheckBox;
                string milestone;
                string rating;
                string assRemarks;
                string hodRating;
                string hodRemarks;
                if (txtMilestone.Text == null || txtMilestone.Text.Trim().ToString() == "")
                {
                    milestone = "";
                }
                else
                {
                    milestone = txtMilestone.Text.Trim().ToString();
                }
                // The checkbox state becomes the integer 1 or 0 for AddTask.
                if(addtsk.Checked==true)
                {
                    addtask=1;
                }
                else
                {
                    addtask = 0;
                }
                // Blank or non-positive ratings become "", so UpdateDetal leaves the field unset.
                if (txtRating.Text == null || txtRating.Text.Trim() == "" || Convert.ToDouble(txtRating.Text.Trim()) <= 0)
                {
                    rating = "";
                }
                else
                {
                    rating = txtRating.Text.Trim();
                }
                if (txtHODRating.Text == null || txtHODRating.Text.Trim() == "" || Convert.ToDouble(txtHODRating.Text.Trim()) <= 0)
                {
                    hodRating = "";

                }
                else
                {
                    hodRating = txtHODRating.Text.Trim();
                }
                if (txtAssRemarks.Text == null || txtAssRemarks.Text.Trim().ToString() == "")
                {
                    assRemarks = "";
                }
                else
                {
                    assRemarks = txtAssRemarks.Text.Trim().ToString();
                }
                if (txtHodRemarks.Text == null || txtHodRemarks.Text.Trim().ToString() == "")
                {
                    hodRemarks = "";
                }
                else
                {
                    hodRemarks = txtHodRemarks.Text.Trim().ToString();
                }


                // This branch checks only for null. An empty id reaches UpdateDetal, fails to
                // convert there, and is reported by UpdateDetal's catch.
                if (ViewState["ObjectiveID"] != null)
                {
                    // Clears the shared grid message flag before the update reports its result.
                    Utilities.GridMessageFlag = 0;
                    if (UpdateDetal(txtId.Text, ViewState["ObjectiveID"].ToString(), milestone, rating, assRemarks, hodRating, hodRemarks, addtask) > 0)
                    {
                        LoadDetailGrid();
                        GridView1.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
                    }
                }
            }
           
        }
        #endregion
        #region "--GridView1_DetailTableDataBind--"
        /// <summary>
        /// Fills a nested Sections table when a detail row is expanded. It uses the parent row's
        /// ObjtDt_Id key to fetch the sections of that detail, and records that id in
        /// Utilities.ObjtDtId.
        /// </summary>
        protected void GridView1_DetailTableDataBind(object sender, GridDetailTableDataBindEventArgs e)
        {
            GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;
            switch (e.DetailTableView.Name)
            {
                case "Sections":
                    {
                        IBLObjectives objBL = PerformanceBLFactory.GetObjectives();
                        IEnvelope IEnvObj = new Envelope();
                        string objetDetid = (((GridEditableItem)(dataItem)).GetDataKeyValue("ObjtDt_Id")).ToString();
                        Utilities.ObjtDtId = objetDetid;
                        IEnvObj.SetMaster(objetDetid);
                        DataSet ds = (DataSet)objBL.GetObjtDtSectionByDetailID(IEnvObj).GetMaster();
                        e.DetailTableView.DataSource = ds;

                        break;
                    }
            }
        }
        #endregion
        #region "--GridView1_ItemCommand--"
        /// <summary>
        /// Handles grid commands by name. Delete removes a detail, and DeleteSection removes a
        /// section and rebinds only its own nested table. Edit records the row index, and
        /// InitInsert records -2. Every other command resets the index to -1, the "no row" value
        /// that Retrieve also sets.
        /// </summary>
        protected void GridView1_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                
                GridDataItem dataItem = (GridDataItem)e.Item;
                // The detail id is read from the owning table's DataKeyValues at the row's index,
                // so ObjtDt_Id must be one of that table's data key names.
                int lblid = Convert.ToInt32(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ObjtDt_Id"]);
                try
                {
                    // A positive delete result reloads and rebinds the whole grid. A result of 0
                    // leaves the grid as it was, and any error has already been shown by
                    // DeleteDetail.
                    if (DeleteDetail(lblid) > 0)
                    {
                        LoadDetailGrid();
                        GridView1.DataBind();
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Information);
                    }
                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Information);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Information);
                    }
                }
            }
            else if (e.CommandName == "DeleteSection")
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                int lblid = Convert.ToInt32(dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["ObjtDtSec_Id"]);
                // The parent detail id is taken from the nested table's owner row, so the section
                // list can be fetched again for that detail alone.
                string Objtid = ((GridEditableItem)dataItem.OwnerTableView.ParentItem).GetDataKeyValue("ObjtDt_Id").ToString();
                IBLObjectives ObjBl = PerformanceBLFactory.GetObjectives();
                IEnvelope Envobj = new Envelope();
                Envobj.SetMaster(lblid.ToString());
                try
                {
                    if (ObjBl.RemoveObjectiveDtSection(Envobj) > 0)
                    {

                        imgerror.Visible = false;
                        imgsuccess.Visible = true;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully.", MessageType.Information);
                    }
                    // The same envelope is reused with the parent id. The nested table is rebound
                    // with fresh data whether or not the delete reported success.
                    Envobj.SetMaster(Objtid);
                    DataSet ds2 = (DataSet)ObjBl.GetObjtDtSectionByDetailID(Envobj).GetMaster();
                    dataItem.OwnerTableView.DataSource = ds2;
                    dataItem.OwnerTableView.DataBind();

                }    
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Information);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Information);
                    }
                }
            }
            else if (e.CommandName == "Edit")
            {
                try
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // Stores the index of the row being edited in the shared Utilities state,
                    // where GridView1_DataBound checks whether it is zero or more.
                    Utilities.Index = e.Item.ItemIndex;
                }
                catch
                {
                }
            }
            else if (e.CommandName == "InitInsert")
            {
                // -2 marks that an insert form is open. It is kept apart from -1, which means no
                // row, and from the row indexes used for edits.
                Utilities.Index = -2;
            }
            else
                Utilities.Index = -1;

        }
        #endregion

        #region "--ddlb_Employee_SelectedIndexChanged--"
        /// <summary>
        /// Changing the employee reloads that employee's objective for the selected year. Unlike
        /// the refresh button, it does not reject the "0" placeholder first.
        /// </summary>
        protected void ddlb_Employee_SelectedIndexChanged(object sender, EventArgs e)
        {
            Retrieve();
        }
        #endregion
        #region "--btnRefresh_Click--"
        /// <summary>
        /// Rejects the "0" placeholder for the employee or the year before loading. When Retrieve
        /// finds no objective or fails, the id is cleared to "" along with both boxes, so the grid
        /// insert path reports "Please save objective first".
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            if (ddlb_Employee1.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select employee", MessageType.Error);
            }
            else if (ddlb_Year.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select year", MessageType.Error);
            }
            else
            {
                if (Retrieve() < 0)
                {
                     // "" replaces the "0" that Retrieve set, and the Objectives insert check
                     // depends on that: it refuses an empty id but not "0".
                     ViewState["ObjectiveID"] = "";
                     txt_TotalAwards.Text = "";
                     txt_Comments.Text = "";
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, "Please save objective first", MessageType.Error);
                }
            }
        }
        #endregion
        #region "--btnClose_Close--"
        /// <summary>
        /// Hides the modal popup by looking it up by id on the master page, which assumes the
        /// master page contains a ModalPopupExtender with that id.
        /// </summary>
        protected void btnClose_Close(object sender, EventArgs e)
        {
            AjaxControlToolkit.ModalPopupExtender modalPopupTest = Master.FindControl("ModalPopupExtender1Test") as AjaxControlToolkit.ModalPopupExtender;
            modalPopupTest.Hide();
        }
        #endregion
        #region "--btnSave_Click--"
        /// <summary>
        /// Checks the employee and year selections, then saves the objective header. A positive
        /// result reloads it through Retrieve, so the new id, total and grid all show. Any other
        /// result is turned into an exception, so it is shown by the same catch as real errors.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (ddlb_Employee1.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select employee", MessageType.Error);
            }
            else if (ddlb_Year.SelectedValue.ToString() == "0")
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, "Please select year", MessageType.Error);
            }
            else
            {
                try
                {
                    if (Save() > 0)
                    {
                        // Retrieve runs after Save so the page shows what was actually stored,
                        // including the id assigned on a first insert.
                        Retrieve();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record saved Successfully.", MessageType.Information);
                    }
                    else
                    {
                        throw new Exception("Your are not authorize to update record");
                    }
                }

                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage may turn the raw message into a display text. A null
                    // result falls back to the exception text, and either one is cut to 60
                    // characters.
                    string msg = Utilities.GetExceptionMessage(ex.Message);
                    if (msg != null)
                    {
                        if (msg.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, msg.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, msg.ToString(), MessageType.Error);
                        }
                    }
                    else
                    {
                        if (ex.Message.Trim().ToString().Length >= 60)
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                        }
                    }
                }
            }
        }
        #endregion
        #region "--btnShowHideSearchCriteria_Click--"
        /// <summary>
        /// Toggles the search criteria panel by reading the button's own text, " + " or " - ",
        /// which also serves as the panel's current state.
        /// </summary>
        protected void btnShowHideSearchCriteria_Click(object sender, EventArgs e)
        {
            if (btnShowHideSearchCriteria.Text == " + ")
            {
                btnShowHideSearchCriteria.Text = " - ";
                SearchCriteriaPanel.Visible = true;
            }
            else
            {
                btnShowHideSearchCriteria.Text = " + ";
                SearchCriteriaPanel.Visible = false;
            }

        }
        #endregion
        #region "--ddlb_Department_SelectedIndexChanged--"
        /// <summary>
        /// Any change to the department, section or location filter rebinds the employee list with
        /// all three current values.
        /// </summary>
        protected void ddlb_Department_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateEmployee();
        }
        #endregion
        #region "--ddlb_Section_SelectedIndexChanged--"
        protected void ddlb_Section_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateEmployee();
        }
        #endregion
        #region "--ddlb_Location_SelectedIndexChanged--"
        protected void ddlb_Location_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateEmployee();
        }
        #endregion
        #endregion

        #region "--Radio Events--"
        /// <summary>
        /// Clears the functional-team radio's checked flag if it is set, rebuilds the employee list
        /// from the functional team, and records the resulting selection in the user context.
        /// Errors go through GetExceptionMessage and are shown without truncation.
        /// </summary>
        protected void rdbFunc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam1.Checked == true)
                {
                    rbFuncTeam1.Checked = false;
                }
                PopulateFunctionalTeamMember();
                // The stored selection is read after the rebuild, so it is the current user chosen
                // by PopulateFunctionalTeamMember.
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {

                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Does the same for the administrative-team radio: it clears the radio's checked flag if
        /// set, rebuilds from the administrative team, and stores the selected employee in the user
        /// context.
        /// </summary>
        protected void rdbAdmin_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (rbAdminTeam1.Checked == true)
                {
                    rbAdminTeam1.Checked = false;
                }
                PopulateAdministrativeTeamMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Does the same for the all-employees radio: it clears the radio's checked flag if set,
        /// rebinds every employee, and stores the selected employee in the user context.
        /// </summary>
        protected void rdbAll_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAllEmp1.Checked == true)
                {
                    rbAllEmp1.Checked = false;
                }
                PopulateAllMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Builds the list from the current user's functional team. When a team boss record is
        /// found, it adds a "-- Please Select --" row and a row copied from the boss record, sorts
        /// by first name, binds, and selects the current user. It does the same as the functional
        /// branch of PopulateEmpSelection.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee bll = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)bll.GetSelectFunctionalToTeam(envelope).GetMaster();
            DataSet dsBoss = (DataSet)bll.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow Row = ds.Tables[0].NewRow();
                // The positional add relies on the team table's column order. The boss row's
                // fields are then copied by name into the detached row created above.
                ds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                Row["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                Row["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                Row["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                Row["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                Row["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                Row["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(Row);
                ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
            }
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        /// <summary>
        /// Builds the list from the administrative team with the same boss-row and placeholder
        /// handling, sorted by first name. The current user is selected.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {
            IBLEmployee bll = SetupBLFactory.GetEmployee();
            IEnvelope env = new Envelope();
            env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)bll.GetSelectAdminstrativeToTeam(env).GetMaster();
            DataSet dsBoss = (DataSet)bll.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsBoss.Tables[0].Rows.Count > 0)
            {
                DataRow Row = ds.Tables[0].NewRow();
                ds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                Row["PL_PERIOD"] = dsBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                Row["EMP_ID"] = dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                Row["EMP_CODE"] = dsBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                Row["EMP_FIRSTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                Row["EMP_LASTNAME"] = dsBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                Row["EMPFULLNAME"] = dsBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                ds.Tables[0].Rows.Add(Row);
                ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
            }
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        /// <summary>
        /// Clears the list and binds every employee from the workflow full-name query, with a
        /// two-column placeholder row added. It sorts by full name and selects the current user.
        /// </summary>
        private void PopulateAllMember()
        {
            ddlb_Employee1.Items.Clear();
            IBLEmployee objBL = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)objBL.GetEmployeeFullNameForWorkFlow().GetMaster();
            // The placeholder fills only the first two columns, in the order full name and then
            // id, so the query's column order must match.
            ds.Tables[0].Rows.Add("-- Please Select --", "11111111111");
            ds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataTextField = "EMP_FULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
        #endregion // end of radio events
    }
}
