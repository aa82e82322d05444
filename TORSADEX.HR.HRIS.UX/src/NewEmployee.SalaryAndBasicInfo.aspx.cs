/*
 * Fills the lookup drop-downs of a new-employee form: the salary-related lists (leave, salary and
 * access groups, shifts, name prefixes, grades), the current calendar period, the
 * approving-authority list, and the basic-info lists (department, section, employee type) along
 * with default dates. Most lookups follow the same path. Records are fetched through a setup
 * business-logic factory, and the first non-empty result is cached in a page field while that
 * field is still null. A computed "Desc" column is added whose layout depends on _ddlSortOrder,
 * and a DataView is sorted by code or title, bound, and given a "Please Select" item with value
 * "0". For _ddlSortOrder, "1" and "2" put the code first while "3" and "4" put the title first;
 * "1" and "4" sort by code while "2" and "3" sort by title.
 */
#region Using Directives

using System;
using System.Data;
using System.Configuration;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

using Microsoft.Practices.EnterpriseLibrary.Data;



#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class NewEmployee : BaseClass
    {
        #region Supporting Functions


        /// <summary>
        /// Binds the leave group, salary group, access group, shift, prefix and grade combos. Each
        /// block fetches its own DataSet, so one list's data does not depend on another's.
        /// </summary>
        private void populateSalary()
        {
            

            //Get LeaveGroup
            IBLOperations blLeaveGroup = SetupBLFactory.GetLeaveGroup();
            IEnvelope envLeaveGroup = new Envelope();

            // Every record is requested with RecordStatus.All, and the returned master object is
            // cast to a DataSet for binding.
            DataSet dsTable = (DataSet)blLeaveGroup.GetAll(RecordStatus.All).GetMaster();
            // The page field is set only when it is still null and the fetched DataSet has at
            // least one table, so the first non-empty result is kept across later calls. Binding
            // below always uses the freshly fetched dsTable, not the cached field.
            if (dsLeaveGroup == null)
            {

                if (dsTable != null)
                    if (dsTable.Tables.Count > 0)
                    {
                        dsLeaveGroup = dsTable;
                    }
            }
            // "Desc" is a DataColumn expression computed per row. With sort order "1" or "2", a
            // code of LG01 and a title of Annual give "(LG01) Annual". The column is added to the
            // same DataSet object that may have just been cached, so the cached copy carries it
            // too.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsTable.Tables[0].Columns.Add("Desc", typeof(string), "'('+" + "LVG_CODE" + "+')'" + "+" + "' '" + "+" + "LVG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                // With sort order "3" or "4", the same row reads "Annual (LG01)".
                dsTable.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");
            }

            DataView dv = new DataView();
            dv.Table = dsTable.Tables[0];
            // Sort orders "1" and "4" share the code sort, so order "4" shows title-first text
            // sorted by code.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "LVG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "LVG_TITLE";

            rdc_LeaveGroup.DataSource = dv;
            rdc_LeaveGroup.DataTextField = "Desc";
            rdc_LeaveGroup.DataValueField = "LVG_ID";
            rdc_LeaveGroup.DataBind();
            // The placeholder is inserted after DataBind so the binding does not replace it, and
            // value "0" marks that nothing was chosen.
            rdc_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //Get SalaryGroup
            blLeaveGroup = SetupBLFactory.GetSalaryGroup();
            envLeaveGroup = new Envelope();

            DataSet dsSalaryTable = (DataSet)blLeaveGroup.GetAll(RecordStatus.All).GetMaster();
            if (dsSalaryGroup == null)
            {

                if (dsSalaryTable != null)
                    if (dsSalaryTable.Tables.Count > 0)
                    {
                        dsSalaryGroup = dsSalaryTable;
                    }
            }
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsSalaryTable.Tables[0].Columns.Add("Desc", typeof(string), "'('+" + "SLG_CODE" + "+')'" + "+" + "' '" + "+" + "SLG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                // Unlike the other lists, salary groups under sort order "3" or "4" show only the
                // title, with no code in brackets.
                dsSalaryTable.Tables[0].Columns.Add("Desc", typeof(string), "SLG_TITLE");
            }

            DataView dvSalary = new DataView();
            dvSalary.Table = dsSalaryTable.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvSalary.Sort = "SLG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvSalary.Sort = "SLG_TITLE";

            ddlSalaryGroup.DataSource = dvSalary;
            ddlSalaryGroup.DataTextField = "Desc";
            ddlSalaryGroup.DataValueField = "SLG_ID";
            ddlSalaryGroup.DataBind();
            ddlSalaryGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //GetAccess Group
            blLeaveGroup = SetupBLFactory.GetAccessGroup();
            envLeaveGroup = new Envelope();

            DataSet dsTableAccess = (DataSet)blLeaveGroup.GetAll(RecordStatus.All).GetMaster();
            if (dsAccessGroup == null)
            {

                if (dsTableAccess != null)
                    if (dsTableAccess.Tables.Count > 0)
                    {


                        dsAccessGroup = dsTableAccess;
                    }
            }
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsTableAccess.Tables[0].Columns.Add("Desc", typeof(string), "'('+" + "ACG_CODE" + "+')'" + "+" + "' '" + "+" + "ACG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                dsTableAccess.Tables[0].Columns.Add("Desc", typeof(string), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");
            }

            DataView dvAccess = new DataView();
            dvAccess.Table = dsTableAccess.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvAccess.Sort = "ACG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvAccess.Sort = "ACG_TITLE";


            rdc_AccessGroup.DataSource = dvAccess;
            rdc_AccessGroup.DataTextField = "Desc";
            rdc_AccessGroup.DataValueField = "ACG_ID";
            rdc_AccessGroup.DataBind();
            rdc_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //Get Shift
            blLeaveGroup = SetupBLFactory.GetShift();
            envLeaveGroup = new Envelope();

            DataSet dsTableShift = (DataSet)blLeaveGroup.GetAll(RecordStatus.All).GetMaster();
            if (dsShift == null)
            {

                if (dsTableShift != null)
                    if (dsTableShift.Tables.Count > 0)
                    {


                        dsShift = dsTableShift;
                    }
            }


            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsTableShift.Tables[0].Columns.Add("Desc", typeof(string), "'('+" + "SHT_CODE" + "+')'" + "+" + "' '" + "+" + "SHT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                dsTableShift.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'");
            }

            DataView dvShift = new DataView();
            dvShift.Table = dsTableShift.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvShift.Sort = "SHT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvShift.Sort = "SHT_TITLE";

            ddlShift.DataSource = dvShift;
            ddlShift.DataTextField = "Desc";
            ddlShift.DataValueField = "SHT_ID";
            ddlShift.DataBind();
            ddlShift.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));


            // Prefixes are neither cached nor given a Desc column or sort, so they appear in the
            // order the data layer returns. Their placeholder text is "Select Prefix", with value
            // "0".
            IBLSETUPPREFIX bl = RecruitmentBLFactory.getPrefix();
            DataSet ds = (DataSet)bl.GetAll(RecordStatus.All).GetMaster();
            DataView dv1 = new DataView();
            dv1.Table = ds.Tables[0];
            ddl_Prefix.DataSource = dv1;
            ddl_Prefix.DataTextField = "PFX_NAME";
            ddl_Prefix.DataValueField = "PFX_ID";
            ddl_Prefix.DataBind();
            ddl_Prefix.Items.Insert(0, new RadComboBoxItem("Select Prefix", "0"));

            //Get Employee Grade
            blLeaveGroup = SetupBLFactory.GetEmployeeGrade();
            envLeaveGroup = new Envelope();

            DataSet dsTableGrade = (DataSet)blLeaveGroup.GetAll(RecordStatus.All).GetMaster();
            if (dsGrade == null)
            {

                if (dsTableGrade != null)
                    if (dsTableGrade.Tables.Count > 0)
                    {
                        dsGrade = dsTableGrade;
                    }
            }

            // The grade text is built the same way as the other lists, for example "(G1) Senior"
            // for orders "1" and "2" and "Senior (G1)" for orders "3" and "4".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsTableGrade.Tables[0].Columns.Add("Desc", typeof(string), "'('" + "+" + "EMPG_CODE" + "+')'" + "+" + "' '" + "+" + "EMPG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                dsTableGrade.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
            }
            DataView dvGrade = new DataView();
            dvGrade.Table = dsTableGrade.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvGrade.Sort = "EMPG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvGrade.Sort = "EMPG_TITLE";

            // The "customvalidation" app setting must be present, because ToString is called on it
            // directly. Only the value "1" lets the user change the grade, though the list is
            // bound either way.
            if (System.Configuration.ConfigurationManager.AppSettings["customvalidation"].ToString() == "1")
            {
                ddlGrade.Enabled = true;
            }
            else
            {
                ddlGrade.Enabled = false;
            }

            ddlGrade.DataSource = dvGrade;
            ddlGrade.DataTextField = "Desc";
            ddlGrade.DataValueField = "EMPG_ID";
            ddlGrade.DataBind();
            ddlGrade.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }
        /// <summary>
        /// Populates the calender period.
        /// </summary>
        private void PopulateCalenderPeriod()
        {
            // The previous selection is cleared before rebinding, so a stale value is not kept
            // against the new items.
            rdc_Calender_Period.SelectedValue = null;

            IBLCalenderPeriod bl = SetupBLFactory.GetCalenderPeriod();
            // Only the current period is fetched. The DataSet is kept in _dsCalenderPeriod so
            // other page code can read the period rows after binding.
            _dsCalenderPeriod = (DataSet)bl.GetCurrentPeriod().GetMaster();
            rdc_Calender_Period.DataSource = _dsCalenderPeriod.Tables[0];
            rdc_Calender_Period.DataTextField = "CLP_DESCRIPTION";
            rdc_Calender_Period.DataValueField = "CLP_ID";
            rdc_Calender_Period.DataBind();
            // This placeholder uses "Please Select" as its value rather than "0", so checks for an
            // unselected period must compare against that text.
            rdc_Calender_Period.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));
        }

        /// <summary>
        /// Populates the approving authority.
        /// </summary>
        private void PopulateAppAuthority()
        {
            //Populate Subordinate
            IBLEmployee blAppAuthority = SetupBLFactory.GetEmployee();
            IEnvelope envAppAuthority = new Envelope();
            // The envelope carries the logged-in user's employee ID, which both queries below use
            // to find the team.
            envAppAuthority.SetMaster(CommonMethods.UserContext.EmployeeID);

            //Get the Employee's Teammates
            DataSet ds = (DataSet)blAppAuthority.GetSelectFunctionalToTeam(envAppAuthority).GetMaster();

            //Get Team Boss
            DataSet dsTeamBoss = (DataSet)blAppAuthority.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            // When no team boss is found, the teammate list is bound unchanged.
            if (dsTeamBoss.Tables[0].Rows.Count > 0)
            {
                // If the boss is someone other than the user, the boss is appended as a selectable
                // approver. The source column EMP_FULLNAME is copied into the list's EMPFULLNAME
                // column, which is the display field.
                if (dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {
                    DataRow dtRow = ds.Tables[0].NewRow();
                    dtRow["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    dtRow["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                    dtRow["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    dtRow["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    dtRow["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    dtRow["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    ds.Tables[0].Rows.Add(dtRow);
                    // Binding to a DataTable goes through its DefaultView, so this sort orders the
                    // combo by first name, including the appended boss.
                    ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    // The user is their own boss. The view is filtered to the user's own ID to
                    // test whether the team list already contains them.
                    ds.Tables[0].DefaultView.RowFilter = "";
                    ds.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";

                    // A count of zero means the user is missing, so their row (taken from the boss
                    // query) is added, letting them pick themselves as approver. AcceptChanges
                    // marks the new row as unchanged.
                    if (ds.Tables[0].DefaultView.Count == 0)
                    {
                        DataRow dtRow = ds.Tables[0].NewRow();
                        dtRow["PL_PERIOD"] = dsTeamBoss.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dtRow["EMP_ID"] = dsTeamBoss.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dtRow["EMP_CODE"] = dsTeamBoss.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dtRow["EMP_FIRSTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dtRow["EMP_LASTNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dtRow["EMPFULLNAME"] = dsTeamBoss.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        ds.Tables[0].Rows.Add(dtRow);
                        ds.AcceptChanges();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    // The filter is cleared again in both branches, so the whole team is bound and
                    // not just the user's row.
                    ds.Tables[0].DefaultView.RowFilter = "";
                }
            }

            ddlAppAuthority.DataSource = ds.Tables[0];
            ddlAppAuthority.DataTextField = "EMPFULLNAME";
            ddlAppAuthority.DataValueField = "EMP_ID";
           
            
            ddlAppAuthority.DataBind();
            ddlAppAuthority.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            // The placeholder starts selected, so no approver is preselected.
            ddlAppAuthority.SelectedValue = "0";
            
        }

        /// <summary>
        /// Sets default dates and binds the department, section and employee type combos using the
        /// same cache, Desc, sort and placeholder steps as the salary lists.
        /// </summary>
        private void populateBasicInfo()
        {
            //Initialize
            rdp_DateOfIssuance.SelectedDate = System.DateTime.Now.Date;
            // Expiry defaults to one month after issuance. AddMonths clamps the day, so day 31
            // becomes the last day of a shorter following month.
            rdp_DateOfExpiry.SelectedDate = rdp_DateOfIssuance.SelectedDate.Value.AddMonths(1);
            // Date of birth also defaults to today until the user changes it.
            rdp_DOB.SelectedDate = System.DateTime.Now.Date;

            //Get Department
            IBLOperations blDept = SetupBLFactory.GetDepartment();
            IEnvelope envDept = new Envelope();

            DataSet dsTable = (DataSet)blDept.GetAll(RecordStatus.All).GetMaster();
            // The department DataSet is cached only on the first non-empty fetch. The fresh
            // dsTable is what gets the Desc column and is bound.
            if (dsDepartment == null)
            {

                if (dsTable != null)
                    if (dsTable.Tables.Count > 0)
                        dsDepartment = dsTable;
            }
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsTable.Tables[0].Columns.Add("Desc", typeof(string), "'('+" + "DPT_CODE" + "+')'" + "+" + "' '" + "+" + "DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                // Title-first text, for example "Finance (D01)" for sort order "3" or "4".
                dsTable.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            }

            DataView dvDepartment = new DataView();
            dvDepartment.Table = dsTable.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDepartment.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDepartment.Sort = "DPT_TITLE";


            ddlDepartment.DataSource = dvDepartment;
            ddlDepartment.DataValueField = "DPT_ID";
            ddlDepartment.DataTextField = "Desc";
            ddlDepartment.DataBind();
            ddlDepartment.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //Get Section
            blDept = SetupBLFactory.GetSection();
            envDept = new Envelope();

            DataSet dsTableSec = (DataSet)blDept.GetAll(RecordStatus.All).GetMaster();
            // Sections follow the same caching rule as departments: the page field is filled only
            // when it is null and the fetch returned at least one table.
            if (dsSection == null)
            {

                if (dsTableSec != null)
                    if (dsTableSec.Tables.Count > 0)
                        dsSection = dsTableSec;
            }

                if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                    dsTableSec.Tables[0].Columns.Add("Desc", typeof(string), "'('" + "+" + "SEC_CODE" + "+')'" + "+" + "' '" + "+" + "SEC_TITLE");
                else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                {
                    // The section text is assembled the same way as the others, giving "Title
                    // (Code)" for sort order "3" or "4".
                    dsTableSec.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '('" + "+" + "SEC_CODE" + "+')'");
                }

            DataView dvSection = new DataView();
            dvSection.Table = dsTableSec.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvSection.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvSection.Sort = "SEC_TITLE";


                ddlSection.DataSource = dvSection;
                ddlSection.DataValueField = "SEC_ID";
                ddlSection.DataTextField = "Desc";
            ddlSection.DataBind();
            ddlSection.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));

            //Get EmployeeType
            blDept = SetupBLFactory.GetEmployeeType();
            envDept = new Envelope();

            DataSet dsTableEmpType = (DataSet)blDept.GetAll(RecordStatus.All).GetMaster();
            if (dsEmployeeType == null)
            {

                if (dsTableEmpType != null)
                    if (dsTableEmpType.Tables.Count > 0)
                        dsEmployeeType = dsTableEmpType;
            }
            // Employee types use code-first text for orders "1" and "2", for example "(P)
            // Permanent".
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsTableEmpType.Tables[0].Columns.Add("Desc", typeof(string), "'('+" + "EMT_CODE" + "+')'" + "+" + "' '" + "+" + "EMT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
            {
                dsTableEmpType.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");
            
            }

            DataView dv = new DataView();
            dv.Table = dsTableEmpType.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dv.Sort = "EMT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dv.Sort = "EMT_TITLE";
            ddlEmployeeType.DataSource = dv;
            ddlEmployeeType.DataTextField = "Desc";
            ddlEmployeeType.DataValueField = "EMT_ID";
            // Any selection is cleared before binding, so a value carried over from an earlier
            // bind does not stay selected on the new items.
            ddlEmployeeType.ClearSelection();
            ddlEmployeeType.DataBind();
            ddlEmployeeType.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        #endregion
    }
}
