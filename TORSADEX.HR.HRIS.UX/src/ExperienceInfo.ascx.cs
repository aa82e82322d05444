/*
 * Handles the commands and combo box changes of the reporting-assignment grid RadGridAssignJd for
 * one employee. ItemCommand dispatches on the command name. Edit and Cancel swap labels and combo
 * boxes inside a row. Update, Delete and AddNew fill an AssignJdSchema, wrap it in an Envelope
 * with SetMaster and pass it to the employee business object from SetupBLFactory. A result of 1
 * then reloads the grid through EmployeeAssignJd(lblEmp_Id.Text) and DataBind. The two
 * SelectedIndexChanged handlers, one for the footer add row and one for a row being edited, read
 * the chosen reporting type's RT_JDTAG and refill the administrative and functional combos from
 * lookups picked by that tag. Outcomes go to lblMessage, imgsuccess and imgerror, and most paths
 * register the $.hideprogress() client script.
 */
#region Namespace

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data.SqlClient;
using Telerik.Web.UI;

#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        #region Events Method

      

        #region Assign JD   CORE=""
        /// <summary>
        /// Each command name is compared with exact, case-sensitive Equals in separate if blocks.
        /// An event carries one name, so at most one block runs, and an unrecognised command does
        /// nothing. Edit and Cancel only change visibility. Update, Delete and AddNew call the
        /// business layer and rebind the grid only when it returns 1.
        /// </summary>
        protected void RadGridAssignJd_ItemCommand(object source, GridCommandEventArgs e)
        {
            //used to edit grid item by switching its controls to edit mode
            if (e.CommandName.Equals("EditAssignId"))
            {
                // The cast assumes the Edit command comes from a data row. It sits outside any
                // try, so an InvalidCastException from another item type is not caught here.
                GridDataItem dataItem = (GridDataItem)e.Item;
                // Each FindControl lookup relies on these control IDs existing in the named
                // column's template. A missing ID returns null, and the Visible assignments below
                // would then throw NullReferenceException.
                ImageButton buUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton buCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton buEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton buDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                Label lblRT = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlEditRT = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblEditAd = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAd = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblEditFunc = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFunc = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");

                //Hide and show controls
                buEdit.Visible = false;
                buDelete.Visible = false;
                lblRT.Visible = false;
                lblEditAd.Visible = false;
                lblEditFunc.Visible = false;
                lblLevel.Visible = false;
                // The row is put into edit mode by swapping read-only labels for combos in place,
                // not through the grid's edit form. The Update branch therefore reads the new
                // values straight from these same combos.
                buUpdate.Visible = true;
                buCancel.Visible = true;
                ddlEditRT.Visible = true;
                ddlEditAd.Visible = true;
                ddlEditFunc.Visible = true;
                ddlEditLevel.Visible = true;

                // Every branch registers the script under the same key, closeRemoveToolTip.
                // ScriptManager emits a block only once per type and key in a response, so
                // repeated registration within one postback adds nothing.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            // Cancel reverses the same twelve visibility flags that Edit set. No data is reloaded,
            // and any selection made in the now-hidden combos is not reset here.
            if (e.CommandName.Equals("CancelAssignId"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                ImageButton buUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton buCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton buEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton buDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                Label lblRT = (Label)dataItem["RT_TITLE"].FindControl("lblReportingType");
                RadComboBox ddlEditRT = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                Label lblEditAd = (Label)dataItem["ADMINEmpFullName"].FindControl("lblAdminReporting");
                RadComboBox ddlEditAd = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                Label lblEditFunc = (Label)dataItem["FUNCEmpFullName"].FindControl("lblFuncReporting");
                RadComboBox ddlEditFunc = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                Label lblLevel = (Label)dataItem["RT_TYPETAG"].FindControl("lblLevel");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");

                //Hide and show controls
                buEdit.Visible = true;
                buDelete.Visible = true;
                lblRT.Visible = true;
                lblEditAd.Visible = true;
                lblEditFunc.Visible = true;
                lblLevel.Visible = true;
                buUpdate.Visible = false;
                buCancel.Visible = false;
                ddlEditRT.Visible = false;
                ddlEditAd.Visible = false;
                ddlEditFunc.Visible = false;
                ddlEditLevel.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
            if (e.CommandName.Equals("UpdateAssignId"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                // Only a return value of exactly 1 counts as success. Any other value skips the
                // refresh, the message and the progress script, leaving the row in its edit view.
                int success = 0;
                ImageButton buUpdate = (ImageButton)dataItem["Action"].FindControl("lnkUpdateAssignId");
                ImageButton buCancel = (ImageButton)dataItem["Action"].FindControl("lnkCancelAssignId");
                ImageButton buEdit = (ImageButton)dataItem["Action"].FindControl("lnkEditAssignId");
                ImageButton buDelete = (ImageButton)dataItem["Action"].FindControl("lnkDeleteAssignId");
                RadComboBox ddlEditRT = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlEditAd = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlEditFunc = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                RadComboBox ddlEditLevel = (RadComboBox)dataItem["RT_TYPETAG"].FindControl("ddlEditLevel");
                // DataKeyValues is indexed by the row's ItemIndex, so RT_ID and EMP_ID must be
                // among the grid's data key names or this lookup throws. These two lines run
                // before the try, so such a failure is not reported through lblMessage.
                string RTId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["RT_ID"].ToString();
                string EmpId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                try
                {
                  TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee empB;
                    // A business object is obtained from the factory on every command; none is
                    // kept in a field between postbacks.
                    empB = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    IEnvelope empenvelop = new Envelope();
                    AssignJdSchema assignjd = new AssignJdSchema();
                    success = 0;
                    assignjd.ReportingType = ddlEditRT.SelectedValue;
                    assignjd.AdministrativeReporting = ddlEditAd.SelectedValue;
                    assignjd.FunctionalReporting = ddlEditFunc.SelectedValue;
                    // Convert.ToInt32 throws FormatException for a non-numeric level value. That
                    // exception lands in the catch below and is shown as an error message.
                    assignjd.ReportingTypeTag = Convert.ToInt32(ddlEditLevel.SelectedValue);
                    assignjd.EmployeeId = EmpId.ToString();
                    // ReportingTypeId carries the row's existing RT_ID while ReportingType carries
                    // the newly chosen type. For example, a row with RT_ID 5 switched to type 7
                    // sends ReportingTypeId "5" and ReportingType "7".
                    assignjd.ReportingTypeId = RTId.ToString();
                    // SetMaster places the schema as the envelope's payload, which EditAssignJdU
                    // receives as its single argument.
                    empenvelop.SetMaster(assignjd);
                    success = empB.EditAssignJdU(empenvelop); 
                  
                    if (success == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // The order matters: EmployeeAssignJd is called with the employee id held
                        // in lblEmp_Id before DataBind, so the rebind happens after that reload.
                        EmployeeAssignJd(lblEmp_Id.Text);                        
                        RadGridAssignJd.DataBind();
                        
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }

                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // GetExceptionMessage is given the raw message. When it returns null, the raw
                    // ex.Message is shown instead.
                    string er = Utilities.GetExceptionMessage(ex.Message);
                    if (er != null)
                        Utilities.SetMessage(lblMessage, er, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    // The progress script is also registered on failure, so the client-side call
                    // runs whether the update succeeded or threw.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }

            }
            if (e.CommandName.Equals("DeleteAssignId"))
            {
                GridDataItem dataItem = (GridDataItem)e.Item;
                // The row keys, the factory call and the schema creation all happen before the
                // try. Only the removal call and the refresh that follows are covered by the
                // catch.
                string EmpId = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["EMP_ID"].ToString();
                string RTid = dataItem.OwnerTableView.DataKeyValues[dataItem.ItemIndex]["RT_ID"].ToString();
                int success = 0;
                //To delete the reporting assignment
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee empB;
                empB = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                IEnvelope empenvelop = new Envelope();
                AssignJdSchema assignjd = new AssignJdSchema();

                try
                {
                    assignjd.EmployeeId = EmpId.ToString();
                    assignjd.ReportingTypeId = RTid.ToString();
                    empenvelop.SetMaster(assignjd);
                    // The schema carries only EmployeeId and ReportingTypeId, the pair that
                    // identifies the assignment to remove. A result other than 1 produces no
                    // message and no refresh.
                    success = empB.RemoveEmployeeAssignJd(empenvelop);

                    if (success == 1)
                    {
                        
                        // The grid is reloaded before the success message is set, as in the Update
                        // branch, so the deleted row disappears in the same response.
                        EmployeeAssignJd(lblEmp_Id.Text);                        
                        RadGridAssignJd.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string er = Utilities.GetExceptionMessage(ex.Message);
                    if (er != null)
                        Utilities.SetMessage(lblMessage, er, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee empB;
                    empB = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                    IEnvelope empenvelop = new Envelope();
                    AssignJdSchema assignjd = new AssignJdSchema();
                    int success = 0;

                    Int32 strflag = 0;

                    // AddNew is expected from the footer row, which holds the add combos. This
                    // cast is inside the try, so a command from another item type ends in the
                    // error message rather than an unhandled exception.
                    GridFooterItem footeritem = (GridFooterItem)e.Item;
                    RadComboBox ddlAddRT = (RadComboBox)footeritem["RT_TITLE"].FindControl("ddlAddReportingType");
                    RadComboBox ddlAddAd = (RadComboBox)footeritem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                    RadComboBox ddlAddFunc = (RadComboBox)footeritem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                    RadComboBox ddlAddLevel = (RadComboBox)footeritem["RT_TYPETAG"].FindControl("ddlAddLevel");


                    assignjd.ReportingType = ddlAddRT.SelectedValue;
                    // The footer row has no data key, so the employee id comes from the lblEmp_Id
                    // label that the refresh calls also use. No ReportingTypeId is set, because a
                    // new assignment is being created.
                    assignjd.EmployeeId = lblEmp_Id.Text;
                    assignjd.AdministrativeReporting = ddlAddAd.SelectedValue;
                    assignjd.FunctionalReporting = ddlAddFunc.SelectedValue;
                    // The level combo must hold a numeric value. Otherwise Convert.ToInt32 throws
                    // and the catch reports it before CreateAssignJdU is called.
                    assignjd.ReportingTypeTag = Convert.ToInt32(ddlAddLevel.SelectedValue);
                    empenvelop.SetMaster(assignjd);
                    // CreateAssignJdU returns the status that drives the refresh below. As with
                    // update and delete, only 1 is treated as success.
                    success = empB.CreateAssignJdU(empenvelop);
                    strflag = success;
                    if (success == 1)
                    {
                        EmployeeAssignJd(lblEmp_Id.Text);
                        RadGridAssignJd.DataBind();

                        if (strflag == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                        }

                    }

                }

                catch (Exception ex)
                {
                    // The catch clears the success image and shows the mapped or raw exception
                    // message, then registers the progress script like the success path does.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string er = Utilities.GetExceptionMessage(ex.Message);
                    if (er != null)
                        Utilities.SetMessage(lblMessage, er, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }




            }
          
        }

        /// <summary>
        /// Runs when the footer's reporting type changes. It looks up the RT_JDTAG of the chosen
        /// type and rebinds the footer's administrative and functional combos to match.
        /// </summary>
        protected void ddlAddReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {


                // NamingContainer is cast with as, so a combo outside a footer row gives null. The
                // indexer on the next line then throws NullReferenceException, which the catch
                // reports.
                GridFooterItem footeritem = (sender as RadComboBox).NamingContainer as GridFooterItem;
                RadComboBox ddlAddRT = (RadComboBox)footeritem["RT_TITLE"].FindControl("ddlAddReportingType");
                RadComboBox ddlAddAd = (RadComboBox)footeritem["ADMINEmpFullName"].FindControl("ddlAddAdminReporting");
                RadComboBox ddlAddFunc = (RadComboBox)footeritem["FUNCEmpFullName"].FindControl("ddlAddFuncReporting");
                

                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee RtB;
                RtB = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                IEnvelope evp = new Envelope();
                EmployeeSchema employee = new EmployeeSchema();
                AssignJdSchema emprt = new AssignJdSchema();
                // The envelope's master is the selected reporting type id as a string. The same
                // envelope is reused for the tag 1 and tag 2 lookups below, so those lookups also
                // receive this id.
                evp.SetMaster(ddlAddRT.SelectedValue.ToString());
                // Rows[0] requires the lookup to return at least one row. An empty table throws,
                // and the catch shows the raw message without changing the combos.
                DataSet dstag = (DataSet)RtB.GetReportingTypebyId(evp).GetMaster();
                // The tag is parsed to int and then compared as a string against "0", "1" and "2".
                // Any other value leaves both combos exactly as they were.
                int jdtag = Convert.ToInt32(dstag.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                //Administrative Reporting

                
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmpB;
                EmpB = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                
                DataSet ds;

               

                // Tag 1 uses GetAdministrativeToEmployee and tag 2 uses GetAdministrativeToEmp.
                // Both take the reporting type id envelope and bind EmpFullName as text and EMP_ID
                // as value.
                if (jdtag.ToString() == "1")
                {
                    ds = (DataSet)EmpB.GetAdministrativeToEmployee(evp).GetMaster();
                    // The combo is rebound only when the lookup returns a non-null set with rows.
                    // For example, switching to a type whose lookup returns zero rows leaves the
                    // previous type's list in place.
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlAddAd.DataSource = ds.Tables[0];
                            ddlAddAd.DataTextField = "EmpFullName";
                            ddlAddAd.DataValueField = "EMP_ID";
                            ddlAddAd.DataBind();
                            // The "Please Select" item with value "0" is inserted after DataBind,
                            // because binding replaces the existing items. Index 0 then selects
                            // it, so no employee is preselected.
                            ddlAddAd.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddAd.SelectedIndex = 0;
                        }
                }
                else if (jdtag.ToString() == "2")
                {
                    ds = (DataSet)EmpB.GetAdministrativeToEmp(evp).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlAddAd.DataSource = ds.Tables[0];
                            ddlAddAd.DataTextField = "EmpFullName";
                            ddlAddAd.DataValueField = "EMP_ID";
                            ddlAddAd.DataBind();
                            ddlAddAd.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddAd.SelectedIndex = 0;
                        }

                }
               
                //for funtional Reporting fill combo

                if (jdtag.ToString() == "1")
                {
                    // Functional reporting follows the same tag rule as administrative:
                    // GetFunctionalToEmployee for tag 1 and GetFunctionalToEmp for tag 2.
                    ds = (DataSet)EmpB.GetFunctionalToEmployee(evp).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlAddFunc.DataSource = ds.Tables[0];
                            ddlAddFunc.DataTextField = "EmpFullName";
                            ddlAddFunc.DataValueField = "EMP_ID";
                            ddlAddFunc.DataBind();
                            ddlAddFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddFunc.SelectedIndex = 0;
                        }
                }
                else if (jdtag.ToString() == "2")
                {
                    ds = (DataSet)EmpB.GetFunctionalToEmp(evp).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlAddFunc.DataSource = ds.Tables[0];
                            ddlAddFunc.DataTextField = "EmpFullName";
                            ddlAddFunc.DataValueField = "EMP_ID";
                            ddlAddFunc.DataBind();
                            ddlAddFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddFunc.SelectedIndex = 0;
                        }

                }

                // A second business object is taken from the same factory for the tag 0 lookup.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee rtB1;
                rtB1 = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
              // for administrative dropdown and funtional combobox
                if (jdtag.ToString() == "0")
                {
                    // For tag 0, a single GetAdminReportingbyId result fills both the functional
                    // and administrative combos, so the two lists offer the same employees.
                    string RTId; 
                    RTId = ddlAddRT.SelectedValue;



                    // The master is set again to the selected type id, which is the same value
                    // already in the envelope from above.
                    evp.SetMaster(RTId);
                    ds = (DataSet)rtB1.GetAdminReportingbyId(evp).GetMaster();

                    if (ds != null)

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Both combos are bound from one DataTable only when it has rows. Each
                            // gets its own "Please Select" item at index 0.
                            ddlAddFunc.DataSource = ds.Tables[0];
                            ddlAddFunc.DataTextField = "EmpFullName";
                            ddlAddFunc.DataValueField = "EMP_ID";
                            ddlAddFunc.DataBind();
                            ddlAddFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddFunc.SelectedIndex = 0;
                            ddlAddAd.DataSource = ds.Tables[0];
                            ddlAddAd.DataTextField = "EmpFullName";
                            ddlAddAd.DataValueField = "EMP_ID";
                            ddlAddAd.DataBind();
                            ddlAddAd.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlAddAd.SelectedIndex = 0;
                        }

                }


            }

            catch (Exception ex)
            {
                // This catch shows the raw ex.Message without GetExceptionMessage mapping and
                // registers no progress script.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Edit-row counterpart of the footer handler. It applies the same RT_JDTAG rules to the
        /// combos of the data row whose reporting type combo raised the event.
        /// </summary>
        protected void ddlEditReportingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo's NamingContainer is the data row being edited. A combo not inside a
                // GridDataItem yields null, and the following indexer throws into the catch.
                GridDataItem dataItem = (sender as RadComboBox).NamingContainer as GridDataItem;

                RadComboBox ddlEditRT = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                RadComboBox ddlEditAd = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                RadComboBox ddlEditFunc = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee RtB;
                RtB = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                IEnvelope evp = new Envelope();
                EmployeeSchema employee = new EmployeeSchema();
                AssignJdSchema emprt = new AssignJdSchema();
                // The edit combo's selected type id is the envelope master for the tag lookup and
                // for the tag 1 and tag 2 employee lookups.
                evp.SetMaster(ddlEditRT.SelectedValue.ToString());
                DataSet dstag = (DataSet)RtB.GetReportingTypebyId(evp).GetMaster();
                // If the chosen type returns no rows, Rows[0] throws and the edit combos keep
                // their current lists.
                int jdtag = Convert.ToInt32(dstag.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                //Administrative Reporting


                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee EmpB;
                EmpB = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();

                DataSet ds;



                // Administrative choices for the edited row come from GetAdministrativeToEmployee
                // for tag 1 or GetAdministrativeToEmp for tag 2. Nothing is rebound for a null or
                // empty result.
                if (jdtag.ToString() == "1")
                {
                    ds = (DataSet)EmpB.GetAdministrativeToEmployee(evp).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlEditAd.DataSource = ds.Tables[0];
                            ddlEditAd.DataTextField = "EmpFullName";
                            ddlEditAd.DataValueField = "EMP_ID";
                            ddlEditAd.DataBind();
                            ddlEditAd.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAd.SelectedIndex = 0;
                        }
                }
                else if (jdtag.ToString() == "2")
                {
                    // Tag 2 lookup, bound only when rows are returned, with "Please Select" and
                    // value "0" inserted after binding and selected.
                    ds = (DataSet)EmpB.GetAdministrativeToEmp(evp).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlEditAd.DataSource = ds.Tables[0];
                            ddlEditAd.DataTextField = "EmpFullName";
                            ddlEditAd.DataValueField = "EMP_ID";
                            ddlEditAd.DataBind();
                            ddlEditAd.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAd.SelectedIndex = 0;
                        }

                }
                //for funtional Reporting fill combo

                if (jdtag.ToString() == "1")
                {
                    // Functional choices use GetFunctionalToEmployee for tag 1 and
                    // GetFunctionalToEmp for tag 2, following the same tag rule as the footer
                    // handler.
                    ds = (DataSet)EmpB.GetFunctionalToEmployee(evp).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlEditFunc.DataSource = ds.Tables[0];
                            ddlEditFunc.DataTextField = "EmpFullName";
                            ddlEditFunc.DataValueField = "EMP_ID";
                            ddlEditFunc.DataBind();
                            ddlEditFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFunc.SelectedIndex = 0;
                        }
                }
                else if (jdtag.ToString() == "2")
                {
                    ds = (DataSet)EmpB.GetFunctionalToEmp(evp).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ddlEditFunc.DataSource = ds.Tables[0];
                            ddlEditFunc.DataTextField = "EmpFullName";
                            ddlEditFunc.DataValueField = "EMP_ID";
                            ddlEditFunc.DataBind();
                            ddlEditFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFunc.SelectedIndex = 0;
                        }

                }

                // Separate factory instance used only by the tag 0 branch below.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee rtB1;
                rtB1 = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
                // for administrative dropdown and funtional combobox
                if (jdtag.ToString() == "0")
                {
                    // For tag 0, the selected type id is set again as the envelope master before
                    // GetAdminReportingbyId is called.
                    string RTId;
                    RTId = ddlEditRT.SelectedValue;

                    evp.SetMaster(RTId);
                    ds = (DataSet)rtB1.GetAdminReportingbyId(evp).GetMaster();

                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // One result table fills both edit combos. After this rebind the row's
                            // previous administrative and functional selections are replaced by
                            // the "Please Select" default.
                            ddlEditFunc.DataSource = ds.Tables[0];
                            ddlEditFunc.DataTextField = "EmpFullName";
                            ddlEditFunc.DataValueField = "EMP_ID";
                            ddlEditFunc.DataBind();
                            ddlEditFunc.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditFunc.SelectedIndex = 0;
                            ddlEditAd.DataSource = ds.Tables[0];
                            ddlEditAd.DataTextField = "EmpFullName";
                            ddlEditAd.DataValueField = "EMP_ID";
                            ddlEditAd.DataBind();
                            ddlEditAd.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                            ddlEditAd.SelectedIndex = 0;
                        }

                }


            }

            catch (Exception ex)
            {
                // As in the footer handler, the raw exception message is shown and no progress
                // script is registered.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

        #endregion
    }
}
