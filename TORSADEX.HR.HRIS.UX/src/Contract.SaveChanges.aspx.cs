/*
 * Turns the contract form on this page into a hired-employee record. One click handler reads every
 * field into several schema objects: a contract, an employee, a placement, a salary master,
 * optional passport, licence and health records, a contact person, and arrays built from the
 * page's qualification, experience, skill and reporting-line tables. It hands them to the
 * recruitment business layer in one envelope. Each value is also copied into a pending-candidate
 * schema, which is saved instead of the contract when the pendingCandidates app setting is "1" and
 * the query string names no approver. The IsNew flag picks an edit or an add, each behind its own
 * action check and each writing three consecutive sync log entries. When the save returns 1, the
 * page switches to edit mode and updates the job offer; any exception is shown in lblMessage.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Web.Util;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using System.Transactions;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using System.Security.Cryptography;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.UX;

namespace TORSADEX.HR.HRIS.UX
{
public partial class Contract : BaseClass
{

    /// <summary>
    /// Works in a fixed order: read the form values, derive the WWID, build the grid row arrays,
    /// look up job description data, then branch on IsNew. All three save calls sit inside that
    /// branch. An exception thrown earlier, such as a wrong CNIC length or non-numeric probation,
    /// salary or job offer text, never reaches a save call and only produces the error message in
    /// the catch block.
    /// </summary>
    protected void SaveChanges_Click(object sender, EventArgs e)
    {
        try
        {
            // Result stays 0 unless a save call sets it, and only the value 1 runs the success
            // block at the end. A path that makes no save call finishes with no success message
            // and no page state change.
            int Result = 0;
            // The contract business object serves all three save calls below:
            // EditGeneratedContract, GenerateContract and InsertPendingCandidates.
            IBLContract contract = RecruitmentBLFactory.GetContract();

            // Carries the contract schema as master and the list of employee-related objects as
            // detail into EditGeneratedContract or GenerateContract.
            IEnvelope objEnvelope = new Envelope();
            

            // The three sync log rows are filled only inside the IsNew branch. Their ids are
            // consecutive, with the placement and salary master entries numbered one and two past
            // the employee entry.
            HRMSSynlogSchema objSynLog = new HRMSSynlogSchema();
            HRMSSynlogSchema objSynLog_Period = new HRMSSynlogSchema();
            HRMSSynlogSchema objSynLog_PayRollSalMaster = new HRMSSynlogSchema();

            // Receives a copy of almost every form value alongside the real schemas. It is saved
            // only in the pending-candidate path, where it takes the place of contract generation.
            PendingCandidateSchema pendingCandidatescheema = new PendingCandidateSchema();

            ContractSchema schemaContract = new ContractSchema();


            // An unset date picker leaves the schema property untouched rather than writing a
            // placeholder date. The same HasValue test guards every date field below.
            if (rdp_AppointmentDate.SelectedDate.HasValue)
            {
                schemaContract.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
                pendingCandidatescheema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
            }
            if (rdp_ConfirmationDate.SelectedDate.HasValue)
            {
                schemaContract.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
                pendingCandidatescheema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
            }
            // Checkbox states go onto the pending schema as the integers 1 and 0 rather than as
            // booleans.
            if (chk_EOBI.Checked)
            {
                pendingCandidatescheema.chk_EOBI = 1;
            }
            else
            {
                pendingCandidatescheema.chk_EOBI = 0;
            }

            if (chk_SSN.Checked)
                pendingCandidatescheema.chk_SSN = 1;
            else
                pendingCandidatescheema.chk_SSN = 0;


           
            // The contract date is stored as the contract's own date and as the pending schema's
            // contractual start date.
            if (rdp_CDate.SelectedDate.HasValue)            
            {
                schemaContract.ContractDate = rdp_CDate.SelectedDate.Value;
                pendingCandidatescheema.ContractualStartDate = rdp_CDate.SelectedDate.Value;
            }
            // Copied without a SelectedIndex test, so the contract and the pending schema receive
            // whichever item is selected, including index 0. The later guarded copy only adds the
            // value to the placement record.
            schemaContract.EmployeTypeID = ddlEmployeeType.SelectedValue;
            pendingCandidatescheema.EmployeeType = ddlEmployeeType.SelectedValue;
            // int.Parse throws FormatException on non-numeric text. The catch block turns that
            // into an error message before anything is saved.
            if (!string.IsNullOrEmpty(txt_Probation.Text))
            {
                schemaContract.ProbationDays = int.Parse(txt_Probation.Text);
                pendingCandidatescheema.ProbationDays = int.Parse(txt_Probation.Text);
            }
            // EmployeeNumber is also used further down as the candidate id sent with the save.
            pendingCandidatescheema.JobPosition = JobDescriptionNumber;
            pendingCandidatescheema.CND_ID = EmployeeNumber;

            // When present, JobOfferNumber must parse as an int or the whole save stops with a
            // FormatException.
            if (!string.IsNullOrEmpty(JobOfferNumber))
            {
                schemaContract.JobOfferID = Int32.Parse(JobOfferNumber);
                pendingCandidatescheema.JobOfferID = Int32.Parse(JobOfferNumber);
            }

            // Throughout this handler, SelectedIndex > 0 is the test for a real choice. The item
            // at index 0 is treated as no selection and its value is not copied.
            if (rdc_ContractType.SelectedIndex > 0)
            {
                schemaContract.ContractTypeID = rdc_ContractType.SelectedValue;
                pendingCandidatescheema.ContractType = rdc_ContractType.SelectedValue;
                // The contract number is copied to the pending schema only when a contract type is
                // chosen.
                pendingCandidatescheema.ContractNO = txt_ContractId.Text;

                

            }

            // An empty job description id is stored as string.Empty rather than null.
            if (!string.IsNullOrEmpty(JobDescriptionNumber))
                schemaContract.JobDescriptionId = JobDescriptionNumber;
            else schemaContract.JobDescriptionId = string.Empty;

            // Senior management approval is a boolean on the contract but 1 or 0 on the pending
            // schema.
            schemaContract.ApprovedBySeniorManagement = chk_ManagementApproved.Checked;
            if (chk_ManagementApproved.Checked)
                pendingCandidatescheema.AppSrMg = 1;
            else
                pendingCandidatescheema.AppSrMg = 0;

            // ReqID falls back to 0 when no job position is chosen. The same dropdown drives both
            // job description lookups and the job offer update after a successful save.
            if (ddlJobPosition.SelectedIndex > 0)
            {
                schemaContract.ReqID = Convert.ToInt32(ddlJobPosition.SelectedValue);
                pendingCandidatescheema.RequestNo = Convert.ToInt32(ddlJobPosition.SelectedValue);
            }
            else
            {
                schemaContract.ReqID = 0;
                pendingCandidatescheema.RequestNo = 0;
            }

            EmployeeSchema schemaEmployee = new EmployeeSchema();

            // The padding source for WWIDs. Substring(0, n) throws ArgumentOutOfRangeException
            // when n is greater than its 16 characters, so the installed WWID length must not
            // exceed the code length by more than 16.
            string Access="0000000000000000";
            

            // WWID derivation runs only when an employee code is typed. inLength is the installed
            // WWID length. When inWWIDType is 0, the WWID is rebuilt from the code; any other
            // value keeps the typed WWID and only left-pads it with zeros.
            if (txt_EmployeeCode.Text != string.Empty)
            {

                IBLInstallationParameter IBLInstallationParameter = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();

                // Both installation values come back as envelope masters and are converted with
                // Convert.ToInt32, so they must hold numeric values.
                int inLength = Convert.ToInt32(IBLInstallationParameter.GetWWIDLength().GetMaster());

                int inWWIDType = Convert.ToInt32(IBLInstallationParameter.GetWWIDParameter().GetMaster());

                // With a code prefix configured, the prefix box and the code box are joined first.
                // Example: prefix "EMP", code "12" and inLength 8 give Code "EMP12", which is 5
                // long. Three zeros are taken, and when inWWIDType is 0 the WWID becomes
                // "EMP00012".
                if (this.CodePrefixLength != 0)
                {
                    schemaEmployee.Code = txt_EmployeeCode_Prefix.Text + txt_EmployeeCode.Text;
                    pendingCandidatescheema.Code = schemaEmployee.Code;

                    // A code already at or beyond inLength is kept as typed; nothing is truncated
                    // and the WWID box is left alone.
                    if (inLength > schemaEmployee.Code.Length)
                    {
                        int prefixLengthToAdd = inLength - schemaEmployee.Code.Length;
                        string AddPrefix = Access.Substring(0, prefixLengthToAdd);

                        if (inWWIDType == 0)
                        {
                            txt_WWID.Text = txt_EmployeeCode_Prefix.Text + AddPrefix + txt_EmployeeCode.Text;
                            // In this branch, pendingCandidatescheema.Code receives the padded
                            // value while schemaEmployee.Code keeps the unpadded joined code.
                            pendingCandidatescheema.Code = txt_EmployeeCode_Prefix.Text + AddPrefix + txt_EmployeeCode.Text;
                        }
                        else
                        {
                            // When inWWIDType is not 0, padding is measured against the typed
                            // WWID, not the code. Example: inLength 8 and WWID "45" give 6 zeros
                            // and "00000045".
                            if (inLength > txt_WWID.Text.Length)
                            {
                                prefixLengthToAdd = inLength - txt_WWID.Text.Length;
                                 AddPrefix = Access.Substring(0, prefixLengthToAdd);

                                txt_WWID.Text = AddPrefix + txt_WWID.Text;
                                pendingCandidatescheema.Code = txt_WWID.Text;
                            }
                        }
                    }
                }
                else
                {
                    // Without a prefix, the code box alone becomes the code. Example: code "345",
                    // inLength 6 and inWWIDType 0 give 3 zeros and WWID "000345". Here the padded
                    // value goes to the pending schema's WWID rather than its code.
                    schemaEmployee.Code = txt_EmployeeCode.Text;
                    pendingCandidatescheema.Code = txt_EmployeeCode.Text;

                    if (inLength > schemaEmployee.Code.Length)
                    {
                        int prefixLengthToAdd = inLength - schemaEmployee.Code.Length;
                        string AddPrefix = Access.Substring(0, prefixLengthToAdd);

                        if (inWWIDType == 0)
                        {
                            txt_WWID.Text = AddPrefix + txt_EmployeeCode.Text;
                            pendingCandidatescheema.WWID = AddPrefix + txt_EmployeeCode.Text;
                        }
                        else
                        {
                            if (inLength > txt_WWID.Text.Length)
                            {
                                prefixLengthToAdd = inLength - txt_WWID.Text.Length;
                                AddPrefix = Access.Substring(0, prefixLengthToAdd);

                                txt_WWID.Text = AddPrefix + txt_WWID.Text;
                                pendingCandidatescheema.WWID = AddPrefix + txt_WWID.Text;
                            }
                        }
                    }
                }
                
            }

            // In approval mode (pendingCandidates "1" and the button labelled "Approve"), the
            // emp_code query value replaces the code built above and is kept on the page's Code
            // property. The pending schema's code is not changed by this.
            if (ConfigurationManager.AppSettings["pendingCandidates"] == "1" && SaveChanges.Text == "Approve")
            {
                schemaEmployee.Code = Request.QueryString["emp_code"];
                this.Code = schemaEmployee.Code;
            }

            // Most fields below follow one pattern: copy to both schemas only when filled or
            // selected, so an empty input leaves the schema's own default in place.
            if (txt_FirstName.Text != string.Empty)
            {
                schemaEmployee.FirstName = txt_FirstName.Text;
                pendingCandidatescheema.FirstName = txt_FirstName.Text;
            }
            if (txt_LastName.Text != string.Empty)
            {
                schemaEmployee.LastName = txt_LastName.Text;
                pendingCandidatescheema.LastName = txt_LastName.Text;
            }

            if (rdp_DOB.SelectedDate.HasValue)
            {
                schemaEmployee.DateOfBirth = rdp_DOB.SelectedDate.Value;
                pendingCandidatescheema.DateOfBirth = rdp_DOB.SelectedDate.Value;
            }
            
            if (txt_POB.Text!=string.Empty)
            {
                schemaEmployee.BirthPlace = txt_POB.Text;
                pendingCandidatescheema.BirthPlace = txt_POB.Text;
            }
            
            if (ddlGender.SelectedIndex>0)
            {
                schemaEmployee.GenderId = ddlGender.SelectedValue;
                pendingCandidatescheema.GenderId = ddlGender.SelectedValue;
            }
            
            if (ddlMaritalStatus.SelectedIndex>0)
            {
                schemaEmployee.MaritalStatusId = ddlMaritalStatus.SelectedValue;
                pendingCandidatescheema.MaritalStatusId = ddlMaritalStatus.SelectedValue;
            }
            
            if (txt_FName.Text!=string.Empty)
            {
                schemaEmployee.FatherName = txt_FName.Text;
                pendingCandidatescheema.FatherName = txt_FName.Text;
            }

            // Reads txt_WWID after the padding above, so the padded WWID is what the employee
            // record and the pending schema receive. This overwrites any pending WWID set during
            // derivation.
            if (!string.IsNullOrEmpty(txt_WWID.Text))
            {
                schemaEmployee.WWID = txt_WWID.Text;
                pendingCandidatescheema.WWID = txt_WWID.Text;
            }
            // The permanent address is copied even when empty, unlike the present address below.
            schemaEmployee.PermanentAddress = txt_PermAddress.Text;
            pendingCandidatescheema.PermanentAddress = txt_PermAddress.Text;
                        
            if (ddlPerCity.SelectedIndex>0)
            {
                schemaEmployee.CityId = ddlPerCity.SelectedValue;
                pendingCandidatescheema.CityIdPerm = ddlPerCity.SelectedValue;
            }
            
            if (ddlPerCountry.SelectedIndex>0)
            {
                schemaEmployee.CountryId = ddlPerCountry.SelectedValue;
                pendingCandidatescheema.CountryId  = ddlPerCountry.SelectedValue;
            }
            if (txt_PrAddress.Text!=string.Empty)
            { 
                schemaEmployee.PresentAddress = txt_PrAddress.Text;
                pendingCandidatescheema.PresentAddress = txt_PrAddress.Text;
            }

            if (ddlPreCity.SelectedIndex>0)
            {
                schemaEmployee.CityIdPresent = ddlPreCity.SelectedValue;
                pendingCandidatescheema.CityIdPresent  = ddlPreCity.SelectedValue;
            }
            if (ddlPreCountry.SelectedIndex>0)
            {
                schemaEmployee.CountryIdPresent = ddlPreCountry.SelectedValue;
                pendingCandidatescheema.CountryIdPresent = ddlPreCountry.SelectedValue;
            }
            if(ddlReligion.SelectedIndex>0)
            {
                schemaEmployee.ReligionId = ddlReligion.SelectedValue;
                pendingCandidatescheema.ReligionId = ddlReligion .SelectedValue ;
            }
            // Only the employee schema records which address is the mailing address; the pending
            // schema gets no such flag.
            if (rdbPreMailingAddress.Checked)
                schemaEmployee.IsPresentAddress = true;
            else schemaEmployee.IsPresentAddress = false;

            // A missing joining date falls back to the current server time, so both schemas always
            // get a joining date.
            if (rdp_JoiningDate.SelectedDate.HasValue)
            {
                schemaEmployee.JoiningDate = rdp_JoiningDate.SelectedDate.Value;
                pendingCandidatescheema.JoiningDate = rdp_JoiningDate.SelectedDate.Value;
            }
            else
            {
                schemaEmployee.JoiningDate = DateTime.Now;
                pendingCandidatescheema.JoiningDate = DateTime.Now;
            }


            // Phone, mobile, email and secondary number follow the copy-when-filled pattern. The
            // secondary number is copied again further down onto the contact person.
            if (txt_PhResidence.Text!=string.Empty)
            {
                schemaEmployee.PhoneNumber = txt_PhResidence.Text;
                pendingCandidatescheema.PhoneNumber = txt_PhResidence.Text;
            }
            if (txt_Mobile.Text!=string.Empty)
            {
                schemaEmployee.CellNumber = txt_Mobile.Text;
                pendingCandidatescheema.CellNumber = txt_Mobile.Text;
            }
            if (txt_Email.Text!=string.Empty)
            {
                schemaEmployee.Email = txt_Email.Text;
                pendingCandidatescheema.Email = txt_Email.Text;
            }
            if (txt_SecondryContact.Text!=string.Empty)
            {
                schemaEmployee.SecandaryNumber = txt_SecondryContact.Text;
                pendingCandidatescheema.SecandaryNumber = txt_SecondryContact.Text;

            }

            // A non-empty CNIC must be exactly 15 characters. Any other length throws before
            // anything is saved, and the catch block shows the exception text. An empty CNIC
            // passes and is simply not stored.
            if ((txt_NIC.Text!=string.Empty) &&(txt_NIC.Text.Length!=15))
            {

                throw new Exception("CNIC Length is not proper.");
            }


            if (txt_NIC.Text != string.Empty)
            {
                schemaEmployee.NIC = txt_NIC.Text;
                pendingCandidatescheema.NIC = txt_NIC.Text;
            }
            if (rdp_DateOfIssuance.SelectedDate.HasValue)
            {
                schemaEmployee.NICIssueDate = rdp_DateOfIssuance.SelectedDate.Value;
                pendingCandidatescheema.NICIssueDate = rdp_DateOfIssuance.SelectedDate.Value;
            }

            if (rdp_DateOfExpiry.SelectedDate.HasValue)
            {
                schemaEmployee.NICExpiryDate = rdp_DateOfExpiry.SelectedDate.Value;
                pendingCandidatescheema.NICExpiryDate = rdp_DateOfExpiry.SelectedDate.Value;
            }

            // The EOBI number, SSN, NTN and health card number are copied even when empty, so the
            // schemas receive empty strings rather than keeping their defaults.
            schemaEmployee.EOBINumber = txt_EOBI.Text;
            pendingCandidatescheema.EOBINumber = txt_EOBI.Text;

            if (rdp_EobiDate.SelectedDate.HasValue)
            {
                schemaEmployee.EOBIJoinDate = rdp_EobiDate.SelectedDate.Value;
                pendingCandidatescheema.EOBIJoinDate = rdp_EobiDate.SelectedDate.Value;
            }
            schemaEmployee.SSN = txt_SSN.Text;
            pendingCandidatescheema.SSN = txt_SSN.Text;

            // The SSN checkbox drives both the pending chk_SSN flag set earlier and the SESSI
            // membership flag here, so the two always agree.
            if (chk_SSN.Checked)
            {
                schemaEmployee.SESSIMember = 1;
                pendingCandidatescheema.SESSIMember = 1;
            }
            else
            {
                schemaEmployee.SESSIMember = 0;
                pendingCandidatescheema.SESSIMember = 0;
            }
            // The SESSI number is the same SSN text, copied a second time and only when non-empty.
            if (txt_SSN.Text!=string.Empty)
            {
                schemaEmployee.SESSINumber = txt_SSN.Text;
                pendingCandidatescheema.SESSINumber = txt_SSN.Text;
            }
            if (rdp_SSNDate.SelectedDate.HasValue)
            {
                schemaEmployee.SESSIJoinDate = rdp_SSNDate.SelectedDate.Value;
                pendingCandidatescheema.SESSIJoinDate = rdp_SSNDate.SelectedDate.Value;
            }
            schemaEmployee.NTN = txt_NTN.Text;
            pendingCandidatescheema.NTN = txt_NTN.Text;

            schemaEmployee.HealthCardNumber = txt_Medical.Text;
            pendingCandidatescheema.HealthCardNumber = txt_Medical.Text;

            // The insurance checkbox becomes 1 or 0 on both schemas.
            if (chk_InsuranceMem.Checked)
            {
                schemaEmployee.Insurance = 1;
                pendingCandidatescheema.Insurance = 1;
            }
            else
            {
                schemaEmployee.Insurance = 0;
                pendingCandidatescheema.Insurance = 0;
            }

            // These repeat the contract's appointment, confirmation and probation values for the
            // employee schema. Unlike the contract block, an empty probation box stores 0 here
            // instead of leaving the value unset.
            if (rdp_AppointmentDate.SelectedDate.HasValue)
            {
                schemaEmployee.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
                pendingCandidatescheema.AppointmentDate = rdp_AppointmentDate.SelectedDate.Value;
            }
            if (rdp_ConfirmationDate.SelectedDate.HasValue)
            {
                schemaEmployee.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
                pendingCandidatescheema.ConfirmationDate = rdp_ConfirmationDate.SelectedDate.Value;
            }
            if (!string.IsNullOrEmpty(txt_Probation.Text))
            {
                schemaEmployee.ProbationDays = int.Parse(txt_Probation.Text);
                pendingCandidatescheema.ProbationDays = int.Parse(txt_Probation.Text);
            }
            else {

                schemaEmployee.ProbationDays = 0;
                pendingCandidatescheema.ProbationDays = 0;
            }

            // FunRepID and AdmRepID collect the functional and administrative reporting ids for
            // the placement record. When several "Immediate" rows exist, the last one processed
            // wins.
            string FunRepID = "";
            string AdmRepID = "";
            // The array has one slot per grid item, but only rows of dtAssignJd whose RT_TITLE is
            // "Immediate" fill a slot, in data table order. The remaining slots stay null. Values
            // come from the data table, not from the grid items.
            TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema[] AssignJdSchemaArray = new TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema[this.RadGridAssignJd.Items.Count];
            if (this.RadGridAssignJd.Items.Count > 0)
            {
                int intCounter = this.RadGridAssignJd.Items.Count;
                int i = 0;
                foreach (DataRow row in dtAssignJd.Rows)
                {

                    if (row["RT_TITLE"].ToString() == "Immediate")
                    {

                        TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema AssignJdSchema = new TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema();

                        // An empty cell is returned as DBNull.Value, which ToString turns into an
                        // empty string, so absent values reach the schema as empty text.
                        if (row["SID"] != null) AssignJdSchema.EmployeeId = row["SID"].ToString();
                        if (row["RTID"] != null) AssignJdSchema.ReportingType = row["RTID"].ToString();
                        if (row["FUNCEMPID"] != null)
                        {
                            AssignJdSchema.FunctionalReporting = row["FUNCEMPID"].ToString();
                            FunRepID = row["FUNCEMPID"].ToString();
                        }
                        else AssignJdSchema.FunctionalReporting = string.Empty;
                        if (row["JD_TITLE"] != null) AssignJdSchema.JDTITLE = row["JD_TITLE"].ToString();
                        else AssignJdSchema.JDTITLE = string.Empty;
                        if (row["ADMINEMPID"] != null)
                        {
                            AssignJdSchema.AdministrativeReporting = row["ADMINEMPID"].ToString();
                            AdmRepID = row["ADMINEMPID"].ToString();
                        }
                        else AssignJdSchema.AdministrativeReporting = string.Empty;
                        if (row["RT_TITLE"] != null) AssignJdSchema.ReportingTypeId = row["RT_TITLE"].ToString();
                        else AssignJdSchema.ReportingType = string.Empty;

                        // RT_TYPETAG must hold an integer string; Convert.ToInt32 on other text
                        // throws and stops the save.
                        if (row["RT_TYPETAG"] != null) AssignJdSchema.ReportingTypeTag = Convert.ToInt32(row["RT_TYPETAG"].ToString());

                        AssignJdSchemaArray[i] = AssignJdSchema;
                        if (i < intCounter) i = i + 1;
                        else break;
                    }
                }
            }

            // This lookup and the GetApprovedAndAccepted call below both start from the selected
            // requisition. jdID goes into JobDescrptionID, and the second lookup supplies
            // designation and grade.
            IBLEmployee IBLEmployee = SetupBLFactory.GetEmployee();

            string jdID = string.Empty;
            if (ddlJobPosition.SelectedIndex > 0)
            {
                IEnvelope envelope = IBLEmployee.SelectJD_IDByReq_ID(ddlJobPosition.SelectedValue);
                DataSet ds = (DataSet)envelope.GetMaster();
                // Only the first row's JD_ID is used. With no rows, jdID stays empty.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    jdID = ds.Tables[0].Rows[0]["JD_ID"].ToString();
            }

            // The placement record takes its reporting ids from the reporting-line rows and its
            // code from the employee schema, so it follows the emp_code override in approval mode.
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeePlacementSchema EmployeePlacementSchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeePlacementSchema();
            EmployeePlacementSchema.JobDescrptionAdministrative = AdmRepID;
            EmployeePlacementSchema.JobDescrptionFunctional = FunRepID;

            
            if (!string.IsNullOrEmpty(schemaEmployee.Code))
            {
                EmployeePlacementSchema.Code = schemaEmployee.Code;
            }

            // Location, department and shift follow the copy-when-selected pattern on both the
            // placement and pending schemas.
            if (ddlLocation.SelectedIndex>0)
            {
                EmployeePlacementSchema.Location = ddlLocation.SelectedValue;
                pendingCandidatescheema.Location = ddlLocation.SelectedValue;
            }
            
            if (ddlDepartment.SelectedIndex>0)
            {
                EmployeePlacementSchema.Department = ddlDepartment.SelectedValue;
                pendingCandidatescheema.Department = ddlDepartment.SelectedValue;
            }

            if (ddlShift.SelectedIndex > 0)
            {
                EmployeePlacementSchema.Shift = ddlShift.SelectedValue;
                pendingCandidatescheema.Shift = ddlShift.SelectedValue;
            }


            // Without a grade selection, the grade is set explicitly to null. When a job position
            // is chosen, it can still be replaced below by the grade tied to the job description.
            if (ddlGrade.SelectedIndex > 0)
            {
                EmployeePlacementSchema.Grade = ddlGrade.SelectedValue;
                pendingCandidatescheema.Grade = Convert.ToString(ddlGrade.SelectedIndex);
            }

            else
            {
                EmployeePlacementSchema.Grade = null;
                pendingCandidatescheema.Grade = null;
            }

            // This second employee type copy goes only to placement when a real item is selected.
            // The pending schema already received the value unconditionally above.
            if (ddlEmployeeType.SelectedIndex>0)
            {
                EmployeePlacementSchema.EmployeeType = ddlEmployeeType.SelectedValue;
                pendingCandidatescheema.EmployeeType = ddlEmployeeType.SelectedValue;
            }

            // A period already shown on the page takes priority over the calendar period dropdown;
            // lblPeriod is filled after a successful save. With neither, Period keeps the schema's
            // default value. The same value later feeds the salary master and the sync log keys.
            if (lblPeriod.Text != string.Empty)
            {
                EmployeePlacementSchema.Period = Convert.ToInt32(lblPeriod.Text);
                pendingCandidatescheema.Period = Convert.ToInt32(lblPeriod.Text);

            }
            else
            {
                if (rdc_Calender_Period.SelectedIndex > 0)
                {
                    EmployeePlacementSchema.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                    pendingCandidatescheema.Period = Convert.ToInt32(rdc_Calender_Period.SelectedValue);
                }
            }


            // Placement fields the form does not collect are set to empty strings, 0 or the
            // current time rather than left unset.
            EmployeePlacementSchema.Fund = string.Empty;
            EmployeePlacementSchema.Currency = string.Empty;
            EmployeePlacementSchema.DesignationOld = string.Empty;
            EmployeePlacementSchema.Pension = string.Empty;
            if (ddlSection.SelectedIndex > 0)
            {
                EmployeePlacementSchema.SectionDivision = ddlSection.SelectedValue;
                 pendingCandidatescheema.Section =  ddlSection.SelectedValue;
            }
            // The company always comes from the current company id, never from the form.
            EmployeePlacementSchema.Company = Utilities.GetCurrentCompanyID().ToString();
            if (ddlSalaryGroup.SelectedIndex > 0)
            {
                EmployeePlacementSchema.SalaryGroup = ddlSalaryGroup.SelectedValue;
                pendingCandidatescheema.SalaryGroup =  ddlSalaryGroup.SelectedValue;
            }

            EmployeePlacementSchema.MedFund = string.Empty;
            EmployeePlacementSchema.Step = 0;
            EmployeePlacementSchema.DesignationDate = DateTime.Now;
            EmployeePlacementSchema.SbfFund = string.Empty;
            EmployeePlacementSchema.SpfProfit = string.Empty;
            EmployeePlacementSchema.GratuityGroup = string.Empty;
            

            // JobDescrptionID is set only when a requisition is chosen; otherwise it keeps the
            // schema's default.
            if (ddlJobPosition.SelectedIndex > 0)
                EmployeePlacementSchema.JobDescrptionID = jdID;



            // Example: a grade picked on the form is replaced by EMPG_ID, and a designation DSG_ID
            // is added. This happens whenever the requisition has an approved and accepted row
            // whose job description returns a profile row.
            if (ddlJobPosition.SelectedIndex > 0)
            {
                IBLCandidate candidate = RecruitmentBLFactory.GetCandidate();

                IBLOperations jobDescBL = ProfileBLFactory.GetJobDescription();

                IEnvelope objEnvelope2 = new Envelope();

                objEnvelope2.SetMaster(ddlJobPosition.SelectedValue);
                // objEnvelope2 is reused: its master is first the requisition id, then it is reset
                // to the JD_ID for the job description lookup.
                DataSet jobTitleDs = (candidate.GetApprovedAndAccepted(objEnvelope2).GetMaster()) as DataSet;

                if (jobTitleDs != null && jobTitleDs.Tables[0].Rows.Count > 0)
                {
                    string JD_ID = "";

                    // Only the first approved and accepted row's JD_ID is used for the profile
                    // lookup.
                    JD_ID = jobTitleDs.Tables[0].Rows[0]["JD_ID"].ToString();

                    objEnvelope2.SetMaster(JD_ID);

                    DataSet dsProfileRequisition = (DataSet)jobDescBL.GetByID(objEnvelope2).GetMaster();


                    if (dsProfileRequisition.Tables[0].Rows.Count > 0)
                    {


                        EmployeePlacementSchema.Designation = dsProfileRequisition.Tables[0].Rows[0]["DSG_ID"].ToString();

                        EmployeePlacementSchema.Grade = dsProfileRequisition.Tables[0].Rows[0]["EMPG_ID"].ToString();
                    }

                }

            }



            // Gross salary must parse as a decimal when given. An empty box stores 0 on the salary
            // master and leaves the pending salary unset. Payment status and payment mode are
            // fixed codes.
            PayRollSalMasterSchema PayRollSalMasterSchema = new PayRollSalMasterSchema();
            if (txt_GrossSalary.Text != string.Empty)
            {
                PayRollSalMasterSchema.GrossSalary = decimal.Parse(txt_GrossSalary.Text);

                pendingCandidatescheema.GrossSal = decimal.Parse(txt_GrossSalary.Text);
            }
            else PayRollSalMasterSchema.GrossSalary = 0;
            PayRollSalMasterSchema.PaymentStatus = "P";
            PayRollSalMasterSchema.PaymentMode = "C";

            // Uses the same two sources in the same order as the placement block, so the salary
            // master always has the same period as the placement record.
            if (lblPeriod.Text != string.Empty)
            {
                PayRollSalMasterSchema.Period = Convert.ToInt32(lblPeriod.Text);

            }
            else
            {
                PayRollSalMasterSchema.Period = EmployeePlacementSchema.Period;
            }





            // Passport, licence and health history become null when their key input is empty or
            // unchecked. The save branches use that null to leave them out of the detail list.
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema EmployeePassportSchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeePassportSchema();

            if (!string.IsNullOrEmpty(txt_Passport.Text))
            {
                EmployeePassportSchema.PassportNumber = txt_Passport.Text;
                pendingCandidatescheema.PassportNo = txt_Passport.Text;

                // An unselected issuance place or country is stored as an explicit null on both
                // schemas.
                if (rdc_PlaceOfIssuance.SelectedIndex > 0)
                {
                    EmployeePassportSchema.IssuePlace = rdc_PlaceOfIssuance.SelectedValue;
                    pendingCandidatescheema.PlaceOfIssuance = rdc_PlaceOfIssuance.SelectedValue;
                }
                else
                {
                    EmployeePassportSchema.IssuePlace = null;
                    pendingCandidatescheema.PlaceOfIssuance = null;

                }

                if (rdp_PExpiryDate.SelectedDate.HasValue)
                {
                    EmployeePassportSchema.ExpiryDate = rdp_PExpiryDate.SelectedDate.Value;
                    pendingCandidatescheema.PExpiryDate = rdp_PExpiryDate.SelectedDate.Value;

                }
                if (rdp_PIssueDate.SelectedDate.HasValue)
                {
                    EmployeePassportSchema.IssueDate = rdp_PIssueDate.SelectedDate.Value;
                    pendingCandidatescheema.PIssueDate = rdp_PIssueDate.SelectedDate.Value;
                }

                if (rdc_Country.SelectedIndex > 0)
                {
                    EmployeePassportSchema.Country = rdc_Country.SelectedValue;
                    pendingCandidatescheema.PCountry = rdc_Country.SelectedValue;
                }
                else
                { EmployeePassportSchema.Country = null;
                    pendingCandidatescheema.PCountry = null;
                }
            }
            else
                EmployeePassportSchema = null;

            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema EmployeeDrivingLicenseSchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeDrivingLicenseSchema();

            // The licence record exists only when a licence number is typed. Its issue place is
            // copied even when that box is empty.
            if (!string.IsNullOrEmpty(txt_DLicence.Text))
            {
                EmployeeDrivingLicenseSchema.LicenseNumber = txt_DLicence.Text;
                pendingCandidatescheema.LicenseNumber = txt_DLicence.Text;

                EmployeeDrivingLicenseSchema.IssuePlace = txt_DLIssuePlace.Text;
                pendingCandidatescheema.LicenseIssuePlace = txt_DLIssuePlace.Text;

               
                    if (rdp_DLExpiryDate.SelectedDate.HasValue)
                    {
                        EmployeeDrivingLicenseSchema.ExpiryDate = rdp_DLExpiryDate.SelectedDate.Value;
                        pendingCandidatescheema.LicenseExpiryDate = rdp_DLExpiryDate.SelectedDate.Value;

                    }
                    if (rdp_DLIssueDate.SelectedDate.HasValue)
                    {
                        EmployeeDrivingLicenseSchema.IssueDate = rdp_DLIssueDate.SelectedDate.Value;
                        pendingCandidatescheema.LicenseIssueDate = rdp_DLIssueDate.SelectedDate.Value;

                    }

                    // An unselected licence country is stored as an explicit null.
                    if (rdc_DLCountry.SelectedIndex > 0)
                    {
                        EmployeeDrivingLicenseSchema.Country = rdc_DLCountry.SelectedValue;
                        pendingCandidatescheema.LicenseCountry = rdc_DLCountry.SelectedValue;
                    }
                    else
                    {
                        EmployeeDrivingLicenseSchema.Country = null;
                        pendingCandidatescheema.LicenseCountry = null;


                    }

                if (rdc_LicenseType.SelectedIndex > 0)
                {
                    // The licence type stores the item's display text, not its value.
                    EmployeeDrivingLicenseSchema.LicenseType = rdc_LicenseType.SelectedItem.Text;
                    pendingCandidatescheema.LicenseType = rdc_LicenseType.SelectedItem.Text;

                }
                else
                {
                    EmployeeDrivingLicenseSchema.LicenseType = null;
                    pendingCandidatescheema.LicenseType = null;
                }
            }
            else EmployeeDrivingLicenseSchema = null;

            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeHealthHistorySchema EmployeeHealthHistorySchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeHealthHistorySchema();
            // The health record exists only when the checkbox is ticked. The description goes to
            // the employee record only when typed, but the pending schema always receives the box
            // text.
            if (chk_HealthDetails.Checked)
            {
                pendingCandidatescheema.chk_HealthDetails = 1;
                if (txt_HealthDetails.Text != string.Empty)
                    EmployeeHealthHistorySchema.Description = txt_HealthDetails.Text;
                pendingCandidatescheema.HealthDetails = txt_HealthDetails.Text;
                EmployeeHealthHistorySchema.HasMedicalDisability = chk_HealthDetails.Checked;
                pendingCandidatescheema.HasMedicalDisability = 1;
            }
            else 
                EmployeeHealthHistorySchema = null;


            // The contact person schema is always created, even when every field is empty, so it
            // is always added to the detail list.
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeContactPersonSchema EmployeeContactPersonSchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeContactPersonSchema();
            if (txt_CPName.Text != string.Empty)
            {
                EmployeeContactPersonSchema.Name = txt_CPName.Text;
                pendingCandidatescheema.CPName = txt_CPName.Text;
            }
            if (txt_CPPhone.Text != string.Empty)
            {
                EmployeeContactPersonSchema.CellNumber = txt_CPPhone.Text;
                pendingCandidatescheema.CPPhone = txt_CPPhone.Text;
            }
            if (txt_CPAddress.Text != string.Empty)
            {
                EmployeeContactPersonSchema.Address = txt_CPAddress.Text;
                pendingCandidatescheema.CPAddress = txt_CPAddress.Text;
            }
            // The secondary number is also on the employee schema above; both schemas read the
            // same box.
            if (txt_SecondryContact.Text != string.Empty)
            {
                EmployeeContactPersonSchema.SecondryNo = txt_SecondryContact.Text;
                pendingCandidatescheema.SecandaryNumber = txt_SecondryContact.Text;
            }
            if (txt_contactRelationShip.Text != string.Empty)
            {
                EmployeeContactPersonSchema.RelationShip = txt_contactRelationShip.Text;
                pendingCandidatescheema.contactRelationShip = txt_contactRelationShip.Text;
            }

            // One slot per qualification grid item, filled from dtQualification in row order.
            // SequenceNumber and PassoutYear stay unset for empty QID or PASSOUT cells, and a
            // non-numeric PASSOUT throws.
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeQualificationSchema[] EmployeeQualificationSchemaArray = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeQualificationSchema[this.gvQualification.Items.Count];
            if (this.gvQualification.Items.Count > 0)
            {
                int intCounter = this.gvQualification.Items.Count;
                int i = 0;
                foreach (DataRow row in this.dtQualification.Rows)
                {

                    TORSADEX.HR.HRIS.SETUP.CORE.EmployeeQualificationSchema EmployeeQualificationSchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeQualificationSchema();
                    if (row["SID"] != null) EmployeeQualificationSchema.EmployeeID = row["SID"].ToString();
                    if (!string.IsNullOrEmpty(row["QID"].ToString())) EmployeeQualificationSchema.SequenceNumber = Convert.ToInt32(row["QID"].ToString());
                    if (row["QLF_ID"] != null) EmployeeQualificationSchema.QualificationId = row["QLF_ID"].ToString();
                    if (row["MAJOR"] != null) EmployeeQualificationSchema.MajorDiscipline = row["MAJOR"].ToString();
                    if (row["MINOR"] != null) EmployeeQualificationSchema.MinorDiscipline = row["MINOR"].ToString();
                    if (row["RESULT"] != null) EmployeeQualificationSchema.Result = row["RESULT"].ToString();
                    if (!string.IsNullOrEmpty(row["PASSOUT"].ToString())) EmployeeQualificationSchema.PassoutYear = int.Parse(row["PASSOUT"].ToString());
                    if (row["IST_ID"] != null) EmployeeQualificationSchema.InstituteID = row["IST_ID"].ToString();

                    EmployeeQualificationSchemaArray[i] = EmployeeQualificationSchema;
                    if (i < intCounter) i = i + 1;
                    else break;


                }
            }

            // Built the same way from dtExperience. Rows with empty dates get the current time for
            // both start and end. EID is converted without an emptiness test, so each row must
            // hold a number there.
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeExperienceSchema[] EmployeeExperienceSchemaArray = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeExperienceSchema[this.gvExperience.Items.Count];
            if (this.gvExperience.Items.Count > 0)
            {
                int intCounter = this.gvExperience.Items.Count;
                int i = 0;
                foreach (DataRow row in this.dtExperience.Rows)
                {

                    TORSADEX.HR.HRIS.SETUP.CORE.EmployeeExperienceSchema EmployeeExperienceSchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeExperienceSchema();

                    if (row["SID"] != null) EmployeeExperienceSchema.EmployeeID = row["SID"].ToString();
                    if (row["EID"] != null) EmployeeExperienceSchema.SequenceNumber = Convert.ToInt32(row["EID"].ToString());
                    if (row["EMPLOYER"] != null) EmployeeExperienceSchema.Employer = row["EMPLOYER"].ToString();
                    else EmployeeExperienceSchema.Employer = string.Empty;
                    if (row["FNA_ID"] != null) EmployeeExperienceSchema.FunctionalAreaId = row["FNA_ID"].ToString();
                    else EmployeeExperienceSchema.FunctionalAreaId = string.Empty;
                    if (row["JBT_ID"] != null) EmployeeExperienceSchema.JobTitleId = row["JBT_ID"].ToString();
                    else EmployeeExperienceSchema.JobTitleId = string.Empty;
                    if (!string.IsNullOrEmpty(row["STDATE"].ToString())) EmployeeExperienceSchema.FromDate = Convert.ToDateTime(row["STDATE"]);
                    else EmployeeExperienceSchema.FromDate = DateTime.Now;
                    if (!string.IsNullOrEmpty(row["ENDATE"].ToString()))EmployeeExperienceSchema.ToDate = Convert.ToDateTime(row["ENDATE"]);
                    else EmployeeExperienceSchema.ToDate = DateTime.Now;

                    EmployeeExperienceSchemaArray[i] = EmployeeExperienceSchema;
                    if (i < intCounter) i = i + 1;
                    else break;


                }
            }

            // Skills follow the same slot layout. SequenceNumber is set only when SKID is
            // non-empty, and missing level or skill ids become empty strings.
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSkillsSchema[] EmployeeSkillsSchemaArray = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSkillsSchema[this.gvSkills.Items.Count];
            if (this.gvSkills.Items.Count > 0)
            {
                int intCounter = this.gvSkills.Items.Count;
                int i = 0;
                foreach (DataRow row in this.dtSkill.Rows)
                {

                    TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSkillsSchema EmployeeSkillsSchema = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSkillsSchema();

                    if (row["SID"] != null) EmployeeSkillsSchema.EmployeeID = row["SID"].ToString();
                    if (!string.IsNullOrEmpty(row["SKID"].ToString())) EmployeeSkillsSchema.SequenceNumber = Convert.ToInt32(row["SKID"].ToString());
                    if (row["ESK_LEVEL"] != null) EmployeeSkillsSchema.SkillLevel = row["ESK_LEVEL"].ToString();
                    else EmployeeSkillsSchema.SkillLevel = string.Empty;
                    if (row["SKL_ID"] != null) EmployeeSkillsSchema.SkillId = row["SKL_ID"].ToString();
                    else EmployeeSkillsSchema.SkillId = string.Empty;

                    EmployeeSkillsSchemaArray[i] = EmployeeSkillsSchema;
                    if (i < intCounter) i = i + 1;
                    else break;


                }
            }

            // Carries only EmployeeNumber as the candidate id. It is the last item of the detail
            // list in both branches.
            CandidateSchema schemaCandidate = new CandidateSchema();
            schemaCandidate.CandidateID = EmployeeNumber;

            
            // Access and leave groups are set after the arrays but before the branch, so both save
            // paths and the pending schema receive them.
            if (rdc_AccessGroup.SelectedIndex > 0)
            {
                schemaEmployee.AccessGroupId = rdc_AccessGroup.SelectedValue;
                pendingCandidatescheema.AccessGroupId = rdc_AccessGroup.SelectedValue;
            }
            if (rdc_LeaveGroup.SelectedIndex > 0)
            {
                schemaEmployee.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
                pendingCandidatescheema.LeaveGroupId = rdc_LeaveGroup.SelectedValue;
            }

            // IsNew chooses between editing an existing generated contract and creating one. Each
            // branch checks its own action key through IsAuthorizedForAction with the sys query
            // value, and throws when the check fails.
            if (!IsNew)
            {

                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "16a6a62d-d54e-41d0-a8df-3b921f043c2a"))
                {
                    // The text "Auto" leaves ContractID unset. Any other text must parse as an
                    // int.
                    if(!txt_ContractId.Text.Equals("Auto")) schemaContract.ContractID = int.Parse(txt_ContractId.Text);
                    objEnvelope.SetMaster(schemaContract);

                    // The employee id shown in lblEmpID identifies the record being edited, on
                    // both the employee and pending schemas.
                    schemaEmployee.ID = lblEmpID.Text;
                    pendingCandidatescheema.ID = lblEmpID.Text;

                    
                    // Sync ids are consecutive. Example: if getMaxSyncID returns 100, the employee
                    // entry gets 100, placement 101 and salary master 102. All three are tagged
                    // with action E, marked verified and approved, and carry the user name from
                    // the session dictionary.
                    objSynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                    objSynLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                    // Session["User"] must hold a Dictionary<string, string> with a "Name" key, or
                    // this line throws and no save is made.
                    objSynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    objSynLog.HSL_spkname1 = schemaEmployee.Code;
                    objSynLog.HSL_spkname2 = string.Empty;
                    objSynLog.HSL_spkname3 = string.Empty;
                    objSynLog.HSL_spkname4 = string.Empty;
                    objSynLog.HSL_spkname5 = string.Empty;
                    objSynLog.HSL_spkname6 = string.Empty;
                    objSynLog.HSL_saction = SyncAction.E.ToString();
                    objSynLog.HSL_syncTag = 0;
                    objSynLog.HSL_HRMSsyncTag = 0;
                    objSynLog.HSL_HRMSsyncMessage = string.Empty;
                    objSynLog.HSL_Verify = "Y";
                    objSynLog.HSL_Approve = 1;
                    objSynLog.HSL_Reject = 0;

                    objSynLog_Period.HSL_Isyncid = objSynLog.HSL_Isyncid + 1;
                    objSynLog_Period.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                    objSynLog_Period.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    // Placement and salary master entries are keyed by code plus period; the
                    // employee entry is keyed by code alone.
                    objSynLog_Period.HSL_spkname1 = EmployeePlacementSchema.Code;
                    objSynLog_Period.HSL_spkname2 = EmployeePlacementSchema.Period.ToString();
                    objSynLog_Period.HSL_spkname3 = string.Empty;
                    objSynLog_Period.HSL_spkname4 = string.Empty;
                    objSynLog_Period.HSL_spkname5 = string.Empty;
                    objSynLog_Period.HSL_spkname6 = string.Empty;
                    objSynLog_Period.HSL_saction = SyncAction.E.ToString();
                    objSynLog_Period.HSL_syncTag = 0;
                    objSynLog_Period.HSL_HRMSsyncTag = 0;
                    objSynLog_Period.HSL_HRMSsyncMessage = string.Empty;
                    objSynLog_Period.HSL_Verify = "Y";
                    objSynLog_Period.HSL_Approve = 1;
                    objSynLog_Period.HSL_Reject = 0;


                    objSynLog_PayRollSalMaster.HSL_Isyncid = objSynLog_Period.HSL_Isyncid + 1;
                    objSynLog_PayRollSalMaster.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
                    objSynLog_PayRollSalMaster.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    objSynLog_PayRollSalMaster.HSL_spkname1 = schemaEmployee.Code;
                    objSynLog_PayRollSalMaster.HSL_spkname2 = PayRollSalMasterSchema.Period.ToString();
                    objSynLog_PayRollSalMaster.HSL_spkname3 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_spkname4 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_spkname5 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_spkname6 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_saction = SyncAction.E.ToString();
                    objSynLog_PayRollSalMaster.HSL_syncTag = 0;
                    objSynLog_PayRollSalMaster.HSL_HRMSsyncTag = 0;
                    objSynLog_PayRollSalMaster.HSL_HRMSsyncMessage = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_Verify = "Y";
                    objSynLog_PayRollSalMaster.HSL_Approve = 1;
                    objSynLog_PayRollSalMaster.HSL_Reject = 0;



                    // The detail list mixes single schemas and arrays. Passport, licence and
                    // health history are added only when not null. The other null tests always
                    // pass, because those objects are constructed unconditionally above.
                    List<object> CollectionObjects = new List<object>();


                    CollectionObjects.Add(schemaEmployee);
                    if (EmployeePlacementSchema != null)
                    {
                        CollectionObjects.Add(EmployeePlacementSchema);
                    }
                    if (PayRollSalMasterSchema != null)
                    {
                        CollectionObjects.Add(PayRollSalMasterSchema);
                    }

                    if (EmployeeContactPersonSchema != null)
                    {
                        // Only this branch copies the page's stored sequence ids onto the contact,
                        // licence, passport and health records; the add branch leaves them unset.
                        // Health history is added after the arrays here but before them in the add
                        // branch, so keep each branch's order when changing it.
                        EmployeeContactPersonSchema.SequenceNumber = this.ContactPersonId;
                        CollectionObjects.Add(EmployeeContactPersonSchema);
                    }


                    if (EmployeeDrivingLicenseSchema != null)
                    {
                        EmployeeDrivingLicenseSchema.SequenceNumber = this.DrivingLicenseId;
                        CollectionObjects.Add(EmployeeDrivingLicenseSchema);
                    }
                    if (EmployeePassportSchema != null)
                    {
                        EmployeePassportSchema.SequenceNumber = this.PassportId;
                        CollectionObjects.Add(EmployeePassportSchema);
                    }
                    if (EmployeeQualificationSchemaArray != null)
                        CollectionObjects.Add(EmployeeQualificationSchemaArray);
                    if (EmployeeExperienceSchemaArray != null)
                        CollectionObjects.Add(EmployeeExperienceSchemaArray);
                    if (EmployeeSkillsSchemaArray != null)
                        CollectionObjects.Add(EmployeeSkillsSchemaArray);
                    if (AssignJdSchemaArray != null)
                        CollectionObjects.Add(AssignJdSchemaArray);

                    if (EmployeeHealthHistorySchema != null)
                    {
                        EmployeeHealthHistorySchema.SequenceNumber = this.HealthHistoryId;
                        CollectionObjects.Add(EmployeeHealthHistorySchema);
                    }
                    CollectionObjects.Add(objSynLog);
                    CollectionObjects.Add(objSynLog_Period);
                    CollectionObjects.Add(objSynLog_PayRollSalMaster);
                    CollectionObjects.Add(schemaCandidate);



                    // The contract schema was set as master at the top of this branch, before the
                    // sync logs were built.
                    objEnvelope.SetDetail(CollectionObjects);

                    // RefreshUrl follows the save call whatever Result is.
                    Result = contract.EditGeneratedContract(objEnvelope);
                    RefreshUrl();
                }

                else
                    throw new Exception("You are not authorize to update record");

            }
            else
            {

                if (UXUtilities.IsAuthorizedForAction(Request.QueryString["sys"], "760aafc4-b93a-4d62-ad84-9f97ccce2732"))
                {

                    // Same sync log layout and numbering as the edit branch, but tagged with
                    // action A. Key fields are copied only when they differ from string.Empty.
                    objSynLog.HSL_Isyncid = CommonMethods.getMaxSyncID();
                    objSynLog.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEE.ToString());
                    objSynLog.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    if (schemaEmployee.Code!=string.Empty)
                    {
                        objSynLog.HSL_spkname1 = schemaEmployee.Code;
                    }
                    
                    objSynLog.HSL_spkname2 = string.Empty;
                    objSynLog.HSL_spkname3 = string.Empty;
                    objSynLog.HSL_spkname4 = string.Empty;
                    objSynLog.HSL_spkname5 = string.Empty;
                    objSynLog.HSL_spkname6 = string.Empty;
                    objSynLog.HSL_saction = SyncAction.A.ToString();
                    objSynLog.HSL_syncTag = 0;
                    objSynLog.HSL_HRMSsyncTag = 0;
                    objSynLog.HSL_HRMSsyncMessage = string.Empty;
                    objSynLog.HSL_Verify = "Y";
                    objSynLog.HSL_Approve = 1;
                    objSynLog.HSL_Reject = 0;

                    objSynLog_Period.HSL_Isyncid = objSynLog.HSL_Isyncid + 1;
                    objSynLog_Period.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.SETUP_EMPLOYEEPLACEMENT.ToString());
                    objSynLog_Period.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    if (EmployeePlacementSchema.Code!=string.Empty)
                    {
                        objSynLog_Period.HSL_spkname1 = EmployeePlacementSchema.Code;
                    }
                    objSynLog_Period.HSL_spkname2 = EmployeePlacementSchema.Period.ToString();
                    objSynLog_Period.HSL_spkname3 = string.Empty;
                    objSynLog_Period.HSL_spkname4 = string.Empty;
                    objSynLog_Period.HSL_spkname5 = string.Empty;
                    objSynLog_Period.HSL_spkname6 = string.Empty;
                    objSynLog_Period.HSL_saction = SyncAction.A.ToString();
                    objSynLog_Period.HSL_syncTag = 0;
                    objSynLog_Period.HSL_HRMSsyncTag = 0;
                    objSynLog_Period.HSL_HRMSsyncMessage = string.Empty;
                    objSynLog_Period.HSL_Verify = "Y";
                    objSynLog_Period.HSL_Approve = 1;
                    objSynLog_Period.HSL_Reject = 0;


                    objSynLog_PayRollSalMaster.HSL_Isyncid = objSynLog_Period.HSL_Isyncid + 1;
                    objSynLog_PayRollSalMaster.HSL_Itable_id = CommonMethods.getHRMSTableIDByTableName(TableNames.PAYROLL_SALMASTER.ToString());
                    objSynLog_PayRollSalMaster.HSL_sEmployee = ((Dictionary<string, string>)Session["User"])["Name"];
                    if (PayRollSalMasterSchema.Code != string.Empty)
                    {
                        objSynLog_PayRollSalMaster.HSL_spkname1 = schemaEmployee.Code;
                    }
                    if (PayRollSalMasterSchema.Period.ToString() != string.Empty)
                    {
                        objSynLog_PayRollSalMaster.HSL_spkname2 = PayRollSalMasterSchema.Period.ToString();
                    }
                    objSynLog_PayRollSalMaster.HSL_spkname3 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_spkname4 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_spkname5 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_spkname6 = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_saction = SyncAction.A.ToString();
                    objSynLog_PayRollSalMaster.HSL_syncTag = 0;
                    objSynLog_PayRollSalMaster.HSL_HRMSsyncTag = 0;
                    objSynLog_PayRollSalMaster.HSL_HRMSsyncMessage = string.Empty;
                    objSynLog_PayRollSalMaster.HSL_Verify = "Y";
                    objSynLog_PayRollSalMaster.HSL_Approve = 1;
                    objSynLog_PayRollSalMaster.HSL_Reject = 0;



                    // Holds the same objects as the edit branch, without sequence ids.
                    List<object> CollectionObjects = new List<object>();

                    CollectionObjects.Add(schemaEmployee);
                    if (EmployeePlacementSchema != null) CollectionObjects.Add(EmployeePlacementSchema);
                    if (PayRollSalMasterSchema != null) CollectionObjects.Add(PayRollSalMasterSchema);

                    if (EmployeeContactPersonSchema != null) CollectionObjects.Add(EmployeeContactPersonSchema);

                    if (EmployeeDrivingLicenseSchema != null) CollectionObjects.Add(EmployeeDrivingLicenseSchema);                    
                    if (EmployeePassportSchema != null) CollectionObjects.Add(EmployeePassportSchema);
                    if (EmployeeHealthHistorySchema != null)
                        CollectionObjects.Add(EmployeeHealthHistorySchema);
                    if (EmployeeQualificationSchemaArray != null) CollectionObjects.Add(EmployeeQualificationSchemaArray);

                    if (EmployeeExperienceSchemaArray != null) CollectionObjects.Add(EmployeeExperienceSchemaArray);

                    if (EmployeeSkillsSchemaArray != null) CollectionObjects.Add(EmployeeSkillsSchemaArray);

                    if (AssignJdSchemaArray != null) CollectionObjects.Add(AssignJdSchemaArray);

                    if (objSynLog != null) CollectionObjects.Add(objSynLog);
                    if (objSynLog_Period != null) CollectionObjects.Add(objSynLog_Period);
                    if (objSynLog_PayRollSalMaster != null) CollectionObjects.Add(objSynLog_PayRollSalMaster);

                    CollectionObjects.Add(schemaCandidate);

                    objEnvelope.SetDetail(CollectionObjects);
                    // The master is set after the detail here, the reverse of the edit branch;
                    // both values are on the envelope before the save call.
                    objEnvelope.SetMaster(schemaContract);
                    // The approver query value decides the pending flow. With pendingCandidates
                    // "1" and no approver, the form is stored only as a pending candidate, and no
                    // contract is generated on this click.
                    string pendingCandidateID = Request.QueryString["approver"];

                    if (ConfigurationManager.AppSettings["pendingCandidates"] == "1" && string.IsNullOrEmpty(pendingCandidateID))
                    {
                        // The approver comes from ddl_Employee. A new GUID is made on every click,
                        // so repeated clicks create separate pending rows, each with Approved 0
                        // and the current user's name as last action.
                        pendingCandidatescheema.Approver = ddl_Employee.SelectedValue;

                        pendingCandidatescheema.ID = System.Guid.NewGuid().ToString();

                        pendingCandidatescheema.Last_Action = CommonMethods.UserContext.EmployeeName;
                        pendingCandidatescheema.Approved = 0;

                        IEnvelope candidateEnvelope = new Envelope();
                        candidateEnvelope.SetMaster(pendingCandidatescheema);

                        Result = contract.InsertPendingCandidates(candidateEnvelope);
                       
                        
                    }
                    else if (ConfigurationManager.AppSettings["pendingCandidates"] == "0" || (SaveChanges.Text == "Approve"))
                       Result = contract.GenerateContract(objEnvelope);
                    // A contract is generated only when pendingCandidates is "0" or the button
                    // reads "Approve". Example: with the setting "1", an approver in the query and
                    // the button not reading "Approve", neither call runs, Result stays 0 and only
                    // RefreshUrl follows.
                    RefreshUrl();
                }
                else
                    throw new Exception("You are not authorize to add record");

            }
            // Result 1 is the only success signal. The page moves to edit mode so the next click
            // takes the EditGeneratedContract path. The saved employee id, period and contract id
            // are shown so later edits reuse them, and the row grids are enabled.
            if (Result == 1)
            {
                this.IsNew = false;
                lblEmpID.Text = schemaEmployee.ID;
                lblPeriod.Text = EmployeePlacementSchema.Period.ToString();
                txt_ContractId.Text = schemaContract.ContractID.ToString();
                this.gvExperience.Enabled = true;
                this.gvSkills.Enabled = true;
                this.gvQualification.Enabled = true;
                this.RadGridAssignJd.Enabled = true;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);

                // After success, the job offer for the selected requisition is updated with the
                // current user and time, and the pending status of the emp_code employee is
                // updated. These calls run after the save, so an exception here reaches the catch
                // block and shows an error even though Result was already 1.
                TORSADEX.HR.HRIS.RECRUITMENT.CORE.JobOfferSchema updateJobofferSchema = new TORSADEX.HR.HRIS.RECRUITMENT.CORE.JobOfferSchema();
                updateJobofferSchema.JobOfferApproverActionBy = Session["CurrentUserID"].ToString();
                updateJobofferSchema.JobOfferApproverActionDate = DateTime.Now;
                updateJobofferSchema.RequestID = Convert.ToInt32(this.ddlJobPosition.SelectedValue);

                IEnvelope objEnvjOfferId = new Envelope();
                objEnvjOfferId.SetMaster(updateJobofferSchema);

                IBLJobOffer blJobOffer = RecruitmentBLFactory.GetJobOffer();

                IBLEmployee blEmployee = SetupBLFactory.GetEmployee();
                var employeeStatus = blEmployee.UpdatePendingEmployeeStatus(Request.QueryString["emp_code"]);

                blJobOffer.UpdateCandidateHired(objEnvjOfferId);



                this.imgsuccess.Visible = true;
                this.imgerror.Visible = false;
            }

        }

        catch (Exception ex)
        {
            // Errors swap the status images and ask GetExceptionMessage for a mapped message,
            // falling back to the raw exception text when it returns null.
            this.imgsuccess.Visible = false;
            this.imgerror.Visible = true;
            string Message = Utilities.GetExceptionMessage(ex.Message);
            if (Message != null)
                Utilities.SetMessage(this.lblMessage, Message, MessageType.Error);
            else
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);            
            // RefreshUrl also runs on the error path, so every outcome of the click calls it at
            // least once.
            RefreshUrl();
        }
    }
}
}
