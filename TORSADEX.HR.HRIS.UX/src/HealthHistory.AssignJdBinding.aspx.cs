/*
 * Builds the per-row and footer reporting dropdowns of the Health History job-description
 * assignment grid as the grid binds its items. For each display row it fills the reporting-type
 * combo from the employee business layer and preselects the row's saved RT_ID. It then looks up
 * that type's RT_JDTAG to decide how the administrative and functional manager combos are filled.
 * Tags 1 and 2 key the administrative list by the reporting type and the functional list by the
 * preselected administrative employee, and tag 0 fills both from one lookup by RT_ID. Each combo
 * starts with a "Please Select" item of value "0" before the data rows. Footer rows get only an
 * unselected reporting-type list for adding a new record.
 */
#region System NameSpaces

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;
using System.Timers;
using System.Resources;

#endregion

#region Application Specific Name Spaces

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
#endregion
namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// This is the code behind for Health History screen
    /// </summary>
    public partial class HealthHistory : BaseClass
    {

        #region Events

        #region Page Events
        #region "RADCOMBOBOX EVENTS"

        /// <summary>
        /// Handles the grid's ItemDataBound event for every item, and only non-edit data rows and
        /// non-edit footer rows change anything. Reporting-type, administrative and functional
        /// combos are looked up by control ID inside the RT_TITLE, ADMINEmpFullName and
        /// FUNCEmpFullName cells, so those template controls must exist with those IDs.
        /// </summary>
        protected void RadGridAssignJd_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            // Set to the reporting type matched during preselection and later passed as the key
            // for the tag 1 and tag 2 administrative lookups.
            string RIDVal = string.Empty;
            // Receives the administrative combo's selected value in tags 1 and 2 and then keys the
            // functional lookup.
            string AdminEmpIdVal = string.Empty;
            // Keys GetReportingTypebyId. It only changes if a combo item matches the row's RT_ID.
            string myType = string.Empty;
           
            // Edit-mode rows and header rows fall through, so this block and the footer block
            // below are the only work done per item.
            if (e.Item is Telerik.Web.UI.GridDataItem && !e.Item.IsInEditMode)
            {
              

                IBLOperations objQualify = SetupBLFactory.GetQualification();
                // One envelope is shared by every lookup in this row. SetMaster is called with the
                // next key before each business-layer call that needs one, so the order of
                // SetMaster and call pairs matters.
                IEnvelope envEmp = new Envelope();
                IBLEmployee objEmpBL1 = SetupBLFactory.GetEmployee();
                // The reporting-type list needs no key, so the envelope is passed before any
                // SetMaster call.
                DataSet dsGetReportingTypeEmp = (DataSet)(objEmpBL1.GetReportingType(envEmp).GetMaster());
                // With no reporting types, no combo is filled and myType keeps its initial value,
                // yet the try block below still runs with it.
                if (dsGetReportingTypeEmp.Tables[0].Rows.Count > 0)
                {

                    // Placeholder item that always sits first and is skipped when matching saved
                    // values.
                    Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                    rda.Value = "0";
                    rda.Text = "Please Select";
                    Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    Telerik.Web.UI.RadComboBox ddlQType = (Telerik.Web.UI.RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
                    // The handler is attached here, during binding, to this row's combo.
                    ddlQType.SelectedIndexChanged += new Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventHandler(ddlEditReportingType_SelectedIndexChanged);
                    // Both values are read once the saved RT_ID is preselected further down.
                    // myType and RIDVal hold the same value. myType keys GetReportingTypebyId, and
                    // RIDVal keys the manager lookups in branches 1 and 2.
                    if (ddlQType != null)
                    {
                        // Placeholder goes in first, so the data rows follow it in DataSet order.
                        ddlQType.Items.Add(rda);
                        foreach (DataRow dr in dsGetReportingTypeEmp.Tables[0].Rows)
                        {

                            Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                            // RT_ID becomes the item value and is what the saved key is compared
                            // against below.
                            rda1.Value = Convert.ToString(dr["RT_ID"]);
                            rda1.Text = Convert.ToString(dr["RT_TITLE"]);
                            ddlQType.Items.Add(rda1);
                        }
                        // The grid's DataKeyValues entry for this row is read as a Hashtable, so
                        // RT_ID must be among the table view's data keys. This read sits outside
                        // the try block below.
                        string temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["RT_ID"].ToString();
                        // Only the first item whose value matches is selected, because the loop
                        // breaks right after selecting it.
                        foreach (Telerik.Web.UI.RadComboBoxItem item in ddlQType.Items)
                        {
                            if (item.Value == "0")
                            {
                                continue;
                            }
                            else
                            {
                                // Only the text before the first comma is compared. For example, a
                                // value "12" splits to "12", and "12,3" also gives "12", so both
                                // match a saved RT_ID of "12".
                                if (item.Value.Split(',')[0].Equals(temp))
                                {
                                    item.Selected = true;
                                    RIDVal = ddlQType.SelectedValue;
                                    myType = ddlQType.SelectedValue;//for page load set the value and get the AdminReporting & functional Reporting
                                    break;
                                }
                            }                           
                        }
                    }                   
                }

               
                // Any exception from the lookups or casts below, such as an empty result table at
                // Rows[0], lands in the catch, which switches the page's status images.
                try
                {
                    IBLEmployee objEmpBL = SetupBLFactory.GetEmployee();
                    //Call a function to bind administrative and functional reporting

                    //Step 1:Based On Row and Item. get the value reporting Type
                    envEmp.SetMaster(myType);

                    // Reads RT_JDTAG from the first row only, and Convert.ToInt32 turns it into
                    // the tag that picks the branch. For example, a stored "2" becomes 2 and takes
                    // the GetAdministrativeToEmp path. Tags other than 0, 1 or 2 fill no manager
                    // combos.
                    DataSet dsReportingType = (DataSet)(objEmpBL.GetReportingTypebyId(envEmp).GetMaster());
                    //Step 2:If reporting type is 1
                    int getReportingValue = Convert.ToInt32(dsReportingType.Tables[0].Rows[0]["RT_JDTAG"].ToString());
                    // Tag 1 uses GetAdministrativeToEmployee and GetFunctionalToEmployee. Tag 2
                    // repeats the same steps with the GetAdministrativeToEmp and
                    // GetFunctionalToEmp calls.
                    if (getReportingValue == 1)
                    {
                        // RIDVal equals myType here, so the administrative list is keyed by the
                        // preselected reporting type.
                        envEmp.SetMaster(RIDVal);
                        //step 3:Get the Administrative to Employee and Bind ddlEditAdminReporting
                        dsGetReportingTypeEmp = (DataSet)(objEmpBL1.GetAdministrativeToEmployee(envEmp).GetMaster());

                        // An empty administrative result leaves the combo unfilled and
                        // AdminEmpIdVal unchanged, but the functional lookup below still runs.
                        if (dsGetReportingTypeEmp.Tables[0].Rows.Count > 0)
                        {

                            Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                            rda.Value = "0";
                            rda.Text = "Please Select";
                            Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                            // The administrative combo lives in the ADMINEmpFullName cell. The
                            // null check below skips filling it when the control is absent.
                            Telerik.Web.UI.RadComboBox rdbAdmin = (Telerik.Web.UI.RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            if (rdbAdmin != null)
                            {
                                rdbAdmin.Items.Add(rda);
                                foreach (DataRow dr in dsGetReportingTypeEmp.Tables[0].Rows)
                                {

                                    Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                                    // EMP_ID is the item value, so the saved ADMINEMPID data key
                                    // is compared against employee IDs.
                                    rda1.Value = Convert.ToString(dr["EMP_ID"]);
                                    rda1.Text = Convert.ToString(dr["EmpFullName"]);
                                    rdbAdmin.Items.Add(rda1);
                                }
                                // Requires ADMINEMPID among the grid's data keys, read the same
                                // way as RT_ID above.
                                string temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();
                                // Same first-match rule as the reporting-type combo: the
                                // placeholder is skipped and the comma prefix is compared.
                                foreach (Telerik.Web.UI.RadComboBoxItem item in rdbAdmin.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(temp))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                                // Read after the list is filled and the saved ADMINEMPID is
                                // preselected.
                                AdminEmpIdVal = rdbAdmin.SelectedValue;
                            }

                        }//count
                        //step 4: On the selction of Admin Reporting value get the funcitonal Resulrs Call Functional reporting

                        envEmp.SetMaster(AdminEmpIdVal);

                        // The functional list is keyed on AdminEmpIdVal as read after the
                        // administrative preselect.
                        dsGetReportingTypeEmp = (DataSet)(objEmpBL1.GetFunctionalToEmployee(envEmp).GetMaster());

                        // The functional result fills the combo in the FUNCEmpFullName cell with
                        // the same placeholder, value and preselect pattern.
                        if (dsGetReportingTypeEmp.Tables[0].Rows.Count > 0)
                        {

                            Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                            rda.Value = "0";
                            rda.Text = "Please Select";
                            Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                            Telerik.Web.UI.RadComboBox rdbAdmin = (Telerik.Web.UI.RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                            if (rdbAdmin != null)
                            {
                                rdbAdmin.Items.Add(rda);
                                foreach (DataRow dr in dsGetReportingTypeEmp.Tables[0].Rows)
                                {

                                    Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                                    rda1.Value = Convert.ToString(dr["EMP_ID"]);
                                    rda1.Text = Convert.ToString(dr["EmpFullName"]);
                                    rdbAdmin.Items.Add(rda1);
                                }
                                // FUNCEMPID must also be a data key. Nothing downstream reads the
                                // functional selection in this handler.
                                string temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();
                                foreach (Telerik.Web.UI.RadComboBoxItem item in rdbAdmin.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(temp))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }

                        }//end IF
                    }
                    else if (getReportingValue == 2)// Reporting Type = 2
                    {
                        // Tag 2 keys its administrative lookup with the preselected reporting
                        // type, exactly as tag 1 does.
                        envEmp.SetMaster(RIDVal);
                        //step 3:Get the Administrative to Employee and Bind ddlEditAdminReporting
                        dsGetReportingTypeEmp = (DataSet)(objEmpBL1.GetAdministrativeToEmp(envEmp).GetMaster());

                        if (dsGetReportingTypeEmp.Tables[0].Rows.Count > 0)
                        {

                            Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                            rda.Value = "0";
                            rda.Text = "Please Select";
                            Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                            Telerik.Web.UI.RadComboBox rdbAdmin = (Telerik.Web.UI.RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            if (rdbAdmin != null)
                            {
                                rdbAdmin.Items.Add(rda);
                                foreach (DataRow dr in dsGetReportingTypeEmp.Tables[0].Rows)
                                {

                                    Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                                    rda1.Value = Convert.ToString(dr["EMP_ID"]);
                                    rda1.Text = Convert.ToString(dr["EmpFullName"]);
                                    rdbAdmin.Items.Add(rda1);
                                }
                                string temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();
                                foreach (Telerik.Web.UI.RadComboBoxItem item in rdbAdmin.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(temp))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                                // Read after the fill and preselect, as in tag 1, so it keys the
                                // functional lookup with the row's administrative choice.
                                AdminEmpIdVal = rdbAdmin.SelectedValue;
                            }

                        }//count
                        //step 4: On the selction of Admin Reporting value get the funcitonal Resulrs Call Functional reporting

                        envEmp.SetMaster(AdminEmpIdVal);
                        // Functional lookup for tag 2, keyed on the administrative selection read
                        // just above.
                        dsGetReportingTypeEmp = (DataSet)(objEmpBL1.GetFunctionalToEmp(envEmp).GetMaster());

                        // An empty functional result leaves the functional combo unfilled for this
                        // row.
                        if (dsGetReportingTypeEmp.Tables[0].Rows.Count > 0)
                        {

                            Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                            rda.Value = "0";
                            rda.Text = "Please Select";
                            Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                            Telerik.Web.UI.RadComboBox rdbAdmin = (Telerik.Web.UI.RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                            if (rdbAdmin != null)
                            {
                                rdbAdmin.Items.Add(rda);
                                foreach (DataRow dr in dsGetReportingTypeEmp.Tables[0].Rows)
                                {

                                    Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                                    rda1.Value = Convert.ToString(dr["EMP_ID"]);
                                    rda1.Text = Convert.ToString(dr["EmpFullName"]);
                                    rdbAdmin.Items.Add(rda1);
                                }
                                string temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();
                                foreach (Telerik.Web.UI.RadComboBoxItem item in rdbAdmin.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(temp))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }

                        }//funcitonal
                    }//End if reporting 2

                    else if (getReportingValue == 0)// Reporting Type = 0
                    {
                        // Tag 0 reads RT_ID straight from the row's data keys instead of from the
                        // combo selection.
                        GridDataItem dataItem1 = (GridDataItem)e.Item;
                        string getReportingId = ((Hashtable)dataItem1.OwnerTableView.DataKeyValues[dataItem1.ItemIndex])["RT_ID"].ToString();

                        envEmp.SetMaster(getReportingId);

                        // A single GetAdminReportingbyId result feeds both the administrative and
                        // the functional combo in this branch.
                        DataSet dsGetReportingTypeEmpNew = (DataSet)(objEmpBL.GetAdminReportingbyId(envEmp).GetMaster());

                          // When this lookup returns no rows, neither manager combo is filled.
                          if (dsGetReportingTypeEmpNew.Tables[0].Rows.Count > 0)
                        {

                            Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                            rda.Value = "0";
                            rda.Text = "Please Select";
                            Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                            Telerik.Web.UI.RadComboBox rdbAdmin = (Telerik.Web.UI.RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
                            // This read happens before the combo is filled and before the null
                            // check that follows.
                            AdminEmpIdVal = rdbAdmin.SelectedValue;
                            if (rdbAdmin != null)
                            {
                                rdbAdmin.Items.Add(rda);
                                foreach (DataRow dr in dsGetReportingTypeEmpNew.Tables[0].Rows)
                                {

                                    Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                                    rda1.Value = Convert.ToString(dr["EMP_ID"]);
                                    rda1.Text = Convert.ToString(dr["EmpFullName"]);
                                    rdbAdmin.Items.Add(rda1);
                                }
                                // The saved ADMINEMPID is preselected with the same first-match,
                                // comma-prefix comparison.
                                string temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ADMINEMPID"].ToString();
                                foreach (Telerik.Web.UI.RadComboBoxItem item in rdbAdmin.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(temp))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }

                        }

                        envEmp.SetMaster(getReportingId);

                        // Tests the same dataset as the administrative fill, so both combos are
                        // filled or neither is.
                        if (dsGetReportingTypeEmpNew.Tables[0].Rows.Count > 0)
                        {

                            Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                            rda.Value = "0";
                            rda.Text = "Please Select";
                            Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                            // The functional combo is filled from dsGetReportingTypeEmpNew, the
                            // administrative lookup result, not from a separate functional query.
                            Telerik.Web.UI.RadComboBox rdbAdmin = (Telerik.Web.UI.RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");
                            if (rdbAdmin != null)
                            {
                                rdbAdmin.Items.Add(rda);
                                foreach (DataRow dr in dsGetReportingTypeEmpNew.Tables[0].Rows)
                                {

                                    Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                                    rda1.Value = Convert.ToString(dr["EMP_ID"]);
                                    rda1.Text = Convert.ToString(dr["EmpFullName"]);
                                    rdbAdmin.Items.Add(rda1);
                                }
                                // FUNCEMPID is matched against the EMP_ID values of that shared
                                // dataset.
                                string temp = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["FUNCEMPID"].ToString();
                                foreach (Telerik.Web.UI.RadComboBoxItem item in rdbAdmin.Items)
                                {
                                    if (item.Value == "0")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (item.Value.Split(',')[0].Equals(temp))
                                        {
                                            item.Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }

                        }//count
                    }//End if reporting 0
                }
                catch (Exception objEx)
                {
                    // Hides the success image and shows the error image, so a failing row flips
                    // the page's status indicators.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // The raw exception message is passed through Utilities.GetExceptionMessage.
                    string Msg = Utilities.GetExceptionMessage(objEx.Message);
                    


                }
            }
//////////////////////////////////GRID FOOTER BIND
            if (e.Item is Telerik.Web.UI.GridFooterItem && !e.Item.IsInEditMode)
            {
                
                // Footer binding needs only the reporting-type list. The footer has no saved key,
                // so nothing is preselected and no manager combos are filled here.
                IBLOperations objQualify = SetupBLFactory.GetQualification();
                IBLEmployee objEmpBL = SetupBLFactory.GetEmployee();
                IEnvelope envEmp = new Envelope();
                // Uses the same keyless GetReportingType call as the data rows.
                DataSet dsGetReportingType = (DataSet)(objEmpBL.GetReportingType(envEmp).GetMaster());
                // With no reporting types, the footer combo stays unfilled and no handler is
                // attached.
                if (dsGetReportingType.Tables[0].Rows.Count > 0)
                {

                    Telerik.Web.UI.RadComboBoxItem rda = new Telerik.Web.UI.RadComboBoxItem();
                    rda.Value = "0";
                    rda.Text = "Please Select";
                    // Footer controls are found through the footer item's RT_TITLE cell, which
                    // must hold a combo with ID ddlAddReportingType.
                    Telerik.Web.UI.GridFooterItem footerItem = (Telerik.Web.UI.GridFooterItem)e.Item;
                    Telerik.Web.UI.RadComboBox rdbAddReportingType = (Telerik.Web.UI.RadComboBox)footerItem["RT_TITLE"].FindControl("ddlAddReportingType");
                    // Attaches ddlAddReportingType_SelectedIndexChanged to the add combo during
                    // binding, mirroring the row handler above.
                    rdbAddReportingType.SelectedIndexChanged += new Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventHandler(ddlAddReportingType_SelectedIndexChanged);
                    if (rdbAddReportingType != null)
                    {

                        // The placeholder goes first, so the add combo shows "Please Select" until
                        // the user picks a type.
                        rdbAddReportingType.Items.Add(rda);
                        foreach (DataRow dr in dsGetReportingType.Tables[0].Rows)
                        {
                            Telerik.Web.UI.RadComboBoxItem rda1 = new Telerik.Web.UI.RadComboBoxItem();
                            // Values and texts come from RT_ID and RT_TITLE, the same columns the
                            // row combos use.
                            rda1.Value = Convert.ToString(dr["RT_ID"]);
                            rda1.Text = Convert.ToString(dr["RT_TITLE"]);
                            rdbAddReportingType.Items.Add(rda1);
                        }

                    }
                }
        }
    }
#endregion
        #endregion
        #endregion
    }
}
