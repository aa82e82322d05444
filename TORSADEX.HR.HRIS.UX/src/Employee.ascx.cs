/*
 * Handles the job description and reporting-line part of an employee edit screen. When a grid
 * row's job description combo changes, the reporting type's RT_JDTAG value picks which
 * business-layer queries fill that row's administrative and functional reporting combos. Saving a
 * job description and its two reporting employees goes through InsertUpdateJDAndReporting. That
 * method compares the employee's latest placement period with the user's active period, then
 * either updates an existing placement, or copies the latest placement into a new one for the
 * active period and writes an HRMS sync log entry. Every data call goes through an employee
 * business object from SetupBLFactory, with parameters passed as Envelope master objects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Runs when a job description combo inside an edited grid row changes. It does nothing
        /// unless the reporting type combo is past index 0. It refills the reporting combos only
        /// when the job description combo is also past index 0, and the selected job description's
        /// value is the key for all four reporting queries.
        /// </summary>
        protected void ddlEditJD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender's naming container is the grid row being edited, so the four combos are
            // found inside that row's cells rather than on the page. This requires the sender to
            // be a RadComboBox placed in a GridDataItem.
            GridDataItem item = (sender as RadComboBox).NamingContainer as GridDataItem;
            RadComboBox ddlEditJD = (RadComboBox)((GridEditableItem)item)["JD_TITLE"].FindControl("ddlEditJD");
            RadComboBox ddlEditReportingType = (RadComboBox)((GridEditableItem)item)["RT_TITLE"].FindControl("ddlEditReportingType");
           
            RadComboBox ddlEditAdminReporting = (RadComboBox)((GridEditableItem)item)["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
            RadComboBox ddlEditFuncReporting = (RadComboBox)((GridEditableItem)item)["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
            
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            IEnvelope _criteria = new Envelope();
            IEnvelope _criteria1 = new Envelope();
            EmployeeSchema _temp = new EmployeeSchema();
            AssignJdSchema _temp2 = new AssignJdSchema();

            // Index 0 is skipped, so nothing is refilled while the reporting type combo still
            // shows its first item.
            if (ddlEditReportingType.SelectedIndex > 0)
            {
                DataSet dsRt = null;
                int flag;
                DataSet dsRTE = null;
                DataSet dsFTE = null;
                // Both branches look up the reporting type's RT_JDTAG the same way. When a lookup
                // returns no rows, this branch clears each list and reinserts "Please Select". The
                // other branch clears each list and inserts a blank item.
                if (ddlEditReportingType.SelectedValue == "0")
                {
                    // The reporting type id goes in as the envelope master. RT_JDTAG is read from
                    // the first row only, so this lookup must return at least one row.
                    _criteria.SetMaster((object)ddlEditReportingType.SelectedValue);
                    dsRt = (DataSet)_BL.GetReportingTypebyId(_criteria).GetMaster();
                    // RT_JDTAG is parsed to an int and then compared as text. A stored "2" becomes
                    // 2 and then "2", which selects the ...ToEmp queries. "1" selects the
                    // ...ToEmployee queries, and any other value empties the combo without a
                    // placeholder.
                    flag = Convert.ToInt32(dsRt.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                    if (ddlEditJD.SelectedIndex > 0)
                    {
                        // _criteria1 carries the selected job description id and is reused for
                        // both the administrative and the functional query.
                        _criteria1.SetMaster((object)ddlEditJD.SelectedValue);
                        #region Administrative
                        if (flag.ToString() == "2")
                        {

                            // Flag 2 takes its administrative candidates from
                            // GetAdministrativeToEmp.
                            dsRTE = (DataSet)_BL.GetAdministrativeToEmp(_criteria1).GetMaster();
                            // A null result leaves the combo as it was. An empty first table
                            // resets it to a single placeholder item.
                            if (dsRTE != null)
                            {
                                if (dsRTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditAdminReporting.DataSource = dsRTE.Tables[0];
                                    ddlEditAdminReporting.DataTextField = "EmpFullName";
                                    ddlEditAdminReporting.DataValueField = "EMP_ID";
                                    ddlEditAdminReporting.DataBind();
                                    // The placeholder is inserted after binding, so it sits above
                                    // the bound employees at index 0 with value "0". It is then
                                    // selected, so no reporting employee is picked by default.
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlEditAdminReporting.Items.Clear();
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (flag.ToString() == "1")
                        {
                            // Flag 1 uses GetAdministrativeToEmployee instead, with the same
                            // binding and empty-result handling.
                            dsRTE = (DataSet)_BL.GetAdministrativeToEmployee(_criteria1).GetMaster();
                            if (dsRTE != null)
                            {
                                if (dsRTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditAdminReporting.DataSource = dsRTE.Tables[0];
                                    ddlEditAdminReporting.DataTextField = "EmpFullName";
                                    ddlEditAdminReporting.DataValueField = "EMP_ID";
                                    ddlEditAdminReporting.DataBind();
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlEditAdminReporting.Items.Clear();
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;                                }
                            }
                        }
                        else
                        {
                            // Any other flag empties the administrative combo completely, with no
                            // placeholder item inserted.
                            ddlEditAdminReporting.Items.Clear();
                        }
                        #endregion
                        #region Functional
                        // The functional combo follows the same flag rule as the administrative
                        // one, using the GetFunctional... queries with the same job description
                        // key.
                        if (flag.ToString().ToString() == "2")
                        {
                            dsFTE = (DataSet)_BL.GetFunctionalToEmp(_criteria1).GetMaster();
                            if (dsFTE != null)
                            {
                                if (dsFTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditFuncReporting.DataSource = dsFTE.Tables[0];
                                    ddlEditFuncReporting.DataTextField = "EmpFullName";
                                    ddlEditFuncReporting.DataValueField = "EMP_ID";
                                    ddlEditFuncReporting.DataBind();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlEditFuncReporting.Items.Clear();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (flag.ToString() == "1")
                        {
                            dsFTE = (DataSet)_BL.GetFunctionalToEmployee(_criteria1).GetMaster();
                            if (dsFTE != null)
                            {
                                if (dsFTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditFuncReporting.DataSource = dsFTE.Tables[0];
                                    ddlEditFuncReporting.DataTextField = "EmpFullName";
                                    ddlEditFuncReporting.DataValueField = "EMP_ID";
                                    ddlEditFuncReporting.DataBind();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlEditFuncReporting.Items.Clear();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;                                }
                            }
                        }
                        else
                        {
                            // For an unrecognised flag the functional combo is emptied with no
                            // placeholder.
                            ddlEditFuncReporting.Items.Clear();
                        }
                        #endregion
                    }
                }
                else
                {
                    // This is the same reporting type lookup and flag parsing as the other branch,
                    // so the lookup must again return a row.
                    _criteria.SetMaster((object)ddlEditReportingType.SelectedValue);
                    dsRt = (DataSet)_BL.GetReportingTypebyId(_criteria).GetMaster();
                    flag = Convert.ToInt32(dsRt.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                    if (ddlEditJD.SelectedIndex > 0)
                    {
                        _criteria1.SetMaster((object)ddlEditJD.SelectedValue);
                        #region Administrative
                        if (flag.ToString() == "2")
                        {

                            dsRTE = (DataSet)_BL.GetAdministrativeToEmp(_criteria1).GetMaster();
                            if (dsRTE != null)
                            {
                                if (dsRTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditAdminReporting.DataSource = dsRTE.Tables[0];
                                    ddlEditAdminReporting.DataTextField = "EmpFullName";
                                    ddlEditAdminReporting.DataValueField = "EMP_ID";
                                    ddlEditAdminReporting.DataBind();
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    // The list is cleared first, so only the blank item remains.
                                    ddlEditAdminReporting.Items.Clear();
                                    // The replacement item keeps value "0", so an empty result
                                    // shows nothing but still reads as no selection, just like the
                                    // placeholder.
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (flag.ToString() == "1")
                        {
                            dsRTE = (DataSet)_BL.GetAdministrativeToEmployee(_criteria1).GetMaster();
                            if (dsRTE != null)
                            {
                                if (dsRTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditAdminReporting.DataSource = dsRTE.Tables[0];
                                    ddlEditAdminReporting.DataTextField = "EmpFullName";
                                    ddlEditAdminReporting.DataValueField = "EMP_ID";
                                    ddlEditAdminReporting.DataBind();
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlEditAdminReporting.Items.Clear();
                                    ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlEditAdminReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            ddlEditAdminReporting.Items.Clear();
                        }
                        #endregion
                        #region Functional
                        if (flag.ToString().ToString() == "2")
                        {
                            dsFTE = (DataSet)_BL.GetFunctionalToEmp(_criteria1).GetMaster();
                            if (dsFTE != null)
                            {
                                if (dsFTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditFuncReporting.DataSource = dsFTE.Tables[0];
                                    ddlEditFuncReporting.DataTextField = "EmpFullName";
                                    ddlEditFuncReporting.DataValueField = "EMP_ID";
                                    ddlEditFuncReporting.DataBind();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlEditFuncReporting.Items.Clear();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (flag.ToString() == "1")
                        {
                                // Flag 1 functional lookup. Here an empty result also leaves a
                                // single blank item with value "0".
                                dsFTE = (DataSet)_BL.GetFunctionalToEmployee(_criteria1).GetMaster();
                            if(dsFTE != null)
                            {
                                if (dsFTE.Tables[0].Rows.Count > 0)
                                {
                                    ddlEditFuncReporting.DataSource = dsFTE.Tables[0];
                                    ddlEditFuncReporting.DataTextField = "EmpFullName";
                                    ddlEditFuncReporting.DataValueField = "EMP_ID";
                                    ddlEditFuncReporting.DataBind();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlEditFuncReporting.Items.Clear();
                                    ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlEditFuncReporting.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            ddlEditFuncReporting.Items.Clear();
                        }
                        #endregion    
                    }
                }
            }
        }

        /// <summary>
        /// Returns the placement data set for one employee and period. The period is passed to the
        /// business layer as its decimal string, so 7 becomes "7". InsertUpdateJDAndReporting reads
        /// the first row directly in the equal-period case, while Insertplacement checks for rows
        /// first.
        /// </summary>
        private DataSet SelectEmployeePeriviousPeriodData(string _empID, int _periodId)
        {
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            return (DataSet)_BL.GetByEmpPLacementByIdAndPeriod(_empID,_periodId.ToString()).GetMaster();
        }

        /// <summary>
        /// Returns the period number reported by GetNextEmployeeMaxPlacementPeriod.
        /// InsertUpdateJDAndReporting treats it as the employee's latest placement period and
        /// compares it with the active period.
        /// </summary>
        private int SelectEmployeeMaxPeriod(string _empID)
        {
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            return _BL.GetNextEmployeeMaxPlacementPeriod(_empID);
        }

        /// <summary>
        /// Saves a job description plus functional and administrative reporting employees for one
        /// employee. Example: latest 5 and active 5 updates period 5 with its roster group and
        /// category. Latest 5 and active 6 creates a period 6 placement copied from period 5 and
        /// logs a sync entry. Latest 6 and active 5 updates period 6 without roster group or
        /// category. Returns the status of the update or insert.
        /// </summary>
        private int InsertUpdateJDAndReporting(string _empId, string _jdId, string _funcEmpId, string _adminEmpId)
        {
            string rGroup="";
            string employeeCategory="";
            int maxper = 0;
            int currPer = 0;
            int Status = 0;
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            maxper = SelectEmployeeMaxPeriod(_empId);
            // ActivePeriodID from the user context must convert to an int, or Convert.ToInt32
            // throws before any save happens.
            currPer = Convert.ToInt32(CommonMethods.UserContext.ActivePeriodID);
            DataSet dsEmpData;
            if (maxper == currPer)
            {
                // Rows[0] is read without a count check, so a placement row must exist for the
                // latest period.
                dsEmpData = SelectEmployeePeriviousPeriodData(_empId, maxper);
                // DBNull.ToString() is empty, so this test turns null and empty columns alike into
                // string.Empty. The existing roster group and category are then passed to the
                // seven-argument update alongside the new job description and reporting ids.
                if (!string.IsNullOrEmpty(dsEmpData.Tables[0].Rows[0]["PL_ROSTER_GROUP"].ToString()))
                    rGroup= dsEmpData.Tables[0].Rows[0]["PL_ROSTER_GROUP"].ToString();
                else
                    rGroup = string.Empty ;
                if (!string.IsNullOrEmpty(dsEmpData.Tables[0].Rows[0]["PL_EMPLOYEE_CATEGORY"].ToString()))
                    employeeCategory= dsEmpData.Tables[0].Rows[0]["PL_EMPLOYEE_CATEGORY"].ToString();
                else
                    employeeCategory = string.Empty;
                Status = UpdateReportingAndJD(_empId, maxper, _jdId, _funcEmpId, _adminEmpId, rGroup, employeeCategory);
            }
            else if (currPer > maxper)
            {
                // The latest existing placement is the template for the new active-period row. If
                // that lookup has no rows, Insertplacement inserts nothing and returns 0.
                dsEmpData = SelectEmployeePeriviousPeriodData(_empId, maxper);
                Status = Insertplacement(dsEmpData, currPer, _jdId, _funcEmpId, _adminEmpId);
                // The sync log entry is built after the insert whatever status it returned. It is
                // keyed by the employee code in txtCode and the new period, with action A.
                HRMSSynlogSchema _hrmsSync = new HRMSSynlogSchema();
                // The sync id and the table id for SETUP_EMPLOYEE both come from CommonMethods
                // helpers.
                _hrmsSync.HSL_Isyncid = CommonMethods.getMaxSyncID();
                _hrmsSync.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                // The logged user name comes from the session's "User" dictionary. The session
                // must hold that dictionary with a "Name" key, or the cast or lookup throws.
                _hrmsSync.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                _hrmsSync.HSL_spkname1 = txtCode.Text;
                _hrmsSync.HSL_spkname2 = currPer.ToString();
                _hrmsSync.HSL_spkname3 = string.Empty ;
                _hrmsSync.HSL_spkname4 = string.Empty ;
                _hrmsSync.HSL_spkname5 = string.Empty ;
                _hrmsSync.HSL_spkname6 = string.Empty;
                _hrmsSync.HSL_saction = SyncAction.A.ToString();
                _hrmsSync.HSL_syncTag = 0;
                _hrmsSync.HSL_HRMSsyncTag = 0;
                _hrmsSync.HSL_HRMSsyncMessage=string.Empty;
                _hrmsSync.HSL_Verify = "Y";
                _hrmsSync.HSL_Approve = 1;
                _hrmsSync.HSL_Reject = 0;
                int rvalue = 0;

                IBLHRMSSynlog _HRMSSyncHistory = SetupBLFactory.GetHRMSSynclog();
                IEnvelope _critariahistory = new Envelope();
                _critariahistory.SetMaster(_hrmsSync);
                // The log insert's result goes to rvalue only. Status still reflects only the
                // placement insert.
                rvalue=_HRMSSyncHistory.Insert(_critariahistory);

            }
            else
            {
                // The active period is earlier than the latest placement, so the latest placement
                // is updated with the five-argument overload, which sends no roster group or
                // category.
                Status = UpdateReportingAndJD(_empId,maxper,_jdId,_funcEmpId,_adminEmpId);
            }
            return Status;
        }

        /// <summary>
        /// Builds a new placement for _periodId by copying the first row of _ds column by column,
        /// then sets the job description and both reporting employees from the arguments. Returns 0
        /// without inserting when _ds has no rows, and otherwise returns InsertPlacement's status.
        /// </summary>
        private int Insertplacement(DataSet _ds,int _periodId,string _jdId,string _funcEmpId,string _adminEmpId)
        {
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            EmployeePlacementSchema _temp = new EmployeePlacementSchema();
            IEnvelope _critaria = new Envelope();
            int status = 0;
            if (_ds.Tables[0].Rows.Count > 0)
            {
                // The employee id and code come from the copied row while the period is the new
                // one, so the record is the same employee moved into the active period.
                _temp.ID = _ds.Tables[0].Rows[0]["EMP_ID"].ToString();
                _temp.Period = _periodId;
                _temp.Code = _ds.Tables[0].Rows[0]["PL_EMPLOYEE"].ToString();
                // Each text column uses the same pattern: DBNull and empty both become
                // string.Empty, so these schema fields are never given null.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_LOCATION"].ToString()))
                    _temp.Location = _ds.Tables[0].Rows[0]["PL_LOCATION"].ToString();
                else
                    _temp.Location = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString()))
                    _temp.Department = _ds.Tables[0].Rows[0]["PL_DEPARTMENT"].ToString();
                else
                    _temp.Department = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SHIFT"].ToString()))
                     _temp.Shift = _ds.Tables[0].Rows[0]["PL_SHIFT"].ToString();
                else
                     _temp.Shift = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString()))
                    _temp.Designation = _ds.Tables[0].Rows[0]["PL_DESIGNATION"].ToString();
                else
                    _temp.Designation = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_GRADE"].ToString()))
                    _temp.Grade = _ds.Tables[0].Rows[0]["PL_GRADE"].ToString();
                else
                    _temp.Grade = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"].ToString()))
                    _temp.EmployeeType = _ds.Tables[0].Rows[0]["PL_EMPLOYEE_TYPE"].ToString();
                else
                    _temp.EmployeeType = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PFFUND"].ToString()))
                    _temp.Fund = _ds.Tables[0].Rows[0]["PL_PFFUND"].ToString();
                else
                    _temp.Fund = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_CURRENCY"].ToString()))
                     _temp.Currency = _ds.Tables[0].Rows[0]["PL_CURRENCY"].ToString();
                else
                     _temp.Currency = string.Empty; 
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString()))
                     _temp.DesignationOld = _ds.Tables[0].Rows[0]["PL_DESIGNATION_OLD"].ToString(); 
                else
                     _temp.DesignationOld = string.Empty; 
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PENSION"].ToString()))
                    _temp.Pension = _ds.Tables[0].Rows[0]["PL_PENSION"].ToString(); 
                else
                    _temp.Pension = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_DIVISION"].ToString()))
                    _temp.SectionDivision = _ds.Tables[0].Rows[0]["PL_DIVISION"].ToString();
                else
                    _temp.SectionDivision = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_COMPANY"].ToString()))
                   _temp.Company = _ds.Tables[0].Rows[0]["PL_COMPANY"].ToString();
                else
                    _temp.Company = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_PAYGROUP"].ToString()))
                    _temp.SalaryGroup = _ds.Tables[0].Rows[0]["PL_PAYGROUP"].ToString();
                else
                    _temp.SalaryGroup = string.Empty ;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_MEDFUND"].ToString()))
                    _temp.MedFund = _ds.Tables[0].Rows[0]["PL_MEDFUND"].ToString();
                else
                    _temp.MedFund = string.Empty;
                // Step is numeric. A stored value is converted to int, and a null or empty column
                // becomes 0.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_STEP"].ToString()))
                    _temp.Step = Convert.ToInt32(_ds.Tables[0].Rows[0]["PL_STEP"]);
                else
                    _temp.Step = 0;
                // The designation date is set only when the column holds a value. Otherwise it
                // stays as the new schema object has it.
                if (_ds.Tables[0].Rows[0]["PL_DATEDESIGNATION"] != DBNull.Value)
                    _temp.DesignationDate = Convert.ToDateTime(_ds.Tables[0].Rows[0]["PL_DATEDESIGNATION"]);
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SBFFUND"].ToString()))
                    _temp.SbfFund = _ds.Tables[0].Rows[0]["PL_SBFFUND"].ToString();
                else
                    _temp.SbfFund = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString()))
                     _temp.SpfProfit = _ds.Tables[0].Rows[0]["PL_SPFPROFIT"].ToString();
                else
                     _temp.SpfProfit = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString()))
                    _temp.GratuityGroup = _ds.Tables[0].Rows[0]["PL_GRATUITY_GROUP"].ToString();
                else
                    _temp.GratuityGroup = string.Empty;
                // These three fields come from the caller, not from the copied row, so they carry
                // the change being saved for the new period.
                _temp.JobDescrptionID = _jdId;
                _temp.JobDescrptionFunctional = _funcEmpId;
                _temp.JobDescrptionAdministrative = _adminEmpId;
                // Roster group, employee category and bus route are carried over from the copied
                // period like the earlier columns.
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_ROSTER_GROUP"].ToString()))
                    _temp.RosterGroup = _ds.Tables[0].Rows[0]["PL_ROSTER_GROUP"].ToString();
                else
                    _temp.RosterGroup = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_EMPLOYEE_CATEGORY"].ToString()))
                    _temp.EmployeeCategory = _ds.Tables[0].Rows[0]["PL_EMPLOYEE_CATEGORY"].ToString();
                else
                    _temp.EmployeeCategory = string.Empty;
                if (!string.IsNullOrEmpty(_ds.Tables[0].Rows[0]["PL_BUS_ROUTE"].ToString()))
                    _temp.BusRoute = _ds.Tables[0].Rows[0]["PL_BUS_ROUTE"].ToString();
                else
                    _temp.BusRoute = string.Empty;
                _critaria.SetMaster(_temp);
                status = _BL.InsertPlacement(_critaria);
            }
            return status;
        }

        /// <summary>
        /// Sends only the employee id, period, job description and both reporting ids to
        /// UpdateRePortingAndJD. Roster group and employee category are left unset on the schema.
        /// Used when the active period is earlier than the latest placement.
        /// </summary>
        private int UpdateReportingAndJD(string _empId,int _periodId,string _jdId,string _funcEmpId,string _adminEmpId)
        {
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            EmployeePlacementSchema _temp = new EmployeePlacementSchema();
            IEnvelope _critaria = new Envelope();
            _temp.ID = _empId;
            _temp.Period = _periodId;
            _temp.JobDescrptionID = _jdId;
            _temp.JobDescrptionAdministrative = _adminEmpId;
            _temp.JobDescrptionFunctional = _funcEmpId;
            _critaria.SetMaster(_temp);
            return _BL.UpdateRePortingAndJD(_critaria);
        }

        /// <summary>
        /// Same update as the five-argument overload, but it also fills RosterGroup and
        /// EmployeeCategory. Used when the active period equals the latest placement period, with
        /// those two values read from that placement.
        /// </summary>
        private int UpdateReportingAndJD(string _empId, int _periodId, string _jdId, string _funcEmpId, string _adminEmpId,string _RosterGrp,string _empCategory)
        {
            IBLEmployee _BL = SetupBLFactory.GetEmployee();
            EmployeePlacementSchema _temp = new EmployeePlacementSchema();
            IEnvelope _critaria = new Envelope();
            _temp.ID = _empId;
            _temp.Period = _periodId;
            _temp.JobDescrptionID = _jdId;
            _temp.JobDescrptionAdministrative = _adminEmpId;
            _temp.JobDescrptionFunctional = _funcEmpId;
            _temp.RosterGroup = _RosterGrp;
            _temp.EmployeeCategory = _empCategory;
            _critaria.SetMaster(_temp);
            return _BL.UpdateRePortingAndJD(_critaria);
        }

        /// <summary>
        /// The body is empty, so binding an item in this grid runs no extra logic here.
        /// </summary>
        protected void RadGridExp_ItemDataBound(object sender, GridItemEventArgs e)
        {
        }
    }
}
