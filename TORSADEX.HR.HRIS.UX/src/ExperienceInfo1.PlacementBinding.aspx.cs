/*
 * Fills the RadComboBox lookups of a placement grid as each grid item is bound, in one handler
 * that serves both the existing rows and the footer used to add a row. For each data row not in
 * edit mode, it loads eight master lists through SetupBLFactory. It adds a "Please Select" item
 * with value "0" to each list and selects the entry whose ID equals the row's data key. Two
 * supervisor combos are filled from the job description (JD) of the employee whose ID is in
 * lblEmp_Id, and are preselected from that JD row. The footer gets the same lists with nothing
 * selected, plus a current-period combo.
 */
#region Using Directives

using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;

#endregion

namespace TORSADEX.HR.HRIS.UX {
    public partial class ExperienceInfo1 : BaseClass {

        /// <summary>
        /// Called with each grid item as it is bound. Every data row outside edit mode, and the
        /// footer, runs its own full set of business-layer queries. For example, 20 such rows plus
        /// the footer load the location list 21 times. Items of any other kind, and items in edit
        /// mode, match neither branch and pass through untouched. The supervisor combos in both
        /// branches depend on lblEmp_Id already holding an employee ID when binding happens; when
        /// it is empty those combos get no items.
        /// </summary>
        protected void Place_ItemDataBound(object sender, GridItemEventArgs e) {
            #region GridDataItem

            // Only data rows outside edit mode take this branch, so the ddlEdit combos filled here
            // are the ones rendered in a row's normal display. A row switched into edit mode gets
            // none of these lists from this handler.
            if (e.Item is GridDataItem && !(e.Item.IsInEditMode)) {
                // RecordStatus.All is passed so the list is not narrowed by status, which keeps a
                // location stored on an older row present for preselection. GetMaster returns an
                // object that must be a DataSet, and only its first table is read.
                IBLLocation iBLLocation = SetupBLFactory.GetLocation(); DataSet dsLocation = (DataSet)iBLLocation.GetAll(RecordStatus.All).GetMaster();
                // When the location table is empty, nothing is added, not even the placeholder.
                // The combo is left with whatever items the markup gave it.
                if (dsLocation.Tables[0].Rows.Count > 0) {
                    // The placeholder carries value "0". The selection loop below skips that
                    // value, so the placeholder is never chosen by the match. When no location
                    // matches, no item is marked selected here.
                    RadComboBoxItem rLocation = new RadComboBoxItem(); rLocation.Value = "0"; rLocation.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    // The combo is found by its ID inside the LOC_TITLE column cell. If the column
                    // or control is renamed in the markup, FindControl returns null and the rest
                    // of the location step is skipped without error.
                    RadComboBox ddlLocation = (RadComboBox)(gdiItem["LOC_TITLE"].FindControl("ddlEditLocation"));
                    if (ddlLocation != null) {
                        // The placeholder is added first so it sits at index 0. The locations
                        // follow in the order the business layer returned them.
                        ddlLocation.Items.Add(rLocation);
                        foreach (DataRow drow in dsLocation.Tables[0].Rows) {
                            RadComboBoxItem rLocations = new RadComboBoxItem();
                            // Each item's value is LOC_ID and its text is LOC_TITLE, both through
                            // ToString, so a DBNull title shows as an empty string.
                            rLocations.Value = drow["LOC_ID"].ToString(); rLocations.Text = drow["LOC_TITLE"].ToString(); ddlLocation.Items.Add(rLocations);
                        }
                        // The row's own location ID comes from the table view's data keys at this
                        // item's index, not from the bound data object. LOC_ID must be among the
                        // DataKeyNames: a missing key makes the Hashtable lookup return null, and
                        // ToString then throws.
                        string strLocationID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["LOC_ID"].ToString();
                        // This loop runs after all items are added, so the placeholder and every
                        // location are candidates. The placeholder is then skipped.
                        foreach (RadComboBoxItem rItem in ddlLocation.Items) {
                            if (rItem.Value == "0") continue;
                            // Only the part before the first comma is compared. A value such as
                            // "12,3" matches a stored ID of "12", while a plain "12" splits into
                            // one element and is compared whole. String.Equals here is an ordinal,
                            // case-sensitive comparison.
                            string[] strArray = rItem.Value.Split(',');
                            if (strArray[0].Equals(strLocationID)) {
                                // The first match wins and the loop stops, so if the list repeats
                                // an ID, only the earliest item with it is selected.
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //ddlEditDepartment
                IBLDepartment iBLDepartment = SetupBLFactory.GetDepartment(); DataSet dsDepartment = (DataSet)iBLDepartment.GetAll(RecordStatus.All).GetMaster();
                // Same steps as for location, keyed on DPT_ID and DPT_TITLE with ddlEditDepartment
                // in the DPT_TITLE cell. Each lookup block stands alone, so an empty or missing
                // department list does not stop the later blocks from running.
                if (dsDepartment.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rDepartment = new RadComboBoxItem();
                    rDepartment.Value = "0"; rDepartment.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    RadComboBox ddlDepartment = (RadComboBox)(gdiItem["DPT_TITLE"].FindControl("ddlEditDepartment"));
                    if (ddlDepartment != null) {
                        ddlDepartment.Items.Add(rDepartment);
                        foreach (DataRow drow in dsDepartment.Tables[0].Rows) {
                            RadComboBoxItem rDepartments = new RadComboBoxItem();
                            rDepartments.Value = drow["DPT_ID"].ToString(); rDepartments.Text = drow["DPT_TITLE"].ToString(); ddlDepartment.Items.Add(rDepartments);
                        }
                        // DPT_ID has to be one of the table view's data key names for this lookup
                        // to return a value.
                        string strDepartmentID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DPT_ID"].ToString();
                        foreach (RadComboBoxItem rItem in ddlDepartment.Items) {
                            if (rItem.Value == "0") continue;
                            string[] strArray = rItem.Value.Split(',');
                            // With a row key of "7" and items "0", "5", "7", the loop skips "0",
                            // rejects "5" and selects "7".
                            if (strArray[0].Equals(strDepartmentID)) {
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //ddlEditSection
                //section
                IBLSection iBLSection = SetupBLFactory.GetSection(); DataSet dsSection = (DataSet)iBLSection.GetAll(RecordStatus.All).GetMaster();
                // Section list, keyed on SEC_ID with SEC_TITLE as text. It fills ddlEditSection in
                // the SEC_TITLE cell following the same placeholder-then-match pattern.
                if (dsSection.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rSection = new RadComboBoxItem(); rSection.Value = "0"; rSection.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    RadComboBox ddlSection = (RadComboBox)(gdiItem["SEC_TITLE"].FindControl("ddlEditSection"));
                    if (ddlSection != null) {
                        ddlSection.Items.Add(rSection);
                        foreach (DataRow drow in dsSection.Tables[0].Rows) {
                            RadComboBoxItem rSections = new RadComboBoxItem();
                            rSections.Value = drow["SEC_ID"].ToString(); rSections.Text = drow["SEC_TITLE"].ToString(); ddlSection.Items.Add(rSections);
                        }
                        // SEC_ID must be a data key of the table view; its string form is what the
                        // item values are compared against.
                        string strSectionID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SEC_ID"].ToString();
                        foreach (RadComboBoxItem rItem in ddlSection.Items) {
                            if (rItem.Value == "0") continue;
                            string[] strArray = rItem.Value.Split(',');
                            if (strArray[0].Equals(strSectionID)) {
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //Shift
                IBLShift iBLShift = SetupBLFactory.GetShift(); DataSet dsShift = (DataSet)iBLShift.GetAll(RecordStatus.All).GetMaster();
                // Shift list, keyed on SHT_ID with SHT_TITLE as text, for ddlEditShift in the
                // SHT_TITLE cell.
                if (dsShift.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rShift = new RadComboBoxItem(); rShift.Value = "0"; rShift.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    RadComboBox ddlShift = (RadComboBox)(gdiItem["SHT_TITLE"].FindControl("ddlEditShift"));
                    if (ddlShift != null) {
                        ddlShift.Items.Add(rShift);
                        foreach (DataRow drow in dsShift.Tables[0].Rows) {
                            RadComboBoxItem rShifts = new RadComboBoxItem();
                            rShifts.Value = drow["SHT_ID"].ToString(); rShifts.Text = drow["SHT_TITLE"].ToString(); ddlShift.Items.Add(rShifts);
                        }
                        // The stored shift comes from the SHT_ID data key of this row.
                        string strShiftID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SHT_ID"].ToString();
                        foreach (RadComboBoxItem rItem in ddlShift.Items) {
                            if (rItem.Value == "0") continue;
                            string[] strArray = rItem.Value.Split(',');
                            if (strArray[0].Equals(strShiftID)) {
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //Designation
                IBLDesignation iBLDesignation = SetupBLFactory.GetDesignation(); DataSet dsDesignation = (DataSet)iBLDesignation.GetAll(RecordStatus.All).GetMaster();
                // Designation list, keyed on DSG_ID with DSG_TITLE as text, for ddlEditDesignation
                // in the DSG_TITLE cell.
                if (dsDesignation.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rDesignation = new RadComboBoxItem(); rDesignation.Value = "0"; rDesignation.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    RadComboBox ddlDesignation = (RadComboBox)(gdiItem["DSG_TITLE"].FindControl("ddlEditDesignation"));
                    if (ddlDesignation != null) {
                        ddlDesignation.Items.Add(rDesignation);
                        foreach (DataRow drow in dsDesignation.Tables[0].Rows) {
                            RadComboBoxItem rDesignations = new RadComboBoxItem();
                            rDesignations.Value = drow["DSG_ID"].ToString(); rDesignations.Text = drow["DSG_TITLE"].ToString(); ddlDesignation.Items.Add(rDesignations);
                        }
                        // DSG_ID must be a data key name; the matched designation becomes the
                        // combo's selected item.
                        string strDesignationID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DSG_ID"].ToString();
                        foreach (RadComboBoxItem rItem in ddlDesignation.Items) {
                            if (rItem.Value == "0") continue;
                            string[] strArray = rItem.Value.Split(',');
                            if (strArray[0].Equals(strDesignationID)) {
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //EMployeeGrade
                IBLEmployeeGrade iBLEmployeeGrade = SetupBLFactory.GetEmployeeGrade(); DataSet dsEmployeeGrade = (DataSet)iBLEmployeeGrade.GetAll(RecordStatus.All).GetMaster();
                // Grade list, keyed on EMPG_ID with EMPG_TITLE as text.
                if (dsEmployeeGrade.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rEmployeeGrade = new RadComboBoxItem(); rEmployeeGrade.Value = "0"; rEmployeeGrade.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    // The control ID here is ddlEditEmpGrade, which is not built from the column
                    // name, so both must match the markup separately.
                    RadComboBox ddlEmployeeGrade = (RadComboBox)(gdiItem["EMPG_TITLE"].FindControl("ddlEditEmpGrade"));
                    if (ddlEmployeeGrade != null) {
                        ddlEmployeeGrade.Items.Add(rEmployeeGrade);
                        foreach (DataRow drow in dsEmployeeGrade.Tables[0].Rows) {
                            RadComboBoxItem rEmployeeGrades = new RadComboBoxItem();
                            rEmployeeGrades.Value = drow["EMPG_ID"].ToString(); rEmployeeGrades.Text = drow["EMPG_TITLE"].ToString(); ddlEmployeeGrade.Items.Add(rEmployeeGrades);
                        }
                        // The row's grade is read from the EMPG_ID data key.
                        string strEmployeeGradeID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMPG_ID"].ToString();
                        foreach (RadComboBoxItem rItem in ddlEmployeeGrade.Items) {
                            if (rItem.Value == "0") continue;
                            string[] strArray = rItem.Value.Split(',');
                            if (strArray[0].Equals(strEmployeeGradeID)) {
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //EmployeeType
                IBLEmployeeType iBLEmployeeType = SetupBLFactory.GetEmployeeType(); DataSet dsEmployeeType = (DataSet)iBLEmployeeType.GetAll(RecordStatus.All).GetMaster();
                // Employee type list, keyed on EMT_ID with EMT_TITLE as text. It fills
                // ddlEditEmpType, whose ID again differs from its EMT_TITLE column name.
                if (dsEmployeeType.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rEmployeeType = new RadComboBoxItem(); rEmployeeType.Value = "0"; rEmployeeType.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    RadComboBox ddlEmployeeType = (RadComboBox)(gdiItem["EMT_TITLE"].FindControl("ddlEditEmpType"));
                    if (ddlEmployeeType != null) {
                        ddlEmployeeType.Items.Add(rEmployeeType);
                        foreach (DataRow drow in dsEmployeeType.Tables[0].Rows) {
                            RadComboBoxItem rEmployeeTypes = new RadComboBoxItem();
                            rEmployeeTypes.Value = drow["EMT_ID"].ToString(); rEmployeeTypes.Text = drow["EMT_TITLE"].ToString(); ddlEmployeeType.Items.Add(rEmployeeTypes);
                        }
                        // EMT_ID must be a data key of the table view for this lookup.
                        string strEmployeeTypeID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EMT_ID"].ToString();
                        foreach (RadComboBoxItem rItem in ddlEmployeeType.Items) {
                            if (rItem.Value == "0") continue;
                            string[] strArray = rItem.Value.Split(',');
                            if (strArray[0].Equals(strEmployeeTypeID)) {
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //Salary Group
                IBLSalaryGroup iBLSalaryGroup = SetupBLFactory.GetSalaryGroup(); DataSet dsSalaryGroup = (DataSet)iBLSalaryGroup.GetAll(RecordStatus.All).GetMaster();
                // Salary group list, keyed on SLG_ID with SLG_TITLE as text, for
                // ddlEditSalaryGroup in the SLG_TITLE cell.
                if (dsSalaryGroup.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rSalaryGroup = new RadComboBoxItem(); rSalaryGroup.Value = "0"; rSalaryGroup.Text = "Please Select";
                    GridDataItem gdiItem = (GridDataItem)e.Item;
                    RadComboBox ddlSalaryGroup = (RadComboBox)(gdiItem["SLG_TITLE"].FindControl("ddlEditSalaryGroup"));
                    if (ddlSalaryGroup != null) {
                        ddlSalaryGroup.Items.Add(rSalaryGroup);
                        foreach (DataRow drow in dsSalaryGroup.Tables[0].Rows) {
                            RadComboBoxItem rSalaryGroups = new RadComboBoxItem();
                            rSalaryGroups.Value = drow["SLG_ID"].ToString(); rSalaryGroups.Text = drow["SLG_TITLE"].ToString(); ddlSalaryGroup.Items.Add(rSalaryGroups);
                        }
                        // The stored salary group comes from the SLG_ID data key of the row.
                        string strSalaryGroupID = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["SLG_ID"].ToString();
                        foreach (RadComboBoxItem rItem in ddlSalaryGroup.Items) {
                            if (rItem.Value == "0") continue;
                            string[] strArray = rItem.Value.Split(',');
                            if (strArray[0].Equals(strSalaryGroupID)) {
                                rItem.Selected = true; break;
                            }
                        }
                    }
                }

                //Functional To Employee.
                IBLEmployee iBLEmployeeFunctionalToEmployee = SetupBLFactory.GetEmployee(); IEnvelope objEnvelopeFunctionalToEmployee = new Envelope(); EmployeeSchema objEmployeeSchemaFunctionalToEmployee = new EmployeeSchema();

                // The supervisor lists come from the employee on the page, not from the row. Every
                // data row therefore gets the same candidates and the same preselection. With
                // lblEmp_Id empty, this block does nothing.
                if (lblEmp_Id.Text != string.Empty) {
                    // The envelope is reused: it first carries the employee ID for the JD lookup,
                    // then it is overwritten with the JD_ID for the candidate lookup. The two
                    // calls therefore have to stay in this order.
                    objEnvelopeFunctionalToEmployee.SetMaster(lblEmp_Id.Text);
                    // Only the first row of this result is read. If several rows come back, which
                    // one is used depends on the order the business layer returns them in.
                    DataSet dsEmployeeJDFunctionalToEmployee = (DataSet)iBLEmployeeFunctionalToEmployee.GetJDbyEmployee(objEnvelopeFunctionalToEmployee).GetMaster();
                    if (dsEmployeeJDFunctionalToEmployee.Tables[0].Rows.Count > 0) {
                        string strJD_IDFunctionalToEmployee = dsEmployeeJDFunctionalToEmployee.Tables[0].Rows[0]["JD_ID"].ToString();
                        //load employee 
                        objEnvelopeFunctionalToEmployee.SetMaster(strJD_IDFunctionalToEmployee);
                        // Functional supervisor candidates are requested by JD_ID, not by employee
                        // ID.
                        DataSet dsEmployeesFunctionalToEmployee = (DataSet)iBLEmployeeFunctionalToEmployee.GetFunctionalToEmployee(objEnvelopeFunctionalToEmployee).GetMaster();
                        // An empty candidate list leaves the combo with no items at all, not even
                        // the placeholder.
                        if (dsEmployeesFunctionalToEmployee.Tables[0].Rows.Count > 0) {
                            RadComboBoxItem rEmployeeItemsFunctionalToEmployee = new RadComboBoxItem(); rEmployeeItemsFunctionalToEmployee.Value = "0"; rEmployeeItemsFunctionalToEmployee.Text = "Please Select";
                            GridDataItem gEmployeeditItemFunctionalToEmployee = (GridDataItem)e.Item;
                            // The functional supervisor combo sits in the FUNT column cell of the
                            // row.
                            RadComboBox ddlEmployeesFunctionalToEmployee = (RadComboBox)(gEmployeeditItemFunctionalToEmployee["FUNT"].FindControl("ddlEditFuncToEmployee"));
                            if (ddlEmployeesFunctionalToEmployee != null) {
                                ddlEmployeesFunctionalToEmployee.Items.Add(rEmployeeItemsFunctionalToEmployee);
                                foreach (DataRow drows in dsEmployeesFunctionalToEmployee.Tables[0].Rows) {
                                    RadComboBoxItem rEmployeesFunctionalToEmployee = new RadComboBoxItem();
                                    // Each candidate item takes EMP_ID as value and the
                                    // EmpFullName column as text.
                                    rEmployeesFunctionalToEmployee.Value = drows["EMP_ID"].ToString(); rEmployeesFunctionalToEmployee.Text = drows["EmpFullName"].ToString(); ddlEmployeesFunctionalToEmployee.Items.Add(rEmployeesFunctionalToEmployee);
                                }
                                // The selection is matched against the functional supervisor stored
                                // on the employee's latest placement, JBT_ID_FUNC of the JD row.
                                string strEmployeesID = dsEmployeeJDFunctionalToEmployee.Tables[0].Rows[0]["JBT_ID_FUNC"].ToString();
                                // Candidate EMP_IDs are compared with the stored supervisor ID
                                // using the same first-comma-segment rule as the other combos. A
                                // stored ID absent from the candidate list leaves no item
                                // selected.
                                foreach (RadComboBoxItem rItems in ddlEmployeesFunctionalToEmployee.Items) {
                                    if (rItems.Value == "0") continue;
                                    string[] strArray = rItems.Value.Split(',');
                                    if (strArray[0].Equals(strEmployeesID)) {
                                        rItems.Selected = true; break;
                                    }
                                }
                            }
                        }
                    }
                }
                //Administartive To Employee.
                IBLEmployee iBLEmployeedrpAdministrativeToEmployee = SetupBLFactory.GetEmployee(); IEnvelope objEnvelopedrpAdministrativeToEmployee = new Envelope();
                // This repeats the JD lookup independently of the functional block, so the
                // employee's JD is fetched a second time for every data row.
                if (lblEmp_Id.Text != string.Empty) {
                    objEnvelopedrpAdministrativeToEmployee.SetMaster(lblEmp_Id.Text);
                    // Again only the first JD row is used, both for JD_ID and, further down, for
                    // the stored administrative supervisor.
                    DataSet dsEmployeeJDdrpAdministrativeToEmployee = (DataSet)iBLEmployeedrpAdministrativeToEmployee.GetJDbyEmployee(objEnvelopedrpAdministrativeToEmployee).GetMaster();
                    if (dsEmployeeJDdrpAdministrativeToEmployee.Tables[0].Rows.Count > 0) {
                        string strJD_ID = dsEmployeeJDdrpAdministrativeToEmployee.Tables[0].Rows[0]["JD_ID"].ToString();
                        //load employee 
                        objEnvelopedrpAdministrativeToEmployee.SetMaster(strJD_ID);
                        // Administrative supervisor candidates are requested with the JD_ID now
                        // held in this block's envelope.
                        DataSet dsEmployeesdrpAdministrativeToEmployee = (DataSet)iBLEmployeeFunctionalToEmployee.GetAdministrativeToEmployee(objEnvelopedrpAdministrativeToEmployee).GetMaster();
                        if (dsEmployeesdrpAdministrativeToEmployee.Tables[0].Rows.Count > 0) {
                            RadComboBoxItem rEmployeeItemsdrpAdministrativeToEmployee = new RadComboBoxItem(); rEmployeeItemsdrpAdministrativeToEmployee.Value = "0"; rEmployeeItemsdrpAdministrativeToEmployee.Text = "Please Select";
                            GridDataItem gEmployeeditItemdrpAdministrativeToEmployee = (GridDataItem)e.Item;
                            // The administrative supervisor combo sits in the ADMINSTO column
                            // cell.
                            RadComboBox ddlEmployeesdrpAdministrativeToEmployee = (RadComboBox)(gEmployeeditItemdrpAdministrativeToEmployee["ADMINSTO"].FindControl("ddlEditAdminToEmployee"));
                            if (ddlEmployeesdrpAdministrativeToEmployee != null) {
                                ddlEmployeesdrpAdministrativeToEmployee.Items.Add(rEmployeeItemsdrpAdministrativeToEmployee);
                                foreach (DataRow drows in dsEmployeesdrpAdministrativeToEmployee.Tables[0].Rows) {
                                    RadComboBoxItem rEmployeesdrpAdministrativeToEmployee = new RadComboBoxItem();
                                    // Values are EMP_ID and texts are EmpFullName, as in the
                                    // functional list.
                                    rEmployeesdrpAdministrativeToEmployee.Value = drows["EMP_ID"].ToString(); rEmployeesdrpAdministrativeToEmployee.Text = drows["EmpFullName"].ToString(); ddlEmployeesdrpAdministrativeToEmployee.Items.Add(rEmployeesdrpAdministrativeToEmployee);
                                }
                                // The preselection uses the stored administrative supervisor,
                                // JBT_ID_ADMIN of the JD row.
                                string strEmployeesID = dsEmployeeJDdrpAdministrativeToEmployee.Tables[0].Rows[0]["JBT_ID_ADMIN"].ToString();
                                // Only the first candidate whose EMP_ID equals the stored
                                // supervisor ID is selected, and the loop then stops.
                                foreach (RadComboBoxItem rItems in ddlEmployeesdrpAdministrativeToEmployee.Items) {
                                    if (rItems.Value == "0") continue;
                                    string[] strArray = rItems.Value.Split(',');
                                    if (strArray[0].Equals(strEmployeesID)) {
                                        rItems.Selected = true; break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region GridFooterItem

            // The footer is the add row. Its combos get the same lists, but nothing is preselected
            // because there is no stored record to match. Each combo starts with the placeholder
            // first and no item marked selected.
            if (e.Item is GridFooterItem && !(e.Item.IsInEditMode)) {
                //ddlAddLocation
                IBLLocation iBLLocation = SetupBLFactory.GetLocation(); DataSet dsLocation = (DataSet)iBLLocation.GetAll(RecordStatus.All).GetMaster();
                if (dsLocation.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rLocationAdd = new RadComboBoxItem(); rLocationAdd.Value = "0"; rLocationAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    // ddlAddLocation in the footer's LOC_TITLE cell. A missing control skips this
                    // step.
                    RadComboBox ddlLocationAdd = (RadComboBox)(gditAdd["LOC_TITLE"].FindControl("ddlAddLocation"));
                    if (ddlLocationAdd != null) {
                        ddlLocationAdd.Items.Add(rLocationAdd);
                        foreach (DataRow drow in dsLocation.Tables[0].Rows) {
                            RadComboBoxItem rLocations = new RadComboBoxItem();
                            rLocations.Value = drow["LOC_ID"].ToString(); rLocations.Text = drow["LOC_TITLE"].ToString(); ddlLocationAdd.Items.Add(rLocations);
                        }
                    }
                }
                //ddlAddDepartment
                IBLDepartment iBLDepartment = SetupBLFactory.GetDepartment(); DataSet dsDepartment = (DataSet)iBLDepartment.GetAll(RecordStatus.All).GetMaster();
                // Department list for ddlAddDepartment in the DPT_TITLE footer cell. An empty
                // table adds no items.
                if (dsDepartment.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rDepartmentAdd = new RadComboBoxItem(); rDepartmentAdd.Value = "0"; rDepartmentAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlDepartmentAdd = (RadComboBox)(gditAdd["DPT_TITLE"].FindControl("ddlAddDepartment"));
                    if (ddlDepartmentAdd != null) {
                        ddlDepartmentAdd.Items.Add(rDepartmentAdd);
                        foreach (DataRow drow in dsDepartment.Tables[0].Rows) {
                            RadComboBoxItem rDepartments = new RadComboBoxItem();
                            rDepartments.Value = drow["DPT_ID"].ToString(); rDepartments.Text = drow["DPT_TITLE"].ToString(); ddlDepartmentAdd.Items.Add(rDepartments);
                        }
                    }
                }

                //ddlAddSection
                //section
                IBLSection iBLSection = SetupBLFactory.GetSection(); DataSet dsSection = (DataSet)iBLSection.GetAll(RecordStatus.All).GetMaster();
                // Section list for ddlAddSection in the SEC_TITLE footer cell.
                if (dsSection.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rSectionAdd = new RadComboBoxItem(); rSectionAdd.Value = "0"; rSectionAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlSectionAdd = (RadComboBox)(gditAdd["SEC_TITLE"].FindControl("ddlAddSection"));
                    if (ddlSectionAdd != null) {
                        ddlSectionAdd.Items.Add(rSectionAdd);
                        foreach (DataRow drow in dsSection.Tables[0].Rows) {
                            RadComboBoxItem rSections = new RadComboBoxItem();
                            rSections.Value = drow["SEC_ID"].ToString(); rSections.Text = drow["SEC_TITLE"].ToString(); ddlSectionAdd.Items.Add(rSections);
                        }
                    }
                }

                //ddlAddShift
                IBLShift iBLShift = SetupBLFactory.GetShift(); DataSet dsShift = (DataSet)iBLShift.GetAll(RecordStatus.All).GetMaster();
                // Shift list for ddlAddShift in the SHT_TITLE footer cell.
                if (dsShift.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rShiftAdd = new RadComboBoxItem(); rShiftAdd.Value = "0"; rShiftAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlShiftAdd = (RadComboBox)(gditAdd["SHT_TITLE"].FindControl("ddlAddShift"));
                    if (ddlShiftAdd != null) {
                        ddlShiftAdd.Items.Add(rShiftAdd);
                        foreach (DataRow drow in dsShift.Tables[0].Rows) {
                            RadComboBoxItem rShifts = new RadComboBoxItem();
                            rShifts.Value = drow["SHT_ID"].ToString(); rShifts.Text = drow["SHT_TITLE"].ToString(); ddlShiftAdd.Items.Add(rShifts);
                        }
                    }
                }

                //ddlAddDesignation
                IBLDesignation iBLDesignation = SetupBLFactory.GetDesignation(); DataSet dsDesignation = (DataSet)iBLDesignation.GetAll(RecordStatus.All).GetMaster();
                // Designation list for ddlAddDesignation in the DSG_TITLE footer cell.
                if (dsDesignation.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rDesignationAdd = new RadComboBoxItem(); rDesignationAdd.Value = "0"; rDesignationAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlDesignationAdd = (RadComboBox)(gditAdd["DSG_TITLE"].FindControl("ddlAddDesignation"));
                    if (ddlDesignationAdd != null) {
                        ddlDesignationAdd.Items.Add(rDesignationAdd);
                        foreach (DataRow drow in dsDesignation.Tables[0].Rows) {
                            RadComboBoxItem rDesignations = new RadComboBoxItem();
                            rDesignations.Value = drow["DSG_ID"].ToString(); rDesignations.Text = drow["DSG_TITLE"].ToString(); ddlDesignationAdd.Items.Add(rDesignations);
                        }
                    }
                }

                //ddlAddEmpGrade
                IBLEmployeeGrade iBLEmployeeGrade = SetupBLFactory.GetEmployeeGrade(); DataSet dsEmployeeGrade = (DataSet)iBLEmployeeGrade.GetAll(RecordStatus.All).GetMaster();
                // Grade list for ddlAddEmpGrade in the EMPG_TITLE footer cell.
                if (dsEmployeeGrade.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rEmployeeGradeAdd = new RadComboBoxItem(); rEmployeeGradeAdd.Value = "0"; rEmployeeGradeAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlEmployeeGradeAdd = (RadComboBox)(gditAdd["EMPG_TITLE"].FindControl("ddlAddEmpGrade"));
                    if (ddlEmployeeGradeAdd != null) {
                        ddlEmployeeGradeAdd.Items.Add(rEmployeeGradeAdd);
                        foreach (DataRow drow in dsEmployeeGrade.Tables[0].Rows) {
                            RadComboBoxItem rEmployeeGrades = new RadComboBoxItem();
                            rEmployeeGrades.Value = drow["EMPG_ID"].ToString(); rEmployeeGrades.Text = drow["EMPG_TITLE"].ToString(); ddlEmployeeGradeAdd.Items.Add(rEmployeeGrades);
                        }
                    }
                }

                //ddlAddEmpType
                IBLEmployeeType iBLEmployeeType = SetupBLFactory.GetEmployeeType(); DataSet dsEmployeeType = (DataSet)iBLEmployeeType.GetAll(RecordStatus.All).GetMaster();
                // Employee type list for ddlAddEmpType in the EMT_TITLE footer cell.
                if (dsEmployeeType.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rEmployeeTypeAdd = new RadComboBoxItem(); rEmployeeTypeAdd.Value = "0"; rEmployeeTypeAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlEmployeeTypeAdd = (RadComboBox)(gditAdd["EMT_TITLE"].FindControl("ddlAddEmpType"));
                    if (ddlEmployeeTypeAdd != null) {
                        ddlEmployeeTypeAdd.Items.Add(rEmployeeTypeAdd);
                        foreach (DataRow drow in dsEmployeeType.Tables[0].Rows) {
                            RadComboBoxItem rEmployeeTypes = new RadComboBoxItem();
                            rEmployeeTypes.Value = drow["EMT_ID"].ToString(); rEmployeeTypes.Text = drow["EMT_TITLE"].ToString(); ddlEmployeeTypeAdd.Items.Add(rEmployeeTypes);
                        }
                    }
                }

                //ddlAddSalaryGroup
                IBLSalaryGroup iBLSalaryGroup = SetupBLFactory.GetSalaryGroup(); DataSet dsSalaryGroup = (DataSet)iBLSalaryGroup.GetAll(RecordStatus.All).GetMaster();
                // Salary group list for ddlAddSalaryGroup in the SLG_TITLE footer cell.
                if (dsSalaryGroup.Tables[0].Rows.Count > 0) {
                    RadComboBoxItem rSalaryGroupAdd = new RadComboBoxItem(); rSalaryGroupAdd.Value = "0"; rSalaryGroupAdd.Text = "Please Select";
                    GridFooterItem gditAdd = (GridFooterItem)e.Item;
                    RadComboBox ddlSalaryGroupAdd = (RadComboBox)(gditAdd["SLG_TITLE"].FindControl("ddlAddSalaryGroup"));
                    if (ddlSalaryGroupAdd != null) {
                        ddlSalaryGroupAdd.Items.Add(rSalaryGroupAdd);
                        foreach (DataRow drow in dsSalaryGroup.Tables[0].Rows) {
                            RadComboBoxItem rSalaryGroups = new RadComboBoxItem();
                            rSalaryGroups.Value = drow["SLG_ID"].ToString(); rSalaryGroups.Text = drow["SLG_TITLE"].ToString(); ddlSalaryGroupAdd.Items.Add(rSalaryGroups);
                        }
                    }
                }

                //ddlAddFuncToEmployee
                IBLEmployee iBLEmployeeFunctionalToEmployee = SetupBLFactory.GetEmployee(); IEnvelope objEnvelopeFunctionalToEmployee = new Envelope(); EmployeeSchema objEmployeeSchemaFunctionalToEmployee = new EmployeeSchema();

                // This is the same two-step JD lookup as the data-row branch. Without an employee
                // ID in lblEmp_Id, neither supervisor combo in the footer gets items.
                if (lblEmp_Id.Text != string.Empty) {
                    objEnvelopeFunctionalToEmployee.SetMaster(lblEmp_Id.Text);
                    DataSet dsEmployeeJDFunctionalToEmployee = (DataSet)iBLEmployeeFunctionalToEmployee.GetJDbyEmployee(objEnvelopeFunctionalToEmployee).GetMaster();
                    if (dsEmployeeJDFunctionalToEmployee.Tables[0].Rows.Count > 0) {
                        string strJD_IDFunctionalToEmployee = dsEmployeeJDFunctionalToEmployee.Tables[0].Rows[0]["JD_ID"].ToString();

                        //Load Employee
                        objEnvelopeFunctionalToEmployee.SetMaster(strJD_IDFunctionalToEmployee);
                        // Candidates for the new row's functional supervisor are requested by the
                        // JD_ID of the employee's first JD row.
                        DataSet dsEmployeesFunctionalToEmployee = (DataSet)iBLEmployeeFunctionalToEmployee.GetFunctionalToEmployee(objEnvelopeFunctionalToEmployee).GetMaster();
                        if (dsEmployeesFunctionalToEmployee.Tables[0].Rows.Count > 0) {
                            RadComboBoxItem rEmployeeItemsFunctionalToEmployee = new RadComboBoxItem(); rEmployeeItemsFunctionalToEmployee.Value = "0"; rEmployeeItemsFunctionalToEmployee.Text = "Please Select";
                            GridFooterItem gEmployeeditItemFunctionalToEmployee = (GridFooterItem)e.Item;
                            // ddlAddFuncToEmployee in the footer's FUNT cell. It is filled but not
                            // preselected.
                            RadComboBox ddlEmployeesFunctionalToEmployee = (RadComboBox)(gEmployeeditItemFunctionalToEmployee["FUNT"].FindControl("ddlAddFuncToEmployee"));
                            if (ddlEmployeesFunctionalToEmployee != null) {
                                ddlEmployeesFunctionalToEmployee.Items.Add(rEmployeeItemsFunctionalToEmployee);
                                foreach (DataRow drows in dsEmployeesFunctionalToEmployee.Tables[0].Rows) {
                                    RadComboBoxItem rEmployeesFunctionalToEmployee = new RadComboBoxItem();
                                    rEmployeesFunctionalToEmployee.Value = drows["EMP_ID"].ToString(); rEmployeesFunctionalToEmployee.Text = drows["EmpFullName"].ToString(); ddlEmployeesFunctionalToEmployee.Items.Add(rEmployeesFunctionalToEmployee);
                                }
                            }
                        }
                    }
                }

                //Administartive To Employee
                IBLEmployee iBLEmployeeddlAddAdminToEmployee = SetupBLFactory.GetEmployee(); IEnvelope objEnvelopeddlAddAdminToEmployee = new Envelope();
                // The administrative supervisor combo of the footer depends on lblEmp_Id in the
                // same way.
                if (lblEmp_Id.Text != string.Empty) {
                    //Get Employee JD Id
                    objEnvelopeddlAddAdminToEmployee.SetMaster(lblEmp_Id.Text);
                    DataSet dsEmployeeJDddlAddAdminToEmployee = (DataSet)iBLEmployeeddlAddAdminToEmployee.GetJDbyEmployee(objEnvelopeddlAddAdminToEmployee).GetMaster();
                    if (dsEmployeeJDddlAddAdminToEmployee.Tables[0].Rows.Count > 0) {
                        string strJD_IDddlAddAdminToEmployee = dsEmployeeJDddlAddAdminToEmployee.Tables[0].Rows[0]["JD_ID"].ToString();
                        // Load Employee
                        objEnvelopeddlAddAdminToEmployee.SetMaster(strJD_IDddlAddAdminToEmployee);
                        // Administrative candidates are requested with the JD_ID set on this
                        // block's envelope.
                        DataSet dsEmployeesddlAddAdminToEmployee = (DataSet)iBLEmployeeFunctionalToEmployee.GetAdministrativeToEmployee(objEnvelopeddlAddAdminToEmployee).GetMaster();
                        if (dsEmployeesddlAddAdminToEmployee.Tables[0].Rows.Count > 0) {
                            RadComboBoxItem rEmployeeItemsddlAddAdminToEmployee = new RadComboBoxItem(); rEmployeeItemsddlAddAdminToEmployee.Value = "0"; rEmployeeItemsddlAddAdminToEmployee.Text = "Please Select";
                            GridFooterItem gEmployeeditItemddlAddAdminToEmployee = (GridFooterItem)e.Item;
                            // ddlAddAdminToEmployee in the footer's ADMINSTO cell. If no
                            // candidates come back, it stays empty.
                            RadComboBox ddlEmployeesddlAddAdminToEmployee = (RadComboBox)(gEmployeeditItemddlAddAdminToEmployee["ADMINSTO"].FindControl("ddlAddAdminToEmployee"));
                            if (ddlEmployeesddlAddAdminToEmployee != null) {
                                ddlEmployeesddlAddAdminToEmployee.Items.Add(rEmployeeItemsddlAddAdminToEmployee);
                                foreach (DataRow drows in dsEmployeesddlAddAdminToEmployee.Tables[0].Rows) {
                                    RadComboBoxItem rEmployeesddlAddAdminToEmployee = new RadComboBoxItem();
                                    rEmployeesddlAddAdminToEmployee.Value = drows["EMP_ID"].ToString(); rEmployeesddlAddAdminToEmployee.Text = drows["EmpFullName"].ToString();
                                    ddlEmployeesddlAddAdminToEmployee.Items.Add(rEmployeesddlAddAdminToEmployee);
                                }
                            }
                        }
                    }
                }

                #region GetCurrentPeriod
                //Period
                IBLCalenderPeriod iBLCalenderPeriod = SetupBLFactory.GetCalenderPeriod(); DataSet ds = (DataSet)iBLCalenderPeriod.GetCurrentPeriod().GetMaster();
                if (ds.Tables[0].Rows.Count > 0) {
                    GridFooterItem gEmployeeditItemCLP = (GridFooterItem)e.Item;
                    // The result is used without a null check, so whenever a current period
                    // exists, the CLP_DESCRIPTION footer cell has to contain ddlAddPeriod.
                    RadComboBox ddlPeriods = (RadComboBox)(gEmployeeditItemCLP["CLP_DESCRIPTION"].FindControl("ddlAddPeriod"));
                    // This combo is data-bound instead of filled item by item: CLP_DESCRIPTION
                    // becomes the text and CLP_ID the value.
                    ddlPeriods.DataSource = ds.Tables[0]; ddlPeriods.DataTextField = "CLP_DESCRIPTION"; ddlPeriods.DataValueField = "CLP_ID"; ddlPeriods.DataBind();
                    // Inserting at index 0 after DataBind puts the placeholder ahead of the bound
                    // periods. Its value is the text "Please Select", not "0" as in the other
                    // combos, so code reading this combo must test for that string.
                    ddlPeriods.Items.Insert(0, new RadComboBoxItem("Please Select", "Please Select"));
                }
                #endregion
            }
            #endregion
        }
    }
}
