/*
 * Deletes an employee's reference-evidence records along with their stored files, and fills the
 * combo boxes and date pickers of the card-info grid as its rows and footer are bound.
 * RemoveEvidencesDocuments reads the evidence rows first, then asks the business layer to remove
 * them, and deletes files only when that removal reports success. RadGridCardInfo_ItemDataBound
 * loads active card types, countries and cities from the setup business layer each time a data row
 * or the footer binds. For data rows it also preselects the row's stored values and copies stored
 * dates into date pickers; for the footer it only fills the lists for adding a new card.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.DATA;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Deletes the reference-evidence records for one employee and, when that succeeds, deletes
        /// their stored files under ~/Docs/EmpRefEvidences. Returns the status from
        /// RemoveByEmpIdAndRefId; files are touched only when it removed a row.
        /// </summary>
        private int RemoveEvidencesDocuments(string _seqno, string _empid)
        {
            int removeStatus = 0;
            IBLEmpReferenceEvidence blObj = SetupBLFactory.GetEmpReferenceEvidence();
            EmpReferenceEvidenceSchema evdO = new EmpReferenceEvidenceSchema();
            IEnvelope wrapper = new Envelope();
            // An empty sequence number leaves SequenceNo as the schema sets it, so the removal is
            // keyed on the employee id alone; non-numeric text makes Convert.ToInt32 throw a
            // FormatException before anything is removed.
            if (!string.IsNullOrEmpty(_seqno))
                evdO.SequenceNo = Convert.ToInt32(_seqno);
            evdO.EmployeeID = _empid;
            // The envelope carries the schema as its master object; RemoveByEmpIdAndRefId reads
            // the sequence number and employee id from it.
            wrapper.SetMaster(evdO);
            // The evidence rows are read before the removal, while they still name the stored
            // files deleted below.
            DataSet evdRefEvidence = (DataSet)blObj.GetEvidenceById(_seqno, _empid).GetMaster();
            // This status decides the file step below: a value above zero deletes the files, while
            // zero or less leaves every file in place.
            removeStatus = blObj.RemoveByEmpIdAndRefId(wrapper);
            if (removeStatus > 0)
            {
                // Each row read before the removal names one stored file; an empty result set
                // deletes nothing.
                foreach (DataRow dr in evdRefEvidence.Tables[0].Rows)
                {
                    string guid = dr["EVD_GUID"].ToString();
                    string extension = dr["EVD_EXT"].ToString();
                    string titile = dr["EVD_FILENAME"].ToString();
                    string eType = dr["EVD_TYPE"].ToString();
                    // The file name is the GUID with the stored extension appended as is, with no
                    // separator added, so GUID "abc" and extension ".pdf" map to
                    // ~/Docs/EmpRefEvidences/abc.pdf. Rows with an empty GUID and files already
                    // gone are skipped.
                    if (!string.IsNullOrEmpty(guid))
                        if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + guid + extension)))
                            System.IO.File.Delete(Server.MapPath("~/Docs/EmpRefEvidences/" + guid + extension));
                }
            }
            // The status is returned whether or not any file was found and deleted.
            return removeStatus;
        }
        /// <summary>
        /// Runs once per bound grid item, so every data row and the footer each issue their own
        /// three GetAll queries. Data rows get lists with their current values preselected; the
        /// footer gets the same lists without a selection, for the add row.
        /// </summary>
        protected void RadGridCardInfo_ItemDataBound(object sender, GridItemEventArgs e)
        {
            IBLOperations opObj;
            DataSet dsObj;
            RadComboBoxItem cmb;
            if (e.Item is GridDataItem)
            {
                // The edit-form combos and date pickers are looked up in the cells of the
                // displayed row, and are filled only while the row is not in edit mode.
                if (!e.Item.IsInEditMode)
                {

                    #region Document Type Combo
                    opObj = SetupBLFactory.GetCustomCardType();
                    dsObj = (DataSet)opObj.GetAll(RecordStatus.Active).GetMaster();
                    // When no active card type exists, nothing is added to the combo, not even the
                    // "Please Select" entry.
                    if (dsObj.Tables[0].Rows.Count > 0)
                    {
                        // The placeholder uses value "0", which the selection loop below skips.
                        cmb = new RadComboBoxItem();
                        cmb.Value = "0";
                        cmb.Text = "Please Select";

                        #region Edit form
                        GridDataItem item_0 = (GridDataItem)e.Item;
                        //Get the ddl for editform
                        RadComboBox ddlCardTypeEdit_0 = (RadComboBox)item_0["CRDT_TITLE"].FindControl("ddlEditCardType");
                        // A cell without this control is skipped without error, so templates that
                        // omit the combo still bind.
                        if (ddlCardTypeEdit_0 != null)
                        {
                            ddlCardTypeEdit_0.Items.Add(cmb);

                            foreach (DataRow row in dsObj.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["CRDT_ID"].ToString();
                                item.Text = row["CRDT_TITLE"].ToString();
                                ddlCardTypeEdit_0.Items.Add(item);
                            }
                            #region get edit form datakeyvalue & highlight in ddl
                            // The row's stored card type id comes from the grid's data keys, so
                            // CRDT_ID has to be among the table view's data key names.
                            string refType_0 = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CRDT_ID"].ToString();

                            foreach (RadComboBoxItem itemRef_0 in ddlCardTypeEdit_0.Items)
                            {
                                //If default value selected - skip (otherwise
                                //the split will break for anyother option
                                //value is defined
                                if (itemRef_0.Value == "0")
                                    continue;
                                // Only the part before the first comma is compared. For example,
                                // item value "7" splits to "7", which matches key "7", so that
                                // item is selected and the loop stops at the first match. An id
                                // that matches no active type leaves the placeholder as the shown
                                // choice.
                                if (itemRef_0.Value.Split(',')[0].Equals(refType_0))
                                {
                                    itemRef_0.Selected = true;
                                    break;
                                }
                            }
                            #endregion get edit form datakeyvalue & highlight in ddl
                        }
                        #endregion Edit form

                    }
                    #endregion Document Type Combo

                    #region Nationality Combo
                    // Countries follow the same steps as card types: placeholder, every active
                    // country, then selection by the row's CON_ID data key.
                    opObj = SetupBLFactory.GetCountry();
                    dsObj = (DataSet)opObj.GetAll(RecordStatus.Active).GetMaster();
                    if (dsObj.Tables[0].Rows.Count > 0)
                    {
                        cmb = new RadComboBoxItem();
                        cmb.Value = "0";
                        cmb.Text = "Please Select";

                        #region Edit form
                        GridDataItem item_1 = (GridDataItem)e.Item;
                        //Get the ddl for editform
                        RadComboBox ddlCardCountryEdit_1 = (RadComboBox)item_1["CON_TITLE"].FindControl("ddlEditCountry");
                        if (ddlCardCountryEdit_1 != null)
                        {
                            ddlCardCountryEdit_1.Items.Add(cmb);

                            foreach (DataRow row in dsObj.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["CON_ID"].ToString();
                                item.Text = row["CON_TITLE"].ToString();
                                ddlCardCountryEdit_1.Items.Add(item);
                            }
                            #region get edit form datakeyvalue & highlight in ddl
                            string refType_1 = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();

                            foreach (RadComboBoxItem itemRef_1 in ddlCardCountryEdit_1.Items)
                            {
                                //If default value selected - skip (otherwise
                                //the split will break for anyother option
                                //value is defined
                                if (itemRef_1.Value == "0")
                                    continue;
                                if (itemRef_1.Value.Split(',')[0].Equals(refType_1))
                                {
                                    itemRef_1.Selected = true;
                                    break;
                                }
                            }
                            #endregion get edit form datakeyvalue & highlight in ddl
                        }
                        #endregion Edit form

                    }
                    #endregion Nationality Combo

                    #region City Combo
                    // Every active city is listed here, not only the cities of the row's selected
                    // country; selection uses the CTY_ID data key.
                    opObj = SetupBLFactory.GetCity();
                    dsObj = (DataSet)opObj.GetAll(RecordStatus.Active).GetMaster();
                    if (dsObj.Tables[0].Rows.Count > 0)
                    {
                        cmb = new RadComboBoxItem();
                        cmb.Value = "0";
                        cmb.Text = "Please Select";

                        #region Edit form
                        GridDataItem item_2 = (GridDataItem)e.Item;
                        //Get the ddl for editform
                        RadComboBox ddlCardCityEdit_2 = (RadComboBox)item_2["CTY_TITLE"].FindControl("ddlEditCity");
                        if (ddlCardCityEdit_2 != null)
                        {
                            ddlCardCityEdit_2.Items.Add(cmb);

                            foreach (DataRow row in dsObj.Tables[0].Rows)
                            {
                                RadComboBoxItem item = new RadComboBoxItem();
                                item.Value = row["CTY_ID"].ToString();
                                item.Text = row["CTY_TITLE"].ToString();
                                ddlCardCityEdit_2.Items.Add(item);
                            }
                            #region get edit form datakeyvalue & highlight in ddl
                            // As with the other lists, a stored city that is no longer active has
                            // no item to select.
                            string refType_2 = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CTY_ID"].ToString();

                            foreach (RadComboBoxItem itemRef_2 in ddlCardCityEdit_2.Items)
                            {
                                //If default value selected - skip (otherwise
                                //the split will break for anyother option
                                //value is defined
                                if (itemRef_2.Value == "0")
                                    continue;
                                if (itemRef_2.Value.Split(',')[0].Equals(refType_2))
                                {
                                    itemRef_2.Selected = true;
                                    break;
                                }
                            }
                            #endregion get edit form datakeyvalue & highlight in ddl
                        }
                        #endregion Edit form

                    }
                    #endregion City Combo


                    #region for time control
                    // Stored dates reach the pickers through hidden labels in the same cell,
                    // because the picker needs a DateTime, not text.
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    Label lblCardIssueDateEdit = (Label)dataItem["OTH_ISSUE_DATE"].FindControl("hCardIssueDate");
                    RadDatePicker atmIssueDateEdit = (RadDatePicker)dataItem["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                    // An empty label leaves the picker without a date. Otherwise
                    // Convert.ToDateTime parses the text with the current culture and throws on
                    // text it cannot read.
                    if (lblCardIssueDateEdit.Text != string.Empty)
                        atmIssueDateEdit.SelectedDate = Convert.ToDateTime(lblCardIssueDateEdit.Text);
                    //----------------------------------------------------------------------//
                    Label lblCardExpiryDateEdit = (Label)dataItem["OTH_EXPIRY_DATE"].FindControl("hCardExpiryDate");
                    // The expiry date is handled like the issue date: the label hCardExpiryDate
                    // feeds the picker txtExpiryDateEdit in the OTH_EXPIRY_DATE cell.
                    RadDatePicker atmExpiryDateEdit = (RadDatePicker)dataItem["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                    if (lblCardExpiryDateEdit.Text != string.Empty && lblCardExpiryDateEdit.Text != null)
                        atmExpiryDateEdit.SelectedDate = Convert.ToDateTime(lblCardExpiryDateEdit.Text);
                    #endregion for time control
                }
            }


            #region Footer-ddl for addnew cards
            // The footer holds the add-new-card controls, so its lists carry no preselected value
            // and the placeholder stays first.
            if (e.Item is GridFooterItem)
            {
                if (!e.Item.IsInEditMode)
                {
                    #region Fill Card Type
                    opObj = SetupBLFactory.GetCustomCardType();
                    dsObj = (DataSet)opObj.GetAll(RecordStatus.Active).GetMaster();
                    // An empty card-type table leaves the add combo with no items at all.
                    if (dsObj.Tables[0].Rows.Count > 0)
                    {
                        cmb = new RadComboBoxItem();
                        cmb.Value = "0";
                        cmb.Text = "Please Select";

                        GridFooterItem item = (GridFooterItem)e.Item;
                        //Get the ddl for the add row
                        RadComboBox ddlCardTypeAdd = (RadComboBox)item["CRDT_TITLE"].FindControl("ddlAddCardType");
                        if (ddlCardTypeAdd != null)
                        {
                            // Adding the placeholder first puts "Please Select" at index 0, which
                            // is where a new card starts.
                            ddlCardTypeAdd.Items.Add(cmb);

                            foreach (DataRow row in dsObj.Tables[0].Rows)
                            {
                                RadComboBoxItem item1 = new RadComboBoxItem();
                                item1.Value = row["CRDT_ID"].ToString();
                                item1.Text = row["CRDT_TITLE"].ToString();
                                ddlCardTypeAdd.Items.Add(item1);
                            }
                        }
                    }
                    #endregion Fill Card Type
                    #region Fill Nationality
                    // Countries for the add row are filled from the same active list as the data
                    // rows.
                    opObj = SetupBLFactory.GetCountry();
                    dsObj = (DataSet)opObj.GetAll(RecordStatus.Active).GetMaster();
                    if (dsObj.Tables[0].Rows.Count > 0)
                    {
                        cmb = new RadComboBoxItem();
                        cmb.Value = "0";
                        cmb.Text = "Please Select";

                        GridFooterItem item = (GridFooterItem)e.Item;
                        //Get the ddl for the add row
                        RadComboBox ddlCardCountryAdd = (RadComboBox)item["CON_TITLE"].FindControl("ddlAddCountry");
                        if (ddlCardCountryAdd != null)
                        {
                            ddlCardCountryAdd.Items.Add(cmb);

                            foreach (DataRow row in dsObj.Tables[0].Rows)
                            {
                                RadComboBoxItem item1 = new RadComboBoxItem();
                                item1.Value = row["CON_ID"].ToString();
                                item1.Text = row["CON_TITLE"].ToString();
                                ddlCardCountryAdd.Items.Add(item1);
                            }
                        }
                    }
                    #endregion Fill Nationality
                    #region Fill City
                    // The add row's city list holds every active city, with no filter by the
                    // chosen country.
                    opObj = SetupBLFactory.GetCity();
                    dsObj = (DataSet)opObj.GetAll(RecordStatus.Active).GetMaster();
                    if (dsObj.Tables[0].Rows.Count > 0)
                    {
                        cmb = new RadComboBoxItem();
                        cmb.Value = "0";
                        cmb.Text = "Please Select";

                        GridFooterItem item = (GridFooterItem)e.Item;
                        //Get the ddl for the add row
                        RadComboBox ddlCardCityAdd = (RadComboBox)item["CTY_TITLE"].FindControl("ddlAddCity");
                        if (ddlCardCityAdd != null)
                        {
                            // As with the other footer lists, the placeholder comes before the
                            // city items, and a missing ddlAddCity control is skipped.
                            ddlCardCityAdd.Items.Add(cmb);

                            foreach (DataRow row in dsObj.Tables[0].Rows)
                            {
                                RadComboBoxItem item1 = new RadComboBoxItem();
                                item1.Value = row["CTY_ID"].ToString();
                                item1.Text = row["CTY_TITLE"].ToString();
                                ddlCardCityAdd.Items.Add(item1);
                            }
                        }
                    }
                    #endregion Fill City


                }
            }
            #endregion Footer-ddl for addnew cards
        }
    }
}
