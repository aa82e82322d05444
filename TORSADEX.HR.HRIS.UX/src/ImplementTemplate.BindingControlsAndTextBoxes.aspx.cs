/*
 * Builds a workflow template's input form at run time in ctrlTable. The field rows fetched for a
 * template ID are laid out two to a table row, and each field gets a caption cell and a control
 * cell. Before laying out fields, the two builders copy template-wide settings from the first
 * field row into page labels and into _currentsatge, and store the field count in
 * Session["TextBoxCount"], which the text-box helpers later read to size their buffer. Each
 * control gets an index n equal to its field row's position, which ties it to
 * Session["TextDataArray"] for restoring typed text, to the client processText handler and to
 * ValidateFields. The amount box takes its upper limit from the user's balance data for the active
 * period.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using System.Resources;
using AjaxControlToolkit;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Transactions;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Adds only leave-type check boxes. Every row whose FELMNT_ID is "7" gets a caption cell.
        /// It gets a check box cell only when ENTITY_DTABLE is RPT_VU_LEAVETYPE (compared
        /// case-insensitively) and FLD_FIELD_CONTROL is "checkbox". Other rows add no cells but
        /// still use up an index. An empty result set leaves the table and the labels untouched.
        /// </summary>
        private void CreateControlCheckBoxsAndBindfourColumns(string _tmpId)
        {
            int _totalFld, i, j, k = 0, colSpan = 0, cellCount;
            IEnvelope _args = new Envelope();
            DataSet _dset;

            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            _args.SetMaster(_tmpId);
            // Each returned row is one field; the first row also carries the template-wide columns
            // read below.
            _dset = (DataSet)_bl.GetFieldsDataByTmpID(_args).GetMaster();
            if (_dset.Tables[0].Rows.Count > 0)
            {
                // A null tag leaves the label's current text in place rather than clearing it.
                if (_dset.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"] != DBNull.Value)
                    lblExpenseDetailShowTag.Text = _dset.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"].ToString();

                string _tableNm = _dset.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                lblWFId.Text = _dset.Tables[0].Rows[0]["WF_ID"].ToString();

                IBLWF _bl1 = WFBLFactory.GetWF();
                // The WSG_SEQUENCENO from this lookup becomes _currentsatge. An empty result or
                // empty value leaves _currentsatge unchanged.
                DataSet _dset1 = (DataSet)_bl1.GetMinStageOfWFlowByWFId(lblWFId.Text).GetMaster();
                if (_dset1.Tables[0].Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(_dset1.Tables[0].Rows[0]["WSG_SEQUENCENO"].ToString()))
                        _currentsatge = Convert.ToInt32(_dset1.Tables[0].Rows[0]["WSG_SEQUENCENO"]);
                }

                if (_dset.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"] != DBNull.Value)
                    lblEvidenceRequrieTag.Text = _dset.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"].ToString();
                if (_dset.Tables[0].Rows[0]["TMP_PRINT_TAG"] != DBNull.Value)
                    lblPrintTag.Text = _dset.Tables[0].Rows[0]["TMP_PRINT_TAG"].ToString();

                Session["TextBoxCount"] = _dset.Tables[0].Rows.Count;

                _totalFld = _dset.Tables[0].Rows.Count; //numbr of reords 
                // cellCount is the number of fields per table row, and colSpan flags an odd count
                // whose last table row holds a single field. For example, 5 fields give 5 % 2 !=
                // 0, so there are 3 table rows holding fields 0-1, 2-3 and then 4 alone. One field
                // gives one row with cellCount 1.
                if (_totalFld == 1)
                {
                    colSpan = 1;
                    cellCount = 1;
                }
                else
                {
                    colSpan = 0;
                    cellCount = 2;
                }

                // Converts the field count into a table-row count, rounding up for odd counts.
                if (_totalFld % 2 != 0)
                {
                    _totalFld = (_totalFld / 2) + 1;
                    colSpan = 1;
                }
                else
                {
                    _totalFld = _totalFld / 2;
                }
                int s = 0;
                // k walks the field rows across all table rows. s advances in step with k, so each
                // control's index equals its field row's position.
                for (i = 0; i < _totalFld; i++)
                {
                    TableRow tr = new TableRow();
                    for (j = 1; j <= cellCount; j++)
                    {
                        // The element type code is compared as a string.
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "7") //DropDown
                        {
                            TableCell tc1 = new TableCell();
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell();
                            if (_dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "RPT_VU_LEAVETYPE".ToLower())
                            {
                                if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "checkbox")
                                    CreateCheckBox(tr, tc1, _tmpId, _dset.Tables[0].Rows[k]["FLD_ID"].ToString(), _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));

                            }
                        }
                        k = k + 1;
                        // After the last field of an odd count, j is reset to 1 and cellCount to
                        // 1. The loop's j++ then makes j 2, which ends the inner loop before k
                        // passes the last row. For 5 fields, in the third table row k becomes 5
                        // after field 4, j becomes 2 > 1, and the loop stops.
                        if (colSpan == 1 && k == _dset.Tables[0].Rows.Count)
                        {
                            j = 1;
                            cellCount = 1;
                        }
                        s = s + 1;
                    }
                    // The row is added even when none of its fields produced a cell.
                    ctrlTable.Rows.Add(tr);
                }
            }
        }
        /// <summary>
        /// Uses the same loading and layout as the check-box builder, but dispatches each field row
        /// on FELMNT_ID to a builder for single-line text, multi-line text, radio, list, date,
        /// static text, view-bound fields or grids. The codes are tested in separate ifs, so a row
        /// matching none of them adds no cells but still advances k and s.
        /// </summary>
        private void CreateControlsAndBindfourColumnsForBindingControl(string _tmpId)
        {
            int _totalFld, i, j, k = 0, colSpan = 0, cellCount;
            IEnvelope _args = new Envelope();
            DataSet _dset;

            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            _args.SetMaster(_tmpId);
            _dset = (DataSet)_bl.GetFieldsDataByTmpID(_args).GetMaster();
            if (_dset.Tables[0].Rows.Count > 0)
            {

                // This must run before any control is built, because CreateTextBoxForAmount reads
                // lblExpenseDetailShowTag to decide whether to disable its box.
                if (_dset.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"] != DBNull.Value)
                    lblExpenseDetailShowTag.Text = _dset.Tables[0].Rows[0]["TMP_REQUIRE_DETAIL_EXP"].ToString();

                string _tableNm = _dset.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();
                lblWFId.Text = _dset.Tables[0].Rows[0]["WF_ID"].ToString();

                IBLWF _bl1 = WFBLFactory.GetWF();
                DataSet _dset1 = (DataSet)_bl1.GetMinStageOfWFlowByWFId(lblWFId.Text).GetMaster();
                if (_dset1.Tables[0].Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(_dset1.Tables[0].Rows[0]["WSG_SEQUENCENO"].ToString()))
                        _currentsatge = Convert.ToInt32(_dset1.Tables[0].Rows[0]["WSG_SEQUENCENO"]);
                }
                if (_dset.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"] != DBNull.Value)
                    lblEvidenceRequrieTag.Text = _dset.Tables[0].Rows[0]["TMP_EVIDENCE_TAG"].ToString();
                if (_dset.Tables[0].Rows[0]["TMP_PRINT_TAG"] != DBNull.Value)
                    lblPrintTag.Text = _dset.Tables[0].Rows[0]["TMP_PRINT_TAG"].ToString();

                // This must be set before the loop, because CreateTextBox and
                // CreateTextBoxForAmountLoan parse it to size their fallback text buffer.
                Session["TextBoxCount"] = _dset.Tables[0].Rows.Count;

                _totalFld = _dset.Tables[0].Rows.Count; //numbr of reords 
                if (_totalFld == 1)
                {
                    colSpan = 1;
                    cellCount = 1;
                }
                else
                {
                    colSpan = 0;
                    cellCount = 2;
                }

                if (_totalFld % 2 != 0)
                {
                    _totalFld = (_totalFld / 2) + 1;
                    colSpan = 1;
                }
                else
                {
                    _totalFld = _totalFld / 2;
                }
                int s = 0;
                for (i = 0; i < _totalFld; i++)
                {
                    TableRow tr = new TableRow();
                    for (j = 1; j <= cellCount; j++)
                    {
                        // FLD_SELECTSIZE becomes the box's maximum length. FTYP_ID decides whether
                        // CreateTextBox filters keys to numbers and how it forms the control ID.
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "1")  //Single Line TextBox
                        {
                            TableCell tc1 = new TableCell();
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell();
                            CreateTextBox(tr, tc1, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_SELECTSIZE"]), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]), _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, _dset.Tables[0].Rows[k]["FTYP_ID"].ToString());
                        }
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "2") //Multiple Line TextBox
                        {
                            TableCell tc1 = new TableCell();
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell();
                            // Besides the size, the multi-line box receives the field's column and
                            // row counts.
                            CreateTextArea(tr, tc1, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_SELECTSIZE"]), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_COLUMNCOUNT"]), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_ROWCOUNT"]), _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]), _dset.Tables[0].Rows[k]["FTYP_ID"].ToString());
                        }
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "3") //Radio button
                        {
                            TableCell tc1 = new TableCell();
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell();
                            CreateRadioButton(tr, tc1, _tmpId, _dset.Tables[0].Rows[k]["FLD_ID"].ToString(), _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                        }
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "4") //List Box
                        {
                            TableCell tc1 = new TableCell();
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell();
                            CreateSelectionList(tr, tc1, _tmpId, _dset.Tables[0].Rows[k]["FLD_ID"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_MULTISELECT"]), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_SELECTSIZE"]), _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                        }
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "5") //Date
                        {
                            TableCell tc1 = new TableCell() { };

                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell();
                            CreateDate(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                        }
                        // For static rows the second cell shows FLD_FIXEDVALUE through the
                        // five-argument CreateLabel overload. A null or empty fixed value shows an
                        // empty string.
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "6") //static
                        {
                            string _validvalues = string.Empty;
                            TableCell tc1 = new TableCell() { };
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell() { };
                            if (!string.IsNullOrEmpty(_dset.Tables[0].Rows[k]["FLD_FIXEDVALUE"].ToString()))
                                _validvalues = _dset.Tables[0].Rows[k]["FLD_FIXEDVALUE"].ToString();
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), _validvalues, s);
                        }
                        // DropDown rows branch first on the view named in ENTITY_DTABLE, then on
                        // FLD_FIELD_CONTROL or FLD_ATTRIBUTE. Inside a recognised view, an
                        // unmatched combination adds only the caption cell. An unrecognised view
                        // falls through to the generic attribute label.
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "7") //DropDown
                        {
                            TableCell tc1 = new TableCell();
                            CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            tc1 = new TableCell();
                            if (_dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "RPT_VU_LEAVETYPE".ToLower())
                            {
                                if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "dropdown")
                                    CreateDropDown(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]), _dset.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), _dset.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), _dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), s);

                                else if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "date")
                                    CreateDate(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));

                            }
                            else if (_dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "VU_ATTENDANCETEMPLATE".ToLower())
                            {
                                if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "time")
                                    CreateTime(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                                else if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "date")
                                    CreateDate(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]));
                            }
                            else if (_dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "VU_REIMBRUSTYPETEMPLATE".ToLower())
                            {
                                // Only the RTYP_ID attribute renders here. It passes "RTYP_TITLE"
                                // as the column to show, together with the row's
                                // FLD_ATTRIBUTE_VALUE.
                                if (_dset.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "RTYP_ID".ToLower())
                                {
                                    CreateLabelForReimType(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), "RTYP_TITLE", _dset.Tables[0].Rows[k]["FLD_ATTRIBUTE_VALUE"].ToString(), _dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), s);
                                }
                            }
                            else if (_dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString().ToLower() == "VU_REIMBRUSPOLICYTEMPLATE".ToLower())
                            {
                                // The amount box and the group and policy labels are keyed by
                                // whatever reimbursement type ID lblReimTypeID holds at this
                                // moment, so that label must already be set.
                                if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "TextBox".ToLower())
                                    CreateTextBoxForAmount(tr, tc1, Convert.ToInt32(_dset.Tables[0].Rows[k]["FLD_REQUIRED"]), _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), s, "VU_REIMBRUSPOLICYTEMPLATE", lblReimTypeID.Text);
                                else if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "Label".ToLower() &&
                                    _dset.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() == "RGP_ID".ToLower())
                                    CreateLabelForReimGroup(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), _dset.Tables[0].Rows[k]["FLD_ATTRIBUTE_VALUE"].ToString(), lblReimTypeID.Text, _dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), s);
                                else if (_dset.Tables[0].Rows[k]["FLD_FIELD_CONTROL"].ToString().ToLower() == "Label".ToLower() &&
                                    _dset.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString().ToLower() != "RGP_ID".ToLower())
                                    CreateLabelForReimPolicy(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(),
                                     _dset.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), lblReimTypeID.Text, _dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), s);

                            }
                            else
                                CreateLabel(tr, tc1, _dset.Tables[0].Rows[k]["FLD_CAPTION"].ToString(), _dset.Tables[0].Rows[k]["FLD_ATTRIBUTE"].ToString(), _dset.Tables[0].Rows[k]["FLD_ATT_DATATYPE"].ToString(), _dset.Tables[0].Rows[k]["ENTITY_DTABLE"].ToString(), s);
                        }

                        // Grid rows add no table cells. They fill the loan or leave grid, passing
                        // s, and reveal the grid's container by clearing its display style.
                        // FLD_GRID values other than "1" or "2" do nothing.
                        if (_dset.Tables[0].Rows[k]["FELMNT_ID"].ToString() == "8")//Grid Binding
                        {
                            if (_dset.Tables[0].Rows[k]["FLD_GRID"].ToString() == "1")
                            {
                                LoanGrid(s);
                                GridLoan.DataBind();
                                tbLoan.Style["display"] = "";
                            }
                            else if (_dset.Tables[0].Rows[k]["FLD_GRID"].ToString() == "2")
                            {
                                LeaveGrid(s);
                                GridLeave.DataBind();
                                tbLeave.Style["display"] = "";
                            }
                        }
                        k = k + 1;
                        // This is the same end-of-odd-count stop as in the check-box builder.
                        if (colSpan == 1 && k == _dset.Tables[0].Rows.Count)
                        {
                            j = 1;
                            cellCount = 1;
                        }
                        s = s + 1;
                    }
                    ctrlTable.Rows.Add(tr);
                }
            }
        }
        /// <summary>
        /// Builds the caption cell: a bold label with class "lbl" in a right-aligned cell at 15%
        /// width. When _requirefield is 1, the caption is followed by a non-breaking space and an
        /// asterisk in a span with class lblasterik.
        /// </summary>
        private void CreateLabel(TableRow tr, TableCell tc,
                                  string _caption, int _requirefield)
        {
            Label l = new Label();
            if (_requirefield == 1)
            {
                l.Text = _caption + "&nbsp;<span class=lblasterik>*</span>";
                l.CssClass = "lbl";
                l.Style["font-weight"] = "bold";
                tc.Controls.Add(l);
                tc.Style.Add("width", "15%");
                tc.HorizontalAlign = HorizontalAlign.Right;
            }
            else
            {
                l.Text = _caption;
                l.CssClass = "lbl";
                l.Style["font-weight"] = "bold";
                tc.Controls.Add(l);
                tc.Style.Add("width", "15%");
                tc.HorizontalAlign = HorizontalAlign.Right;
            }
            tr.Cells.Add(tc);
        }
        /// <summary>
        /// Adds no cell at all when _fldType is null or empty. Type "2" boxes accept number keys
        /// only and take the ID "TXT_" plus the caption with spaces turned to underscores and
        /// upper-cased. Other types also append n, so caption "Leave Reason" with n 3 gives
        /// TXT_LEAVE_REASON3.
        /// </summary>
        private void CreateTextBox(TableRow tr, TableCell tc,
                                  int _size, int _requirefield, string _caption, int n, string _fldType)
        {
            // Requires Session["TextBoxCount"] from the builders; if it is missing, the ToString
            // call throws.
            int _totalFld1 = Int32.Parse(Session["TextBoxCount"].ToString());
            string[] _textData = new string[_totalFld1];
            if (!string.IsNullOrEmpty(_fldType))
            {
                if (_fldType == "2")
                {
                    TextBox t = new TextBox();
                    t.ID = "TXT_" + _caption.Replace(" ", "_").ToUpper();
                    t.MaxLength = _size;
                    t.Width = 200;
                    t.Attributes.Add("runat", "Server");
                    t.Attributes.Add("onkeypress", "return isNumberKey(event)");
                    // The client ID is formed by prefixing 'ctl00_ContentPlaceHolder1_' to the
                    // server ID, so this prefix has to match the page's naming containers for
                    // processText to find the box.
                    t.Attributes.Add("onblur", "processText('ctl00_ContentPlaceHolder1_" + t.ID + "'," + n + "); return false;");
                    t.Text = t.Text.Replace("'", "''");
                    // Restores previously entered text from Session["TextDataArray"] at index n,
                    // which lines up with the field's position. A null entry leaves the box empty.
                    if (Session["TextDataArray"] != null)
                    {
                        _textData = (string[])Session["TextDataArray"];
                        if (_textData[n] != null)
                            t.Text = _textData[n].ToString();
                    }
                    tc.Controls.Add(t);
                    tc.Style.Add("width", "35%");
                    tr.Cells.Add(tc);
                    // Validation is registered under the same index n, with the required flag
                    // passed in its string form.
                    ValidateFields(n, _requirefield.ToString());
                }
                else
                {
                    TextBox t = new TextBox();
                    t.ID = "TXT_" + _caption.Replace(" ", "_").ToUpper() + n;
                    t.MaxLength = _size;
                    t.Width = 200;
                    t.Attributes.Add("runat", "Server");
                    t.Attributes.Add("onblur", "processText('ctl00_ContentPlaceHolder1_" + t.ID + "'," + n + "); return false;");
                    t.Text = t.Text.Replace("'", "''");
                    if (Session["TextDataArray"] != null)
                    {
                        _textData = (string[])Session["TextDataArray"];
                        if (_textData[n] != null)
                            t.Text = _textData[n].ToString();
                    }
                    tc.Controls.Add(t);
                    tc.Style.Add("width", "35%");
                    tr.Cells.Add(tc);
                    ValidateFields(n, _requirefield.ToString());
                }
            }
        }
        /// <summary>
        /// Builds a numeric box whose MaxValue is the user's remaining allowance for a
        /// reimbursement type in the active period. The allowance is read from _viewName, filtered
        /// by employee ID, active period ID and type ID. Single quotes in the employee and type IDs
        /// are doubled before they are joined into the where clause, and a null type ID becomes
        /// empty.
        /// </summary>
        private void CreateTextBoxForAmount(TableRow tr, TableCell tc,
                                 int _requirefield, string _caption, int n, string _viewName, string _typeId)
        {
            RadNumericTextBox t = new RadNumericTextBox();
            string _whereCondition = string.Empty; double _cmbalance = 0.0, _uptoexcessallow = 0.0, _cmuptoamount = 0.0;
            IBLWFTemplate _bl = WFBLFactory.GetWFTemplate();
            Label capt = new Label();

            _whereCondition = "WHERE EMP_ID='" + Convert.ToString((object)CommonMethods.UserContext.EmployeeID).Replace("'", "''") + "' " +
                "AND CLP_ID=" + CommonMethods.UserContext.ActivePeriodID +
                " AND rtyp_id='" + (_typeId ?? string.Empty).Replace("'", "''") + "'";
            DataSet _dset = (DataSet)_bl.GetSystemFieldsData(string.Empty, _viewName, _whereCondition).GetMaster();
            if (_dset.Tables[0].Rows.Count > 0)
            {
                // The cap is applied only when the entitlement tag is "1"; otherwise no allowance
                // limit applies and the box is left uncapped.
                if (_dset.Tables[0].Rows[0]["RGP_ENTITLE_ON_TAG"] != DBNull.Value)
                {
                    if (_dset.Tables[0].Rows[0]["RGP_ENTITLE_ON_TAG"].ToString() == "1")
                    {
                        if (_dset.Tables[0].Rows[0]["RGP_EVID_REQ_TAG"] != DBNull.Value)
                            if (_dset.Tables[0].Rows[0]["RGP_EVID_REQ_TAG"].ToString() == "1")
                            {
                                lblEvidenceRequrieTag.Text = "1";
                                aEvi.Style["display"] = "";
                            }

                        // RGP_PRORATE_TYPE "1" uses the monthly limit minus the current month's
                        // usage. Any other value uses op_balance minus whichever of OP_CM_UTILIZED
                        // and OP_UPTO_UTILIZED are present. A null prorate type leaves _cmbalance
                        // at 0.
                        if (_dset.Tables[0].Rows[0]["RGP_PRORATE_TYPE"] != DBNull.Value)
                        {
                            if (_dset.Tables[0].Rows[0]["RGP_PRORATE_TYPE"].ToString() == "1")
                            {
                                if (_dset.Tables[0].Rows[0]["op_monthly_limit"] != DBNull.Value)
                                {
                                    // For example, op_monthly_limit 500 with OP_CM_UTILIZED 120
                                    // gives a balance of 380. A null usage leaves the full 500.
                                    if (_dset.Tables[0].Rows[0]["OP_CM_UTILIZED"] != DBNull.Value)
                                        _cmbalance = Convert.ToDouble(_dset.Tables[0].Rows[0]["op_monthly_limit"]) - Convert.ToDouble(_dset.Tables[0].Rows[0]["OP_CM_UTILIZED"]);
                                    else
                                        _cmbalance = Convert.ToDouble(_dset.Tables[0].Rows[0]["op_monthly_limit"]);
                                }
                            }
                            else
                            {
                                if (_dset.Tables[0].Rows[0]["op_balance"] != DBNull.Value)
                                {
                                    // For example, op_balance 1000, OP_CM_UTILIZED 200 and
                                    // OP_UPTO_UTILIZED 300 give _cmuptoamount 500 and a balance of
                                    // 500.
                                    if ((_dset.Tables[0].Rows[0]["OP_CM_UTILIZED"] != DBNull.Value) && (_dset.Tables[0].Rows[0]["OP_UPTO_UTILIZED"] != DBNull.Value))
                                    {
                                        _cmuptoamount = Convert.ToDouble(_dset.Tables[0].Rows[0]["OP_CM_UTILIZED"]) + Convert.ToDouble(_dset.Tables[0].Rows[0]["OP_UPTO_UTILIZED"]);
                                        _cmbalance = Convert.ToDouble(_dset.Tables[0].Rows[0]["op_balance"]) - _cmuptoamount;
                                    }
                                    else if (_dset.Tables[0].Rows[0]["OP_UPTO_UTILIZED"] != DBNull.Value)
                                    {
                                        _cmbalance = Convert.ToDouble(_dset.Tables[0].Rows[0]["op_balance"]) - Convert.ToDouble(_dset.Tables[0].Rows[0]["OP_UPTO_UTILIZED"]);
                                    }
                                    else if (_dset.Tables[0].Rows[0]["OP_CM_UTILIZED"] != DBNull.Value)
                                    {
                                        _cmbalance = Convert.ToDouble(_dset.Tables[0].Rows[0]["op_balance"]) - Convert.ToDouble(_dset.Tables[0].Rows[0]["OP_CM_UTILIZED"]);
                                    }
                                    else
                                        _cmbalance = Convert.ToDouble(_dset.Tables[0].Rows[0]["op_balance"]);
                                }

                            }



                        }
                        // When RGP_ALLOW_EXCESS_TAG is "1" and RGP_EXCESS_AMOUNT is non-empty, the
                        // excess raises the cap. A balance of 500 plus an excess of 100 allows up
                        // to 600.
                        if (_dset.Tables[0].Rows[0]["RGP_ALLOW_EXCESS_TAG"] != DBNull.Value)
                            if (_dset.Tables[0].Rows[0]["RGP_ALLOW_EXCESS_TAG"].ToString() == "1")
                            {
                                if (_dset.Tables[0].Rows[0]["RGP_EXCESS_AMOUNT"] != DBNull.Value)
                                    if (!string.IsNullOrEmpty(_dset.Tables[0].Rows[0]["RGP_EXCESS_AMOUNT"].ToString()))
                                    {
                                        _uptoexcessallow = Convert.ToDouble(_dset.Tables[0].Rows[0]["RGP_EXCESS_AMOUNT"]);
                                        _cmbalance = _cmbalance + _uptoexcessallow;
                                    }
                            }
                        // MaxValue is set only inside the entitlement branch, so it is the
                        // computed balance plus any allowed excess.
                        t.MaxValue = _cmbalance;
                    }
                }
            }
            t.ID = "TXT_" + _caption.Replace(" ", "_").ToUpper();
            t.Width = 200;
            t.MaxLength = 10;
            // The placeholder and tooltip show _cmbalance, which stays 0 when no balance was
            // computed.
            t.EmptyMessage = "Available ( " + _cmbalance + " ) limit";
            t.ToolTip = "Available ( " + _cmbalance + " ) limit";
            t.NumberFormat.DecimalDigits = 2;
            t.Attributes.Add("runat", "Server");
            t.Attributes.Add("onblur", "processText('ctl00_ContentPlaceHolder1_" + t.ID + "'," + n + "); return false;");
            // The box is disabled when the template's TMP_REQUIRE_DETAIL_EXP, copied into this
            // label by the builder, is "1".
            if (lblExpenseDetailShowTag.Text == "1")
                t.Enabled = false;
            tc.Controls.Add(t);
            tc.Style.Add("width", "35%");
            tr.Cells.Add(tc);

            ValidateFields(n, _requirefield.ToString());
        }
        /// <summary>
        /// Builds a plain text box limited to number keys, with an ID made from the caption and no
        /// index suffix. Its default text "0" is replaced by Session["TextDataArray"][n] when that
        /// entry is present.
        /// </summary>
        private void CreateTextBoxForAmountLoan(TableRow tr, TableCell tc,
                                 int _requirefield, string _caption, int n, string _viewName, string _typeId)
        {
            TextBox t = new TextBox();

            t.ID = "TXT_" + _caption.Replace(" ", "_").ToUpper();
            t.Width = 200;
            t.MaxLength = 10;
            t.Attributes.Add("runat", "Server");
            t.Attributes.Add("onkeypress", "return isNumberKey(event)");
            t.Attributes.Add("onblur", "processText('ctl00_ContentPlaceHolder1_" + t.ID + "'," + n + "); return false;");
            t.Text = "0";


            int _totalFld1 = Int32.Parse(Session["TextBoxCount"].ToString());
            // When the session holds no TextDataArray, this array of TextBoxCount nulls is checked
            // instead, so the box keeps "0". Either way, n must be below the array's length.
            string[] _textData = new string[_totalFld1];
            if (Session["TextDataArray"] != null)
                _textData = (string[])Session["TextDataArray"];
            if (_textData[n] != null)
            {
                t.Text = _textData[n].ToString();
            }

            tc.Controls.Add(t);
            tc.Style.Add("width", "35%");
            tr.Cells.Add(tc);

            ValidateFields(n, _requirefield.ToString());
        }




    }
}
