/*
 * Removes an employee's reference-evidence records together with their stored files, and fills the
 * card grid's combo boxes and date pickers as its items are bound. RemoveEvidencesDocuments reads
 * the evidence rows first, asks the business layer to remove the records, and then deletes
 * matching files under ~/Docs/EmpRefEvidences, but only when the removal reports a positive count.
 * RadGridCardInfo_ItemDataBound acts on data items that are not in edit mode and on the footer.
 * For card type, country and city it loads the active records, adds a "Please Select" item with
 * value "0", then adds one item per record. Data items also get their stored key preselected and
 * their issue and expiry dates copied from labels into pickers; each bound item makes its own
 * three business-layer reads.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ExperienceInfo1 : BaseClass
    {
        /// <summary>
        /// Returns the count reported by RemoveByEmpIdAndRefId, and the caller can treat zero as
        /// nothing removed. Exceptions from conversion, data access or file deletion are not caught
        /// here and reach the caller.
        /// </summary>
        private int RemoveEvidencesDocuments(string _seqno, string _empid)
        {

            int count = 0;

            //Call Business Logic to Remove the Evidences
            IBLEmpReferenceEvidence blEmpReferenceEvidence = SetupBLFactory.GetEmpReferenceEvidence();

            EmpReferenceEvidenceSchema empReferenceEvidenceSchema = new EmpReferenceEvidenceSchema();

            // A null or empty sequence number leaves SequenceNo at its default. A non-numeric one
            // makes Convert.ToInt32 throw FormatException before anything is read or removed.
            if (!String.IsNullOrEmpty(_seqno)) { empReferenceEvidenceSchema.SequenceNo = Convert.ToInt32(_seqno); }
            empReferenceEvidenceSchema.EmployeeID = _empid;


            // The removal call receives its keys through this envelope, with the schema set as
            // master. The lookup below instead passes the raw strings.
            IEnvelope requisitionEnvelope = new Envelope();
            requisitionEnvelope.SetMaster(empReferenceEvidenceSchema);

            // The evidence rows are read before the removal, while they still name the stored
            // files deleted below.
            DataSet ds = (DataSet)blEmpReferenceEvidence.GetEvidenceById(_seqno, _empid).GetMaster();
            count = blEmpReferenceEvidence.RemoveByEmpIdAndRefId(requisitionEnvelope);

            // Stored files are deleted only when a record was removed. A count of zero leaves the
            // files on disk.
            if (count > 0)
            {
                string _evdguid, _evdext, _evdfilename, evdtype;

                // Iterates the rows captured before removal, so this depends on GetEvidenceById
                // returning at least one table.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    _evdguid = dr["EVD_GUID"].ToString();
                    _evdext = dr["EVD_EXT"].ToString();
                    _evdfilename = dr["EVD_FILENAME"].ToString();
                    evdtype = dr["EVD_TYPE"].ToString();
                    // A row with an empty GUID is skipped. A stored file is named by GUID plus
                    // extension, so GUID "abc" with extension ".pdf" maps to
                    // ~/Docs/EmpRefEvidences/abc.pdf.
                    if (!String.IsNullOrEmpty(_evdguid))
                    {
                        //Remove document from storage
                        if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + _evdguid + _evdext)))
                            System.IO.File.Delete(Server.MapPath("~/Docs/EmpRefEvidences/" + _evdguid + _evdext));

                    }
                }

            }

            return count;

        }


        /// <summary>
        /// Runs once per grid item as it binds. Header items, edit-mode items and any other item
        /// types fall through both branches untouched.
        /// </summary>
        protected void RadGridCardInfo_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Data rows in view mode carry the edit combos and pickers in their cells, so this
            // branch fills them and preselects the row's stored values.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {

                /////////////////CARD TYPE//////////////      
                IBLOperations blCustomCardType = SetupBLFactory.GetCustomCardType();
                DataSet dsCustomCardType = (DataSet)blCustomCardType.GetAll(RecordStatus.Active).GetMaster();
                // With no active card types the combo gets no items at all, not even the "Please
                // Select" placeholder.
                if (dsCustomCardType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cb1 = new RadComboBoxItem();
                    cb1.Value = "0";
                    cb1.Text = "Please Select";

                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddl1 = (RadComboBox)item1["CRDT_TITLE"].FindControl("ddlEditCardType");

                    // FindControl returns null when the cell's template lacks this control, and in
                    // that case nothing is added.
                    if (ddl1 != null)
                    {
                        ddl1.Items.Add(cb1);

                        foreach (DataRow dr in dsCustomCardType.Tables[0].Rows)
                        {
                            RadComboBoxItem cb = new RadComboBoxItem();
                            cb.Value = dr["CRDT_ID"].ToString();
                            cb.Text = dr["CRDT_TITLE"].ToString();
                            ddl1.Items.Add(cb);
                        }

                        // Reads the row's key from DataKeyValues by item index, so CRDT_ID must be
                        // one of the table view's data keys for this lookup to yield a value.
                        string selectedValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CRDT_ID"].ToString();
                        foreach (RadComboBoxItem li in ddl1.Items)
                        {
                            // The placeholder is skipped, and each value is compared only up to
                            // its first comma. For a value of "12" and a key of "12", Split gives
                            // "12", the two match and the loop stops. If nothing matches, no item
                            // is marked selected.
                            if (li.Value == "0") { continue; }
                            if (li.Value.Split(',')[0].Equals(selectedValue))
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }



                /////////////////COUNTRY//////////////      

                IBLOperations blCountry = SetupBLFactory.GetCountry();
                // Country follows the same pattern as card type, with the placeholder, active
                // records and preselection keyed by CON_ID in the CON_TITLE cell.
                DataSet dsCountry = (DataSet)blCountry.GetAll(RecordStatus.Active).GetMaster();

                if (dsCountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cb1 = new RadComboBoxItem();
                    cb1.Value = "0";
                    cb1.Text = "Please Select";

                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddl1 = (RadComboBox)item1["CON_TITLE"].FindControl("ddlEditCountry");

                    if (ddl1 != null)
                    {
                        ddl1.Items.Add(cb1);

                        foreach (DataRow dr in dsCountry.Tables[0].Rows)
                        {
                            RadComboBoxItem cb = new RadComboBoxItem();
                            cb.Value = dr["CON_ID"].ToString();
                            cb.Text = dr["CON_TITLE"].ToString();
                            ddl1.Items.Add(cb);
                        }

                        string selectedValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem li in ddl1.Items)
                        {
                            if (li.Value == "0") { continue; }
                            if (li.Value.Split(',')[0].Equals(selectedValue))
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }


                /////////////////CITY//////////////      

                IBLOperations blCity = SetupBLFactory.GetCity();
                // This lists every active city, whatever country the row holds, and preselects by
                // the row's CTY_ID.
                DataSet dsCity = (DataSet)blCity.GetAll(RecordStatus.Active).GetMaster();

                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cb1 = new RadComboBoxItem();
                    cb1.Value = "0";
                    cb1.Text = "Please Select";

                    GridDataItem item1 = (GridDataItem)e.Item;
                    RadComboBox ddl1 = (RadComboBox)item1["CTY_TITLE"].FindControl("ddlEditCity");

                    if (ddl1 != null)
                    {
                        ddl1.Items.Add(cb1);

                        foreach (DataRow dr in dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem cb = new RadComboBoxItem();
                            cb.Value = dr["CTY_ID"].ToString();
                            cb.Text = dr["CTY_TITLE"].ToString();
                            ddl1.Items.Add(cb);
                        }

                        string selectedValue = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CTY_ID"].ToString();
                        foreach (RadComboBoxItem li in ddl1.Items)
                        {
                            if (li.Value == "0") { continue; }
                            if (li.Value.Split(',')[0].Equals(selectedValue))
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                }

                //DATE//
                GridDataItem item = (GridDataItem)e.Item;
                // The labels hold the stored dates as text. An empty label leaves its picker
                // unset, while non-empty text that Convert.ToDateTime cannot parse under the
                // current culture throws FormatException.
                Label issueDate = (Label)item["OTH_ISSUE_DATE"].FindControl("hCardIssueDate");
                RadDatePicker txtIssueDate = (RadDatePicker)item["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");

                if (issueDate.Text != string.Empty)
                    txtIssueDate.SelectedDate = Convert.ToDateTime(issueDate.Text);

                Label txtExpiryDate = (Label)item["OTH_EXPIRY_DATE"].FindControl("hCardExpiryDate");
                RadDatePicker radExpiryDate = (RadDatePicker)item["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");

                // The expiry date follows the same rule as the issue date, so an empty label
                // leaves the expiry picker unset.
                if (txtExpiryDate.Text != string.Empty)
                    if (txtExpiryDate.Text != null) radExpiryDate.SelectedDate = Convert.ToDateTime(txtExpiryDate.Text);

            }

            // The footer holds the add-new controls, which get the same placeholder and active
            // lists. No preselection happens here because a footer item has no data key.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                /////////////////CARD TYPE//////////////      
                IBLOperations blCustomCardType = SetupBLFactory.GetCustomCardType();
                DataSet dsCustomCardType = (DataSet)blCustomCardType.GetAll(RecordStatus.Active).GetMaster();
                if (dsCustomCardType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cb1 = new RadComboBoxItem();
                    cb1.Value = "0";
                    cb1.Text = "Please Select";

                    GridFooterItem item1 = (GridFooterItem)e.Item;
                    RadComboBox ddl1 = (RadComboBox)item1["CRDT_TITLE"].FindControl("ddlAddCardType");

                    // Only the list is built, and no item is marked selected for the new-record
                    // combo.
                    if (ddl1 != null)
                    {
                        ddl1.Items.Add(cb1);
                        foreach (DataRow dr in dsCustomCardType.Tables[0].Rows)
                        {
                            RadComboBoxItem cb = new RadComboBoxItem();
                            cb.Value = dr["CRDT_ID"].ToString();
                            cb.Text = dr["CRDT_TITLE"].ToString();
                            ddl1.Items.Add(cb);
                        }
                    }
                }

                /////////////////COUNTRY//////////////      
                IBLOperations blCountry = SetupBLFactory.GetCountry();
                DataSet dsCountry = (DataSet)blCountry.GetAll(RecordStatus.Active).GetMaster();

                if (dsCountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cb1 = new RadComboBoxItem();
                    cb1.Value = "0";
                    cb1.Text = "Please Select";

                    GridFooterItem item1 = (GridFooterItem)e.Item;
                    RadComboBox ddl1 = (RadComboBox)item1["CON_TITLE"].FindControl("ddlAddCountry");

                    if (ddl1 != null)
                    {
                        ddl1.Items.Add(cb1);

                        foreach (DataRow dr in dsCountry.Tables[0].Rows)
                        {
                            RadComboBoxItem cb = new RadComboBoxItem();
                            cb.Value = dr["CON_ID"].ToString();
                            cb.Text = dr["CON_TITLE"].ToString();
                            ddl1.Items.Add(cb);
                        }
                    }
                }

                /////////////////CITY//////////////      
                IBLOperations blCity = SetupBLFactory.GetCity();
                DataSet dsCity = (DataSet)blCity.GetAll(RecordStatus.Active).GetMaster();

                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem cb1 = new RadComboBoxItem();
                    cb1.Value = "0";
                    cb1.Text = "Please Select";

                    GridFooterItem item1 = (GridFooterItem)e.Item;
                    RadComboBox ddl1 = (RadComboBox)item1["CTY_TITLE"].FindControl("ddlAddCity");

                    if (ddl1 != null)
                    {
                        ddl1.Items.Add(cb1);

                        foreach (DataRow dr in dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem cb = new RadComboBoxItem();
                            cb.Value = dr["CTY_ID"].ToString();
                            cb.Text = dr["CTY_TITLE"].ToString();
                            ddl1.Items.Add(cb);
                        }
                    }
                }

            }
        }
    }
}
