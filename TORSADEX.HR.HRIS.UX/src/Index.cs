/*
 * Shows and saves one disciplinary case record on an ASP.NET Web Forms page, in an Add or Edit
 * mode chosen by the "_mode" query value. On first load the page sets up the master page and binds
 * both employee drop-downs from an employee DataSet cached in session. In Edit mode it also reads
 * the record by "_id", fills the form and keeps the loaded DataSet in session. Saving builds a
 * DisciplinarySchema from the controls inside a TransactionScope: Add inserts and then redirects
 * to the same page in Edit mode, while Edit updates the row and writes a history row from the
 * session snapshot taken at load. Each handler reports its outcome through lblMessage and the two
 * status images, and registers a script that hides the client progress indicator.
 */
using System;
using System.Collections.Generic;
using System.Web;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Configuration;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using System.Collections.Specialized;
using System.Transactions;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using System.IO;
using System.Data.SqlClient;
using System.Drawing;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using System.Net.Mail;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;


namespace TORSADEX.HR.HRIS.UX
{
    public class Index : BaseClass
    {
        #region [Controls]
        /// <summary>
        /// These fields are matched to the page's server controls by their IDs. If a field is
        /// renamed without renaming the control in the markup, the field stays null and its first
        /// use throws a NullReferenceException.
        /// </summary>
        protected System.Web.UI.UpdatePanel UpdatePanel;
        protected System.Web.UI.WebControls.Label lblHeading;
        /// <summary>
        /// imgerror and imgsuccess are always set as a pair by the handlers: one is made visible
        /// and the other hidden, next to the text placed in lblMessage.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EmpId;
        protected System.Web.UI.WebControls.Button Save;
        protected System.Web.UI.WebControls.Button btnBack;
        /// <summary>
        /// The two radio buttons pick the case type: rbHarrassment is stored as DSC_TYPE 1 and
        /// rbAdmin as DSC_TYPE 2. While the harassment type is chosen, txt_FinalRecbyPolioTL,
        /// ddl_Category and ddl_MethodofInquiry are disabled.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rbHarrassment;
        protected System.Web.UI.WebControls.RadioButton rbAdmin;
        /// <summary>
        /// rdpDate holds the case date and rdpClosedDate the closing date. Typed input is disabled
        /// on both at first load, so their values change only through the popup calendar or through
        /// code.
        /// </summary>
        protected Telerik.Web.UI.RadDatePicker rdpDate;
        protected Telerik.Web.UI.RadDatePicker rdpClosedDate;
        protected System.Web.UI.WebControls.DropDownList ddl_Severity;
        protected System.Web.UI.WebControls.DropDownList ddl_Source;
        /// <summary>
        /// ddl_Status drives the closing date: value "1" clears rdpClosedDate and disables its
        /// popup, and only value "2" makes the save methods read a closing date.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddl_Status;
        /// <summary>
        /// When this box is checked, the complainant is taken from rc_CompEmployees and
        /// txt_CompEmpName is disabled. When it is cleared, the typed name is saved instead, with
        /// no employee code or designation.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chk_CompEmpByDatabase;
        protected System.Web.UI.WebControls.DropDownList rc_CompEmployees;
        protected System.Web.UI.WebControls.TextBox txt_CompEmpName;
        /// <summary>
        /// Applies the same rule to the accused: rc_AccEmployees is used when checked, and
        /// txt_AccEmpName otherwise.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chk_AccEmpByDatabase;
        protected System.Web.UI.WebControls.DropDownList rc_AccEmployees;
        protected System.Web.UI.WebControls.TextBox txt_AccEmpName;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txt_Complain;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txt_CompInvDetails;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox txt_CompInvBy;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.TextBox txt_FinalRecbyPolioTL;
        protected System.Web.UI.WebControls.DropDownList ddl_ActionStep;
        protected System.Web.UI.WebControls.DropDownList ddl_Conclusion;
        protected System.Web.UI.WebControls.DropDownList ddl_Category;
        protected System.Web.UI.WebControls.DropDownList ddl_MethodofInquiry;
        #endregion

        #region [Class Variables]
        /// <summary>
        /// Holds the ID that InsertDisciplinary assigns during the current request; Save_Click
        /// reads it right after a successful insert to build the Edit-mode redirect. It is an
        /// instance field, so it is empty on every other request.
        /// </summary>
        private string _Dscid = string.Empty;
        #endregion
        #region [Events]

        #region [ Page Events ]
        /// <summary>
        /// First-load setup runs only when IsPostBack is false. On postbacks only the
        /// progress-hiding script is registered, so control values are not reset here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                #region [Checking PostBack]
                if (!IsPostBack)
                {
                    // OnLoad parses "M" and "S" from the query string, so a missing or non-numeric
                    // value throws here and the catch below shows it as an error message.
                    OnLoad();

                    #region [Binding Employees]

                    // Employees are bound before any record values are applied, because SetValues
                    // selects list items by value and needs the drop-downs already filled.
                    PopulateEmployees();

                    #endregion [Binding Employees]


                    #region [Setting Default Status Date Values]

                    // Sets the defaults: the case date is today and the closing date is ten days
                    // later. Add mode then runs ResetForm, and Edit mode overwrites both dates
                    // from the stored row.
                    rdpDate.SelectedDate = DateTime.Today;
                    rdpClosedDate.SelectedDate = DateTime.Today.AddDays(10);

                    #endregion [Setting Default Status Date Values]

                    #region [Setting Date Enabled/Disabled]

                    // Only the text entry of each picker is disabled; the popup calendar stays
                    // usable unless a later step turns its button off.
                    rdpDate.DateInput.Enabled = false;
                    rdpClosedDate.DateInput.Enabled = false;

                    #endregion [Setting Date Enabled/Disabled]

                    #region [QueryString _mode Add]

                    // In Add mode the harassment type is preselected, so the admin-only controls
                    // start disabled. ResetForm then returns every list to its first item and
                    // clears every text box.
                    if (Request.QueryString["_mode"] == "Add")
                    {
                        rbHarrassment.Checked = true;
                        if (rbHarrassment.Checked == true)
                        {
                          txt_FinalRecbyPolioTL.Enabled = false;
                            this.ddl_Category.Enabled = false;
                            this.ddl_MethodofInquiry.Enabled = false;                            
                        }
                        ResetForm();
                        
                    }

                    #endregion [QueryString _mode Add]

                    #region [QueryString _mode Edit]

                    // Edit mode requires "_id". If the key is absent, calling ToString on the null
                    // value throws a NullReferenceException; a blank value reaches the explicit
                    // exception below. Both cases are reported through the catch.
                    if (Request.QueryString["_mode"] == "Edit")
                    {
                        if (!String.IsNullOrWhiteSpace(Request.QueryString["_id"].ToString()))
                        {
                            // Loads the record, fills the form and stores the DataSet in session;
                            // InsertDisciplinaryHistory reads that stored copy later when the user
                            // saves.
                            GetDisciplinaryData(Request.QueryString["_id"].ToString().Trim());
                            // Save_Click adds "_btnaction" before its redirect: "A" after an
                            // insert and "E" after an update. This is how the success message
                            // survives the redirect back to this page.
                            if (Request.QueryString["_btnaction"] != null)
                            {
                                if (Request.QueryString["_btnaction"].Equals("A"))
                                {
                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                }
                                if (Request.QueryString["_btnaction"].Equals("E"))
                                {
                                    imgsuccess.Visible = true;
                                    imgerror.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                                }
                            }

                        }
                        else
                        {
                            throw new Exception("Disciplinary ID Not Found");
                        }
                    }
                    #endregion [QueryString _mode Edit]

                }
                #endregion [Checking PostBack]

