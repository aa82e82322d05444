/*
 * Fills the contract page's combo boxes from the setup, calendar and recruitment business layers,
 * deletes a generated contract, and derives the confirmation date from the joining date plus the
 * probation days. Each setup list follows one pattern: fetch active rows, keep the first fetched
 * DataSet in a page field, add a computed "Desc" column, sort a DataView by code or title
 * according to _ddlSortOrder, bind it, then insert a "Please Select" prompt item. The delete path
 * reads the form into a contract master record plus a list of employee-related schemas and three
 * payroll sync-log records, all marked with action D, and hands them to RemoveGeneratedContract in
 * one envelope. On success it puts the page back into new-entry state.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using System.Web;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Text.RegularExpressions;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region Functions

        #region Populate Dropdowns

        /// <summary>
        /// Binds five combos in turn: leave group, salary group, access group, shift and grade.
        /// Each fetches only active records, adds a "Desc" expression column and binds it as the
        /// text with the *_ID column as the value. It also stores each fetched DataSet in its page
        /// field the first time that field is null, so later code can read the same rows that were
        /// bound here.
        /// </summary>
        private void populateSalary()
        {
            //Leave Group
            IBLOperations bllLeaveGroup = SetupBLFactory.GetLeaveGroup();
            IEnvelope env = new Envelope();
            DataSet dsFetchedLeaveGroup = bllLeaveGroup.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // The field is only assigned while it is still null, so it keeps the first fetched
            // set. It is the same object as dsFetchedLeaveGroup, so it also gets the Desc column added below.
            if (dsLeaveGroup == null && dsFetchedLeaveGroup != null && dsFetchedLeaveGroup.Tables.Count > 0)
            {
                dsLeaveGroup = dsFetchedLeaveGroup;
            }

            // _ddlSortOrder sets both the label format and the sort. For "1" or "2" the label is
            // "(code) title"; for "3" or "4" it is "title (code)". For "1" or "4" the rows sort by
            // code; for "2" or "3" they sort by title. For example, code HR with title Human
            // Resources shows as "(HR) Human Resources" under "1", sorted by code. For any other
            // value neither the column nor the sort is set.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsFetchedLeaveGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+LVG_CODE+')' + ' ' + LVG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsFetchedLeaveGroup.Tables[0].Columns.Add("Desc", typeof(string), "LVG_TITLE + ' ' + '('+LVG_CODE+')'");
            // The DataView sorts only what is displayed and leaves the underlying table's row
            // order unchanged. Desc is an expression column, so the DataTable computes it from
            // each row's code and title rather than storing it.
            DataView dvLeaveGroup = new DataView();
            dvLeaveGroup.Table = dsFetchedLeaveGroup.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dvLeaveGroup.Sort = "LVG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dvLeaveGroup.Sort = "LVG_TITLE";

            rdc_LeaveGroup.DataSource = dvLeaveGroup;
            rdc_LeaveGroup.DataTextField = "Desc";
            rdc_LeaveGroup.DataValueField = "LVG_ID";
            // The prompt item is inserted after DataBind so that the binding does not replace it.
            // It sits at index 0 with value "0", which is why DeleteRecord treats SelectedIndex >
            // 0 as a real choice.
            rdc_LeaveGroup.DataBind(); rdc_LeaveGroup.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            IBLOperations bllSG = SetupBLFactory.GetSalaryGroup();
            IEnvelope envSG = new Envelope();
            DataSet dsFetchedSalaryGroup = bllSG.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // Same first-fetch-wins rule as the leave group. The field shares the object with
            // dsFetchedSalaryGroup, so it carries the Desc column added just below.
            if (dsSalaryGroup == null && dsFetchedSalaryGroup != null && dsFetchedSalaryGroup.Tables.Count > 0)
            {
                dsSalaryGroup = dsFetchedSalaryGroup;
            }

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsFetchedSalaryGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+SLG_CODE+')' + ' ' + SLG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsFetchedSalaryGroup.Tables[0].Columns.Add("Desc", typeof(string), "SLG_TITLE + ' ' + '('+SLG_CODE+')'");
            DataView dvSalaryGroup = new DataView();
            dvSalaryGroup.Table = dsFetchedSalaryGroup.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dvSalaryGroup.Sort = "SLG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dvSalaryGroup.Sort = "SLG_TITLE";

            ddlSalaryGroup.DataSource = dvSalaryGroup;
            ddlSalaryGroup.DataTextField = "Desc";
            ddlSalaryGroup.DataValueField = "SLG_ID";
            ddlSalaryGroup.DataBind(); ddlSalaryGroup.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
            
      
            //Access Group
            bllSG = SetupBLFactory.GetAccessGroup();
            envSG = new Envelope();
            DataSet dsFetchedAccessGroup = bllSG.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            if (dsAccessGroup == null && dsFetchedAccessGroup != null && dsFetchedAccessGroup.Tables.Count > 0)
            {
                dsAccessGroup = dsFetchedAccessGroup;
            }

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsFetchedAccessGroup.Tables[0].Columns.Add("Desc", typeof(string), "'('+ACG_CODE+')' + ' ' + ACG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsFetchedAccessGroup.Tables[0].Columns.Add("Desc", typeof(string), "ACG_TITLE + ' ' + '('+ACG_CODE+')'");
            DataView dvAccessGroup = new DataView();
            dvAccessGroup.Table = dsFetchedAccessGroup.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dvAccessGroup.Sort = "ACG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dvAccessGroup.Sort = "ACG_TITLE";

            rdc_AccessGroup.DataSource = dvAccessGroup;
            rdc_AccessGroup.DataTextField = "Desc";
            rdc_AccessGroup.DataValueField = "ACG_ID";
            rdc_AccessGroup.DataBind(); rdc_AccessGroup.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
            
            
            IBLOperations bllShift = SetupBLFactory.GetShift();
            IEnvelope envShift = new Envelope();
            DataSet dsShiftRoster = bllShift.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            // The shift DataSet is named dsShiftRoster locally but is stored in dsShift under the
            // same null-only rule.
            if (dsShift == null && dsShiftRoster != null && dsShiftRoster.Tables.Count > 0)
            {
                dsShift = dsShiftRoster;
            }

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsShiftRoster.Tables[0].Columns.Add("Desc", typeof(string), "'('+SHT_CODE +')' + ' ' + SHT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsShiftRoster.Tables[0].Columns.Add("Desc", typeof(string), "SHT_TITLE + ' ' + '('+SHT_CODE+')'");
            DataView dvShitRoster = new DataView();
            dvShitRoster.Table = dsShiftRoster.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dvShitRoster.Sort = "SHT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dvShitRoster.Sort = "SHT_TITLE";

            ddlShift.DataSource = dvShitRoster;
            ddlShift.DataTextField = "Desc";
            ddlShift.DataValueField = "SHT_ID";
            ddlShift.DataBind(); ddlShift.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            IBLOperations bllGrade = SetupBLFactory.GetEmployeeGrade();
            IEnvelope envGrade = new Envelope();
            DataSet dsGrad = bllGrade.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // The grade rows go to dsGrade; the format and sort rules are the same as for the
            // groups above, keyed on EMPG_CODE and EMPG_TITLE.
            if (dsGrade == null && dsGrad != null && dsGrad.Tables.Count > 0)
            {
                dsGrade = dsGrad;
            }

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsGrad.Tables[0].Columns.Add("Desc", typeof(string), "'(' + EMPG_CODE +')'+ ' ' + EMPG_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsGrad.Tables[0].Columns.Add("Desc", typeof(string), "EMPG_TITLE + ' ' + '('+ EMPG_CODE +')'");
            DataView dvGr = new DataView();
            dvGr.Table = dsGrad.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dvGr.Sort = "EMPG_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dvGr.Sort = "EMPG_TITLE";

            ddlGrade.DataSource = dvGr;
            ddlGrade.DataTextField = "Desc";
            ddlGrade.DataValueField = "EMPG_ID";
            ddlGrade.DataBind(); ddlGrade.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Loads only the current calendar period, not the full list. The result is overwritten
        /// into _dsCalenderPeriod on every call, unlike the null-guarded group fields.
        /// </summary>
        private void PopulateCalenderPeriod()
        {
            IBLCalenderPeriod bll = SetupBLFactory.GetCalenderPeriod();

            _dsCalenderPeriod = bll.GetCurrentPeriod().GetMaster() as DataSet;
            // The table is bound directly with no Desc column and no sort, so rows keep the order
            // the business layer returned, and _ddlSortOrder has no effect here.
            rdc_Calender_Period.DataSource = _dsCalenderPeriod.Tables[0];
            rdc_Calender_Period.DataTextField = "CLP_DESCRIPTION";
            rdc_Calender_Period.DataValueField = "CLP_ID";
            rdc_Calender_Period.DataBind();
            // This prompt item's value is the text "Please Select" rather than "0". Any code that
            // checks for no selection in this combo must compare against that text or use the
            // index.
            rdc_Calender_Period.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));
        }

        /// <summary>
        /// Sets default dates and binds the department, section and employee type combos with the
        /// same fetch, label, sort and prompt pattern used in populateSalary.
        /// </summary>
        private void populateBasicInfo()
        {
            rdp_DateOfIssuance.SelectedDate = DateTime.Now.Date;
            // The expiry defaults to one calendar month after the issuance date. AddMonths clamps
            // to the month's end, so an issuance on 31 January gives 28 or 29 February.
            rdp_DateOfExpiry.SelectedDate = rdp_DateOfIssuance.SelectedDate.Value.AddMonths(1);
            rdp_DOB.SelectedDate = DateTime.Now.Date;

            IBLOperations bllDepartment = SetupBLFactory.GetDepartment();
            IEnvelope env = new Envelope();
            DataSet dsDepart = bllDepartment.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // dsDepartment is filled only on first fetch; later calls still rebind the combo from
            // a freshly fetched set.
            if (dsDepartment == null && dsDepart != null && dsDepart.Tables.Count > 0)
            {
                dsDepartment = dsDepart;
            }

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsDepart.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsDepart.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");
            DataView dv = new DataView();
            dv.Table = dsDepart.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dv.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dv.Sort = "DPT_TITLE";

            ddlDepartment.DataSource = dv;
            ddlDepartment.DataValueField = "DPT_ID";
            ddlDepartment.DataTextField = "Desc";
            ddlDepartment.DataBind(); ddlDepartment.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            IBLOperations bllSection = SetupBLFactory.GetSection();
            IEnvelope envSection = new Envelope();
            DataSet dsSecions = bllSection.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            // dsSecions is the local fetch; dsSection is the page field that keeps the first one.
            if (dsSection == null && dsSecions != null && dsSecions.Tables.Count > 0)
            {
                dsSection = dsSecions;
            }

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsSecions.Tables[0].Columns.Add("Desc", typeof(string), " '('+ SEC_CODE + ')' +' ' + SEC_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsSecions.Tables[0].Columns.Add("Desc", typeof(string), "SEC_TITLE + ' ' + '(' + SEC_CODE+')'");
            DataView dvSec = new DataView();
            dvSec.Table = dsSecions.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dvSec.Sort = "SEC_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dvSec.Sort = "SEC_TITLE";

            ddlSection.DataSource = dvSec;
            ddlSection.DataValueField = "SEC_ID";
            ddlSection.DataTextField = "Desc";
            ddlSection.DataBind(); ddlSection.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

            IBLOperations bllEmployeeType = SetupBLFactory.GetEmployeeType();
            IEnvelope envEmployeeType = new Envelope();
            DataSet dsEmployeeT = bllEmployeeType.GetAll(RecordStatus.Active).GetMaster() as DataSet;

            if (dsEmployeeType == null && dsEmployeeT != null && dsEmployeeT.Tables.Count > 0)
            {
                dsEmployeeType = dsEmployeeT;
            }

            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                dsEmployeeT.Tables[0].Columns.Add("Desc", typeof(string), "'('+ EMT_CODE +')' + ' ' + EMT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                dsEmployeeT.Tables[0].Columns.Add("Desc", typeof(string), "EMT_TITLE + ' ' + '('+ EMT_CODE +')'");
            DataView dvEmp = new DataView();
            dvEmp.Table = dsEmployeeT.Tables[0];
            if (_ddlSortOrder == "1" || _ddlSortOrder == "4") dvEmp.Sort = "EMT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") dvEmp.Sort = "EMT_TITLE";

            ddlEmployeeType.DataSource = dvEmp;
            ddlEmployeeType.DataTextField = "Desc";
            ddlEmployeeType.DataValueField = "EMT_ID";
            ddlEmployeeType.DataBind(); ddlEmployeeType.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
        }

        /// <summary>
        /// Loads the candidates returned by GetApprovedAndAccepted for the given request number
        /// into the applicant combo. For zero or negative numbers nothing is fetched and the combo
        /// keeps its current items.
        /// </summary>
        private void GetApplicant(int requestNumber)
        {
            if (requestNumber > 0)
            {
                IBLCandidate bll = RecruitmentBLFactory.GetCandidate();
                IEnvelope env = new Envelope();
                // The request number goes into the envelope's master slot as a string, not an int.
                env.SetMaster(requestNumber.ToString());
                DataSet oReqdDS = bll.GetApprovedAndAccepted(env).GetMaster() as DataSet;
                rdc_Applicant.DataSource = oReqdDS.Tables[0];
                rdc_Applicant.DataTextField = "CND_NAME";
                rdc_Applicant.DataValueField = "CND_ID";
                rdc_Applicant.DataBind();
                rdc_Applicant.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
                // After a rebind the combo shows the prompt item, so rdc_Applicant.SelectedValue
                // reads "0" until the user picks a candidate.
                rdc_Applicant.SelectedIndex = 0;
            }
        }

        #endregion

        #region Delete Record

        /// <summary>
        /// Builds the full removal request from the current form and calls RemoveGeneratedContract.
        /// The contract goes in the envelope master and every related record goes in one detail
        /// list. The form resets only when the call returns exactly 1; any other return leaves the
        /// form and message untouched.
        /// </summary>
        private void DeleteRecord()
        {
            // A contract id that still reads "Auto", or an empty employee id, stops the delete
            // with an error and sends nothing to the business layer.
            if (txt_ContractId.Text.Equals("Auto") || lblEmpID.Text == string.Empty)
            {
                Utilities.SetMessage(lblMessage, "Applicant can not delete yet", MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            else
            {
                IBLContract bll = RecruitmentBLFactory.GetContract();
                IEnvelope env = new Envelope();

                HRMSSynlogSchema hRMSSynlogSchemaPayrollMaster = new HRMSSynlogSchema();
                HRMSSynlogSchema hRMSSynlogSchemaPayrollDetail = new HRMSSynlogSchema();
                HRMSSynlogSchema hRMSSynlogSchemaPayrollTransaction = new HRMSSynlogSchema();

                ContractSchema oMasterRecord = new ContractSchema();
                // These three pickers must hold a date. SelectedDate is nullable, and .Value
                // throws InvalidOperationException when it is empty.
                oMasterRecord.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
                oMasterRecord.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
                oMasterRecord.ContractDate = rdp_CDate.SelectedDate.Value;
                oMasterRecord.EmployeTypeID = ddlEmployeeType.SelectedValue;
                // Probation days and the job offer id are set only when their text is non-empty.
                // Int32.Parse throws FormatException on non-numeric text.
                if (!string.IsNullOrEmpty(txt_Probation.Text)) oMasterRecord.ProbationDays = Int32.Parse(txt_Probation.Text);
                if (!string.IsNullOrEmpty(JobOfferNumber)) oMasterRecord.JobOfferID = Int32.Parse(JobOfferNumber);

                EmployeeSchema oEMP = new EmployeeSchema();
                oEMP.Code = txt_EmployeeCode.Text;
                oEMP.FirstName = txt_FirstName.Text;
                oEMP.DateOfBirth = rdp_DOB.SelectedDate.Value;
                oEMP.BirthPlace = txt_POB.Text;

                // Gender, marital status and religion take the selected item's display text, not
                // its value, even though the target properties end in Id.
                oEMP.GenderId = ddlGender.SelectedItem.Text;
                oEMP.MaritalStatusId = ddlMaritalStatus.SelectedItem.Text;
                oEMP.FatherName = txt_FName.Text;
                oEMP.PermanentAddress = txt_PermAddress.Text;
                oEMP.PresentAddress = txt_PrAddress.Text;

                oEMP.ReligionId = ddlReligion.SelectedItem.Text;

                if (rdbPreMailingAddress.Checked)
                    oEMP.IsPresentAddress = true;
                else
                    oEMP.IsPresentAddress = false;

                // Without a joining date, DateTime.Now is used, including the time of day. The
                // confirmation calculation below uses .Date instead.
                if (rdp_JoiningDate.SelectedDate.HasValue)
                    oEMP.JoiningDate = rdp_JoiningDate.SelectedDate.Value;
                else
                    oEMP.JoiningDate = DateTime.Now;
                oEMP.CityId = string.Empty;
                oEMP.PhoneNumber = txt_PhResidence.Text;
                oEMP.CellNumber = txt_Mobile.Text;
                oEMP.Email = txt_Email.Text;
                oEMP.NIC = txt_NIC.Text;

                // The NIC dates use .Value, so both pickers must be filled. populateBasicInfo
                // gives them defaults.
                oEMP.NICIssueDate = rdp_DateOfIssuance.SelectedDate.Value;
                oEMP.NICExpiryDate = rdp_DateOfExpiry.SelectedDate.Value;

                oEMP.EOBINumber = txt_EOBI.Text;
                oEMP.SSN = txt_SSN.Text;
                oEMP.NTN = txt_NTN.Text;

                EmployeePassportSchema oEmployeePassport = new EmployeePassportSchema();
                // An empty passport box makes oEmployeePassport null, which keeps it out of the
                // detail list further down.
                if (!string.IsNullOrEmpty(txt_Passport.Text))
                {
                    oEmployeePassport.PassportNumber = txt_Passport.Text;
                }
                else
                    oEmployeePassport = null;

                EmployeeDrivingLicenseSchema oEmployeeDrivingLicense = new EmployeeDrivingLicenseSchema();
                if (!string.IsNullOrEmpty(txt_DLicence.Text))
                {
                    oEmployeeDrivingLicense.LicenseNumber = txt_DLicence.Text;

                    // Index 0 is the prompt item, so with no real selection the license type is
                    // sent as an empty string.
                    if (rdc_LicenseType.SelectedIndex > 0)
                    {
                        oEmployeeDrivingLicense.LicenseType = rdc_LicenseType.SelectedItem.Text;
                    }
                    else
                    {
                        oEmployeeDrivingLicense.LicenseType = "";
                    }
                }
                else
                    oEmployeeDrivingLicense = null;

                EmployeeHealthHistorySchema oEmpHealthDetails = new EmployeeHealthHistorySchema();
                // Health history is sent only when the box is checked, and HasMedicalDisability is
                // then always true.
                if (chk_HealthDetails.Checked)
                {
                    oEmpHealthDetails.Description = txt_HealthDetails.Text;
                    oEmpHealthDetails.HasMedicalDisability = chk_HealthDetails.Checked;
                }
                else
                    oEmpHealthDetails = null;

                // The contact person is always created, so it is always added to the detail list,
                // even when all three text boxes are empty.
                EmployeeContactPersonSchema oEmpCp = new EmployeeContactPersonSchema();
                oEmpCp.Name = txt_CPName.Text;
                oEmpCp.CellNumber = txt_CPPhone.Text;
                oEmpCp.Address = txt_CPAddress.Text;

                EmployeeQualificationSchema oQuali;
                // The qualification record is filled with fixed values (empty strings, year 2006)
                // rather than from gvQualification's rows. The row count only decides whether a
                // record is sent at all. The experience and skills records below follow the same
                // rule.
                if (gvQualification.Items.Count > 0)
                {
                    oQuali = new EmployeeQualificationSchema();
                    oQuali.QualificationId = string.Empty;
                    oQuali.MajorDiscipline = string.Empty;
                    oQuali.MinorDiscipline = string.Empty;
                    oQuali.Result = string.Empty;
                    oQuali.PassoutYear = 2006;
                }
                else
                {
                    oQuali = null;
                }
                EmployeeExperienceSchema empExp;
                if (gvExperience.Items.Count > 0)
                {
                    empExp = new EmployeeExperienceSchema();
                    empExp.CompanyId = 0;
                    empExp.FunctionalAreaId = string.Empty;
                    empExp.JobTitleId = string.Empty;
                    empExp.FromDate = DateTime.Now;
                    empExp.ToDate = DateTime.Now.AddYears(2);
                }
                else
                    empExp = null;

                AssignJdSchema oAssignJD;
                if (RadGridAssignJd.Items.Count > 0)
                {
                    oAssignJD = new AssignJdSchema();
                    oAssignJD.EmployeeId = string.Empty;
                    oAssignJD.FunctionalReporting = string.Empty;
                    oAssignJD.AdministrativeReporting = string.Empty;
                    oAssignJD.ReportingTypeId = string.Empty;
                    oAssignJD.ReportingType = string.Empty;
                }
                else
                    oAssignJD = null;

                EmployeeSkillsSchema empSkills;
                if (gvSkills.Items.Count > 0)
                {
                    empSkills = new EmployeeSkillsSchema();
                    empSkills.SkillId = string.Empty;
                    empSkills.SkillLevel = string.Empty;

                }
                else
                    empSkills = null;

                // With the prompt item selected, CandidateID is "0".
                CandidateSchema oCandSch = new CandidateSchema();
                oCandSch.CandidateID = rdc_Applicant.SelectedValue;

                // The access and leave group ids are set only for a real selection, so index 0
                // leaves them at the schema's default.
                if (rdc_AccessGroup.SelectedIndex > 0)
                    oEMP.AccessGroupId = rdc_AccessGroup.SelectedValue;

                if (rdc_LeaveGroup.SelectedIndex > 0)
                    oEMP.LeaveGroupId = rdc_LeaveGroup.SelectedValue;


                EmployeePlacementSchema oPlacementSchema = new EmployeePlacementSchema();
                // When lblPeriod is not empty it must hold an integer. Convert.ToInt32 throws on
                // text that does not parse as a number.
                if (lblPeriod.Text != string.Empty)
                    oPlacementSchema.Period = Convert.ToInt32(lblPeriod.Text);

                PayRollSalMasterSchema oPayrollSchema = new PayRollSalMasterSchema();
                oPayrollSchema.Code = txt_EmployeeCode.Text;
                if (lblPeriod.Text != string.Empty)
                {
                    oPayrollSchema.Period = Convert.ToInt32(lblPeriod.Text);
                }

                #region Synglog

                // The three sync-log ids are consecutive from one lookup. If getMaxSyncID returns
                // 100, the master gets 100, the detail 101 and the transaction 102.
                hRMSSynlogSchemaPayrollMaster.HSL_Isyncid = CommonMethods.getMaxSyncID();
                hRMSSynlogSchemaPayrollMaster.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
                // Session["User"] must hold a Dictionary<string, string> with a "Name" key. A
                // missing key throws KeyNotFoundException, and another type throws
                // InvalidCastException.
                hRMSSynlogSchemaPayrollMaster.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                hRMSSynlogSchemaPayrollMaster.HSL_spkname1 = oEMP.Code;
                // When lblPeriod is empty, the period was never assigned, so this writes whatever
                // default the placement schema holds.
                hRMSSynlogSchemaPayrollMaster.HSL_spkname2 = oPlacementSchema.Period.ToString();
                hRMSSynlogSchemaPayrollMaster.HSL_spkname3 = string.Empty;
                hRMSSynlogSchemaPayrollMaster.HSL_spkname4 = string.Empty;
                hRMSSynlogSchemaPayrollMaster.HSL_spkname5 = string.Empty;
                hRMSSynlogSchemaPayrollMaster.HSL_spkname6 = string.Empty;
                // All three sync records carry action D with fixed flags: Verify "Y", Approve 1,
                // Reject 0, and both sync tags 0.
                hRMSSynlogSchemaPayrollMaster.HSL_saction = SyncAction.D.ToString();
                hRMSSynlogSchemaPayrollMaster.HSL_syncTag = 0;
                hRMSSynlogSchemaPayrollMaster.HSL_HRMSsyncTag = 0;
                hRMSSynlogSchemaPayrollMaster.HSL_HRMSsyncMessage = string.Empty;
                hRMSSynlogSchemaPayrollMaster.HSL_Verify = "Y";
                hRMSSynlogSchemaPayrollMaster.HSL_Approve = 1;
                hRMSSynlogSchemaPayrollMaster.HSL_Reject = 0;

                hRMSSynlogSchemaPayrollDetail.HSL_Isyncid = hRMSSynlogSchemaPayrollMaster.HSL_Isyncid + 1;
                hRMSSynlogSchemaPayrollDetail.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALDETAIL.ToString());
                hRMSSynlogSchemaPayrollDetail.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                hRMSSynlogSchemaPayrollDetail.HSL_spkname1 = oEMP.Code;
                hRMSSynlogSchemaPayrollDetail.HSL_spkname2 = oPlacementSchema.Period.ToString();
                hRMSSynlogSchemaPayrollDetail.HSL_spkname3 = string.Empty;
                hRMSSynlogSchemaPayrollDetail.HSL_spkname4 = string.Empty;
                hRMSSynlogSchemaPayrollDetail.HSL_spkname5 = string.Empty;
                hRMSSynlogSchemaPayrollDetail.HSL_spkname6 = string.Empty;
                hRMSSynlogSchemaPayrollDetail.HSL_saction = SyncAction.D.ToString();
                hRMSSynlogSchemaPayrollDetail.HSL_syncTag = 0;
                hRMSSynlogSchemaPayrollDetail.HSL_HRMSsyncTag = 0;
                hRMSSynlogSchemaPayrollDetail.HSL_HRMSsyncMessage = string.Empty;
                hRMSSynlogSchemaPayrollDetail.HSL_Verify = "Y";
                hRMSSynlogSchemaPayrollDetail.HSL_Approve = 1;
                hRMSSynlogSchemaPayrollDetail.HSL_Reject = 0;

                hRMSSynlogSchemaPayrollTransaction.HSL_Isyncid = hRMSSynlogSchemaPayrollDetail.HSL_Isyncid + 1;
                hRMSSynlogSchemaPayrollTransaction.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
                hRMSSynlogSchemaPayrollTransaction.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                hRMSSynlogSchemaPayrollTransaction.HSL_spkname1 = oEMP.Code;
                // This reads the payroll schema's period, which was set from the same lblPeriod
                // text as the placement period.
                hRMSSynlogSchemaPayrollTransaction.HSL_spkname2 = oPayrollSchema.Period.ToString();
                hRMSSynlogSchemaPayrollTransaction.HSL_spkname3 = string.Empty;
                hRMSSynlogSchemaPayrollTransaction.HSL_spkname4 = string.Empty;
                hRMSSynlogSchemaPayrollTransaction.HSL_spkname5 = string.Empty;
                hRMSSynlogSchemaPayrollTransaction.HSL_spkname6 = string.Empty;
                hRMSSynlogSchemaPayrollTransaction.HSL_saction = SyncAction.D.ToString();
                hRMSSynlogSchemaPayrollTransaction.HSL_syncTag = 0;
                hRMSSynlogSchemaPayrollTransaction.HSL_HRMSsyncTag = 0;
                hRMSSynlogSchemaPayrollTransaction.HSL_HRMSsyncMessage = string.Empty;
                hRMSSynlogSchemaPayrollTransaction.HSL_Verify = "Y";
                hRMSSynlogSchemaPayrollTransaction.HSL_Approve = 1;
                hRMSSynlogSchemaPayrollTransaction.HSL_Reject = 0;

                #endregion

                // The check at the top excludes only "Auto". Any other non-numeric contract id
                // makes int.Parse throw FormatException here, after the records above have already
                // been built.
                oMasterRecord.ContractID = int.Parse(txt_ContractId.Text);
                env.SetMaster(oMasterRecord);

                // The employee id is set only now, just before oEMP enters the detail list.
                oEMP.ID = lblEmpID.Text;

                // The business layer receives the employee first. Optional child records follow
                // only when non-null, then the transaction, master and detail sync logs, and
                // finally the candidate.
                List<object> list = new List<object>();
                list.Add(oEMP);

                if (oPlacementSchema != null)
                {
                    list.Add(oPlacementSchema);
                }

                if (oPayrollSchema != null)
                {
                    list.Add(oPayrollSchema);
                }
                if (oEmpCp != null)
                {
                    // Each child record that is sent carries the page's stored id as its
                    // SequenceNumber: ContactPersonId, DrivingLicenseId, PassportId or
                    // HealthHistoryId.
                    oEmpCp.SequenceNumber = ContactPersonId;
                    list.Add(oEmpCp);
                }
                if (oEmployeeDrivingLicense != null)
                {
                    oEmployeeDrivingLicense.SequenceNumber = DrivingLicenseId;
                    list.Add(oEmployeeDrivingLicense);
                }
                if (oEmployeePassport != null)
                {
                    oEmployeePassport.SequenceNumber = PassportId;
                    list.Add(oEmployeePassport);
                }
                if (oQuali != null)
                    list.Add(oQuali);
                if (empExp != null)
                    list.Add(empExp);
                if (empSkills != null)
                    list.Add(empSkills);
                if (oEmpHealthDetails != null)
                {
                    oEmpHealthDetails.SequenceNumber = HealthHistoryId;
                    list.Add(oEmpHealthDetails);
                }

                list.Add(hRMSSynlogSchemaPayrollTransaction);
                list.Add(hRMSSynlogSchemaPayrollMaster);
                list.Add(hRMSSynlogSchemaPayrollDetail);
                list.Add(oCandSch);

                env.SetDetail(list);

                // Only a return of exactly 1 counts as success; no message is shown for other
                // values.
                int ret = bll.RemoveGeneratedContract(env);
                if (ret == 1)
                {
                    // Clears the form, rebinds the experience and qualification grids before
                    // emptying their backing tables, rebinds skills, and reports success.
                    ResetForm();
                    DirectExpreienceGrid();
                    dtExperience.Clear();
                    DirectFillQualificationGrid();
                    dtQualification.Clear();
                    BindSkills();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    // Marks the page as new, clears the employee number and re-enables the code
                    // box and period combo. The applicant handler is then called with null sender
                    // and args, so it must not read them.
                    IsNew = true;
                    EmployeeNumber = string.Empty;
                    txt_EmployeeCode.Enabled = true;
                    ddlApplicant_SelectedIndexChanged(null, null);
                    rdc_Calender_Period.Enabled = true;
                }
            }
        }

        #endregion

        #region Calculate Confirmation Date

        /// <summary>
        /// Sets the confirmation date to the joining date's day plus the probation days. If the
        /// joining date is empty, or the probation text is "0" or empty, the confirmation date is
        /// left unchanged. For example, joining on 10 March with 90 probation days gives 8 June.
        /// </summary>
        private void CalculateConfirmationDate()
        {
            if (txt_Probation.Text != "0" && txt_Probation.Text != "")
            {
                DateTime firstDate;
                DateTime secondDate;

                if (rdp_JoiningDate.SelectedDate.HasValue)
                {
                    firstDate = new DateTime();
                    secondDate = new DateTime();

                    firstDate = rdp_JoiningDate.SelectedDate.Value;
                    secondDate = firstDate.Date.AddDays(Convert.ToDouble(txt_Probation.Text));

                    rdp_ConfirmationDate.SelectedDate = secondDate;
                }
            }
        }

        #endregion

        #endregion
    }
}
