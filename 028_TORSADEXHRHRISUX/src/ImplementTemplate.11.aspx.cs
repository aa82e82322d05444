using System;
using System.Data;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// The field builders of the request form that the form layout calls (text area, radio buttons,
    /// selection list, check box, date and look-up drop-downs). Like the other builders, each control
    /// hands its value to processText with the field index n, gets back the value kept in
    /// Session["TextDataArray"] when the form is rebuilt, and records whether the field is required.
    /// </summary>
    public partial class ImplementTemplate
    {
        private string SavedFieldValue(int n)
        {
            if (Session["TextDataArray"] == null)
                return null;
            string[] _textData = (string[])Session["TextDataArray"];
            return n < _textData.Length ? _textData[n] : null;
        }

        private void AddFieldControl(TableRow tr, TableCell tc, WebControl ctrl, string _event, int n, int _requirefield)
        {
            ctrl.Attributes.Add("runat", "Server");
            ctrl.Attributes.Add(_event, "processText('ctl00_ContentPlaceHolder1_" + ctrl.ID + "'," + n + "); return false;");
            tc.Controls.Add(ctrl);
            tc.Style.Add("width", "35%");
            tr.Cells.Add(tc);
            ValidateFields(n, _requirefield.ToString());
        }

        private void CreateTextArea(TableRow tr, TableCell tc, int _size, int _columns, int _rows, string _caption, int n, int _requirefield, string _fldType)
        {
            TextBox t = new TextBox();
            t.ID = "TXA_" + _caption.Replace(" ", "_").ToUpper() + n;
            t.TextMode = TextBoxMode.MultiLine;
            t.MaxLength = _size;
            t.Columns = _columns;
            t.Rows = _rows;
            if (_fldType == "2")
                t.Attributes.Add("onkeypress", "return isNumberKey(event)");
            string _saved = SavedFieldValue(n);
            if (_saved != null)
                t.Text = _saved;
            AddFieldControl(tr, tc, t, "onblur", n, _requirefield);
        }

        private void FillFieldValues(ListControl _list, string _tmpId, string _fldId, int n)
        {
            IBLWFTemplate _bl = (IBLWFTemplate)WFBLFactory.GetWFTemplate();
            DataSet _ds = (DataSet)_bl.GetFieldValuesByTmpIDAndFldID(_tmpId, _fldId).GetMaster();
            string _saved = SavedFieldValue(n);
            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                ListItem item = new ListItem(dr["FLDVAL_CAPTION"].ToString(), dr["FLDVAL_VALUE"].ToString());
                item.Selected = _saved != null ? _saved == item.Value : dr["FLDVAL_DEFAULT"].ToString() == "1";
                _list.Items.Add(item);
            }
        }

        private void CreateRadioButton(TableRow tr, TableCell tc, string _tmpId, string _fldId, string _caption, int n, int _requirefield)
        {
            RadioButtonList rbl = new RadioButtonList();
            rbl.ID = "RDB_" + _caption.Replace(" ", "_").ToUpper() + n;
            rbl.RepeatDirection = RepeatDirection.Horizontal;
            rbl.CssClass = "lbl";
            FillFieldValues(rbl, _tmpId, _fldId, n);
            AddFieldControl(tr, tc, rbl, "onclick", n, _requirefield);
        }

        private void CreateSelectionList(TableRow tr, TableCell tc, string _tmpId, string _fldId, int _multiSelect, int _size, string _caption, int n, int _requirefield)
        {
            ListBox lst = new ListBox();
            lst.ID = "LST_" + _caption.Replace(" ", "_").ToUpper() + n;
            lst.SelectionMode = _multiSelect == 1 ? ListSelectionMode.Multiple : ListSelectionMode.Single;
            if (_size > 0)
                lst.Rows = _size;
            lst.Width = 200;
            FillFieldValues(lst, _tmpId, _fldId, n);
            AddFieldControl(tr, tc, lst, "onchange", n, _requirefield);
        }

        private void CreateCheckBox(TableRow tr, TableCell tc, string _tmpId, string _fldId, string _caption, int n, int _requirefield)
        {
            CheckBox chk = new CheckBox();
            chk.ID = "CHK_" + _caption.Replace(" ", "_").ToUpper() + n;
            chk.Text = _caption;
            chk.CssClass = "lbl";
            chk.Checked = SavedFieldValue(n) == "1";
            AddFieldControl(tr, tc, chk, "onclick", n, _requirefield);
        }

        /// <summary>
        /// The date box is named by the upper-cased caption with spaces turned into underscores, the
        /// name the from and to date fields are looked up by (dateFromId, dateToId).
        /// </summary>
        private void CreateDate(TableRow tr, TableCell tc, string _caption, int n, int _requirefield)
        {
            RadDatePicker datePick = new RadDatePicker();
            datePick.ID = _caption.Replace(" ", "_").ToUpper();
            datePick.Width = 197;
            DateTime _date;
            string _saved = SavedFieldValue(n);
            if (!string.IsNullOrEmpty(_saved) && DateTime.TryParse(_saved, out _date))
                datePick.SelectedDate = _date;
            AddFieldControl(tr, tc, datePick, "onchange", n, _requirefield);
        }

        private void AddLookupDropDown(TableRow tr, TableCell tc, string _caption, int _requirefield, DataSet ds, string _textCol, string _valueCol, int n)
        {
            DropDownList ddl = new DropDownList();
            ddl.ID = "DDL" + _caption.Replace(" ", "_").ToUpper();
            foreach (DataRow dr in ds.Tables[0].Rows)
                ddl.Items.Add(new ListItem(dr[_textCol].ToString(), dr[_valueCol].ToString()));
            ddl.Items.Insert(0, new ListItem("Please Select", "0"));
            string _saved = SavedFieldValue(n);
            if (_saved != null && ddl.Items.FindByValue(_saved) != null)
                ddl.SelectedValue = _saved;
            ddl.Width = 200;
            ddl.CssClass = "ddl";
            AddFieldControl(tr, tc, ddl, "onchange", n, _requirefield);
        }

        /// <summary>Leave types of the leave view: the description shown, the LT_ID kept.</summary>
        private void CreateDropDown(TableRow tr, TableCell tc, string _caption, int _requirefield, string _colname, string _colDataType, string _viewName, int n)
        {
            IBLWFTemplate _bl = (IBLWFTemplate)WFBLFactory.GetWFTemplate();
            DataSet ds = (DataSet)_bl.GetSystemFieldsData(_colname, _viewName, string.Empty).GetMaster();
            AddLookupDropDown(tr, tc, _caption, _requirefield, ds, "LT_DESCRIPTION", "LT_ID", n);
        }

        /// <summary>Loan types of the payroll loan setup: the description shown, the loan type kept.</summary>
        private void CreateDropDownLoan(TableRow tr, TableCell tc, string _caption, int _requirefield, string _colname, string _colDataType, string _viewName, int n)
        {
            IBLStaffLoan _bl = (IBLStaffLoan)SetupBLFactory.GetStaffLoan();
            DataSet ds = (DataSet)_bl.GetLoanTypeFromPayrollSetupTemplate().GetMaster();
            AddLookupDropDown(tr, tc, _caption, _requirefield, ds, "Title", "ID", n);
        }
    }
}
