/*
 * Event handlers for a grid row that assigns an employee a reporting type, a job description and
 * administrative and functional managers, in both the footer (add) row and a data row being
 * edited. Changing the reporting type or the add row's job description rebuilds the two manager
 * combos. Each handler looks up the reporting type through GetReportingTypebyId, with the argument
 * wrapped in an Envelope via SetMaster and the result read through GetMaster as a DataSet whose
 * first table is used. That row's RT_JDTAG (add row) or RT_Title (edit row) then picks the source:
 * reporting-type queries keyed by the type and lblEmp_Id.Text, or job-description queries keyed by
 * the JD combo's value. The manager lists are cleared or rebound, and a "Please Select" item with
 * value "0" goes at index 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;


using Telerik.Web.UI;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using System.Transactions;
using TORSADEX.HR.HRIS.ESS.DATA;
using System.Net.Mail;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Runs when the add row's reporting type changes. It reads the type's RT_JDTAG first, then
        /// picks a source by the selected value. A nonzero value uses the reporting-type queries. A
        /// value of "0" whose tag is 1 or 2 uses the job-description queries with the row's JD.
        /// </summary>
        protected void ddlAddReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If the sender is not inside a GridFooterItem, the as cast gives null and the
                // indexer on the next line throws; the catch below turns that into an error
                // message.
                GridFooterItem item = (sender as RadComboBox).NamingContainer as GridFooterItem;
                RadComboBox ddlAddReportingType = (RadComboBox)item["RT_TITLE"].FindControl("ddlAddReportingType");
                RadComboBox ddlAddAdminReporting = (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                RadComboBox ddlAddFuncReporting = (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                RadComboBox ddlJD = (RadComboBox)item["JD_TITLE"].FindControl("ddlAddJD");
                // -1 remains when the type lookup returns no rows; it matches neither 1 nor 2, so
                // such a type can never reach the job-description branch below.
                int jdtag = -1;

                IBLEmployee json = SetupBLFactory.GetEmployee();
                IEnvelope envReportingType = new Envelope();
                IEnvelope env = new Envelope();
                EmployeeSchema empDetails = new EmployeeSchema();
                AssignJdSchema reportingDetails = new AssignJdSchema();

                // Two envelopes are used: one carries the reporting type's value to the type
                // lookup, and the other carries the JD value to the job-description manager
                // queries.
                envReportingType.SetMaster(ddlAddReportingType.SelectedValue);
                env.SetMaster(ddlJD.SelectedValue);

                DataSet ds = (DataSet)json.GetReportingTypebyId(envReportingType).GetMaster();
                // An unknown type empties both manager combos here, but the nonzero branch below
                // can still refill them, because the missing row only affects jdtag.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    ddlAddAdminReporting.Items.Clear();
                    ddlAddFuncReporting.Items.Clear();
                }
                else
                {
                    // Only the first row is read. DBNull.ToString gives an empty string, and an
                    // empty or non-numeric RT_JDTAG makes Convert.ToInt32 throw FormatException,
                    // which the catch reports.
                    jdtag = Convert.ToInt32(ds.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                }
                IBLEmployee obj = SetupBLFactory.GetEmployee();
                // Index 0 counts as no choice, so both the type and the job description must be
                // picked before any list is filled; otherwise the final else empties both manager
                // combos.
                if (ddlAddReportingType.SelectedIndex > 0 && ddlJD.SelectedIndex > 0)
                {

                    // Clearing first keeps managers bound for an earlier choice from surviving
                    // when the new source returns nothing or null.
                    ddlAddAdminReporting.Items.Clear();
                    ddlAddFuncReporting.Items.Clear();
                    // Every nonzero reporting type lists candidates chosen by reporting type and
                    // the current employee id. The job description based lookups in the else
                    // branch run only when the selected value is 0 and that type's RT_JDTAG is 1 or 2.
                    if (Convert.ToInt32(ddlAddReportingType.SelectedValue) != 0)
                    {
                        IBLEmployee DBOBJ = SetupBLFactory.GetEmployee();
                        // Administrative candidates depend on the type's value and the employee id
                        // shown in lblEmp_Id.Text, not on the chosen job description.
                        DataSet dtt = (DataSet)DBOBJ.GetEmployeeByReportingType(ddlAddReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();
                        // When there are no administrative rows, the combo stays empty without
                        // even the placeholder, while the functional combo below always gets one.
                        if (dtt.Tables[0].Rows.Count > 0)
                        {
                            ddlAddAdminReporting.DataSource = dtt.Tables[0];
                            ddlAddAdminReporting.DataTextField = "EmpFullName";
                            ddlAddAdminReporting.DataValueField = "EMP_ID";
                            ddlAddAdminReporting.DataBind();
                            // The placeholder is inserted after DataBind, so it sits at index 0
                            // above the bound rows, and selecting it leaves no manager picked.
                            ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddAdminReporting.SelectedIndex = 0;
                        }
                        DataSet dtF = (DataSet)DBOBJ.GetFuncEmployeeByReportingType(ddlAddReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();

                        // No row-count check here: an empty functional result still binds, leaving
                        // only "Please Select".
                        ddlAddFuncReporting.DataSource = dtF.Tables[0];
                        ddlAddFuncReporting.DataTextField = "EmpFullName";
                        ddlAddFuncReporting.DataValueField = "EMP_ID";
                        ddlAddFuncReporting.DataBind();
                        ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                        ddlAddFuncReporting.SelectedIndex = 0;

                    }
                    else if (jdtag.ToString() == "1" || jdtag.ToString() == "2")
                    {

                        // Worked case: a type with value "0" and RT_JDTAG 2 sends the JD value to
                        // GetAdministrativeToEmp and GetFunctionalToEmp, while RT_JDTAG 1 sends it
                        // to GetAdministrativeToEmployee and GetFunctionalToEmployee.
                        DataSet dtt;
                        DataSet dtF;
                        if (jdtag.ToString() == "2")
                        {
                            dtt = (DataSet)json.GetAdministrativeToEmp(env).GetMaster();
                            dtF = (DataSet)json.GetFunctionalToEmp(env).GetMaster();
                        }
                        else
                        {
                            dtt = (DataSet)json.GetAdministrativeToEmployee(env).GetMaster();
                            dtF = (DataSet)json.GetFunctionalToEmployee(env).GetMaster();
                        }

                        // A null result leaves the combo cleared with no items, while an empty
                        // first table gives a single blank item of value "0" instead of "Please
                        // Select".
                        if (dtt != null)
                            if (dtt.Tables[0].Rows.Count > 0)
                            {
                                ddlAddAdminReporting.DataSource = dtt.Tables[0];
                                ddlAddAdminReporting.DataTextField = "EmpFullName";
                                ddlAddAdminReporting.DataValueField = "EMP_ID";
                                ddlAddAdminReporting.DataBind();
                                ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                ddlAddAdminReporting.SelectedIndex = 0;
                            }
                            else
                            {
                                ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                ddlAddAdminReporting.SelectedIndex = 0;
                            }
                        // The functional list follows the same three outcomes as the
                        // administrative one: bound with a placeholder, a single blank item, or
                        // nothing on null.
                        if (dtF != null)
                            if (dtF.Tables[0].Rows.Count > 0)
                            {
                                ddlAddFuncReporting.DataSource = dtF.Tables[0];
                                ddlAddFuncReporting.DataTextField = "EmpFullName";
                                ddlAddFuncReporting.DataValueField = "EMP_ID";
                                ddlAddFuncReporting.DataBind();
                                ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                ddlAddFuncReporting.SelectedIndex = 0;
                            }
                            else
                            {
                                ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                ddlAddFuncReporting.SelectedIndex = 0;
                            }

                    }
                }
                else
                {
                    // Reached when either the type or the JD is at index 0; both manager lists are
                    // emptied so no manager stays chosen without both selections.
                    ddlAddFuncReporting.Items.Clear();
                    ddlAddAdminReporting.Items.Clear();
                }
            }

            catch (Exception ex)
            {
                // Any exception in the handler ends here, including a failed conversion, a missing
                // row or a control not found. The success image is hidden and the exception's
                // message is shown in lblMessage.
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
            }
        }


        /// <summary>
        /// Edit-row counterpart, found through the GridDataItem. It picks the source by the type's
        /// RT_Title rather than RT_JDTAG, does not test whether a JD is chosen, and always leaves a
        /// placeholder in both manager combos.
        /// </summary>
        protected void ddlEditReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GridDataItem item = (sender as RadComboBox).NamingContainer as GridDataItem;
                RadComboBox ddlEditReportingType = (RadComboBox)item["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlEditAdminReporting = (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlEditFuncReporting = (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                RadComboBox ddlJD = (RadComboBox)item["JD_TITLE"].FindControl("ddlEditJD");

                // The message area is reset first, so an error from an earlier change does not
                // stay on screen after this one succeeds.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Text = "";
                IBLEmployee json = SetupBLFactory.GetEmployee();
                IEnvelope envReportingType = new Envelope();
                EmployeeSchema empDetails = new EmployeeSchema();
                AssignJdSchema reportingDetails = new AssignJdSchema();

                envReportingType.SetMaster(ddlEditReportingType.SelectedValue);
                DataSet ds = (DataSet)json.GetReportingTypebyId(envReportingType).GetMaster();
                // An empty type lookup is reported by throwing; the catch below shows
                // "No-Data-Found Please Select Reporting Type" and leaves the manager combos as
                // they were.
                if (ds.Tables[0].Rows.Count == 0 || ds == null)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    throw new Exception("No-Data-Found Please Select Reporting Type");
                }
                // RT_JDTAG is still converted here, so a non-numeric tag aborts through the catch
                // before any list is touched.
                int jdtag = Convert.ToInt32(ds.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                IBLEmployee obj = SetupBLFactory.GetEmployee();
                // Index 0 empties both combos in the else. The next check admits "0" and positive
                // values; a negative value changes neither combo.
                if (ddlEditReportingType.SelectedIndex > 0)
                {
                    if (Convert.ToInt32(ddlEditReportingType.SelectedValue) >= 0)
                    {
                        // The comparison is exact and case-sensitive, so only a title of
                        // "Immediate" takes the job-description path.
                        string RT_Title = ds.Tables[0].Rows[0]["RT_Title"].ToString();
                        DataSet dtF;
                        DataSet dtt;
                        if (RT_Title == "Immediate")
                        {
                            // "Immediate" uses the same ...ToEmployee pair that the add row uses
                            // for RT_JDTAG 1, keyed by this row's ddlEditJD value.
                            IEnvelope env = new Envelope();
                            env.SetMaster(ddlJD.SelectedValue);
                            IBLEmployee DBOBJ4 = SetupBLFactory.GetEmployee();
                            dtF = (DataSet)DBOBJ4.GetFunctionalToEmployee(env).GetMaster();
                            dtt = (DataSet)DBOBJ4.GetAdministrativeToEmployee(env).GetMaster();

                        }
                        else
                        {
                            IBLEmployee DBOBJ6 = SetupBLFactory.GetEmployee();
                            dtF = (DataSet)DBOBJ6.GetFuncEmployeeByReportingType(ddlEditReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();
                            // Outside "Immediate" the functional and administrative managers come
                            // from the reporting type's functional and administrative queries, as
                            // in the add row.
                            dtt = (DataSet)DBOBJ6.GetEmployeeByReportingType(ddlEditReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();
                        }
                        // Unlike the add row, an empty result here still leaves "Please Select" at
                        // index 0, so both edit combos always end with a selectable placeholder.
                        if (dtF.Tables[0].Rows.Count > 0)
                        {
                            ddlEditFuncReporting.DataSource = dtF.Tables[0];
                            ddlEditFuncReporting.DataTextField = "EmpFullName";
                            ddlEditFuncReporting.DataValueField = "EMP_ID";
                            ddlEditFuncReporting.DataBind();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;
                        }
                        else
                        {
                            // Clearing before the insert drops managers bound by an earlier
                            // change, so the placeholder is the only item.
                            ddlEditFuncReporting.Items.Clear();
                            ddlEditFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFuncReporting.SelectedIndex = 0;
                        }

                        if (dtt.Tables[0].Rows.Count > 0)
                        {
                            ddlEditAdminReporting.DataSource = dtt.Tables[0];
                            ddlEditAdminReporting.DataTextField = "EmpFullName";
                            ddlEditAdminReporting.DataValueField = "EMP_ID";
                            ddlEditAdminReporting.DataBind();
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;
                        }
                        else
                        {
                            // The administrative combo is handled the same way as the functional
                            // one: it is rebound when rows exist, or cleared to a lone
                            // placeholder.
                            ddlEditAdminReporting.Items.Clear();
                            ddlEditAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAdminReporting.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // With no type chosen, both manager combos are emptied rather than left
                    // holding candidates for an earlier type.
                    ddlEditFuncReporting.Items.Clear();
                    ddlEditAdminReporting.Items.Clear();
                }
            }

            catch (Exception ex)
            {
                // Same reporting path as the add-row handler. It also catches the exception thrown
                // above for an unknown type.
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
            }
        }


        /// <summary>
        /// Runs when the add row's job description changes and repeats the type handler's outcome.
        /// The type lookup runs only for value "0", any RT_JDTAG other than 1 or 2 empties the
        /// affected list, and there is no try/catch, so exceptions propagate to the caller.
        /// </summary>
        protected void ddlAddJD_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridFooterItem item = (sender as RadComboBox).NamingContainer as GridFooterItem;
            RadComboBox ddlJD = (RadComboBox)item["JD_TITLE"].FindControl("ddlAddJD");
            RadComboBox ddlAddReportingType = (RadComboBox)item["RT_TITLE"].FindControl("ddlAddReportingType");
            RadComboBox ddlAddAdminReporting = (RadComboBox)item["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
            RadComboBox ddlAddFuncReporting = (RadComboBox)item["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
            IBLEmployee json = SetupBLFactory.GetEmployee();
            IEnvelope envReportingType = new Envelope();
            IEnvelope env = new Envelope();
            EmployeeSchema empDetails = new EmployeeSchema();
            AssignJdSchema reportingDetails = new AssignJdSchema();
            // Both combos must be past index 0; otherwise the final else empties the two manager
            // lists.
            if (ddlAddReportingType.SelectedIndex > 0 && ddlJD.SelectedIndex > 0)
            {
                ddlAddAdminReporting.Items.Clear();
                ddlAddFuncReporting.Items.Clear();
                // Value "0" selects the job-description queries; any other value falls to the
                // reporting-type queries in the else, which ignore the JD.
                if (ddlAddReportingType.SelectedValue == "0")
                {
                    envReportingType.SetMaster(ddlAddReportingType.SelectedValue);
                    DataSet ds = (DataSet)json.GetReportingTypebyId(envReportingType).GetMaster();
                    // Rows[0] is read without a row-count check, so a type with no row throws
                    // IndexOutOfRangeException here, and this handler does not catch it.
                    int jdtag = Convert.ToInt32(ds.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                    if (ddlJD.SelectedIndex > 0)
                    {
                        ddlAddFuncReporting.Items.Clear();
                        ddlAddAdminReporting.Items.Clear();
                        // The envelope carries the JD's value; it is set again before the
                        // functional queries, so both lookups receive the same job description.
                        env.SetMaster(ddlJD.SelectedValue);
                        //Administrative
                        if (jdtag.ToString() == "2")
                        {
                            // RT_JDTAG 2 uses the ...ToEmp queries and 1 the ...ToEmployee
                            // queries. Null leaves the combo cleared, an empty table gives one
                            // blank item of value "0", and rows are bound under "Please Select".
                            DataSet dtt = (DataSet)json.GetAdministrativeToEmp(env).GetMaster();
                            if (dtt != null)
                                if (dtt.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddAdminReporting.DataSource = dtt.Tables[0];
                                    ddlAddAdminReporting.DataTextField = "EmpFullName";
                                    ddlAddAdminReporting.DataValueField = "EMP_ID";
                                    ddlAddAdminReporting.DataBind();
                                    ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlAddAdminReporting.SelectedIndex = 0;
                                }
                        }
                        else if (jdtag.ToString() == "1")
                        {
                            // Tag 1 branch: same binding rules as tag 2, with only the query
                            // changed.
                            DataSet dtt = (DataSet)json.GetAdministrativeToEmployee(env).GetMaster();
                            if (dtt != null)
                                if (dtt.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddAdminReporting.DataSource = dtt.Tables[0];
                                    ddlAddAdminReporting.DataTextField = "EmpFullName";
                                    ddlAddAdminReporting.DataValueField = "EMP_ID";
                                    ddlAddAdminReporting.DataBind();
                                    ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddAdminReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlAddAdminReporting.SelectedIndex = 0;
                                }

                        }
                        else
                            ddlAddAdminReporting.Items.Clear();
                        //Functional
                        env.SetMaster(ddlJD.SelectedValue);
                        // The functional side repeats the tag mapping. For example, tag 2 with JD
                        // value "15" sends "15" to both GetAdministrativeToEmp and
                        // GetFunctionalToEmp.
                        if (jdtag.ToString().ToString() == "2")
                        {
                            DataSet dtF = (DataSet)json.GetFunctionalToEmp(env).GetMaster();
                            if (dtF != null)
                                if (dtF.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddFuncReporting.DataSource = dtF.Tables[0];
                                    ddlAddFuncReporting.DataTextField = "EmpFullName";
                                    ddlAddFuncReporting.DataValueField = "EMP_ID";
                                    ddlAddFuncReporting.DataBind();
                                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlAddFuncReporting.SelectedIndex = 0;
                                }
                        }
                        else if (jdtag.ToString() == "1")
                        {
                            DataSet dtF = (DataSet)json.GetFunctionalToEmployee(env).GetMaster();
                            if (dtF != null)
                                if (dtF.Tables[0].Rows.Count > 0)
                                {
                                    ddlAddFuncReporting.DataSource = dtF.Tables[0];
                                    ddlAddFuncReporting.DataTextField = "EmpFullName";
                                    ddlAddFuncReporting.DataValueField = "EMP_ID";
                                    ddlAddFuncReporting.DataBind();
                                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    ddlAddFuncReporting.SelectedIndex = 0;
                                }
                                else
                                {
                                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    ddlAddFuncReporting.SelectedIndex = 0;
                                }
                        }
                        else
                            ddlAddFuncReporting.Items.Clear();
                    }
                    else
                    {
                        ddlAddFuncReporting.Items.Clear();
                        ddlAddAdminReporting.Items.Clear();
                    }
                }
                else
                {
                    // Same queries as the type handler's nonzero branch, keyed by the type's value
                    // and lblEmp_Id.Text, so changing the JD re-reads candidates that do not
                    // depend on it.
                    IBLEmployee DBOBJ = SetupBLFactory.GetEmployee();
                    DataSet dtt = (DataSet)DBOBJ.GetEmployeeByReportingType(ddlAddReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();
                    // As in the type handler, no administrative rows leaves this combo empty
                    // without a placeholder.
                    if (dtt.Tables[0].Rows.Count > 0)
                    {
                        ddlAddAdminReporting.DataSource = dtt.Tables[0];
                        ddlAddAdminReporting.DataTextField = "EmpFullName";
                        ddlAddAdminReporting.DataValueField = "EMP_ID";
                        ddlAddAdminReporting.DataBind();
                        ddlAddAdminReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                        ddlAddAdminReporting.SelectedIndex = 0;
                    }
                    DataSet dtF = (DataSet)DBOBJ.GetFuncEmployeeByReportingType(ddlAddReportingType.SelectedValue, lblEmp_Id.Text).GetMaster();
                    // The functional result is bound even when empty, so this combo always ends
                    // with "Please Select" at index 0.
                    ddlAddFuncReporting.DataSource = dtF.Tables[0];
                    ddlAddFuncReporting.DataTextField = "EmpFullName";
                    ddlAddFuncReporting.DataValueField = "EMP_ID";
                    ddlAddFuncReporting.DataBind();
                    ddlAddFuncReporting.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                    ddlAddFuncReporting.SelectedIndex = 0;
                }
            }
            else
            {
                // Either combo at index 0 empties both manager lists, matching the type handler's
                // behaviour for a missing selection.
                ddlAddFuncReporting.Items.Clear();
                ddlAddAdminReporting.Items.Clear();
            }
        }




    }
}
