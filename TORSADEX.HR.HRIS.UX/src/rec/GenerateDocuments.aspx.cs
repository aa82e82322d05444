/*
 * Drives a page that generates letters from one correspondence template, picked by the query
 * string value "id". On the first request it fills the filter combo boxes and loads the template's
 * module and selection criteria. It then binds two grids: candidate records, with criteria-hidden
 * columns and a row filter from the combo choices, and the external-entity bookmarks found in the
 * template document, each with a text box. RetriveData keeps the unfiltered record table and the
 * entity table in ViewState. On a later postback PreviewButtonCode reads them back, collects key
 * values from checked rows and the typed entity values, generates the documents and opens one
 * report window per document id. The module nature stored in ViewState["Module"] decides which
 * filters FilterRecords applies.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using CommonMethods = TORSADEX.HR.HRIS.UX.CommonMethods;
using TORSADEX.HR.HRIS.RECRUITMENT;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using System.Data.SqlClient;
namespace TORSADEX.HR.HRIS.UX.rec
{
    public partial class GenerateDocuments : System.Web.UI.Page
    {
        /// <summary>
        /// Record table built by CreateCriteria in RetriveData. Page fields start empty on every
        /// request, so it is carried between postbacks through ViewState["oDataTable"].
        /// </summary>
        public System.Data.DataTable oDataTable;
        /// <summary>
        /// Title list copied from the criteria object's alTitleList in RetriveData.
        /// </summary>
        public List<String> alTitles;
        /// <summary>
        /// Comma-separated column names to mark as hidden, taken from the criteria object and
        /// parsed one character at a time in RetriveData.
        /// </summary>
        public String HidePkList;
        public String CriteriaPkList;
        /// <summary>
        /// Columns Entity and EntityData, with one row per distinct external bookmark entity other
        /// than "Table". Its row order matches grdExternalEntity items by index, which
        /// PreviewButtonCode relies on when it copies text box values back.
        /// </summary>
        public DataTable dtExtrnlEntity;
        /// <summary>
        /// Status images, message and document area are reset on every request, so only a handler
        /// that fails in this request shows an error.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, " ", MessageType.Information);
            dvDocument.InnerHtml = "";
            if (this.IsPostBack)
            {


            }
            else
            {
                // PopulateForm runs before RetriveData because FilterRecords reads the combo
                // selections. On first load each filled combo is set to "ALL" with value "0", so
                // no filter condition is added yet.
                ShowMenus();
                PopulateForm();
                // Without a non-empty id no data is retrieved, grdDetails gets no DataSource and
                // only the error message shows.
                if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
                {
                    this.RetriveData();
                    grdDetails.DataBind();
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Query String value missing", MessageType.Error);
                }
                // Applies any page size stored for this screen name and user to grdDetails.
                this.SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);

            }
        }
        /// <summary>
        /// Sets the master page title, shows the content column and builds menus for the section
        /// number in query string "S". A missing or non-numeric "S" makes int.Parse or ToString
        /// throw, and nothing here catches it.
        /// </summary>
        private void ShowMenus()
        {
            HtmlGenericControl ct = (HtmlGenericControl)Master.FindControl("contenttitle");
            ct.InnerText = "Generate Letters";

            HtmlGenericControl cc = (HtmlGenericControl)Master.FindControl("contentcolumn");
            cc.Visible = true;

            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(this.Master, 1);

          
        }
        /// <summary>
        /// Loads the template, its criteria and its module, then fills grdDetails and
        /// grdExternalEntity. Any exception is shown as a message of at most 60 characters rather
        /// than thrown. Page_Load, btnSearch_Click and non-initial NeedDataSource rebinds all call
        /// it, and each call rebuilds the ViewState copies that PreviewButtonCode reads.
        /// </summary>
        private void RetriveData()
        {
            IBLRptTemplateSelectionCriteria _BLOperations = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            IBLReportTemplate _oregisterTemplate = CorespondenceBLFactory.GetReportTemplate();
            IBLEntities _oEntities = CorespondenceBLFactory.GetEntities() as IBLEntities;
            DataSet dtresult, dtregister;
            int iTemplateID;
            int iModuleId = 0;
            DataColumn dc = new DataColumn();
            string sSubject = "";
            string sEntity = "", strTitle = "";
            int rowCount;
            DataView dv = new DataView();
            IBLBookMarkCollection olstBookmarks = CorespondenceBLFactory.GetBookMarkCollection();
            IBLBookMark oBookMark = CorespondenceBLFactory.GetBookMark();
            dtExtrnlEntity = new DataTable();
          
           try 
            {
                // Convert.ToInt16 caps the id at 32767. A larger value throws OverflowException
                // and a non-numeric one throws FormatException, and the catch below reports both.
                // Example: "42" becomes 42.
                iTemplateID = Request.QueryString["id"].ToString().Length != 0 ? Convert.ToInt16(Request.QueryString["id"]) : 0;
                IEnvelope _BLModel = new Envelope();
                _BLModel.SetMaster(iTemplateID.ToString());
                // If no selection criteria are stored for the template, the method returns here
                // before binding anything or updating ViewState.
                dtresult = _BLOperations.GetByTemplateID(_BLModel).GetMaster() as System.Data.DataSet;
                if (dtresult.Tables[0].Rows.Count < 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Define criteria for this template before generating letter", MessageType.Error);
                    return;
                }

                // Rows[0] is read without a row-count check, so an empty template result throws
                // and surfaces through the catch as a message.
                dtregister = _oregisterTemplate.GetCompleteInfoByID(_BLModel).GetMaster() as DataSet;
                if (dtregister.Tables[0].Rows[0]["MODULE_ID"] != null && dtregister.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                {
                    iModuleId = Convert.ToInt32(dtregister.Tables[0].Rows[0]["MODULE_ID"].ToString());
                }
                // A missing or empty MODULE_ID leaves iModuleId at 0, which stops here with a
                // message.
                if (iModuleId <= 0)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Please! Select valid module for the template", MessageType.Error);
                    return;
                }
                // CreateCriteria fills oDataTable, HidePkList and alTitleList on the criteria
                // object, so it must run before those three are copied into the page fields.
                _BLOperations.CreateCriteria(iModuleId, iTemplateID,  1);
                this.oDataTable = _BLOperations.oDataTable;
                this.HidePkList = _BLOperations.HidePkList;               
                this.alTitles = _BLOperations.alTitleList;

                // Module nature, compared without regard to case, decides which filter controls
                // stay visible. PRFM, TND and any other value hide the hiring request pair, while
                // REC hides department, section, location and position. ViewState["Module"] is
                // written only when the value is non-empty.
                if (dtregister.Tables.Count > 0 && dtregister.Tables[0].Rows.Count > 0)
                {
                    if (dtregister.Tables[0].Rows[0]["MODULE_NATURE"] != null && dtregister.Tables[0].Rows[0]["MODULE_NATURE"].ToString() != "")
                    {
                        ViewState["Module"] = dtregister.Tables[0].Rows[0]["MODULE_NATURE"].ToString();
                        
                    }
                    if (dtregister.Tables[0].Rows[0]["MODULE_NATURE"] != null && dtregister.Tables[0].Rows[0]["MODULE_NATURE"].ToString() != "" && (dtregister.Tables[0].Rows[0]["MODULE_NATURE"].ToString().ToLower() == "PRFM".ToLower() || dtregister.Tables[0].Rows[0]["MODULE_NATURE"].ToString().ToLower() == "TND".ToLower()))
                    {
                        lbl_Request.Visible = false;
                        ddl_HiringRequest.Visible = false;                        
                    }
                    else if (dtregister.Tables[0].Rows[0]["MODULE_NATURE"] != null && dtregister.Tables[0].Rows[0]["MODULE_NATURE"].ToString() != "" && dtregister.Tables[0].Rows[0]["MODULE_NATURE"].ToString().ToLower() == "REC".ToLower())
                    {
                        lbl_Department.Visible = false;
                        ddl_Department.Visible = false;
                        lbl_Section.Visible = false;
                        ddl_Section.Visible = false;
                        lbl_Location.Visible = false;
                        ddl_Location.Visible = false;
                        lbl_Jobpostion.Visible = false;
                        ddl_Jobpostion.Visible = false;
                    }
                    else
                    {
                        lbl_Request.Visible = false;
                        ddl_HiringRequest.Visible = false;
                    }
                    // A null Tmplt_Document is replaced by a fixed sentence, which is then scanned
                    // for bookmarks like any other text.
                    sSubject = dtregister.Tables[0].Rows[0].IsNull("Tmplt_Document") ? "There is no document attached with this template." : dtregister.Tables[0].Rows[0]["Tmplt_Document"].ToString().Trim();
                    // Because Rows[0] was already read above, this block always runs when reached.
                    // The Entity column therefore exists before the view is sorted on it.
                    dtExtrnlEntity.Columns.Add("Entity");
                    dtExtrnlEntity.Columns.Add("EntityData");
                }


                // Bookmarks are parsed out of the template document text held in sSubject.
                olstBookmarks = _oregisterTemplate.FindAllBookMarks(sSubject).GetMaster() as CORESPONDENCE.CORE.IBLBookMarkCollection; //--fetching bookmarks from subject
                // Sorting on Entity lets dv.Find act as a keyed lookup for duplicates. The view
                // tracks rows added to the table, so each new entity is found on the next pass.
                // Example: bookmarks A, B, A give rows A and B.
                dv = dtExtrnlEntity.DefaultView;
                dv.Sort = "Entity";

                foreach (IBLBookMark olstBkMr in olstBookmarks.Items)
                {
                    if (olstBkMr.IsExternal)// fetching bookmarks only for external entity field
                    {
                        
                        if (olstBkMr.Entity != "Table")
                        {
                            rowCount = dv.Find(olstBkMr.Entity);
                            if (rowCount < 0)
                            {
                                dtExtrnlEntity.Rows.Add(dtExtrnlEntity.NewRow());
                                strTitle = _oEntities.GetNameByTitle(olstBkMr.Entity);
                                // A row added to the table is always the table's last row,
                                // whatever the view's sort order, so Rows.Count - 1 addresses it.
                                dtExtrnlEntity.Rows[dtExtrnlEntity.Rows.Count - 1]["Entity"] = olstBkMr.Entity;
                                if (strTitle.ToLower().Trim() == "today")
                                {
                                   
                                }
                         
                            }
                        }
                    }
                }
                _BLModel.SetMaster(iTemplateID.ToString());
                // A second lookup by template id supplies the title shown in lblHeader.
                DataSet dts1 = (DataSet)_oregisterTemplate.GetByID(_BLModel).GetMaster();
                lblHeader.Text = dts1.Tables[0].Rows[0]["Tmplt_Title"].ToString();
                dv.Sort = "";
                DataTable dtObject = new DataTable();
                // Hiding and filtering work on this copy, so oDataTable keeps all its rows and
                // columns for ViewState and PreviewButtonCode.
                if (oDataTable != null)
                {
                    dtObject = oDataTable.Copy();
                }
               
                #region Hide Column as per Criteria

              
                string columnName ="";

                // Characters are gathered until a comma or the last character, and then a column
                // is matched by trimmed, case-insensitive name or by that name plus "1". Example:
                // "EMP_ID,DPT_ID" marks EMP_ID (or EMP_ID1) at the comma, and DPT_ID once its
                // final "D" is appended.
                if (this.HidePkList.Length > 0)

                {
                    for (int i = 0; i < this.HidePkList.Length; i++)

                    {
                        if (this.HidePkList[i].ToString() != ",")

                        {
                            columnName += this.HidePkList[i].ToString();
                        }

                        if (this.HidePkList[i].ToString() == "," || i == this.HidePkList.Length - 1)
                        {
                            if (columnName != "")
                            {
                                for (int j = 0; j < dtObject.Columns.Count; j++)
                                {
                                    if (dtObject.Columns[j].ColumnName.ToLower().Trim() == columnName.ToLower().Trim() || dtObject.Columns[j].ColumnName.ToLower().Trim() == columnName.ToLower().Trim() + "1")
                                    {
                                        // The name is cleared after a match so the next
                                        // comma-separated name starts empty.
                                        dtObject.Columns[j].ColumnMapping = MappingType.Hidden;
                                        columnName = "";
                                            
                                        break;
                                    }

                                    if (j == dtObject.Columns.Count - 1)
                                    {
                                        // When no column matches, the name is cleared on the last
                                        // column so it does not join the next name.
                                        columnName = ""; //--reseting columnName

                                    }
                                }

                            }
                        }
                    }
                }

                #endregion
                // FilterRecords returns a new table holding only the rows that pass the combo
                // filters. Hidden mappings are set on the columns before this call.
                dtObject = FilterRecords(dtObject);
                grdDetails.DataSource = dtObject.DefaultView;
                // Only the Entity names are bound. Values are typed into the text boxes that
                // grdExternalEntity_ItemCreated adds, and PreviewButtonCode copies them into
                // dtExtrnlEntity.
                DataTable dtData= new DataTable();
                dtData.Columns.Add("Entity");           
                for (int i = 0; i <=dtExtrnlEntity.Rows.Count-1; i++)
                {
                    dtData.Rows.Add(dtData.NewRow());
                    dtData.Rows[i]["Entity"] = dtExtrnlEntity.Rows[i]["Entity"];
                }
                // dtData rows are copied in dtExtrnlEntity order, so grid item i and entity row i
                // refer to the same entity.
                grdExternalEntity.DataSource = dtData;
                grdExternalEntity.DataBind();


                // The stored record table is the unfiltered oDataTable, not the filtered grid
                // source. The stored entity table still has an empty EntityData column.
                this.ViewState["oDataTable"] = oDataTable;
                this.ViewState["dtExternalEntity"] = dtExtrnlEntity;               
               

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false; 
                // Messages are cut to 60 characters. Example: a 75-character message shows its
                // first 60.
                if (ex.Message.ToString().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Runs on btnPreview_Click. The ViewState tables must come from an earlier RetriveData,
        /// and if they are missing or have no rows it returns with no message. Key values of
        /// checked grid rows and the typed entity values go to GenerateDocs, and the resulting
        /// document ids each open a report window. Exceptions reach btnPreview_Click, which shows
        /// them.
        /// </summary>
        private void PreviewButtonCode()
        {
            oDataTable = (DataTable)this.ViewState["oDataTable"];
            dtExtrnlEntity = (DataTable)this.ViewState["dtExternalEntity"];
            IBLRptTemplateSelectionCriteria _BLOperations = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            IBLReportTemplate _oregisterTemplate = CorespondenceBLFactory.GetReportTemplate();
            IBLEntities _oEntities = CorespondenceBLFactory.GetEntities() as IBLEntities;
            IBLDocument oDoc = CorespondenceBLFactory.GetDocument() as IBLDocument;
            IEnvelope _BLModel;
            int iTemplateID, iSortColEntityId, iEntityId, iRowCount, iRptPkId, iModuleID;
            List<string> li = new List<string>();
            List<string> li1 = new List<string>();          
            DataTable dt1 = new DataTable();
            string sDocCodes;
            string DocNo = "";
            if (oDataTable == null) return;
            if (oDataTable.Rows.Count < 1) return;

            // An empty query string or an empty id gives template id 0. Otherwise the id is parsed
            // as Int16, as in RetriveData.
            iTemplateID = Request.QueryString.Count != 0 ? Request.QueryString["id"].ToString().Length != 0 ? Convert.ToInt16(Request.QueryString["id"]) : 0 : 0;
            _BLModel = new Envelope();
            _BLModel.SetMaster(iTemplateID.ToString());
            // A template without a row or without Module_Id ends the method silently, with no
            // message.
            DataSet dtReqSetReptTmplt = _oregisterTemplate.GetByID(_BLModel).GetMaster() as DataSet;
            if (dtReqSetReptTmplt.Tables[0].Rows.Count > 0)
            {
                if (dtReqSetReptTmplt.Tables[0].Rows[0]["Module_Id"] != null && dtReqSetReptTmplt.Tables[0].Rows[0]["Module_Id"].ToString() != "")
                {
                    iModuleID = Convert.ToInt32(dtReqSetReptTmplt.Tables[0].Rows[0]["Module_Id"].ToString());
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            iRowCount = oDoc.IsManualEntry(iModuleID, iTemplateID);
          
             // The template's entity id gives the list of primary key column names, and dt1 gets
             // one column per name. An empty list throws, and btnPreview_Click shows that text.
             iEntityId = _oregisterTemplate.GetEntityId(iModuleID, iTemplateID);
            li = _oEntities.GetPK(iEntityId, 1, 0);
            if (li.Count != 0)
            {
                for (int i = 0; i <= li.Count - 1; i++)
                {
                    dt1.Columns.Add(li[i]);                   
                }
            }
            else throw new Exception("RPT primary key is missing.");
            
            // Each checked row adds one dt1 row holding the cell text of every key column. The
            // grid columns therefore need unique names equal to the key names.
            for (int i = 0; i <= grdDetails.Items.Count - 1 ; i++)
            {
                if (grdDetails.Items[i] != null)
                {
                    GridDataItem item = grdDetails.Items[i];

                    CheckBox chk = (CheckBox)(item)["chkGenerateColumn"].FindControl("chkGenerate");

                    if (chk.Checked)
                    {
                        dt1.Rows.Add(dt1.NewRow());

                        for (int j = 0; j <= li.Count - 1; j++)
                        {
                            if (grdDetails.Items[i][li[j]].Text != null)
                            {
                                dt1.Rows[dt1.Rows.Count - 1][li[j]] =  grdDetails.Items[i][li[j]].Text;
                            }
                        }                       
                    }
                }
            }

            // The text box is the first control of the EntityDataDisplay cell. Its value goes to
            // the entity row with the same index.
            for (int i = 0; i <= grdExternalEntity.Items.Count - 1; i++)
            {
                if (grdExternalEntity.Items[i]["EntityDataDisplay"].Controls.Count>0)
                {
                    TextBox txt = grdExternalEntity.Items[i]["EntityDataDisplay"].Controls[0] as TextBox;
                    dtExtrnlEntity.Rows[i]["EntityData"] = txt.Text;
                }
            }
            // With no checked rows nothing is generated and a selection message is shown instead.
            if (dt1.Rows.Count > 0)
            {
                sDocCodes = oDoc.GenerateDocs(iModuleID, iTemplateID, dt1, iEntityId, dtExtrnlEntity);               
                // A null and an empty code string are both treated as no documents generated.
                if ((string.IsNullOrEmpty(sDocCodes) ? "" : sDocCodes) == "")
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "No document generated", MessageType.Error);
                }
                else
                {

                    // Document codes are turned into a comma-separated id list kept in
                    // Session["DocumentNo"]. Each id is split out and trimmed before it is used in
                    // a URL and a window name.
                    Session["DocumentNo"] = oDoc.GetDocIdsByDocCodes(sDocCodes);

                    string csv = Session["DocumentNo"].ToString();
                    char[] csv1 = new char[] { ',' };
                    string[] values = csv.Split(csv1);
                    if (Session["DocumentNo"] != null)
                    {

                        
                        csv = Session["DocumentNo"].ToString();
                        csv1 = new char[] { ',' };
                        string[] saAttributes = csv.Split(csv1);

                        foreach (string value in saAttributes)
                        {


                            // A missing User session stops the loop, and scripts already
                            // registered for earlier ids still render.
                            if ((HttpContext.Current.Session["User"] == null))
                            {
                                return; ;
                            }
                            String SessionId = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];

                            String url1 = "../Home/ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=" + value.Trim();

                            // The window name carries the document id. window.open with a distinct
                            // name opens a separate window for each document instead of reusing
                            // one.
                            String url = "window.open('" + url1 + "', 'popppup_window" + value.Trim() + "', 'width=1024,height=600,left=100,top=100,resizable=yes');";
                            String script = "window.close();";
                            // The registration key includes the document id. RegisterStartupScript
                            // ignores a second call with the same type and key.
                            ClientScript.RegisterStartupScript(this.GetType(), "script" + value.Trim(), url, true);
                            ClientScript.RegisterStartupScript(this.GetType(), "popup_window", script);

                        }
                       
                    }
                }
            }
            else
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, "To generate document, select one or more rows from grid", MessageType.Error);
            }
        }
        
        /// <summary>
        /// Fills the filter combo boxes from setup, profile and recruitment lists. Each of
        /// department, section, location and position gets an "ALL" item with value "0" at the top,
        /// selected, but only when its list has rows. FilterRecords treats "0" as no filter.
        /// </summary>
        private void PopulateForm()
        {
            IBLOperations _oBLOperations;
            IEnvelope _Envelope;
            DataSet dtDept, dtSection, dtLocation, dtEmp;
            
            _oBLOperations = SetupBLFactory.GetDepartment();
            _Envelope = new Envelope();

            dtDept = (DataSet)_oBLOperations.GetAll(RecordStatus.All).GetMaster();
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataTextField = "DPT_TITLE";
            ddl_Department.DataSource = dtDept.Tables[0];
            ddl_Department.DataBind();
                       
            if (dtDept.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Department.Items.Insert(0, item);
                ddl_Department.SelectedValue = "0";
            }

            _oBLOperations = SetupBLFactory.GetSection();
            _Envelope = new Envelope();

            dtSection = (DataSet)_oBLOperations.GetAll(RecordStatus.All).GetMaster();
            ddl_Section.DataSource = dtSection.Tables[0];
            ddl_Section.DataValueField = "SEC_ID";
            ddl_Section.DataTextField = "SEC_TITLE";
            ddl_Section.DataBind();
            if (dtSection.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Section.Items.Insert(0, item);
                ddl_Section.SelectedValue = "0";
            }

            _oBLOperations = SetupBLFactory.GetLocation();
            _Envelope = new Envelope();

            dtLocation = (DataSet)_oBLOperations.GetAll(RecordStatus.All).GetMaster();
            ddl_Location.DataSource = dtLocation.Tables[0];
            ddl_Location.DataTextField = "LOC_TITLE";
            ddl_Location.DataValueField = "LOC_ID";
            ddl_Location.DataBind();
            if (dtLocation.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Location.Items.Insert(0, item);
                ddl_Location.SelectedValue = "0";
            }

           
                // Positions come from job descriptions, with JD_TITLE as text and JD_ID as value.
                // FilterRecords matches on the title text, not the id.
                IBLJobDescription oJD = ProfileBLFactory.GetJobDescription();
                DataSet dtJD = (DataSet)oJD.GetAllJDWithDepartments(RecordStatus.All).GetMaster();
                

                ddl_Jobpostion.DataTextField = "JD_TITLE";
                ddl_Jobpostion.DataValueField = "JD_ID";
                ddl_Jobpostion.DataSource = dtJD.Tables[0];
                ddl_Jobpostion.DataBind();
                if (dtJD.Tables[0].Rows.Count > 0)
                {
                    RadComboBoxItem item = new RadComboBoxItem();
                    item.Text = "ALL";
                    item.Value = "0";
                    ddl_Jobpostion.Items.Insert(0, item);
                    ddl_Jobpostion.SelectedValue = "0";
              

            }
           _oBLOperations = SetupBLFactory.GetEmployee();
            _Envelope = new Envelope();

            dtEmp = (DataSet)_oBLOperations.GetAll(RecordStatus.All).GetMaster();
            ddl_Employee.DataValueField = "EMP_ID";
            ddl_Employee.DataTextField = "EMPFULLNAME";
            ddl_Employee.DataSource = dtEmp.Tables[0];
            ddl_Employee.DataBind();
            // "Please Select" is inserted first, so when employees exist "ALL" ends up above it.
            // Both items carry value "0".
            ddl_Employee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            
            if(dtEmp.Tables[0].Rows.Count>0)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = "ALL";
                item.Value = "0";
                ddl_Employee.Items.Insert(0, item);
                ddl_Employee.SelectedValue = "0";
            }

            _oBLOperations = RecruitmentBLFactory.GetRequest();
            _Envelope = new Envelope();

            DataSet dtReq = (DataSet)_oBLOperations.GetAll(RecordStatus.All).GetMaster();
            // Hiring requests show their REQ_ID as both text and value. They get only a "Please
            // Select" item with value "0", and nothing here selects it.
            ddl_HiringRequest.DataSource = dtReq.Tables[0];
            ddl_HiringRequest.DataValueField = "REQ_ID";
            ddl_HiringRequest.DataTextField = "REQ_ID";
            ddl_HiringRequest.DataBind();
            ddl_HiringRequest.Items.Insert(0, new RadComboBoxItem("Please Select", "0")); 
        }

        /// <summary>
        /// Builds a DataView RowFilter that starts with "( 1 = 1 )" so each condition can be
        /// appended with "And". It returns the rows that pass as a new table. Selected item text is
        /// matched, with single quotes doubled for the filter literal. Example: department R'D
        /// gives "( 1 = 1 )  And ( Department = 'R''D' )".
        /// </summary>
        private DataTable FilterRecords(DataTable _dt)
        {
            DataView dv = new DataView();
            string strFilter = "( 1 = 1 ) ";
            try
            {
                // With no module stored, the filter stays "( 1 = 1 )" and every row is returned.
                if (ViewState["Module"] != null && ViewState["Module"].ToString() != "")
                {
               
                    if (ViewState["Module"].ToString().ToLower() != "REC".ToLower())
                    {
                        if (ddl_Department.SelectedValue != null && ddl_Department.SelectedValue.ToString() != "" && ddl_Department.SelectedValue.ToString() != "0")
                        {
                            // A selected department needs a Department column. Without it the
                            // method shows a message and returns the input table unfiltered,
                            // skipping any later filters.
                            if (_dt.Columns.Contains("Department") == true)
                            {

                                strFilter += " And ( Department = '" + ddl_Department.SelectedItem.Text.ToString().Replace("'", "''") + "' )";

                            }
                            else if (_dt.Columns.Contains("Department") == false)
                            {
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                                Utilities.SetMessage(lblMessage, "Please!Select department while defining criteria in template", MessageType.Error);
                                return _dt;
                            }
                        }
                        if (ddl_Section.SelectedValue != null && ddl_Section.SelectedValue.ToString() != "" && ddl_Section.SelectedValue.ToString() != "0")
                        {
                            if (_dt.Columns.Contains("Section") == true)
                            {

                                strFilter += " And ( Section = '" + ddl_Section.SelectedItem.Text.ToString().Replace("'", "''") + "' )";

                            }
                            else if (_dt.Columns.Contains("Section") == false)
                            {
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                                Utilities.SetMessage(lblMessage, "Please!Select section while defining criteria in template", MessageType.Error);
                                return _dt;
                            }
                        }
                        if (ddl_Location.SelectedValue != null && ddl_Location.SelectedValue.ToString() != "" && ddl_Location.SelectedValue.ToString() != "0")
                        {
                            if (_dt.Columns.Contains("Location") == true)
                            {


                                strFilter += " And ( Location = '" + ddl_Location.SelectedItem.Text.ToString().Replace("'", "''") + "' )";

                            }
                            else if (_dt.Columns.Contains("Location") == false)
                            {
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                                Utilities.SetMessage(lblMessage, "Please!Select location while defining criteria in template", MessageType.Error);
                                return _dt;
                            }
                        }
                        if (ddl_Jobpostion.SelectedValue != null && ddl_Jobpostion.SelectedValue.ToString() != "" && ddl_Jobpostion.SelectedValue.ToString() != "0")
                        {
                            if (_dt.Columns.Contains("Position") == true)
                            {


                                strFilter += " And ( Position = '" + ddl_Jobpostion.SelectedItem.Text.ToString().Replace("'", "''") + "' )";

                            }
                            else if (_dt.Columns.Contains("Position") == false)
                            {
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                                Utilities.SetMessage(lblMessage, "Please!Select position while defining criteria in template", MessageType.Error);
                              
                                return _dt;
                            }
                        }
                    
                         
                    }
                    else if (ViewState["Module"].ToString().ToLower() == "REC".ToLower())
                    {

                        // For REC templates only position and hiring request apply. Department,
                        // section and location are hidden there by RetriveData.
                        if (ddl_Jobpostion.SelectedValue != null && ddl_Jobpostion.SelectedValue.ToString() != "" && ddl_Jobpostion.SelectedValue.ToString() != "0")
                        {
                            if (_dt.Columns.Contains("Position") == true)
                            {


                                strFilter += " And ( Position = '" + ddl_Jobpostion.SelectedItem.Text.ToString().Replace("'", "''") + "' )";

                            }
                            else if (_dt.Columns.Contains("Position") == false)
                            {
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                                Utilities.SetMessage(lblMessage, "Please!Select position while defining criteria in template", MessageType.Error);
                                return _dt;
                            }
                        }

                        if (ddl_HiringRequest.SelectedValue != null && ddl_HiringRequest.SelectedValue.ToString() != "" && ddl_HiringRequest.SelectedValue.ToString() != "0")
                        {
                            if (_dt.Columns.Contains("RequestId") == true)
                            {
                                // A chosen hiring request replaces the whole filter, so a position
                                // condition added just above is dropped and only RequestId is
                                // matched.
                                strFilter = "RequestId = '" + ddl_HiringRequest.SelectedValue.ToString().Replace("'", "''") + "'";
                           
                            }
                            else if (_dt.Columns.Contains("RequestId") == false)
                            {
                                imgerror.Visible = true;
                                imgsuccess.Visible = false;
                                Utilities.SetMessage(lblMessage, "Please!Select request while defining criteria in template", MessageType.Error);
                                return _dt;
                            }
                        }
                    }

                }

        
               
                 // If assigning the filter throws, the catch shows the message and the method
                 // still returns a table built from the view as it stands.
                 _dt.DefaultView.RowFilter = strFilter;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
               
                
                if (ex.Message.ToString().Length > 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString().Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }

            return _dt.DefaultView.ToTable();
        }
        /// <summary>
        /// A stored size of 0 means no setting, and the grid keeps its own page size.
        /// </summary>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            int _pageSizes;
            _pageSizes = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (_pageSizes != 0)
            {
                grdDetails.PageSize = _pageSizes;
            }
        }
        /// <summary>
        /// Hhide value "1" shows the criteria table and the hide link and hides the show link. Any
        /// other value does the reverse.
        /// </summary>
        private void ControlFieldListingGrid()
        {
            if (Hhide.Value == "1")
            {
                tbCri.Style["display"] = "";
               
                hide.Style["display"] = "";
                show.Style["display"] = "none";
            }
            else
            {
                tbCri.Style["display"] = "none";
              
                hide.Style["display"] = "none";
                show.Style["display"] = "";
            }
        
        }
        /// <summary>
        /// On the initial load Page_Load has already set the DataSource. Rebinds for other reasons,
        /// such as paging or sorting, run RetriveData again, because the DataSource is not kept
        /// across postbacks. The current page size is saved for this user and screen on each call.
        /// </summary>
        protected void grdDetails_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            if (e.RebindReason != GridRebindReason.InitialLoad)
            {
                RetriveData();
            }

            ControlFieldListingGrid();

            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, grdDetails.PageSize);
        }
        /// <summary>
        /// Adds a text box to the EntityDataDisplay cell of each data item, prefilled with today's
        /// short date when the Entity is exactly "Today". On a postback the grid recreates its
        /// items before any handler fills dtExtrnlEntity, so a plain box is added. Its fixed ID
        /// lets the posted text load back into it.
        /// </summary>
        protected void grdExternalEntity_ItemCreated(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem gdi = e.Item as GridDataItem;
                    TextBox txtBox = new TextBox();
                    txtBox.ID = "txtBox";
                   
                    if (dtExtrnlEntity != null)
                    {
                        if (dtExtrnlEntity.Rows[e.Item.ItemIndex]["Entity"].ToString() != "Today")
                        {
                            gdi["EntityDataDisplay"].Controls.Add(txtBox);
                        }
                        else
                        {
                            txtBox.Text = DateTime.Today.ToShortDateString();
                            gdi["EntityDataDisplay"].Controls.Add(txtBox);
                        }
                    }
                    else
                    {
                        gdi["EntityDataDisplay"].Controls.Add(txtBox);
                    }

                }
            }


           
            catch (Exception ex)
            {
                imgerror.Visible = true; 
                imgsuccess.Visible = false;

                // The length test uses the trimmed message, but the untrimmed message is cut,
                // which is always at least as long.
                if (!(ex.Message.Trim().ToString().Length < 60))
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }

            }
        }
        /// <summary>
        /// Turns any exception from document generation into a message of at most 60 characters.
        /// </summary>
        protected void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                PreviewButtonCode();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                
                if (!(ex.Message.Trim().ToString().Length < 60))
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }

            }
        }
        /// <summary>
        /// Returns to Letters.aspx, passing "rg" as its id, the M and S values and the session
        /// token as "sys". A missing User session throws here, since nothing catches it.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
       

                String SessionId = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"].ToString();
                Response.Redirect("Letters.aspx?id=" + Request.QueryString["rg"] + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + SessionId);
            
        }
       
        /// <summary>
        /// Reloads the records with the current combo selections, binds the grid and collapses the
        /// criteria panel by setting Hhide to "0".
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        { 

            this.RetriveData();
            grdDetails.DataBind();
            
            Hhide.Value = "0";
            ControlFieldListingGrid();
        }


        protected void ddl_Employee_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {

        }

       
        }
          
        }
