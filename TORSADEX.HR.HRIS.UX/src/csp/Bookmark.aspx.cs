/*
 * Drives a page for placing bookmarks in a report template's document and saving it. On first load
 * the page fills the entity dropdown and the external-reference list, loads the template named by
 * the "id" query value, and builds an attribute tree for its entity. Picking a tree node or
 * external reference stores a «...» bookmark string in a hidden field, and saving writes the
 * edited document and entity back through the business layer. ViewState["EntityID"] holds the last
 * accepted entity between postbacks; the entity change handler checks it and the criteria-column
 * button's script reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORSADEX.HR.HRIS.CORE;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using System.Web.Security;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Xml.XPath;


namespace TORSADEX.HR.HRIS.UX.csp
{
    /// <summary>
    /// BookMark UI
    /// </summary>
    public partial class Bookmark : BaseClass
    {
        private string root = VirtualPathUtility.ToAbsolute("~");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Feedback images and message are cleared on every request, so a message shows only
            // for the request whose handler set it.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            if (this.Page.IsPostBack)
            {
                if(ddlEntities.SelectedValue.ToString() != "0")
                {
                    // The client script receives the template id and the stored entity id, both
                    // JavaScript-encoded. The trailing "return false" keeps the click from also
                    // posting back.
                    btnCriteriaColumn.Attributes.Add("onClick", "NewWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "','" + HttpUtility.JavaScriptStringEncode(Convert.ToString(this.ViewState["EntityID"])) + "'); return false;");
                    btnCriteriaColumn.Enabled = true;
                }
                else
                {
                    btnCriteriaColumn.Enabled = false;
                    btnCriteriaColumn.Enabled = true;                   
                }
            }
            else
            {
                // The dropdown is populated before LoadForm, because LoadForm selects the
                // template's saved entity and only does so when the dropdown already has items.
                PopulateEntitiesDropdown();
                LoadForm();
                ShowMenue();
                PopulateExternalRefrences();
                if (ddlEntities.SelectedValue.ToString() != "0")
                {
                    btnCriteriaColumn.Attributes.Add("onClick", "NewWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "','" + HttpUtility.JavaScriptStringEncode(Convert.ToString(this.ViewState["EntityID"])) + "'); return false;");
                    btnCriteriaColumn.Enabled = true;
                }
                else
                {
                    btnCriteriaColumn.Attributes.Add("onClick", "");
                    btnCriteriaColumn.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Show page title
        /// </summary>
        private void ShowMenue()
        {
            /* Content Title */
            HtmlGenericControl ctrl = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            ctrl.InnerText = "Bookmark";

            /* Content area */
            HtmlGenericControl ctrl1 = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            ctrl1.Visible = true;

            /* Application Menu */
            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 4);
        }


        private void LoadForm()
        {
            IBLReportTemplate ibl = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope env = new Envelope();
            // The template is looked up by the raw "id" query value; if "id" is missing, the
            // ToString call throws.
            env.SetMaster(Request.QueryString["id"].ToString());

            DataSet dss = ibl.GetCompleteInfoByID(env).GetMaster() as DataSet;

            if (dss.Tables[0].Rows.Count > 0)
            {
                if (dss.Tables[0].Rows[0]["Tmplt_Document"] == null || dss.Tables[0].Rows[0]["Tmplt_Document"].ToString() == "")
                {
                    txt_document.Content = "";
                }
                else
                {
                    txt_document.Content = dss.Tables[0].Rows[0]["Tmplt_Document"].ToString();
                }
                txtTitle.Text = dss.Tables[0].Rows[0]["Tmplt_Title"].ToString();

                // An empty or "0" Entity_Id counts as no entity, so the dropdown stays on the
                // "Select" placeholder and no tree is built.
                if (ddlEntities.Items.Count > 0 && (string.IsNullOrEmpty(dss.Tables[0].Rows[0]["Entity_Id"].ToString()) ? "0" : dss.Tables[0].Rows[0]["Entity_Id"].ToString()) != "0")
                {
                    // Selecting the entity, remembering it in ViewState and building its tree run
                    // in this order. If any step throws, the dropdown falls back to the
                    // placeholder, but a ViewState value set before the failure stays.
                    try
                    {
                        ddlEntities.SelectedValue = dss.Tables[0].Rows[0]["Entity_Id"].ToString();
                        this.ViewState["EntityID"] = dss.Tables[0].Rows[0]["Entity_Id"].ToString();
                        LoadTree();
                    }
                    catch (Exception ex)
                    {
                        ddlEntities.SelectedIndex = 0;
                    }
                }
                else
                {
                    ddlEntities.Enabled = true;
                }
            }
        }

        private void PopulateEntitiesDropdown()
        {
            IBLEntities ibl = CorespondenceBLFactory.GetEntities() as IBLEntities;
            DataSet dss = (DataSet)ibl.GetAllPrimaryEntities().GetMaster();
            ddlEntities.DataSource = dss;
            ddlEntities.DataTextField = "ENTITY_TITLE";
            ddlEntities.DataValueField = "ENTITY_ID";
            ddlEntities.DataBind();
            // The placeholder with value "0" is the sentinel the page checks to mean no entity
            // chosen.
            ddlEntities.Items.Insert(0, new RadComboBoxItem("Select", "0"));
            ddlEntities.Items[0].Value = "0";
            ddlEntities.SelectedValue = "0";
        }

        /// <summary>
        /// Rebuilds the tree with the selected entity as the root, its attributes as children, and,
        /// for embedded attributes, the embedded entity's attributes as grandchildren. Each node's
        /// value is the attribute's AAT_ID.
        /// </summary>
        private void LoadTree()
        {
            IBLReportTemplate ibl = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope env = new Envelope();
            env.SetMaster(ddlEntities.SelectedValue);

            DataSet dss = (DataSet)ibl.GetAttributesByEntityID(env).GetMaster();

            // The count is taken once and index 0 is removed that many times, which empties the
            // node collection while its size shrinks.
            int count = trEntities.Nodes.Count;
            for (int j = 0; j < count; j++)
            {
                trEntities.Nodes.RemoveAt(0);
            }

            TreeNode nodeParent = new TreeNode();
            nodeParent.Text = ddlEntities.SelectedItem.Text;
            nodeParent.Value = ddlEntities.SelectedValue;
            // The root value goes into a hidden field that CheckExistingAttributes reads as the
            // entity id.
            hdParentNodeValue.Value = nodeParent.Value;

            foreach (DataRow li in dss.Tables[0].Rows)
            {
                TreeNode nodeLevELTwo = new TreeNode();

                nodeLevELTwo.Text = li["AAT_TITLE"].ToString();
                nodeLevELTwo.Value = li["AAT_ID"].ToString();

                // The sub-level is added only when AAT_ISEMBEDDED is "1" and the embedded entity
                // id is neither empty nor "0".
                if (li["AAT_ISEMBEDDED"].ToString() == "1" && (string.IsNullOrEmpty(li["AAT_EMBEDDEDENTITY"].ToString()) ? "0" : li["AAT_EMBEDDEDENTITY"].ToString()) != "0")
                {
                    string l = li["AAT_EMBEDDEDENTITY"].ToString();
                    
                    env.SetMaster(l);

                    // Reassigning dss does not disturb the outer loop, which keeps enumerating the
                    // Rows collection it obtained when it started. The shared envelope is reused,
                    // with its master replaced by the embedded entity id.
                    dss = ibl.GetAttributesByEntityID(env).GetMaster() as DataSet;
                    foreach (DataRow nl in dss.Tables[0].Rows)
                    {
                        TreeNode nodeLevELThree = new TreeNode();
                        nodeLevELThree.Text = nl["AAT_TITLE"].ToString();
                        nodeLevELThree.Value = nl["AAT_ID"].ToString();
                        nodeLevELTwo.ChildNodes.Add(nodeLevELThree);
                    }
                }
                nodeParent.ChildNodes.Add(nodeLevELTwo);
            }
            trEntities.Nodes.Add(nodeParent);
        }

        private void PopulateExternalRefrences()
        {
            IBLReportTemplate ibl = CorespondenceBLFactory.GetReportTemplate();
            DataSet dss = (DataSet)ibl.GetExternalRefrences().GetMaster();
            lbExternalRefrences.DataSource = dss;
            lbExternalRefrences.DataTextField = "ENTITY_TITLE";
            lbExternalRefrences.DataValueField = "ENTITY_ID";
            lbExternalRefrences.DataBind();
        }

        /// <summary>
        /// Returns the business layer's result, or 0 after it has shown the error itself, so
        /// callers treat only a positive value as saved.
        /// </summary>
        private int SaveTemplate()
        {
            try
            {
                IBLReportTemplate ibl = CorespondenceBLFactory.GetReportTemplate();
                ReportTemplateSchema schema = new ReportTemplateSchema();
                IEnvelope env = new Envelope();
                schema.ID = Convert.ToInt32(Request.QueryString["id"].ToString());
                string s_HTML_STR = txt_document.Content.ToString();
                // Entity-encoded guillemets from the editor become literal « and » characters,
                // matching the bookmark strings the selection handlers build.
                s_HTML_STR = s_HTML_STR.Replace("&laquo;", "«");
                s_HTML_STR = s_HTML_STR.Replace("&raquo;", "»");
                // The document is handed to the business layer as typed; the data layer binds it as a parameter.
                schema.Document = s_HTML_STR;
                // Convert.ToInt16 throws for an entity id above 32767; the catch below reports it
                // and returns 0.
                schema.EntityID = Convert.ToInt16(ddlEntities.SelectedValue);
                env.SetMaster(schema);
                return ibl.EditDocument(env);
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Long messages are cut to their first 60 characters: a 75-character message shows
                // characters 0 to 59.
                if (ex.Message.Trim().ToString().Length >= 60)
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                return 0;
            }
        }

        /// <summary>
        /// Returns 1 when a selection-criteria row with a non-empty TMPLT_ID exists for the
        /// template, the tree's root entity and the selected attribute, otherwise 0. A missing "id"
        /// query value is sent as template 0.
        /// </summary>
        public int CheckExistingAttributes()
        {
            IBLRptTemplateSelectionCriteria ibl = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            IEnvelope env = new Envelope();
            RptTemplateSelectionCriteriaSchema schema = new RptTemplateSelectionCriteriaSchema();
            schema.TemplateID = Convert.ToInt32(Request.QueryString["id"] == null ? "0" : Request.QueryString["id"]);
            schema.EntityID = Convert.ToInt32(hdParentNodeValue.Value);
            schema.AttributeID = Convert.ToInt32(hdSelectedNodeValue.Value);
            env.SetMaster(schema);
            DataSet result = ibl.GetDetailByTemplateIDAndEntityId(env).GetMaster() as DataSet;

            if (result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["TMPLT_ID"].ToString() != "" && result.Tables[0].Rows[0]["TMPLT_ID"].ToString() != null)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }


        protected void ddlEntities_SelectedIndexChanged(object sender, EventArgs e)
        {

            IBLRptTemplateSelectionCriteria ibl = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            IEnvelope env = new Envelope();
            env.SetMaster(string.IsNullOrEmpty(Request.QueryString["id"]) ? "0" : Request.QueryString["id"]);
            DataSet result = ibl.GetByTemplateID(env).GetMaster() as DataSet;
            // The template's criteria rows are filtered to the previously accepted entity, "0" if
            // none was stored, not to the one just picked.
            DataView view1 = new DataView(result.Tables[0], "Entity_Id = " + (this.ViewState["EntityID"] == null ? "0" : this.ViewState["EntityID"].ToString()), "", DataViewRowState.CurrentRows);

            // If criteria already use the old entity, the change is refused and the dropdown is
            // set back. For example, with criteria on entity 5 and a pick of 7, the dropdown
            // returns to 5.
            if (view1.Count > 0)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, "Please remove all criteria columns from the template", MessageType.Error);
                ddlEntities.SelectedValue = this.ViewState["EntityID"].ToString();
            }
            else
            {
                // When the change is accepted, the button script, the stored entity and the tree
                // are all moved to the new selection.
                btnCriteriaColumn.Attributes.Add("onClick", "NewWindow('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]) + "','" + HttpUtility.JavaScriptStringEncode(ddlEntities.SelectedValue) + "'); return false;");
                this.ViewState["EntityID"] = ddlEntities.SelectedValue;
                LoadTree();
            }
        }

        protected void trEntities_SelectedNodeChanged(object sender, EventArgs e)
        {
            string s_BookMark = ""; 
            hdBookMark.Value = "";
            // Only nodes with a non-empty parent produce a bookmark, so the root entity node gives
            // an empty one. A child "Name" under parent "Employee" gives «Employee.Name», and a
            // third-level node uses its attribute parent's title instead.
            if (trEntities.SelectedNode.Parent != null && trEntities.SelectedNode.Parent.Text.ToString() != "" &&
                trEntities.SelectedNode != null && trEntities.SelectedNode.Text != null)
            {
               s_BookMark = "«" + trEntities.SelectedNode.Parent.Text + "." + trEntities.SelectedNode.Text + "»";
               hdBookMark.Value = s_BookMark;
            }
            else
            {
                hdBookMark.Value = s_BookMark;
            }

            // The selected node's value and its parent's value are both kept in ViewState; the
            // root has no parent, so EntId is left unchanged for it.
            this.ViewState["AttributeId"] = trEntities.SelectedNode.Value;
            if (trEntities.SelectedNode.Parent != null)
                this.ViewState["EntId"] = trEntities.SelectedNode.Parent.Value;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                // The thrown message is shown by the catch below, so picking no entity never
                // reaches SaveTemplate.
                if (ddlEntities.SelectedValue.ToString() == "0")
                    throw new Exception("Please select entities");

                // A result of 0 shows nothing here: either SaveTemplate already set the error, or
                // the message stays cleared from Page_Load.
                if (SaveTemplate() > 0)
                {
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                if(ex.Message.Trim().ToString().Length>=60)
                Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }
        }

        protected void lbExternalRefrences_SelectedIndexChanged(object sender, EventArgs e)
        {
            string s_BookMark = ""; 
            hdBookMark.Value = "";
            // External references give a single-part bookmark such as «Title», with no entity
            // prefix.
            if (lbExternalRefrences.SelectedItem!=null && lbExternalRefrences.SelectedItem.Text.ToString() != "")
            {
                 s_BookMark = "«" + lbExternalRefrences.SelectedItem.Text + "»";
                hdBookMark.Value = s_BookMark;
            }
            else
            {
                hdBookMark.Value = s_BookMark;
            } 
        }

        /// <summary>
        /// Back Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The session must hold a "User" dictionary with a "Token" entry; if either lookup
                // throws, the empty catch leaves the user on this page.
                Dictionary<string, string> User = (Dictionary<string, string>)HttpContext.Current.Session["User"];
                string token = User["Token"];
                string root = VirtualPathUtility.ToAbsolute("~");
                // The report template list is opened with menu 4, section 0 and the session token.
                string url = root + "csp/ReportTemplate.aspx?M=4&S=0&sys=" + token;
                Response.Redirect(url);
            }
            catch (Exception)
            {
            }
        }

        protected void btnCriteriaColumn_Click(object sender, EventArgs e)
        {
            try
            {
                // This server-side path reports a missing entity through the same message handling
                // as saving.
                if (ddlEntities.SelectedValue.ToString() == "0")
                {
                    btnCriteriaColumn.Enabled = true;
                    throw new Exception("Please select entities");
                }

                // The &#039; sequences end the URL argument and add the window name and feature
                // arguments to the window.open call built below.
                string lnk = "Attributes.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["id"])) + "&EntityID="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(this.ViewState["EntityID"])))+ "&#039;,&#039;welcome&#039;,&#039;width=800,height=600,menubar=no,status=no,location=no,toolbar=no,scrollbars=yes&#039;";
                // The script is written straight into the response, opening Attributes.aspx with
                // the template id and stored entity id, both URL-encoded and then
                // JavaScript-encoded.
                Response.Write("<script language='javascript'>window.open('" + lnk + "');</script>");

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                if (ex.Message.Trim().ToString().Length >= 60)
                Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
            }
        }
    }
}
