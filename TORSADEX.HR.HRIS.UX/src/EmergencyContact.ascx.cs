/*
 * Fills RadComboBox drop-downs inside a Telerik grid with active qualifications and institutes as
 * each grid item is data-bound. For data rows, it fills the combos in the QLF_TITLE and IST_NAME
 * cells and preselects the entry matching the row's data key. For the footer, it fills the add
 * combos without a preselection. Each list gets a "Please Select" entry with value "0" ahead of
 * the fetched rows, and the lists are fetched again for every item bound.
 */
using System;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;


using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmergencyContact : BaseClass
    {
        /// <summary>
        /// Runs once per bound item, so each region checks the item type itself; a data row passes
        /// the first two regions and a footer only the third.
        /// </summary>
        protected void RadGridQaul_ItemDataBound(object sender, GridItemEventArgs e)
        {
            #region Qualification
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                IBLOperations obj = SetupBLFactory.GetQualification();
                // The empty DataSet is replaced at once by the cast result; only the first table
                // is read, with QLF_ID as value and QLF_TITLE as text.
                DataSet ds = new DataSet(); ds = (DataSet)obj.GetAll(RecordStatus.Active).GetMaster();
                // When the active list is empty the combo is left untouched, so it gets no "Please
                // Select" entry either.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The value "0" marks this placeholder, which the selection loop below skips.
                    RadComboBoxItem se = new RadComboBoxItem();
                    se.Value = "0";
                    se.Text = "Please Select";
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // FindControl returns null when the cell's template holds no control with this
                    // ID, in which case the row is skipped without filling anything.
                    RadComboBox cbQualification = (RadComboBox)dataItem["QLF_TITLE"].FindControl("ddlEditQualification");
                    if (cbQualification != null)
                    {
                        cbQualification.Items.Add(se);

                        foreach (DataRow se1 in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem items = new RadComboBoxItem();
                            items.Value = se1["QLF_ID"].ToString();
                            items.Text = se1["QLF_TITLE"].ToString();
                            cbQualification.Items.Add(items);

                        }
                        // DataKeyValues is indexed by ItemIndex, so QLF_ID must be one of the
                        // table view's data key names for this lookup to find a value.
                        string _value = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["QLF_ID"].ToString();

                        foreach (RadComboBoxItem i in cbQualification.Items)
                        {
                            if (i.Value == "0")
                                continue;
                            // Only the text before the first comma is compared; a value "12"
                            // splits to "12" and matches a key "12", and the break leaves at most
                            // one item selected.
                            if (i.Value.Split(',')[0].Equals(_value))
                            {
                                i.Selected = true;
                                break;
                            }
                        }


                    }
                }
            }
            #endregion

            #region Insitute
            // Repeats the qualification steps for institutes, reading IST_ID and IST_NAME from a
            // separate active-institute lookup.
            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                TORSADEX.HR.HRIS.CORE.IBLOperations obj = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetInstitute();
                DataSet ds = new DataSet(); ds = (DataSet)obj.GetAll(CORE.RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem se = new RadComboBoxItem();
                    se.Value = "0";
                    se.Text = "Please Select";
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    // The institute combo lives in the IST_NAME cell under its own control ID, so
                    // a missing control here does not affect the qualification combo.
                    RadComboBox cbInstitute = (RadComboBox)dataItem["IST_NAME"].FindControl("ddlEditInstitute");
                    if (cbInstitute != null)
                    {
                        cbInstitute.Items.Add(se);

                        foreach (DataRow it in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem items = new RadComboBoxItem();
                            items.Value = it["IST_ID"].ToString();
                            items.Text = it["IST_NAME"].ToString();
                            cbInstitute.Items.Add(items);

                        }
                        // IST_ID must also be a data key name for this row lookup to work.
                        string _value = e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["IST_ID"].ToString();

                        foreach (RadComboBoxItem i in cbInstitute.Items)
                        {
                            if (i.Value == "0")
                                continue;
                            if (i.Value.Split(',')[0].Equals(_value))
                            {
                                i.Selected = true;
                                break;
                            }
                        }

                    }
                }
            }
            #endregion
            #region Add qualification and institute
            // The footer fills the add combos with the same placeholder-then-rows order but
            // selects nothing, since a footer has no data key.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                IBLOperations obj = SetupBLFactory.GetQualification();
                DataSet ds = new DataSet(); ds = (DataSet)obj.GetAll(RecordStatus.Active).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem se = new RadComboBoxItem();
                    se.Value = "0";
                    se.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    RadComboBox cbQualification = (RadComboBox)item["QLF_TITLE"].FindControl("ddlAddQualification");
                    if (cbQualification != null)
                    {
                        cbQualification.Items.Add(se);

                        foreach (DataRow ot in ds.Tables[0].Rows)
                        {
                            RadComboBoxItem items = new RadComboBoxItem();
                            items.Value = ot["QLF_ID"].ToString();
                            items.Text = ot["QLF_TITLE"].ToString();
                            cbQualification.Items.Add(items);

                        }
                    }
                }
                // This lookup runs whether or not the qualification table was empty, so the
                // institute combo can be filled while the qualification combo stays blank.
                TORSADEX.HR.HRIS.CORE.IBLOperations ob = TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC.SetupBLFactory.GetInstitute();
                DataSet d1 = new DataSet(); d1 = (DataSet)ob.GetAll(CORE.RecordStatus.Active).GetMaster();
                if (d1.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem se = new RadComboBoxItem();
                    se.Value = "0";
                    se.Text = "Please Select";
                    GridFooterItem item = (GridFooterItem)e.Item;
                    // If the footer template lacks ddlAddInstitute, the fetched institutes are
                    // simply not used.
                    RadComboBox cbInstitute = (RadComboBox)item["IST_NAME"].FindControl("ddlAddInstitute");
                    if (cbInstitute != null)
                    {
                        cbInstitute.Items.Add(se);

                        foreach (DataRow it in d1.Tables[0].Rows)
                        {
                            RadComboBoxItem items = new RadComboBoxItem();
                            items.Value = it["IST_ID"].ToString();
                            items.Text = it["IST_NAME"].ToString();
                            cbInstitute.Items.Add(items);

                        }
                    }
                }
            }
            #endregion
        }
    }
}
