/*
 * Fills the employee drop-down of the DefineTargetsBlank page from one of three sources, picked by
 * radio buttons: the current user's functional team, their administrative team, or every employee.
 * Each handler rebuilds the list through a Populate method, then copies the drop-down's new
 * selection into CommonMethods.UserContext.SelectedEmployee, so the shared context always follows
 * the freshly bound list. The two team lists also pull the user's team boss from GetTeamBoss and
 * make sure that person is listed. Any failure ends in the handler's catch, which shows the
 * message in lblMessage with the error image.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TORSADEX.HR.HRIS.CORE;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;


namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class DefineTargetsBlank : BaseClass
    {
        double _TotalRating = 0;
        double _TotalPoints = 0;
        /// <summary>
        /// Static, so one value is shared by every instance of the page and every request in the
        /// application, not kept per user.
        /// </summary>
        public static int _scaleCountTot = 0;
        /// <summary>
        /// Resolved once per page instance to the application's absolute root path, for example "/"
        /// or "/AppName".
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");
        Label lblDetailID = new Label();
        Label lblDetailSectionID = new Label();
        /// <summary>
        /// Selecting the functional-team option clears any earlier message, and rebinding ends by
        /// selecting the current user.
        /// </summary>
        protected void rdbFunc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam1.Checked)
                    lblMessage.Text = "";

                imgsuccess.Visible = false;
                // Must run before the next line, because SelectedValue is only set to the user's
                // own ID at the end of the rebind.
                PopulateFunctionalTeamMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                // A null result means no mapped text exists for this exception, so the raw
                // exception message is shown instead.
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same flow as the functional handler, but the list comes from the administrative-team
        /// query.
        /// </summary>
        protected void rdbAdmin_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam1.Checked)
                    lblMessage.Text = "";

                imgsuccess.Visible = false;
                PopulateAdministrativeTeamMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Unlike the two team handlers, this one leaves lblMessage and the success image as they
        /// are before rebinding.
        /// </summary>
        protected void rdbAll_OnCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateAllMember();
                CommonMethods.UserContext.SelectedEmployee = ddlb_Employee1.SelectedValue;
            }
            catch (Exception ex)
            {
                string message = Utilities.GetExceptionMessage(ex.Message);
                if (message != null)
                    Utilities.SetMessage(lblMessage, message, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Builds the functional-team list. When the user has a team boss, either the boss is added
        /// to the list or, if the user is the boss, the user is added when missing. When
        /// GetTeamBoss returns no rows, the list is bound exactly as the query returned it, with no
        /// placeholder.
        /// </summary>
        private void PopulateFunctionalTeamMember()
        {
            IBLEmployee blobj = SetupBLFactory.GetEmployee();

            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dsEmployee = (DataSet)blobj.GetSelectFunctionalToTeam(objEnvelope).GetMaster();

            DataSet dsAdmin = (DataSet)blobj.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();

            if (dsAdmin.Tables[0].Rows.Count > 0)
            {

                // Boss is someone else: a "-- Please Select --" placeholder row is added, then the
                // boss's own row, so the boss can be picked.
                if (dsAdmin.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {
                    DataRow dr = dsEmployee.Tables[0].NewRow();
                    // The values are matched to columns by position, so this array only fits if
                    // the table's first six columns are in the order the query returns them.
                    dsEmployee.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --" });
                    dr["PL_PERIOD"] = dsAdmin.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    dr["EMP_ID"] = dsAdmin.Tables[0].Rows[0]["EMP_ID"].ToString();
                    dr["EMP_CODE"] = dsAdmin.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    dr["EMP_FIRSTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    dr["EMP_LASTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    dr["EMPFULLNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    dsEmployee.Tables[0].Rows.Add(dr);
                    // The sort is set on DefaultView, which is the view the drop-down binds to
                    // when given the table.
                    dsEmployee.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    dsEmployee.Tables[0].DefaultView.RowFilter = "";
                    // The filter is used only to test whether the current user already appears in
                    // their own team list.
                    dsEmployee.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                    if (dsEmployee.Tables[0].DefaultView.Count == 0)
                    {

                        DataRow dr = dsEmployee.Tables[0].NewRow();
                        dsEmployee.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --" });
                        dr["PL_PERIOD"] = dsAdmin.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr["EMP_ID"] = dsAdmin.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr["EMP_CODE"] = dsAdmin.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr["EMP_FIRSTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr["EMP_LASTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dr["EMPFULLNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        // At this point the boss row is the user, so this adds the user to a list
                        // they were missing from.
                        dsEmployee.Tables[0].Rows.Add(dr);
                        dsEmployee.AcceptChanges();
                        dsEmployee.Tables[0].DefaultView.RowFilter = "";
                        dsEmployee.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    // Must be cleared before binding, or the drop-down would show only the
                    // filtered rows.
                    dsEmployee.Tables[0].DefaultView.RowFilter = "";
                }
            }

            ddlb_Employee1.DataSource = dsEmployee.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            // If the user's ID is not among the bound items, the DropDownList throws
            // ArgumentOutOfRangeException, which reaches the calling handler's catch.
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }

        /// <summary>
        /// Same logic as the functional list, with one difference: when no team boss row comes
        /// back, a placeholder row is still added so the list is never bound without one.
        /// </summary>
        private void PopulateAdministrativeTeamMember()
        {

            IBLEmployee blobj = SetupBLFactory.GetEmployee();
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dsEmployee = (DataSet)blobj.GetSelectAdminstrativeToTeam(objEnvelope).GetMaster();

            // For a boss row with EMP_ID "E7" and a user "E3", the first branch runs. It adds the
            // placeholder and then E7 to E3's list.
            DataSet dsAdmin = (DataSet)blobj.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            if (dsAdmin.Tables[0].Rows.Count > 0)
            {
                if (dsAdmin.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                {
                    DataRow dr = dsEmployee.Tables[0].NewRow();
                    dsEmployee.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --" });
                    dr["PL_PERIOD"] = dsAdmin.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                    dr["EMP_ID"] = dsAdmin.Tables[0].Rows[0]["EMP_ID"].ToString();
                    dr["EMP_CODE"] = dsAdmin.Tables[0].Rows[0]["EMP_CODE"].ToString();
                    dr["EMP_FIRSTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                    dr["EMP_LASTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                    dr["EMPFULLNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                    dsEmployee.Tables[0].Rows.Add(dr);
                    dsEmployee.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                }
                else
                {
                    dsEmployee.Tables[0].DefaultView.RowFilter = "";
                    dsEmployee.Tables[0].DefaultView.RowFilter = "EMP_ID = '" + CommonMethods.UserContext.EmployeeID.ToString() + "'";
                    if (dsEmployee.Tables[0].DefaultView.Count == 0)
                    {

                        DataRow dr = dsEmployee.Tables[0].NewRow();
                        dsEmployee.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --" });
                        dr["PL_PERIOD"] = dsAdmin.Tables[0].Rows[0]["PL_PERIOD"].ToString();
                        dr["EMP_ID"] = dsAdmin.Tables[0].Rows[0]["EMP_ID"].ToString();
                        dr["EMP_CODE"] = dsAdmin.Tables[0].Rows[0]["EMP_CODE"].ToString();
                        dr["EMP_FIRSTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FIRSTNAME"].ToString();
                        dr["EMP_LASTNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_LASTNAME"].ToString();
                        dr["EMPFULLNAME"] = dsAdmin.Tables[0].Rows[0]["EMP_FULLNAME"].ToString();
                        dsEmployee.Tables[0].Rows.Add(dr);
                        dsEmployee.AcceptChanges();
                        dsEmployee.Tables[0].DefaultView.RowFilter = "";
                        dsEmployee.Tables[0].DefaultView.Sort = "EMP_FIRSTNAME";
                    }
                    dsEmployee.Tables[0].DefaultView.RowFilter = "";
                }
            }
            else
                dsEmployee.Tables[0].Rows.Add(new object[] { "0", "11111111111", "000", "-- Please Select --", " ", "-- Please Select --" });

            ddlb_Employee1.DataSource = dsEmployee.Tables[0];
            ddlb_Employee1.DataTextField = "EMPFULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }

        /// <summary>
        /// Shows every employee from the workflow name query. Team-boss handling does not apply
        /// here, and only a placeholder is added.
        /// </summary>
        private void PopulateAllMember()
        {
            // Clears old items, so rows from an earlier team list do not stay next to the new
            // binding.
            ddlb_Employee1.Items.Clear();
            IBLEmployee blobj = SetupBLFactory.GetEmployee();
            DataSet dsEmployee = (DataSet)blobj.GetEmployeeFullNameForWorkFlow().GetMaster();
            // This table's column order has the full name first and EMP_ID second, so the
            // placeholder is a two-value array.
            dsEmployee.Tables[0].Rows.Add(new object[] { "-- Please Select --", "11111111111" });
            dsEmployee.Tables[0].DefaultView.Sort = "EMP_FULLNAME";
            ddlb_Employee1.DataSource = dsEmployee.Tables[0];
            ddlb_Employee1.DataTextField = "EMP_FULLNAME";
            ddlb_Employee1.DataValueField = "EMP_ID";
            ddlb_Employee1.DataBind();
            // Throws in the same way as the team lists if the user is not among the returned
            // employees.
            ddlb_Employee1.SelectedValue = CommonMethods.UserContext.EmployeeID;
        }
    }
}
