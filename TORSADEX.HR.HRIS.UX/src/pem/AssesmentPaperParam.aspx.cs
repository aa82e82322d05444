/*
 * Maintains the assessment parameters of one paper section in an editable Telerik grid. The
 * section id and paper title come from the query string; the grid reads the section's rows through
 * the performance business layer, and the insert, update and delete grid commands write single
 * rows back through the same layer. Each command reports its outcome in lblMessage with a success
 * or error image, cutting exception text to 60 characters. Page_Load only sets the title on the
 * first request, and the grid fetches its own rows through RadGrid1_NeedDataSource.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using System.Data;


namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class AssessmentPaperParam : BaseClass
    {
        #region Public
        /// <summary>
        /// Application root path, resolved from ~ when the page instance is created.
        /// </summary>
        string root = VirtualPathUtility.ToAbsolute("~");
        #endregion

        #region Events
        #region PageEvents
        /// <summary>
        /// Clears the images and message on every request. On the first request the page title gets
        /// the HTML-encoded Title query value and the title text box gets the raw value.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);  

            if (!this.Page.IsPostBack)
            {
                string paperTitle = Request.QueryString["Title"];
                Title = HttpUtility.HtmlEncode(paperTitle);
                txtAssessmentPaperTitle.Text = paperTitle;
            }
        }
        #endregion

        #region Buttons Events

        #endregion

        #region Grid Events

        #endregion

        #region List Events

        #endregion

        #region Functions
        #region Populate DropDown
        #endregion
        #region Searches
        #endregion

        #region Populate Grid
        /// <summary>
        /// Passes the SectionId query string as is to GetPaperParamBySection and returns its master
        /// object cast to DataSet; the cast throws if the result is another type.
        /// </summary>
        private DataSet BindData()
        {
            IBLAssessmentPaperParam objDoc = PerformanceBLFactory.GetAssessmentPaperParam();
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(Request.QueryString["SectionId"]);
                
            return (DataSet)objDoc.GetPaperParamBySection(envelope).GetMaster();
        }
        #endregion
        #endregion



        #region Data Grid Event

        #endregion 
        #endregion

        /// <summary>
        /// Supplies the grid's rows from BindData each time the grid asks for data, so this page
        /// never calls DataBind itself.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            RadGrid1.DataSource=BindData();
        }
        
        protected void RadGrid1_InsertCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                GridDataInsertItem item = (GridDataInsertItem)e.Item;
                TextBox txtTitle = item["AstPprParm_TITLE"].Controls[0] as TextBox;
                TextBox txtWeightage = item["AstPprParm_Weightage"].Controls[0] as TextBox;
                IBLOperations objBL = PerformanceBLFactory.GetAssessmentPaperParam();
                AssessmentPaperParamSchema objDB = new AssessmentPaperParamSchema();
                IEnvelope objEnvelope = new Envelope();
                // The code is the next id with a zero prefix, left-padded to at least four
                // characters: id 7 gives 07 then 0007, id 123 gives 0123, and id 12345 gives
                // 012345 unpadded.
                objDB.PaperParamId = CommonMethods.getmaxidPaperParam();
                string CompID = "0" + objDB.PaperParamId;
                while (CompID.Length < 4)
                {
                    if (CompID.Length < 4)
                        CompID = "0" + CompID;
                }
                objDB.paramCode = CompID;
                objDB.ParamTitle = txtTitle.Text;
                // A blank weightage is stored as 0 and also written back to the text box.
                if (txtWeightage.Text == "" || txtWeightage.Text == null)
                {
                    txtWeightage.Text = "0";
                    objDB.Weightage =  "0";
                }
                else
                    objDB.Weightage = txtWeightage.Text;
                // The title doubles as the description, the link is empty, and the company id is
                // fixed at 1.
                objDB.ParamDescription = txtTitle.Text;
                objDB.ParamLink = "";
                objDB.CompanyID = "1";
                // Convert.ToInt32 gives 0 for a missing SectionId and throws for a non-numeric
                // one.
                objDB.SectionId = Convert.ToInt32(Request.QueryString["SectionId"]);
                objEnvelope.SetMaster(objDB);

                Int32 result = 0;
                Int32 TotalWeightage = 0;
                if (TotalWeightage <= 100)
                {
                    result = objBL.Insert(objEnvelope);
                }
                else 
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(this.lblMessage, "Total weightage shouldn't be greater than 100", MessageType.Error);
                }
                // Only a return of 1 from Insert is reported as success; any other value leaves
                // the message that Page_Load cleared.
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", MessageType.Success);
                }

                
                
            }
            catch (Exception ex)
            {
                // Exception text of 60 or more characters is cut to its first 60 characters.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message.Substring(0, 60), MessageType.Error);

                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message.ToString(), MessageType.Error);

                }            }
        }

        /// <summary>
        /// Handles only the Delete command: the row's AstPprParm_Id data key is read by item index
        /// and passed as a string to Remove, and a return of 1 shows the success message. The grid
        /// must list AstPprParm_Id in its data key names for this lookup to work.
        /// </summary>
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Delete")
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    int id = Convert.ToInt32(item.OwnerTableView.DataKeyValues[item.ItemIndex]["AstPprParm_Id"]);
                    IBLOperations objBL = PerformanceBLFactory.GetAssessmentPaperParam();
                    IEnvelope objEnvelope = new Envelope();
                    objEnvelope.SetMaster(id.ToString());
                    Int32 flag = 0;
                        flag = objBL.Remove(objEnvelope);
                        if (flag == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", MessageType.Success);
                        }          

                }
            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message.Substring(0, 60), MessageType.Error);

                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message.ToString(), MessageType.Error);

                }
            }
        }

        /// <summary>
        /// Unlike insert, the id comes from the row's AstPprParm_Id edit box, so that column must
        /// render a text box in edit mode; code, description and link are not set here. A blank
        /// weightage becomes 0 as on insert.
        /// </summary>
        protected void RadGrid1_UpdateCommand(object source, GridCommandEventArgs e)
        {

            try
            {

                GridEditableItem item = (GridEditableItem)e.Item;
                TextBox txtId = item["AstPprParm_Id"].Controls[0] as TextBox;
                TextBox txtTitle = item["AstPprParm_TITLE"].Controls[0] as TextBox;
                TextBox txtWeightage = item["AstPprParm_Weightage"].Controls[0] as TextBox;
                IBLOperations objBL = PerformanceBLFactory.GetAssessmentPaperParam();
                AssessmentPaperParamSchema objDB = new AssessmentPaperParamSchema();
                IEnvelope objEnvelope = new Envelope();
                objDB.PaperParamId = txtId.Text;
                objDB.ParamTitle = txtTitle.Text;
                if (txtWeightage.Text == "" || txtWeightage.Text == null)
                {
                    txtWeightage.Text = "0";
                    objDB.Weightage = "0";
                }
                else
                    objDB.Weightage = txtWeightage.Text;
                
                objDB.CompanyID = "1";
                objDB.SectionId = Convert.ToInt32(Request.QueryString["SectionId"]);
                objEnvelope.SetMaster(objDB);

                Int32 result = 0;
                Int32 TotalWeightage = 0;

                if (TotalWeightage <= 100)
                {
                    // Only a return of 1 from Edit is reported as success.
                    result = objBL.Edit(objEnvelope);
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(this.lblMessage, "Total weightage shouldn't be greater than 100", MessageType.Error);
                }
                if (result == 1)
                {
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", MessageType.Success);
                }

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message.Substring(0, 60), MessageType.Error);

                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message.ToString(), MessageType.Error);

                }
            }
        }

        /// <summary>
        /// Stretches the title editor to the full cell width, both in the insert row and in a data
        /// row being edited.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object source, GridItemEventArgs e) 
        { 
            if (e.Item.OwnerTableView.IsItemInserted && e.Item is GridDataInsertItem)
            {
                ((TextBox)(e.Item as GridEditableItem)["AstPprParm_TITLE"].Controls[0]).Width = Unit.Percentage(100);

            }
            else if (e.Item is GridDataItem && e.Item.IsInEditMode)
            {
                ((TextBox)(e.Item as GridEditableItem)["AstPprParm_TITLE"].Controls[0]).Width = Unit.Percentage(100);
                
            }
        }
     
    }
}
