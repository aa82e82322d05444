/*
 * Fills the employee form's lookup lists and copies one stored employee record into the form's
 * controls. Each of the eight Get methods asks a setup business-logic object for active records.
 * When a table comes back, it adds a placeholder row, sorts the table's default view by its code
 * column and binds the table to one combo box, with the title as text and the id as value.
 * SetValues then loads the employee whose id is in lblEmp_Id and fills text boxes, date pickers,
 * check boxes and radio buttons. It also sets the selected value of those same combo boxes, so the
 * lists need to be bound before it runs for each stored id to find its item. The methods keep no
 * state of their own beyond the page's controls.
 */
#region USING DIRECTIVES

using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        #region CONTROLS

        /// <summary>
        /// Binds rcb_Religion to the active religion records plus one placeholder row. The seven
        /// Get methods below repeat these steps with their own factory call, sort column and bound
        /// fields.
        /// </summary>
        private void GetReligion() 
        {
            IBLOperations _BLOperations = SetupBLFactory.GetReligion();
            
            IEnvelope _IEnvelope = new Envelope();

            // Only active records are requested. The master payload is cast to DataSet: a null
            // payload passes through as null, while a non-null payload that is not a DataSet
            // throws InvalidCastException here.
            DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
            // dv ends up pointing at the table's own DefaultView, so the sort below is applied to
            // the view that binding later uses, not to a separate copy.
            DataView dv = new DataView();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    // Both branches do the same thing, so the placeholder is added whether the
                    // table has rows or not. An empty result still binds a list holding just the
                    // placeholder.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows.Add fills the table's first three columns in order with these
                        // values. Which bound field shows "Please Select", and which holds the
                        // placeholder id, therefore depends on the column order of the returned
                        // table. A table with fewer than three columns makes this call throw.
                        ds.Tables[0].Rows.Add  ("11111111111","000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        // Binding a DataTable goes through its DefaultView, so this sort decides
                        // the list order. The placeholder's code "000" takes its place by that
                        // sort among the real codes, for example ahead of "001" when the codes
                        // compare as text.
                        dv.Sort = "REL_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "REL_CODE asc";
                    }                    
                }
            }


            // Tables[0] is read outside the null and count checks. A null DataSet, or one with no
            // tables, raises an exception here instead of binding an empty list.
            this.rcb_Religion.DataSource = ds.Tables[0];
            // Shown text comes from REL_TITLE and the item value from REL_ID. SetValues later
            // selects the employee's religion by REL_ID, so these field names must stay in step
            // with that column.
            this.rcb_Religion.DataTextField = "REL_TITLE";
            this.rcb_Religion.DataValueField = "REL_ID";
            this.rcb_Religion.DataBind();
        }

        /// <summary>
        /// Binds rcb_City the same way GetReligion binds its list. It orders by CTY_CODE and uses
        /// CTY_ID as the value that SetValues later matches against the employee's CTY_ID.
        /// </summary>
        private void GetCity()
        {
            IBLOperations _BLOperations = SetupBLFactory.GetCity();
            IEnvelope _IEnvelope = new Envelope();

            DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        // Setting Sort to a column the table lacks throws, so CTY_CODE has to be
                        // present in what GetAll returns for cities.
                        dv.Sort = "CTY_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "CTY_CODE asc";
                    }
                }
            }
            
            this.rcb_City.DataSource = ds.Tables[0];
            this.rcb_City.DataTextField = "CTY_TITLE";
            this.rcb_City.DataValueField = "CTY_ID";
            this.rcb_City.DataBind();
        }

        /// <summary>
        /// Fills rcb_Country with active countries plus the placeholder, sorted by CON_CODE. CON_ID
        /// becomes the item value so SetValues can select the employee's country by id.
        /// </summary>
        private void GetCountry()
        {
            IBLOperations _BLOperations = SetupBLFactory.GetCountry();            
            IEnvelope _IEnvelope = new Envelope();

            DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "CON_CODE asc";
                    }
                }
            }
            
            this.rcb_Country.DataSource = ds.Tables[0];
            this.rcb_Country.DataTextField = "CON_TITLE";
            this.rcb_Country.DataValueField = "CON_ID";
            this.rcb_Country.DataBind();
        }

        /// <summary>
        /// Binds the blood group list, cbbloodgr, with BLG_TITLE as text and BLG_ID as value. The
        /// row handling matches GetReligion, including adding the placeholder when no blood groups
        /// are active.
        /// </summary>
        private void GetBloodGroup()
        {
            IBLOperations _BLOperations = SetupBLFactory.GetBloodGroup();
            IEnvelope _IEnvelope = new Envelope();

            DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "BLG_CODE asc";
                    }
                }
            }
            this.cbbloodgr.DataSource = ds.Tables[0];
            this.cbbloodgr.DataTextField = "BLG_TITLE";
            this.cbbloodgr.DataValueField = "BLG_ID";
            this.cbbloodgr.DataBind();
        }

        /// <summary>
        /// Populates rcb_LeaveGroup from the active leave groups, sorted on LVG_CODE, so that
        /// SetValues can preselect the employee's LVG_ID.
        /// </summary>
        private void GetLeaveGroup()
        {
            IBLOperations _BLOperations = SetupBLFactory.GetLeaveGroup();
            IEnvelope _IEnvelope = new Envelope();

            DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "LVG_CODE asc";
                    }
                }
            }
            this.rcb_LeaveGroup.DataSource = ds.Tables[0];
            this.rcb_LeaveGroup.DataTextField = "LVG_TITLE";
            this.rcb_LeaveGroup.DataValueField = "LVG_ID";
            this.rcb_LeaveGroup.DataBind();
        }

        /// <summary>
        /// Applies the same lookup binding to rcb_AccessGroup, keyed on ACG_ID and ordered by
        /// ACG_CODE.
        /// </summary>
        private void GetAccessGroup()
        {
            IBLOperations _BLOperations = SetupBLFactory.GetAccessGroup();
            IEnvelope _IEnvelope = new Envelope();

            DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "ACG_CODE asc";
                    }
                }                
            }
            this.rcb_AccessGroup.DataSource = ds.Tables[0];
            this.rcb_AccessGroup.DataTextField = "ACG_TITLE";
            this.rcb_AccessGroup.DataValueField = "ACG_ID";
            this.rcb_AccessGroup.DataBind();
        }

        /// <summary>
        /// Binds rcb_MaritalStatus with MAT_TITLE as text and MAT_ID as value. The MAT_CODE sort
        /// sets the display order, including where the placeholder lands.
        /// </summary>
        private void GetMaritalStatus() 
        {
            IBLOperations _BLOperations = SetupBLFactory.GetMaritalStatus();
            IEnvelope _IEnvelope = new Envelope();

            DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
            DataView dv = new DataView();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";
                    }
                    else
                    {
                        ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                        dv = ds.Tables[0].DefaultView;
                        dv.Sort = "MAT_CODE asc";
                    }
                }                
            }
            this.rcb_MaritalStatus.DataSource = ds.Tables[0];
            this.rcb_MaritalStatus.DataTextField = "MAT_TITLE";
            this.rcb_MaritalStatus.DataValueField = "MAT_ID";
            this.rcb_MaritalStatus.DataBind();
        }

        /// <summary>
        /// Binds rcb_Gender, ordering by GEN_CODE and using GEN_ID as the value, which is the
        /// column SetValues reads to preselect the employee's gender.
        /// </summary>
        private void GetGender()
        {
            
                IBLOperations _BLOperations = SetupBLFactory.GetGender();

                IEnvelope _IEnvelope = new Envelope();

                DataSet ds = (DataSet)_BLOperations.GetAll(RecordStatus.Active).GetMaster();
                DataView dv = new DataView();

                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                            dv = ds.Tables[0].DefaultView;
                            dv.Sort = "GEN_CODE asc";
                        }
                        else
                        {
                            ds.Tables[0].Rows.Add("11111111111", "000", "Please Select");
                            dv = ds.Tables[0].DefaultView;
                            dv.Sort = "GEN_CODE asc";
                        }
                    }
                }
                this.rcb_Gender.DataSource = ds.Tables[0];
                this.rcb_Gender.DataTextField = "GEN_TITLE";
                this.rcb_Gender.DataValueField = "GEN_ID";
                this.rcb_Gender.DataBind();

            
        }

        /// <summary>
        /// Loads one employee and copies each column of the returned row into its control. Text and
        /// date fields are written only when the column is non-empty, so an empty column leaves
        /// whatever the control already held. The yes/no flags are always written.
        /// </summary>
        private void SetValues()
        {
            // The employee object comes from the same setup factory as the lookups. GetByID takes
            // the id wrapped in an envelope rather than as a plain string.
            IBLEmployee _IBlEmployee = SetupBLFactory.GetEmployee();
            IEnvelope _IEnvelope = new Envelope();

            EmployeeSchema _Schema = new EmployeeSchema();

            // The id is read from the label's text, so lblEmp_Id has to be filled before this
            // runs. The envelope carries it to GetByID as its master value.
            _IEnvelope.SetMaster(lblEmp_Id.Text);

            // The result comes back in the envelope's master slot, cast to DataSet like the lookup
            // calls. No control is touched when it is null, has no tables or has no rows.
            DataSet ds = (DataSet)_IBlEmployee.GetByID(_IEnvelope).GetMaster();

            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Every row is copied in turn, so with several rows the last one wins for
                        // each column it has a value in. For example, with rows A and B where B's
                        // EMP_CELL is empty, txtCell keeps A's number while txtCode shows B's
                        // code.
                        foreach (DataRow _DataRow in ds.Tables[0].Rows)
                        {
                            // ToString turns a DBNull column into an empty string, so this test
                            // skips both SQL NULLs and empty strings. A column missing from the
                            // table throws ArgumentException on the lookup instead.
                            if (!string.IsNullOrEmpty(_DataRow["User_ID"].ToString()))
                            {
                                txtUserID.Text = _DataRow["User_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_CODE"].ToString()))
                            {
                                txtCode.Text = _DataRow["EMP_CODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_FIRSTNAME"].ToString()))
                            {
                                txtFirstName.Text = _DataRow["EMP_FIRSTNAME"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_LASTNAME"].ToString()))
                            {
                                txtLastName.Text = _DataRow["EMP_LASTNAME"].ToString();
                            }

                            if (!string.IsNullOrEmpty(_DataRow["EMP_FATHERNAME"].ToString()))
                            {
                                txtFatherName.Text = _DataRow["EMP_FATHERNAME"].ToString();
                            }
                            // Convert.ToDateTime accepts a DateTime column directly. A non-empty
                            // string that is not a date raises FormatException, which stops the
                            // copy of every field after it.
                            if (!string.IsNullOrEmpty(_DataRow["EMP_DOB"].ToString()))
                            {
                                rdp_Dob.SelectedDate = Convert.ToDateTime(_DataRow["EMP_DOB"]);
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_JOINDATE"].ToString()))
                            {
                                rdp_Joindate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_JOINDATE"]);
                            }
                            // Selecting by id relies on GetGender having bound rcb_Gender first,
                            // since the value is matched against the GEN_ID values of that list.
                            if (!string.IsNullOrEmpty(_DataRow["GEN_ID"].ToString()))
                            {
                                rcb_Gender.SelectedValue = _DataRow["GEN_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["MAT_ID"].ToString()))
                            {
                                rcb_MaritalStatus.SelectedValue = _DataRow["MAT_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_BIRTHPLACE"].ToString()))
                            {
                                txtBirthPalce.Text = _DataRow["EMP_BIRTHPLACE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["REL_ID"].ToString()))
                            {
                                rcb_Religion.SelectedValue = _DataRow["REL_ID"].ToString();
                            }

                            if (!string.IsNullOrEmpty(_DataRow["EMP_PEMADDRESS"].ToString()))
                            {
                                txtPerAddress.Text = _DataRow["EMP_PEMADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_PRTADDRESS"].ToString()))
                            {
                                txtCurrent.Text = _DataRow["EMP_PRTADDRESS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_PHONE"].ToString()))
                            {
                                txtResidence.Text = _DataRow["EMP_PHONE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_CELL"].ToString()))
                            {
                                txtCell.Text = _DataRow["EMP_CELL"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_EMAIL"].ToString()))
                            {
                                txtEmail.Text = _DataRow["EMP_EMAIL"].ToString();
                            }

                            if (!string.IsNullOrEmpty(_DataRow["EMP_NIC"].ToString()))
                            {
                                EMP_NIC.Text = _DataRow["EMP_NIC"].ToString();
                            }

                            if (!string.IsNullOrEmpty(_DataRow["EMP_NICISSUEDATE"].ToString()))
                            {
                                rdp_CnicIssue.SelectedDate = Convert.ToDateTime(_DataRow["EMP_NICISSUEDATE"]);
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_NICEXPIRYDATE"].ToString()))
                            {
                                rdp_ExpiryDate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_NICEXPIRYDATE"]);
                            }
                            

                            if (!string.IsNullOrEmpty(_DataRow["EMP_EOBI"].ToString()))
                            {
                                txtEobi.Text = _DataRow["EMP_EOBI"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_NTN"].ToString()))
                            {
                                txtNtn.Text = _DataRow["EMP_NTN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_SSN"].ToString()))
                            {
                                txtSsn.Text = _DataRow["EMP_SSN"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_MEDICALNUMBER"].ToString()))
                            {
                                txtMedicalnumber.Text = _DataRow["EMP_MEDICALNUMBER"].ToString();
                            }

                            if (!string.IsNullOrEmpty(_DataRow["EMP_MAILINGADDRESS"].ToString()))
                            {
                                // Only "1" and "0" choose a radio button. "1" checks
                                // rdbPrmAsMailingAddress, "0" checks rdbPreMailingAddress, and any
                                // other value leaves both as they were.
                                if (_DataRow["EMP_MAILINGADDRESS"].ToString() == "1")
                                    rdbPrmAsMailingAddress.Checked = true;
                                else if (_DataRow["EMP_MAILINGADDRESS"].ToString() == "0")
                                    rdbPreMailingAddress.Checked = true;
                            }
                            // The city, country, blood group, leave group and access group ids
                            // below are matched the same way, against the values bound by their
                            // Get methods.
                            if (!string.IsNullOrEmpty(_DataRow["CTY_ID"].ToString()))
                            {
                                rcb_City.SelectedValue = _DataRow["CTY_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["CON_ID"].ToString()))
                            {
                                rcb_Country.SelectedValue = _DataRow["CON_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["BLG_ID"].ToString()))
                            {
                                cbbloodgr.SelectedValue = _DataRow["BLG_ID"].ToString();
                            }

                            if (!string.IsNullOrEmpty(_DataRow["LVG_ID"].ToString()))
                            {
                                rcb_LeaveGroup.SelectedValue = _DataRow["LVG_ID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["ACG_ID"].ToString()))
                            {
                                rcb_AccessGroup.SelectedValue = _DataRow["ACG_ID"].ToString();
                            }


                            //EMP_EOBIJOINDATECheck

                            if (!string.IsNullOrEmpty(_DataRow["EMP_EOBIJOINDATE"].ToString()))
                                rdp_EobiDate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_EOBIJOINDATE"]);
                            if (!string.IsNullOrEmpty(_DataRow["EMP_EOBI"].ToString()))
                                txtEobi.Text = _DataRow["EMP_EOBI"].ToString();
                            // Unlike the text fields, each flag is always written. "1" checks the
                            // box, and anything else, including an empty or NULL column, clears
                            // it, so a check left from earlier does not survive a reload.
                            if (_DataRow["EMP_EOBI_MEMBER"].ToString() == "1")
                                chk_EOBI.Checked = true;
                            else
                                chk_EOBI.Checked = false;
                            //Sessi 
                            if (!string.IsNullOrEmpty(_DataRow["EMP_SESSI_JOINDATE"].ToString()))
                                rdp_SSNDate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_SESSI_JOINDATE"]);
                            if (!string.IsNullOrEmpty(_DataRow["EMP_SSN"].ToString()))
                                txtSsn.Text = _DataRow["EMP_SSN"].ToString();
                            if (_DataRow["EMP_SESSI_MEMBER"].ToString() == "1")
                                chk_SSN.Checked = true;
                            else
                                chk_SSN.Checked = false;
                          
                            if (_DataRow["EMP_INSURANCE"].ToString() == "1")
                                chk_InsuranceMem.Checked = true;
                            else
                                chk_InsuranceMem.Checked = false;


                            if (!string.IsNullOrEmpty(_DataRow["EMP_WWID"].ToString()))
                            {
                                txtWWID.Text = _DataRow["EMP_WWID"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_PROBATION_PERIOD"].ToString()))
                            {
                                txtProbation.Text = _DataRow["EMP_PROBATION_PERIOD"].ToString();
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_APPOINTMENTDATE"].ToString()))
                            {
                                rdp_Appointmentdate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_APPOINTMENTDATE"]);
                            }

                            // EMP_JOINDATENEW fills the confirmation date picker. The appointment
                            // and join date pickers are filled from their own columns,
                            // EMP_APPOINTMENTDATE and EMP_JOINDATE.
                            if (!string.IsNullOrEmpty(_DataRow["EMP_JOINDATENEW"].ToString()))
                            {
                                rdp_Confirmationdate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_JOINDATENEW"]);
                            }

                            // The contractual and outsource flags are independent check boxes, so
                            // both can be checked from the same row.
                            if (_DataRow["EMP_CONTRACTUAL_TAG"].ToString() == "1")
                                chk_ContractualEmployee.Checked = true;
                            else
                                chk_ContractualEmployee.Checked = false;
                            if (_DataRow["EMP_OUTSOURCE_TAG"].ToString() == "1")
                                chk_OutsourceEmployee.Checked = true;
                            else
                                chk_OutsourceEmployee.Checked = false;  
                                                       
                            // Start and end dates are set separately, each only when its column
                            // has a value. A row with just a start date leaves the end picker
                            // unchanged.
                            if (!string.IsNullOrEmpty(_DataRow["EMP_CONTRACT_START_DATE"].ToString()))
                            {
                                rdp_ContractStartDate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_CONTRACT_START_DATE"]);
                            }
                            if (!string.IsNullOrEmpty(_DataRow["EMP_CONTRACT_END_DATE"].ToString()))
                            {
                                rdp_ContractEndDate.SelectedDate = Convert.ToDateTime(_DataRow["EMP_CONTRACT_END_DATE"]);
                            }
                            
                            


                            //chk_MultipleBank

                            if (_DataRow["EMP_MULTI_BANK"].ToString() == "1")
                                chk_MultipleBank.Checked = true;
                            else
                                chk_MultipleBank.Checked = false;
                            // The single account number is loaded whatever the multi-bank flag
                            // says. That flag only sets chk_MultipleBank.
                            if (!string.IsNullOrEmpty(_DataRow["EMP_BANK_ACCOUNT"].ToString()))
                            {
                                txt_BankAccountNo.Text = _DataRow["EMP_BANK_ACCOUNT"].ToString();
                            }

                            // BNK_ID selects an item in rdc_BankBranchId, which none of the Get
                            // methods here binds. Its items have to be in place before this runs
                            // for the id to match an item.
                            if (!string.IsNullOrEmpty(_DataRow["BNK_ID"].ToString()))
                            {
                                rdc_BankBranchId.SelectedValue = _DataRow["BNK_ID"].ToString();
                            }
                        }
                    }
                }
            }
        }

        #endregion

    
    }
}
