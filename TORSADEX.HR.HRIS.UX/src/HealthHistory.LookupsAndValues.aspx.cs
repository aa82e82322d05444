/*
 * Fills an employee form's drop-down lists from setup lookup tables, and copies one employee's
 * record into the form's controls. Each lookup method fetches every record of one setup type from
 * the business layer, adds a "Please Select" row to the first table, sorts that table's default
 * view by its code column and binds title as text and ID as value to one combo box. SetValues
 * reads the employee whose ID is in lblEmp_Id.Text and writes each column into a text box, date
 * picker, combo box, radio button or check box. The combo selections it makes use the same ID
 * columns that the lookup methods bind as item values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {

        /// <summary>
        /// Fills the religion combo box with every religion record plus a "Please Select" row,
        /// ordered by REL_CODE, showing REL_TITLE and carrying REL_ID as the value. The six lookup
        /// methods after it repeat these steps with their own factory call, columns and control.
        /// </summary>
        private void GetReligion()
        {
            // GetAll(RecordStatus.All) asks for records whatever their status, and GetMaster's
            // result is cast to DataSet. A null result stays null; an object of another type
            // throws InvalidCastException here.
            IBLOperations objoperation = SetupBLFactory.GetReligion();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            // Both inner branches do the same work, so whenever a first table exists the
            // placeholder is added, whether or not the table had rows. An empty table ends up
            // offering only the "Please Select" item.
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        // Rows.Add fills columns by position, so the table needs at least three
                        // leading columns whose types accept these three values in this order.
                        // Fewer columns throw ArgumentException. Which of them lands in REL_ID,
                        // REL_CODE or REL_TITLE depends on the table's column order.
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        // dv is the table's own DefaultView, not a copy. A DataTable used as a
                        // data source is listed through its DefaultView, so this sort orders the
                        // items the combo box gets, and the added row is placed by its code value
                        // rather than staying last.
                        dv.Sort = "REL_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "REL_CODE asc";
                    }

            // Tables[0] is read outside the null and count checks above. A null DataSet therefore
            // raises NullReferenceException here, and a DataSet with no tables raises
            // IndexOutOfRangeException, rather than leaving the list empty.
            rcb_Religion.DataSource = dsUsers.Tables[0];
            rcb_Religion.DataTextField = "REL_TITLE";
            // REL_ID is the value field that SetValues matches when it assigns
            // rcb_Religion.SelectedValue from the employee row, so both sides must use the same
            // key.
            rcb_Religion.DataValueField = "REL_ID";
            rcb_Religion.DataBind();

        }

        /// <summary>
        /// Same steps as GetReligion for cities: all city records plus the placeholder, ordered by
        /// CTY_CODE, CTY_TITLE shown and CTY_ID as value.
        /// </summary>
        private void GetCity()
        {
            IBLOperations objoperation = SetupBLFactory.GetCity();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        // Added in both branches, so a city table with no rows still produces a
                        // one-item list.
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "CTY_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "CTY_CODE asc";
                    }

            // CTY_ID values bound here are what SetValues selects from the employee's CTY_ID
            // column.
            rcb_City.DataSource = dsUsers.Tables[0];
            rcb_City.DataTextField = "CTY_TITLE";
            rcb_City.DataValueField = "CTY_ID";
            rcb_City.DataBind();

        }

        /// <summary>
        /// Same steps as GetReligion for countries, ordered by CON_CODE, with CON_TITLE shown and
        /// CON_ID as value.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations objoperation = SetupBLFactory.GetCountry();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";
                    }

            // The employee's CON_ID is matched against these bound CON_ID values in SetValues.
            rcb_Country.DataSource = dsUsers.Tables[0];
            rcb_Country.DataTextField = "CON_TITLE";
            rcb_Country.DataValueField = "CON_ID";
            rcb_Country.DataBind();

        }

        /// <summary>
        /// Same steps as GetReligion for blood groups, ordered by BLG_CODE and bound into cbbloodgr
        /// with BLG_TITLE and BLG_ID.
        /// </summary>
        private void GetBloodGroup()
        {
            IBLOperations objoperation = SetupBLFactory.GetBloodGroup();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";
                    }

            // cbbloodgr is selected later from the employee's BLG_ID, which must match one of
            // these BLG_ID values.
            cbbloodgr.DataSource = dsUsers.Tables[0];
            cbbloodgr.DataTextField = "BLG_TITLE";
            cbbloodgr.DataValueField = "BLG_ID";
            cbbloodgr.DataBind();

        }

        /// <summary>
        /// Same steps as GetReligion for leave groups, ordered by LVG_CODE, with LVG_TITLE shown
        /// and LVG_ID as value.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations objoperation = SetupBLFactory.GetLeaveGroup();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";
                    }

            // SetValues selects from this list by the employee's LVG_ID.
            rcb_LeaveGroup.DataSource = dsUsers.Tables[0];
            rcb_LeaveGroup.DataTextField = "LVG_TITLE";
            rcb_LeaveGroup.DataValueField = "LVG_ID";
            rcb_LeaveGroup.DataBind();

        }

        /// <summary>
        /// Same steps as GetReligion for access groups, ordered by ACG_CODE, with ACG_TITLE shown
        /// and ACG_ID as value.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations objoperation = SetupBLFactory.GetAccessGroup();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";
                    }

            // SetValues selects from this list by the employee's ACG_ID.
            rcb_AccessGroup.DataSource = dsUsers.Tables[0];
            rcb_AccessGroup.DataTextField = "ACG_TITLE";
            rcb_AccessGroup.DataValueField = "ACG_ID";
            rcb_AccessGroup.DataBind();

        }

        /// <summary>
        /// Same steps as GetReligion for marital statuses, ordered by MAT_CODE, with MAT_TITLE
        /// shown and MAT_ID as value.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLOperations objoperation = SetupBLFactory.GetMaritalStatus();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";
                    }

            // SetValues selects from this list by the employee's MAT_ID.
            rcb_MaritalStatus.DataSource = dsUsers.Tables[0];
            rcb_MaritalStatus.DataTextField = "MAT_TITLE";
            rcb_MaritalStatus.DataValueField = "MAT_ID";
            rcb_MaritalStatus.DataBind();

        }

        /// <summary>
        /// Same steps as GetReligion for genders, ordered by GEN_CODE, with GEN_TITLE shown and
        /// GEN_ID as value.
        /// </summary>
        private void GetGender()
        {
            IBLOperations objoperation = SetupBLFactory.GetGender();
            IEnvelope ObjEnvelope = new Envelope();
            DataSet dsUsers = (DataSet)objoperation.GetAll(RecordStatus.All).GetMaster();
            DataView dv = new DataView();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "GEN_CODE asc";

                    }
                    else
                    {
                        dsUsers.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsUsers.Tables[0].DefaultView;
                        dv.Sort = "GEN_CODE asc";
                    }

            // SetValues selects from this list by the employee's GEN_ID.
            rcb_Gender.DataSource = dsUsers.Tables[0];
            rcb_Gender.DataTextField = "GEN_TITLE";
            rcb_Gender.DataValueField = "GEN_ID";
            rcb_Gender.DataBind();

        }

        /// <summary>
        /// Loads one employee by the ID shown in lblEmp_Id and copies its columns into the form.
        /// Text, date and combo fields are written only when the column's string form is non-empty;
        /// DBNull.ToString() is empty, so NULL columns leave whatever the control already held.
        /// Flag columns always set their check box either way.
        /// </summary>
        private void SetValues()
        {
            IBLEmployee objoperation = SetupBLFactory.GetEmployee();
            IEnvelope ObjEnvelope = new Envelope();
            EmployeeSchema objSchema = new EmployeeSchema();
            // The label's text is the only key: it is placed as the envelope's master, and GetByID
            // reads it from there.
            ObjEnvelope.SetMaster(lblEmp_Id.Text);
            DataSet dsUsers = (DataSet)objoperation.GetByID(ObjEnvelope).GetMaster();
            if (dsUsers != null)
                if (dsUsers.Tables.Count > 0)
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {

                        // Every returned row is copied in turn. With two rows, the second row's
                        // non-empty values overwrite the first's, while its empty ones leave the
                        // first's in place. With zero rows, nothing on the form changes.
                        foreach (DataRow dr in dsUsers.Tables[0].Rows)
                        {
                            // Indexing a DataRow by name throws ArgumentException when the column
                            // is absent, so every column named in this loop must be in the GetByID
                            // result, even if it is always NULL.
                            if (!string.IsNullOrEmpty(dr["User_ID"].ToString()))
                            {
                                txtUserID.Text = dr["User_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CODE"].ToString()))
                            {
                                txtCode.Text = dr["EMP_CODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_FIRSTNAME"].ToString()))
                            {
                                txtFirstName.Text = dr["EMP_FIRSTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_LASTNAME"].ToString()))
                            {
                                txtLastName.Text = dr["EMP_LASTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_FATHERNAME"].ToString()))
                            {
                                txtFatherName.Text = dr["EMP_FATHERNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_DOB"].ToString()))
                            {
                                // Convert.ToDateTime takes a DateTime value as is. A string value
                                // must parse under the current culture, or FormatException ends
                                // the loop, and every control after this point keeps its earlier
                                // content.
                                rdp_Dob.SelectedDate = Convert.ToDateTime(dr["EMP_DOB"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_JOINDATE"].ToString()))
                            {
                                rdp_Joindate.SelectedDate = Convert.ToDateTime(dr["EMP_JOINDATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["GEN_ID"].ToString()))
                            {
                                // The gender ID is written as SelectedValue and corresponds to the
                                // GEN_ID value field bound in GetGender. The other combo
                                // assignments below pair with their lookup methods the same way.
                                rcb_Gender.SelectedValue = dr["GEN_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["MAT_ID"].ToString()))
                            {
                                rcb_MaritalStatus.SelectedValue = dr["MAT_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_BIRTHPLACE"].ToString()))
                            {
                                txtBirthPalce.Text = dr["EMP_BIRTHPLACE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["REL_ID"].ToString()))
                            {
                                rcb_Religion.SelectedValue = dr["REL_ID"].ToString();
                            }
                            // EMP_PEMADDRESS feeds the permanent address box and EMP_PRTADDRESS
                            // the current address box. EMP_PHONE below feeds the residence number
                            // box.
                            if (!string.IsNullOrEmpty(dr["EMP_PEMADDRESS"].ToString()))
                            {
                                txtPerAddress.Text = dr["EMP_PEMADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PRTADDRESS"].ToString()))
                            {
                                txtCurrent.Text = dr["EMP_PRTADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PHONE"].ToString()))
                            {
                                txtResidence.Text = dr["EMP_PHONE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CELL"].ToString()))
                            {
                                txtCell.Text = dr["EMP_CELL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_EMAIL"].ToString()))
                            {
                                txtEmail.Text = dr["EMP_EMAIL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NIC"].ToString()))
                            {
                                EMP_NIC.Text = dr["EMP_NIC"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NICISSUEDATE"].ToString()))
                            {
                                rdp_CnicIssue.SelectedDate = Convert.ToDateTime(dr["EMP_NICISSUEDATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NICEXPIRYDATE"].ToString()))
                            {
                                rdp_ExpiryDate.SelectedDate = Convert.ToDateTime(dr["EMP_NICEXPIRYDATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_EOBI"].ToString()))
                            {
                                txtEobi.Text = dr["EMP_EOBI"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_NTN"].ToString()))
                            {
                                txtNtn.Text = dr["EMP_NTN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_SSN"].ToString()))
                            {
                                txtSsn.Text = dr["EMP_SSN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_MEDICALNUMBER"].ToString()))
                            {
                                txtMedicalnumber.Text = dr["EMP_MEDICALNUMBER"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_MAILINGADDRESS"].ToString()))
                            {
                                // "1" checks the permanent-as-mailing radio button and "0" checks
                                // the other one. Any other non-empty value, such as "2", checks
                                // neither and leaves both as they were.
                                if (dr["EMP_MAILINGADDRESS"].ToString() == "1")
                                    rdbPrmAsMailingAddress.Checked = true;
                                else if (dr["EMP_MAILINGADDRESS"].ToString() == "0")
                                    rdbPreMailingAddress.Checked = true;
                            }
                            if (!string.IsNullOrEmpty(dr["CTY_ID"].ToString()))
                            {
                                rcb_City.SelectedValue = dr["CTY_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["CON_ID"].ToString()))
                            {
                                rcb_Country.SelectedValue = dr["CON_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["BLG_ID"].ToString()))
                            {
                                cbbloodgr.SelectedValue = dr["BLG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["LVG_ID"].ToString()))
                            {
                                rcb_LeaveGroup.SelectedValue = dr["LVG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["ACG_ID"].ToString()))
                            {
                                rcb_AccessGroup.SelectedValue = dr["ACG_ID"].ToString();
                            }
                            // These lines group the EOBI join date, number and membership flag.
                            // The number is written again with the same value it received above.
                            if (!string.IsNullOrEmpty(dr["EMP_EOBIJOINDATE"].ToString()))
                                rdp_EobiDate.SelectedDate = Convert.ToDateTime(dr["EMP_EOBIJOINDATE"]);
                            if (!string.IsNullOrEmpty(dr["EMP_EOBI"].ToString()))
                                txtEobi.Text = dr["EMP_EOBI"].ToString();
                            // Flags are compared with "1" exactly. "1" checks the box, and
                            // anything else, including NULL, "0" or a boolean column's "True",
                            // unchecks it. Unlike the text fields, a NULL flag therefore clears a
                            // box that was checked before.
                            if (dr["EMP_EOBI_MEMBER"].ToString() == "1")
                                chk_EOBI.Checked = true;
                            else
                                chk_EOBI.Checked = false;

                            // The SESSI join date fills rdp_SSNDate, which pairs with EMP_SSN and
                            // the EMP_SESSI_MEMBER flag just below.
                            if (!string.IsNullOrEmpty(dr["EMP_SESSI_JOINDATE"].ToString()))
                                rdp_SSNDate.SelectedDate = Convert.ToDateTime(dr["EMP_SESSI_JOINDATE"]);
                            if (!string.IsNullOrEmpty(dr["EMP_SSN"].ToString()))
                                txtSsn.Text = dr["EMP_SSN"].ToString();
                            if (dr["EMP_SESSI_MEMBER"].ToString() == "1")
                                chk_SSN.Checked = true;
                            else
                                chk_SSN.Checked = false;

                            // The insurance flag follows the same rule: only "1" checks the box.
                            if (dr["EMP_INSURANCE"].ToString() == "1")
                                chk_InsuranceMem.Checked = true;
                            else chk_InsuranceMem.Checked = false;
                            if (!string.IsNullOrEmpty(dr["EMP_WWID"].ToString()))
                            {
                                txtWWID.Text = dr["EMP_WWID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_PROBATION_PERIOD"].ToString()))
                            {
                                // The probation period is copied as text, with no conversion or
                                // range check.
                                txtProbation.Text = dr["EMP_PROBATION_PERIOD"].ToString();
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_APPOINTMENTDATE"].ToString()))
                            {
                                rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(dr["EMP_APPOINTMENTDATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_JOINDATENEW"].ToString()))
                            {
                                // EMP_JOINDATENEW fills the confirmation date picker. This is
                                // separate from EMP_JOINDATE, which filled rdp_Joindate earlier.
                                rdp_Confirmationdate.SelectedDate = Convert.ToDateTime(dr["EMP_JOINDATENEW"]);
                            }
                            // The contractual and outsource flags are set independently, so a row
                            // with "1" in both columns checks both boxes.
                            if (dr["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                                chk_ContractualEmployee.Checked = true;
                            else chk_ContractualEmployee.Checked = false;
                            if (dr["EMP_OUTSOURCE_TAG"].ToString() == "1")
                                chk_OutsourceEmployee.Checked = true;
                            else chk_OutsourceEmployee.Checked = false;
                            // Each contract date is written only when present, and nothing here
                            // compares the start date with the end date.
                            if (!string.IsNullOrEmpty(dr["EMP_CONTRACT_START_DATE"].ToString()))
                            {
                                rdp_ContractStartDate.SelectedDate = Convert.ToDateTime(dr["EMP_CONTRACT_START_DATE"]);
                            }
                            if (!string.IsNullOrEmpty(dr["EMP_CONTRACT_END_DATE"].ToString()))
                            {
                                rdp_ContractEndDate.SelectedDate = Convert.ToDateTime(dr["EMP_CONTRACT_END_DATE"]);
                            }
                            // The multiple-bank flag checks its box only for "1", like the other
                            // flags.
                            if (dr["EMP_MULTI_BANK"].ToString() == "1")
                                chk_MultipleBank.Checked = true;
                            else chk_MultipleBank.Checked = false;
                            if (!string.IsNullOrEmpty(dr["EMP_BANK_ACCOUNT"].ToString()))
                            {
                                txt_BankAccountNo.Text = dr["EMP_BANK_ACCOUNT"].ToString();
                            }
                            // A NULL or empty BNK_ID leaves rdc_BankBranchId's previous selection
                            // in place, as with the other combo boxes.
                            if (!string.IsNullOrEmpty(dr["BNK_ID"].ToString()))
                            {
                                rdc_BankBranchId.SelectedValue = dr["BNK_ID"].ToString();
                            }


                        }
                    }
        }



    }
}
