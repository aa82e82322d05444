/*
 * Fills the page's lookup combo boxes and then loads one employee's saved record into the form
 * controls. Each Get method asks a setup business-logic object for its active records and adds a
 * "Please Select" row to the first returned table. It then sorts that table's default view by a
 * code column and binds the table to one combo box, showing a title column and using an id column
 * as the value. SetValues reads the employee whose id is in lblEmp_Id, copies each non-empty
 * column into a text box, date picker or combo selection, and turns flag columns into checkbox
 * states. SetValues selects the same id values the Get methods bind, so those selections depend on
 * the lists having been bound first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Binds rcb_Religion to the active religion records plus one placeholder row, with
        /// REL_TITLE as the display text and REL_ID as the value that SetValues later selects from
        /// the employee's REL_ID column.
        /// </summary>
        private void GetReligion()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetReligion();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            // GetAll with RecordStatus.Active restricts the list to active records. The master
            // part of the result is cast to DataSet, so a null master gives a null ds and any
            // other type throws InvalidCastException.
            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            // The nested checks require a result, at least one table, and then test for rows. Both
            // branches add the same placeholder and sort, so even an empty table ends up offering
            // "Please Select".
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The three values fill the table's first three columns by position. If
                        // the table has fewer columns, or a value cannot be converted to its
                        // column's type, Rows.Add throws ArgumentException.
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        // Rows.Add appends, so the placeholder sits last in the table. Binding to
                        // a DataTable goes through its DefaultView, so this sort decides the order
                        // the combo shows, not the order the rows were added.
                        fv.Sort = "REL_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "REL_CODE asc";
                    }
            // This binding reads ds.Tables[0] outside the guards above, so it needs the call to
            // have returned a DataSet with at least one table.
            rcb_Religion.DataSource = ds.Tables[0];
            rcb_Religion.DataTextField = "REL_TITLE";
            rcb_Religion.DataValueField = "REL_ID";
            rcb_Religion.DataBind();
        }



        /// <summary>
        /// Binds rcb_City the same way from the active city records, ordered by CTY_CODE, showing
        /// CTY_TITLE and valued by CTY_ID, which SetValues matches against the employee's CTY_ID.
        /// </summary>
        private void GetCity()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCity();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            // Only active cities come back, so an employee whose stored CTY_ID belongs to an
            // inactive city has no matching item when SetValues selects it.
            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder is added whether or not rows exist. With three active
                        // cities the bound list therefore has four items.
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "CTY_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "CTY_CODE asc";
                    }
            // The table is bound, not the view fv. The CTY_CODE sort still applies because the
            // sort was set on this table's DefaultView, which data binding uses.
            rcb_City.DataSource = ds.Tables[0];
            rcb_City.DataTextField = "CTY_TITLE";
            rcb_City.DataValueField = "CTY_ID";
            rcb_City.DataBind();
        }



        /// <summary>
        /// Binds rcb_Country from the active country records, ordered by CON_CODE, showing
        /// CON_TITLE and valued by CON_ID for SetValues' CON_ID selection.
        /// </summary>
        private void GetCountry()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetCountry();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder uses the same three positional values as every other
                        // list, so the country table's first three columns must accept them.
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "CON_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "CON_CODE asc";
                    }
            // CON_TITLE and CON_ID must be column names in the returned table. If a name is
            // missing, DataBind fails instead of showing an empty list.
            rcb_Country.DataSource = ds.Tables[0];
            rcb_Country.DataTextField = "CON_TITLE";
            rcb_Country.DataValueField = "CON_ID";
            rcb_Country.DataBind();
        }



        /// <summary>
        /// Binds cbbloodgr from the active blood group records, ordered by BLG_CODE, showing
        /// BLG_TITLE and valued by BLG_ID.
        /// </summary>
        private void GetBloodGroup()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetBloodGroup();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Adding to an empty table still leaves a one-item list holding just
                        // "Please Select".
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "BLG_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "BLG_CODE asc";
                    }
            // cbbloodgr is the control SetValues later positions from the employee's BLG_ID
            // column.
            cbbloodgr.DataSource = ds.Tables[0];
            cbbloodgr.DataTextField = "BLG_TITLE";
            cbbloodgr.DataValueField = "BLG_ID";
            cbbloodgr.DataBind();
        }

        /// <summary>
        /// Binds rcb_LeaveGroup from the active leave group records, ordered by LVG_CODE, showing
        /// LVG_TITLE and valued by LVG_ID.
        /// </summary>
        private void GetLeaveGroup()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetLeaveGroup();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder goes into the same table the combo binds, so it also
                        // becomes a selectable item in the leave group list.
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "LVG_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "LVG_CODE asc";
                    }
            // SetValues matches the employee's LVG_ID against these LVG_ID values.
            rcb_LeaveGroup.DataSource = ds.Tables[0];
            rcb_LeaveGroup.DataTextField = "LVG_TITLE";
            rcb_LeaveGroup.DataValueField = "LVG_ID";
            rcb_LeaveGroup.DataBind();
        }



        /// <summary>
        /// Binds rcb_AccessGroup from the active access group records, ordered by ACG_CODE, showing
        /// ACG_TITLE and valued by ACG_ID.
        /// </summary>
        private void GetAccessGroup()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetAccessGroup();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // As in the other lists, the placeholder row is part of the bound data
                        // rather than an item added to the control afterwards.
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "ACG_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "ACG_CODE asc";
                    }
            // The employee's ACG_ID column is later selected against these ACG_ID values.
            rcb_AccessGroup.DataSource = ds.Tables[0];
            rcb_AccessGroup.DataTextField = "ACG_TITLE";
            rcb_AccessGroup.DataValueField = "ACG_ID";
            rcb_AccessGroup.DataBind();
        }



        /// <summary>
        /// Binds rcb_MaritalStatus from the active marital status records, ordered by MAT_CODE,
        /// showing MAT_TITLE and valued by MAT_ID.
        /// </summary>
        private void GetMaritalStatus()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetMaritalStatus();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Adding the placeholder changes the DataSet returned by GetAll, which
                        // this method holds only locally.
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "MAT_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "MAT_CODE asc";
                    }
            // SetValues selects the employee's MAT_ID against these MAT_ID values.
            rcb_MaritalStatus.DataSource = ds.Tables[0];
            rcb_MaritalStatus.DataTextField = "MAT_TITLE";
            rcb_MaritalStatus.DataValueField = "MAT_ID";
            rcb_MaritalStatus.DataBind();
        }



        /// <summary>
        /// Binds rcb_Gender from the active gender records, ordered by GEN_CODE, showing GEN_TITLE
        /// and valued by GEN_ID.
        /// </summary>
        private void GetGender()
        {

            TORSADEX.HR.HRIS.CORE.IBLOperations iBLOperations = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetGender();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();

            System.Data.DataSet ds = (System.Data.DataSet)iBLOperations.GetAll(TORSADEX.HR.HRIS.CORE.RecordStatus.Active).GetMaster();


            System.Data.DataView fv = new System.Data.DataView();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // With, for example, two active genders, the bound list holds three items:
                        // the two genders plus "Please Select", shown in GEN_CODE order.
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "GEN_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add(new object[] { "11111111111", "000", "Please Select"});
                        fv = ds.Tables[0].DefaultView;
                        fv.Sort = "GEN_CODE asc";
                    }
            // The employee's GEN_ID column later picks the selected item from these GEN_ID values.
            rcb_Gender.DataSource = ds.Tables[0];
            rcb_Gender.DataTextField = "GEN_TITLE";
            rcb_Gender.DataValueField = "GEN_ID";
            rcb_Gender.DataBind();
        }
        /// <summary>
        /// Reads the employee identified by lblEmp_Id and copies the record's columns into the
        /// form. Each control is only written here, never read, so what the user sees comes from
        /// the record plus whatever the controls held before.
        /// </summary>
        private void SetValues()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee iBLEmployee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            TORSADEX.HR.HRIS.CORE.IEnvelope env = new TORSADEX.HR.HRIS.CORE.Envelope();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema iEmp = new TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema();
            // The employee id is taken as text from the label and passed to GetByID as the
            // envelope's master value.
            env.SetMaster(lblEmp_Id.Text);
            // The master part of the lookup result is cast to DataSet. A null result skips all
            // filling below, leaving every control unchanged.
            System.Data.DataSet ds = (System.Data.DataSet)iBLEmployee.GetByID(env).GetMaster();
            if (ds != null)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Every returned row is applied in turn. If more than one row comes back,
                        // later rows overwrite the fields that earlier rows set.
                        foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                        {
                            // The DataRow indexer returns DBNull for a null column, and
                            // DBNull.ToString() gives an empty string. A null column is therefore
                            // skipped and the control keeps its previous value, while a column
                            // absent from the table makes the indexer throw.
                            if (!string.IsNullOrEmpty(r["User_ID"].ToString()))
                            {
                                txtUserID.Text = r["User_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_CODE"].ToString()))
                            {
                                txtCode.Text = r["EMP_CODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_FIRSTNAME"].ToString()))
                            {
                                txtFirstName.Text = r["EMP_FIRSTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_LASTNAME"].ToString()))
                            {
                                txtLastName.Text = r["EMP_LASTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_FATHERNAME"].ToString()))
                            {
                                txtFatherName.Text = r["EMP_FATHERNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_DOB"].ToString()))
                            {
                                // Convert.ToDateTime returns a stored DateTime unchanged and
                                // parses a string with the current culture. Text that is not a
                                // date throws FormatException.
                                rdp_Dob.SelectedDate = Convert.ToDateTime(r["EMP_DOB"]);
                            }
                            if (!string.IsNullOrEmpty(r["EMP_JOINDATE"].ToString()))
                            {
                                rdp_Joindate.SelectedDate = Convert.ToDateTime(r["EMP_JOINDATE"]);
                            }
                            if (!string.IsNullOrEmpty(r["GEN_ID"].ToString()))
                            {
                                // The value must equal one of the GEN_ID values bound by GetGender
                                // for an item to be selected.
                                rcb_Gender.SelectedValue = r["GEN_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["MAT_ID"].ToString()))
                            {
                                rcb_MaritalStatus.SelectedValue = r["MAT_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_BIRTHPLACE"].ToString()))
                            {
                                txtBirthPalce.Text = r["EMP_BIRTHPLACE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["REL_ID"].ToString()))
                            {
                                rcb_Religion.SelectedValue = r["REL_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_PEMADDRESS"].ToString()))
                            {
                                txtPerAddress.Text = r["EMP_PEMADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_PRTADDRESS"].ToString()))
                            {
                                txtCurrent.Text = r["EMP_PRTADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_PHONE"].ToString()))
                            {
                                txtResidence.Text = r["EMP_PHONE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_CELL"].ToString()))
                            {
                                txtCell.Text = r["EMP_CELL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_EMAIL"].ToString()))
                            {
                                txtEmail.Text = r["EMP_EMAIL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_NIC"].ToString()))
                            {
                                EMP_NIC.Text = r["EMP_NIC"].ToString();
                            }
                            // The NIC issue and expiry dates are filled independently, so a record
                            // with only an issue date leaves the expiry picker as it was.
                            if (!string.IsNullOrEmpty(r["EMP_NICISSUEDATE"].ToString()))
                            {
                                rdp_CnicIssue.SelectedDate = Convert.ToDateTime(r["EMP_NICISSUEDATE"]);
                            }
                            if (!string.IsNullOrEmpty(r["EMP_NICEXPIRYDATE"].ToString()))
                            {
                                rdp_ExpiryDate.SelectedDate = Convert.ToDateTime(r["EMP_NICEXPIRYDATE"]);
                            }
                            if (!string.IsNullOrEmpty(r["EMP_EOBI"].ToString()))
                            {
                                txtEobi.Text = r["EMP_EOBI"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_NTN"].ToString()))
                            {
                                txtNtn.Text = r["EMP_NTN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_SSN"].ToString()))
                            {
                                txtSsn.Text = r["EMP_SSN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_MEDICALNUMBER"].ToString()))
                            {
                                txtMedicalnumber.Text = r["EMP_MEDICALNUMBER"].ToString();
                            }
                            // The mailing address code picks one of two radio buttons. For
                            // example, "1" checks rdbPrmAsMailingAddress and "0" checks
                            // rdbPreMailingAddress, while any other non-empty value such as "2"
                            // changes neither.
                            if (!string.IsNullOrEmpty(r["EMP_MAILINGADDRESS"].ToString()))
                            {
                                if (r["EMP_MAILINGADDRESS"].ToString() == "1")
                                    rdbPrmAsMailingAddress.Checked = true;
                                else if (r["EMP_MAILINGADDRESS"].ToString() == "0")
                                    rdbPreMailingAddress.Checked = true;
                            }
                            // City, country, blood group, leave group and access group selections
                            // each rely on their matching Get method's list, since SelectedValue
                            // is compared with the bound id values.
                            if (!string.IsNullOrEmpty(r["CTY_ID"].ToString()))
                            {
                                rcb_City.SelectedValue = r["CTY_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["CON_ID"].ToString()))
                            {
                                rcb_Country.SelectedValue = r["CON_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["BLG_ID"].ToString()))
                            {
                                cbbloodgr.SelectedValue = r["BLG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["LVG_ID"].ToString()))
                            {
                                rcb_LeaveGroup.SelectedValue = r["LVG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["ACG_ID"].ToString()))
                            {
                                rcb_AccessGroup.SelectedValue = r["ACG_ID"].ToString();
                            }

                            if (!string.IsNullOrEmpty(r["EMP_EOBIJOINDATE"].ToString()))
                                rdp_EobiDate.SelectedDate = Convert.ToDateTime(r["EMP_EOBIJOINDATE"]);
                            if (!string.IsNullOrEmpty(r["EMP_EOBI"].ToString()))
                                txtEobi.Text = r["EMP_EOBI"].ToString();
                            // Flags work differently from text fields. "1" checks the box and
                            // every other value clears it, including an empty or null one, so a
                            // missing flag resets the checkbox instead of leaving its earlier
                            // state.
                            if (r["EMP_EOBI_MEMBER"].ToString() == "1")
                                chk_EOBI.Checked = true;
                            else
                                chk_EOBI.Checked = false;

                            // The SESSI join date fills rdp_SSNDate, and membership comes from
                            // EMP_SESSI_MEMBER. Both are paired with the SSN number text.
                            if (!string.IsNullOrEmpty(r["EMP_SESSI_JOINDATE"].ToString()))
                                rdp_SSNDate.SelectedDate = Convert.ToDateTime(r["EMP_SESSI_JOINDATE"]);
                            if (!string.IsNullOrEmpty(r["EMP_SSN"].ToString()))
                                txtSsn.Text = r["EMP_SSN"].ToString();
                            if (r["EMP_SESSI_MEMBER"].ToString() == "1")
                                chk_SSN.Checked = true;
                            else
                                chk_SSN.Checked = false;
                            // An insurance flag of "1" checks chk_InsuranceMem. For example, "0"
                            // or a null column leaves it unchecked.
                            if (r["EMP_INSURANCE"].ToString() == "1")
                                chk_InsuranceMem.Checked = true;
                            else
                                chk_InsuranceMem.Checked = false;
                            if (!string.IsNullOrEmpty(r["EMP_WWID"].ToString()))
                            {
                                txtWWID.Text = r["EMP_WWID"].ToString();
                            }
                            // The probation period is shown as the stored text, with no conversion
                            // to a number.
                            if (!string.IsNullOrEmpty(r["EMP_PROBATION_PERIOD"].ToString()))
                            {
                                txtProbation.Text = r["EMP_PROBATION_PERIOD"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["EMP_APPOINTMENTDATE"].ToString()))
                            {
                                rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(r["EMP_APPOINTMENTDATE"]);
                            }
                            // EMP_JOINDATENEW fills the confirmation date picker, not
                            // rdp_Joindate, which was already set from EMP_JOINDATE.
                            if (!string.IsNullOrEmpty(r["EMP_JOINDATENEW"].ToString()))
                            {
                                rdp_Confirmationdate.SelectedDate = Convert.ToDateTime(r["EMP_JOINDATENEW"]);
                            }
                            // The contractual and outsource flags are read separately, so a row
                            // with both set to "1" checks both boxes.
                            if (r["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                                chk_ContractualEmployee.Checked = true;
                            else
                                chk_ContractualEmployee.Checked = false;
                            if (r["EMP_OUTSOURCE_TAG"].ToString() == "1")
                                chk_OutsourceEmployee.Checked = true;
                            else
                                chk_OutsourceEmployee.Checked = false;
                            // The contract start and end dates are filled regardless of the
                            // contractual flag, so a date present in the row shows even when
                            // chk_ContractualEmployee is cleared.
                            if (!string.IsNullOrEmpty(r["EMP_CONTRACT_START_DATE"].ToString()))
                            {
                                rdp_ContractStartDate.SelectedDate = Convert.ToDateTime(r["EMP_CONTRACT_START_DATE"]);
                            }
                            if (!string.IsNullOrEmpty(r["EMP_CONTRACT_END_DATE"].ToString()))
                            {
                                rdp_ContractEndDate.SelectedDate = Convert.ToDateTime(r["EMP_CONTRACT_END_DATE"]);
                            }

                            // The multiple-bank flag follows the same rule as the other flags:
                            // only "1" checks it.
                            if (r["EMP_MULTI_BANK"].ToString() == "1")
                                chk_MultipleBank.Checked = true;
                            else
                                chk_MultipleBank.Checked = false;
                            if (!string.IsNullOrEmpty(r["EMP_BANK_ACCOUNT"].ToString()))
                            {
                                txt_BankAccountNo.Text = r["EMP_BANK_ACCOUNT"].ToString();
                            }
                            if (!string.IsNullOrEmpty(r["BNK_ID"].ToString()))
                            {
                                // BNK_ID is matched against rdc_BankBranchId's item values. None
                                // of the Get methods in this class bind that control.
                                rdc_BankBranchId.SelectedValue = r["BNK_ID"].ToString();
                            }

                        }
                    }
        }
    }
}
