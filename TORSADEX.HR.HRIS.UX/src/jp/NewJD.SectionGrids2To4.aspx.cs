/*
 * Handles the add, edit, delete and cancel commands of the job description section grids 2 to 4,
 * and loads rows for grids 3, 4 and 5. All of them work on the job description whose identifier is
 * in lblJDID. Each write handler first clears the shared status area (lblMessage, imgsuccess,
 * imgerror). It then copies the grid's values into a JDSectionDetailSchema, wraps it in an
 * Envelope and passes it to the business object from ProfileBLFactory.GetJDSection. A business
 * call result of exactly 1 shows a success message, and an exception shows its own message as an
 * error. The three grid regions differ only in the grid number they pass to getJDSectionID,
 * FillGrid or GetJDSectionBySorOrder, and in the grid, label and column controls they use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using System.Data.SqlClient;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {       
        #region Grid 2

        /// <summary>
        /// Deletes one section detail row of grid 2, identified by its JDSECTIONDETAIL_ID data key
        /// together with the current job description. This handler does not rebind the grid and
        /// does not send the progress script.
        /// </summary>
        protected void gvJDSection2_DeleteCommand(Object source, GridCommandEventArgs e)
        {

            // The status area is reset first so that a message from an earlier action never
            // carries over. If the result is not 1 and nothing throws, the page ends with an empty
            // message and both images hidden.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            GridDataItem item = (GridDataItem)e.Item;
            // The key is read from DataKeyValues at the clicked item's index, so
            // JDSECTIONDETAIL_ID must be one of the grid's data key names. This lookup sits before
            // the try, so an exception here does not reach lblMessage.
            String id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();

            IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
            IEnvelope envelope = new Envelope();
            JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();

            try
            {
                // int.Parse turns a key such as "17" into 17. A non-numeric key throws
                // FormatException, which the catch below reports as a delete failure.
                objJDSchema.JDSectionDetailID = int.Parse(id);
                objJDSchema.JobDescriptionID = lblJDID.Text;
                envelope.SetMaster(objJDSchema);
                // Only a return of exactly 1 counts as success. Zero or any other value leaves the
                // status as it was cleared at the top of the handler.
                int result = objJDSection.RemoveJDSectionDetail(envelope);

                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", CORE.MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;                                    
                }

            }
            catch (Exception ex)
            {
                // The exception text is shown to the user after the fixed prefix, so any
                // business-layer failure message ends up on the page.
                Utilities.SetMessage(lblMessage, "Unable to Delete JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;                
            }
        }

        /// <summary>
        /// Runs for every command grid 2 raises, so the status reset happens even for commands
        /// other than AddNew. Only AddNew inserts a row. The new row's values come from text boxes
        /// in the grid footer.
        /// </summary>
        protected void gvJDSection2_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    // The direct cast expects AddNew to be raised from the footer. From any other
                    // item type it throws InvalidCastException, which the catch shows as an insert
                    // failure.
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    // Each text box is found in two steps: the cell by its column unique name,
                    // then the control by its ID inside that cell. The second description lives in
                    // the column named DESCRIPTION.
                    TextBox txtDescription = (TextBox)footerItem["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Add");
                    TextBox txtDescription2 = (TextBox)footerItem["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Add");

                    IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
                    JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();
                    IEnvelope envelope = new Envelope();
                    int result = 0;

                    objJDSchema.JobDescriptionID = lblJDID.Text;
                    // The new detail's identifier is whatever getMaxJDSection returns. It is set
                    // before validation, so validateSectionDetail sees a fully filled schema.
                    objJDSchema.JDSectionDetailID = getMaxJDSection();
                    objJDSchema.JDSectionDetailDescription1 = txtDescription.Text;
                    objJDSchema.JDSectionDetailDescription2 = txtDescription2.Text;
                    // The argument 2 ties the row to grid 2's section. FillGrid below uses the
                    // same number, so the saved row appears in the grid it was added from.
                    objJDSchema.JDSectionID = getJDSectionID(2);

                    // Validation runs after the schema is filled and before anything is sent,
                    // using grid 2's column title labels and SectionGrid2Col2. If it throws, the
                    // insert is skipped and its message reaches the user through the catch.
                    validateSectionDetail(objJDSchema, lblColumn1Title2, lblColumn2Title2, SectionGrid2Col2);

                    envelope.SetMaster(objJDSchema);
                    result = objJDSection.InsertJDSectionDetail(envelope);

                    if (result == 1)
                    {
                        // FillGrid loads section 2's data for the current job description, and
                        // DataBind then renders it, so the new row shows in the same response.
                        FillGrid(2, gvJDSection2, lblJDID.Text);
                        gvJDSection2.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", CORE.MessageType.Information);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // Every handler registers this script under the same key and type, and
                        // ASP.NET emits only one block per key and type in a response. The script
                        // calls $.hideprogress() in the browser. It is not sent when the insert
                        // returns something other than 1 without throwing.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);

                    }
                }
                catch (Exception ex)
                {
                    // Reached by a failed cast, a validation exception or a business-layer
                    // exception. The progress script is still sent so the client indicator does
                    // not stay on.
                    Utilities.SetMessage(lblMessage, "Unable to insert JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Saves an edited row of grid 2. The key comes from DataKeyValues, the new text from the
        /// edit-mode text boxes (Edit suffix) and the section from getJDSectionID(2). Unlike the
        /// insert path, it calls neither FillGrid nor DataBind.
        /// </summary>
        protected void gvJDSection2_UpdateCommand(object source, GridCommandEventArgs e)
        {            
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            // The row key and both text boxes are read before the try block, so exceptions from
            // these lookups skip the on-page error message.
            GridEditableItem item = e.Item as GridEditableItem;
            String id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();
            TextBox txtDescription = (TextBox)item["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Edit");
            TextBox txtDescription2 = (TextBox)item["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Edit");

            try
            {
                IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
                JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();
                IEnvelope envelope = new Envelope();
                int result = 0;

                objJDSchema.JobDescriptionID = lblJDID.Text;
                // The row keeps its existing identifier. Only its descriptions and section link
                // are sent again.
                objJDSchema.JDSectionDetailID = int.Parse(id);
                objJDSchema.JDSectionDetailDescription1 = txtDescription.Text;
                objJDSchema.JDSectionDetailDescription2 = txtDescription2.Text;
                objJDSchema.JDSectionID = getJDSectionID(2);

                // This is the same validation as on insert, with the same grid 2 labels and column
                // control, so edited rows follow the same rules as new ones.
                validateSectionDetail(objJDSchema, lblColumn1Title2, lblColumn2Title2, SectionGrid2Col2);

                envelope.SetMaster(objJDSchema);
                // EditJDSectionDetail must return exactly 1 for the success message. Any other
                // value leaves the status area cleared and sends no progress script.
                result = objJDSection.EditJDSectionDetail(envelope);

                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", CORE.MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to update JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// The grid itself switches the row to edit mode. This handler only sends the
        /// $.hideprogress() script, and only when the command name equals "Edit" (ordinal,
        /// case-sensitive comparison).
        /// </summary>
        protected void gvJDSection2_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Mirrors the edit handler for the "Cancel" command, so the client progress indicator is
        /// also hidden when editing is abandoned.
        /// </summary>
        protected void gvJDSection2_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        #endregion

        #region Grid 3

        /// <summary>
        /// Supplies grid 3's rows when the grid asks for them. The business object returns an
        /// envelope for sort order 3 of the current job description, and the first table of its
        /// DataSet becomes the data source. RadGrid binds after this event, so no DataBind call is
        /// needed here.
        /// </summary>
        protected void gvJDSection3_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            IBLJDSection objBLJDSection = ProfileBLFactory.GetJDSection();
            // This Envelope is replaced by the one returned on the next line.
            IEnvelope objEnvelope = new Envelope();

            objEnvelope = objBLJDSection.GetJDSectionBySorOrder(3, true, lblJDID.Text);
            // The cast throws InvalidCastException if the master is not a DataSet, and Tables[0]
            // needs the DataSet to hold at least one table.
            DataSet ds = (DataSet)objEnvelope.GetMaster();
            gvJDSection3.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Uses the same delete flow as grid 2: the detail key and the job description identifier
        /// alone name the row, so no section number is passed.
        /// </summary>
        protected void gvJDSection3_DeleteCommand(Object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            GridDataItem item = (GridDataItem)e.Item;
            String id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();

            IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
            IEnvelope envelope = new Envelope();
            JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();

            try
            {
                // For example, a key of "42" becomes 42. The parse runs inside the try, so a
                // malformed key is reported as "Unable to Delete JD Section".
                objJDSchema.JDSectionDetailID = int.Parse(id);
                objJDSchema.JobDescriptionID = lblJDID.Text;
                envelope.SetMaster(objJDSchema);
                int result = objJDSection.RemoveJDSectionDetail(envelope);

                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", CORE.MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;                    
                }

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to Delete JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;                
            }
        }

        /// <summary>
        /// Insert for grid 3. The footer text box IDs are the same as grid 2's, but the section
        /// number, validation labels, column control and refill target all belong to grid 3.
        /// </summary>
        protected void gvJDSection3_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    TextBox txtDescription = (TextBox)footerItem["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Add");
                    TextBox txtDescription2 = (TextBox)footerItem["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Add");

                    IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
                    JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();
                    IEnvelope envelope = new Envelope();
                    int result = 0;

                    objJDSchema.JobDescriptionID = lblJDID.Text;
                    objJDSchema.JDSectionDetailID = getMaxJDSection();
                    objJDSchema.JDSectionDetailDescription1 = txtDescription.Text;
                    objJDSchema.JDSectionDetailDescription2 = txtDescription2.Text;
                    // The number here must match the one passed to FillGrid below. Otherwise the
                    // row would be saved under one section and the refill would show another.
                    objJDSchema.JDSectionID = getJDSectionID(3);

                    // Grid 3's own title labels and SectionGrid3Col2 are passed, so validation
                    // applies the rules for this grid's columns.
                    validateSectionDetail(objJDSchema, lblColumn1Title3, lblColumn2Title3, SectionGrid3Col2);

                    envelope.SetMaster(objJDSchema);
                    result = objJDSection.InsertJDSectionDetail(envelope);

                    if (result == 1)
                    {
                        // Refills grid 3 from section 3 and binds it, so the added row is visible
                        // at once.
                        FillGrid(3, gvJDSection3, lblJDID.Text);
                        gvJDSection3.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", CORE.MessageType.Information);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, "Unable to insert JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Edit for grid 3, using section number 3 and grid 3's validation controls. The handler
        /// does not rebind the grid after saving.
        /// </summary>
        protected void gvJDSection3_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            GridEditableItem item = e.Item as GridEditableItem;
            String id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();
            TextBox txtDescription = (TextBox)item["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Edit");
            TextBox txtDescription2 = (TextBox)item["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Edit");

            try
            {
                IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
                JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();
                IEnvelope envelope = new Envelope();
                int result = 0;

                objJDSchema.JobDescriptionID = lblJDID.Text;
                objJDSchema.JDSectionDetailID = int.Parse(id);
                objJDSchema.JDSectionDetailDescription1 = txtDescription.Text;
                objJDSchema.JDSectionDetailDescription2 = txtDescription2.Text;
                // The section is looked up again rather than read from the row, so an edited row
                // is always saved under grid 3's section.
                objJDSchema.JDSectionID = getJDSectionID(3);

                validateSectionDetail(objJDSchema, lblColumn1Title3, lblColumn2Title3, SectionGrid3Col2);

                envelope.SetMaster(objJDSchema);
                result = objJDSection.EditJDSectionDetail(envelope);

                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", CORE.MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to update JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Hides the client progress indicator when a grid 3 row enters edit mode.
        /// </summary>
        protected void gvJDSection3_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Hides the client progress indicator when editing in grid 3 is cancelled.
        /// </summary>
        protected void gvJDSection3_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        #endregion

        #region Grid 4

        /// <summary>
        /// Supplies grid 4's rows from sort order 4 of the job description in lblJDID, using the
        /// first table of the returned DataSet.
        /// </summary>
        protected void gvJDSection4_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            IBLJDSection objBLJDSection = ProfileBLFactory.GetJDSection();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope = objBLJDSection.GetJDSectionBySorOrder(4, true, lblJDID.Text);
            DataSet ds = (DataSet)objEnvelope.GetMaster();
            gvJDSection4.DataSource = ds.Tables[0];
        }

        /// <summary>
        /// Delete for grid 4. The data key must be an integer string, because int.Parse runs inside
        /// the try and a parse failure is shown as a delete error.
        /// </summary>
        protected void gvJDSection4_DeleteCommand(Object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            GridDataItem item = (GridDataItem)e.Item;
            String id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();

            IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
            IEnvelope envelope = new Envelope();
            JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();

            try
            {
                objJDSchema.JDSectionDetailID = int.Parse(id);
                objJDSchema.JobDescriptionID = lblJDID.Text;
                envelope.SetMaster(objJDSchema);
                int result = objJDSection.RemoveJDSectionDetail(envelope);

                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", CORE.MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to Delete JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Insert for grid 4, using section number 4 throughout, with grid 4's title labels and
        /// SectionGrid4Col2 for validation.
        /// </summary>
        protected void gvJDSection4_ItemCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);
            if (e.CommandName.Equals("AddNew"))
            {
                try
                {
                    GridFooterItem footerItem = (GridFooterItem)e.Item;

                    TextBox txtDescription = (TextBox)footerItem["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Add");
                    TextBox txtDescription2 = (TextBox)footerItem["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Add");

                    IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
                    JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();
                    IEnvelope envelope = new Envelope();
                    int result = 0;

                    objJDSchema.JobDescriptionID = lblJDID.Text;
                    objJDSchema.JDSectionDetailID = getMaxJDSection();
                    objJDSchema.JDSectionDetailDescription1 = txtDescription.Text;
                    objJDSchema.JDSectionDetailDescription2 = txtDescription2.Text;
                    // For example, AddNew in grid 4 with descriptions "A" and "B" builds a schema
                    // with section getJDSectionID(4), validates it and inserts it. A result of 1
                    // then refills grid 4 through FillGrid(4, gvJDSection4, ...).
                    objJDSchema.JDSectionID = getJDSectionID(4);

                    validateSectionDetail(objJDSchema, lblColumn1Title4, lblColumn2Title4, SectionGrid4Col2);

                    envelope.SetMaster(objJDSchema);
                    result = objJDSection.InsertJDSectionDetail(envelope);

                    if (result == 1)
                    {
                        // The refill and bind happen only after a successful insert. A failed
                        // insert leaves the grid as it was.
                        FillGrid(4, gvJDSection4, lblJDID.Text);
                        gvJDSection4.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", CORE.MessageType.Information);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);                        
                    }
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(lblMessage, "Unable to insert JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
        }

        /// <summary>
        /// Edit for grid 4 with section number 4. It follows the same flow and the same
        /// result-equals-1 rule as the edit handlers of grids 2 and 3.
        /// </summary>
        protected void gvJDSection4_UpdateCommand(object source, GridCommandEventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", CORE.MessageType.Success);

            GridEditableItem item = e.Item as GridEditableItem;
            String id = item.OwnerTableView.DataKeyValues[item.ItemIndex]["JDSECTIONDETAIL_ID"].ToString();
            TextBox txtDescription = (TextBox)item["JDSECTIONDETAIL_DESCRIPTION1"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION1Edit");
            TextBox txtDescription2 = (TextBox)item["DESCRIPTION"].FindControl("txtJDSECTIONDETAIL_DESCRIPTION2Edit");

            try
            {
                IBLJDSection objJDSection = ProfileBLFactory.GetJDSection();
                JDSectionDetailSchema objJDSchema = new JDSectionDetailSchema();
                IEnvelope envelope = new Envelope();
                int result = 0;

                objJDSchema.JobDescriptionID = lblJDID.Text;
                objJDSchema.JDSectionDetailID = int.Parse(id);
                objJDSchema.JDSectionDetailDescription1 = txtDescription.Text;
                objJDSchema.JDSectionDetailDescription2 = txtDescription2.Text;
                objJDSchema.JDSectionID = getJDSectionID(4);

                // If validation throws, EditJDSectionDetail is never called, and the catch shows
                // the reason and hides the progress indicator.
                validateSectionDetail(objJDSchema, lblColumn1Title4, lblColumn2Title4, SectionGrid4Col2);

                envelope.SetMaster(objJDSchema);
                result = objJDSection.EditJDSectionDetail(envelope);

                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Updated Successfully", CORE.MessageType.Information);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, "Unable to update JD Section. Reason: " + ex.Message, CORE.MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Hides the client progress indicator when a grid 4 row enters edit mode.
        /// </summary>
        protected void gvJDSection4_EditCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Edit"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        /// <summary>
        /// Hides the client progress indicator when editing in grid 4 is cancelled.
        /// </summary>
        protected void gvJDSection4_CancelCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("Cancel"))
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeRemoveToolTip", "$.hideprogress();", true);
            }
        }

        #endregion

        /// <summary>
        /// Supplies grid 5's rows from sort order 5 of the current job description, in the same way
        /// as grids 3 and 4. Only the data source is set here, and binding is left to the grid.
        /// </summary>
        protected void gvJDSection5_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            IBLJDSection objBLJDSection = ProfileBLFactory.GetJDSection();
            IEnvelope objEnvelope = new Envelope();

            objEnvelope = objBLJDSection.GetJDSectionBySorOrder(5, true, lblJDID.Text);
            DataSet ds = (DataSet)objEnvelope.GetMaster();
            gvJDSection5.DataSource = ds.Tables[0];
        }
    }
}
