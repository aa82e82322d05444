/*
 * Feeds the target-setting page: it fills the employee, department, section, location and year
 * combo boxes, loads an objective's detail lines into the grid, and saves the objective header and
 * its detail lines through the performance business layer. The objective being worked on is
 * tracked in ViewState["ObjectiveID"]. Save creates the objective on its first call and stores the
 * new ID there, and LoadDetailGrid and SaveDetail read that ID back, so for a new objective Save
 * has to run before either of them. Which employees are listed depends on the checked radio button
 * (functional team, administrative team or all employees), and visibilityCheckAdmin decides
 * whether the all-employees choice is shown. Errors while loading the grid or saving a detail line
 * are caught and shown in lblMessage, while Save lets its exceptions reach the caller.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web.Services;


using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetsBlank : BaseClass
    {
        /// <summary>
        /// Flag kept in ViewState so it survives postbacks; it reads false until something sets it.
        /// </summary>
        public bool IsPerfomormanceAdminGroup
        {
            get { if (ViewState["isperfomormanceadmingroup"] != null) return Convert.ToBoolean(ViewState["isperfomormanceadmingroup"]); else return false; }
            set { ViewState["isperfomormanceadmingroup"] = value; }
        }
        /// <summary>
        /// Shows the all-employees radio button only when CheckAdminGroup returns true for the
        /// signed-in employee. Otherwise the button is hidden and the user can pick only from their
        /// functional or administrative team.
        /// </summary>
        private void visibilityCheckAdmin()
        {
            if (CheckAdminGroup(CommonMethods.UserContext.EmployeeID))
            {
                rbAllEmp1.Visible = true;
            }
            else
            {
                rbAllEmp1.Visible = false;
            }
        }

        /// <summary>
        /// Rebinds ddlb_Employee1 from the checked radio button, tried in the order functional,
        /// administrative, all. If none is checked, the list is left as it was.
        /// </summary>
        private void PopulateEmpSelection()
        {
            if (rbFuncTeam1.Checked)
            {
                IBLEmployee ddlEmp = SetupBLFactory.GetEmployee();
                IEnvelope eData = new Envelope();
                eData.SetMaster(CommonMethods.UserContext.EmployeeID);

                DataSet dds;
                // Team members on the signed-in employee's functional reporting line; this table
                // is bound to the combo box below.
                dds = (DataSet)ddlEmp.GetSelectFunctionalToTeam(eData).GetMaster();

                DataSet dds1;
                dds1 = (DataSet)ddlEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                // The boss row is used only when GetTeamBoss returns one. With no boss row, the
                // team table is bound exactly as returned.
                if (dds1.Tables[0].Rows.Count > 0)
                {
                    // When the boss is someone else, a placeholder row and the boss's own row are
                    // appended, so the boss can be picked alongside the team members.
                    if (dds1.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {
                        DataRow dr1 = dds.Tables[0].NewRow();
                        // The six placeholder values are taken in the table's column order, so
                        // they must line up with the columns GetSelectFunctionalToTeam returns.
                        dds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                        dr1["PL_PERIOD"] = dds1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr1["EMP_ID"] = dds1.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr1["EMP_CODE"] = dds1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr1["EMP_FIRSTNAME"] = dds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr1["EMP_LASTNAME"] = dds1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        // The boss table names its column EMP_FULLNAME, but the team table uses
                        // EMPFULLNAME, the column bound as the display text below.
                        dr1["EMPFULLNAME"] = dds1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        dds.Tables[0].Rows.Add(dr1);
                        // The sort is set on DefaultView, which is the view a DataTable hands to
                        // data binding, so the bound list comes out ordered by first name.
                        dds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        // Here the signed-in employee is their own boss. The view is filtered to
                        // their ID to check whether they already appear in the team list.
                        dds.Tables[0].DefaultView.RowFilter = "";
                        dds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                        // A count of 0 means they are absent. The placeholder and the boss row
                        // (the employee themself) are added so that setting SelectedValue below
                        // finds a matching item.
                        if (dds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow dr2 = dds.Tables[0].NewRow();
                            dds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                            dr2["PL_PERIOD"] = dds1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            dr2["EMP_ID"] = dds1.Tables[0].Rows[0]["EMP_ID"].ToString();
                            dr2["EMP_CODE"] = dds1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            dr2["EMP_FIRSTNAME"] = dds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            dr2["EMP_LASTNAME"] = dds1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            dr2["EMPFULLNAME"] = dds1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            dds.Tables[0].Rows.Add(dr2);
                            // AcceptChanges marks the added rows as unchanged, so the dataset
                            // holds no pending inserts.
                            dds.AcceptChanges();
                            dds.Tables[0].DefaultView.RowFilter = "";
                            dds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                        }
                        // The filter is cleared in both cases, so the full team list is bound and
                        // not just the single matching row.
                        dds.Tables[0].DefaultView.RowFilter = "";

                    }

                }

                ddlb_Employee1.DataSource = dds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                // Preselects the signed-in employee, who is either a team member or was added
                // above as the boss row.
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
              


            }

            else if (rbAdminTeam1.Checked)
            {
                IBLEmployee ddlEmp = SetupBLFactory.GetEmployee();
                IEnvelope eData = new Envelope();
                eData.SetMaster(CommonMethods.UserContext.EmployeeID);
                DataSet dds;
                // The same steps as the functional branch, run against the administrative team
                // list instead.
                dds = (DataSet)ddlEmp.GetSelectAdminstrativeToTeam(eData).GetMaster();

                DataSet dds1;
                dds1 = (DataSet)ddlEmp.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
                // As in the functional branch, the boss row is read only when GetTeamBoss
                // returns a row.
                if (dds1.Tables[0].Rows.Count > 0)
                {
                   if (dds1.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                    {
                        DataRow dr1 = dds.Tables[0].NewRow();
                        dds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                        dr1["PL_PERIOD"] = dds1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr1["EMP_ID"] = dds1.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr1["EMP_CODE"] = dds1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr1["EMP_FIRSTNAME"] = dds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr1["EMP_LASTNAME"] = dds1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dr1["EMPFULLNAME"] = dds1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        dds.Tables[0].Rows.Add(dr1);
                        dds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    else
                    {
                        dds.Tables[0].DefaultView.RowFilter = "";
                        dds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                        if (dds.Tables[0].DefaultView.Count == 0)
                        {
                            DataRow dr1 = dds.Tables[0].NewRow();
                            dds.Tables[0].Rows.Add("0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --");
                            dr1["PL_PERIOD"] = dds1.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                            dr1["EMP_ID"] = dds1.Tables[0].Rows[0]["EMP_ID"].ToString();
                            dr1["EMP_CODE"] = dds1.Tables[0].Rows[0]["EMP_CODE"].ToString();
                            dr1["EMP_FIRSTNAME"] = dds1.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                            dr1["EMP_LASTNAME"] = dds1.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                            dr1["EMPFULLNAME"] = dds1.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                            dds.Tables[0].Rows.Add(dr1);
                            dds.AcceptChanges();
                            dds.Tables[0].DefaultView.RowFilter = "";
                            dds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                        }
                        dds.Tables[0].DefaultView.RowFilter = "";
                    }
                }



                ddlb_Employee1.DataSource = dds.Tables[0];
                ddlb_Employee1.DataTextField = "EMPFULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;

            }


            else if (rbAllEmp1.Checked)
            {
                // Existing items are cleared before the full list is bound in place of any team
                // list.
                ddlb_Employee1.Items.Clear();
                IBLEmployee ddlEmp = SetupBLFactory.GetEmployee();
                DataSet dds;
                dds = (DataSet)ddlEmp.GetEmployeeFullNameForWorkFlow().GetMaster();
                // Two positional values, so the workflow employee table is expected to have two
                // columns: full name first, then EMP_ID.
                dds.Tables[0].Rows.Add("-- Please Select --", "11111111111");
                dds.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
                ddlb_Employee1.DataSource = dds.Tables[0];
                ddlb_Employee1.DataTextField = "EMP_FULLNAME";
                ddlb_Employee1.DataValueField = "EMP_ID";
                ddlb_Employee1.DataBind();
                ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;

            }
          	}


        /// <summary>
        /// Binds every department. An "All" item with value "0" goes on top only when at least one
        /// department came back, so an empty result leaves the combo box empty.
        /// </summary>
        private void PopulateDepartment()
        {
            IBLOperations opeFctDepartment = SetupBLFactory.GetDepartment();
            DataSet ds = (DataSet)opeFctDepartment.GetAll(RecordStatus.All).GetMaster();

            ddlb_Department.DataTextField = "DPT_TITLE";
            ddlb_Department.DataValueField = "DPT_ID";
            ddlb_Department.DataSource = ds.Tables[0];
            ddlb_Department.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objRadCmbBoxItem = new RadComboBoxItem();
                objRadCmbBoxItem.Text = "All";
                objRadCmbBoxItem.Value = "0";
                ddlb_Department.Items.Insert(0, objRadCmbBoxItem);
            }

        }
        /// <summary>
        /// Same pattern as PopulateDepartment, applied to sections, with "All" carrying the value
        /// "0".
        /// </summary>
        private void PopulateSection()
        {
            IBLOperations opeFctSection = SetupBLFactory.GetSection();
            DataSet ds = (DataSet)opeFctSection.GetAll(RecordStatus.All).GetMaster();

            ddlb_Section.DataSource = ds.Tables[0];
            ddlb_Section.DataTextField = "SEC_TITLE";
            ddlb_Section.DataValueField = "SEC_ID";
            ddlb_Section.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objRadCmbBoxItem = new RadComboBoxItem();
                objRadCmbBoxItem.Text = "All";
                objRadCmbBoxItem.Value = "0";
                ddlb_Section.Items.Insert(0, objRadCmbBoxItem);
            }

        }
        /// <summary>
        /// Same pattern as PopulateDepartment, applied to locations.
        /// </summary>
        private void PopulateLocation()
        {
            IBLOperations opeFctLocation = SetupBLFactory.GetLocation();
            DataSet ds = (DataSet)opeFctLocation.GetAll(RecordStatus.All).GetMaster();

            ddlb_Location.DataSource = ds.Tables[0];
            ddlb_Location.DataTextField = "LOC_TITLE";
            ddlb_Location.DataValueField = "LOC_ID";
            ddlb_Location.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objRadCmbBoxItem = new RadComboBoxItem();
                objRadCmbBoxItem.Text = "All";
                objRadCmbBoxItem.Value = "0";
                ddlb_Location.Items.Insert(0, objRadCmbBoxItem);
            }
        }
        /// <summary>
        /// Lists employees matching the department, section and location choices. A combo box with
        /// SelectedIndex below 0 leaves its schema field unset, and an "All" choice passes "0". The
        /// return value is a constant 1.
        /// </summary>
        private Int32 PopulateEmployee()
        {
            IBLEmployee opEmployee = SetupBLFactory.GetEmployee();
            IEnvelope eData = new Envelope();
            EmployeePlacementSchema ePlacementSchema = new EmployeePlacementSchema();

            if (ddlb_Department.SelectedIndex >= 0)
                ePlacementSchema.Department = ddlb_Department.SelectedValue.ToString();
            if (ddlb_Section.SelectedIndex >= 0)
                ePlacementSchema.SectionDivision = ddlb_Section.SelectedValue.ToString();
            if (ddlb_Location.SelectedIndex >= 0)
                ePlacementSchema.Location = ddlb_Location.SelectedValue.ToString();

            eData.SetMaster(ePlacementSchema);

            DataSet ds = opEmployee.GetEmployeeByDeptSecLoc(eData).GetMaster() as DataSet;

            // Unlike PopulateEmpSelection, this binds only the first name as display text. The
            // "Select" item with value "0" is added only when rows exist.
            ddlb_Employee1.DataTextField = "EMP_FIRSTNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataSource = ds.Tables[0];
            ddlb_Employee1.DataBind();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem objRadCmbBoxItem = new RadComboBoxItem();
                objRadCmbBoxItem.Text = "Select";
                objRadCmbBoxItem.Value = "0";
                ddlb_Employee1.Items.Insert(0, objRadCmbBoxItem);
            }

            return 1;
        }
        /// <summary>
        /// Adds one item per year from 2008 through the current year, so the item count is the
        /// current year minus 2007. Each item's text and value are both the year.
        /// </summary>
        private Int32 PopulateYear()
        {
            for (int i = 2008; i <= DateTime.Now.Year; i++)
            {
                RadComboBoxItem objRadCmbBoxItem = new RadComboBoxItem();
                objRadCmbBoxItem.Text = i.ToString();
                objRadCmbBoxItem.Value = i.ToString();
                ddlb_Year.Items.Add(objRadCmbBoxItem);
            }

            ddlb_Year.SelectedValue = "0";

            return 1;
        }
        private Int32 PopulateMonth()
        {

            return 1;
        }
        private void GetPlans()
        {

        }

        /// <summary>
        /// Loads the detail lines of the objective in ViewState["ObjectiveID"], adds a boolean
        /// additional-task column, and hands the set to GridView1 and to Session.
        /// </summary>
        private void LoadDetailGrid()
        {
            try
            {
                IBLObjectives objObjective = PerformanceBLFactory.GetObjectives();
                IEnvelope eData = new Envelope();
                ObjtDetailSchema eObjtDetailSchema = new ObjtDetailSchema();

                // With no ObjectiveID in ViewState this throws a NullReferenceException. Its
                // message contains "Object", so it lands in the first catch branch, which clears
                // the message instead of showing an error.
                eObjtDetailSchema.ID = Int32.Parse(ViewState["ObjectiveID"].ToString());
                eData.SetMaster(eObjtDetailSchema);

                DataSet ds = (DataSet)objObjective.GetDetailByObjectiveID(eData).GetMaster();

                // A boolean column is added beside the raw AdditionalTask value so the grid can
                // bind a true/false field.
                ds.Tables[0].Columns.Add("ObjtDt_AddTask", System.Type.GetType("System.Boolean"));


                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    // Null, blank or "0" gives false, and any other value such as "1" gives true.
                    // A database null turns into "" through ToString, so it also gives false.
                    if (ds.Tables[0].Rows[i]["AdditionalTask"] == null || ds.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "" || ds.Tables[0].Rows[i]["AdditionalTask"].ToString().Trim() == "0")
                    {
                        ds.Tables[0].Rows[i]["ObjtDt_AddTask"] = false;
                    }
                    else
                    {
                        ds.Tables[0].Rows[i]["ObjtDt_AddTask"] = true;
                    }
                }

                GridView1.DataSource = ds;
                // The dataset is kept in Session under "dsDetail", so it lasts beyond the current
                // request.
                Session["dsDetail"] = ds;
                Utilities.Count = 0;
            }

            catch (Exception exp)
            {
                // Any message containing "Object", such as a null-reference message, hides both
                // images and sets a blank message.
                if (exp.Message.Contains("Object"))
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    Utilities.SetMessage(lblMessage, " ", MessageType.Error);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Messages of 80 characters or more are cut to their first 80; for example, a
                    // 120-character message shows only its first 80.
                    if (exp.Message.Trim().ToString().Length >= 80)
                    {
                        Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 80), MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                    }
                }
            }
        }

        
        /// <summary>
        /// Inserts a new objective when ViewState["ObjectiveID"] is null, empty or "0", and edits
        /// the existing one otherwise. It returns what Insert or Edit returns. Exceptions are not
        /// caught here, so the caller has to handle them.
        /// </summary>
        public Int32 Save()
        {
            lblMessage.Text = "";
            IBLObjectives insertBlkData = PerformanceBLFactory.GetObjectives();
            ObjectivesSchema eObjectiveSchema = new ObjectivesSchema();
            IEnvelope eData = new Envelope();
            Int32 result = 0;

            if (ViewState["ObjectiveID"] == null || ViewState["ObjectiveID"].ToString() == "" || ViewState["ObjectiveID"].ToString() == "0")
            {
                // The new ID is the current maximum plus one. Storing it in ViewState turns the
                // next Save into an edit and lets SaveDetail attach lines to it.
                eObjectiveSchema.ID = insertBlkData.GetMaxObjectiveID() + 1;

                ViewState["ObjectiveID"] = eObjectiveSchema.ID;

                eObjectiveSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                eObjectiveSchema.Year = Convert.ToInt32(ddlb_Year.SelectedValue);
                eObjectiveSchema.EmployeeID = ddlb_Employee1.SelectedValue;
                eObjectiveSchema.SalaryBefore = 0;
                eObjectiveSchema.EnteredBy = "";
                eObjectiveSchema.EnteredWhen = System.DateTime.Now;
                eObjectiveSchema.VerifiedWhen = System.DateTime.Now;
                eObjectiveSchema.Date = System.DateTime.Now;
                eObjectiveSchema.Remarks = txt_Comments.Text;


                // Entering for another employee records the signed-in user as EnteredBy. Entering
                // for oneself records the selected employee, which is the same ID.
                if (ddlb_Employee1.SelectedValue != CommonMethods.UserContext.EmployeeID.ToString())
                {
                    eObjectiveSchema.EnteredBy = CommonMethods.UserContext.EmployeeID.ToString();
                }
                else if (ddlb_Employee1.SelectedValue == CommonMethods.UserContext.EmployeeID.ToString())
                {
                    eObjectiveSchema.EnteredBy = eObjectiveSchema.EmployeeID;
                }
                // The status comes from ddlb_status only while that control is visible; otherwise
                // it is "0".
                if (ddlb_status.Visible == true)
                {
                    eObjectiveSchema.Status = ddlb_status.SelectedValue.ToString();
                }
                else
                {
                    eObjectiveSchema.Status = "0";
                }

                eData.SetMaster(eObjectiveSchema);
                result = insertBlkData.Insert(eData);
            }
            else
            {
                // The edit path sets only the ID, remarks, status, and possibly EnteredBy and
                // VerifiedBy. Year and employee are not sent again.
                eObjectiveSchema.ID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());

                eObjectiveSchema.Remarks = txt_Comments.Text;


                IBLEmployee ddlEmp = SetupBLFactory.GetEmployee();
                eData.SetMaster(CommonMethods.UserContext.EmployeeID.ToString());
                DataSet dds;
                // This takes the detail part of the functional-team result, while
                // PopulateEmpSelection reads the master part of the same call.
                dds = (DataSet)ddlEmp.GetSelectFunctionalToTeam(eData).GetDetail();

                // When editing someone else's objective, only EnteredBy is set and VerifiedBy
                // stays unset.
                if (ddlb_Employee1.SelectedValue != CommonMethods.UserContext.EmployeeID.ToString())
                {
                    eObjectiveSchema.EnteredBy = CommonMethods.UserContext.EmployeeID.ToString();
                }
                else if (ddlb_Employee1.SelectedValue == CommonMethods.UserContext.EmployeeID.ToString())
                {
                    // When editing one's own objective, VerifiedBy comes from jbt_id_func in the
                    // first row. If the call returns no rows, neither EnteredBy nor VerifiedBy is
                    // set.
                    if (dds.Tables[0].Rows.Count > 0)
                    {
                        if (dds.Tables[0].Rows[0]["jbt_id_func"].ToString() != "" || dds.Tables[0].Rows[0]["jbt_id_func"].ToString() != null)
                        {
                            eObjectiveSchema.EnteredBy = CommonMethods.UserContext.EmployeeID.ToString();
                            eObjectiveSchema.VerifiedBy = dds.Tables[0].Rows[0]["jbt_id_func"].ToString();
                        }
                        else
                        {
                            throw new Exception("Define Your Fucntional Reporting");
                        }
                    }
                }

                if (ddlb_status.Visible == true)
                {
                    eObjectiveSchema.Status = ddlb_status.SelectedValue.ToString();
                }
                else
                {
                    eObjectiveSchema.Status = "0";
                }

                // The weightage rule applies only when the OverallTargetWeigtageCheck app setting
                // exists and equals "1".
                if (ConfigurationManager.AppSettings["OverallTargetWeigtageCheck"] != null)
                {
                    if (ConfigurationManager.AppSettings["OverallTargetWeigtageCheck"].ToString() == "1")
                    {
                        double sumOfSectionsWeightage = 0;
                        // A fresh envelope carries the objective ID as a string for the sum query.
                        // The schema is put back on it before Edit.
                        eData = new Envelope();
                        eData.SetMaster(eObjectiveSchema.ID.ToString());

                        DataSet dsOverallSumOfWeightSection;
                        dsOverallSumOfWeightSection = insertBlkData.GetOverallSectionSumOfWeightageByDetailID(eData).GetMaster() as DataSet;

                        // If the query returns no row, the sum stays 0 and the check fails.
                        if (dsOverallSumOfWeightSection.Tables.Count > 0 && dsOverallSumOfWeightSection.Tables[0].Rows.Count > 0)
                        {
                            sumOfSectionsWeightage = Convert.ToDouble(dsOverallSumOfWeightSection.Tables[0].Rows[0]["ObjtDTsec_weight"].ToString());
                        }

                        // The sum must equal exactly 100: sections weighted 60 and 40 pass, and a
                        // total of 99.5 throws, so Edit never runs.
                        if (sumOfSectionsWeightage != 100)
                        {
                            throw new Exception("Failed to Save Targets - Sum of All Sections Weightages Must be Equal to 100% ");
                        }
                    }
                }
                eData.SetMaster(eObjectiveSchema);

                result = insertBlkData.Edit(eData);
            }
            return result;
        }

        /// <summary>
        /// Inserts one detail line under the current objective and then updates the objective's
        /// rating. It returns the insert result, or 0 if any step throws, in which case the error
        /// is shown in lblMessage.
        /// </summary>
        private Int32 SaveDetail(String _Milestome, String _Rating, String _AssesseRemarks, String _HODRating, String _HODRemarks, int _AddTask)
        {

            IBLObjectives insertBlkData = PerformanceBLFactory.GetObjectives();
            IBLAssessmentPaperScale insertBlkDataAssessmentPaperScale = PerformanceBLFactory.GetAssessmentPaperScale();

            IEnvelope eData = new Envelope();
            ObjtDetailSchema eObjtDetailSchema = new ObjtDetailSchema();
            DataSet ds = new DataSet();

            Int32 result = 0;
            int scaleCount = 0;

            try
            {

                // scaleCount is the number of assessment paper scale rows. It stays 0 when the
                // scale query returns no table or no rows.
                ds = insertBlkDataAssessmentPaperScale.GetAll(RecordStatus.All).GetMaster() as DataSet;
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    scaleCount = Convert.ToInt32(ds.Tables[0].Compute("Count( ASTPPRSCL_ID )", "").ToString());
                }

                // The detail ID is the current maximum plus one and is shown in lblDetailID before
                // any validation.
                eObjtDetailSchema.ID = insertBlkData.GetMaxObjDetailID() + 1;
                lblDetailID.Text = eObjtDetailSchema.ID.ToString();

                // This needs the ObjectiveID set by Save. If it is missing, the exception is
                // caught below and shown as an error.
                eObjtDetailSchema.ObjectiveID = Convert.ToInt32(ViewState["ObjectiveID"].ToString());
                eObjtDetailSchema.CompanyID = Convert.ToString(Utilities.GetCurrentCompanyID());
                if (_Milestome != null && _Milestome.Trim().ToString() != "")
                {
                    eObjtDetailSchema.Milestone = _Milestome;
                }
                eObjtDetailSchema.AddTask = _AddTask;
                // The milestone check runs after the ID has been fetched and shown. A blank
                // milestone therefore leaves lblDetailID showing an ID that was never inserted.
                if (_Milestome == null || _Milestome.Trim().ToString() == "")
                {
                    throw new Exception("Milestone Can Not Be Empty");
                }
                if (_Rating != null && _Rating.Trim().ToString() != "")
                {
                    eObjtDetailSchema.Rating = Convert.ToDouble(_Rating);
                }
                if (_AssesseRemarks != null && _AssesseRemarks.Trim().ToString() != "")
                {
                    eObjtDetailSchema.AssessRemarks = _AssesseRemarks;
                }
                if (_HODRating != null && _HODRating.Trim().ToString() != "")
                {
                    eObjtDetailSchema.HODRating = Convert.ToDouble(_HODRating);
                    // The percentage is the HOD rating divided by the number of scale rows, times
                    // 100; for example, an HOD rating of 3 with 5 scale rows gives 60.
                    eObjtDetailSchema.PercentAge = (Convert.ToDouble(_HODRating) / scaleCount) * 100;
                }
                if (_HODRemarks != null && _HODRemarks.Trim().ToString() != "")
                {
                    eObjtDetailSchema.HODRemarks = _HODRemarks;
                }

                eData.SetMaster(eObjtDetailSchema);

                result = insertBlkData.InsertObjectiveDetails(eData);

                // The objective's rating is updated only when the insert reports a positive
                // result.
                if (result > 0)
                {
                    UpdateObjectiveRating(eObjtDetailSchema.ObjectiveID);
                }

            }

            catch (Exception exp)
            {
                // The same 80-character truncation as in LoadDetailGrid, but without the special
                // case for messages containing "Object".
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (exp.Message.Trim().ToString().Length >= 80)
                {
                    Utilities.SetMessage(lblMessage, exp.Message.Substring(0, 80), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, exp.Message.ToString(), MessageType.Error);
                }
            }
            return result;

        }
                
        


    }
}