                // Runs on every request, first load or postback, so the client's progress
                // indicator is hidden once the server has answered.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
            catch (Exception ex)
            {
                // Any exception during setup, such as a failed lookup or a malformed query value,
                // is shown as its raw message with the error image.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }
        #endregion [ Page Events ]

        /// <summary>
        /// Keeps the closing date in step with the status. Value "1" clears and locks the date. Any
        /// other value unlocks it and proposes a date ten days after today, which is the value
        /// saved when the status is "2".
        /// </summary>
        protected void ddl_Status_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddl_Status.SelectedValue == "1")
            {
                rdpClosedDate.DatePopupButton.Enabled = false;
                rdpClosedDate.SelectedDate = null;
            }
            else
            {
                rdpClosedDate.DatePopupButton.Enabled = true;
                rdpClosedDate.SelectedDate = DateTime.Today.AddDays(10);
            }
        }
        /// <summary>
        /// Both branches run their database writes inside one TransactionScope. The scope is
        /// completed only when every write reports a positive count; on a zero result or an
        /// exception it is disposed without Complete, so the ambient transaction is not committed.
        /// </summary>
        protected void Save_Click(Object sender, EventArgs e)
        {
            try
            {
                #region [QueryString _mode Add btnAction A]
                int result = 0;
                if (Request.QueryString["_mode"] == "Add")
                {
                    using (TransactionScope oTransactionScope = new TransactionScope())
                    {
                        // InsertDisciplinary also sets _Dscid, and the redirect below depends on
                        // it, so the insert must run before the query string is rebuilt.
                        if (InsertDisciplinary() > 0)
                        {
                            // Complete must be called before the scope is disposed; disposing a
                            // scope without it rolls the transaction back.
                            oTransactionScope.Complete();
                            oTransactionScope.Dispose();
                            result = 1;
                            if (result == 1)
                            {
                                NameValueCollection Query = new NameValueCollection();
                                // ParseQueryString gives a writable copy of the current query that
                                // keeps "M", "S" and any other keys; the request's own QueryString
                                // collection is read-only.
                                Query = HttpUtility.ParseQueryString(Request.QueryString.ToString());
                                Query.Set("_mode", "Edit");
                                // Example: "?M=3&S=7&_mode=Add" becomes
                                // "?M=3&S=7&_mode=Edit&_id=15&_btnaction=A". Set replaces an
                                // existing key in place, while new keys are appended at the end.
                                Query.Set("_id", _Dscid);
                                Query.Add("_btnaction", "A");
                                string Path = Request.Url.AbsolutePath;
                                string strURL = "?" + Query;
                                // Passing false lets the request finish instead of ending it at
                                // this call, so the lines below still run. The browser then
                                // follows the redirect, and Page_Load shows the message again
                                // based on "_btnaction".
                                Response.Redirect(Path + strURL, false);
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                            }
                        }
                        oTransactionScope.Dispose();
                        result = 0;
                    }
                }
                #endregion [QueryString _mode Add btnAction A]

                #region [QueryString _mode Edit btnAction E]

                if (Request.QueryString["_mode"] == "Edit")
                {
                    using (TransactionScope oTransactionScope = new TransactionScope())
                    {
                        // Because && short-circuits, the history row is written only after the
                        // update reports success. If UpdateDisciplinary returns 0, nothing is
                        // committed and no success message is set.
                        if (UpdateDisciplinary() > 0 && InsertDisciplinaryHistory() > 0)
                        {
                            oTransactionScope.Complete();
                            oTransactionScope.Dispose();
                            result = 1;
                            if (result == 1)
                            {                               
                                NameValueCollection Query = new NameValueCollection();
                                Query = HttpUtility.ParseQueryString(Request.QueryString.ToString());
                                // Set replaces any earlier "_btnaction", so a query that already
                                // carries "A" from an insert redirect becomes "E" instead of
                                // holding both values.
                                Query.Set("_btnaction", "E");
                                string Path = Request.Url.AbsolutePath;
                                string strURL = "?" + Query;
                                // Uses the same non-ending redirect as the Add branch. The
                                // reloaded page reads the record again and refreshes the session
                                // snapshot, so the history for the next update holds the values
                                // just saved.
                                Response.Redirect(Path + strURL, false);
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);

                            }
                        }
                        oTransactionScope.Dispose();
                        result = 0;
                    }
                }

                #endregion [QueryString _mode Edit]
                // Hides the progress indicator on every path, including a zero result where no
                // message was set.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                // GetExceptionMessage is tried first and its text is preferred; when it returns
                // null, the raw exception message is shown instead.
                string exceptionMessage = Utilities.GetExceptionMessage(ex.Message);
                if (exceptionMessage != null)
                    Utilities.SetMessage(lblMessage, exceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

        }
        /// <summary>
        /// Leaves the form without saving and returns to the tracking list, carrying the current
        /// menu keys "M" and "S" and the session token.
        /// </summary>
        protected void btnBack_Click(Object sender, EventArgs e)
        {
            try
            {
                // Reads the "Token" entry from the "User" dictionary held in session; if the
                // session entry or the key is missing, this throws and the catch below reports it.
                string token = ((Dictionary<String, String>)HttpContext.Current.Session["User"])["Token"];
                #region [Redirect Back to Discliplinary Tracking Page]
                Response.Redirect("DisciplinaryTracking.aspx?&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + token);
                #endregion [Redirect Back to Discliplinary Tracking Page]


                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

            }
        }
        #endregion [Events]

        #region [Methods]

        #region [On Load]
        /// <summary>
        /// Prepares the shared master-page layout: sets the title, shows the menu column, selects
        /// menus and groups from the numeric "M" and "S" query values, and clears the message
        /// label. Both first-load paths call it, and ResetForm calls it again.
        /// </summary>
        private void OnLoad()
        {
            #region [Set Heading]
            // FindControl returns null when the master page has no control with this ID, and the
            // assignment that follows would then throw.
            HtmlGenericControl title = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            title.InnerText = "Disciplinary";
            #endregion

            #region [Show Column]
            HtmlGenericControl menucolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            menucolumn.Visible = true;
            #endregion

            #region [Show Menus]
            // Int32.Parse throws FormatException for non-numeric text, and ToString on a missing
            // key throws NullReferenceException.
            UXUtilities.ShowMenus(Master, Int32.Parse(Request.QueryString["M"].ToString()), Int32.Parse(Request.QueryString["S"].ToString()), 0);
            #endregion

            #region [Show Groups]
            UXUtilities.ShowGroups(Master, Int32.Parse(Request.QueryString["M"].ToString()));
            #endregion

            #region [Set Message]
            // An empty success message clears any earlier text in the label.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            #endregion
        }
        #endregion

        #region [Reset Form]
        /// <summary>
        /// Returns every input to its starting state for a new record. It reruns OnLoad and then
        /// sets defaults in this order; the order matters because the status check at the end
        /// depends on the status reset just before it.
        /// </summary>
        private void ResetForm()
        {

            OnLoad();
            rdpDate.SelectedDate = DateTime.Today;
            rdpClosedDate.SelectedDate = DateTime.Today.AddDays(10);                   
            // Both "by database" boxes start checked, so new records default to picking employees
            // from the lists, and the typed-name boxes are disabled further down.
            chk_CompEmpByDatabase.Checked = true;
            chk_AccEmpByDatabase.Checked = true;           
            ddl_Severity.SelectedIndex = 0;
            ddl_Source.SelectedIndex = 0;
            ddl_Status.SelectedIndex = 0;
            ddl_ActionStep.SelectedIndex = 0;
            ddl_Conclusion.SelectedIndex = 0;
            ddl_Category.SelectedIndex = 0;
            ddl_MethodofInquiry.SelectedIndex = 0;
            // PopulateEmployees has already bound the employee lists at this point, so index 0 is
            // the first employee row.
            rc_CompEmployees.SelectedIndex = 0;
            rc_AccEmployees.SelectedIndex = 0;
            txt_CompEmpName.Text = string.Empty;
            txt_AccEmpName.Text = string.Empty;
            txt_Complain.Text = string.Empty;
            txt_CompInvDetails.Text = string.Empty;
            txt_CompInvBy.Text = string.Empty;
            txt_FinalRecbyPolioTL.Text = string.Empty;
            if (chk_CompEmpByDatabase.Checked == true)
            {               
                    txt_CompEmpName.Enabled = false;               
            }
            if (chk_AccEmpByDatabase.Checked == true)
            {
               
                    txt_AccEmpName.Enabled = false;               
            }

            // Status was set to index 0 a few lines above, so this branch always runs: the closing
            // date set at the top ends up cleared, with its popup locked.
            if (ddl_Status.SelectedIndex == 0)
            {
                rdpClosedDate.DatePopupButton.Enabled = false;
                rdpClosedDate.SelectedDate = null;
            }
        }
        #endregion [Reset Form]

        #region [Get Employees]
        /// <summary>
        /// Method to populate Employees from session, loading them from the database if not cached
        /// </summary>
        private void PopulateEmployees()
        {
            IBLDisciplinary oDataAccess = SetupBLFactory.GetDisciplinary();
            IEnvelope oEnvelope = new Envelope();
            DataSet dsEmployees = new DataSet();
            // The DataSet is cached under the session key "Employees", shared by any code in the
            // same session that uses that key. Once it is set, later loads skip the database until
            // the session ends or the key is replaced.
            if (Session["Employees"] != null)
            {
                // A DataSet bound without a DataMember supplies its first table. Each item's value
                // is EMP_CODE and its text is EMP_FULLNAME; the save methods later cut an employee
                // code out of that text between square brackets.
                rc_CompEmployees.DataSource = Session["Employees"];
                rc_CompEmployees.DataValueField = "EMP_CODE";
                rc_CompEmployees.DataTextField = "EMP_FULLNAME";
                rc_CompEmployees.DataBind();

                rc_AccEmployees.DataSource = Session["Employees"];
                rc_AccEmployees.DataValueField = "EMP_CODE";
                rc_AccEmployees.DataTextField = "EMP_FULLNAME";
                rc_AccEmployees.DataBind();

            }
            else
            {
                // The result of GetMaster is cast to DataSet, so a result of any other type throws
                // InvalidCastException here.
                dsEmployees = (DataSet)oDataAccess.GetAllEmpWithDept(oEnvelope).GetMaster();
                Session["Employees"] = dsEmployees;

                rc_CompEmployees.DataSource = Session["Employees"];
                rc_CompEmployees.DataValueField = "EMP_CODE";
                rc_CompEmployees.DataTextField = "EMP_FULLNAME";
                rc_CompEmployees.DataBind();
                rc_AccEmployees.DataSource = Session["Employees"];
                rc_AccEmployees.DataValueField = "EMP_CODE";
                rc_AccEmployees.DataTextField = "EMP_FULLNAME";
                rc_AccEmployees.DataBind();

            }

        }
        #endregion [Get Employees]

        #region [Get Discliplinary Data]

        /// <summary>
        /// Fetches one record by its ID string, keeps it in session and copies its values onto the
        /// form. A null result throws "Data Not Found", which Page_Load shows as an error.
        /// </summary>
        private void GetDisciplinaryData(string _id)
        {
            IBLDisciplinary oDataAccess = SetupBLFactory.GetDisciplinary();
            IEnvelope oEnvelope = new Envelope();
            DataSet dsDisciplinary = new DataSet();
            dsDisciplinary = (DataSet)oDataAccess.GetByDisciplinaryID(_id).GetMaster();
            if (dsDisciplinary != null)
            {
                // Two session keys hold the same DataSet. The fixed key keeps the last record
                // opened in this session. The ID-specific key is the snapshot
                // InsertDisciplinaryHistory reads at save time, so two records edited in one
                // session keep separate snapshots.
                Session["DisciplinaryData"] = dsDisciplinary;
                Session["DisciplinaryData" + _id] = dsDisciplinary;
                SetValues(dsDisciplinary);
            }
            else
            {
                throw new Exception("Data Not Found");
            }
        }

        #endregion [Get Discliplinary Data]

        #region [Set Form Values]

        /// <summary>
        /// Copies each column of the loaded row onto its control, skipping empty values so the
        /// Page_Load defaults stay in place. It also enables or disables controls according to
        /// type, status, and whether each person is a listed employee.
        /// </summary>
        private void SetValues(DataSet _ds)
        {

            // Every row in the first table is applied in turn, so when there is more than one row,
            // the later row's values win.
            foreach (DataRow oRow in _ds.Tables[0].Rows)
            {
                if (!String.IsNullOrEmpty(oRow["DSC_TYPE"].ToString()))
                {
                    // Type "1" selects rbHarrassment and disables the admin-only fields; any other
                    // non-empty value selects rbAdmin and enables them.
                    if (oRow["DSC_TYPE"].ToString().Equals("1"))
                    {
                        rbHarrassment.Checked = true;
                        txt_FinalRecbyPolioTL.Enabled = false;
                        this.ddl_Category.Enabled = false;
                        this.ddl_MethodofInquiry.Enabled = false;
                    }
                    else
                    {
                        rbAdmin.Checked = true;
                        txt_FinalRecbyPolioTL.Enabled = true;
                        this.ddl_Category.Enabled = true;
                        this.ddl_MethodofInquiry.Enabled = true;
                    }
                }
                if (!String.IsNullOrEmpty(oRow["DSC_DATE"].ToString()))
                {
                    rdpDate.SelectedDate = Convert.ToDateTime(oRow["DSC_DATE"].ToString()).Date;
                }
                // The closing month is set here, and the status block below may clear it again.
                if (!String.IsNullOrEmpty(oRow["DSC_CLOSED_MONTH"].ToString()))
                    rdpClosedDate.SelectedDate = Convert.ToDateTime(oRow["DSC_CLOSED_MONTH"].ToString()).Date;
                if (!String.IsNullOrEmpty(oRow["DSC_SEVERITY"].ToString()))
                {
                    ddl_Severity.SelectedValue = oRow["DSC_SEVERITY"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_SOURCE"].ToString()))
                {
                    ddl_Source.SelectedValue = oRow["DSC_SOURCE"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_STATUS"].ToString()))
                {
                    // Status "1" clears the closing date. Any other status disables the Save
                    // button and shows the stored closing date, so such records open with saving
                    // turned off on this page.
                    if (oRow["DSC_STATUS"].ToString().Equals("1"))
                    {
                        rdpClosedDate.DatePopupButton.Enabled = false;
                        rdpClosedDate.SelectedDate = null;
                    }
                    else
                    {
                        Save.Enabled = false;
                        Save.CssClass = "disabledbutton";
                        rdpClosedDate.DatePopupButton.Enabled = true;
                        rdpClosedDate.SelectedDate = Convert.ToDateTime(oRow["DSC_CLOSED_MONTH"].ToString()).Date;
                    }
                    // Setting SelectedValue to a value that is not in the list throws
                    // ArgumentOutOfRangeException, which Page_Load catches; the same holds for the
                    // other drop-downs set from this row.
                    ddl_Status.SelectedValue = oRow["DSC_STATUS"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_COMP_EMPCODE"].ToString()))
                {
                    // The code is trimmed so that padded stored values match the EMP_CODE items.
                    // The trimmed value is written back into the row of the DataSet just placed in
                    // session, so the history snapshot holds the trimmed code too.
                    oRow["DSC_COMP_EMPCODE"] = oRow["DSC_COMP_EMPCODE"].ToString().Trim();
                    rc_CompEmployees.SelectedValue = oRow["DSC_COMP_EMPCODE"].ToString();
                    chk_CompEmpByDatabase.Checked = true;
                    txt_CompEmpName.Text = string.Empty;
                    txt_CompEmpName.Enabled = false;
                }
                else
                {
                    // With no stored employee code, the complainant is treated as a typed entry:
                    // the list is disabled, the box is unchecked, and the name is filled from
                    // DSC_COMPNAME below.
                    rc_CompEmployees.Enabled = false;
                    chk_CompEmpByDatabase.Checked = false;
                }
                // The name is applied after the code block, so a row with both a code and a name
                // ends with the text box showing the name, even though it was just cleared.
                if (!String.IsNullOrEmpty(oRow["DSC_COMPNAME"].ToString()))
                {
                    txt_CompEmpName.Text = oRow["DSC_COMPNAME"].ToString();
                }
                // Handles the accused employee code and name the same way as the complainant's.
                if (!String.IsNullOrEmpty(oRow["DSC_ACCUSED_EMPCODE"].ToString()))
                {
                    oRow["DSC_ACCUSED_EMPCODE"] = oRow["DSC_ACCUSED_EMPCODE"].ToString().Trim();
                    rc_AccEmployees.SelectedValue = oRow["DSC_ACCUSED_EMPCODE"].ToString();
                    chk_AccEmpByDatabase.Checked = true;
                    txt_AccEmpName.Text = string.Empty;
                    txt_AccEmpName.Enabled = false;
                }
                else
                {
                    rc_AccEmployees.Enabled = false;
                    chk_AccEmpByDatabase.Checked = false;
                }
                if (!String.IsNullOrEmpty(oRow["DSC_ACCUSED_NAME"].ToString()))
                {
                    txt_AccEmpName.Text = oRow["DSC_ACCUSED_NAME"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_COMPLAIN"].ToString()))
                {
                    txt_Complain.Text = oRow["DSC_COMPLAIN"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_INVESTIGATIVE_DETAILS"].ToString()))
                {
                    txt_CompInvDetails.Text = oRow["DSC_INVESTIGATIVE_DETAILS"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_COMP_INVESTIGATEDBY"].ToString()))
                {
                    txt_CompInvBy.Text = oRow["DSC_COMP_INVESTIGATEDBY"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_FINAL_REC_BY_POLIO_TL"].ToString()))
                {
                    txt_FinalRecbyPolioTL.Text = oRow["DSC_FINAL_REC_BY_POLIO_TL"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_ACTION_STEP"].ToString()))
                {
                    ddl_ActionStep.SelectedValue = oRow["DSC_ACTION_STEP"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_CONCLUSION"].ToString()))
                {
                    ddl_Conclusion.SelectedValue = oRow["DSC_CONCLUSION"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_CATEGORY"].ToString()))
                {
                    ddl_Category.SelectedValue = oRow["DSC_CATEGORY"].ToString();
                }
                if (!String.IsNullOrEmpty(oRow["DSC_METHOD_OF_INQUIRY"].ToString()))
                {
                    ddl_MethodofInquiry.SelectedValue = oRow["DSC_METHOD_OF_INQUIRY"].ToString();
                }
            }
        }

        #endregion [Set Form Values]

        #region [Insert Discplinary]
        /// <summary>
        /// Builds a new DisciplinarySchema from the form, inserts it and returns the count from
        /// Insert. The harassment and admin branches differ only in the admin-only fields:
        /// harassment stores empty strings for them, while admin reads them from their controls.
        /// </summary>
        private int InsertDisciplinary()
        {
            IBLDisciplinary oDataAccess = SetupBLFactory.GetDisciplinary();
            DisciplinarySchema oDisciplinarySchema = new DisciplinarySchema();
            IEnvelope oEnvelope = new Envelope();
            int Result = 0;            
            int strtindx = 0;
            int lastindx = 0;
            string EmpCode = string.Empty; 

            // The new ID is fetched first and copied to _Dscid, so Save_Click can redirect to the
            // record once the insert succeeds; the trimmed string form is what goes into the URL.
            oDisciplinarySchema.DSC_ID = oDataAccess.GetMaxID("EMP_DISCIPLINARY");
            _Dscid = oDisciplinarySchema.DSC_ID.ToString().Trim();
            if (rbHarrassment.Checked)
            {
                oDisciplinarySchema.DSC_TYPE = 1;
                oDisciplinarySchema.DSC_DATE = rdpDate.SelectedDate.Value.Date;
                // A closing date is stored only for status "2". SelectedDate.Value throws
                // InvalidOperationException if the picker is empty at that point.
                if (ddl_Status.SelectedValue == "2")
                {
                    oDisciplinarySchema.DSC_CLOSED_MONTH = rdpClosedDate.SelectedDate.Value.Date;
                }
                oDisciplinarySchema.DSC_SEVERITY = ddl_Severity.SelectedValue;
                oDisciplinarySchema.DSC_SOURCE = ddl_Source.SelectedValue;
                oDisciplinarySchema.DSC_STATUS = ddl_Status.SelectedValue;


                // DSC_TOWN comes from the employee selected in the complainant list, even when the
                // complainant was typed as free text, so it always follows whichever employee the
                // list currently shows.
                DataSet dsDptCode = (DataSet)oDataAccess.GetDepartmentCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();
                if (dsDptCode != null)
                {
                    if (dsDptCode.Tables[0].Rows.Count > 0)
                    {
                        // When several rows come back, the last one with a non-empty DPT_ID wins.
                        // If every DPT_ID is empty, the field keeps the value the new schema
                        // object started with.
                        foreach (DataRow oRow in dsDptCode.Tables[0].Rows)
                        {
                            if (!String.IsNullOrEmpty(oRow["DPT_ID"].ToString()))
                            {
                                oDisciplinarySchema.DSC_TOWN = oRow["DPT_ID"].ToString();
                            }
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_TOWN = string.Empty;
                    }
                }
                else
                {
                    oDisciplinarySchema.DSC_TOWN = string.Empty;
                }

                // DSC_UC is filled from SEC_ID the same way: the last non-empty value wins, and it
                // becomes an empty string when there are no rows or the DataSet is null.
                DataSet dsSecCode = (DataSet)oDataAccess.GetSectionCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();

                if (dsSecCode != null)
                {
                    if (dsSecCode.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow oRow in dsSecCode.Tables[0].Rows)
                        {
                            if (!String.IsNullOrEmpty(oRow["SEC_ID"].ToString()))
                            {
                                oDisciplinarySchema.DSC_UC = oRow["SEC_ID"].ToString();
                            }
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_UC = string.Empty;
                    }
                }
                else
                {
                    oDisciplinarySchema.DSC_UC = string.Empty;
                }
                // Designation is looked up only for a listed employee; a typed complainant gets an
                // empty designation and code and keeps the typed name.
                if (chk_CompEmpByDatabase.Checked == true)
                {
                    DataSet dsDsgCodeComp = (DataSet)oDataAccess.GetDesignationCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();

                    if (dsDsgCodeComp != null)
                    {
                        if (dsDsgCodeComp.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oRow in dsDsgCodeComp.Tables[0].Rows)
                            {
                                if (!String.IsNullOrEmpty(oRow["DSG_ID"].ToString()))
                                {
                                    oDisciplinarySchema.DSC_COMPDESIGNATION = oRow["DSG_ID"].ToString();
                                }
                            }
                        }
                        else
                        {
                            oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                    }
                    oDisciplinarySchema.DSC_COMPNAME = string.Empty;
                    // The employee code is cut from the item text between the first "[" and the
                    // next "]". Example: for "Name [1042]", IndexOf("[") is 5, so strtindx = 6,
                    // lastindx = 10, and Substring(6, 4) returns "1042". If no "]" follows,
                    // lastindx is -1 and Substring throws ArgumentOutOfRangeException.
                    strtindx = rc_CompEmployees.SelectedItem.Text.IndexOf("[") + 1;
                    lastindx = rc_CompEmployees.SelectedItem.Text.IndexOf("]", strtindx);
                    EmpCode = rc_CompEmployees.SelectedItem.Text.Substring(strtindx, lastindx - strtindx);
                    oDisciplinarySchema.DSC_COMP_EMPCODE = EmpCode;
                }
                else 
                {
                    oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                    oDisciplinarySchema.DSC_COMPNAME = txt_CompEmpName.Text;
                    oDisciplinarySchema.DSC_COMP_EMPCODE = string.Empty;
                }

                // The accused side follows the complainant logic above, using rc_AccEmployees,
                // txt_AccEmpName and the accused's designation lookup.
                if (chk_AccEmpByDatabase.Checked == true)
                {
                    DataSet dsDsgCodeAcc = (DataSet)oDataAccess.GetDesignationCodeByEmpcode(rc_AccEmployees.SelectedValue.Trim()).GetMaster();
                    if (dsDsgCodeAcc != null)
                    {
                        if (dsDsgCodeAcc.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oRow in dsDsgCodeAcc.Tables[0].Rows)
                            {
                                if (!String.IsNullOrEmpty(oRow["DSG_ID"].ToString()))
                                {
                                    oDisciplinarySchema.DSC_ACCUSED_DESIG = oRow["DSG_ID"].ToString();
                                }
                            }
                        }
                        else
                        {
                            oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                    }
                    oDisciplinarySchema.DSC_ACCUSED_NAME = string.Empty;
                    strtindx = rc_AccEmployees.SelectedItem.Text.IndexOf("[") + 1;
                    lastindx = rc_AccEmployees.SelectedItem.Text.IndexOf("]", strtindx);
                    EmpCode = rc_AccEmployees.SelectedItem.Text.Substring(strtindx, lastindx - strtindx);
                    oDisciplinarySchema.DSC_ACCUSED_EMPCODE = EmpCode;
                }
                else 
                {
                    oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                    oDisciplinarySchema.DSC_ACCUSED_NAME = txt_AccEmpName.Text;
                    oDisciplinarySchema.DSC_ACCUSED_EMPCODE = string.Empty;
                }
                    
                    
                
                oDisciplinarySchema.DSC_COMPLAIN = txt_Complain.Text;
                oDisciplinarySchema.DSC_INVESTIGATIVE_DETAILS = txt_CompInvDetails.Text;
                oDisciplinarySchema.DSC_COMP_INVESTIGATEDBY = txt_CompInvBy.Text;
                // The harassment type always stores empty strings for these admin-only fields,
                // whatever the disabled controls hold.
                oDisciplinarySchema.DSC_FINAL_REC_BY_POLIO_TL = string.Empty;
                // Period and creator come from the logged-in user's context, and the created date
                // keeps only the date part of the current time.
                oDisciplinarySchema.DSC_PERIOD = CommonMethods.UserContext.ActivePeriodID;
                oDisciplinarySchema.DSC_ACTION_STEP = ddl_ActionStep.SelectedValue;
                oDisciplinarySchema.DSC_CONCLUSION = ddl_Conclusion.SelectedValue;
                oDisciplinarySchema.DSC_CATEGORY = string.Empty;
                oDisciplinarySchema.DSC_METHOD_OF_INQUIRY = string.Empty;
                oDisciplinarySchema.DSC_CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                oDisciplinarySchema.DSC_CREATED_WHEN = DateTime.Now.Date;
            }
            // Repeats the harassment branch field for field, except that DSC_TYPE is 2 and the
            // admin-only fields are read from the form.
            if (rbAdmin.Checked)
            {
                oDisciplinarySchema.DSC_TYPE = 2;
                oDisciplinarySchema.DSC_DATE = rdpDate.SelectedDate.Value.Date;
                if (ddl_Status.SelectedValue == "2")
                {
                   oDisciplinarySchema.DSC_CLOSED_MONTH = rdpClosedDate.SelectedDate.Value.Date;
                }
                oDisciplinarySchema.DSC_SEVERITY = ddl_Severity.SelectedValue;
                oDisciplinarySchema.DSC_SOURCE = ddl_Source.SelectedValue;
                oDisciplinarySchema.DSC_STATUS = ddl_Status.SelectedValue;

                // Town and section are derived exactly as in the harassment branch, from the
                // complainant list's selected employee.
                DataSet dsDptCode = (DataSet)oDataAccess.GetDepartmentCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();
                if (dsDptCode != null)
                {
                    if (dsDptCode.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow oRow in dsDptCode.Tables[0].Rows)
                        {
                            if (!String.IsNullOrEmpty(oRow["DPT_ID"].ToString()))
                            {
                                oDisciplinarySchema.DSC_TOWN = oRow["DPT_ID"].ToString();
                            }
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_TOWN = string.Empty;
                    }
                }
                else
                {
                    oDisciplinarySchema.DSC_TOWN = string.Empty;
                }

                DataSet dsSecCode = (DataSet)oDataAccess.GetSectionCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();

                if (dsSecCode != null)
                {
                    if (dsSecCode.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow oRow in dsSecCode.Tables[0].Rows)
                        {
                            if (!String.IsNullOrEmpty(oRow["SEC_ID"].ToString()))
                            {
                                oDisciplinarySchema.DSC_UC = oRow["SEC_ID"].ToString();
                            }
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_UC = string.Empty;
                    }
                }
                else
                {
                    oDisciplinarySchema.DSC_UC = string.Empty;
                }

                if (chk_CompEmpByDatabase.Checked == true)
                    {

                DataSet dsDsgCodeComp = (DataSet)oDataAccess.GetDesignationCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();

                        if (dsDsgCodeComp != null)
                        {
                            if (dsDsgCodeComp.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow oRow in dsDsgCodeComp.Tables[0].Rows)
                                {
                                    if (!String.IsNullOrEmpty(oRow["DSG_ID"].ToString()))
                                    {
                                        oDisciplinarySchema.DSC_COMPDESIGNATION = oRow["DSG_ID"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                            }
                        }
                        else
                        {
                            oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                        }
                        oDisciplinarySchema.DSC_COMPNAME = string.Empty;
                        // Uses the same bracket parsing as the harassment branch, so the same item
                        // text format is required.
                        strtindx = rc_CompEmployees.SelectedItem.Text.IndexOf("[") + 1;
                        lastindx = rc_CompEmployees.SelectedItem.Text.IndexOf("]", strtindx);
                        EmpCode = rc_CompEmployees.SelectedItem.Text.Substring(strtindx, lastindx - strtindx);
                        oDisciplinarySchema.DSC_COMP_EMPCODE = EmpCode;
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                        oDisciplinarySchema.DSC_COMPNAME = txt_CompEmpName.Text;
                        oDisciplinarySchema.DSC_COMP_EMPCODE = string.Empty;
                    }

                if (chk_AccEmpByDatabase.Checked == true)
                    {
                DataSet dsDsgCodeAcc = (DataSet)oDataAccess.GetDesignationCodeByEmpcode(rc_AccEmployees.SelectedValue.Trim()).GetMaster();
                        if (dsDsgCodeAcc != null)
                        {
                            if (dsDsgCodeAcc.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow oRow in dsDsgCodeAcc.Tables[0].Rows)
                                {
                                    if (!String.IsNullOrEmpty(oRow["DSG_ID"].ToString()))
                                    {
                                        oDisciplinarySchema.DSC_ACCUSED_DESIG = oRow["DSG_ID"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                            }
                        }
                        else
                        {
                            oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                        }
                        oDisciplinarySchema.DSC_ACCUSED_NAME = string.Empty;
                        strtindx = rc_AccEmployees.SelectedItem.Text.IndexOf("[") + 1;
                        lastindx = rc_AccEmployees.SelectedItem.Text.IndexOf("]", strtindx);
                        EmpCode = rc_AccEmployees.SelectedItem.Text.Substring(strtindx, lastindx - strtindx);
                        oDisciplinarySchema.DSC_ACCUSED_EMPCODE = EmpCode;
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                        oDisciplinarySchema.DSC_ACCUSED_NAME = txt_AccEmpName.Text;
                        oDisciplinarySchema.DSC_ACCUSED_EMPCODE = string.Empty;
                    }
                    
                    
                
                oDisciplinarySchema.DSC_COMPLAIN = txt_Complain.Text;
                oDisciplinarySchema.DSC_INVESTIGATIVE_DETAILS = txt_CompInvDetails.Text;
                oDisciplinarySchema.DSC_COMP_INVESTIGATEDBY = txt_CompInvBy.Text;
                // Admin records keep the final recommendation, category and method of inquiry as
                // entered.
                oDisciplinarySchema.DSC_FINAL_REC_BY_POLIO_TL =txt_FinalRecbyPolioTL.Text;
                oDisciplinarySchema.DSC_PERIOD = CommonMethods.UserContext.ActivePeriodID;
                oDisciplinarySchema.DSC_ACTION_STEP = ddl_ActionStep.SelectedValue;
                oDisciplinarySchema.DSC_CONCLUSION = ddl_Conclusion.SelectedValue;
                oDisciplinarySchema.DSC_CATEGORY = ddl_Category.SelectedValue;
                oDisciplinarySchema.DSC_METHOD_OF_INQUIRY = ddl_MethodofInquiry.SelectedValue;
                oDisciplinarySchema.DSC_CREATED_BY = CommonMethods.UserContext.EmployeeCode;
                oDisciplinarySchema.DSC_CREATED_WHEN = DateTime.Now.Date;
            }
            // The schema is wrapped in an envelope for the business layer's Insert; the returned
            // count decides in Save_Click whether the transaction is completed.
            oEnvelope.SetMaster(oDisciplinarySchema);
            Result = oDataAccess.Insert(oEnvelope);
            return Result;

        }
        #endregion [Insert Discplinary]

        #region [Update Discplinary]
        /// <summary>
        /// Builds an updated DisciplinarySchema for the record named by "_id" and passes it to
        /// Edit, returning its count. Unlike InsertDisciplinary, it reads the admin-only fields
        /// from the form for both types, and it sets the modified fields instead of the created
        /// ones.
        /// </summary>
        private int UpdateDisciplinary()
        {
            IBLDisciplinary oDataAccess = SetupBLFactory.GetDisciplinary();
            DisciplinarySchema oDisciplinarySchema = new DisciplinarySchema();
            IEnvelope oEnvelope = new Envelope();
            int Result = 0;            
            int strtindx = 0;
            int lastindx = 0;
            string EmpCode = string.Empty; 

            // Convert.ToInt32 returns 0 for a missing "_id" and throws FormatException for
            // non-numeric text.
            oDisciplinarySchema.DSC_ID = Convert.ToInt32(Request.QueryString["_id"]);
            // DSC_TYPE is set only when one of the two radio buttons is checked.
            if (rbHarrassment.Checked)
            {
                oDisciplinarySchema.DSC_TYPE = 1;
            }
            if (rbAdmin.Checked)
            {
                oDisciplinarySchema.DSC_TYPE = 2;
            }
            // Case date and closing date follow the same rule as the insert: a closing date is
            // stored only for status "2".
            oDisciplinarySchema.DSC_DATE = rdpDate.SelectedDate.Value.Date;
            if (ddl_Status.SelectedValue == "2")
            {
                oDisciplinarySchema.DSC_CLOSED_MONTH = rdpClosedDate.SelectedDate.Value.Date;
            }
            oDisciplinarySchema.DSC_SEVERITY = ddl_Severity.SelectedValue;
            oDisciplinarySchema.DSC_SOURCE = ddl_Source.SelectedValue;
            oDisciplinarySchema.DSC_STATUS = ddl_Status.SelectedValue;

            // Town and section are again derived from the employee selected in the complainant
            // list, with the last non-empty row winning.
            DataSet dsDptCode = (DataSet)oDataAccess.GetDepartmentCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();
            if (dsDptCode != null)
            {
                if (dsDptCode.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow oRow in dsDptCode.Tables[0].Rows)
                    {
                        if (!String.IsNullOrEmpty(oRow["DPT_ID"].ToString()))
                        {
                            oDisciplinarySchema.DSC_TOWN = oRow["DPT_ID"].ToString();
                        }
                    }
                }
                else
                {
                    oDisciplinarySchema.DSC_TOWN = string.Empty;
                }
            }
            else
            {
                oDisciplinarySchema.DSC_TOWN = string.Empty;
            }

            DataSet dsSecCode = (DataSet)oDataAccess.GetSectionCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();

            if (dsSecCode != null)
            {
                if (dsSecCode.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow oRow in dsSecCode.Tables[0].Rows)
                    {
                        if (!String.IsNullOrEmpty(oRow["SEC_ID"].ToString()))
                        {
                            oDisciplinarySchema.DSC_UC = oRow["SEC_ID"].ToString();
                        }
                    }
                }
                else
                {
                    oDisciplinarySchema.DSC_UC = string.Empty;
                }
            }
            else
            {
                oDisciplinarySchema.DSC_UC = string.Empty;
            }

            // A listed complainant gets a designation lookup and the code parsed from the item
            // text; a typed complainant gets the typed name with an empty code and designation.
            if (chk_CompEmpByDatabase.Checked == true)
                {
            DataSet dsDsgCodeComp = (DataSet)oDataAccess.GetDesignationCodeByEmpcode(rc_CompEmployees.SelectedValue.Trim()).GetMaster();
                    if (dsDsgCodeComp != null)
                    {
                        if (dsDsgCodeComp.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oRow in dsDsgCodeComp.Tables[0].Rows)
                            {
                                if (!String.IsNullOrEmpty(oRow["DSG_ID"].ToString()))
                                {
                                    oDisciplinarySchema.DSC_COMPDESIGNATION = oRow["DSG_ID"].ToString();
                                }
                            }
                        }
                        else
                        {
                            oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                    }
                    oDisciplinarySchema.DSC_COMPNAME = string.Empty;
                    // Uses the same bracket parsing as InsertDisciplinary: "Name [1042]" yields
                    // "1042".
                    strtindx = rc_CompEmployees.SelectedItem.Text.IndexOf("[") + 1;
                    lastindx = rc_CompEmployees.SelectedItem.Text.IndexOf("]", strtindx);
                    EmpCode = rc_CompEmployees.SelectedItem.Text.Substring(strtindx, lastindx - strtindx);
                    oDisciplinarySchema.DSC_COMP_EMPCODE = EmpCode;
                }
                else
                {
                    oDisciplinarySchema.DSC_COMPDESIGNATION = string.Empty;
                    oDisciplinarySchema.DSC_COMPNAME = txt_CompEmpName.Text;
                    oDisciplinarySchema.DSC_COMP_EMPCODE = string.Empty;
                }

            // The accused is handled the same way, using rc_AccEmployees and txt_AccEmpName.
            if (chk_AccEmpByDatabase.Checked == true)
                {
            DataSet dsDsgCodeAcc = (DataSet)oDataAccess.GetDesignationCodeByEmpcode(rc_AccEmployees.SelectedValue.Trim()).GetMaster();
                    
                    if (dsDsgCodeAcc != null)
                    {
                        if (dsDsgCodeAcc.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow oRow in dsDsgCodeAcc.Tables[0].Rows)
                            {
                                if (!String.IsNullOrEmpty(oRow["DSG_ID"].ToString()))
                                {
                                    oDisciplinarySchema.DSC_ACCUSED_DESIG = oRow["DSG_ID"].ToString();
                                }
                            }
                        }
                        else
                        {
                            oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                        }
                    }
                    else
                    {
                        oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                    }
                    oDisciplinarySchema.DSC_ACCUSED_NAME = string.Empty;
                    strtindx = rc_AccEmployees.SelectedItem.Text.IndexOf("[") + 1;
                    lastindx = rc_AccEmployees.SelectedItem.Text.IndexOf("]", strtindx);
                    EmpCode = rc_AccEmployees.SelectedItem.Text.Substring(strtindx, lastindx - strtindx);
                    oDisciplinarySchema.DSC_ACCUSED_EMPCODE = EmpCode;
                }
                else
                {
                    oDisciplinarySchema.DSC_ACCUSED_DESIG = string.Empty;
                    oDisciplinarySchema.DSC_ACCUSED_NAME = txt_AccEmpName.Text;
                    oDisciplinarySchema.DSC_ACCUSED_EMPCODE = string.Empty;
                }
                   
                oDisciplinarySchema.DSC_COMPLAIN = txt_Complain.Text;
            oDisciplinarySchema.DSC_INVESTIGATIVE_DETAILS = txt_CompInvDetails.Text;
            oDisciplinarySchema.DSC_COMP_INVESTIGATEDBY = txt_CompInvBy.Text;
            // Here the admin-only fields are copied from the form for both case types.
            oDisciplinarySchema.DSC_FINAL_REC_BY_POLIO_TL =txt_FinalRecbyPolioTL.Text;
            oDisciplinarySchema.DSC_PERIOD = CommonMethods.UserContext.ActivePeriodID;
            oDisciplinarySchema.DSC_ACTION_STEP = ddl_ActionStep.SelectedValue;
            oDisciplinarySchema.DSC_CONCLUSION = ddl_Conclusion.SelectedValue;
            oDisciplinarySchema.DSC_CATEGORY = ddl_Category.SelectedValue;
            oDisciplinarySchema.DSC_METHOD_OF_INQUIRY = ddl_MethodofInquiry.SelectedValue;
            // Modified-by and modified-when record the current user and today's date; the created
            // fields are left unset in this schema.
            oDisciplinarySchema.DSC_MODIFIED_BY = CommonMethods.UserContext.EmployeeCode;
            oDisciplinarySchema.DSC_MODIFIED_WHEN = DateTime.Now.Date;
            oEnvelope.SetMaster(oDisciplinarySchema);
            // Edit's result must be positive for Save_Click to go on to the history insert.
            Result = oDataAccess.Edit(oEnvelope);
            return Result;

        }
        #endregion [Update Discplinary]

        #region [Insert Discplinary History]
        /// <summary>
        /// Writes a history row holding the record as it was when the page was loaded in Edit mode,
        /// taken from the session snapshot instead of the database, and stamps it with the current
        /// user and date. Save_Click calls it only after UpdateDisciplinary succeeds, inside the
        /// same TransactionScope.
        /// </summary>
        private int InsertDisciplinaryHistory()
        {
            IBLDisciplinary oDataAccess = SetupBLFactory.GetDisciplinary();
            DisciplinaryHistorySchema oDisciplinaryHistorySchema = new DisciplinaryHistorySchema();
            IEnvelope oEnvelope = new Envelope();
            int Result = 0;
            string fileName = string.Empty;
            // The snapshot key is "DisciplinaryData" plus the trimmed "_id", matching the key
            // GetDisciplinaryData writes. If the session was lost or the page was never loaded in
            // Edit mode, the lookup returns null.
            DataSet dsPrevDiscplinary = (DataSet)Session["DisciplinaryData" + Request.QueryString["_id"].ToString().Trim()];
            if (dsPrevDiscplinary != null)
            {
                // Each row overwrites the same schema object, so when there are several rows only
                // the last one is recorded.
                foreach (DataRow oRow in dsPrevDiscplinary.Tables[0].Rows)
                {
                    // Convert.ToInt32 and Convert.ToDateTime throw InvalidCastException on DBNull.
                    // A snapshot with a null ID, type, date or created date therefore fails the
                    // save and, through Save_Click, leaves the transaction uncommitted.
                    oDisciplinaryHistorySchema.DSC_ID = Convert.ToInt32(oRow["DSC_ID"]);
                    oDisciplinaryHistorySchema.DSC_TYPE = Convert.ToInt32(oRow["DSC_TYPE"]);
                    oDisciplinaryHistorySchema.DSC_H_DATE = Convert.ToDateTime(oRow["DSC_DATE"]).Date;
                    // The closing date is taken from the current form, not from the snapshot, and
                    // only for status "2".
                    if (ddl_Status.SelectedValue == "2")
                    {
                        oDisciplinaryHistorySchema.DSC_H_CLOSED_MONTH = rdpClosedDate.SelectedDate.Value.Date;
                    }
                    oDisciplinaryHistorySchema.DSC_H_SEVERITY = oRow["DSC_SEVERITY"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_SOURCE = oRow["DSC_SOURCE"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_STATUS = oRow["DSC_STATUS"].ToString();
                    // The remaining columns are copied as strings; DBNull turns into an empty
                    // string through ToString.
                    oDisciplinaryHistorySchema.DSC_H_TOWN = oRow["DSC_TOWN"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_UC = oRow["DSC_UC"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_COMPDESIGNATION = oRow["DSC_COMPDESIGNATION"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_COMPNAME = oRow["DSC_COMPNAME"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_COMP_EMPCODE = oRow["DSC_COMP_EMPCODE"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_ACCUSED_DESIG = oRow["DSC_ACCUSED_DESIG"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_ACCUSED_NAME = oRow["DSC_ACCUSED_NAME"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_ACCUSED_EMPCODE = oRow["DSC_ACCUSED_EMPCODE"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_COMPLAIN = oRow["DSC_COMPLAIN"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_INVESTIGATIVE_DETAILS = oRow["DSC_INVESTIGATIVE_DETAILS"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_COMP_INVESTIGATEDBY = oRow["DSC_COMP_INVESTIGATEDBY"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_FINAL_REC_BY_POLIO_TL =oRow["DSC_FINAL_REC_BY_POLIO_TL"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_PERIOD = oRow["DSC_PERIOD"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_ACTION_STEP = oRow["DSC_ACTION_STEP"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_CONCLUSION = oRow["DSC_CONCLUSION"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_CATEGORY = oRow["DSC_CATEGORY"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_METHOD_OF_INQUIRY = oRow["DSC_METHOD_OF_INQUIRY"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_CREATED_BY = oRow["DSC_CREATED_BY"].ToString();
                    oDisciplinaryHistorySchema.DSC_H_CREATED_WHEN = Convert.ToDateTime(oRow["DSC_CREATED_WHEN"]).Date;
                    // The modifier fields come from the current user and today's date, not from
                    // the snapshot.
                    oDisciplinaryHistorySchema.DSC_H_MODIFIED_BY = CommonMethods.UserContext.EmployeeCode;
                    oDisciplinaryHistorySchema.DSC_H_MODIFIED_WHEN = DateTime.Now.Date;
                }
            }
            else
            {
                // This exception is thrown inside the TransactionScope, so the update made just
                // before is not committed, and Save_Click shows this text as the error.
                throw new Exception("Previous Data Not Found");
            }
            oEnvelope.SetMaster(oDisciplinaryHistorySchema);
            // Insert_History's count is the second operand of the && in Save_Click; a result of 0
            // leaves the scope without Complete.
            Result = oDataAccess.Insert_History(oEnvelope);
            return Result;
        }
        #endregion [Insert Discplinary History]


        #endregion [Methods]

    }
}
