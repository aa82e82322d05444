/*
 * Manages employee card records shown in a Telerik grid and deletes an employee's reference
 * evidence records along with their stored files. RemoveEvidencesDocuments builds a schema keyed
 * by sequence number and employee ID, reads the matching evidence rows, has the business layer
 * remove them, and then deletes the files those rows point to under ~/Docs/EmpRefEvidences.
 * RadGridCardInfo_ItemDataBound runs for each bound grid item and fills card type, country and
 * city combo boxes from setup lookup tables. Data rows that are not in edit mode also get their
 * stored IDs preselected and their issue and expiry dates copied into date pickers. The footer's
 * add combos get the same lists with nothing preselected.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.UX;
using System.IO;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.UX
{
    public partial class SkillInfo : BaseClass
    {
        /// <summary>
        /// Deletes the reference evidence records for an employee and then removes its stored files.
        /// Returns the removal call's result; files are touched only when it removed a row.
        /// </summary>
        private int RemoveEvidencesDocuments(string _seqno, string _empid)
        {
            int result = 0;
            IBLEmpReferenceEvidence objEvden = SetupBLFactory.GetEmpReferenceEvidence();
            EmpReferenceEvidenceSchema objEvdenSchema = new EmpReferenceEvidenceSchema();
            IEnvelope objE = new Envelope();
            // An empty or null _seqno leaves SequenceNo unset, so the schema carries only the
            // employee ID; non-numeric text makes Convert.ToInt32 throw before anything is read or
            // removed.
            if (!string.IsNullOrEmpty(_seqno))
                objEvdenSchema.SequenceNo = Convert.ToInt32(_seqno);

            objEvdenSchema.EmployeeID = _empid;
            // The envelope carries the schema as its master record into RemoveByEmpIdAndRefId; the
            // read below takes the raw strings instead.
            objE.SetMaster(objEvdenSchema);

            // The evidence rows are read before the removal, while they still name the stored
            // files deleted below.
            DataSet dsEvden = (DataSet)objEvden.GetEvidenceById(_seqno, _empid).GetMaster();
            result = objEvden.RemoveByEmpIdAndRefId(objE);

            // A result of 0 skips file deletion entirely.
            if (result > 0)
            {
                // Rows come from the snapshot taken before removal, so every row the lookup
                // returned is checked for a file.
                foreach (DataRow dr in dsEvden.Tables[0].Rows)
                {
                    string strGUID = dr["EVD_GUID"].ToString();
                    string strExt = dr["EVD_EXT"].ToString();
                    string strfileName = dr["EVD_FILENAME"].ToString();
                    string strType = dr["EVD_TYPE"].ToString();
                    // Rows without a GUID have no stored file and are skipped. The extension is
                    // appended with no separator, so GUID "abc" and EVD_EXT ".pdf" resolve to
                    // ~/Docs/EmpRefEvidences/abc.pdf.
                    if (!string.IsNullOrEmpty(strGUID))
                    {
                        // Server.MapPath turns the app-relative path into a disk path, and the
                        // existence check keeps File.Delete from running for a file that is
                        // already gone.
                        if (File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + strGUID + strExt)))
                            File.Delete(Server.MapPath("~/Docs/EmpRefEvidences/" + strGUID + strExt));
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Called once for every item the grid binds, including data rows and the footer. All
        /// lookup tables are queried again for each call.
        /// </summary>
        protected void RadGridCardInfo_ItemDataBound(object sender, GridItemEventArgs e)
        {

            // Filling and selection apply only to data rows outside edit mode; the combos are
            // found through FindControl inside template cells.
            if (e.Item is Telerik.Web.UI.GridDataItem && !e.Item.IsInEditMode)
            {

                IBLOperations objCardType = SetupBLFactory.GetCustomCardType();
                DataSet dsCardType = (DataSet)objCardType.GetAll(RecordStatus.All).GetMaster();
                // An empty lookup table leaves the combo untouched, without even the placeholder
                // item.
                if (dsCardType.Tables[0].Rows.Count > 0)
                {
                    // The placeholder's value "0" stands for no choice, and the selection loop
                    // below skips it.
                    RadComboBoxItem tItem = new RadComboBoxItem();
                    tItem.Value = "0";
                    tItem.Text = "Please Select";
                    Telerik.Web.UI.GridDataItem eItem = (Telerik.Web.UI.GridDataItem)e.Item;

                    // A null result means the template has no such combo, and filling is skipped
                    // for this cell.
                    RadComboBox ddlType = (RadComboBox)eItem["CRDT_TITLE"].FindControl("ddlEditCardType");
                    if (ddlType != null)
                    {
                        ddlType.Items.Add(tItem);
                        foreach (DataRow dr in dsCardType.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CRDT_ID"].ToString();
                            item.Text = dr["CRDT_TITLE"].ToString();
                            ddlType.Items.Add(item);
                        }

                        // The row's stored card type ID comes from the table view's data keys by
                        // item index, so the grid's data keys must include CRDT_ID.
                        String cardType = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CRDT_ID"].ToString();
                        foreach (RadComboBoxItem item in ddlType.Items)
                        {
                            if (item.Value == "0")
                                continue;
                            // Only the text before the first comma is compared. Value "5" splits
                            // to ["5"] and matches key "5", and break keeps the first match. If
                            // nothing matches, no item is marked here.
                            if (item.Value.Split(',')[0].Equals(cardType))
                            {
                                item.Selected = true;
                                break;
                            }
                        }

                    }

                }

                // Same steps as the card type block, using country rows and the ddlEditCountry
                // combo in the CON_TITLE cell.
                IBLOperations objCountry = SetupBLFactory.GetCountry();
                DataSet dsCountry = (DataSet)objCountry.GetAll(RecordStatus.All).GetMaster();
                if (dsCountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem tItem = new RadComboBoxItem();
                    tItem.Value = "0";
                    tItem.Text = "Please Select";
                    Telerik.Web.UI.GridDataItem eItem = (Telerik.Web.UI.GridDataItem)e.Item;

                    RadComboBox ddl = (RadComboBox)eItem["CON_TITLE"].FindControl("ddlEditCountry");
                    if (ddl != null)
                    {
                        ddl.Items.Add(tItem);
                        foreach (DataRow dr in dsCountry.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CON_ID"].ToString();
                            item.Text = dr["CON_TITLE"].ToString();
                            ddl.Items.Add(item);
                        }

                        // Despite its name, cardType here holds the row's CON_ID, so CON_ID must
                        // also be a grid data key.
                        String cardType = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CON_ID"].ToString();
                        foreach (RadComboBoxItem item in ddl.Items)
                        {
                            if (item.Value == "0")
                                continue;
                            if (item.Value.Split(',')[0].Equals(cardType))
                            {
                                item.Selected = true;
                                break;
                            }
                        }

                    }

                }

                // Same steps again for cities, filling ddlEditCity from CTY_ID and CTY_TITLE.
                IBLOperations objCity = SetupBLFactory.GetCity();
                DataSet dsCity = (DataSet)objCity.GetAll(RecordStatus.All).GetMaster();
                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem tItem = new RadComboBoxItem();
                    tItem.Value = "0";
                    tItem.Text = "Please Select";
                    Telerik.Web.UI.GridDataItem eItem = (Telerik.Web.UI.GridDataItem)e.Item;

                    RadComboBox ddl = (RadComboBox)eItem["CTY_TITLE"].FindControl("ddlEditCity");
                    if (ddl != null)
                    {
                        ddl.Items.Add(tItem);
                        foreach (DataRow dr in dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CTY_ID"].ToString();
                            item.Text = dr["CTY_TITLE"].ToString();
                            ddl.Items.Add(item);
                        }

                        // Holds the row's CTY_ID, so CTY_ID must be a grid data key as well.
                        String cardType = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CTY_ID"].ToString();
                        foreach (RadComboBoxItem item in ddl.Items)
                        {
                            if (item.Value == "0")
                                continue;

                            if (item.Value.Split(',')[0].Equals(cardType))
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                }

                // The stored dates reach the edit pickers through hidden labels in the same cells,
                // as text.
                GridDataItem eItem1 = (GridDataItem)e.Item;

                Label hfIssueDate = (Label)eItem1["OTH_ISSUE_DATE"].FindControl("hCardIssueDate");
                RadDatePicker dtIssueDate = (RadDatePicker)eItem1["OTH_ISSUE_DATE"].FindControl("txtIssueDateEdit");
                // Only non-empty text is parsed. Convert.ToDateTime uses the current culture and
                // throws if the label holds text it cannot read as a date.
                if (hfIssueDate.Text != string.Empty)
                    dtIssueDate.SelectedDate = Convert.ToDateTime(hfIssueDate.Text);

                Label hfExpriyDate = (Label)eItem1["OTH_EXPIRY_DATE"].FindControl("hCardExpiryDate");
                RadDatePicker dtExpriyDate = (RadDatePicker)eItem1["OTH_EXPIRY_DATE"].FindControl("txtExpiryDateEdit");
                // An empty expiry label leaves the picker with no selected date.
                if (hfExpriyDate.Text != string.Empty && hfExpriyDate.Text != null)
                    dtExpriyDate.SelectedDate = Convert.ToDateTime(hfExpriyDate.Text);
            }
            // The footer holds the add controls, so these combos get lists but no preselection,
            // since the footer has no data key to match.
            if (e.Item is Telerik.Web.UI.GridFooterItem && !e.Item.IsInEditMode)
            {

                IBLOperations objCardType = SetupBLFactory.GetCustomCardType();
                DataSet dsCardType = (DataSet)objCardType.GetAll(RecordStatus.All).GetMaster();
                if (dsCardType.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem tItem = new RadComboBoxItem();
                    tItem.Value = "0";
                    tItem.Text = "Please Select";
                    Telerik.Web.UI.GridFooterItem eItem = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // The add combos have different IDs from the edit ones (ddlAddCardType rather
                    // than ddlEditCardType) but sit in the same column cells.
                    RadComboBox ddlType = (RadComboBox)eItem["CRDT_TITLE"].FindControl("ddlAddCardType");
                    if (ddlType != null)
                    {
                        ddlType.Items.Add(tItem);
                        foreach (DataRow dr in dsCardType.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CRDT_ID"].ToString();
                            item.Text = dr["CRDT_TITLE"].ToString();
                            ddlType.Items.Add(item);
                        }
                    }

                }

                IBLOperations objCountry = SetupBLFactory.GetCountry();
                DataSet dsCountry = (DataSet)objCountry.GetAll(RecordStatus.All).GetMaster();
                if (dsCountry.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem tItem = new RadComboBoxItem();
                    tItem.Value = "0";
                    tItem.Text = "Please Select";
                    Telerik.Web.UI.GridFooterItem eItem = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // A missing ddlAddCountry leaves the country list unfilled without error.
                    RadComboBox ddl = (RadComboBox)eItem["CON_TITLE"].FindControl("ddlAddCountry");
                    if (ddl != null)
                    {
                        ddl.Items.Add(tItem);
                        foreach (DataRow dr in dsCountry.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CON_ID"].ToString();
                            item.Text = dr["CON_TITLE"].ToString();
                            ddl.Items.Add(item);
                        }
                    }

                }

                IBLOperations objCity = SetupBLFactory.GetCity();
                DataSet dsCity = (DataSet)objCity.GetAll(RecordStatus.All).GetMaster();
                if (dsCity.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem tItem = new RadComboBoxItem();
                    tItem.Value = "0";
                    tItem.Text = "Please Select";
                    Telerik.Web.UI.GridFooterItem eItem = (Telerik.Web.UI.GridFooterItem)e.Item;
                    // Cities are listed in full, the same as in the edit rows; nothing here limits
                    // them by the chosen country.
                    RadComboBox ddl = (RadComboBox)eItem["CTY_TITLE"].FindControl("ddlAddCity");
                    if (ddl != null)
                    {
                        ddl.Items.Add(tItem);
                        foreach (DataRow dr in dsCity.Tables[0].Rows)
                        {
                            RadComboBoxItem item = new RadComboBoxItem();
                            item.Value = dr["CTY_ID"].ToString();
                            item.Text = dr["CTY_TITLE"].ToString();
                            ddl.Items.Add(item);
                        }
                    }

                }


            }
        }
    }
}
