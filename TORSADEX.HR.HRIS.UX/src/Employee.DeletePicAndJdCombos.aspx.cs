/*
 * Two helpers for the employee page. One removes the employee's stored photo and resets the
 * profile image. The other refills the administrative and functional reporting-person combo boxes
 * of a grid row. DeletePic works only from the employee id shown in lblEmp_Id and the EmpImages
 * folder on the server. SelectedIndexchanged starts from the combo box that raised the event,
 * finds the other combos in the same grid row, and picks which employee lookups to call from a tag
 * stored on the chosen reporting type. Requests and results pass through envelopes that carry a
 * single master value.
 */
using System;
using System.IO;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using EmployeeSchema = TORSADEX.HR.HRIS.SETUP.CORE.EmployeeSchema;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using AssignJdSchema = TORSADEX.HR.HRIS.SETUP.CORE.AssignJdSchema;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        /// <summary>
        /// Checks for the photo named after the employee id in the order JPEG, JPG, GIF, TIFF, PNG.
        /// The else-if chain deletes only the first match, so for id 42 with both 42.JPG and 42.PNG
        /// present, only 42.JPG is removed.
        /// </summary>
        private void DeletePic()
        {
            string file1 = lblEmp_Id.Text + ".JPEG";
            string file11 = lblEmp_Id.Text + ".JPG";
            string file2 = lblEmp_Id.Text + ".GIF";
            string file3 = lblEmp_Id.Text + ".TIFF";
            string file4 = lblEmp_Id.Text + ".PNG";
            if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + file1)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + file1));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + file11)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + file11));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + file2)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + file2));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + file3)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + file3));
            }
            else if (File.Exists(Server.MapPath("~/Ess/EmpImages/" + file4)))
            {
                File.Delete(Server.MapPath("~/Ess/EmpImages/" + file4));
            }

            // Runs whether or not a file was found, so afterwards the page shows the default
            // picture and the remove link is hidden.
            Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
            lnkRemove.Visible = false;
        }

        private void SelectedIndexchanged(object sender, EventArgs e)
        {
            RadComboBox select = sender as RadComboBox;
            // The row comes from the naming container of the combo that raised the event. The four
            // lookups below expect these cells and control ids in that row, and a missing control
            // causes a null reference where it is later used.
            GridDataItem dataItem = select.NamingContainer as GridDataItem;
            RadComboBox editableJD = (RadComboBox)dataItem["JD_TITLE"].FindControl("ddlEditJD");
            RadComboBox editReportingType = (RadComboBox)dataItem["RT_TITLE"].FindControl("ddlEditReportingType");
            RadComboBox EditAdminEmpFullName = (RadComboBox)dataItem["ADMINEmpFullName"].FindControl("ddlEditAdminReporting");
            RadComboBox EditFuncEmpFullName = (RadComboBox)dataItem["FUNCEmpFullName"].FindControl("ddlEditFuncReporting");

            IBLEmployee ibjorole = SetupBLFactory.GetEmployee();
            // input carries the reporting type value, while inputs carries the selected JD value
            // and is reused for both the administrative and the functional lookups.
            IEnvelope input = new Envelope();
            IEnvelope inputs = new Envelope();
            EmployeeSchema schema = new EmployeeSchema();
            AssignJdSchema assignJDSchema = new AssignJdSchema();


            // Reporting
            if (editReportingType.SelectedIndex > 0)
            {
                // Work goes on only when an item other than the first is selected and its value is
                // "0"; in every other case none of the combos change.
                if (editReportingType.SelectedValue == "0")
                {
                    input.SetMaster(editReportingType.SelectedValue);
                    // The tag is read from the first row of the first table, so an empty result or
                    // a non-numeric RT_JDTAG throws before any combo is touched.
                    System.Data.DataSet dsChkReportingType = (System.Data.DataSet)ibjorole.GetReportingTypebyId(input).GetMaster();
                    int Dotline = Convert.ToInt32(dsChkReportingType.Tables[0].Rows[0]["RT_JDTAG"].ToString());

                    // Administrative Reporting
                    if (editableJD.SelectedIndex > 0)
                    {
                        // Reached only when a JD other than the first item is selected; otherwise
                        // both reporting lists keep their current items.
                        inputs.SetMaster(editableJD.SelectedValue);
                        System.Data.DataSet ds;
                        // Tag 2 uses the lookup ending in ToEmp and tag 1 the one ending in
                        // ToEmployee. For example, RT_JDTAG "2" gives Dotline 2 and calls
                        // GetAdministrativeToEmp. Any other tag falls to the final else and
                        // empties the list.
                        if (Dotline.ToString() == "2")
                        {
                            ds = (System.Data.DataSet)ibjorole.GetAdministrativeToEmp(inputs).GetMaster();
                            // A null data set leaves the combo as it was. A non-empty table is
                            // bound with EmpFullName as text and EMP_ID as value, then a "Please
                            // Select" item with value 0 is put first and selected.
                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    EditAdminEmpFullName.DataSource = ds.Tables[0];
                                    EditAdminEmpFullName.DataTextField = "EmpFullName";
                                    EditAdminEmpFullName.DataValueField = "EMP_ID";
                                    EditAdminEmpFullName.DataBind();
                                    EditAdminEmpFullName.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    EditAdminEmpFullName.SelectedIndex = 0;
                                }
                                else
                                {
                                    // An empty table leaves a single blank item with value 0, so
                                    // the combo's selected value still reads as 0.
                                    EditAdminEmpFullName.Items.Clear();
                                    EditAdminEmpFullName.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    EditAdminEmpFullName.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (Dotline.ToString() == "1")
                        {
                            ds = (System.Data.DataSet)ibjorole.GetAdministrativeToEmployee(inputs).GetMaster();
                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    EditAdminEmpFullName.DataSource = ds.Tables[0];
                                    EditAdminEmpFullName.DataTextField = "EmpFullName";
                                    EditAdminEmpFullName.DataValueField = "EMP_ID";
                                    EditAdminEmpFullName.DataBind();
                                    EditAdminEmpFullName.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    EditAdminEmpFullName.SelectedIndex = 0;
                                }
                                else
                                {
                                    EditAdminEmpFullName.Items.Clear();
                                    EditAdminEmpFullName.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    EditAdminEmpFullName.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            // Clears without adding a placeholder, so the combo ends with no items
                            // at all, unlike the empty-table case, which keeps one blank item.
                            EditAdminEmpFullName.Items.Clear();
                        }

                        // Functional Reporting
                        if (Dotline.ToString().ToString() == "2")
                        {
                            // GetFunctionalToEmp is the tag 2 lookup, matching
                            // GetAdministrativeToEmp above; its result reuses the ds variable, so
                            // the administrative data set is no longer referenced here.
                            ds = (System.Data.DataSet)ibjorole.GetFunctionalToEmp(inputs).GetMaster();
                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    EditFuncEmpFullName.DataSource = ds.Tables[0];
                                    EditFuncEmpFullName.DataTextField = "EmpFullName";
                                    EditFuncEmpFullName.DataValueField = "EMP_ID";
                                    EditFuncEmpFullName.DataBind();
                                    EditFuncEmpFullName.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    EditFuncEmpFullName.SelectedIndex = 0;
                                }
                                else
                                {
                                    // As on the administrative side, an empty result leaves one
                                    // blank item with value 0 selected.
                                    EditFuncEmpFullName.Items.Clear();
                                    EditFuncEmpFullName.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    EditFuncEmpFullName.SelectedIndex = 0;
                                }
                            }
                        }
                        else if (Dotline.ToString() == "1")
                        {
                            ds = (System.Data.DataSet)ibjorole.GetFunctionalToEmployee(inputs).GetMaster();
                            if (ds != null)
                            {
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    EditFuncEmpFullName.DataSource = ds.Tables[0];
                                    EditFuncEmpFullName.DataTextField = "EmpFullName";
                                    EditFuncEmpFullName.DataValueField = "EMP_ID";
                                    EditFuncEmpFullName.DataBind();
                                    EditFuncEmpFullName.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                                    EditFuncEmpFullName.SelectedIndex = 0;
                                }
                                else
                                {
                                    EditFuncEmpFullName.Items.Clear();
                                    EditFuncEmpFullName.Items.Insert(0, new RadComboBoxItem("", "0"));
                                    EditFuncEmpFullName.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            // An unrecognised tag leaves the functional combo with no items, the
                            // same as the administrative list.
                            EditFuncEmpFullName.Items.Clear();
                        }
                    }
                }
            }
        }
    }
}
