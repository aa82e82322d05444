/*
 * Records an employee's clearance. The user picks the employee in txt_CardNo, the page fills
 * read-only detail fields from that employee's record, and the user then selects in lsbEmployee
 * the entries against which clearance rows are created. Page_Load runs only on the first request:
 * it loads the reason list, the list box and the combo, then locks the detail fields. Picking in
 * the combo reloads the list box, removes the chosen employee from it and calls SearchCriteria,
 * which looks the employee up and stores the result and the field values in
 * CommonMethods.UserContext. Saving validates the form, inserts one clearance for each selected
 * entry not already recorded, sends mail when the record lookup returns a message, and then resets
 * the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using System.Text;


namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class EmployeeClearance : BaseClass
           
    {
       

        
        #region EventHandling

        protected void Page_Load(object sender, EventArgs e)
        {
            
            // Postbacks return at once, so the lists keep their items and the fields stay
            // read-only only through view state.
            if (this.Page.IsPostBack) return;
            OnLoad();
            PopulateForm();
            MakeControlsReadonly();
        }


        /// <summary>
        /// Validation failures arrive here as exceptions, so their text goes to the user the same
        /// way as back-end errors.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateControls();

                SaveRecord();
                
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // When GetExceptionMessage gives no mapped text, the raw message is shown and cut
                // to its first 100 characters.
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if(lblMessage.Text.Length>100)
                        lblMessage.Text = lblMessage.Text.Substring(0, 100);

                }
            }
        }

        protected void txt_CardNo_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {

            try
            {
                // The list box is refilled before the chosen employee is removed, so an employee
                // removed on an earlier pick comes back.
                FillDataGridWithAllEmp();
                string empCode = string.Empty;
                if (txt_CardNo.Text.Length > 0)
                {
                    // The employee code sits in square brackets in the combo text. For "Ali Raza
                    // [E105]" with '[' at index 9, start is 10 and end is 14, so empCode is
                    // "E105". With no '[' at all, start is 0; if there is also no ']', end is -1
                    // and the whole text becomes the code.
                    int start = txt_CardNo.Text.IndexOf("[") + 1;
                    int end = txt_CardNo.Text.IndexOf("]", start);

                    if (start < 0)
                    {
                    }
                    else if (end < 0)
                    {
                        empCode = txt_CardNo.Text;                       
                    }
                    else
                    {
                        empCode = txt_CardNo.Text.Substring(start, end - start);                       
                    }
                }

                // Selects the item whose text matches what was typed or picked. The lookup by
                // value uses empCode, while the combo's values are full names.
                RadComboBoxItem item = txt_CardNo.FindItemByText(txt_CardNo.Text);
                if (item != null)
                {
                    item.Selected = true;
                    int index = txt_CardNo.FindItemIndexByValue(empCode);
                    txt_CardNo.SelectedIndex = index;
                    txt_CardNo.SelectedValue = empCode;
                } 

                // Walks backwards so RemoveAt does not shift entries that are still to be checked.
                // Every entry whose text contains empCode is removed, so the employee cannot be
                // cleared against themselves.
                for (int i = lsbEmployee.Items.Count - 1; i >= 0; --i)
                {
                    string employeeName = lsbEmployee.Items[i].ToString();
                    if (employeeName.Contains(empCode))
                    {
                        lsbEmployee.Items.RemoveAt(i);
                    }
                }
                
                SearchCriteria();

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // This path cuts the raw message to 60 characters, unlike the 100 used when
                    // saving.
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);

                }
            }
        }


        #endregion

        #region Methods
        /// <summary>
        /// Finds the employee named in the combo, fills the detail fields from the record, and
        /// stores the result and the field values in CommonMethods.UserContext.
        /// </summary>
        private void SearchCriteria()
        {

            string empCode = string.Empty;
            if (txt_CardNo.Text.Length > 0)
            {
                int start = txt_CardNo.Text.IndexOf("[") + 1;
                int end = txt_CardNo.Text.IndexOf("]", start);

                if (start < 0)
                {
                }
                else if (end < 0)
                {
                    empCode = txt_CardNo.Text;
                }
                else
                {
                    empCode = txt_CardNo.Text.Substring(start, end - start);
                }
            }
            
            string fName = string.Empty;
            string cnic = string.Empty;
            string city = string.Empty;
            StringBuilder strbld = new StringBuilder();

            if (!string.IsNullOrEmpty(txt_CardNo.Text)) 
                strbld.Append(" Emp.EMP_CODE='" + empCode.Replace("'", "''") + "' AND ");

            IBLEmployee objEmp = SetupBLFactory.GetEmployee();
            IEnvelope newEnvelope = new Envelope();
            DataSet dsEmployee = new DataSet();

            // An empty combo means no criterion is built, and every employee is loaded through
            // GetAllDataByTables instead.
            if (!(strbld.Length > 0))
                dsEmployee = (DataSet)objEmp.GetAllDataByTables().GetMaster();
            else if (strbld.Length > 5)
            {
                // Removes 4 of the 5 characters of the trailing " AND ", leaving a space. For "
                // Emp.EMP_CODE='E105' AND " this gives " Emp.EMP_CODE='E105' ", which is passed as
                // the criterion.
                strbld = strbld.Remove(strbld.Length - 5, 4);
                newEnvelope.SetMaster(strbld.ToString());
                dsEmployee = (DataSet)objEmp.GetEmpByCriteria(newEnvelope).GetMaster();

            }
            if (dsEmployee != null)
            {
                if (dsEmployee.Tables.Count > 0)
                {
                    if (dsEmployee.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsEmployee.Tables[0].Rows)
                        {
                            {
                                // The fields are filled whenever the combo text is not empty. Each
                                // row overwrites the last one, so with several rows the fields
                                // show the final row, and the combo text is replaced by that row's
                                // bare EMP_CODE.
                                if (txt_CardNo.Text!="" || txt_CardNo.Text!= string.Empty)
                                {
                                    txt_CardNo.Text = row["EMP_CODE"].ToString();
                                    txt_EmpName.Text = row["EMP_FIRSTNAME"].ToString() + " " + row["EMP_LASTNAME"].ToString(); 
                                    txt_Designation.Text = row["DSG_TITLE"].ToString();
                                    txt_Department.Text = row["DPT_TITLE"].ToString();                                    
                                    txtEmpNic.Text = row["EMP_NIC"].ToString();
                                    txt_City.Text = row["CTY_TITLE"].ToString();
                                    txt_Country.Text = row["CON_TITLE"].ToString();
                                    // Convert.ToDateTime throws on an empty or null join date, and
                                    // the change handler then shows that error.
                                    rdpEmpJoiningDate.SelectedDate = Convert.ToDateTime(row["EMP_JOINDATE"].ToString());
                                   
                                }
                                else
                                {
                                    txt_CardNo.Text = string.Empty;
                                    txt_EmpName.Text = string.Empty;                                    
                                    txt_Designation.Text = string.Empty;
                                    txt_Department.Text = string.Empty;
                                    txtEmpNic.Text = string.Empty;
                                    txt_City.Text = string.Empty;
                                    txt_Country.Text = string.Empty;
                                    rdpEmpJoiningDate.SelectedDate = null;
                                    
                                }
                            }

                        }

                    }
                    else
                    {
                        // No matching employee clears every detail field, including the combo
                        // text.
                        txt_CardNo.Text = string.Empty;
                        txt_EmpName.Text = string.Empty;
                       
                        txt_Designation.Text = string.Empty;
                        txt_Department.Text = string.Empty;
                        txtEmpNic.Text = string.Empty;
                        txt_City.Text = string.Empty;
                        txt_Country.Text = string.Empty;
                        rdpEmpJoiningDate.SelectedDate = null;
                       
                    }

                }
            }
            // Saves the DataSet and the displayed values in the user context, where other code can
            // read them; a null DataSet is stored as is.
            CommonMethods.UserContext.EmpListingDS = dsEmployee;
            CommonMethods.UserContext.CodeListing = txt_CardNo.Text;
            CommonMethods.UserContext.FNameListing = txt_EmpName.Text;
            CommonMethods.UserContext.CnicListing = txtEmpNic.Text;
            CommonMethods.UserContext.CityListing = txt_City.Text;
            CommonMethods.UserContext.CountryListing = txt_Country.Text;

        }

        private void FillDataGridWithAllEmp()
        {
            IBLEmployeeClearance BLClearanceForm = CorespondenceBLFactory.getClearanceForm();
            EmployeeClearanceSchema schClearanceForm = new EmployeeClearanceSchema();
            IEnvelope newEnvelope = new Envelope();
            DataSet dsClearanceForm = new DataSet();

            // Loads all employees for the list box, shown by EMP_FULLNAME only; the codes used
            // later are parsed from that text.
            dsClearanceForm = (DataSet)BLClearanceForm.GetAllEmpWithDept(newEnvelope).GetMaster();

            lsbEmployee.DataSource = dsClearanceForm;
            lsbEmployee.DataTextField = "EMP_FULLNAME";
            lsbEmployee.DataBind();

        }
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Employee Clearance";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // Unlike WorkFlowAssignments, S is required here: a missing S makes ToString throw,
            // and a value that is not an integer makes int.Parse throw.
            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(Master, 4);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }


        /// <summary>
        /// The combo is bound last. It lists the same EMP_FULLNAME text as both value and display
        /// text.
        /// </summary>
        private void PopulateForm()
        {
            GetReasonForLeaving(); 
            FillDataGridWithAllEmp();
            GetAllEmployeeCodes();
        }

        private void GetAllEmployeeCodes()
        {
            IBLEmployeeClearance BLClearanceForm = CorespondenceBLFactory.getClearanceForm();
            EmployeeClearanceSchema schClearanceForm = new EmployeeClearanceSchema();
            IEnvelope newEnvelope = new Envelope();
            DataSet dsClearanceForm = new DataSet();

            dsClearanceForm = (DataSet)BLClearanceForm.GetAllEmployeesBySearch(newEnvelope).GetMaster();

            txt_CardNo.DataSource = dsClearanceForm;
            txt_CardNo.DataValueField = "EMP_FULLNAME";
            txt_CardNo.DataTextField = "EMP_FULLNAME";
            txt_CardNo.DataBind();
        }
        private void GetReasonForLeaving()
        {
            IBLEmployeeClearance BLClearanceForm = CorespondenceBLFactory.getClearanceForm();
            EmployeeClearanceSchema schClearanceForm = new EmployeeClearanceSchema();
            IEnvelope newEnvelope = new Envelope();
            DataSet dsClearanceForm = new DataSet();

            dsClearanceForm = (DataSet)BLClearanceForm.GetReasonForLeavingBySearch(newEnvelope).GetMaster();

            ddl_ReasonForLeaving.DataSource = dsClearanceForm;
            ddl_ReasonForLeaving.DataValueField = "cd_scode";
            ddl_ReasonForLeaving.DataTextField = "cd_sdesc";
            ddl_ReasonForLeaving.DataBind();
        }

        private void RefreshUrl()
        {
            // Reads both M and S from the query string, so after a save either value being absent
            // or not an integer throws inside SaveChanges_Click.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private void ValidateControls()
        {
            // Each check throws the first failure it finds, and SaveChanges_Click shows that
            // message; later checks are not reached.
            if (txt_CardNo.Text == string.Empty)
                throw new Exception("Please Enter Card No");
            if (!(Rdp_LastWorkingDay.SelectedDate.HasValue))
                throw new Exception("Please Select Last Working Day");
            if (txtEmpNic.Text == string.Empty)
                throw new Exception("Employee NIC Cannot be Empty");           
            if (!(Rdp_ResignationDate.SelectedDate.HasValue))
                throw new Exception("Please Select Resignation Date");
            // At least one list box entry must be selected. The collected items serve only for
            // this count.
            ListItemCollection items = lsbEmployee.Items;
            ListItemCollection selected = new ListItemCollection();
            ListItem[] selArray = new ListItem[items.Count];
            foreach (ListItem item in items)
            {
                if (item.Selected)
                {
                    selected.Add(item);
                }
            }
            if (selected.Count > 0)
            {

            }
            else
            { 
                throw new Exception("Please Select Atleast One Employee"); 
            }
        }
     
        private void SaveRecord()
        {
            IBLEmployeeClearance BLClearanceForm = CorespondenceBLFactory.getClearanceForm();
            EmployeeClearanceSchema schClearanceForm = new EmployeeClearanceSchema();
            IEnvelope newEnvelope = new Envelope();
            int recordAffected = 0;

            // The combo text is saved as Emp_Code. After a lookup this is the bare code that
            // SearchCriteria wrote back, not the bracketed display text.
            schClearanceForm.Emp_Code = txt_CardNo.Text;
            // Clr_ID is generated once and the same schema object is reused, so every insert made
            // in one save carries the same Clr_ID.
            schClearanceForm.Clr_ID = Guid.NewGuid().ToString();
            schClearanceForm.ClrCreatedBy = CommonMethods.UserContext.EmployeeCode;
            schClearanceForm.ClrCreatedwhen = System.DateTime.Now;
            schClearanceForm.ClrDate = DateTime.Now.Date;
            schClearanceForm.ClrLstDay = Convert.ToDateTime(Rdp_LastWorkingDay.SelectedDate);
            schClearanceForm.ClrResignationDate = Convert.ToDateTime(Rdp_ResignationDate.SelectedDate);
            schClearanceForm.ClrReason = ddl_ReasonForLeaving.SelectedValue.ToString();
            // ClrNtcPperiod holds 1 when the box is checked and 0 otherwise.
            if (chk_WithoutNoticePeriod.Checked)
            {
                schClearanceForm.ClrNtcPperiod = 1;
            }
            else
            {
                schClearanceForm.ClrNtcPperiod = 0;
            }
       
            

            ListItemCollection items = lsbEmployee.Items;
            ListItem[] selArray = new ListItem[items.Count];
            int sl = 0;
            foreach (ListItem item in items)
            {
                if (item.Selected)
                {
                    // Takes the code between the brackets in the entry text. An entry with no ']'
                    // makes Substring throw, and the save stops with that error.
                    int start = item.Text.IndexOf("[") + 1;
                    int end = item.Text.IndexOf("]", start);
                    string empCode = item.Text.Substring(start, end - start);

               // The inner loop runs once for each selected entry. With three entries selected,
               // each one goes through the duplicate check and insert three times; whether a later
               // pass inserts again depends on what CheckEmpClearanceByEmpCodeandEmpActCode
               // reports.
               for (int i = 1; i <= Enumerable.Count(lsbEmployee.GetSelectedIndices()); i++)
               {
                        string employeeCode = txt_CardNo.Text;
                         bool duplicateClearance = BLClearanceForm.CheckEmpClearanceByEmpCodeandEmpActCode(employeeCode, empCode);

                         if (duplicateClearance)
                         {
                         }
                         else
                         {
                            schClearanceForm.EmpAct_Code = empCode;
                            newEnvelope.SetMaster(schClearanceForm);
                            // The insert count is stored but not checked, so the success message
                            // below appears whatever it is.
                            recordAffected = BLClearanceForm.Insert(newEnvelope);


                            // The envelope's ID is set to the selected entry's code, and the
                            // lookup's Message decides whether mail is sent. A non-empty message
                            // goes to EmailSendForClearance with status 0.
                            newEnvelope.ID = empCode;
                            IEnvelope Envlop = BLClearanceForm.GetByID(newEnvelope);
                            int status = 0;
                            if (Envlop.Message.ToString() != string.Empty)
                            {
                               
                               CommonMethods.EmailSendForClearance(status, Convert.ToString(empCode), Envlop.Message.ToString());
                            }
                            else
                            {
                            }    
                        

                            selArray[sl] = item;
                            sl++;
                        }

                    }

                }
            }

            // This point is reached only if no step above threw; then the page menus are rebuilt
            // from M and S and the form is cleared.
            imgsuccess.Visible = true;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Information);
            RefreshUrl();
            ResetControls();

        }

        private void MakeControlsReadonly()
        {
            // These fields are filled only by SearchCriteria, so they are locked against typing.
            txt_City.ReadOnly = true;
            txt_Department.ReadOnly = true;
            txt_Designation.ReadOnly = true;            
            txt_EmpName.ReadOnly = true;
            txtEmpNic.ReadOnly = true;
            txt_Country.ReadOnly = true;
            
            
        }
       
        /// <summary>
        /// Clears the inputs and reloads the reason list and the list box, so the entries removed
        /// for the chosen employee come back; the combo's item list is not rebound.
        /// </summary>
        private void ResetControls()
        {
            txt_CardNo.Text = string.Empty;
            txt_City.Text = string.Empty;
            txt_Country.Text = string.Empty;
            txt_Department.Text = string.Empty;
            txt_Designation.Text = string.Empty;                        
            txt_EmpName.Text = string.Empty;
            txtEmpNic.Text = string.Empty;
            GetReasonForLeaving(); 
            FillDataGridWithAllEmp();
            Rdp_LastWorkingDay.SelectedDate = null;
            Rdp_ResignationDate.SelectedDate = null;
            rdpEmpJoiningDate.SelectedDate = null;
            chk_WithoutNoticePeriod.Checked = false;
            
        }

        #endregion
    }
}
