/*
 * Handles picking an applicant on the contract page and fills the page's lookup combo boxes. When
 * an applicant is chosen, the page loads the approved and accepted candidates for the selected job
 * position and finds the chosen one by CND_ID. A candidate with no EMP_ID is prepared as a new
 * employee with a generated or typed code; one with an EMP_ID is loaded from employee data.
 * populateform either sets defaults and binds lookups for a new contract, or copies fields from
 * the first row of a contract DataSet. The shared _ddlSortOrder value decides every lookup's label
 * format and sort order, while AutoCodeTag and CheckPrefix share the code fields AutoTag,
 * CodePrefixLength, CodePrefix and Code.
 */
#region APPLICATION NAMESPACE

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;

#endregion

#region custom

using IBLSetupEmployee = TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee;
using BLFactorySetup = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
	public partial class Contract : BaseClass
	{
		protected void ddlApplicant_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Runs before either branch below, including the reset path, and before
			// EmployeeAssignJd appends rows to dtAssignJd further down this path.
			ClearLocalDataTables();

			// Attaches the client-side Clear() script to the applicant combo's
			// OnClientSelectedIndexChanged attribute.
			rdc_Applicant.Attributes.Add("OnClientSelectedIndexChanged", "Clear()");

			// "000" is the value this handler treats as no applicant: it blanks the message, hides
			// both status icons and resets the form.
			if (rdc_Applicant.SelectedValue.Equals("000"))
			{
				Utilities.SetMessage(lblMessage, "", MessageType.Success);
				imgerror.Visible = false;
				imgsuccess.Visible = false;
				ResetForm();
			}
			else
			{
				#region APPROVED AND ACCEPTED CANDIDATES

				IBLCandidate blApplicant = RecruitmentBLFactory.GetCandidate();
                // The criteria envelope carries the REQ_ID of the selected job position, the value
                // PopulateJobPosition binds, so only that position's candidates come back.
                IEnvelope envApplicantCriteria = new Envelope();
                envApplicantCriteria.SetMaster(ddlJobPosition.SelectedValue);
				dsApplicant = blApplicant.GetApprovedAndAccepted(envApplicantCriteria).GetMaster() as DataSet;
				// Single quotes in the selected value are doubled so it stays inside the quoted
				// literal of the DataTable filter expression.
				DataRow[] dataRows = dsApplicant.Tables[0].Select("CND_ID ='" + rdc_Applicant.SelectedValue.Replace("'", "''") + "'");

				#endregion

				#region NEW EMPLOYEE

				if (dataRows != null)
				{
					// Select returns an empty array when no candidate has this CND_ID, and in that
					// case nothing more is loaded.
					if (dataRows.Length > 0)
					{
						// An EMP_ID that is DBNull or an empty string marks a candidate who is not
						// yet an employee, so the form is built from candidate data.
						if ((dataRows[0]["EMP_ID"] == DBNull.Value) || (dataRows[0]["EMP_ID"].ToString() == ""))
						{
							IsNew = true;
							// Sets up the employee code fields from the installation parameters
							// before the candidate's own data is loaded.
							AutoCodeTag();
							GetApplicant(rdc_Applicant.SelectedValue);
							// Calls the joining-date handler directly with null arguments, so the
							// period list and confirmation date follow whatever joining date the
							// picker holds after GetApplicant.
							rdp_JoiningDate_SelectedDateChanged(null, null);
							CandidateQualification(rdc_Applicant.SelectedValue);
							gvQualification.DataBind();
							CandidateExperience(rdc_Applicant.SelectedValue);
							gvExperience.DataBind();
						}
						else
						{
							// An existing employee is loaded by EMP_ID: qualifications,
							// experience, skills and assigned job descriptions are each bound to
							// their grid right after being fetched.
							IsNew = false;
							GetEmployee(dataRows[0]["EMP_ID"].ToString());
							QualificationEmployee(dataRows[0]["EMP_ID"].ToString());
							gvQualification.DataBind();
							ExperienceEmployee(dataRows[0]["EMP_ID"].ToString());
							gvExperience.DataBind();

							SkillEmployee(dataRows[0]["EMP_ID"].ToString());
							gvSkills.DataBind();

							EmployeeAssignJd(dataRows[0]["EMP_ID"].ToString());
							RadGridAssignJd.DataBind();

							txt_EmployeeCode.Enabled = false; //Disable for existing employee
						}
					}
				}

				#endregion
			}
		}

		#region EVENTS CONROLS and OTHER

		/// <summary>
		/// A change in probation days only recomputes the confirmation date.
		/// </summary>
		protected void txt_Probation_OnTextChanged(object sender, EventArgs e)
		{
			CalculateConfirmationDate();
		}

		/// <summary>
		/// The period list is filtered first and the confirmation date is recalculated second.
		/// </summary>
		protected void rdp_JoiningDate_SelectedDateChanged(object sender, SelectedDateChangedEventArgs e)
		{
			FilterPeriodDropDownByJoiningDate();
			CalculateConfirmationDate();
		}

		protected void chk_HealthDetails_Changed(object sender, EventArgs e)
		{
		}

		protected void ddlQLFTitleEdit_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		#endregion


		#region UTILITIES

		//CODE BOX


		private void AutoCodeTag()
		{
			// Settings come only from the first row of the SETUP_EMPLOYEE installation parameters,
			// and an absent or empty table leaves the code fields untouched.
			DataTable dtEmployee = UXUtilities.GetInstallationParameter("SETUP_EMPLOYEE");

			if (dtEmployee != null)
			{
				if (dtEmployee.Rows.Count > 0)
				{
					AutoTag = dtEmployee.Rows[0]["AUTOTAG"].ToString();
					CodePrefixLength = Convert.ToInt32(dtEmployee.Rows[0]["PREFIXLENGTH"]);

					// The comparison is an exact string match, so only a lowercase "true" turns on
					// generated codes; any other value takes the manual-entry branch.
					if (AutoTag == "true")
					{
						if (CodePrefixLength != 0)
						{
							CodePrefix = dtEmployee.Rows[0]["PREFIX"].ToString();
							// The generated code includes the prefix. For example, with
							// PREFIXLENGTH 3 a generated "ABC0042" shows PREFIX in the prefix box
							// and "0042" in the code box. The generated code must be at least
							// PREFIXLENGTH characters long, or Substring throws.
							Code = UXUtilities.GenerateCode("SETUP_EMPLOYEE", "EMP_CODE");

							SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
							txt_EmployeeCode_Prefix.Text = CodePrefix.ToString();
							txt_EmployeeCode.Text = Code.Substring(Convert.ToInt32(CodePrefixLength.ToString()));
						}
						else
						{
							Code = UXUtilities.GenerateCode("SETUP_EMPLOYEE", "EMP_CODE");
							txt_EmployeeCode.Text = Code.ToString();
							txt_EmployeeCode_Prefix.Visible = false;
						}
						// Generated codes are locked against editing in both the prefixed and
						// unprefixed cases.
						txt_EmployeeCode.Enabled = false;
					}
					else
					{
						if (CodePrefixLength != 0)
						{
							CodePrefix = dtEmployee.Rows[0]["PREFIX"].ToString();
							SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
							txt_EmployeeCode_Prefix.Text = CodePrefix.ToString();
						}
						else
						{
							txt_EmployeeCode_Prefix.Visible = false;
						}
						// In manual mode the user types the code. LENGTH caps its length through
						// MaxLength, and the prefix box still shows PREFIX when a prefix length is
						// set.
						CodeLength = Convert.ToInt32(dtEmployee.Rows[0]["LENGTH"]);
						txt_EmployeeCode.MaxLength = CodeLength;
						txt_EmployeeCode.Enabled = true;
					}
				}
			}
		}

		private void SetCodePrefixWidth(int _CodePrefixLength)
		{
			// The prefix box gets 10 units of width per prefix character, so a length of 3 gives
			// 30. Lengths outside 1 to 4 leave the width as it was.
			switch (_CodePrefixLength)
			{
				case 1:
					txt_EmployeeCode_Prefix.Width = new Unit(10);
					break;
				case 2:
					txt_EmployeeCode_Prefix.Width = new Unit(20);
					break;
				case 3:
					txt_EmployeeCode_Prefix.Width = new Unit(30);
					break;
				case 4:
					txt_EmployeeCode_Prefix.Width = new Unit(40);
					break;
			}
		}

		/// <summary>
		/// Splits an already stored code into the prefix box and the remainder, whatever the
		/// AUTOTAG setting is. With PREFIXLENGTH 2, "HR105" shows PREFIX and "105". A code shorter
		/// than PREFIXLENGTH makes Substring throw.
		/// </summary>
		private void CheckPrefix(string txtCode)
		{
			DataTable dtEmployee = UXUtilities.GetInstallationParameter("SETUP_EMPLOYEE");

			if (dtEmployee != null)
				if (dtEmployee.Rows.Count > 0)
				{
					CodePrefixLength = Convert.ToInt32(dtEmployee.Rows[0]["PREFIXLENGTH"]);

					if (CodePrefixLength != 0)
					{
						CodePrefix = dtEmployee.Rows[0]["PREFIX"].ToString();
						SetCodePrefixWidth(Convert.ToInt32(CodePrefixLength));
						txt_EmployeeCode_Prefix.Text = CodePrefix.ToString();
						txt_EmployeeCode.Text = txtCode.Substring(Convert.ToInt32(CodePrefixLength.ToString()));
					}
					else
					{
						txt_EmployeeCode_Prefix.Visible = false;
						txt_EmployeeCode.Text = txtCode;
					}
				}
		}

		private void OnLoad()
		{
			HtmlGenericControl menuHead = (HtmlGenericControl)Master.FindControl("contenttitle");
			menuHead.InnerText = "Contract";

			HtmlGenericControl menuConten = (HtmlGenericControl)Master.FindControl("contentcolumn");
			menuConten.Visible = true;

			// The query string must hold an integer S: int.Parse throws FormatException on other
			// text, and a missing S fails on the ToString call.
			UXUtilities.ShowMenus(Master, 1, int.Parse(Request.QueryString["S"].ToString()), 1);
			UXUtilities.ShowGroups(Master, 1);
			Utilities.SetMessage(lblMessage, "", MessageType.Success);
		}

		private void populateform(DataSet ds)
		{
			// A null DataSet means a new contract: the id shows "Auto", the date is today with no
			// time part, approval is unchecked and every lookup is bound.
			if (ds == null)
			{
				txt_ContractId.Text = "Auto";
				rdp_CDate.SelectedDate = DateTime.Now.Date;
				chk_ManagementApproved.Checked = false;

				#region CONTRACT TYPE

				IBLOperations blOpc = BLFactorySetup.GetContractType();
				IEnvelope env = new Envelope();
				DataSet dsList = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();


				// dsContractType is filled only once, the first time a non-null result with at
				// least one table arrives; later calls keep the earlier data.
				if (dsContractType == null)
				{
					if (dsList != null)
					{
						if (dsList.Tables.Count > 0)
							dsContractType = dsList;
					}
				}

				// Sort order "1" or "2" labels items code-first, for example "(PERM) Permanent";
				// "3" or "4" labels them title-first, "Permanent (PERM)". Other values add no Desc
				// column.
				if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
					dsList.Tables[0].Columns.Add("Desc", typeof(string), "'('+CNT_TYPE_CODE +')' + ' ' + CNT_TYPE_TITLE");
				else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
					dsList.Tables[0].Columns.Add("Desc", typeof(string), "CNT_TYPE_TITLE + ' ' + '('+CNT_TYPE_CODE+')'");

				DataView myDataView = new DataView();
				myDataView.Table = dsList.Tables[0];
				// Orders "1" and "4" sort by code, and "2" and "3" sort by title, so the label
				// format and the sort key vary independently.
				if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataView.Sort = "CNT_TYPE_CODE";
				else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataView.Sort = "CNT_TYPE_TITLE";

				rdc_ContractType.DataSource = myDataView;
				rdc_ContractType.DataTextField = "Desc";
				rdc_ContractType.DataValueField = "CNT_TYPE_ID";
				rdc_ContractType.DataBind();
				// DataBind rebuilds the items from the view, so the placeholder is inserted
				// afterwards at index 0, with value "0" standing for no selection.
				rdc_ContractType.Items.Insert(0, new RadComboBoxItem("Please Select ", "0")); //Must be at last line in section
				#endregion

				#region GENDER

				blOpc = BLFactorySetup.GetGender();
				DataSet myDataSet = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();

				if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+GEN_CODE+')' + ' ' + GEN_TITLE");
				else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "GEN_TITLE + ' ' + '('+GEN_CODE+')'");

				DataView myDataViewGender = new DataView();
				myDataViewGender.Table = myDataSet.Tables[0];
				if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataViewGender.Sort = "GEN_CODE";
				else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataViewGender.Sort = "GEN_TITLE";

				ddlGender.DataSource = myDataViewGender;
				ddlGender.DataTextField = "Desc";
				ddlGender.DataValueField = "GEN_ID";
				ddlGender.DataBind();
				ddlGender.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
				#endregion

				#region MARITAL STATUS

				blOpc = BLFactorySetup.GetMaritalStatus();
				myDataSet = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();

				if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+MAT_CODE+')' + ' ' + MAT_TITLE");
				else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "MAT_TITLE + ' ' + '('+MAT_CODE+')'");

				DataView myDataViewMaritalStatus = new DataView();
				myDataViewMaritalStatus.Table = myDataSet.Tables[0];
				if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataViewMaritalStatus.Sort = "MAT_CODE";
				else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataViewMaritalStatus.Sort = "MAT_TITLE";

				ddlMaritalStatus.DataSource = myDataViewMaritalStatus;
				ddlMaritalStatus.DataTextField = "Desc";
				ddlMaritalStatus.DataValueField = "MAT_ID";
				ddlMaritalStatus.DataBind();
				ddlMaritalStatus.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
				#endregion

				#region RELIGION

				blOpc = BLFactorySetup.GetReligion();
				myDataSet = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();

				if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+REL_CODE+')' + ' ' + REL_TITLE");
				else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "REL_TITLE + ' ' + '('+REL_CODE+')'");

				DataView myDataViewReligion = new DataView();
				myDataViewReligion.Table = myDataSet.Tables[0];
				if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataViewReligion.Sort = "REL_CODE";
				else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataViewReligion.Sort = "REL_TITLE";

				ddlReligion.DataSource = myDataViewReligion;
				ddlReligion.DataTextField = "Desc";
				ddlReligion.DataValueField = "REL_ID";
				ddlReligion.DataBind();
				ddlReligion.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
				#endregion

				#region LOCATION

				blOpc = BLFactorySetup.GetLocation();
				myDataSet = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();

				if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+LOC_CODE +')'+ ' ' + LOC_TITLE");
				else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
					myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "LOC_TITLE + ' ' +'('+ LOC_CODE+')'");

				DataView myDataViewLocation = new DataView();
				myDataViewLocation.Table = myDataSet.Tables[0];
				if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataViewLocation.Sort = "LOC_CODE";
				else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataViewLocation.Sort = "LOC_TITLE";

				ddlLocation.DataSource = myDataViewLocation;
				ddlLocation.DataTextField = "Desc";
				ddlLocation.DataValueField = "LOC_ID";
				ddlLocation.DataBind();
				ddlLocation.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
				#endregion

				#region JOB POSITION

				// Job positions are rebound here, so a new contract also refreshes the list the
				// applicant handler filters on.
				PopulateJobPosition();
				#endregion

			}
			else
			{
				#region CONTRACT - UPDATE

				// Every field below reads only row 0, so the first table must have at least one
				// row. A missing column or a DBNull falls back to a default instead of throwing.
				if (ds.Tables[0].Columns.Contains("CNT_ID"))
				{
					if (ds.Tables[0].Rows[0]["CNT_ID"] != DBNull.Value)
					{
						// The id is left-padded with zeros to four characters, so 7 shows as
						// "0007"; a missing id shows "0000".
						txt_ContractId.Text = ds.Tables[0].Rows[0]["CNT_ID"].ToString().PadLeft(4, '0');
					}
					else
						txt_ContractId.Text = "0000";
				}
				else
					txt_ContractId.Text = "0000";

				if (ds.Tables[0].Columns.Contains("CNT_DATE"))
				{
					if (ds.Tables[0].Rows[0]["CNT_DATE"] != DBNull.Value)
					{
						rdp_CDate.SelectedDate = null;
						rdp_CDate.SelectedDate = (DateTime)ds.Tables[0].Rows[0]["CNT_DATE"];
					}
					else
						rdp_CDate.SelectedDate = DateTime.Now;
				}
				else
					rdp_CDate.SelectedDate = DateTime.Now;

				if (ds.Tables[0].Columns.Contains("CNT_TYPE_ID"))
				{
					if (ds.Tables[0].Rows[0]["CNT_TYPE_ID"] != DBNull.Value)
					{
						// The placeholder is selected first, and then the stored contract type's
						// value is applied.
						rdc_ContractType.SelectedIndex = 0;
						rdc_ContractType.SelectedValue = ds.Tables[0].Rows[0]["CNT_TYPE_ID"].ToString();
					}
					else
						rdc_ContractType.SelectedIndex = 0;
				}
				else
					rdc_ContractType.SelectedIndex = 0;

				if (ds.Tables[0].Columns.Contains("EMT_ID"))
				{
					if (ds.Tables[0].Rows[0]["EMT_ID"] != DBNull.Value)
						ddlEmployeeType.SelectedValue = ds.Tables[0].Rows[0]["EMT_ID"].ToString();
					else
						ddlEmployeeType.SelectedIndex = 0;
				}
				else
					ddlEmployeeType.SelectedIndex = 0;

				if (ds.Tables[0].Columns.Contains("CNT_PROBATIONDAY"))
				{
					if (ds.Tables[0].Rows[0]["CNT_PROBATIONDAY"] != DBNull.Value)
						txt_Probation.Text = ds.Tables[0].Rows[0]["CNT_PROBATIONDAY"].ToString();
					else
						txt_Probation.Text = "0";
				}
				else
					txt_Probation.Text = "0";

				if (ds.Tables[0].Columns.Contains("CNT_APPOINTMENTDATE"))
				{
					if (ds.Tables[0].Rows[0]["CNT_APPOINTMENTDATE"] != DBNull.Value)
						rdp_AppointmentDate.SelectedDate = (DateTime)ds.Tables[0].Rows[0]["CNT_APPOINTMENTDATE"];
					else
						rdp_AppointmentDate.SelectedDate = DateTime.Now;
				}
				else
					rdp_AppointmentDate.SelectedDate = DateTime.Now;

				if (ds.Tables[0].Columns.Contains("CNT_CONFORMATIONDATE"))
				{
					if (ds.Tables[0].Rows[0]["CNT_CONFORMATIONDATE"] != DBNull.Value)
						rdp_ConfirmationDate.SelectedDate = (DateTime)ds.Tables[0].Rows[0]["CNT_CONFORMATIONDATE"];
					else
						rdp_ConfirmationDate.SelectedDate = DateTime.Now;
				}
				else
					rdp_ConfirmationDate.SelectedDate = DateTime.Now;

				if (ds.Tables[0].Columns.Contains("CNT_APPROVED"))
				{
					// A DBNull approval flag leaves the checkbox in whatever state it already had.
					if (ds.Tables[0].Rows[0]["CNT_APPROVED"] != DBNull.Value)
						chk_ManagementApproved.Checked = Convert.ToBoolean(ds.Tables[0].Rows[0]["CNT_APPROVED"]);
				}

				// A loaded contract's id becomes read-only, while a new contract's "Auto" text
				// stays editable.
				txt_ContractId.ReadOnly = true;
				#endregion

			}

			#region TEMPLATES
			// Templates are populated in both the new and update paths.
			PopulateTemplates();

			#endregion

		}

		private void PopulateJobPosition()
		{
			// The old items, including the earlier placeholder, are cleared so that repeated calls
			// do not stack placeholders.
			ddlJobPosition.Items.Clear();
			IBLRequest blJdc = RecruitmentBLFactory.GetRequest();
			// Only positions from GetCurrentPublishedAndHasCandidate are listed, showing JD_TITLE
			// and keyed by REQ_ID.
			DataSet dsJdc = (DataSet)blJdc.GetCurrentPublishedAndHasCandidate().GetMaster();
			ddlJobPosition.DataSource = dsJdc.Tables[0];
			ddlJobPosition.DataTextField = "JD_TITLE";
			ddlJobPosition.DataValueField = "REQ_ID";
			ddlJobPosition.DataBind();
			// This placeholder uses "-1" rather than the "0" the other lookups use, so checks on
			// this combo must test "-1".
			ddlJobPosition.Items.Insert(0, new RadComboBoxItem("Please Select", "-1"));
		}
		private void City()
		{
			IBLOperations blOpc = BLFactorySetup.GetCity();
			IEnvelope env = new Envelope();
			DataSet myDataSet = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();

			if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
				myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+CTY_CODE+')' + ' ' + CTY_TITLE");
			else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
				myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "CTY_TITLE + ' ' + '('+CTY_CODE+')'");

			DataView myDataViewCity = new DataView();
			myDataViewCity.Table = myDataSet.Tables[0];
			if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataViewCity.Sort = "CTY_CODE";
			else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataViewCity.Sort = "CTY_TITLE";

			// One sorted city view feeds three combos, the place of issuance and the permanent and
			// present city. Each bind is followed by its own placeholder insert.
			rdc_PlaceOfIssuance.DataSource = myDataViewCity;
			rdc_PlaceOfIssuance.DataTextField = "Desc";
			rdc_PlaceOfIssuance.DataValueField = "CTY_ID";
			rdc_PlaceOfIssuance.DataBind();
			rdc_PlaceOfIssuance.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

			ddlPerCity.DataSource = myDataViewCity;
			ddlPerCity.DataTextField = "Desc";
			ddlPerCity.DataValueField = "CTY_ID";
			ddlPerCity.DataBind();
			ddlPerCity.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

			ddlPreCity.DataSource = myDataViewCity;
			ddlPreCity.DataTextField = "Desc";
			ddlPreCity.DataValueField = "CTY_ID";
			ddlPreCity.DataBind();
			ddlPreCity.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
		}
		private void EmployeeAssignJd(string Emp_id)
		{
			IBLSetupEmployee blSGry = BLFactorySetup.GetEmployee();
			IEnvelope _envelope = new Envelope();
			_envelope.SetMaster(Emp_id);

			// The employee id is sent in the envelope, and one reporting-type row comes back for
			// each assignment.
			DataSet ds = (DataSet)blSGry.GetReportingTypeU(_envelope).GetMaster();

			if (ds != null)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// Each fetched row is added as a new row of the page-level dtAssignJd table,
					// which is then bound to RadGridAssignJd.
					DataRow dataRow = dtAssignJd.NewRow();
					DataColumn _column1 = new DataColumn("RT_ID");
					DataColumn _column2 = new DataColumn("SID");
					DataColumn _column3 = new DataColumn("EMP_ADMINID");
					DataColumn _column4 = new DataColumn("EMP_FUNCID");
					DataColumn _column5 = new DataColumn("RT_TYPETAG");
					DataColumn _column6 = new DataColumn("JD_TITLE");
					DataColumn _column7 = new DataColumn("ADMINEmpFullName");
					DataColumn _column8 = new DataColumn("FUNCEmpFullName");
					DataColumn _column9 = new DataColumn("JD_ID");
					DataColumn _column10 = new DataColumn("RT_TITLE");

					dataRow["RTID"] = dr["RT_ID"];
					dataRow["SID"] = dr["EMP_ID"];
					dataRow["ADMINEMPID"] = dr["EMP_ADMINID"];
					dataRow["FUNCEMPID"] = dr["EMP_FUNCID"];
					dataRow["RT_TYPETAG"] = dr["RT_TYPETAG"];
					// JD_TITLE is taken from the currently selected job position's text, not from
					// the fetched row, so every appended row gets the same title.
					dataRow["JD_TITLE"] = ddlJobPosition.SelectedItem.Text;
					dataRow["ADMINEmpFullName"] = dr["ADMINEmpFullName"];
					dataRow["FUNCEmpFullName"] = dr["FUNCEmpFullName"];
					dataRow["JD_ID"] = dr["JD_ID"];
					dataRow["RT_TITLE"] = dr["RT_TITLE"];
					dtAssignJd.Rows.Add(dataRow);
				}
				RadGridAssignJd.DataSource = dtAssignJd;
			}

		}
		private void CountryDrivinglic()
		{
			// The country list is built here for the driving-licence country and the permanent and
			// present country combos, all sharing one sorted view.
			IBLOperations blOpc = BLFactorySetup.GetCountry();
			IEnvelope env = new Envelope();
			DataSet myDataSet = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();

			if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
				myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
			else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
				myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

			DataView myDataViewCountry = new DataView();
			myDataViewCountry.Table = myDataSet.Tables[0];
			if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataViewCountry.Sort = "CON_CODE";
			else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataViewCountry.Sort = "CON_TITLE";

			rdc_DLCountry.DataSource = myDataViewCountry;
			rdc_DLCountry.DataTextField = "Desc";
			rdc_DLCountry.DataValueField = "CON_ID";
			rdc_DLCountry.DataBind();
			rdc_DLCountry.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

			ddlPerCountry.DataSource = myDataViewCountry;
			ddlPerCountry.DataTextField = "Desc";
			ddlPerCountry.DataValueField = "CON_ID";
			ddlPerCountry.DataBind();
			ddlPerCountry.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));

			ddlPreCountry.DataSource = myDataViewCountry;
			ddlPreCountry.DataTextField = "Desc";
			ddlPreCountry.DataValueField = "CON_ID";
			ddlPreCountry.DataBind();
			ddlPreCountry.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
		}
		private void CountryPassport()
		{
			// Fetches and formats the country list again, on its own, to bind only the passport
			// country combo.
			IBLOperations blOpc = BLFactorySetup.GetCountry();
			IEnvelope env = new Envelope();
			DataSet myDataSet = (DataSet)blOpc.GetAll(RecordStatus.All).GetMaster();

			if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
				myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "'('+CON_CODE+')' + ' ' + CON_TITLE");
			else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
				myDataSet.Tables[0].Columns.Add("Desc", typeof(string), "CON_TITLE + ' ' + '('+CON_CODE+')'");

			DataView myDataViewCountry = new DataView();
			myDataViewCountry.Table = myDataSet.Tables[0];
			if (_ddlSortOrder == "1" || _ddlSortOrder == "4") myDataViewCountry.Sort = "CON_CODE";
			else if (_ddlSortOrder == "2" || _ddlSortOrder == "3") myDataViewCountry.Sort = "CON_TITLE";

			rdc_Country.DataSource = myDataViewCountry;
			rdc_Country.DataTextField = "Desc";
			rdc_Country.DataValueField = "CON_ID";
			rdc_Country.DataBind();
			rdc_Country.Items.Insert(0, new RadComboBoxItem("Please Select ", "0"));
		}

		#endregion
	}
}
