/*
 * Deletes an employee's reference evidence records and their stored files, and fills the card info
 * grid's lookup combo boxes. RemoveEvidencesDocuments reads the evidence rows first, removes the
 * records through the business layer, and then deletes each stored file under
 * ~/Docs/EmpRefEvidences. RadGridCardInfo_ItemDataBound fills the card type, country and city
 * combos with active setup records, each headed by a "Please Select" entry valued "0". For data
 * rows it also preselects the entries matching the row's data keys and copies dates into the date
 * pickers. For the footer it fills the add combos without preselecting anything.
 */
#region NameSpaces...
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using System.Data;
#endregion

namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region Supporting Methods...
        /// <summary>
        /// Removes the reference evidence records for an employee and then deletes its stored files.
        /// Returns the result code of the business-layer remove call.
        /// </summary>
        private int RemoveEvidencesDocuments(string _seqno, string _empid)
        {
            int _result = 0;
            IBLEmpReferenceEvidence _iBLEmpReferenceEvidence = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetEmpReferenceEvidence();
            EmpReferenceEvidenceSchema _empReferenceEvidenceSchema = new EmpReferenceEvidenceSchema();
            IEnvelope _iEnvelope = new Envelope();
            // When _seqno is null or empty, SequenceNo keeps the schema's default and only
            // EmployeeID is set. A non-numeric _seqno makes Convert.ToInt32 throw FormatException
            // before anything is read or removed.
            if (!String.IsNullOrEmpty(_seqno))
                _empReferenceEvidenceSchema.SequenceNo = System.Convert.ToInt32(_seqno);
            _empReferenceEvidenceSchema.EmployeeID = _empid;
            // The envelope carries the filled schema as its master record; this envelope is what
            // RemoveByEmpIdAndRefId receives.
            _iEnvelope.SetMaster(_empReferenceEvidenceSchema);
            // The evidence rows are read before the remove call, while they still name the stored
            // files deleted below.
            DataSet ds = (DataSet)_iBLEmpReferenceEvidence.GetEvidenceById(_seqno, _empid).GetMaster();
            _result = _iBLEmpReferenceEvidence.RemoveByEmpIdAndRefId(_iEnvelope);
            // Stored files are deleted only when the remove call removed a row; a result of
            // 0 leaves the files untouched and is passed back to the caller unchanged.
            if (_result > 0)
            {
                // Every row returned by GetEvidenceById is visited, and rows with an empty
                // EVD_GUID are skipped without touching the disk.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string EVD_GUID = dr["EVD_GUID"].ToString();
                    string EVD_EXT = dr["EVD_EXT"].ToString();
                    string EVD_FILENAME = dr["EVD_FILENAME"].ToString();
                    string EVD_TYPE = dr["EVD_TYPE"].ToString();
                    if (!String.IsNullOrEmpty(EVD_GUID))
                    {
                        // The stored file name is the GUID followed directly by the extension. For
                        // example, GUID "a1b2" with EXT ".pdf" maps to
                        // ~/Docs/EmpRefEvidences/a1b2.pdf, so the extension must carry its own
                        // dot. A file that is not found is passed over.
                        if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + EVD_GUID + EVD_EXT)))
                            System.IO.File.Delete(Server.MapPath("~/Docs/EmpRefEvidences/" + EVD_GUID + EVD_EXT));
                    }
                }
            }
            return _result;
        }
        #endregion
        #region Control Events
        /// <summary>
        /// Runs once per grid item, and only two kinds of item are handled. Data items not in edit
        /// mode get their combos filled and preselected and their date pickers set. The footer item
        /// gets its add combos filled.
        /// </summary>
        protected void RadGridCardInfo_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if ((e.Item is GridDataItem) && (!e.Item.IsInEditMode))
            {
                //Card Type
                IBLOperations IBLOperations = SetupBLFactory.GetCustomCardType();
                // Active card types are fetched again for every data row, as are the countries and
                // cities below. A grid of N rows therefore makes 3N lookup calls, plus three more
                // for the footer. With no active card types, the combo stays empty, without even
                // the placeholder.
                DataSet dsCardTypes = (DataSet)IBLOperations.GetAll(RecordStatus.Active).GetMaster();
                if (dsCardTypes.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddl1 = new RadComboBoxItem();
                    // The placeholder value "0" is skipped by the selection loop, so it is never
                    // chosen as a match even when the row's key is "0".
                    ddl1.Value = "0";
                    ddl1.Text = "Please Select";
                    GridDataItem item = (GridDataItem)e.Item;
                    RadComboBox ddlEditCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlEditCardType");
                    // If the cell holds no control with this ID, neither filling nor selection
                    // happens for it.
                    if (ddlEditCardType != null)
                    {
                        ddlEditCardType.Items.Add(ddl1);
                        foreach (DataRow dr in dsCardTypes.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CRDT_ID"].ToString();
                            item1.Text = dr["CRDT_TITLE"].ToString();
                            ddlEditCardType.Items.Add(item1);
                        }
                        // Reads the row's key by ItemIndex from DataKeyValues, so CRDT_ID must be
                        // among the grid's data key names.
                        string _CRDT_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CRDT_ID"].ToString();
                        RadComboBoxItem _item;
                        foreach (object o in ddlEditCardType.Items)
                        {
                            _item = (RadComboBoxItem)o;
                            if (_item.Value == "0")
                            {
                                continue;
                            }
                            else
                            {
                                // Only the part of the value before the first comma is compared. A
                                // plain id such as "7" splits to just "7", so this is an exact
                                // string match. The first match is selected and the loop stops;
                                // with no match, nothing is selected.
                                if (_item.Value.Split(',')[0].Equals(_CRDT_ID))
                                {
                                    _item.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                //Country Title
                IBLOperations _boCountry = SetupBLFactory.GetCountry();
                // Same pattern for countries: the placeholder is added first, then all active
                // countries, then the entry whose value matches the row's CON_ID key is selected.
                DataSet dsECountry = (DataSet)_boCountry.GetAll(RecordStatus.Active).GetMaster();
                if (dsECountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _ddlsCountry = new RadComboBoxItem();
                    _ddlsCountry.Value = "0";
                    _ddlsCountry.Text = "Please Select";
                    GridDataItem _item = (GridDataItem)e.Item;
                    RadComboBox ddlEditCountry = (RadComboBox)_item["CON_TITLE"].FindControl("ddlEditCountry");
                    if (ddlEditCountry != null)
                    {
                        ddlEditCountry.Items.Add(_ddlsCountry);
                        foreach (DataRow dr in dsECountry.Tables[0].Rows)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = dr["CON_ID"].ToString();
                            item2.Text = dr["CON_TITLE"].ToString();
                            ddlEditCountry.Items.Add(item2);
                        }
                        // CON_ID must be among the grid's data key names for this lookup to work.
                        string _CON_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        RadComboBoxItem _item1;
                        foreach (object o in ddlEditCountry.Items)
                        {
                            _item1 = (RadComboBoxItem)o;
                            if (_item1.Value == "0")
                            {
                                continue;
                            }
                            else
                            {
                                if (_item1.Value.Split(',')[0].Equals(_CON_ID))
                                {
                                    _item1.Selected = true;
                                    break;
                                }
                            }

                        }

                    }
                }
                //City
                IBLOperations _boCity = SetupBLFactory.GetCity();
                // All active cities are loaded here, not filtered by the selected country.
                DataSet dsEcity = (DataSet)_boCity.GetAll(RecordStatus.Active).GetMaster();
                if (dsEcity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _ddlsCity = new RadComboBoxItem();
                    _ddlsCity.Value = "0";
                    _ddlsCity.Text = "Please Select";
                    GridDataItem _item = (GridDataItem)e.Item;
                    RadComboBox ddlEditCity = (RadComboBox)_item["CTY_TITLE"].FindControl("ddlEditCity");
                    if (ddlEditCity != null)
                    {
                        ddlEditCity.Items.Add(_ddlsCity);
                        foreach (DataRow dr in dsEcity.Tables[0].Rows)
                        {
                            RadComboBoxItem item3 = new RadComboBoxItem();
                            item3.Value = dr["CTY_ID"].ToString();
                            item3.Text = dr["CTY_TITLE"].ToString();
                            ddlEditCity.Items.Add(item3);
                        }
                        // CTY_ID is read from the row's data keys in the same way as the card type
                        // and country keys.
                        string _CTY_ID = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CTY_ID"].ToString();
                        RadComboBoxItem _item1;
                        foreach (object o in ddlEditCity.Items)
                        {
                            _item1 = (RadComboBoxItem)o;
                            if (_item1.Value == "0")
                            {
                                continue;
                            }
                            else
                            {
                                if (_item1.Value.Split(',')[0].Equals(_CTY_ID))
                                {
                                    _item1.Selected = true;
                                    break;
                                }
                            }

                        }
                    }
                }
                GridDataItem _dataItem = (GridDataItem)e.Item;
                // The date text comes from a label in the same cell and is parsed with
                // Convert.ToDateTime under the current culture. Text that does not parse throws
                // FormatException, and an empty label leaves the picker unset.
                Label hCardIssueDate = (Label)_dataItem["OTH_ISSUE_DATE"].FindControl("hCardIssueDate");
                RadDatePicker txtIssueDateEdit = (RadDatePicker)_dataItem["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                if (hCardIssueDate.Text != string.Empty)
                    txtIssueDateEdit.SelectedDate = Convert.ToDateTime(hCardIssueDate.Text);

                Label hCardExpiryDate = (Label)_dataItem["OTH_EXPIRY_DATE"].FindControl("hCardExpiryDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)_dataItem["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                // The expiry date is copied the same way, with an added null check on the label
                // text.
                if ((hCardExpiryDate.Text != string.Empty) && (hCardExpiryDate.Text != null))
                    txtExpiryDateEdit.SelectedDate = Convert.ToDateTime(hCardExpiryDate.Text);


            }

            // The footer is filled with the same three lookups so new cards can be added. Its
            // combos have different IDs and get no preselection.
            if ((e.Item is GridFooterItem) && (!e.Item.IsInEditMode))
            {
                //Card Type
                IBLOperations IBLOperations = SetupBLFactory.GetCustomCardType();
                DataSet dsCardTypes = (DataSet)IBLOperations.GetAll(RecordStatus.Active).GetMaster();
                if (dsCardTypes.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem ddl1 = new RadComboBoxItem();
                    ddl1.Value = "0";
                    ddl1.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    // The footer's combos use the ddlAdd prefix, unlike the ddlEdit controls found
                    // in data rows.
                    RadComboBox ddlAddCardType = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlAddCardType");
                    if (ddlAddCardType != null)
                    {
                        ddlAddCardType.Items.Add(ddl1);
                        foreach (DataRow dr in dsCardTypes.Tables[0].Rows)
                        {
                            RadComboBoxItem item1 = new RadComboBoxItem();
                            item1.Value = dr["CRDT_ID"].ToString();
                            item1.Text = dr["CRDT_TITLE"].ToString();
                            ddlAddCardType.Items.Add(item1);
                        }

                    }
                }
                //Country Title
                IBLOperations _boCountry = SetupBLFactory.GetCountry();
                // Same placeholder-then-active-records filling as the card type combo above, for
                // the footer's country list.
                DataSet dsECountry = (DataSet)_boCountry.GetAll(RecordStatus.Active).GetMaster();
                if (dsECountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _ddlsCountry = new RadComboBoxItem();
                    _ddlsCountry.Value = "0";
                    _ddlsCountry.Text = "Please Select";
                    GridFooterItem _item = (GridFooterItem)e.Item;
                    RadComboBox ddlAddCountry = (RadComboBox)_item["CON_TITLE"].FindControl("ddlAddCountry");
                    if (ddlAddCountry != null)
                    {
                        ddlAddCountry.Items.Add(_ddlsCountry);
                        foreach (DataRow dr in dsECountry.Tables[0].Rows)
                        {
                            RadComboBoxItem item2 = new RadComboBoxItem();
                            item2.Value = dr["CON_ID"].ToString();
                            item2.Text = dr["CON_TITLE"].ToString();
                            ddlAddCountry.Items.Add(item2);
                        }

                    }
                }
                //City
                IBLOperations _boCity = SetupBLFactory.GetCity();
                // Same filling for the footer's city list, again covering all active cities
                // regardless of country.
                DataSet dsEcity = (DataSet)_boCity.GetAll(RecordStatus.Active).GetMaster();
                if (dsEcity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem _ddlsCity = new RadComboBoxItem();
                    _ddlsCity.Value = "0";
                    _ddlsCity.Text = "Please Select";
                    GridFooterItem _item = (GridFooterItem)e.Item;
                    RadComboBox ddlAddCity = (RadComboBox)_item["CTY_TITLE"].FindControl("ddlAddCity");
                    if (ddlAddCity != null)
                    {
                        ddlAddCity.Items.Add(_ddlsCity);
                        foreach (DataRow dr in dsEcity.Tables[0].Rows)
                        {
                            RadComboBoxItem item3 = new RadComboBoxItem();
                            item3.Value = dr["CTY_ID"].ToString();
                            item3.Text = dr["CTY_TITLE"].ToString();
                            ddlAddCity.Items.Add(item3);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
