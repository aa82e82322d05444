/*
 * Handles two jobs for the health history page: removing an employee's reference evidence record
 * together with its stored files, and binding the card info grid. Removal reads the evidence rows
 * first, removes the record, and deletes the files named by those rows only if the remove call
 * reports a removed row. Binding runs once per grid item. A display-mode data row gets its card
 * type, country and city combo boxes filled from active setup records, with the entry matching
 * that row's data key selected and its issue and expiry dates copied into date pickers. The footer
 * row gets the same three lists without a preselection.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using TORSADEX.HR.HRIS.UX;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.IO;
using System.Data.OleDb;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class HealthHistory : BaseClass
    {
        #region "Document Delete"

        /// <summary>
        /// Removes the evidence record for this employee and sequence number and, when any row was
        /// removed, deletes the matching files under ~/Docs/EmpRefEvidences. Returns
        /// the count reported by the remove call, so 0 means nothing was removed and no file was
        /// touched.
        /// </summary>
        private int RemoveEvidencesDocuments(string _seqno, string _empid)
        {
            int _result = 0;
            IBLEmpReferenceEvidence _blemployeeevidence = SetupBLFactory.GetEmpReferenceEvidence();
            EmpReferenceEvidenceSchema _schema = new EmpReferenceEvidenceSchema();
            IEnvelope _envelop = new Envelope();

            // An empty sequence number leaves SequenceNo at the schema's default; a non-numeric
            // one makes Convert.ToInt32 throw a FormatException before anything is read or
            // removed.
            if (!string.IsNullOrEmpty(_seqno))
                _schema.SequenceNo = Convert.ToInt32(_seqno);

            _schema.EmployeeID = _empid;
            // The schema, carrying the employee and sequence number, becomes the envelope's master
            // and is what the remove call receives.
            _envelop.SetMaster(_schema);

            // The evidence rows are read before the remove, while they still name the stored
            // files deleted below.
            DataSet _evidencedataset = (DataSet)_blemployeeevidence.GetEvidenceById(_seqno, _empid).GetMaster();
            // The lookup above is given the raw string _seqno, while the remove call gets the
            // converted value inside the envelope.
            _result = _blemployeeevidence.RemoveByEmpIdAndRefId(_envelop);
            // Files are only touched when the record removal reports a removed row.
            if (_result > 0)
            {
                string _guid, _ext, _filename, _type;

                // Only the first table of the fetched data set is walked, one stored file per
                // evidence row.
                foreach (DataRow _evidencerow in _evidencedataset.Tables[0].Rows)
                {
                    // The stored file name is the GUID followed directly by the extension, with no
                    // separator added; for example GUID "ab12" and extension ".pdf" give
                    // ~/Docs/EmpRefEvidences/ab12.pdf.
                    _guid = _evidencerow["EVD_GUID"].ToString(); _ext = _evidencerow["EVD_EXT"].ToString(); _filename = _evidencerow["EVD_FILENAME"].ToString(); _type = _evidencerow["EVD_TYPE"].ToString();

                    // Rows with no GUID have no stored file to map, so they are skipped.
                    if (!string.IsNullOrEmpty(_guid))
                    {
                        // The path is mapped from the application root, and a file that is not on
                        // disk is passed over.
                        if (File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + _guid + _ext)))
                            File.Delete(Server.MapPath("~/Docs/EmpRefEvidences/" + _guid + _ext));
                    }
                }
            }
            // A non-zero result means the record was removed, even if some files were already
            // gone.
            return _result;
        }

        #endregion

        /// <summary>
        /// Called by the grid for every item it binds. Each data row and the footer run their own
        /// active-record queries, so a page of n rows makes 3n + 3 lookups.
        /// </summary>
        protected void RadGridCardInfo_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // The edit combo boxes and date pickers sit in the cells of the ordinary data item, so
            // this branch fills them while the row is still in display mode.
            if (e.Item is GridDataItem && e.Item.IsInEditMode == false)
            {
                //ddlEditCardType
                IBLOperations _gradecategory = SetupBLFactory.GetCustomCardType();
                DataSet _gradecategoryds = (DataSet)_gradecategory.GetAll(RecordStatus.Active).GetMaster();
                // With no active card types the combo box gets no items at all, not even the
                // placeholder.
                if (_gradecategoryds.Tables[0].Rows.Count > 0)
                {
                    // The "0" placeholder is added first, so it shows when no entry below matches
                    // the row's key.
                    RadComboBoxItem CountryItem = new RadComboBoxItem();
                    CountryItem.Value = "0";
                    CountryItem.Text = "Please Select";

                    GridDataItem editCountries = (GridDataItem)e.Item;
                    // FindControl returns null when the cell holds no control of that ID, and the
                    // null check then skips filling.
                    RadComboBox CountryList = (RadComboBox)editCountries["CRDT_TITLE"].FindControl("ddlEditCardType");

                    if (CountryList != null)
                    {
                        CountryList.Items.Add(CountryItem);
                        foreach (DataRow gradecategoryRow in _gradecategoryds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = gradecategoryRow["CRDT_ID"].ToString();
                            item.Text = gradecategoryRow["CRDT_TITLE"].ToString();
                            CountryList.Items.Add(item);
                        }

                        // load 

                        string country = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CRDT_ID"].ToString();
                        // The placeholder is skipped, and each value is cut at its first comma
                        // before being compared. For example, value "7" with row key "7" is
                        // selected and the loop stops at that first match. If nothing matches, no
                        // item is marked selected.
                        foreach (RadComboBoxItem coun in CountryList.Items)
                        {
                            if (coun.Value == "0")
                            {
                            }
                            else if (coun.Value.Split(new[] { ',' })[0].Equals(country))
                            {
                                coun.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //ddlEditCountry
                IBLOperations _leavetypes = SetupBLFactory.GetCountry();
                // The country list follows the card type pattern, keyed on CON_ID from the row's
                // data keys.
                DataSet _leavetypesds = (DataSet)_leavetypes.GetAll(RecordStatus.Active).GetMaster();
                if (_leavetypesds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem CountryItem = new RadComboBoxItem();
                    CountryItem.Value = "0";
                    CountryItem.Text = "Please Select";

                    GridDataItem editCountries = (GridDataItem)e.Item;
                    RadComboBox CountryList = (RadComboBox)editCountries["CON_TITLE"].FindControl("ddlEditCountry");

                    if (CountryList != null)
                    {
                        CountryList.Items.Add(CountryItem);
                        foreach (DataRow _leavetypesRow in _leavetypesds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = _leavetypesRow["CON_ID"].ToString();
                            item.Text = _leavetypesRow["CON_TITLE"].ToString();
                            CountryList.Items.Add(item);
                        }

                        // load 
                        string _empid = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        //ddlEditCountry
                        foreach (RadComboBoxItem coun in CountryList.Items)
                        {
                            if (coun.Value == "0")
                            {
                            }
                            else if (coun.Value.Split(new[] { ',' })[0].Equals(_empid))
                            {
                                coun.Selected = true;
                                break;
                            }
                        }
                    }
                }
                //ddlEditCity
                IBLOperations _leavepriviledge = SetupBLFactory.GetCity();
                // The city list follows the same pattern, keyed on CTY_ID.
                DataSet _leavepriviledgeds = (DataSet)_leavepriviledge.GetAll(RecordStatus.Active).GetMaster();
                if (_leavepriviledgeds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem CountryItem = new RadComboBoxItem();
                    CountryItem.Value = "0";
                    CountryItem.Text = "Please Select";

                    GridDataItem editCountries = (GridDataItem)e.Item;
                    RadComboBox CountryList = (RadComboBox)editCountries["CTY_TITLE"].FindControl("ddlEditCity");

                    if (CountryList != null)
                    {
                        CountryList.Items.Add(CountryItem);
                        foreach (DataRow _leavepriviledgeRow in _leavepriviledgeds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = _leavepriviledgeRow["CTY_ID"].ToString();
                            item.Text = _leavepriviledgeRow["CTY_TITLE"].ToString();
                            CountryList.Items.Add(item);
                        }

                        // load 
                        string _empid = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CTY_ID"].ToString();

                        foreach (RadComboBoxItem coun in CountryList.Items)
                        {
                            if (coun.Value == "0")
                            {
                            }
                            else if (coun.Value.Split(new[] { ',' })[0].Equals(_empid))
                            {
                                coun.Selected = true;
                                break;
                            }
                        }
                    }
                }
                #region"Editing Dates"
                // The hidden labels carry the row's stored dates as text. Convert.ToDateTime
                // parses them with the current culture, so a label in another format throws. An
                // empty label leaves its picker unset.
                GridDataItem item1 = (GridDataItem)e.Item;
                Label issuedate = (Label)item1["OTH_ISSUE_DATE"].FindControl("hCardIssueDate");
                RadDatePicker txtIssueDate = (RadDatePicker)item1["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");

                if (issuedate.Text != string.Empty)
                    txtIssueDate.SelectedDate = Convert.ToDateTime(issuedate.Text);

                Label expirydate = (Label)item1["OTH_EXPIRY_DATE"].FindControl("hCardExpiryDate");
                RadDatePicker txtExpiryDateEdit = (RadDatePicker)item1["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");

                // The expiry date is handled like the issue date, so the two pickers are set
                // independently of each other.
                if (expirydate.Text != string.Empty && expirydate.Text != null)
                    txtExpiryDateEdit.SelectedDate = Convert.ToDateTime(expirydate.Text);
                #endregion
            }
            // The footer holds the add controls. They get the placeholder and every active entry,
            // but no item is preselected, since the footer has no data key to match.
            if (e.Item is GridFooterItem && e.Item.IsInEditMode == false)
            {
                //ddlAddCardType
                IBLOperations _gradecategory = SetupBLFactory.GetCustomCardType();
                DataSet _gradecategoryds = (DataSet)_gradecategory.GetAll(RecordStatus.Active).GetMaster();
                if (_gradecategoryds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem CountryItem = new RadComboBoxItem();
                    CountryItem.Value = "0";
                    CountryItem.Text = "Please Select";

                    GridFooterItem editCountries = (GridFooterItem)e.Item;
                    RadComboBox CountryList = (RadComboBox)editCountries["CRDT_TITLE"].FindControl("ddlAddCardType");

                    if (CountryList != null)
                    {
                        CountryList.Items.Add(CountryItem);
                        foreach (DataRow gradecategoryRow in _gradecategoryds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = gradecategoryRow["CRDT_ID"].ToString();
                            item.Text = gradecategoryRow["CRDT_TITLE"].ToString();
                            CountryList.Items.Add(item);
                        }
                    }
                }
                //ddlAddCountry
                IBLOperations _leavetypes = SetupBLFactory.GetCountry();
                DataSet _leavetypesds = (DataSet)_leavetypes.GetAll(RecordStatus.Active).GetMaster();
                if (_leavetypesds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem CountryItem = new RadComboBoxItem();
                    CountryItem.Value = "0";
                    CountryItem.Text = "Please Select";

                    GridFooterItem editCountries = (GridFooterItem)e.Item;
                    RadComboBox CountryList = (RadComboBox)editCountries["CON_TITLE"].FindControl("ddlAddCountry");

                    if (CountryList != null)
                    {
                        CountryList.Items.Add(CountryItem);
                        foreach (DataRow _leavetypesRow in _leavetypesds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = _leavetypesRow["CON_ID"].ToString();
                            item.Text = _leavetypesRow["CON_TITLE"].ToString();
                            CountryList.Items.Add(item);
                        }
                    }
                }

                //ddlAddCity
                IBLOperations _leavepriviledge = SetupBLFactory.GetCity();
                DataSet _leavepriviledgeds = (DataSet)_leavepriviledge.GetAll(RecordStatus.Active).GetMaster();
                if (_leavepriviledgeds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem CountryItem = new RadComboBoxItem();
                    CountryItem.Value = "0";
                    CountryItem.Text = "Please Select";

                    GridFooterItem editCountries = (GridFooterItem)e.Item;
                    RadComboBox CountryList = (RadComboBox)editCountries["CTY_TITLE"].FindControl("ddlAddCity");

                    if (CountryList != null)
                    {
                        CountryList.Items.Add(CountryItem);
                        foreach (DataRow _leavepriviledgeRow in _leavepriviledgeds.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = _leavepriviledgeRow["CTY_ID"].ToString();
                            item.Text = _leavepriviledgeRow["CTY_TITLE"].ToString();
                            CountryList.Items.Add(item);
                        }
                    }
                }
            }
        }
    }
}
