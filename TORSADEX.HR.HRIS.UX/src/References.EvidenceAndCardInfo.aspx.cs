/*
 * The page removes an employee's reference evidence rows and their stored files, and fills the
 * lookup combo boxes of a card info grid. RemoveEvidencesDocuments reads the evidence rows and
 * then calls the business layer's remove. After a successful remove it deletes each stored file
 * under ~/Docs/EmpRefEvidences, named by GUID plus extension. RadGridCardInfo_ItemDataBound runs
 * once per bound grid item. Read-mode data rows get card type, country and city lists with the
 * row's current key preselected, plus their issue and expiry dates. The footer gets the same lists
 * for adding a record, with nothing preselected.
 */
using System;
using System.IO;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Class Name:             References.
    /// Description:            Defenition of References.aspx class
    /// </summary>
    public partial class References : BaseClass
    {
        #region Private Functions

        /// <summary>
        /// Removes an employee's reference evidence records and then their files. Returns the
        /// remove call's result; files are touched only when it removed a row, so 0 leaves the
        /// disk unchanged.
        /// </summary>
        private int RemoveEvidencesDocuments(string _seqno, string _empid)
        {
            int _result = 0;
            IBLEmpReferenceEvidence _iblSetup = SetupBLFactory.GetEmpReferenceEvidence();
            EmpReferenceEvidenceSchema _EmpReferenceEvidence = new EmpReferenceEvidenceSchema();

            IEnvelope _enveloper = new Envelope();

            // A null or empty _seqno leaves SequenceNo unset, but the raw string is still passed
            // to GetEvidenceById below. Text that is not a whole number makes Convert.ToInt32
            // throw a FormatException before anything is read or removed.
            if (!string.IsNullOrEmpty(_seqno))
                _EmpReferenceEvidence.SequenceNo = Convert.ToInt32(_seqno);

            _EmpReferenceEvidence.EmployeeID = _empid;

            // The schema travels to RemoveByEmpIdAndRefId as the envelope's master. SequenceNo and
            // EmployeeID must be set before this point to reach the remove call.
            _enveloper.SetMaster(_EmpReferenceEvidence);

            // The evidence rows are read before the remove call, by the same sequence and employee
            // values, while they still name the stored files. Those files are deleted from disk
            // only when the remove call reports a removed row.
            DataSet ds = (DataSet)_iblSetup.GetEvidenceById(_seqno, _empid).GetMaster();
            _result = _iblSetup.RemoveByEmpIdAndRefId(_enveloper);
            // A result of zero or less skips the whole block, so the evidence rows read above are
            // discarded and no file is touched.
            if (_result > 0)
            {
                string file_name = string.Empty;
                string file_ext = string.Empty;
                string orig_file_name = string.Empty;
                string file_type = string.Empty;
                // This reads the first table of the evidence data set, so that set must hold at
                // least one table even when it has no rows.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The disk name is the GUID column joined to the extension column. For
                    // example, GUID "a1b2" with extension ".pdf" gives the path
                    // ~/Docs/EmpRefEvidences/a1b2.pdf.
                    file_name = dr["EVD_GUID"].ToString();
                    file_ext = dr["EVD_EXT"].ToString();
                    orig_file_name = dr["EVD_FILENAME"].ToString();
                    file_type = dr["EVD_TYPE"].ToString();

                    // A row with an empty GUID is skipped, so a path made of only the extension is
                    // never built or deleted.
                    if (!string.IsNullOrEmpty(file_name))
                    {
                        // The Exists check lets a file that is already gone be passed over without
                        // an exception, so the loop goes on to the next row.
                        if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + file_name + file_ext)))
                            System.IO.File.Delete(Server.MapPath("~/Docs/EmpRefEvidences/" + file_name + file_ext));
                    }

                }
            }

            return _result;
        }

        #endregion

        #region Grid Event Handler
        /// <summary>
        /// Fills the grid's combo boxes and date pickers as each item is bound. Each data row and
        /// the footer call the business layer three times, once per lookup list, so the lists are
        /// fetched again for every row.
        /// </summary>
        protected void RadGridCardInfo_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only data rows shown in read mode are handled here. Rows in edit mode pass through
            // both branches untouched.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations _BL = SetupBLFactory.GetCustomCardType();
                DataSet _ds = (DataSet)_BL.GetAll(CORE.RecordStatus.Active).GetMaster();
                // When no active card type exists, the combo gets no items at all, not even the
                // placeholder.
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    // The placeholder uses the value "0". The selection loop below skips it so it
                    // can never be chosen as the row's match.
                    _item.Value = "0";
                    _item.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox _cardType = (RadComboBox)((GridEditableItem)item)["CRDT_TITLE"].FindControl("ddlEditCardType");
                    if (_cardType != null)
                    {
                        _cardType.Items.Add(_item);
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CRDT_ID"].ToString();
                            item1.Text = dr["CRDT_TITLE"].ToString();
                            _cardType.Items.Add(item1);
                        }
                        // CRDT_ID must be one of the table view's data key names. If it is
                        // missing, the lookup yields null and ToString throws a
                        // NullReferenceException.
                        string strCardTypeID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CRDT_ID"].ToString();
                        foreach (RadComboBoxItem comboitem in _cardType.Items)
                        {
                            if (comboitem.Value == "0")
                            {
                                continue;
                            }
                            // Only the part of the item value before the first comma is compared
                            // to the key. For example, key "7" selects the item whose value is
                            // "7". The break stops at the first match, and when nothing matches no
                            // item is marked selected.
                            if (comboitem.Value.Split(',')[0].Equals(strCardTypeID))
                            {
                                comboitem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // Country follows the same pattern as card type: active rows from the lookup, a
                // "0" placeholder, then preselection by the row's CON_ID data key.
                IBLOperations _BLCountry = SetupBLFactory.GetCountry();
                DataSet _dsCountry = (DataSet)_BLCountry.GetAll(CORE.RecordStatus.Active).GetMaster();
                if (_dsCountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox cardCountry = (RadComboBox)((GridEditableItem)item)["CON_TITLE"].FindControl("ddlEditCountry");
                    if (cardCountry != null)
                    {
                        cardCountry.Items.Add(_item);
                        foreach (DataRow dr in _dsCountry.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CON_ID"].ToString();
                            item1.Text = dr["CON_TITLE"].ToString();
                            cardCountry.Items.Add(item1);
                        }
                        string strCountryID = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CON_ID"].ToString();
                        foreach (RadComboBoxItem comboitem in cardCountry.Items)
                        {
                            if (comboitem.Value == "0")
                            {
                                continue;
                            }
                            if (comboitem.Value.Split(',')[0].Equals(strCountryID))
                            {
                                comboitem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // City follows the same pattern, keyed by CTY_ID. The cityTitle variable holds
                // that ID value, not a title.
                IBLOperations _BLCity = SetupBLFactory.GetCity();
                DataSet _dsCity = (DataSet)_BLCity.GetAll(CORE.RecordStatus.Active).GetMaster();
                if (_dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox cardCity = (RadComboBox)((GridEditableItem)item)["CTY_TITLE"].FindControl("ddlEditCity");
                    if (cardCity != null)
                    {
                        cardCity.Items.Add(_item);
                        foreach (DataRow dr in _dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CTY_ID"].ToString();
                            item1.Text = dr["CTY_TITLE"].ToString();
                            cardCity.Items.Add(item1);
                        }
                        // Like the keys above, CTY_ID must be among the data key names, or
                        // ToString throws on the null lookup.
                        string cityTitle = ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["CTY_ID"].ToString();
                        foreach (RadComboBoxItem comboitem in cardCity.Items)
                        {
                            if (comboitem.Value == "0")
                            {
                                continue;
                            }
                            if (comboitem.Value.Split(',')[0].Equals(cityTitle))
                            {
                                comboitem.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // The issue and expiry dates travel through hidden labels in each cell. Both the
                // labels and the date pickers must exist in the cell templates, because a missing
                // control leaves a null and the property access throws.
                GridDataItem dataitem = (GridDataItem)e.Item;
                Label OTH_ISSUE_DATE = (Label)((GridEditableItem)dataitem)["OTH_ISSUE_DATE"].FindControl("hCardIssueDate");
                RadDatePicker txtCardIssueDate = (RadDatePicker)((GridEditableItem)dataitem)["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");

                // An empty label leaves the picker with no date. Otherwise the text is parsed with
                // the current culture's rules, and text that cannot be read as a date throws a
                // FormatException.
                if (OTH_ISSUE_DATE.Text != string.Empty)
                    txtCardIssueDate.SelectedDate = Convert.ToDateTime(OTH_ISSUE_DATE.Text);

                
                // The expiry date is copied the same way as the issue date, from its hidden label
                // into its date picker.
                Label OTH_EXPIRY_DATE = (Label)((GridEditableItem)dataitem)["OTH_EXPIRY_DATE"].FindControl("hCardExpiryDate");
                RadDatePicker txtCardExpiryDate = (RadDatePicker)((GridEditableItem)dataitem)["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");


                if (OTH_EXPIRY_DATE.Text != string.Empty && OTH_EXPIRY_DATE.Text != null)
                    txtCardExpiryDate.SelectedDate = Convert.ToDateTime(OTH_EXPIRY_DATE.Text);

            }
            // The footer row is where a new card is added. Its combos get the same lists but no
            // preselection, because the footer has no data key to match.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations _BL = SetupBLFactory.GetCustomCardType();
                DataSet _ds = (DataSet)_BL.GetAll(CORE.RecordStatus.Active).GetMaster();
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    // The footer item is indexed by column name directly, without the editable
                    // cast used for data rows. The add controls carry different IDs from the edit
                    // ones.
                    RadComboBox _cardTypeAdd = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlAddCardType");
                    if (_cardTypeAdd != null)
                    {
                        _cardTypeAdd.Items.Add(_item);
                        foreach (DataRow dr in _ds.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CRDT_ID"].ToString();
                            item1.Text = dr["CRDT_TITLE"].ToString();
                            _cardTypeAdd.Items.Add(item1);
                        }
                    }
                }

                IBLOperations _BLCountry = SetupBLFactory.GetCountry();
                DataSet _dsCountry = (DataSet)_BLCountry.GetAll(CORE.RecordStatus.Active).GetMaster();
                if (_dsCountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    // As with card type, the country combo is left empty when the lookup returns
                    // no active rows.
                    RadComboBox cardCountry = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                    if (cardCountry != null)
                    {
                        cardCountry.Items.Add(_item);
                        foreach (DataRow dr in _dsCountry.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CON_ID"].ToString();
                            item1.Text = dr["CON_TITLE"].ToString();
                            cardCountry.Items.Add(item1);
                        }
                    }
                }

                IBLOperations _BLCity = SetupBLFactory.GetCity();
                DataSet _dsCity = (DataSet)_BLCity.GetAll(CORE.RecordStatus.Active).GetMaster();
                if (_dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _item = new RadComboBoxItem();
                    _item.Value = "0";
                    _item.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    // The city combo also stays empty when there are no active cities. A null
                    // FindControl result skips filling without an error.
                    RadComboBox cardCity = (RadComboBox)item["CTY_TITLE"].FindControl("ddlAddCity");
                    if (cardCity != null)
                    {
                        cardCity.Items.Add(_item);
                        foreach (DataRow dr in _dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CTY_ID"].ToString();
                            item1.Text = dr["CTY_TITLE"].ToString();
                            cardCity.Items.Add(item1);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
