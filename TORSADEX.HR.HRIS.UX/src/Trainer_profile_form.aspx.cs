/*
 * Shows a trainer's profile for an employee picked from a combo: contact details, up to three
 * education entries and an optional photo. On the first request Page_Load sets the master page
 * heading and menus, fills the employee and workflow combos, and shows either the save controls or
 * the action controls, depending on the redirect query value. Emp_selction_populate_frm takes the
 * selected employee code and calls BindData, which fills the labels and stores the employee lookup
 * in the ViewState-backed _dsGUID. The photo is then fetched with the emp_id read from that
 * lookup. Errors are reported through lblMessage, with the error image shown and the success image
 * hidden.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Trainer_profile_form : System.Web.UI.Page
    {
        #region[Property]
        /// <summary>
        /// Result of the employee lookup by code, kept in ViewState so it survives postbacks; it
        /// reads as null until BindData assigns it.
        /// </summary>
        public DataSet _dsGUID
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsGUID"];
                return ds != null ? ds : null;
            }

            set { ViewState["_dsGUID"] = value; }
        }
        /// <summary>
        /// Employee list bound to ddl_emp_sel; selectionEmp adds a computed Desc column to its
        /// first table before binding.
        /// </summary>
        public DataSet _dsEmp6
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsEmp6"];
                return ds != null ? ds : null;
            }

            set { ViewState["_dsEmp6"] = value; }
        }
        /// <summary>
        /// DataSet kept in ViewState across postbacks; it reads as null until assigned.
        /// </summary>
        public DataSet _dsEmp
        {
            get
            {
                DataSet ds = (DataSet)ViewState["_dsEmp"];
                return ds != null ? ds : null;
            }

            set { ViewState["_dsEmp"] = value; }
        }
        /// <summary>
        /// Stored in ViewState and parsed back from its string form, so it reads 0 when never set.
        /// </summary>
        public int BasicSalary
        {
            get { return ViewState["BasicSalary"] != null ? int.Parse(ViewState["BasicSalary"].ToString()) : 0; }
            set { ViewState["BasicSalary"] = value; }
        }
        public int CurrentStage
        {
            get { return ViewState["CurrentStage"] != null ? int.Parse(ViewState["CurrentStage"].ToString()) : 0; }
            set { ViewState["CurrentStage"] = value; }
        }
        /// <summary>
        /// Round-trips through ToString and double.Parse, both using the current culture; it reads
        /// 0 when never set.
        /// </summary>
        public double NetSalary
        {
            get { return ViewState["NetSalary"] != null ? double.Parse(ViewState["NetSalary"].ToString()) : 0; }
            set { ViewState["NetSalary"] = value; }
        }
        /// <summary>
        /// Reads as an empty string rather than null when never set.
        /// </summary>
        public string Creator_Emp_ID
        {
            get { return ViewState["Creator_Emp_ID"] != null ? ViewState["Creator_Emp_ID"].ToString() : ""; }
            set { ViewState["Creator_Emp_ID"] = value; }
        }
        public string Emp_ID
        {
            get { return ViewState["Emp_ID"] != null ? ViewState["Emp_ID"].ToString() : ""; }
            set { ViewState["Emp_ID"] = value; }
        }
        #endregion
        #region [protected Functions]

        /// <summary>
        /// True when the redirect query value is present and not blank; a value of spaces only
        /// counts as absent.
        /// </summary>
        private bool CheckRedirect()
        {
            string id = "";
            id = Request.QueryString["redirect"];
            if (string.IsNullOrWhiteSpace(id)) return false;
            return true;
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Controls are filled only on the first request; on postbacks the combos and labels
            // are restored from view state rather than reloaded.
            if (IsPostBack) return;

            OnLoad();
            selectionEmp();
            GetWorkFlow();
            // With a redirect value the page is in action mode: save is hidden, the workflow combo
            // is locked and the action label is shown. Otherwise the action button, action combo
            // and action label are hidden.
            if (CheckRedirect())
            {
                btn_Save.Visible = false;
                rcb_WF.Enabled = false;
                this.lbl_action.Visible = true;
            }
            else
            {
                btn_saveAction.Visible = false;
                ddl_wfActions.Visible = false;
                lbl_action.Visible = false;
            }

        }
        protected void Emp_selction_populate_frm(object sender, EventArgs e)
        {

            // The value is the emp_code the combo was bound with, or "0" when the placeholder is
            // selected.
            string id = ddl_emp_sel.SelectedValue;
            Label4.Text = id.ToString();
            BindData(id);
            // The picture is keyed by the internal emp_id that BindData stored in _dsGUID, so
            // BindData must run first. The picture is loaded only when that lookup returned at
            // least one row.
            if (_dsGUID != null && _dsGUID.Tables.Count > 0 && _dsGUID.Tables[0].Rows.Count > 0)
                LoadEmpPicture(_dsGUID.Tables[0].Rows[0]["emp_id"].ToString());

        }
        private void BindData(string emp_id)
        {
            try
            {
                Empstatusdata EmployeeData = new Empstatusdata();
                IBLOperations TrainerResource = SetupBLFactory.GetTrainingResource();
                IEnvelope Envelop = new Envelope();
                DataSet ds = EmployeeData.GetAll(emp_id);
                IBLEmployee Employee = SetupBLFactory.GetEmployee();
                // The code lookup supplies the internal emp_id that the education query needs. If
                // it returns no rows, reading Rows[0] throws, and the catch below reports the
                // error.
                _dsGUID = (DataSet)Employee.GetAllEmpDataByCode(emp_id).GetMaster();
                String empid = _dsGUID.Tables[0].Rows[0]["emp_id"].ToString();
                DataSet ds3 = EmployeeData.TrainerEducation(empid);

                // When the status query finds no row, the labels keep whatever they showed before.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    lblName.Text = ds.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    lblAddres.Text = ds.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString();
                    lblContc.Text = ds.Tables[0].Rows[0]["EMP_CELL"].ToString();
                    lblDesig.Text = ds.Tables[0].Rows[0]["DSG_TITLE"].ToString();
                    // The email label is filled when a non-empty value comes back. An
                    // employee without an email gets an empty label.
                    if (ds.Tables[0].Rows[0]["EMP_EMAIL"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_EMAIL"] != null)
                        lblEmail.Text = ds.Tables[0].Rows[0]["EMP_EMAIL"].ToString();
                    else
                        lblEmail.Text = "";

                    // At most three education rows are shown, in the order the query returns them,
                    // and any further rows are ignored. Each row's QLF_ID and IST_ID are turned
                    // into a degree title and an institute name by separate lookups, which read
                    // the first row of their result.
                    if (ds3.Tables[0].Rows.Count > 0)
                    {
                        string degid = ds3.Tables[0].Rows[0]["QLF_ID"].ToString();
                        DataSet ds4 = EmployeeData.TrainerDegree(degid);
                        lbl_deg_level_1.Text = ds4.Tables[0].Rows[0]["QLF_TITLE"].ToString();
                        degid = "";
                        ds4.Reset();
                        lbl_edu_level_1.Text = ds3.Tables[0].Rows[0]["EQL_MAJOR"].ToString();
                        lbl_year_level_1.Text = ds3.Tables[0].Rows[0]["EQL_PASSOUT"].ToString();
                        string insti_id = ds3.Tables[0].Rows[0]["IST_ID"].ToString();
                        DataSet ds5 = EmployeeData.TrainerInstitute(insti_id);
                        lbl_ins_level_1.Text = ds5.Tables[0].Rows[0]["IST_NAME"].ToString();
                        insti_id = "";
                        ds5.Reset();
                        lbl_grade_level_1.Text = ds3.Tables[0].Rows[0]["EQL_RESULT"].ToString();

                        // Levels 2 and 3 are cleared when the rows run out, so a previous
                        // trainer's entries are not left showing. For example, with two rows,
                        // levels 1 and 2 are filled and level 3 is blanked.
                        if (ds3.Tables[0].Rows.Count > 1)
                        {
                        degid = ds3.Tables[0].Rows[1]["QLF_ID"].ToString();
                        ds4 = EmployeeData.TrainerDegree(degid);
                        lbl_deg_level_2.Text = ds4.Tables[0].Rows[0]["QLF_TITLE"].ToString();
                        degid = "";
                        ds4.Reset();
                        lbl_edu_level_2.Text = ds3.Tables[0].Rows[1]["EQL_MAJOR"].ToString();
                        lbl_year_level_2.Text = ds3.Tables[0].Rows[1]["EQL_PASSOUT"].ToString();
                        insti_id = ds3.Tables[0].Rows[1]["IST_ID"].ToString();
                        ds5 = EmployeeData.TrainerInstitute(insti_id);
                        lbl_ins_level_2.Text = ds5.Tables[0].Rows[0]["IST_NAME"].ToString();
                        insti_id = "";
                        ds5.Reset();
                        lbl_grade_level_2.Text = ds3.Tables[0].Rows[1]["EQL_RESULT"].ToString();
                        }
                        else
                        {
                            lbl_deg_level_2.Text = "";
                            lbl_edu_level_2.Text = "";
                            lbl_year_level_2.Text = "";
                            lbl_ins_level_2.Text = "";
                            lbl_grade_level_2.Text = "";
                        }


                        if (ds3.Tables[0].Rows.Count > 2)
                        {
                        degid = ds3.Tables[0].Rows[2]["QLF_ID"].ToString();
                        ds4 = EmployeeData.TrainerDegree(degid);
                        lbl_deg_level_3.Text = ds4.Tables[0].Rows[0]["QLF_TITLE"].ToString();
                        degid = "";
                        ds4.Reset();
                        lbl_edu_level_3.Text = ds3.Tables[0].Rows[2]["EQL_MAJOR"].ToString();
                        lbl_year_level_3.Text = ds3.Tables[0].Rows[2]["EQL_PASSOUT"].ToString();
                        insti_id = ds3.Tables[0].Rows[2]["IST_ID"].ToString();
                        ds5 = EmployeeData.TrainerInstitute(insti_id);
                        lbl_ins_level_3.Text = ds5.Tables[0].Rows[0]["IST_NAME"].ToString();
                        insti_id = "";
                        ds5.Reset();
                        lbl_grade_level_3.Text = ds3.Tables[0].Rows[2]["EQL_RESULT"].ToString();
                        }
                        else
                        {
                            lbl_deg_level_3.Text = "";
                            lbl_edu_level_3.Text = "";
                            lbl_year_level_3.Text = "";
                            lbl_ins_level_3.Text = "";
                            lbl_grade_level_3.Text = "";
                        }
                    }
                    else
                    {
                        lbl_deg_level_1.Text = "";
                        lbl_edu_level_1.Text = "";
                        lbl_year_level_1.Text = "";
                        lbl_ins_level_1.Text = "";
                        lbl_grade_level_1.Text = "";
                        lbl_deg_level_2.Text = "";
                        lbl_edu_level_2.Text = "";
                        lbl_year_level_2.Text = "";
                        lbl_ins_level_2.Text = "";
                        lbl_grade_level_2.Text = "";
                        lbl_deg_level_3.Text = "";
                        lbl_edu_level_3.Text = "";
                        lbl_year_level_3.Text = "";
                        lbl_ins_level_3.Text = "";
                        lbl_grade_level_3.Text = "";
                    }


                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                // The mapped message is shown when GetExceptionMessage returns one; otherwise the
                // raw exception text is shown.
                string excMessage = Utilities.GetExceptionMessage(ex.Message);
                if (excMessage != null)
                    Utilities.SetMessage(lblMessage, excMessage, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;

            }
        }
        /// <summary>
        /// Sets the master page's heading and shows its content column, then shows menus and groups
        /// for the M and S query values. Both values must be present and integer, otherwise
        /// ToString or int.Parse throws, and nothing in this method catches it.
        /// </summary>
        private void OnLoad()
        {

            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "ProvidentFund WithDrawal Form";
            HtmlGenericControl htmlcontentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            htmlcontentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString()));

        }

      
        protected void SaveChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                // The success image is hidden before the error image is shown, so only one status
                // icon is visible.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string excMessage = Utilities.GetExceptionMessage(ex.Message);
                if (excMessage != null)
                    Utilities.SetMessage(lblMessage, excMessage, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }
        protected void SaveAction_Click(object sender, System.EventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                // Same reporting as in SaveChanges_Click: one status icon, then the mapped or raw
                // message.
                imgsuccess.Visible = false;
                imgerror.Visible = true;

                string excMessage = Utilities.GetExceptionMessage(ex.Message);
                if (excMessage != null)
                    Utilities.SetMessage(lblMessage, excMessage, TORSADEX.HR.HRIS.CORE.MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, TORSADEX.HR.HRIS.CORE.MessageType.Error);
            }
        }

        /// <summary>
        /// Binds every workflow from GetByTitle to rcb_WF, showing WF_TITLE and using WF_ID as the
        /// value. The placeholder is inserted after binding so that it sits at index 0 with value
        /// 0.
        /// </summary>
        private void GetWorkFlow()
        {
            IBLWF Resource = WFBLFactory.GetWF();
            DataSet data = (DataSet)Resource.GetByTitle().GetMaster();

            rcb_WF.DataSource = data;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();
            rcb_WF.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private void selectionEmp()
        {
            Empstatusdata EmployeeData = new Empstatusdata();
            _dsEmp6 = EmployeeData.GetEmployee();
            // With no employees, no Desc column is added and nothing is bound; only the
            // placeholder below ends up in the combo.
            if (_dsEmp6.Tables[0].Rows.Count != 0)
            {
                // The Desc expression column is built from Fullname and emp_code. For a name N and
                // code E12, sort values 1 or 2 give "(N) E12", and 3 or 4 give "N (E12)". The
                // column is added only for these four values.
                if ((_ddlSortOrder == "1" || _ddlSortOrder == "2"))
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "'(' + Fullname +')'+ ' ' + emp_code");
                else if ((_ddlSortOrder == "3" || _ddlSortOrder == "4"))
                    _dsEmp6.Tables[0].Columns.Add("Desc", typeof(string), "Fullname+ ' ' + '('+ emp_code +')'");

                DataView view = new DataView();
                view.Table = _dsEmp6.Tables[0];
                // Any of the values 1 to 4 sorts the view by Fullname ascending; other values
                // leave it in table order.
                if ((_ddlSortOrder == "1" || _ddlSortOrder == "4"))
                    view.Sort = ("Fullname");
                else if ((_ddlSortOrder == "2" || _ddlSortOrder == "3"))
                    view.Sort = ("Fullname");

                // Items show Desc and carry emp_code, which Emp_selction_populate_frm later passes
                // to BindData.
                ddl_emp_sel.DataSource = view;
                ddl_emp_sel.DataTextField = "Desc";
                ddl_emp_sel.DataValueField = "emp_code";
                ddl_emp_sel.DataBind();
            }
            // The placeholder is inserted whether or not employees were found, so the combo always
            // starts with "Please Select" and value 0.
            ddl_emp_sel.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Read from app settings when the page instance is created; it is null when the key is
        /// missing, in which case neither branch above matches.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Loads the photo from the database image store only when the imageFromDB setting is
        /// anything but "0"; with "0", Empimg is left as it was. The setting must exist, because
        /// ToString is called on it directly.
        /// </summary>
        private void LoadEmpPicture(string _empId)
        {
            string filePath = _empId + ".JPEG";
            string filePath5 = _empId + ".JPG";
            string filePath2 = _empId + ".GIF";
            string filePath3 = _empId + ".TIFF";
            string filePath4 = _empId + ".PNG";

            if (ConfigurationManager.AppSettings["imageFromDB"].ToString() != "0")
            { 
                IBLSaveDB BLImageDB = EssBLFactory.GetsaveDb();
                BindImageDBSchema Empid = new BindImageDBSchema();
                Empid.ei_semployee = _empId;
                IEnvelope _enviosaveDb = new Envelope();

                // The schema object carrying the employee id travels to GetByID as the envelope's
                // master.
                _enviosaveDb.SetMaster(Empid);

                DataSet dsImg = (DataSet)BLImageDB.GetByID(_enviosaveDb).GetMaster();

                // A null result or an empty first table counts as no picture.
                if (dsImg != null && dsImg.Tables[0].Rows.Count > 0)
                {
                    // The first row's ei_bimage bytes are embedded as a base64 data URL, so the
                    // browser needs no separate image request. The URL is labelled image/png
                    // whatever the stored bytes are.
                    Byte[] bytes = (Byte[])dsImg.Tables[0].Rows[0]["ei_bimage"];
                    string base64String = Convert.ToBase64String(bytes, 0, bytes.Length);
                    Empimg.ImageUrl = "data:image/png;base64," + base64String;
                }
                else
                {
                    // With no stored image the URL is cleared, so a previous employee's photo does
                    // not stay on the page.
                    Empimg.ImageUrl = "";
                }
            }

        }
        #endregion
    }
}
