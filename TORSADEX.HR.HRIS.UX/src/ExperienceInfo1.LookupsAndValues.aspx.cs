/*
 * Populates the ExperienceInfo1 page's lookup combo boxes and then loads one employee's stored
 * record into the form controls. Each Get method asks SetupBLFactory for a business object and
 * reads that lookup's active rows from the first table of the returned DataSet. It appends a fixed
 * placeholder row, sorts the table's default view by the code column, and binds the table to a
 * combo with the *_TITLE column as text and the *_ID column as value. SetValues fetches the
 * employee whose id is in lblEmp_Id and copies each column into the matching textbox, date picker,
 * radio button, checkbox or combo. Its combo selections use the same *_ID values the Get methods
 * bind as item values, so the lookups should be bound first for a stored id to match an item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        #region"Methods"
        /// <summary>
        /// Binds rcb_Religion to the active religion records plus a placeholder entry. SetValues
        /// later selects one of these items by REL_ID, so this method should run before it for a
        /// stored religion to show.
        /// </summary>
        private void GetReligion()
        {
            // GetAll(RecordStatus.Active) asks the religion business object for active rows only.
            // GetMaster() unwraps the result as the DataSet whose first table the rest of the
            // method edits and binds.
            IBLOperations objBLManager = SetupBLFactory.GetReligion();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            // The nested checks guard only the placeholder and sort steps. Both row-count branches
            // do identical work, so the placeholder is added whether the lookup came back with
            // rows or empty.
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        // Rows.Add assigns these three values to the table's columns in column
                        // order, so the lookup table needs at least three columns laid out to
                        // accept them. With fewer columns ADO.NET throws ArgumentException. Any
                        // further columns get their default values.
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        // The sort is set on the table's DefaultView, which is the same object dv
                        // refers to. The placeholder's code "000" places it ahead of codes that
                        // sort after it; for example, a religion coded "005" would be listed below
                        // it.
                        dv.Sort = "REL_CODE asc";
                    }
                    else
                    {
                        // With no active religions the combo still receives one item, the
                        // placeholder, so the list is never bound empty here.
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "REL_CODE asc";
                    }
            // The table itself is bound, not dv. The REL_CODE order still applies because data
            // binding reads a DataTable through its DefaultView, where the sort was set.
            rcb_Religion.DataSource = dsMaster.Tables[0];
            rcb_Religion.DataTextField = "REL_TITLE";
            // REL_ID becomes each item's value, which is the key SetValues matches when it assigns
            // rcb_Religion.SelectedValue from the employee row.
            rcb_Religion.DataValueField = "REL_ID";
            rcb_Religion.DataBind();
        }
        /// <summary>
        /// Follows the same steps as GetReligion for cities. rcb_City is ordered by CTY_CODE, shows
        /// CTY_TITLE and carries CTY_ID, the value SetValues selects from the employee's CTY_ID
        /// column.
        /// </summary>
        private void GetCity()
        {
            IBLOperations objBLManager = SetupBLFactory.GetCity();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "CTY_CODE asc";
                    }
                    else
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "CTY_CODE asc";
                    }
            rcb_City.DataSource = dsMaster.Tables[0];
            rcb_City.DataTextField = "CTY_TITLE";
            rcb_City.DataValueField = "CTY_ID";
            rcb_City.DataBind();
        }
        /// <summary>
        /// Country lookup on the same pattern. rcb_Country lists CON_TITLE in CON_CODE order behind
        /// the placeholder, and CON_ID is the value later matched against the employee's CON_ID.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations objBLManager = SetupBLFactory.GetCountry();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";
                    }
                    else
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";
                    }
            rcb_Country.DataSource = dsMaster.Tables[0];
            rcb_Country.DataTextField = "CON_TITLE";
            rcb_Country.DataValueField = "CON_ID";
            rcb_Country.DataBind();
        }
        /// <summary>
        /// Blood group lookup on the same pattern, bound to cbbloodgr rather than an rcb_ control.
        /// BLG_ID is the value that SetValues selects from the employee's BLG_ID column.
        /// </summary>
        private void GetBloodGroup()
        {
            IBLOperations objBLManager = SetupBLFactory.GetBloodGroup();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";
                    }
                    else
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";
                    }
            cbbloodgr.DataSource = dsMaster.Tables[0];
            cbbloodgr.DataTextField = "BLG_TITLE";
            cbbloodgr.DataValueField = "BLG_ID";
            cbbloodgr.DataBind();
        }
        /// <summary>
        /// Leave group lookup on the same pattern. rcb_LeaveGroup items carry LVG_ID, which
        /// SetValues selects from the employee's LVG_ID column.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations objBLManager = SetupBLFactory.GetLeaveGroup();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";
                    }
                    else
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";
                    }
            rcb_LeaveGroup.DataSource = dsMaster.Tables[0];
            rcb_LeaveGroup.DataTextField = "LVG_TITLE";
            rcb_LeaveGroup.DataValueField = "LVG_ID";
            rcb_LeaveGroup.DataBind();
        }
        /// <summary>
        /// Access group lookup on the same pattern. It is ordered by ACG_CODE, and ACG_ID is the
        /// item value matched by SetValues.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations objBLManager = SetupBLFactory.GetAccessGroup();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";
                    }
                    else
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";
                    }
            rcb_AccessGroup.DataSource = dsMaster.Tables[0];
            rcb_AccessGroup.DataTextField = "ACG_TITLE";
            rcb_AccessGroup.DataValueField = "ACG_ID";
            rcb_AccessGroup.DataBind();
        }
        /// <summary>
        /// Marital status lookup on the same pattern. rcb_MaritalStatus items carry MAT_ID for the
        /// selection made in SetValues.
        /// </summary>
        private void GetMaritalStatus()
        {
            IBLOperations objBLManager = SetupBLFactory.GetMaritalStatus();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";
                    }
                    else
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";
                    }
            rcb_MaritalStatus.DataSource = dsMaster.Tables[0];
            rcb_MaritalStatus.DataTextField = "MAT_TITLE";
            rcb_MaritalStatus.DataValueField = "MAT_ID";
            rcb_MaritalStatus.DataBind();
        }
        /// <summary>
        /// Gender lookup on the same pattern. GEN_ID is the item value, and GEN_CODE decides the
        /// order after the placeholder.
        /// </summary>
        private void GetGender()
        {
            IBLOperations objBLManager = SetupBLFactory.GetGender();
            IEnvelope envMaster = new Envelope();
            DataSet dsMaster = (DataSet)objBLManager.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "GEN_CODE asc";
                    }
                    else
                    {
                        dsMaster.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = dsMaster.Tables[0].DefaultView;
                        dv.Sort = "GEN_CODE asc";
                    }
            rcb_Gender.DataSource = dsMaster.Tables[0];
            rcb_Gender.DataTextField = "GEN_TITLE";
            rcb_Gender.DataValueField = "GEN_ID";
            rcb_Gender.DataBind();
        }
        /// <summary>
        /// Loads the employee identified by lblEmp_Id into the form. A text, date or combo field is
        /// written only when its column text is non-empty. A DBNull value's ToString() is the empty
        /// string, so a null column leaves that control's current content in place rather than
        /// clearing it.
        /// </summary>
        private void SetValues()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee objBL = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelopeMaster = new Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema objSchemaMaster = new HRIS.SETUP.CORE.EmployeeSchema();
            // The envelope's master part carries the employee id as the label's raw text, so
            // lblEmp_Id must already hold the id when this method runs.
            objEnvelopeMaster.SetMaster(this.lblEmp_Id.Text);
            // Each row["..."] lookup below names a column directly. If the returned table lacks
            // any of them, ADO.NET throws ArgumentException and the remaining controls are not
            // filled.
            DataSet dsMaster = (DataSet)objBL.GetByID(objEnvelopeMaster).GetMaster();
            // When no DataSet, table or row comes back, nothing is written and every control keeps
            // what it had.
            if (dsMaster != null)
                if (dsMaster.Tables.Count > 0)
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {

                        // Every returned row is applied in turn. With more than one row, a later
                        // row's non-empty values overwrite an earlier row's, and its checkbox
                        // flags replace the earlier ones outright.
                        foreach (DataRow row in dsMaster.Tables[0].Rows)
                        {
                            if (!string.IsNullOrEmpty(row["User_ID"].ToString()))
                            {
                                this.txtUserID.Text = row["User_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_CODE"].ToString()))
                            {
                                this.txtCode.Text = row["EMP_CODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_FIRSTNAME"].ToString()))
                            {
                                this.txtFirstName.Text = row["EMP_FIRSTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_LASTNAME"].ToString()))
                            {
                                this.txtLastName.Text = row["EMP_LASTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_FATHERNAME"].ToString()))
                            {
                                this.txtFatherName.Text = row["EMP_FATHERNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_DOB"].ToString()))
                            {
                                // Convert.ToDateTime returns a stored DateTime as is. Text is
                                // parsed with the current culture, and text it cannot parse throws
                                // FormatException, stopping the load at this field. The same
                                // applies to every date picker below.
                                this.rdp_Dob.SelectedDate = Convert.ToDateTime(row["EMP_DOB"]);
                            }
                            if (!string.IsNullOrEmpty(row["EMP_JOINDATE"].ToString()))
                            {
                                this.rdp_Joindate.SelectedDate = Convert.ToDateTime(row["EMP_JOINDATE"]);
                            }
                            if (!string.IsNullOrEmpty(row["GEN_ID"].ToString()))
                            {
                                // Selecting by value relies on rcb_Gender having been bound by
                                // GetGender with GEN_ID values. The other combo selections below
                                // depend on their own lookups in the same way.
                                this.rcb_Gender.SelectedValue = row["GEN_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["MAT_ID"].ToString()))
                            {
                                this.rcb_MaritalStatus.SelectedValue = row["MAT_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_BIRTHPLACE"].ToString()))
                            {
                                this.txtBirthPalce.Text = row["EMP_BIRTHPLACE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["REL_ID"].ToString()))
                            {
                                this.rcb_Religion.SelectedValue = row["REL_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_PEMADDRESS"].ToString()))
                            {
                                this.txtPerAddress.Text = row["EMP_PEMADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_PRTADDRESS"].ToString()))
                            {
                                this.txtCurrent.Text = row["EMP_PRTADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_PHONE"].ToString()))
                            {
                                this.txtResidence.Text = row["EMP_PHONE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_CELL"].ToString()))
                            {
                                this.txtCell.Text = row["EMP_CELL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_EMAIL"].ToString()))
                            {
                                this.txtEmail.Text = row["EMP_EMAIL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_NIC"].ToString()))
                            {
                                this.EMP_NIC.Text = row["EMP_NIC"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_NICISSUEDATE"].ToString()))
                            {
                                this.rdp_CnicIssue.SelectedDate = Convert.ToDateTime(row["EMP_NICISSUEDATE"]);
                            }
                            if (!string.IsNullOrEmpty(row["EMP_NICEXPIRYDATE"].ToString()))
                            {
                                this.rdp_ExpiryDate.SelectedDate = Convert.ToDateTime(row["EMP_NICEXPIRYDATE"]);
                            }
                            if (!string.IsNullOrEmpty(row["EMP_EOBI"].ToString()))
                            {
                                this.txtEobi.Text = row["EMP_EOBI"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_NTN"].ToString()))
                            {
                                this.txtNtn.Text = row["EMP_NTN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_SSN"].ToString()))
                            {
                                this.txtSsn.Text = row["EMP_SSN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_MEDICALNUMBER"].ToString()))
                            {
                                this.txtMedicalnumber.Text = row["EMP_MEDICALNUMBER"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_MAILINGADDRESS"].ToString()))
                            {
                                // The flag picks one of two radio buttons: "1" checks
                                // rdbPrmAsMailingAddress and "0" checks rdbPreMailingAddress. Any
                                // other non-empty text, such as "2", checks neither and leaves
                                // both as they were.
                                if (row["EMP_MAILINGADDRESS"].ToString() == "1")
                                    this.rdbPrmAsMailingAddress.Checked = true;
                                else if (row["EMP_MAILINGADDRESS"].ToString() == "0")
                                    this.rdbPreMailingAddress.Checked = true;

                            }
                            if (!string.IsNullOrEmpty(row["CTY_ID"].ToString()))
                            {
                                this.rcb_City.SelectedValue = row["CTY_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["CON_ID"].ToString()))
                            {
                                this.rcb_Country.SelectedValue = row["CON_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["BLG_ID"].ToString()))
                            {
                                this.cbbloodgr.SelectedValue = row["BLG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["LVG_ID"].ToString()))
                            {
                                this.rcb_LeaveGroup.SelectedValue = row["LVG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["ACG_ID"].ToString()))
                            {
                                this.rcb_AccessGroup.SelectedValue = row["ACG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_EOBIJOINDATE"].ToString()))
                                this.rdp_EobiDate.SelectedDate = Convert.ToDateTime(row["EMP_EOBIJOINDATE"]);
                            if (!string.IsNullOrEmpty(row["EMP_EOBI"].ToString()))
                                this.txtEobi.Text = row["EMP_EOBI"].ToString();
                            // Membership flags are set in both directions. Exactly "1" checks the
                            // box, while "0", any other text or a null column unchecks it. This
                            // differs from the text fields, which are left alone when the column
                            // is empty.
                            if (row["EMP_EOBI_MEMBER"].ToString() == "1")
                                this.chk_EOBI.Checked = true;
                            else
                                this.chk_EOBI.Checked = false;

                            // The EMP_SESSI_ columns hold the date and flag that feed the SSN
                            // controls. The SSN number itself comes from EMP_SSN.
                            if (!string.IsNullOrEmpty(row["EMP_SESSI_JOINDATE"].ToString()))
                                this.rdp_SSNDate.SelectedDate = Convert.ToDateTime(row["EMP_SESSI_JOINDATE"]);
                            if (!string.IsNullOrEmpty(row["EMP_SSN"].ToString()))
                                this.txtSsn.Text = row["EMP_SSN"].ToString();
                            if (row["EMP_SESSI_MEMBER"].ToString() == "1")
                                this.chk_SSN.Checked = true;
                            else
                                this.chk_SSN.Checked = false;

                            // Insurance membership follows the same rule: only the text "1" leaves
                            // chk_InsuranceMem checked.
                            if (row["EMP_INSURANCE"].ToString() == "1")
                                this.chk_InsuranceMem.Checked = true;
                            else
                                this.chk_InsuranceMem.Checked = false;
                            if (!string.IsNullOrEmpty(row["EMP_WWID"].ToString()))
                            {
                                this.txtWWID.Text = row["EMP_WWID"].ToString();
                            }
                            // The probation period is shown as the column's raw text, with no
                            // parsing or unit conversion in this method.
                            if (!string.IsNullOrEmpty(row["EMP_PROBATION_PERIOD"].ToString()))
                            {
                                this.txtProbation.Text = row["EMP_PROBATION_PERIOD"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["EMP_APPOINTMENTDATE"].ToString()))
                            {
                                this.rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(row["EMP_APPOINTMENTDATE"]);
                            }

                            if (!string.IsNullOrEmpty(row["EMP_JOINDATENEW"].ToString()))
                            {
                                this.rdp_Confirmationdate.SelectedDate = Convert.ToDateTime(row["EMP_JOINDATENEW"]);
                            }

                            // The contractual and outsource flags are read separately, so both
                            // boxes can end up checked if both columns hold "1".
                            if (row["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                                this.chk_ContractualEmployee.Checked = true;
                            else
                                this.chk_ContractualEmployee.Checked = false;

                            if (row["EMP_OUTSOURCE_TAG"].ToString() == "1")
                                this.chk_OutsourceEmployee.Checked = true;
                            else
                                this.chk_OutsourceEmployee.Checked = false;

                            // Contract dates load independently of chk_ContractualEmployee. A
                            // stored start or end date appears even when the contractual flag is
                            // not "1".
                            if (!string.IsNullOrEmpty(row["EMP_CONTRACT_START_DATE"].ToString()))
                            {
                                this.rdp_ContractStartDate.SelectedDate = Convert.ToDateTime(row["EMP_CONTRACT_START_DATE"]);
                            }

                            if (!string.IsNullOrEmpty(row["EMP_CONTRACT_END_DATE"].ToString()))
                            {
                                this.rdp_ContractEndDate.SelectedDate = Convert.ToDateTime(row["EMP_CONTRACT_END_DATE"]);
                            }


                            // The multi-bank flag follows the same "1"-or-unchecked rule and does
                            // not affect whether the single account number and branch below are
                            // loaded.
                            if (row["EMP_MULTI_BANK"].ToString() == "1")
                                this.chk_MultipleBank.Checked = true;
                            else
                                this.chk_MultipleBank.Checked = false;
                            if (!string.IsNullOrEmpty(row["EMP_BANK_ACCOUNT"].ToString()))
                            {
                                this.txt_BankAccountNo.Text = row["EMP_BANK_ACCOUNT"].ToString();
                            }
                            if (!string.IsNullOrEmpty(row["BNK_ID"].ToString()))
                            {
                                // The branch is chosen by BNK_ID, so rdc_BankBranchId's items need
                                // bank ids as their values for the stored one to be matched.
                                this.rdc_BankBranchId.SelectedValue = row["BNK_ID"].ToString();
                            }
                        }
                    }
        }
        #endregion
    }
}
