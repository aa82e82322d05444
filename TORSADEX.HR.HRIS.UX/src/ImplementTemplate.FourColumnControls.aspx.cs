/*
 * Builds a workflow request form at run time from a template's field definitions, and adds two
 * helpers: one checks reimbursement eligibility and one looks up team data. OnLoad hides the tools
 * panel, shows the content column and passes the numeric ilink query value to CreateTemplateMenus.
 * CreateControlsAndBindfourColumns loads one template's fields, records where the date and leave
 * fields sit, and lays the fields out two to a table row, each with a caption cell and a control
 * cell. Each field's FELMNT_ID picks a builder, and for kind 7 the ENTITY_DTABLE and
 * FLD_FIELD_CONTROL values narrow the choice further. State reaches other members of the partial
 * class through page labels, value controls, Session entries and members such as startDateindex
 * and lblReimTypeID.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Data;
using Telerik.Web.UI;
using System.Net.Mail;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;


namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Uses the logged-in employee's ID for both business calls, first the administrative-team
        /// query and then the full-name query. The DataSet returned is the master of the full-name
        /// call.
        /// </summary>
        private DataSet PopulateAdministrativeTeamMember()
        {
            TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee oBLEmployee = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmployee();
            IEnvelope oTmpEnvelope = new Envelope();
            // The envelope's master carries only the current employee ID, and the same envelope
            // goes to both calls.
            oTmpEnvelope.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet ds = (DataSet)oBLEmployee.GetSelectAdminstrativeToTeam(oTmpEnvelope).GetMaster();
            return (DataSet)oBLEmployee.GetEmpFullNameById(oTmpEnvelope).GetMaster();
        }

        /// <summary>
        /// Returns 1 when the employee's benefit rows for the active period include one whose
        /// RTYP_ID equals _typeId, otherwise 0. For example, if the rows hold types "3" and "7",
        /// "7" gives 1 and "9" gives 0.
        /// </summary>
        private int CheckReimbursementEligibility(string _typeId)
        {
            int _check = 0;
            string _Period = CommonMethods.UserContext.ActivePeriodID;
            string _empId = CommonMethods.UserContext.EmployeeID;
            IBLOpeningBalance _obj = REIMBURSEMENTBLFactory.GetOpeningBalance();
            IEnvelope _oenv = new Envelope();
            // The lookup is keyed by employee and active period from the user context, so the
            // result follows whichever period is active.
            DataSet dtasetEmpBenifitHead = (DataSet)_obj.GetEmpBenefitinfobyCri(_empId, _Period).GetMaster();
            // If the employee has no benefit rows, the initial 0 is returned without any
            // filtering.
            if (dtasetEmpBenifitHead.Tables[0].Rows.Count > 0)
            {
                DataRow drow;
                // DataTable.Select takes a filter expression with single-quoted string literals,
                // so each quote is doubled to keep the value one literal. A'B becomes 'A''B'. A
                // null type ID becomes an empty string and can only match rows whose RTYP_ID is
                // empty.
                string _safeTypeId = (_typeId ?? string.Empty).Replace("'", "''");
                // Only whether a match exists matters, so several rows of the same type still give
                // 1.
                if (dtasetEmpBenifitHead.Tables[0].Select("RTYP_ID = '" + _safeTypeId + "'").Length > 0)
                {
                     drow = dtasetEmpBenifitHead.Tables[0].Select("RTYP_ID = '" + _safeTypeId + "'")[0];
                }
                else
                {
                    drow = null;
                }
                                                
                if (drow != null)
                {
                    _check = 1;
                    return _check;
                }
                else
                {
                    _check = 0;
                    return _check;
                }
                
            }
            else
                return _check;
        }

        /// <summary>
        /// The master page must contain toolspanal and contentcolumn. FindControl returns null when
        /// a control is absent, and the Visible assignment then throws a NullReferenceException.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl mydiv;
            mydiv = (HtmlGenericControl)Master.FindControl("toolspanal");
            mydiv.Visible = false;
            HtmlGenericControl mydivcolumn;
            mydivcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            mydivcolumn.Visible = true;
            // ilink must be present and numeric. A missing key makes ToString throw a
            // NullReferenceException, and text such as "abc" makes Int32.Parse throw a
            // FormatException.
            CreateTemplateMenus(Int32.Parse(Request.QueryString["ilink"].ToString()));
            UXUtilities.ShowGroups(Master, 7); 
        }

        /// <summary>
        /// Rebuilds ctrlTable from the fields of template _tmpId. Template-level values such as the
        /// expense, evidence and print tags and WF_ID are read from the first field row only.
        /// </summary>
        private void CreateControlsAndBindfourColumns(string _tmpId)
        {
            // Clearing first makes a repeat call replace the form instead of appending a second
            // copy of every row.
            ctrlTable.Controls.Clear();
            // k is the field row being placed, j the slot within the current table row, and max
            // the number of slots allowed in that row.
            int count, k = 0, i, j = 1, max = 0;
            IBLWFTemplate _tmpData = WFBLFactory.GetWFTemplate();
            DataSet dsTmpData;

            IEnvelope _oEnv = new Envelope();
            _oEnv.SetMaster(_tmpId);
            // The first table of the result has one row per field, and that row order is the
            // layout order on the page.
            dsTmpData = (DataSet)_tmpData.GetFieldsDataByTmpID(_oEnv).GetMaster();
            // With no fields, nothing below runs and ctrlTable stays empty.
            if (dsTmpData.Tables[0].Rows.Count > 0)
            {
                if (!(dsTmpData.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"] is DBNull))
                    lblExpenseDetailShowTag.Text = dsTmpData.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"].ToString();
                string wfid = dsTmpData.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
               

                // Special fields are found by FLD_ATTRIBUTE value. FirstOrDefault yields null when
                // one is absent, which leaves that field's index, caption and value untouched.
                if (dsTmpData.Tables[0].Columns.Contains("FLD_ATTRIBUTE") && dsTmpData.Tables[0].Columns.Contains("FLD_ATTRIBUTE"))
                {                    
                    DataRow dateFrom = dsTmpData.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_FORM_DATE'").FirstOrDefault();
                    if(dateFrom != null)
                    {
                        // Rows.IndexOf gives the field's position in table order. This equals the
                        // fieldIndex the layout loop later assigns to it, because both count from
                        // zero in that order.
                        startDateindex = dsTmpData.Tables[0].Rows.IndexOf(dateFrom);
                        captionDateFrom = dsTmpData.Tables[0].Rows[startDateindex]["FLD_CAPTION"].ToString();
                        // The value is the caption upper-cased with spaces turned into
                        // underscores, so "From Date" becomes "FROM_DATE".
                        dateFromId.Value = captionDateFrom.Replace(" ", "_").ToUpper();
                    }

                     DataRow dateTo = dsTmpData.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_TO_DATE'").FirstOrDefault();
                     if(dateTo != null)
                     {
                         endDateIndex = dsTmpData.Tables[0].Rows.IndexOf(dateTo);
                         captionDateTo = dsTmpData.Tables[0].Rows[endDateIndex]["FLD_CAPTION"].ToString();
                         dateToId.Value = captionDateTo.Replace(" ", "_").ToUpper();
                     }

                    DataRow totalLeave = dsTmpData.Tables[0].Select("FLD_ATTRIBUTE = 'TOTAL_LEAVES'").FirstOrDefault();
                    if (totalLeave != null)
                    {
                        TotalLeaveIndex = dsTmpData.Tables[0].Rows.IndexOf(totalLeave);
                        captionTotalLeave = dsTmpData.Tables[0].Rows[TotalLeaveIndex]["FLD_CAPTION"].ToString();
                        // Unlike the date values, the leave values append the field's index:
                        // caption "Total Leave" at position 6 gives "TOTAL_LEAVE6".
                        totalLeaveId.Value = captionTotalLeave.Replace(" ", "_").ToUpper() + TotalLeaveIndex;
                    }

                    DataRow excludeLeave = dsTmpData.Tables[0].Select("FLD_ATTRIBUTE = 'EXCLUDED_LEAVE'").FirstOrDefault();
                    if (excludeLeave != null)
                    {
                        // The same pattern applies, so caption "Excluded Leave" at position 9
                        // gives "EXCLUDED_LEAVE9".
                        ExcludedLeaveIndex = dsTmpData.Tables[0].Rows.IndexOf(excludeLeave);
                       
                        captionExcludedLeave = dsTmpData.Tables[0].Rows[ExcludedLeaveIndex]["FLD_CAPTION"].ToString();
                        excludedLeaveId.Value = captionExcludedLeave.Replace(" ", "_").ToUpper() + ExcludedLeaveIndex;
                    }
                }

                // The workflow ID is kept in a page label, and the stage lookup that follows reads
                // it back from there.
                lblWFId.Text = dsTmpData.Tables[0].Rows[0]["WF_ID"].ToString();
                IBLWF _wfbl = WFBLFactory.GetWF();
                // The workflow's lowest stage sequence becomes _currentsatge. A DBNull
                // WSG_SEQUENCENO turns into an empty string, fails the check and leaves the member
                // unchanged.
                DataSet prtyData = (DataSet)_wfbl.GetMinStageOfWFlowByWFId(lblWFId.Text).GetMaster();
                if (prtyData.Tables[0].Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(prtyData.Tables[0].Rows[0]["WSG_SEQUENCENO"].ToString()))
                        _currentsatge = Convert.ToInt32(prtyData.Tables[0].Rows[0]["WSG_SEQUENCENO"]);
                }

                // Each optional template tag is copied only when non-null, so a DBNull keeps
                // whatever the label already shows.
                if (!(dsTmpData.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"] is DBNull))
                    lblEvidenceRequrieTag.Text = dsTmpData.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"].ToString();
                if (!(dsTmpData.Tables[0].Rows[0]["TMP_PRINT_TAG"] is DBNull))
                    lblPrintTag.Text = dsTmpData.Tables[0].Rows[0]["TMP_PRINT_TAG"].ToString();
                int _isemployee = 0;
                string genericEmpId = string.Empty;
                // The total field count goes into Session for later requests before count is
                // reused below as a table-row count.
                Session["TextBoxCount"] = dsTmpData.Tables[0].Rows.Count;
                count = dsTmpData.Tables[0].Rows.Count;
                // A single field gets one slot per row; more fields get two. _isemployee marks
                // that the last table row will hold just one field.
                if (count == 1)
                {
                    _isemployee = 1;
                    max = 1;
                }
                else
                {
                    _isemployee = 0;
                    max = 2;
                }

                // Turns the field count into a table-row count, rounding up. Five fields give
                // three rows and four fields give two; an odd count also sets _isemployee.
                if (count % 2 != 0)
                {
                    count = count / 2 + 1;
                    _isemployee = 1;
                }
                else
                    count = count / 2;
                // fieldIndex is the running index of the field across the whole form. It is passed to
                // every control builder and to the callback, so the order of fields here fixes the
                // index each control gets.
                int fieldIndex = 0;
                // Each pass builds one table row. The inner loop fills up to max slots, and every
                // slot consumes the next field row k.
                for (i = 0; i < count; i++)
                {
                    TableRow tr = new TableRow();
                    {
                          for (j = 1; j <= max; j++)
                        {
                            // FELMNT_ID picks the element kind. The checks are separate ifs, but
                            // since they test one value at most one matches. Kinds 1 to 7 put a
                            // caption label in td1 and a control in td2; kind 8 adds no cells.
                            // Convert.ToInt32 throws an InvalidCastException on DBNull, so
                            // FLD_REQUIRED and the size and count columns must be filled.
                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "1")
                            {
                                TableCell td1 = new TableCell();
                                CreateLabel(tr, td1, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                TableCell td2 = new TableCell();
                                // A text box takes its size from FLD_SELECTSIZE and its type from
                                // FTYP_ID.
                                CreateTextBox(tr, td2, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_SELECTSIZE"]), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, dsTmpData.Tables[0].Rows[k]["FTYP_ID"].ToString());
                            }
                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "2")
                            {
                                TableCell td1 = new TableCell();
                                CreateLabel(tr, td1, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                TableCell td2 = new TableCell();
                                // A text area also takes its column and row counts from
                                // FLD_COLUMNCOUNT and FLD_ROWCOUNT.
                                CreateTextArea(tr, td2, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_SELECTSIZE"]), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_COLUMNCOUNT"]), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_ROWCOUNT"]), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex,Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FTYP_ID"].ToString());
                            }
                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "3")
                            {
                                TableCell td1 = new TableCell();
                                CreateLabel(tr, td1, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                TableCell td2 = new TableCell();
                                // Radio buttons, like the selection list below, get the template
                                // and field IDs along with the caption and required flag.
                                CreateRadioButton(tr, td2, _tmpId, dsTmpData.Tables[0].Rows[k]["FLD_ID"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            }
                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "4")
                            {
                                TableCell td1 = new TableCell();
                                CreateLabel(tr, td1, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                TableCell td2 = new TableCell();
                                // The selection list also gets the FLD_MULTISELECT flag and
                                // FLD_SELECTSIZE.
                                CreateSelectionList(tr, td2, _tmpId, dsTmpData.Tables[0].Rows[k]["FLD_ID"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_MULTISELECT"]), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_SELECTSIZE"]), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            }

                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "5")
                            {
                                TableCell td1 = new TableCell();
                                CreateLabel(tr, td1, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(),Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                TableCell td2 = new TableCell();
                                CreateDate(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            }
                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "6")
                            {
                                // Reset for each kind-6 field, so an earlier field's fixed value
                                // does not carry into one whose FLD_FIXEDVALUE is empty.
                                genericEmpId = string.Empty;
                                TableCell td1 = new TableCell();
                                CreateLabel(tr, td1, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(),Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                TableCell td2 = new TableCell();
                                if (!string.IsNullOrEmpty(dsTmpData.Tables[0].Rows[k]["FLD_FIXEDVALUE"].ToString()))
                                    genericEmpId = dsTmpData.Tables[0].Rows[k]["FLD_FIXEDVALUE"].ToString();
                                // The control cell holds a second label built from the fixed
                                // value, not an input.
                                CreateLabel(tr, td2,dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), genericEmpId, fieldIndex);
                            } //THIS ELEMENT ID FOR CONTROL DISPLAY 
                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "7")
                            {
                                TableCell td1 = new TableCell();
                                // The caption label is skipped only when FLD_FIELD_CONTROL,
                                // lower-cased, equals the literal tested here.
                                if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() != "cheeckbox")
                                    CreateLabel(tr, td1, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(),Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                TableCell td2 = new TableCell();
                                // ENTITY_DTABLE names the source view, and every comparison
                                // lower-cases both sides, so case does not matter. This branch
                                // covers the leave-type view.
                                if (dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "RPT_VU_LEAVETYPE".ToLower())
                                {
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "dropdown")
                                        CreateDropDown(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "date")
                                        CreateDate(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "checkbox")
                                        CreateCheckBox(tr, td2, _tmpId, dsTmpData.Tables[0].Rows[k]["FLD_ID"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "textbox")
                                        CreateTextBox(tr, td2, 6, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString());

                                    //this portion will work when "Total Days" field found into the leave type master field  otherwise this condition will not execute.
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString() == "Total_Days")
                                    {
                                        // Reached only when FLD_FIELD_CONTROL is none of dropdown,
                                        // date, checkbox or textbox and the attribute is exactly
                                        // Total_Days; this check is case-sensitive. The label
                                        // starts at 0.
                                        Label fldTotalDays = new Label();
                                        fldTotalDays.ID = "lbl_totaldays";
                                        fldTotalDays.CssClass = "lbl";
                                        fldTotalDays.Attributes.Add("runat", "Server");
                                        fldTotalDays.Text = "0";
                                        td2.Controls.Add(fldTotalDays);
                                        td2.Style.Add("width", "35%");
                                        td2.HorizontalAlign = HorizontalAlign.Left;
                                        tr.Cells.Add(td2);
                                    }

                                     //this portion will work when "Leave_Applied_Date" field found into the leave type master field  otherwise this condition will not execute.
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "Leave_Applied_Date".ToLower())
                                    {
                                        // This is a separate if, outside the chain above, so it is
                                        // tested whatever the control type, and the attribute
                                        // match ignores case. The label shows today's date.
                                        Label fldLeaveAppliedDate = new Label();
                                        fldLeaveAppliedDate.ID = "lbl_LeaveAppliedDate";
                                        fldLeaveAppliedDate.CssClass = "lbl";
                                        fldLeaveAppliedDate.Attributes.Add("runat", "Server");
                                        fldLeaveAppliedDate.Text = DateTime.Now.Date.ToString("dd/MM/yyy");
                                        td2.Controls.Add(fldLeaveAppliedDate);
                                        td2.Style.Add("width", "35%");
                                        td2.HorizontalAlign = HorizontalAlign.Left;
                                        // Sends the page's own callback handler the field index, a
                                        // backtick and the date text, the same argument shape a
                                        // client callback uses, so the handler receives this
                                        // field's applied date.
                                        RaiseCallbackEvent(fieldIndex + "`" + fldLeaveAppliedDate.Text);
                                        tr.Cells.Add(td2);
                                    }

                                }
                                else if (dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "VU_ATTENDANCETEMPLATE".ToLower())
                                {
                                    // The attendance view builds only time or date controls. Any
                                    // other control type leaves td2 unused, and the row loses that
                                    // cell.
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "time")
                                        CreateTime(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "date")
                                        CreateDate(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));
                                }
                                //======================================================================================for rembursemnet template
                                else if (dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "VU_REIMBRUSTYPETEMPLATE".ToLower())
                                {
                                    // Only the RTYP_ID attribute builds a control here: a label
                                    // given the literal RTYP_TITLE, the field's
                                    // FLD_ATTRIBUTE_VALUE and the view name.
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "RTYP_ID".ToLower())
                                    {
                                        CreateLabelForReimType(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(),"RTYP_TITLE",dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE_VALUE"].ToString(),dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                    }
                                }
                                else if (dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "VU_REIMBRUSPOLICYTEMPLATE".ToLower())
                                {
                                    // GetReimtypeIDByCri is called only while lblReimTypeID is
                                    // blank. The amount and label builders below all receive
                                    // lblReimTypeID.Text, so this check runs before them.
                                    if (string.IsNullOrWhiteSpace(lblReimTypeID.Text)) GetReimtypeIDByCri("RTYP_ID", "VU_REIMBRUSPOLICYTEMPLATE");
                                    // Dropdowns split on the attribute, FLD_REIM_GROUP or
                                    // FLD_REIM_TYPE. A dropdown with any other attribute builds
                                    // nothing.
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "dropdown")
                                    {
                                        if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "FLD_REIM_GROUP".ToLower())
                                        {
                                            CreateDropDownReimGroup(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                        }
                                        else if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "FLD_REIM_TYPE".ToLower())
                                        {
                                            CreateDropDownReimType(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                        }
                                    }
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "TextBox".ToLower())
                                        CreateTextBoxForAmount(tr, td2, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex,"VU_REIMBRUSPOLICYTEMPLATE", lblReimTypeID.Text);
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "Label".ToLower() && dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "RGP_ID".ToLower())
                                        CreateLabelForReimGroup(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE_VALUE"].ToString(), lblReimTypeID.Text,dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(),fieldIndex);
                                        else if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "Label".ToLower() && dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() != "RGP_ID".ToLower())
                                        CreateLabelForReimPolicy(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), lblReimTypeID.Text, dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                    //this portion will work when "Reim_Applied_Date" field found into the reimbursement policy fields  otherwise this condition will not execute.
                                    else if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "Reim_Applied_Date".ToLower())
                                    {
                                        // Reached only when FLD_FIELD_CONTROL is not dropdown,
                                        // textbox or label and the attribute matches
                                        // Reim_Applied_Date. The label shows today's date and is
                                        // reported through the callback like the leave date.
                                        Label fldReimAppliedDate = new Label();
                                        fldReimAppliedDate.ID = "lbl_ReimAppliedDate";
                                        fldReimAppliedDate.CssClass = "lbl";
                                        fldReimAppliedDate.Attributes.Add("runat", "Server");
                                        fldReimAppliedDate.Text = DateTime.Now.Date.ToString("dd/MM/yyy");
                                        td2.Controls.Add(fldReimAppliedDate);
                                        td2.Style.Add("width", "35%");
                                        td2.HorizontalAlign = HorizontalAlign.Left;
                                        RaiseCallbackEvent(fieldIndex + "`" + fldReimAppliedDate.Text);
                                        tr.Cells.Add(td2);
                                    }

                                }
                                //=================================================Loan==================================

                                else if (dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "RPT_vu_LoanInformation".ToLower())
                                {
                                    // In the loan view every check is a separate if, so one field
                                    // can add more than one control to td2. A date control whose
                                    // attribute is Limit_Amount builds both a date and a limit
                                    // label.
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "dropdown")
                                        CreateDropDownLoan(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "TextBox".ToLower())
                                        CreateTextBoxForAmountLoan(tr, td2, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]), dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, "VU_REIMBRUSPOLICYTEMPLATE", lblReimTypeID.Text);
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "date")
                                        CreateDate(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), fieldIndex, Convert.ToInt32(dsTmpData.Tables[0].Rows[k]["FLD_REQUIRED"]));

                                    if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "Loan_DBR".ToLower())
                                    {
                                        // Loan_DBR gets its own label builder with caption,
                                        // attribute, data type and view name.
                                        CreateLabelDBR(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(),dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                    }

                                    if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "Sys_Date".ToLower())
                                    {
                                        // Sys_Date follows the applied-date pattern: a label with
                                        // today's date, reported to the callback under this
                                        // field's index.
                                        Label fldLeaveAppliedDate = new Label();
                                        fldLeaveAppliedDate.ID = "lbl_SysDate";
                                        fldLeaveAppliedDate.CssClass = "lbl";
                                        fldLeaveAppliedDate.Attributes.Add("runat", "Server");
                                        fldLeaveAppliedDate.Text = DateTime.Now.Date.ToString("dd/MM/yyy");
                                        td2.Controls.Add(fldLeaveAppliedDate);
                                        td2.Style.Add("width", "35%");
                                        td2.HorizontalAlign = HorizontalAlign.Left;
                                        RaiseCallbackEvent(fieldIndex + "`" + fldLeaveAppliedDate.Text);
                                        tr.Cells.Add(td2);
                                    }
                                    if (dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "Limit_Amount".ToLower())
                                    {
                                        CreateLabelLimitAmount(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);
                                    }

                                }

                                else
                                    CreateLabel(tr, td2, dsTmpData.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), dsTmpData.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), dsTmpData.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), fieldIndex);                                

                            }
                            if (dsTmpData.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "8")
                            {
                                // Kind 8 reveals one of three grids outside ctrlTable by clearing
                                // its display style. It adds no cell to tr but still uses a slot
                                // and a field index. Any FLD_GRID value other than 1, 2 or 3 shows
                                // nothing.
                                if (dsTmpData.Tables[0].Rows[k]["FLD_GRID"].ToString() == "1")
                                {
                                    // The loan grid is set up with the field's index before it is
                                    // bound.
                                    LoanGrid(fieldIndex);
                                    GridLoan.DataBind();
                                    tbLoan.Style["display"] = "";
                                }
                                else if (dsTmpData.Tables[0].Rows[k]["FLD_GRID"].ToString() == "2")
                                {
                                    LeaveGrid(fieldIndex);

                                    GridLeave.DataBind();
                                    tbLeave.Style["display"] = "";
                                }

                                else if (dsTmpData.Tables[0].Rows[k]["FLD_GRID"].ToString() == "3")
                                {
                                    // The date-field indices go into Session for later requests.
                                    // They hold whatever the FLD_FORM_DATE and FLD_TO_DATE lookups
                                    // above set.
                                    Session["startDateindex"] = startDateindex;
                                    Session["endDateIndex"] = endDateIndex;
                                    Session["attenGrid"] = "1";  // Set for visible the attendance grid data            
                                    liGenAtt.Visible = true;
                                    btnGenerateAtten.Visible = true;

                                    // If no attendance table exists yet, an empty one is made with
                                    // the thirteen columns. Each column defaults to the string
                                    // type, so the grid binds to this schema with no rows.
                                    if (dtAttendence == null)
                                    {
                                        DataTable dtAy = new DataTable();
                                        dtAy.Columns.Add("TMP_ID");
                                        dtAy.Columns.Add("PERIOD");
                                        dtAy.Columns.Add("EMP_ID");
                                        dtAy.Columns.Add("EMP_CODE");
                                        dtAy.Columns.Add("EMPFULLNAME");
                                        dtAy.Columns.Add("M_TIME_IN");
                                        dtAy.Columns.Add("M_TIME_OUT");
                                        dtAy.Columns.Add("TIME_IN");
                                        dtAy.Columns.Add("TIME_OUT");
                                        dtAy.Columns.Add("WORK_HOURS");
                                        dtAy.Columns.Add("DATE");
                                        dtAy.Columns.Add("DAY");
                                        dtAy.Columns.Add("REMARKS");

                                        dtAttendence = dtAy;
                                    }

                                    GridAttendance.DataSource = dtAttendence;
                                    GridAttendance.DataBind();
                                    tbAttendance.Style["display"] = "";
                                }

                            }

                            // k and fieldIndex advance together from zero, so fieldIndex always
                            // equals k.
                            k = k + 1;
                            // After the last field of an odd count is placed, setting j to 1 and
                            // max to 1 ends the inner loop at the j++ check. With 5 fields, rows 0
                            // and 1 take fields 0 to 3; row 2 takes field 4, k becomes 5, and j++
                            // gives 2, which exceeds max.
                            if (_isemployee == 1 && k == dsTmpData.Tables[0].Rows.Count)
                            {
                                j = 1;
                                max = 1;
                            }

                            fieldIndex++;
                        }
                    }
                   
                    // Each table row is added even when its slots added no cells, as with a row
                    // holding only grid fields.
                    ctrlTable.Rows.Add(tr);
                }
            }

        }

    }
}
