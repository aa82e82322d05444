/*
 * Lets a user view and change the attribute selection criteria of one report template, identified
 * by the "id" query value. On the first request the page reads the template's title and entity. It
 * then builds a tree of that entity's attributes and binds a grid of the template's existing
 * criteria. Adding uses the selected tree node as the attribute, and the grid's delete, edit,
 * update and cancel commands change or reload existing rows. ViewState carries the entity ID
 * between requests, and clicking a child node replaces it with its parent's value, so later
 * inserts use the entity that the chosen attribute belongs to.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX.csp
{
    /// <summary>
    /// Page state kept across postbacks lives in ViewState: "EntityID" is the entity whose
    /// attributes the tree shows and new criteria are saved under, and "AATID" is the key of the
    /// grid row being edited.
    /// </summary>
    public class Attributes : BaseClass
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.TextBox txtTemplateTitle;
        protected Telerik.Web.UI.RadTreeView trEntities;
        protected System.Web.UI.WebControls.Button btnInsertAttribute;
        protected Telerik.Web.UI.RadGrid grdAttributes;

        #region PageEvents
        protected void Page_Load(object sender, EventArgs e)
        {
            // The images and message are reset on every request, so a status shown after one
            // action disappears on the next postback unless that action sets it again.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            // Nothing is rebuilt on postback; the tree and grid keep the contents the controls
            // carried over from the previous request.
            if (IsPostBack)
            {
            }
            else
            {
                try
                {
                    // The order matters: SetTemplateTitle stores EntityID in ViewState, and
                    // LoadTree reads it first, falling back to the query string only when it is
                    // missing.
                    SetTemplateTitle();
                    LoadTree();
                    LoadAttributeGrid();
                }
                catch (Exception ex)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    // Long messages are cut to their first 60 characters; for example, a
                    // 75-character message shows characters 0 to 59. Because trimming only
                    // shortens the text, the Substring call on the untrimmed message always has at
                    // least 60 characters to read.
                    if (ex.Message.Trim().ToString().Length >= 60)
                    {
                        Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                    }
                    else Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }

        private void SetTemplateTitle()
        {
            IBLReportTemplate objBL = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope envlp = new Envelope();
            // A missing "id" becomes "0", so the lookup runs for template 0 rather than failing.
            envlp.SetMaster((Request.QueryString["id"] == null ? "0" : Request.QueryString["id"].ToString()));
            DataSet ds = objBL.GetByID(envlp).GetMaster() as DataSet;
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                txtTemplateTitle.Text = ds.Tables[0].Rows[0]["Tmplt_Title"].ToString();
                // EntityID is stored only when a template row is found; otherwise LoadTree falls
                // back to the "EntityID" query value, or to an empty string.
                ViewState["EntityID"] = ds.Tables[0].Rows[0]["Entity_Id"].ToString();
            }

        }

        private void LoadTree()
        {
            IBLEntities objBL = CorespondenceBLFactory.GetEntities() as IBLEntities;
            IEnvelope envlp = new Envelope();
            // The entity is chosen in this order: ViewState, then the "EntityID" query value, then
            // an empty string.
            envlp.SetMaster((ViewState["EntityID"] != null ? ViewState["EntityID"].ToString() : Request.QueryString["EntityID"] == null ? "" : Request.QueryString["EntityID"].ToString()));
            DataSet ds = objBL.GetByID(envlp).GetMaster() as DataSet;
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                
                string strUseDefaultAAT = (ds.Tables[0].Rows[0].IsNull("ENTITY_USEDEFAULTAAT") ? "" : ds.Tables[0].Rows[0]["ENTITY_USEDEFAULTAAT"].ToString());
                // When ENTITY_USEDEFAULTAAT is "1", attributes come from the template store by
                // entity ID. Any other value, including null, takes the external-source branch
                // below.
                if (strUseDefaultAAT == "1")
                {
                    IBLReportTemplate objReportTemplate = CorespondenceBLFactory.GetReportTemplate();
                    envlp.SetMaster((ViewState["EntityID"] != null ? ViewState["EntityID"].ToString() : Request.QueryString["EntityID"] == null ? "" : Request.QueryString["EntityID"].ToString()));
                    DataSet dsa = (DataSet)objReportTemplate.GetAttributesByEntityID(envlp).GetMaster();

                    // Removing index 0 once for each node counted at the start empties the tree
                    // before it is rebuilt, so reloading never duplicates the root.
                    int nodeCount = trEntities.Nodes.Count;
                    for (int count = 0; count < nodeCount; count++)
                    {
                        trEntities.Nodes.RemoveAt(0);
                    }
                    RadTreeNode node = new RadTreeNode();
                    node.Text = ds.Tables[0].Rows[0]["ENTITY_TITLE"].ToString();
                    node.Value = ds.Tables[0].Rows[0]["ENTITY_ID"].ToString();


                    // The foreach evaluates dsa.Tables[0].Rows once, so reassigning dsa inside the
                    // loop for an embedded entity does not change which rows are walked here.
                    foreach (DataRow dr in dsa.Tables[0].Rows)
                    {
                        RadTreeNode nodeAAT = new RadTreeNode();

                        nodeAAT.Text = dr["AAT_TITLE"].ToString();
                        nodeAAT.Value = dr["AAT_ID"].ToString();

                        // A row counts as embedded only when AAT_ISEMBEDDED is "1" and
                        // AAT_EMBEDDEDENTITY is neither empty nor "0". An empty value is mapped to
                        // "0" so both cases fail the same test.
                        if (dr["AAT_ISEMBEDDED"].ToString() == "1" && (string.IsNullOrEmpty(dr["AAT_EMBEDDEDENTITY"].ToString()) ? "0" : dr["AAT_EMBEDDEDENTITY"].ToString()) != "0")
                        {
                            string strEntityID = dr["AAT_EMBEDDEDENTITY"].ToString();
                            // For embedded rows the node's value becomes the embedded entity's ID
                            // rather than the attribute ID. Its children hold attribute IDs, and
                            // clicking one puts this entity ID into EntityID.
                            nodeAAT.Value = dr["AAT_EMBEDDEDENTITY"].ToString();
                            envlp.SetMaster(strEntityID);
                            dsa = objReportTemplate.GetAttributesByEntityID(envlp).GetMaster() as DataSet;
                            foreach (DataRow dr2 in dsa.Tables[0].Rows)
                            {
                                RadTreeNode nodeSubAAT = new RadTreeNode();
                                nodeSubAAT.Text = dr2["AAT_TITLE"].ToString();
                                nodeSubAAT.Value = dr2["AAT_ID"].ToString();
                                nodeAAT.Nodes.Add(nodeSubAAT);
                            }
                        }

                        node.Nodes.Add(nodeAAT);
                    }
                    trEntities.Nodes.Add(node);
                }
                else
                {
                    // The attribute list here comes from a custom selection built from the
                    // entity's external source and its title expression, with the entity's key
                    // columns appended. This branch builds only one level under the root.
                    string strExternalAAT = (ds.Tables[0].Rows[0].IsNull("Entity_ExternalAAT") ? "" : ds.Tables[0].Rows[0]["Entity_ExternalAAT"].ToString());
                    string strAATTitle = (ds.Tables[0].Rows[0].IsNull("Entity_AATTitle") ? "" : ds.Tables[0].Rows[0]["Entity_AATTitle"].ToString());
                    IBLEntities objEntitiesBL = objBL;
                    // The entity ID is converted with Convert.ToInt16. A non-numeric value or one
                    // above 32767 throws, and Page_Load's catch reports it.
                    string strPKComma = objEntitiesBL.GetPKColumns((ViewState["EntityID"] == null ? (Request.QueryString["EntityID"] != null ? Convert.ToInt16(Request.QueryString["EntityID"].ToString()) : 0) : Convert.ToInt16(ViewState["EntityID"].ToString())), 1, 1);

                    // The rows returned must have AAT_TITLE and AAT_ID columns, because each row
                    // becomes one child node.
                    DataSet dsa = objBL.GetCustomSelection(strExternalAAT, strAATTitle + strPKComma).GetMaster() as DataSet;
                    int nodeCount = trEntities.Nodes.Count;
                    for (int count = 0; count < nodeCount; count++)
                    {
                        trEntities.Nodes.RemoveAt(0);
                    }
                    RadTreeNode node = new RadTreeNode();
                    node.Text = ds.Tables[0].Rows[0]["ENTITY_TITLE"].ToString();
                    node.Value = ds.Tables[0].Rows[0]["ENTITY_ID"].ToString();

                    foreach (DataRow dr in dsa.Tables[0].Rows)
                    {
                        RadTreeNode nodeAAT = new RadTreeNode();

                        nodeAAT.Text = dr["AAT_TITLE"].ToString();
                        nodeAAT.Value = dr["AAT_ID"].ToString();

                        node.Nodes.Add(nodeAAT);
                    }
                    trEntities.Nodes.Add(node);
                }
            }
        }

        private void LoadAttributeGrid()
        {
            IBLRptTemplateSelectionCriteria objBL = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            IEnvelope envlp = new Envelope();
            envlp.SetMaster((Request.QueryString["id"] == null ? "0" : Request.QueryString["id"]));

            DataSet ds = objBL.GetDetailByTemplateID(envlp).GetMaster() as DataSet;

            // Two computed columns are added for the grid: displayAttribute holds
            // "entity.attribute" text, and _ACTIVE is a real Boolean so it can drive a check box.
            ds.Tables[0].Columns.Add("displayAttribute");
            ds.Tables[0].Columns.Add("_ACTIVE", System.Type.GetType("System.Boolean"));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // For example, ENTITY_NAME "A" and AAT_NAME "B" give "A.B".
                dr["displayAttribute"] = dr["ENTITY_NAME"] + "." + dr["AAT_NAME"];
                string strTPTSNCR_ACTIVE = (dr.IsNull("TPTSNCR_ACTIVE") ? "0" : dr["TPTSNCR_ACTIVE"].ToString());
                // Only the text "1" counts as active; null, "0" and any other value give false.
                if (strTPTSNCR_ACTIVE == "1") dr["_ACTIVE"] = true;
                else dr["_ACTIVE"] = false;
            }
            grdAttributes.DataSource = ds;
            grdAttributes.DataBind();
        }

        private void InsertAttributes()
        {
            // With an empty tree there is nothing to pick, so nothing is saved and no message is
            // shown.
            if (trEntities.Nodes.Count > 0)
            {
                IBLRptTemplateSelectionCriteria objBL = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
                RptTemplateSelectionCriteriaSchema objRptTemplateSelectionCriteriaSchema = new RptTemplateSelectionCriteriaSchema();
                IEnvelope envlp = new Envelope();
                // The new key is the current maximum plus one, read just before the insert.
                objRptTemplateSelectionCriteriaSchema.ID = objBL.GetMaxID() + 1;
                objRptTemplateSelectionCriteriaSchema.TemplateID = (Request.QueryString["id"] != null ? Convert.ToInt16(Request.QueryString["id"].ToString()) : 0);
                // The entity is chosen in this order: ViewState, then the query string, then 0.
                // After a child node is clicked, ViewState holds the parent node's value.
                objRptTemplateSelectionCriteriaSchema.EntityID = (ViewState["EntityID"] == null ? (Request.QueryString["EntityID"] != null ? Convert.ToInt16(Request.QueryString["EntityID"].ToString()) : 0) : Convert.ToInt16(ViewState["EntityID"].ToString()));
                objRptTemplateSelectionCriteriaSchema.Active = 1;

                // The attribute is whatever value the selected node holds. That is the entity ID
                // for the root and for embedded nodes. With no selection, SelectedNode is null and
                // the resulting exception is shown by the click handler's catch.
                objRptTemplateSelectionCriteriaSchema.AttributeID = Convert.ToInt16(trEntities.SelectedNode.Value);

                envlp.SetMaster(objRptTemplateSelectionCriteriaSchema);


                // The message and grid reload happen only when Insert reports at least one
                // affected row; a zero result leaves the page unchanged.
                if (objBL.Insert(envlp) > 0)
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;

                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                    LoadAttributeGrid();
                }
            }
        }

        #endregion

        #region Buttons Events

        protected void btnInsertAttribute_Click(object sender, EventArgs e)
        {
            try
            {
                InsertAttributes();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }
        }

        #endregion

        #region Grid Events

        protected void grdAttributes_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {

            // The initial load is skipped because Page_Load already binds the grid. Other rebinds
            // rebuild the same data as LoadAttributeGrid, so the two must be changed together.
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                IBLRptTemplateSelectionCriteria objBL = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
                IEnvelope envlp = new Envelope();
                envlp.SetMaster((Request.QueryString["id"] == null ? "0" : Request.QueryString["id"]));

                DataSet ds = objBL.GetDetailByTemplateID(envlp).GetMaster() as DataSet;

                ds.Tables[0].Columns.Add("displayAttribute");
                ds.Tables[0].Columns.Add("_ACTIVE", System.Type.GetType("System.Boolean"));
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dr["displayAttribute"] = dr["ENTITY_NAME"] + "." + dr["AAT_NAME"];
                    string strTPTSNCR_ACTIVE = (dr.IsNull("TPTSNCR_ACTIVE") ? "0" : dr["TPTSNCR_ACTIVE"].ToString());
                    if (strTPTSNCR_ACTIVE == "1") dr["_ACTIVE"] = true;
                    else dr["_ACTIVE"] = false;
                }
                // DataBind is not called here; the grid binds to this source itself after the
                // event.
                grdAttributes.DataSource = ds;

            }
        }

        protected void grdAttributes_DeleteCommand(object source, GridCommandEventArgs e)
        {

            try
            {
                IBLRptTemplateSelectionCriteria objBL = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
                IEnvelope envlp = new Envelope();
                // The row key is read from the third cell (index 2), so this depends on the grid's
                // column order. A blank cell sends "0".
                envlp.SetMaster(e.Item.Cells[2].Text.Trim() == "" ? "0" : e.Item.Cells[2].Text);

                if (objBL.Remove(envlp) > 0)
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;

                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    LoadAttributeGrid();
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }

        }

        protected void grdAttributes_EditCommand(object source, GridCommandEventArgs e)
        {

            try
            {
                LoadAttributeGrid();
                // The key of the row being edited is kept for UpdateCommand, which reads it back
                // from ViewState.
                this.ViewState["AATID"] = e.Item.Cells[2].Text;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one reports errors without showing the error
                // image.
                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }
        }

        protected void grdAttributes_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            // The active flag is read from the "chkActiveEdit" check box inside the edit template
            // of the _ACTIVE column.
            CheckBox active = (CheckBox)item["_ACTIVE"].FindControl("chkActiveEdit");

            IBLRptTemplateSelectionCriteria objBL = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            RptTemplateSelectionCriteriaSchema objRptTemplateSelectionCriteriaSchema = new RptTemplateSelectionCriteriaSchema();
            IEnvelope envlp = new Envelope();
            // The record ID comes from the key saved by EditCommand, or 0 when none was saved.
            // Only ID and Active are filled in for the edit.
            objRptTemplateSelectionCriteriaSchema.ID = (this.ViewState["AATID"] != null ? Convert.ToInt16(this.ViewState["AATID"]) : 0);

            if (active.Checked == true) objRptTemplateSelectionCriteriaSchema.Active = 1;
            else objRptTemplateSelectionCriteriaSchema.Active = 0;


            envlp.SetMaster(objRptTemplateSelectionCriteriaSchema);
            // This handler has no try/catch, so an exception here is not turned into a label
            // message.
            if (objBL.Edit(envlp) > 0)
            {
                imgerror.Visible = false;
                imgsuccess.Visible = true;

                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                LoadAttributeGrid();
            }
        }

        protected void grdAttributes_CancelCommand(object source, GridCommandEventArgs e)
        {
            // Rebinding from the data source discards the edit state and shows the stored values
            // again.
            LoadAttributeGrid();
        }

        #endregion

        protected void trEntities_NodeClick(object sender, RadTreeNodeEventArgs e)
        {
            // Only nodes with a parent change EntityID, and they set it to the parent's value.
            // Clicking the root leaves it unchanged.
            if (trEntities.SelectedNode != null && trEntities.SelectedNode.ParentNode != null)
                ViewState["EntityID"] = trEntities.SelectedNode.ParentNode.Value;
        }
    }
}
