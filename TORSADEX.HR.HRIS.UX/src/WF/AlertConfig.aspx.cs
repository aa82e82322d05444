/*
 * Drives a web form that creates or edits one alert configuration: a title, a message, a date
 * range, a lead-time unit and count, a delivery type, the entity and field it watches, an admin
 * email, and two lists of recipients and implementers chosen either as employee groups or as
 * single employees. On first load the page fills both lists with active groups. When the ALCID
 * query value is neither "0" nor empty, it loads that alert through BindData and relabels the save
 * button to "Save", and that button text later decides between Insert and Edit. SaveAlertConfig
 * gathers the form into a master schema plus a mixed detail list, expanding selected groups into
 * their member employees, and sends both in one envelope to the alert business layer. Errors from
 * each handler surface in lblMessage through its catch block.
 */
namespace TORSADEX.HR.HRIS.UX.WF
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Data;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using Telerik.Web.UI;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using TORSADEX.HR.HRIS.PROFILE.CORE;
    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

    public partial class AlertConfig : BaseClass
    {
        private string root = System.Web.VirtualPathUtility.ToAbsolute("~");


        /// <summary>
        /// Start date of the last save attempt, kept in view state so CheckValidDateAlert can read
        /// it. The property is stored under the key "thisDate2" and Date2
        /// under "thisDate1", so any other code that reads these keys directly must use them as
        /// they are.
        /// </summary>
        public DateTime Date1
        {
            get { return (DateTime)(ViewState["thisDate2"]); }
            set { ViewState["thisDate2"] = value; }
        }

        /// <summary>
        /// Holds the expiry date and is paired with Date1 for CheckValidDateAlert. Reading it
        /// before any assignment casts a null view-state entry to DateTime and throws.
        /// </summary>
        public DateTime Date2
        {
            get { return (DateTime)(ViewState["thisDate1"]); }
            set { ViewState["thisDate1"] = value; }
        }


        #region - Event Handlers -

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request builds the page. On postbacks the lists and combos keep their
            // own state, and binding them again here would replace their items and drop the user's
            // selections.
            if (IsPostBack == false)
            {
                OnLoad();
                // Both lists start in group mode. BindData relies on the recipient and implement
                // lists already holding the group items before it marks the saved groups as
                // selected.
                GetRecipientGroups();
                GetImplementGroups();

                // ALCID is read without a null check, so the query string must carry it. "0" keeps
                // the page in add mode, as does an empty value, and any other value is treated as
                // the id of an existing alert.
                if (Request.QueryString["ALCID"].ToString() != "0")
                {
                    if (string.IsNullOrEmpty(Request.QueryString["ALCID"].ToString()) == false)
                    {
                        // Changing the button text is what switches SaveAlertConfig from Insert to
                        // Edit. HAlertId keeps the id across postbacks so that Edit can put it on
                        // the schema.
                        btnSave.Text = "Save";
                        imgedit.Src = "../images/tools-icon-3.png";
                        HAlertId.Value = Request.QueryString["ALCID"].ToString();
                        BindData(HAlertId.Value);
                    }
                }
                UXUtilities.Refresh(btnSave);
            }

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // A failure anywhere in validation or saving lands in the catch below and is shown
            // instead of a success message. This includes the exceptions SaveAlertConfig throws
            // for empty selections and the one CheckValidDateAlert throws.
            try
            {
                // The dates are checked first, when both are picked, so an invalid range is not
                // saved.
                if (rdtStartDate.SelectedDate != null && rdtExpiryDate.SelectedDate != null)
                {
                    // Both view-state dates are written before the comparison because
                    // CheckValidDateAlert reads them, not the pickers. For example, start 10 March
                    // and expiry 5 March give a positive Compare, and the save is skipped.
                    Date1 = rdtStartDate.SelectedDate.Value;
                    Date2 = rdtExpiryDate.SelectedDate.Value;
                    CheckValidDateAlert();
                }
                // When either date is missing no range check runs, and SaveAlertConfig stores only
                // the dates that were picked.
                SaveAlertConfig();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage may map the raw text to another message. When it returns
                // null the raw text is shown cut to its first 60 characters, so a 75-character
                // message loses its last 15.
                string ex1 = Utilities.GetExceptionMessage(ex.Message);
                if (ex1 != null)
                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        protected void ddlAlertOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 does not load fields, so ddlField keeps whatever items it held before.
                // Any other choice replaces them with the fields of the chosen entity.
                if (ddlAlertOn.SelectedIndex > 0)
                    GetFields(ddlAlertOn.SelectedValue);

                // For value "4" the implement rows are hidden, which matches SaveAlertConfig
                // skipping implement data for that value. BindData applies the same hiding when it
                // loads such an alert.
                if (ddlAlertOn.SelectedValue == "4")
                {
                    trImplement.Style["display"] = "none";
                    trImplementRadios.Style["display"] = "none";
                }
                else
                {
                    trImplement.Style["display"] = "";
                    trImplementRadios.Style["display"] = "";
                }

                ddlAlertOn.Focus();
            }
            catch (Exception ex)
            {
                // Same error display as btnSave_Click: the mapped message if GetExceptionMessage
                // gives one, otherwise the raw text cut to 60 characters.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string ex1 = Utilities.GetExceptionMessage(ex.Message);
                if (ex1 != null)
                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }


        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The session entry "User" must be a string dictionary with a "Token" key. If it
                // is missing, the cast or lookup throws and the message is shown instead of
                // leaving the page.
                string token = ((Dictionary<string, string>)System.Web.HttpContext.Current.Session["User"])["Token"];
                // M and S are forwarded as they arrived, together with ClickTag=1 and the session
                // token as sys.
                this.Response.Redirect("AlertConfigListing.aspx?ClickTag=1&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        protected void rdbGroupRecipient_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each switch binds lsbRecipient from scratch, so items selected in the other mode
                // are dropped.
                if (rdbGroupRecipient.Checked == true)
                    GetRecipientGroups();
                else
                    GetAllEmployeesForRecipient();
                lsbRecipient.Focus();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string ex1 = Utilities.GetExceptionMessage(ex.Message);
                if (ex1 != null)
                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        protected void rdbEmpRecipient_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirror of rdbGroupRecipient_CheckedChanged. If both handlers run in one
                // postback, each binds the list that matches the checked radio, so the result is
                // the same.
                if (rdbEmpRecipient.Checked == true)
                    GetAllEmployeesForRecipient();
                else
                    GetRecipientGroups();
                lsbRecipient.Focus();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string ex1 = Utilities.GetExceptionMessage(ex.Message);
                if (ex1 != null)
                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }


        protected void rdbGroupImplement_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same switching for the implement list: groups when the group radio is checked,
                // otherwise employees, with earlier selections lost on each rebind.
                if (rdbGroupImplement.Checked == true)
                    GetImplementGroups();
                else
                    GetAllEmployeesForImplement();
                lsbImplement.Focus();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string ex1 = Utilities.GetExceptionMessage(ex.Message);
                if (ex1 != null)
                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }

        protected void rdbEmpImplement_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbEmpImplement.Checked == true)
                    GetAllEmployeesForImplement();
                else
                    GetImplementGroups();
                lsbImplement.Focus();
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string ex1 = Utilities.GetExceptionMessage(ex.Message);
                if (ex1 != null)
                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    if (lblMessage.Text.Length > 60)
                        lblMessage.Text = lblMessage.Text.Substring(0, 60);
                }
            }
        }


        #endregion

        #region - Private Methods -

        /// <summary>
        /// Prepares the master page for this form. It sets the heading, makes the content column
        /// visible, highlights the menu from the S query value and passes an empty message to the
        /// label.
        /// </summary>
        private void OnLoad()
        {
            // Both FindControl lookups expect the master page to have these controls. A missing
            // one returns null and the next line throws.
            HtmlGenericControl _contTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            _contTitle.InnerText = "Alert Configuration";

            HtmlGenericControl _cont = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            _cont.Visible = true;

            //Show Menus and Submenus
            int index = string.IsNullOrEmpty(Request.QueryString["S"]) ? 0 : int.Parse(Request.QueryString["S"].ToString());
            // S defaults to 0 when absent. A non-numeric S makes int.Parse throw on the line
            // above, outside any catch in Page_Load.
            UXUtilities.ShowMenus(this.Master, 6, index, 0);
            UXUtilities.ShowGroups(this.Master, 6);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        /// <summary>
        /// Binds the recipient list to the active employee groups, showing EMPGRP_TITLE and keeping
        /// EMPGRP_ID as the value that SaveAlertConfig and BindSelectedRecipientGroup work with.
        /// </summary>
        private void GetRecipientGroups()
        {
            IBLEmployeeGroup _bl = SetupBLFactory.GetEmployeeGroup();
            DataSet dt = _bl.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            lsbRecipient.DataSource = dt;
            lsbRecipient.DataTextField = "EMPGRP_TITLE";
            lsbRecipient.DataValueField = "EMPGRP_ID";
            lsbRecipient.DataBind();
        }

        /// <summary>
        /// Same data as GetRecipientGroups but bound to the implement list. Each call fetches the
        /// groups again from the business layer.
        /// </summary>
        private void GetImplementGroups()
        {
            IBLEmployeeGroup _bl = SetupBLFactory.GetEmployeeGroup();
            DataSet dt = _bl.GetAll(RecordStatus.Active).GetMaster() as DataSet;
            lsbImplement.DataSource = dt;
            lsbImplement.DataTextField = "EMPGRP_TITLE";
            lsbImplement.DataValueField = "EMPGRP_ID";
            lsbImplement.DataBind();
        }

        /// <summary>
        /// Replaces the implement list with the employees returned by
        /// GetEmployeeFullNameForWorkFlow, using EMP_ID as value. This lines up with the EMP_ID
        /// column that BindSelectedImplementIndivEmp matches on.
        /// </summary>
        private void GetAllEmployeesForImplement()
        {
            lsbImplement.Items.Clear();
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            DataSet _set = (DataSet)_bl.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbImplement.DataSource = _set.Tables[0];
            lsbImplement.DataTextField = "EMP_FULLNAME";
            lsbImplement.DataValueField = "EMP_ID";
            lsbImplement.DataBind();
        }

        private void GetAllEmployeesForRecipient()
        {
            lsbRecipient.Items.Clear();
            IBLEmployee _bl = SetupBLFactory.GetEmployee();
            DataSet _set = (DataSet)_bl.GetEmployeeFullNameForWorkFlow().GetMaster();
            lsbRecipient.DataSource = _set.Tables[0];
            lsbRecipient.DataTextField = "EMP_FULLNAME";
            lsbRecipient.DataValueField = "EMP_ID";
            lsbRecipient.DataBind();
        }

        /// <summary>
        /// Looks up the fields that belong to one Alert On value by passing the id as the envelope
        /// master. It then rebinds ddlField with ALTFLD_DESCP shown and ALTFLD_ID as value.
        /// </summary>
        private void GetFields(string _id)
        {
            IBLAlertConfig _bl = SetupBLFactory.GetAlertConfig();
            IEnvelope _env = new Envelope();
            _env.SetMaster(_id);
            DataSet _set = _bl.GetFieldByID(_env).GetMaster() as DataSet;

            ddlField.DataSource = _set;
            ddlField.DataTextField = "ALTFLD_DESCP";
            ddlField.DataValueField = "ALTFLD_ID";
            ddlField.DataBind();
        }

        /// <summary>
        /// Builds one AlertConfigSchema from the form and a detail list, then inserts or edits
        /// depending on btnSave.Text. The detail list mixes an AlertConfigGroupDetailSchema for
        /// each selected group with an AlertConfigEmployeeDetailSchema for each employee, whether
        /// picked directly or found as a member of a selected group. Recipients go in first and
        /// implementers after. The count taken between the two parts is how the code tells whether
        /// any implementer was added. Validation failures are thrown as exceptions for
        /// btnSave_Click to display.
        /// </summary>
        private void SaveAlertConfig()
        {
            //Recipient and Implement Detail
            List<object> detailRecipArr = new List<object>();

            IBLAlertConfig _bl = SetupBLFactory.GetAlertConfig();
            IEnvelope _env = new Envelope();
            // Stays 0 unless Insert or Edit runs, and only a result of exactly 1 counts as success
            // below.
            int results = 0;

            //Used for Distinct 
            StringBuilder _sbGrp = new StringBuilder();
            StringBuilder _sbGrpImp = new StringBuilder();

            #region --- Alert Config ---

            AlertConfigSchema objMaster = new AlertConfigSchema();
            objMaster.Title = txtTitle.Text;
            objMaster.Message = txtMsg.Text;

            //Start Date
            if (rdtStartDate.SelectedDate != null)
            {
                objMaster.StartDate = rdtStartDate.SelectedDate.Value;
                // Refreshes the view-state dates to match what is saved, even when btnSave_Click
                // skipped its range check because one date was empty.
                Date1 = rdtStartDate.SelectedDate.Value;
            }

            //Expiry Date
            if (rdtExpiryDate.SelectedDate != null)
            {
                objMaster.ExpiryDate = rdtExpiryDate.SelectedDate.Value;
                Date2 = rdtExpiryDate.SelectedDate.Value;
            }

            // The lead-time unit is stored as a single letter (H, D or M), or as an empty string
            // when no unit radio is checked, and BindData maps the same letters back to the
            // radios. The count that follows is stored only when txtDays is non-empty. Text that
            // is not a whole number makes Convert.ToInt32 throw, which btnSave_Click reports.
            if (rdbHour.Checked == true)
                objMaster.PriorBefore = "H";
            else if (rdbDays.Checked == true)
                objMaster.PriorBefore = "D";
            else if (rdbMonths.Checked == true)
                objMaster.PriorBefore = "M";
            else
                objMaster.PriorBefore = "";

            //No of Days etc
            if (txtDays.Text != "")
                objMaster.PriorBeforeNo = Convert.ToInt32(txtDays.Text);

            // Index 0 leaves DeliveryType unset, and the same holds for AlertOnEntity below.
            // AlertOnField is copied from ddlField whatever it holds.
            if (ddlDeliveryType.SelectedIndex > 0)
                objMaster.DeliveryType = ddlDeliveryType.SelectedValue;

            if (ddlAlertOn.SelectedIndex > 0)
                objMaster.AlertOnEntity = ddlAlertOn.SelectedValue;

            objMaster.AlertOnField = ddlField.SelectedValue;

            objMaster.AdminMail = txtAdminEmail.Text;

            if (chkActive.Checked == true)
                objMaster.Active = 1;
            else
                objMaster.Active = 0;

            objMaster.Modified = 1;

            // Anything other than the group radio is recorded as Employee, so the tag is set even
            // if neither radio is checked.
            if (rdbGroupRecipient.Checked == true)
                objMaster.RecipientTag = "Group";
            else
                objMaster.RecipientTag = "Employee";

            //If Alert On is not Non Leave
            if (ddlAlertOn.SelectedValue != "4")
            {
                // For value "4" ImplementTag is never assigned, so the schema carries whatever
                // default it has.
                if (rdbGroupImplement.Checked == true)
                    objMaster.ImplementTag = "Group";
                else
                    objMaster.ImplementTag = "Employee";
            }



            #endregion

            #region --- Alert Detail ---

            if (rdbGroupRecipient.Checked == true)
            {
                // Each selected group becomes one group detail. Its id is also appended as "'id' ,
                // " so that the selected ids can be sent as one text to GetEmployeeByGroupId.
                ListItemCollection coll = lsbRecipient.Items;
                foreach (ListItem item in coll)
                {
                    if (item.Selected == true)
                    {
                        AlertConfigGroupDetailSchema objDetail = new AlertConfigGroupDetailSchema();
                        objDetail.EmpGroupID = item.Value;
                        objDetail.GroupFor = "Recipient";
                        detailRecipArr.Add(objDetail);
                        _sbGrp.Append("'" + objDetail.EmpGroupID + "' , ");
                    }
                }

                //check for zero value
                if (detailRecipArr.Count == 0)
                    throw new Exception("Please Select Recipient Group.");

                // The Remove drops the space and comma of the last " , " separator but leaves its
                // final space. For groups 7 and 9, the text "'7' , '9' , " (12 characters) becomes
                // "'7' , '9' " after Remove(9, 2).
                if (_sbGrp.Length > 0)
                {
                    //Remove last comma
                    _sbGrp = _sbGrp.Remove(_sbGrp.Length - 3, 2);
                    DataSet _Emp = GetEmployeeByGroupId(_sbGrp.ToString());

                    // Each row returned for the chosen groups is added as an employee detail
                    // tagged Recipient, carrying the group id from that row.
                    foreach (DataRow dr in _Emp.Tables[0].Rows)
                    {
                        AlertConfigEmployeeDetailSchema objEmpDetail = new AlertConfigEmployeeDetailSchema();
                        objEmpDetail.EmployeeID = dr["EMP_ID"].ToString();
                        objEmpDetail.EmpGroupID = dr["EMPGRP_ID"].ToString();

                        objEmpDetail.EmpLoyeeFor = "Recipient";

                        //objEmpDetail will be marked as implement because recepient is a group
                        objEmpDetail.MarkImplementAsRecipeint = 1;
                        detailRecipArr.Add(objEmpDetail);
                    }
                }
            }
            else if (rdbEmpRecipient.Checked == true)
            {
                // Direct employee picks carry no group id, and each is flagged with
                // MarkImplementAsRecipeint set to 1, as group members are.
                ListItemCollection coll = lsbRecipient.Items;
                foreach (ListItem item in coll)
                {
                    if (item.Selected == true)
                    {
                        AlertConfigEmployeeDetailSchema objEmpDetail = new AlertConfigEmployeeDetailSchema();
                        objEmpDetail.EmployeeID = item.Value;
                        objEmpDetail.EmpGroupID = null;
                        objEmpDetail.EmpLoyeeFor = "Recipient";
                        objEmpDetail.MarkImplementAsRecipeint = 1;
                        detailRecipArr.Add(objEmpDetail);
                    }
                }
                //check for zero value
                if (detailRecipArr.Count == 0)
                    throw new Exception("Please Select Recipient Employee.");
            }

            // Count after the recipients. Any implement detail added later makes the list longer
            // than this, which is the test for an empty implement selection.
            int recipientCount = detailRecipArr.Count;

            //If Alert On is not Non Leave
            if (ddlAlertOn.SelectedValue != "4")
            {
                if (rdbGroupImplement.Checked == true)
                {
                    ListItemCollection coll = lsbImplement.Items;
                    foreach (ListItem item in coll)
                    {
                        if (item.Selected == true)
                        {
                            AlertConfigGroupDetailSchema objDetail = new AlertConfigGroupDetailSchema();
                            objDetail.EmpGroupID = item.Value;
                            objDetail.GroupFor = "Implement";
                            detailRecipArr.Add(objDetail);
                            // Implement group ids are collected in their own builder, so the
                            // recipient ids are not mixed into the member lookup below.
                            _sbGrpImp.Append("'" + objDetail.EmpGroupID + "' , ");
                        }
                    }

                    //check for zero value
                    if (detailRecipArr.Count == recipientCount)
                        throw new Exception("Please Select Implement Group.");

                    // Same trimming and member expansion as for recipients, with each member
                    // tagged Implement.
                    if (_sbGrpImp.Length > 0)
                    {
                        //Remove last comma
                        _sbGrpImp = _sbGrpImp.Remove(_sbGrpImp.Length - 3, 2);
                        DataSet _Emp = GetEmployeeByGroupId(_sbGrpImp.ToString());

                        foreach (DataRow dr in _Emp.Tables[0].Rows)
                        {
                            AlertConfigEmployeeDetailSchema objEmpDetail = new AlertConfigEmployeeDetailSchema();
                            objEmpDetail.EmployeeID = dr["EMP_ID"].ToString();
                            objEmpDetail.EmpGroupID = dr["EMPGRP_ID"].ToString();

                            objEmpDetail.EmpLoyeeFor = "Implement";

                            // Whether implementers also receive the alert comes from
                            // chkImplementCanReceive: 1 when ticked, 0 otherwise. This applies to
                            // group members and direct picks alike.
                            if (chkImplementCanReceive.Checked == true)
                                objEmpDetail.MarkImplementAsRecipeint = 1;
                            else
                                objEmpDetail.MarkImplementAsRecipeint = 0;

                            detailRecipArr.Add(objEmpDetail);
                        }
                    }
                }

                else if (rdbEmpImplement.Checked == true)
                {
                    ListItemCollection coll = lsbImplement.Items;
                    foreach (ListItem item in coll)
                    {
                        if (item.Selected == true)
                        {
                            AlertConfigEmployeeDetailSchema objEmpDetail = new AlertConfigEmployeeDetailSchema();
                            objEmpDetail.EmployeeID = item.Value;
                            objEmpDetail.EmpGroupID = null;
                            objEmpDetail.EmpLoyeeFor = "Implement";

                            if (chkImplementCanReceive.Checked == true)
                                objEmpDetail.MarkImplementAsRecipeint = 1;
                            else
                                objEmpDetail.MarkImplementAsRecipeint = 0;

                            detailRecipArr.Add(objEmpDetail);

                        }
                    }
                    //check for zero value
                    if (detailRecipArr.Count == recipientCount)
                        throw new Exception("Please Select Implement Employee.");
                }

                #endregion
            }

            // btnSave.Text is the mode flag: only the exact text "Add" inserts. Any other text
            // edits the alert whose id is held in HAlertId.
            if (btnSave.Text == "Add")
            {
                _env.SetMaster(objMaster);
                _env.SetDetail(detailRecipArr);
                results = _bl.Insert(_env);
            }
            else
            {
                objMaster.AlertID = HAlertId.Value;
                _env.SetMaster(objMaster);
                _env.SetDetail(detailRecipArr);
                results = _bl.Edit(_env);
            }

            // Any result other than 1 leaves the message label and images as they were, with no
            // success or error shown.
            if (results == 1)
            {
                if (btnSave.Text == "Add")
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
                    // After an insert the form is emptied; after an edit the values stay on the
                    // form.
                    ClearControls();
                }
                else
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully.", MessageType.Success);
                }
            }
        }

        /// <summary>
        /// Throws when Date1 is later than Date2, and equal dates pass because Compare returns 0.
        /// Both properties must be set first, since reading an unset view-state entry casts null to
        /// DateTime and throws.
        /// </summary>
        private void CheckValidDateAlert()
        {
            int result = DateTime.Compare(Date1, Date2);

            if (result > 0)
            {
                throw new NotImplementedException("Start Date is less than Exirpy Date");

            }
        }

        /// <summary>
        /// Loads one alert by id and copies the first row's columns into the controls, skipping any
        /// column whose text is empty so the control keeps its current value. The order matters:
        /// list items must exist before saved selections are marked, and ddlAlertOn must be set and
        /// its fields loaded before ddlField can take its saved value. When no row comes back, the
        /// form stays blank while the button still reads Save.
        /// </summary>
        private void BindData(string _alcId)
        {
            IBLAlertConfig _bl = SetupBLFactory.GetAlertConfig();
            IEnvelope _env = new Envelope();
            _env.SetMaster(_alcId);
            DataSet ds = (DataSet)_bl.GetAlertByID(_env).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only "1" ticks Active; any other non-empty value unticks it.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_ACTIVE"].ToString()))
                    if (ds.Tables[0].Rows[0]["ALC_ACTIVE"].ToString() == "1")
                        chkActive.Checked = true;
                    else
                        chkActive.Checked = false;

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_TITLE"].ToString()))
                    txtTitle.Text = ds.Tables[0].Rows[0]["ALC_TITLE"].ToString();

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_MESSAGE"].ToString()))
                    txtMsg.Text = ds.Tables[0].Rows[0]["ALC_MESSAGE"].ToString();

                // Dates are parsed from their string form with Convert.ToDateTime, which uses the
                // current culture.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_START_DATE"].ToString()))
                    rdtStartDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ALC_START_DATE"].ToString());

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_EXPIRY_DATE"].ToString()))
                    rdtExpiryDate.SelectedDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["ALC_EXPIRY_DATE"].ToString());

                // For a group tag, the list already holds groups from Page_Load, so only the
                // selection is restored. For any other tag, the employee radio is checked and the
                // list is bound to employees before their selection is restored.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_RECIPIENT_TAG"].ToString()))
                    if (ds.Tables[0].Rows[0]["ALC_RECIPIENT_TAG"].ToString() == "Group")
                        BindSelectedRecipientGroup(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    else
                    {
                        rdbEmpRecipient.Checked = true;
                        GetAllEmployeesForRecipient();
                        BindSelectedRecipientIndivEmp(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_IMPLEMENT_TAG"].ToString()))
                    if (ds.Tables[0].Rows[0]["ALC_IMPLEMENT_TAG"].ToString() == "Group")
                        BindSelectedImplementGroup(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    else
                    {
                        rdbEmpImplement.Checked = true;
                        GetAllEmployeesForImplement();
                        BindSelectedImplementIndivEmp(ds.Tables[0].Rows[0]["ALC_ID"].ToString());
                    }


                // An H, D or M value checks the matching radio; any other value checks none of
                // them here.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString()))
                {
                    if (ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString() == "H")
                        rdbHour.Checked = true;
                    if (ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString() == "D")
                        rdbDays.Checked = true;
                    if (ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE"].ToString() == "M")
                        rdbMonths.Checked = true;
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE_NO"].ToString()))
                    txtDays.Text = ds.Tables[0].Rows[0]["ALC_PRIOR_BEFORE_NO"].ToString();

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_DELIVERY_TYPE"].ToString()))
                    ddlDeliveryType.SelectedValue = ds.Tables[0].Rows[0]["ALC_DELIVERY_TYPE"].ToString();

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_ON_ENTITY"].ToString()))
                {
                    // Setting SelectedValue and then calling GetFields fills ddlField so that
                    // ALC_ON_FIELD can be selected. ALC_ON_FIELD itself is not checked for empty.
                    ddlAlertOn.SelectedValue = ds.Tables[0].Rows[0]["ALC_ON_ENTITY"].ToString();
                    GetFields(ddlAlertOn.SelectedValue);
                    ddlField.SelectedValue = ds.Tables[0].Rows[0]["ALC_ON_FIELD"].ToString();
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ALC_ADMIN_EMAIL"].ToString()))
                    txtAdminEmail.Text = ds.Tables[0].Rows[0]["ALC_ADMIN_EMAIL"].ToString();

                // Hides the implement rows for value "4", matching what
                // ddlAlertOn_SelectedIndexChanged does on a user change.
                if (ddlAlertOn.SelectedValue == "4")
                {
                    trImplement.Style["display"] = "none";
                    trImplementRadios.Style["display"] = "none";
                }
            }
        }


        /// <summary>
        /// Marks the recipient groups saved for the alert. It asks the business layer for group
        /// details with GroupFor Recipient and selects each list item whose value equals a row's
        /// EMPGRM_ID. Each item is compared with every row, and Selected is only ever set to true,
        /// so earlier selections stay.
        /// </summary>
        private void BindSelectedRecipientGroup(string _alertId)
        {
            IBLAlertConfig _bl = SetupBLFactory.GetAlertConfig();
            IEnvelope _env = new Envelope();

            AlertConfigGroupDetailSchema obj = new AlertConfigGroupDetailSchema();
            obj.AlertID = _alertId;
            obj.GroupFor = "Recipient";
            _env.SetMaster(obj);


            DataSet _set = (DataSet)_bl.GetGroupDetailByID(_env).GetMaster();

            // Multiple selection is switched on so that more than one saved group can be marked.
            lsbRecipient.SelectionMode = ListSelectionMode.Multiple;
            foreach (ListItem item in lsbRecipient.Items)
            {
                foreach (DataRow row in _set.Tables[0].Rows)
                {

                    // Rows with an empty EMPGRM_ID are skipped.
                    if (!string.IsNullOrEmpty(row["EMPGRM_ID"].ToString()))
                    {
                        if (item.Value == row["EMPGRM_ID"].ToString())
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same matching as BindSelectedRecipientGroup, but against EMP_ID of the individual
        /// employee details saved as Recipient. The list must already hold employees, which
        /// BindData ensures by calling GetAllEmployeesForRecipient first.
        /// </summary>
        private void BindSelectedRecipientIndivEmp(string _alertId)
        {
            IBLAlertConfig _bl = SetupBLFactory.GetAlertConfig();
            IEnvelope _env = new Envelope();

            AlertConfigEmployeeDetailSchema obj = new AlertConfigEmployeeDetailSchema();
            obj.AlertID = _alertId;
            obj.EmpLoyeeFor = "Recipient";
            _env.SetMaster(obj);

            DataSet _set = (DataSet)_bl.GetIndividualEmpDetailByID(_env).GetMaster();
            lsbRecipient.SelectionMode = ListSelectionMode.Multiple;
            foreach (ListItem item in lsbRecipient.Items)
            {
                foreach (DataRow row in _set.Tables[0].Rows)
                {
                    if (!string.IsNullOrEmpty(row["EMP_ID"].ToString()))
                    {
                        if (item.Value == row["EMP_ID"].ToString())
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Implement counterpart of BindSelectedRecipientGroup. It reads group details saved with
        /// GroupFor Implement and marks lsbImplement.
        /// </summary>
        private void BindSelectedImplementGroup(string _alertId)
        {
            IBLAlertConfig _bl = SetupBLFactory.GetAlertConfig();
            IEnvelope _env = new Envelope();

            AlertConfigGroupDetailSchema obj = new AlertConfigGroupDetailSchema();
            obj.AlertID = _alertId;
            obj.GroupFor = "Implement";
            _env.SetMaster(obj);


            DataSet _set = (DataSet)_bl.GetGroupDetailByID(_env).GetMaster();
            lsbImplement.SelectionMode = ListSelectionMode.Multiple;

            foreach (ListItem item in lsbImplement.Items)
            {
                foreach (DataRow row in _set.Tables[0].Rows)
                {

                    if (!string.IsNullOrEmpty(row["EMPGRM_ID"].ToString()))
                    {
                        if (item.Value == row["EMPGRM_ID"].ToString())
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Implement counterpart of BindSelectedRecipientIndivEmp. It matches EMP_ID rows saved as
        /// Implement against lsbImplement, which BindData fills with employees first.
        /// </summary>
        private void BindSelectedImplementIndivEmp(string _alertId)
        {
            IBLAlertConfig _bl = SetupBLFactory.GetAlertConfig();
            IEnvelope _env = new Envelope();

            AlertConfigEmployeeDetailSchema obj = new AlertConfigEmployeeDetailSchema();
            obj.AlertID = _alertId;
            obj.EmpLoyeeFor = "Implement";
            _env.SetMaster(obj);

            DataSet _set = (DataSet)_bl.GetIndividualEmpDetailByID(_env).GetMaster();

            lsbImplement.SelectionMode = ListSelectionMode.Multiple;
            foreach (ListItem item in lsbImplement.Items)
            {
                foreach (DataRow row in _set.Tables[0].Rows)
                {
                    if (!string.IsNullOrEmpty(row["EMP_ID"].ToString()))
                    {
                        if (item.Value == row["EMP_ID"].ToString())
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receives the quoted, comma-separated id text built in SaveAlertConfig and returns the
        /// member rows. SaveAlertConfig reads EMP_ID and EMPGRP_ID from the first table of the
        /// result.
        /// </summary>
        private DataSet GetEmployeeByGroupId(string _groupId)
        {
            IBLEmployeeGroup _bl = SetupBLFactory.GetEmployeeGroup();
            return (DataSet)_bl.GetEmpByIDDetail(_groupId).GetMaster();
        }

        #endregion




        protected void RadDatePicker1_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                RefreshUrl();
            }
        }

        /// <summary>
        /// Resets the form after a successful insert: texts and dates are emptied, list selections
        /// removed, the hour unit chosen, both combos set back to index 0 and the field combo
        /// emptied. The recipient and implement radio modes, txtDays, chkActive,
        /// chkImplementCanReceive, HAlertId and the button text are not touched.
        /// </summary>
        private void ClearControls()
        {
            txtAdminEmail.Text = string.Empty;
            txtMsg.Text = string.Empty;
            txtTitle.Text = string.Empty;
            txtMsg.Text = string.Empty;

            rdtStartDate.Clear();
            rdtExpiryDate.Clear();

            lsbRecipient.ClearSelection();
            lsbImplement.ClearSelection();

            rdbHour.Checked = true;
            ddlDeliveryType.SelectedIndex = 0;
            ddlAlertOn.SelectedIndex = 0;
            ddlField.Items.Clear();
            txtAdminEmail.Text = string.Empty;        

        }

        /// <summary>
        /// Re-applies the button refresh, menus and groups from the M and S query values. int.Parse
        /// throws if either value is missing or not a number.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.Refresh(btnSave);
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }

    }
}
