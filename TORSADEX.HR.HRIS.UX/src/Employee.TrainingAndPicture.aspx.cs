/*
 * Drives the employee page's training grid and employee photo. When the grid binds, the data-bound
 * handler fills the footer's add-row combos and each data row's hidden edit combos with fixed
 * years, types and statuses, and preselects the row's stored values. The command handler
 * dispatches add, inline edit, cancel, update and delete. Each save or delete builds an
 * EmployeeTraningSchema, wraps it in an Envelope and passes it to the employee business object; on
 * success it reloads through getTraining. All of these read the current employee from lblEmp_Id
 * and report results through lblMessage, imgsuccess and imgerror. The photo loader reads the image
 * either from the database or from files on disk, depending on an app setting.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web.UI;
using Telerik.Web.UI;
using System.Web.UI.WebControls;

using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;



namespace TORSADEX.HR.HRIS.UX
{
    public partial class Employee : BaseClass
    {
        #region Training and needs

        /// <summary>
        /// Runs once for each grid item as it is bound. Footer items not in edit mode receive the
        /// add-row choices. Data items not in edit mode receive the inline-edit choices, which sit
        /// hidden in the row until EditTRN shows them. Combo items are created fresh on every bind,
        /// and the three footer blocks below all test the same condition.
        /// </summary>
        protected void raddgvTraining_DataBound(object sender, GridItemEventArgs e)
        {
            // Computes the default year for the add row. datetoyear stays "0", which selects the
            // "-- Select --" placeholder, unless the current period's first row has a non-null
            // CLP_DATESTART. In that case it becomes the current calendar year taken from the
            // clock, not the period's own year.
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                TORSADEX.HR.HRIS.SETUP.CORE.IBLCalenderPeriod _objCalender;
                DataSet _dsQuery;
                DataView _dv = new DataView();
                string datetoyear;
                _objCalender = SetupBLFactory.GetCalenderPeriod();
                // The current calendar period comes back as an envelope whose master is read as a
                // DataSet. Only the first table and its first row are inspected.
                _dsQuery = _objCalender.GetCurrentPeriod().GetMaster() as DataSet;
                _dv = new DataView();
                datetoyear = "0";
                _dv = _dsQuery.Tables[0].DefaultView;
                _dv.Sort = "CLP_ID";
                if (_dsQuery.Tables.Count > 0)
                {
                    if (_dsQuery.Tables[0].Rows.Count > 0)
                    {
                        if (_dv.Table.Rows[0]["CLP_DATESTART"] != DBNull.Value)
                        {
                            DateTime _periodFrom;
                            _periodFrom = Convert.ToDateTime(_dv.Table.Rows[0]["CLP_DATESTART"].ToString());
                            datetoyear = DateTime.Now.Year.ToString();
                        }
                    }
                }

                var grdYear = new RadComboBoxItem();
                var grdyr = new RadComboBoxItem();
                // The placeholder has value "0" and sits at index 0. AddNew treats SelectedIndex 0
                // as "no year chosen" and leaves TRN_YEAR unset.
                grdyr.Text = "-- Select --";
                grdyr.Value = "0";
                GridFooterItem _gdvFooterTrain = (GridFooterItem)e.Item;
                RadComboBox _radYear = ((RadComboBox)_gdvFooterTrain["Trn_Year"].FindControl("ddlAddYear"));
                _radYear.Items.Add(grdyr);
                // Adds the years 2008 through 2024 inclusive, 17 items after the placeholder, so
                // index 1 is 2008 and index 17 is 2024. If the current year is outside this range,
                // no item matches the default set below.
                for (int i = 2008; i <= 2024; i++)
                {
                    RadComboBoxItem ras = new RadComboBoxItem();
                    ras.Text = i.ToString();
                    ras.Value = i.ToString();
                    _radYear.Items.Add(ras);
                }
                // Set only after all items exist, so the value can be matched against them. With
                // datetoyear "0" the placeholder is chosen.
                _radYear.SelectedValue = datetoyear;
            }

            //add
            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                GridFooterItem _gdvFooterTrain = (GridFooterItem)e.Item;
                // Placeholder "0" comes first, then two training types. Their values keep the
                // trailing space, so that exact text is what AddNew stores in TRN_TYPE.
                RadComboBox _radTrType = ((RadComboBox)_gdvFooterTrain["Trn_Type"].FindControl("ddlAddTransType"));
                RadComboBoxItem grdItemAdd = new RadComboBoxItem();
                _radTrType.Items.Add(new RadComboBoxItem("--Please Select--", "0"));
                grdItemAdd.Text = "Induction Training ";
                grdItemAdd.Value = "Induction Training ";
                _radTrType.Items.Add(grdItemAdd);

                grdItemAdd = new RadComboBoxItem();
                grdItemAdd.Text = "Refresher Training ";
                grdItemAdd.Value = "Refresher Training ";
                _radTrType.Items.Add(grdItemAdd);
            }

            if (e.Item is GridFooterItem && !e.Item.IsInEditMode)
            {
                GridFooterItem _gdvFooterTrain = (GridFooterItem)e.Item;
                RadComboBox _radTrStatus = ((RadComboBox)_gdvFooterTrain["Trn_status"].FindControl("ddlAddTransStatus"));
                // Four status choices follow a "0" placeholder. AddNew rejects the placeholder, so
                // one of these four texts is always stored as TRN_STATUS on add.
                _radTrStatus.Items.Add(new RadComboBoxItem("--Please Select -- ", "0"));
                RadComboBoxItem grdItemAddStatus1 = new RadComboBoxItem();
                grdItemAddStatus1.Text = "Fully Trained";
                grdItemAddStatus1.Value = "Fully Trained";
                _radTrStatus.Items.Add(grdItemAddStatus1);

                RadComboBoxItem grdItemAddStatus2 = new RadComboBoxItem();
                grdItemAddStatus2.Text = "Partial Trained";
                grdItemAddStatus2.Value = "Partial Trained";
                _radTrStatus.Items.Add(grdItemAddStatus2);

                RadComboBoxItem grdItemAddStatus3 = new RadComboBoxItem();
                grdItemAddStatus3.Text = "Un-trained";
                grdItemAddStatus3.Value = "Un-trained";
                _radTrStatus.Items.Add(grdItemAddStatus3);

                RadComboBoxItem grdItemAddStatus4 = new RadComboBoxItem();
                grdItemAddStatus4.Text = "Admin/Disciplinary";
                grdItemAddStatus4.Value = "Admin/Disciplinary";
                _radTrStatus.Items.Add(grdItemAddStatus4);
            }


            //edit

            if (e.Item is GridDataItem && !e.Item.IsInEditMode)
            {
                #region GetYear
                // Repeats the period lookup for every non-edit data row, which means one business
                // call per row on each bind. The result is used only when the row's year label is
                // blank.
                TORSADEX.HR.HRIS.SETUP.CORE.IBLCalenderPeriod _objCalender;
                DataSet _dsQuery;
                DataView _dv = new DataView();
                string datetoyear;
                _objCalender = SetupBLFactory.GetCalenderPeriod();
                _dsQuery = _objCalender.GetCurrentPeriod().GetMaster() as DataSet;
                _dv = new DataView();
                datetoyear = "0";
                _dv = _dsQuery.Tables[0].DefaultView;
                _dv.Sort = "CLP_ID";
                if (_dsQuery.Tables.Count > 0)
                {
                    if (_dsQuery.Tables[0].Rows.Count > 0)
                    {
                        if (_dv.Table.Rows[0]["CLP_DATESTART"] != DBNull.Value)
                        {
                            DateTime _periodFrom = Convert.ToDateTime(_dv.Table.Rows[0]["CLP_DATESTART"].ToString());
                            datetoyear = DateTime.Now.Year.ToString();
                        }
                    }
                }
                #endregion

                // These editors belong to the ordinary data row and are filled for every row,
                // whether or not the user later clicks edit.
                GridDataItem item = (GridDataItem)e.Item;
                RadComboBox radTrnYear = ((RadComboBox)((GridEditableItem)item)["Trn_Year"].FindControl("ddlEditTransYear"));
                // The edit list covers 2008 through 2023 inclusive, 16 items, with no placeholder,
                // so index 0 is 2008.
                for (int i = 2008; i <= 2023; i++)
                {
                    RadComboBoxItem ras = new RadComboBoxItem();
                    ras.Text = i.ToString();
                    ras.Value = i.ToString();
                    radTrnYear.Items.Add(ras);
                }
                Label lbl_trnYear = (Label)((GridEditableItem)item)["Trn_Year"].FindControl("lbl_trnYear");
                // Preselects the year shown in the row's label. A blank label falls back to the
                // computed default, which is "0" or the current year.
                radTrnYear.SelectedValue = lbl_trnYear.Text.Trim() != string.Empty ? lbl_trnYear.Text.Trim() : datetoyear;

                RadComboBox radTrnType = ((RadComboBox)((GridEditableItem)item)["Trn_Type"].FindControl("ddlEditTransType"));
                RadComboBox radTrnStatus = ((RadComboBox)((GridEditableItem)item)["Trn_status"].FindControl("ddl_EditTrnStatus"));
                RadComboBoxItem ras1 = new RadComboBoxItem();
                // Type and status lists repeat the footer's texts and values exactly, including
                // trailing spaces, so stored values can be matched back below.
                radTrnType.Items.Add(new RadComboBoxItem("--Please Select--", "0"));
                ras1.Text = "Induction Training ";
                ras1.Value = "Induction Training ";
                radTrnType.Items.Add(ras1);

                ras1 = new RadComboBoxItem();
                ras1.Text = "Refresher Training ";
                ras1.Value = "Refresher Training ";
                radTrnType.Items.Add(ras1);

                radTrnStatus.Items.Add(new RadComboBoxItem("--Please Select -- ", "0"));
                RadComboBoxItem ras2 = new RadComboBoxItem();
                ras2.Text = "Fully Trained";
                ras2.Value = "Fully Trained";
                radTrnStatus.Items.Add(ras2);

                RadComboBoxItem ras3 = new RadComboBoxItem();
                ras3.Text = "Partial Trained";
                ras3.Value = "Partial Trained";
                radTrnStatus.Items.Add(ras3);

                RadComboBoxItem ras4 = new RadComboBoxItem();
                ras4.Text = "Un-trained";
                ras4.Value = "Un-trained";
                radTrnStatus.Items.Add(ras4);

                RadComboBoxItem ras5 = new RadComboBoxItem();
                ras5.Text = "Admin/Disciplinary";
                ras5.Value = "Admin/Disciplinary";
                radTrnStatus.Items.Add(ras5);

                // Reads the stored type and status from the row's DataKeyValues by ItemIndex.
                // TRN_TYPE and TRN_STATUS must be grid data keys. For a missing key the Hashtable
                // returns null, and ToString then throws.
                string _radTrnType = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["TRN_TYPE"].ToString();
                string _radTrnStatus = ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["TRN_STATUS"].ToString();



                // Skips the "0" placeholder and compares the part of each value before its first
                // comma with the stored text. The comparison is exact, so case and trailing spaces
                // count. For example, "Induction Training " contains no comma and must equal the
                // stored value as a whole. The first match is selected; if none matches, nothing
                // is selected.
                foreach (RadComboBoxItem items in radTrnType.Items)
                {
                    if (items.Value == "0")
                    {
                        continue;
                    }
                    if (items.Value.Split(',')[0].Equals(_radTrnType))
                    {
                        items.Selected = true;
                        break;
                    }
                }

                // Same matching rule for status. A stored status outside the four listed texts
                // leaves the combo without a selection.
                foreach (RadComboBoxItem items in radTrnStatus.Items)
                {
                    if (items.Value == "0")
                    {
                        continue;
                    }
                    if (items.Value.Split(',')[0].Equals(_radTrnStatus))
                    {
                        items.Selected = true;
                        break;
                    }
                }

                Label lbl_trnDate = (Label)((GridEditableItem)item)["TrnDate"].FindControl("lbl_trnDate");
                RadDatePicker rad_dtPicketr = (RadDatePicker)((GridEditableItem)item)["TrnDate"].FindControl("rad_dtPicketr");
                // The label text is parsed with Convert.ToDateTime under the current culture. An
                // empty label leaves the picker without a date.
                if (lbl_trnDate.Text != string.Empty) rad_dtPicketr.SelectedDate = Convert.ToDateTime(lbl_trnDate.Text);
            }
        }

        /// <summary>
        /// Dispatches on CommandName using exact, case-sensitive comparison with the names set in
        /// the markup. The checks are separate ifs, but the names are distinct, so at most one
        /// branch runs per command.
        /// </summary>
        protected void raddgv_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    // Holds the business call's return value. Only 1 counts as success; any other
                    // value leaves the message and images unchanged and skips the reload.
                    int id = 0;
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee _objEmp;
                    IEnvelope _env;
                    EmployeeTraningSchema _emptSchema;
                    GridFooterItem _gdvFooterTrain = (GridFooterItem)e.Item;
                    _objEmp = SetupBLFactory.GetEmployee();
                    _env = new Envelope();
                    _emptSchema = new EmployeeTraningSchema();
                    RadDatePicker radDTPICKER = ((RadDatePicker)_gdvFooterTrain["TrnDate"].FindControl("radDTPICKER"));
                    RadComboBox _radYear = ((RadComboBox)_gdvFooterTrain["Trn_Year"].FindControl("ddlAddYear"));
                    RadComboBox _radTrType = ((RadComboBox)_gdvFooterTrain["Trn_Type"].FindControl("ddlAddTransType"));
                    RadComboBox _radTrStatus = ((RadComboBox)_gdvFooterTrain["Trn_status"].FindControl("ddlAddTransStatus"));
                    _emptSchema.EMP_ID = lblEmp_Id.Text;
                    // The new row's sequence number comes from getMaxSeqNo for the employee in
                    // lblEmp_Id and is fetched before the insert.
                    _emptSchema.TRN_SEQNO = _objEmp.getMaxSeqNo(lblEmp_Id.Text);
                    // Date and year are optional. When no date is picked or the year placeholder
                    // is selected, those schema fields are left at their defaults.
                    if(radDTPICKER.SelectedDate.HasValue)
                    {
                        _emptSchema.TRN_DATE =Convert.ToDateTime(radDTPICKER.SelectedDate);
                    }
                    if (_radYear.SelectedIndex >0)
                    {
                        _emptSchema.TRN_YEAR = _radYear.SelectedValue;
                    }
                    // Type and status are mandatory when adding. Index 0 is the placeholder, so
                    // the thrown exception's text goes to the catch below and is shown to the
                    // user.
                    if (_radTrType.SelectedIndex >0)
                    {
                        _emptSchema.TRN_TYPE = _radTrType.SelectedValue;
                    }
                    else
                    {
                        throw new Exception("Please Select Type ");
                    }
                    if (_radTrStatus.SelectedIndex>0)
                    {
                        _emptSchema.TRN_STATUS = _radTrStatus.SelectedValue;
                    }
                    else
                    {
                        throw new Exception("Please Select Status ");
                    }
                    // The schema travels to the business layer as the envelope's master.
                    _env.SetMaster(_emptSchema);
                   id= _objEmp.insertEmployeeTrainning(_env);
                   if (id == 1)
                   {
                       // Reloads the employee's trainings so the new row can appear, then shows
                       // the success image and message.
                       getTraining(lblEmp_Id.Text);
                       imgsuccess.Visible = true;
                       imgerror.Visible = false;
                       Utilities.SetMessage(lblMessage, "Record Saved SuccessFull ... ", MessageType.Information);
                       // Hides the client-side progress indicator. Every branch registers under
                       // the same type and key, so at most one such block is emitted per request.
                       ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                   }
                   
                }
                catch (Exception ex)
                {
                    // On failure the images flip to the error state before the message is chosen.
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // The raw exception text is passed to GetExceptionMessage. When that returns
                    // null, the raw text is shown instead, as in the other catch blocks.
                    string _errMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (_errMsg != null)
                        Utilities.SetMessage(lblMessage, _errMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message,MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            // Inline edit works by toggling visibility inside the row rather than putting the grid
            // into edit mode. The row's IsInEditMode therefore stays false, and its editors keep
            // what the data-bound handler put in them.
            if (e.CommandName.Equals("EditTRN"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdateTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateTrn");
                ImageButton lnkCancelTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelTrn");
                ImageButton lnkEditTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditTrn");
                ImageButton lnkDeleteTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteTrn");
                Label lblTrnSeqNo = (Label)((GridEditableItem)item)["SeqNo"].FindControl("lblTrnSeqNo");
                RadDatePicker rad_dtPicketr = (RadDatePicker)((GridEditableItem)item)["TrnDate"].FindControl("rad_dtPicketr");
                Label lbl_trnDate = (Label)((GridEditableItem)item)["TrnDate"].FindControl("lbl_trnDate");
                Label lbl_trnTrnYear = (Label)((GridEditableItem)item)["Trn_Year"].FindControl("lbl_trnYear");
                RadComboBox ddlEditTransYear = (RadComboBox)((GridEditableItem)item)["Trn_Year"].FindControl("ddlEditTransYear");


                Label lbl_trnType = (Label)((GridEditableItem)item)["Trn_Type"].FindControl("lbl_trntype");
                RadComboBox ddlEditTransType = (RadComboBox)((GridEditableItem)item)["Trn_Type"].FindControl("ddlEditTransType");
                Label lbl_trnTrnStatus = (Label)((GridEditableItem)item)["Trn_status"].FindControl("lbl_trnStatus");
                RadComboBox ddl_EditTrnStatus = (RadComboBox)((GridEditableItem)item)["Trn_status"].FindControl("ddl_EditTrnStatus");
                
                // Hides the read-only labels and the edit and delete buttons, then shows the
                // pickers and the update and cancel buttons. CancelTRN performs exactly the
                // reverse swap.
                lnkEditTrn.Visible = false;
                lnkDeleteTrn.Visible = false;
                lblTrnSeqNo.Visible = false;
                lbl_trnDate.Visible = false;
                lbl_trnTrnYear.Visible = false;
                lbl_trnType.Visible = false;
                lbl_trnTrnStatus.Visible = false;

                lnkUpdateTrn.Visible = true;
                lnkCancelTrn.Visible = true;
                rad_dtPicketr.Visible = true;
                ddlEditTransYear.Visible = true;
                ddlEditTransType.Visible = true;
                ddl_EditTrnStatus.Visible = true;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Restores the read-only view. Nothing is saved, and any changes made in the editors
            // are left in them untouched.
            if (e.CommandName.Equals("CancelTRN"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                ImageButton lnkUpdateTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkUpdateTrn");
                ImageButton lnkCancelTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkCancelTrn");
                ImageButton lnkEditTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkEditTrn");
                ImageButton lnkDeleteTrn = (ImageButton)((GridEditableItem)item)["Action"].FindControl("lnkDeleteTrn");
                Label lblTrnSeqNo = (Label)((GridEditableItem)item)["SeqNo"].FindControl("lblTrnSeqNo");
                RadDatePicker rad_dtPicketr = (RadDatePicker)((GridEditableItem)item)["TrnDate"].FindControl("rad_dtPicketr");
                Label lbl_trnDate = (Label)((GridEditableItem)item)["TrnDate"].FindControl("lbl_trnDate");
                Label lbl_trnTrnYear = (Label)((GridEditableItem)item)["Trn_Year"].FindControl("lbl_trnYear");
                RadComboBox ddlEditTransYear = (RadComboBox)((GridEditableItem)item)["Trn_Year"].FindControl("ddlEditTransYear");


                Label lbl_trnType = (Label)((GridEditableItem)item)["Trn_Type"].FindControl("lbl_trntype");
                RadComboBox ddlEditTransType = (RadComboBox)((GridEditableItem)item)["Trn_Type"].FindControl("ddlEditTransType");
                Label lbl_trnTrnStatus = (Label)((GridEditableItem)item)["Trn_status"].FindControl("lbl_trnStatus");
                RadComboBox ddl_EditTrnStatus = (RadComboBox)((GridEditableItem)item)["Trn_status"].FindControl("ddl_EditTrnStatus");

                lnkEditTrn.Visible = true;
                lnkDeleteTrn.Visible = true;
                lblTrnSeqNo.Visible = true;
                lbl_trnDate.Visible = true;
                lbl_trnTrnYear.Visible = true;
                lbl_trnType.Visible = true;
                lbl_trnTrnStatus.Visible = true;

                lnkUpdateTrn.Visible = false;
                lnkCancelTrn.Visible = false;
                rad_dtPicketr.Visible = false;
                ddlEditTransYear.Visible = false;
                ddlEditTransType.Visible = false;
                ddl_EditTrnStatus.Visible = false;

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }

            // Updates the row identified by the current employee and the row's sequence-number
            // label. Unlike AddNew, type and status are optional here: a placeholder selection
            // simply leaves that field unset.
            if (e.CommandName.Equals("UpdateTRN"))
            {
                try
                {
                    int id = 0;
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee _objEmp;
                    EmployeeTraningSchema _emptSchema;
                    IEnvelope _env;
                    _objEmp = SetupBLFactory.GetEmployee();
                    _emptSchema = new EmployeeTraningSchema();
                    _env = new Envelope();
                    GridDataItem item = (GridDataItem)e.Item;
                    Label lblTrnSeqNo = (Label)((GridEditableItem)item)["SeqNo"].FindControl("lblTrnSeqNo");
                    RadDatePicker rad_dtPicketr = (RadDatePicker)((GridEditableItem)item)["TrnDate"].FindControl("rad_dtPicketr");
                    RadComboBox ddlEditTransYear = (RadComboBox)((GridEditableItem)item)["Trn_Year"].FindControl("ddlEditTransYear");


                    RadComboBox ddlEditTransType = (RadComboBox)((GridEditableItem)item)["Trn_Type"].FindControl("ddlEditTransType");

                    RadComboBox ddl_EditTrnStatus = (RadComboBox)((GridEditableItem)item)["Trn_status"].FindControl("ddl_EditTrnStatus");
                    _emptSchema.EMP_ID = lblEmp_Id.Text;
                    // Convert.ToInt32 throws FormatException on an empty label. The catch below
                    // reports that as an error message.
                    _emptSchema.TRN_SEQNO = Convert.ToInt32(lblTrnSeqNo.Text);
                    if (rad_dtPicketr.SelectedDate.HasValue)
                    {
                        _emptSchema.TRN_DATE = Convert.ToDateTime(rad_dtPicketr.SelectedDate);
                    }
                    // Only values at an index above 0 are copied into the schema. Otherwise the
                    // field keeps its schema default.
                    if (ddlEditTransYear.SelectedIndex > 0)
                    {
                        _emptSchema.TRN_YEAR = ddlEditTransYear.SelectedValue;
                    }
                    if (ddlEditTransType.SelectedIndex > 0)
                    {
                        _emptSchema.TRN_TYPE = ddlEditTransType.SelectedValue;
                    }

                    if (ddl_EditTrnStatus.SelectedIndex > 0)
                    {
                        _emptSchema.TRN_STATUS = ddl_EditTrnStatus.SelectedValue;
                    }
                    _env.SetMaster(_emptSchema);
                    // The edited schema is sent through editEmployeeTrainig. As with add, only a
                    // return of 1 is handled as success.
                    id = _objEmp.editEmployeeTrainig(_env);
                    if (id == 1)
                    {
                        getTraining(lblEmp_Id.Text);
                        // Rebinding after the reload reruns the data-bound handler, which rebuilds
                        // every row's combos and returns rows to the label view.
                        raddgvTraining.DataBind();
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string _errMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (_errMsg != null)
                        Utilities.SetMessage(lblMessage, _errMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message,MessageType.Error);

                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }

            // Deletion takes both the employee id and the sequence number from the row's
            // DataKeyValues rather than from the page's employee label. The reload afterwards
            // still uses lblEmp_Id.
            if (e.CommandName.Equals("DeleteTrn"))
            {
                try
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string empNo = ((System.Collections.Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["EMP_ID"].ToString();
                    string _empTrnSeqNo = ((System.Collections.Hashtable)((GridItem)item).OwnerTableView.DataKeyValues[((GridItem)item).ItemIndex])["TRN_SEQNO"].ToString();
                    TORSADEX.HR.HRIS.SETUP.CORE.IBLEmployee _objEmp = SetupBLFactory.GetEmployee();
                    EmployeeTraningSchema _objSchema = new EmployeeTraningSchema();
                    IEnvelope _enve = new Envelope();
                    _objSchema.EMP_ID = empNo;
                    // An empty sequence-number key leaves TRN_SEQNO at its schema default, and the
                    // delete call still goes ahead.
                    if (_empTrnSeqNo != string.Empty)
                    {
                        _objSchema.TRN_SEQNO = Convert.ToInt32(_empTrnSeqNo);
                    }
                    _enve.SetMaster(_objSchema);
                    // The envelope holding the employee id and sequence number goes to
                    // delteEmpTraining. Only a return of 1 leads to the reload and success
                    // message.
                    int id = _objEmp.delteEmpTraining(_enve);
                    if (id == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        getTraining(lblEmp_Id.Text);
                        raddgvTraining.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Information);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    string _errMsg = Utilities.GetExceptionMessage(ex.Message);
                    if (_errMsg != null)
                        Utilities.SetMessage(lblMessage, _errMsg, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message,MessageType.Error);
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Called when the grid asks for data. It reloads the trainings for the employee in
        /// lblEmp_Id.
        /// </summary>
        protected void raddfv_TrainingNeedSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                getTraining(lblEmp_Id.Text);
            }
            catch (Exception ex)
            {
                // Unlike the command handlers, this path shows ex.Message directly without mapping
                // it and registers no progress-hiding script.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message,MessageType.Error);
            }
        }

        #endregion
        /// <summary>
        /// Sets Empimg for the given employee id and toggles lnkRemove to match. The source depends
        /// on the "imageFromDB" app setting.
        /// </summary>
        private void LoadEmpPicture(string _empId)
        {
            string imgName = _empId + ".JPEG";
            string imgName1 = _empId + ".JPG";
            string imgName1GIF = _empId + ".GIF";
            string imgName1TIFF = _empId + ".TIFF";
            string imgName1PNG = _empId + ".PNG";
            // Any value other than "0" selects the database. If the key is absent, the indexer
            // returns null and ToString throws.
            if (System.Configuration.ConfigurationManager.AppSettings["imageFromDB"].ToString() != "0")
            {
                TORSADEX.HR.HRIS.ESS.CORE.IBLSaveDB _objSaveDb;
                TORSADEX.HR.HRIS.ESS.CORE.BindImageDBSchema _objSchema;
            TORSADEX.HR.HRIS.CORE.IEnvelope _objResult;
                 _objSaveDb = TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC.EssBLFactory.GetsaveDb();
                _objSchema=new ESS.CORE.BindImageDBSchema();
                _objSchema.ei_semployee=_empId;
                _objResult=new Envelope();
                _objResult.SetMaster(_objSchema);
                
                // Looks up the stored image by employee id through the ESS save-DB business
                // object. The envelope's master is read as a DataSet.
                DataSet dsResult=(DataSet)_objSaveDb.GetByID(_objResult).GetMaster();

                // With no DataSet or no rows, neither Empimg nor lnkRemove is changed, so they
                // keep their earlier state.
                if (dsResult != null && dsResult.Tables[0].Rows.Count>0)
                {
                    if (dsResult.Tables[0].Rows[0]["ei_bimage"] != DBNull.Value)
                    {

                        Byte[] imgBinData = (Byte[])dsResult.Tables[0].Rows[0]["ei_bimage"];
                        // The bytes are embedded inline as base64, and the data URL always
                        // declares image/png. lnkRemove is left as it was in this branch.
                        string imageUrl = Convert.ToBase64String(imgBinData, 0, imgBinData.Length);
                        Empimg.ImageUrl = "data:image/png;base64," + imageUrl;
                    }
                    else
                    {
                        // A null image column shows the default profile picture and hides the
                        // remove link.
                        Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
                        lnkRemove.Visible = false;

                    }
                }
            }
            else
            {
                #region read from filesystem
                // Probes ~/Ess/EmpImages for the id with the extensions .JPEG, .JPG, .GIF, .TIFF
                // and .PNG, in that order, and the first existing file wins. For example, if both
                // ID.JPG and ID.PNG exist, the .JPG file is shown. Whether a file with a lowercase
                // extension matches depends on the file system's case rules.
                if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + imgName)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + imgName;
                    // A found file makes the remove link visible, so the user can clear the photo.
                    lnkRemove.Visible = true;
                }
                else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + imgName1)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + imgName1;
                    lnkRemove.Visible = true;
                }
                else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + imgName1GIF)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + imgName1GIF;
                    lnkRemove.Visible = true;
                }
                else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + imgName1TIFF)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + imgName1TIFF;
                    lnkRemove.Visible = true;
                }
                else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + imgName1PNG)))
                {
                    Empimg.ImageUrl = "~/Ess/EmpImages/" + imgName1PNG;
                    lnkRemove.Visible = true;
                }
                else
                {
                    // No file matched any extension, so the default picture is shown and there is
                    // nothing to remove.
                    Empimg.ImageUrl = "~/Images/unknowndefaultProfile.jpg";
                    lnkRemove.Visible = false;
                }
                #endregion
            }
        }
    }
}
