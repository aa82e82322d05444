/*
 * Drives the Contract page's first load: on the initial request it points an embedded frame at the
 * new-employee form, choosing the query string by the recruitment dashboard flag, then runs the
 * page's shared load and refreshes the save and delete buttons. When the pendingCandidates setting
 * is on, PendingCandidatesFilter fetches a candidate's pending master and detail data, fills the
 * approver list with active employees, hides four tabs and, if an approver is named in the query
 * string, copies the first detail row into the form and switches it to approval mode. The
 * item-bound handlers set each job-position and applicant item's text and value from its data row.
 * Failures are reported in the message label with the error image shown.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Contract : BaseClass
    {
        #region Page Load

        /// <summary>
        /// Handles only the first, non-postback request; on postbacks none of the frame setup, load
        /// or button refresh below runs again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The frame source, OnLoad and the button refresh all sit inside this check, so a
            // postback keeps whatever state the controls already carry.
            if (!this.Page.IsPostBack)
            {
                try
                {
                    // On the recruitment dashboard path, emp_code is passed on to the framed form
                    // URL-encoded, so any reserved characters in it cannot break the query string.
                    // The other path passes no employee code. Both pass on S, which the framed form's
                    // load reads.
                    if ((Request.QueryString["RecModuleDashboard"] == "1"))
                        ContentIframe.Attributes["src"] = "../Pers/NewEmployee.aspx?iframe=true&RecModule=1&RecModuleDashboard=1&emp_code=" + HttpUtility.UrlEncode(Request.QueryString["emp_code"]) + "&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]);
                    else
                        ContentIframe.Attributes["src"] = "../Pers/NewEmployee.aspx?iframe=true&RecModule=1&RecModuleDashboard=0&S=" + HttpUtility.UrlEncode(Request.QueryString["S"]);

                    // Runs after the frame source is assigned, so if OnLoad throws, the frame
                    // attribute is already set and the catch below only adds the error message.
                    OnLoad();
                    // SaveChanges and Delete are the same two buttons that the pending-candidate
                    // approval path later relabels and disables.
                    UXUtilities.Refresh(new Button[] { SaveChanges, Delete });
                }
                catch (Exception ex)
                {
                    // A non-null result from GetExceptionMessage is shown in place of the raw
                    // exception text; a null result falls back to ex.Message.
                    String exception = CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (exception != null)
                        Utilities.SetMessage(lblMessage, exception, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // The error and success images are toggled as a pair so only the error
                    // indicator shows next to the message.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs only when the appSettings key pendingCandidates is exactly "1"; a missing key
        /// (null) or any other value leaves the page untouched. The order matters: GetCandidates
        /// binds the approver list before PopulatePendinCandValues tries to select the stored
        /// approver in it.
        /// </summary>
        private void PendingCandidatesFilter()
        {
            if (ConfigurationManager.AppSettings["pendingCandidates"] == "1")
            {
                // Both datasets come from the recruitment business layer, keyed by the emp_code
                // query-string value.
                IBLRequest _blRequest = RecruitmentBLFactory.GetRequest();
                // The master and detail results are kept in page fields; PopulatePendinCandValues
                // reads only the detail set. The casts throw InvalidCastException if the returned
                // objects are not DataSets.
                _dsPendingMaster = (DataSet)_blRequest.GetPendingCandidates(Request.QueryString["emp_code"]).GetMaster();
                _dsPendingDetail = (DataSet)_blRequest.GetPendingCandidates(Request.QueryString["emp_code"]).GetDetail();
                // Shows and fills the approver combo before the tabs are hidden and before any
                // values are copied into it.
                GetCandidates();
                HideTabs();
                //Checking Redirect status
                if (CheckRedirect())
                {
                    // Approval mode is entered only when the approver query-string value is
                    // present and not blank, and only after the candidate's values have been
                    // loaded into the form.
                    PopulatePendinCandValues();
                    reject.Visible = true;
                    // The save button is relabeled rather than swapped, so the same button and
                    // handler serve for approval; Delete is disabled and the approver choice is
                    // locked, with reject shown as the alternative.
                    SaveChanges.Text = "Approve";
                    Delete.Enabled = false;
                    ddl_Employee.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Looks each tab up by its exact caption and hides it; each caption must match a tab in
        /// rdTab_Contract, because the lookup result is used without a null check.
        /// </summary>
        public void HideTabs()
        {
            RadTab loCheckRadTab1 = this.rdTab_Contract.FindTabByText("Qualification");
            loCheckRadTab1.Visible = false;
            RadTab loCheckRadTab2 = this.rdTab_Contract.FindTabByText("Skills");
            loCheckRadTab2.Visible = false;
            RadTab loCheckRadTab3 = this.rdTab_Contract.FindTabByText("Employment History");
            loCheckRadTab3.Visible = false;
            RadTab loCheckRadTab4 = this.rdTab_Contract.FindTabByText("Assign JD");
            loCheckRadTab4.Visible = false;
        }
        /// <summary>
        /// Returns true when the approver query-string value has any non-whitespace character;
        /// null, empty or all-space values give false. For example ?approver=E01 gives true,
        /// ?approver=%20 gives false.
        /// </summary>
        private bool CheckRedirect()
        {
            String approvedBy = "";
            approvedBy = Request.QueryString["approver"];
            if (String.IsNullOrWhiteSpace(approvedBy))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Makes the approver label and combo visible and binds every active employee, showing
        /// EMPFULLNAME and keeping EMP_CODE as the value.
        /// </summary>
        private void GetCandidates()
        {
            to.Visible = true;
            ddl_Employee.Visible = true;
            IBLOperations _loRecuremntBl = SetupBLFactory.GetEmployee();
            IEnvelope _loEnvelope = new Envelope();
            // Reads the first table of the returned master set; the same table is checked below
            // for rows, so it must exist.
            DataSet _loDataSet = (DataSet)_loRecuremntBl.GetAll(RecordStatus.Active).GetMaster();
            ddl_Employee.DataSource = _loDataSet;
            ddl_Employee.DataTextField = "EMPFULLNAME";
            ddl_Employee.DataValueField = "EMP_CODE";
            ddl_Employee.DataBind();
            // The "ALL" entry (value "0") is inserted at the top and preselected only when at
            // least one employee was bound; with no employees the combo stays empty and nothing is
            // selected.
            if (_loDataSet.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Employee.Items.Insert(0, item);
                ddl_Employee.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Copies the first row of the first detail table into the form. That row must exist, or
        /// Rows[0] throws. Each column is copied only when its text is non-empty; a DBNull column
        /// gives an empty string from ToString, so null columns leave the control as it was. Combos
        /// take the value through SelectedValue, so the stored code must match an item's value to
        /// be selected.
        /// </summary>
        private void PopulatePendinCandValues()
        {
            txt_FirstName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_FIRSTNAME"]);
            txt_LastName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_LASTNAME"]);
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"].ToString()))
            {
                // EMP_CONTRACTTYPE feeds this combo here and ddlEmployeeType further down.
                rdc_ContractType.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["JobOfferID"].ToString()))
            {
                // These three values go into page members rather than onto visible controls, so
                // later code reading JobOfferNumber, JobDescriptionNumber or EmployeeNumber sees
                // the candidate's data.
                JobOfferNumber = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["JobOfferID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["JobPosition"].ToString()))
            {
                JobDescriptionNumber = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["JobPosition"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CND_ID"].ToString()))
            {
                EmployeeNumber = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CND_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["GEN_ID"].ToString()))
            {
                ddlGender.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["GEN_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["REL_ID"].ToString()))
            {
                ddlReligion.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["REL_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["Approver"].ToString()))
            {
                // Works only because GetCandidates has already bound the employee list, so the
                // stored approver code can match an EMP_CODE item.
                ddl_Employee.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["Approver"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_location"].ToString()))
            {
                ddlLocation.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_location"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_REQNO"].ToString()))
            {
                // EMP_REQNO is matched against the REQ_ID values that ddlJobPosition_ItemDataBound
                // assigns to each job-position item.
                ddlJobPosition.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_REQNO"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["ContractNO"].ToString()))
            {
                txt_ContractId.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["ContractNO"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"].ToString()))
            {
                // ddlEmployeeType gets EMP_CONTRACTTYPE first; the EmployeeType column further
                // down overwrites it when non-empty. Example: EMP_CONTRACTTYPE "2" and
                // EmployeeType "5" leave "5" selected; an empty EmployeeType leaves "2".
                ddlEmployeeType.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_CONTRACTTYPE"]);
            }
            // Date columns are compared as text with the exact string "01/01/1900 00:00:00"; a
            // value with that text is skipped and the picker stays unset, otherwise
            // Convert.ToDateTime parses it with the current culture.
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_ConfirmationDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"]);
            }

            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"].ToString()))
            {
                ddlPerCity.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID_PRESENT"].ToString()))
            {
                ddlPreCity.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID_PRESENT"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CON_ID"].ToString()))
            {
                ddlPerCountry.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CON_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"].ToString()))
            {
                // Leave and access groups are set here and again further down from the same
                // columns, so the final selection is the same either way.
                rdc_LeaveGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"].ToString()))
            {
                rdc_AccessGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["shift"].ToString()))
            {
                ddlShift.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["shift"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["period"].ToString()))
            {
                rdc_Calender_Period.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["period"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["department"].ToString()))
            {
                ddlDepartment.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["department"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["section"].ToString()))
            {
                ddlSection.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["section"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EmployeeType"].ToString()))
            {
                // Runs after the EMP_CONTRACTTYPE assignment above, so a non-empty EmployeeType
                // decides the final employee type.
                ddlEmployeeType.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EmployeeType"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_ConfirmationDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["ConfirmDate"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_AppointmentDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_APPOINTMENTDATE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["MAT_ID"].ToString()))
            {
                ddlMaritalStatus.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["MAT_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"].ToString()))
            {
                txt_Probation.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PROBATION_PERIOD"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_JoiningDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_JOINDATENEW"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_WWID"].ToString()))
            {
                txt_WWID.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_WWID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["AppSrMg"].ToString()))
            {
                // Flag columns are read as integers and then converted: 0 clears the box and any
                // non-zero number such as 1 checks it. A non-numeric value throws FormatException.
                chk_ManagementApproved.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["AppSrMg"]));
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["emp_code"].ToString()))
            {
                txt_EmployeeCode.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["emp_code"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["grade"].ToString()))
            {
                // Grade is used as an item position, not as a value: a grade of 3 selects the
                // fourth item. The value must fit in a 16-bit integer, or Convert.ToInt16 throws
                // OverflowException.
                ddlGrade.SelectedIndex = Convert.ToInt16(_dsPendingDetail.Tables[0].Rows[0]["grade"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString()))
            {
                txt_FName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_FATHERNAME"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_BIRTHPLACE"].ToString()))
            {
                txt_POB.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_BIRTHPLACE"]);
            }

            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PEMADDRESS"].ToString()))
            {
                txt_PermAddress.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PEMADDRESS"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"].ToString()))
            {
                // Sets the permanent city from CTY_ID again, right next to the present country
                // below; the selection matches the earlier assignment.
                ddlPerCity.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CTY_ID"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CON_ID_PRESENT"].ToString()))
            {
                // The present country comes from CON_ID_PRESENT, while the permanent country uses
                // CON_ID; the present city uses CTY_ID_PRESENT.
                ddlPreCountry.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CON_ID_PRESENT"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PRTADDRESS"].ToString()))
            {
                txt_PrAddress.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PRTADDRESS"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_EMAIL"].ToString()))
            {
                txt_Email.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_EMAIL"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_CELL"].ToString()))
            {
                txt_Mobile.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_CELL"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE"].ToString()))
            {
                txt_PhResidence.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE2"].ToString()))
            {
                txt_SecondryContact.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_PHONE2"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_nic"].ToString()))
            {
                txt_NIC.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_nic"]);
            }
            // The NIC expiry and issue dates follow the same text check as the other dates, so
            // only a real date string reaches Convert.ToDateTime.
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_DateOfExpiry.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICEXPIRYDATE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_EOBI"].ToString()))
            {
                // Each checkbox here has its own flag column next to the matching text field
                // (EOBI, SSN), and the two are filled independently, so the number can be shown
                // while the box stays unchecked.
                chk_EOBI.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_EOBI"]));
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBI"].ToString()))
            {
                txt_EOBI.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBI"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_SSN"].ToString()))
            {
                chk_SSN.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_SSN"]));
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_SSN"].ToString()))
            {
                txt_SSN.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_SSN"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_MEDICALNUMBER"].ToString()))
            {
                txt_Medical.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_MEDICALNUMBER"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_NICISSUEDATE"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_DateOfIssuance.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_NICISSUEDATE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_NTN"].ToString()))
            {
                txt_NTN.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["EMP_NTN"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_EobiDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["EMP_EOBIJOINDATE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["SSN_DATE"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["SSN_DATE"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_SSNDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["SSN_DATE"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_insurance"].ToString()))
            {
                chk_InsuranceMem.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_insurance"]));
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["passport"].ToString()))
            {
                txt_Passport.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["passport"]);
            }
            // Passport dates are skipped when their text equals the same placeholder date string
            // used for the other date columns.
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["PExpiryDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["PExpiryDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_PExpiryDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["PExpiryDate"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["PIssueDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["PIssueDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_PIssueDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["PIssueDate"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["PCountry"].ToString()))
            {
                rdc_Country.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["PCountry"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseNumber"].ToString()))
            {
                txt_DLicence.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LicenseNumber"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssueDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["LicenseIssueDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_DLIssueDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssueDate"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseExpiryDate"].ToString()) && _dsPendingDetail.Tables[0].Rows[0]["LicenseExpiryDate"].ToString() != "01/01/1900 00:00:00")
            {
                rdp_DLExpiryDate.SelectedDate = Convert.ToDateTime(_dsPendingDetail.Tables[0].Rows[0]["LicenseExpiryDate"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseCountry"].ToString()))
            {
                rdc_DLCountry.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LicenseCountry"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseType"].ToString()))
            {
                rdc_LicenseType.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LicenseType"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssuePlace"].ToString()))
            {
                txt_DLIssuePlace.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LicenseIssuePlace"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["chk_HealthDetails"].ToString()))
            {
                // The health flag and details text are filled separately, in the same way as the
                // EOBI and SSN pairs.
                chk_HealthDetails.Checked = Convert.ToBoolean(Convert.ToInt32(_dsPendingDetail.Tables[0].Rows[0]["chk_HealthDetails"]));
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["HealthDetails"].ToString()))
            {
                txt_HealthDetails.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["HealthDetails"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CPName"].ToString()))
            {
                txt_CPName.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CPName"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CPAddress"].ToString()))
            {
                txt_CPAddress.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CPAddress"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["contactRelationShip"].ToString()))
            {
                txt_contactRelationShip.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["contactRelationShip"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["CPPhone"].ToString()))
            {
                txt_CPPhone.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["CPPhone"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["SalGroup"].ToString()))
            {
                // Salary, leave and access groups are selected by value, so the stored codes must
                // match the combos' item values.
                ddlSalaryGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["SalGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"].ToString()))
            {
                rdc_LeaveGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["LeaveGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"].ToString()))
            {
                rdc_AccessGroup.SelectedValue = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["AccessGroup"]);
            }
            if (!string.IsNullOrEmpty(_dsPendingDetail.Tables[0].Rows[0]["GrossSal"].ToString()))
            {
                // Gross salary is copied as raw text with no numeric formatting or parsing.
                txt_GrossSalary.Text = Convert.ToString(_dsPendingDetail.Tables[0].Rows[0]["GrossSal"]);
            }
        }
        /// <summary>
        /// Called once per bound item: the title column becomes the visible text and the request id
        /// the value, which is the value EMP_REQNO is matched against when a pending candidate is
        /// loaded.
        /// </summary>
        protected void ddlJobPosition_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                // The data item is cast to DataRowView, so the combo must be bound to a DataTable
                // or DataSet; a missing column throws and is reported below.
                e.Item.Text = ((DataRowView)(e.Item.DataItem))["JD_TITLE"].ToString();
                e.Item.Value = ((DataRowView)(e.Item.DataItem))["REQ_ID"].ToString();
            }
            catch (Exception ex)
            {
                // The failure is caught per item, so the message label shows the error while the
                // remaining items still bind.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        /// <summary>
        /// Works like the job-position handler: the candidate name is shown and CND_ID, the column
        /// PopulatePendinCandValues copies into EmployeeNumber, becomes the value.
        /// </summary>
        protected void ddlApplicant_ItemDataBound(object sender, RadComboBoxItemEventArgs e)
        {
            try
            {
                e.Item.Text = ((DataRowView)(e.Item.DataItem))["CND_NAME"].ToString();
                e.Item.Value = ((DataRowView)(e.Item.DataItem))["CND_ID"].ToString();
            }
            catch (Exception ex)
            {
                // A bad row only sets the error message and image; it does not stop the rest of
                // the binding.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #endregion
    }
}
