/*
 * Lets a user pick rows from a letter template's selection criteria and generate correspondence
 * documents for them. On first load the page reads the template id from the query string and fills
 * the filter combos. RetriveData then builds the criteria table, hides the configured key columns,
 * applies the combo filters through FilterRecords and collects the external bookmark entities that
 * need typed values. Both tables are kept in ViewState. On a later postback the preview click
 * restores them, rebuilds key rows from the checked grid rows, attaches the typed entity values
 * and asks the document layer to generate and open each document.
 */
#region Namespace Inclusions

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;

#endregion

#region GenerateDocument

namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class GenerateDocument : BaseClass
    {
        #region Variables

        /// <summary>
        /// Criteria rows for the template as built by CreateCriteria. They are saved to ViewState
        /// at the end of RetriveData and restored from it by PreviewButtonCode, which returns early
        /// when this is null or has no rows.
        /// </summary>
        public DataTable oDataTable;
        /// <summary>
        /// Column titles read from the criteria object right after CreateCriteria has filled it.
        /// </summary>
        public List<string> alTitles;
        /// <summary>
        /// Comma-separated column names whose grid columns RetriveData marks hidden, for example
        /// "EMP_ID,DPT_ID".
        /// </summary>
        public string HidePkList;
        public string CriteriaPkList;
        /// <summary>
        /// Holds one row per distinct external bookmark entity, with an Entity name column and an
        /// EntityData column that PreviewButtonCode fills from the typed text boxes. It is
        /// recreated by every RetriveData call and is null at the start of each request until it is
        /// set or restored from ViewState.
        /// </summary>
        public DataTable dtExtrnlEntity;

        #endregion


        #region event Handlers

        #region PageLoad
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Clears the message area and both status images on every request, so an error shown
            // after an earlier postback does not stay on screen.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Utilities.SetMessage(lblMessage, " ", MessageType.Success);
            dvDocument.InnerHtml = "";

            // Postbacks do no work here: grids and combos come back from ViewState, and the button
            // and grid handlers do the rest.
            if (this.Page.IsPostBack)
            {
            }
            else
            {
                // ShowMenus needs the S query value. PopulateForm must run before RetriveData,
                // because RetriveData then hides the filter combos that do not apply to the
                // template's module nature.
                ShowMenus();
                PopulateForm();
                if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
                {
                    RetriveData();
                    // RetriveData only assigns grdDetails.DataSource; this call binds the grid to
                    // that filtered table.
                    grdDetails.DataBind();
                }
                else
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    // Without an id no template can be loaded, so the grids stay empty and only
                    // this message is shown.
                    Utilities.SetMessage(lblMessage, "Query String value missing", MessageType.Error);
                }
                // The screen name comes from a hidden field; a page size saved for this screen and
                // user replaces the grid default.
                SetScreenSettings(HScreenName.Value, CommonMethods.UserContext.UserID);
            }
        }
        #endregion


        #region ShowMenus
        /// <summary>
        /// This procedure shows the menus accordingly
        /// </summary>
        private void ShowMenus()
        {
            // Setting Contentcolumn
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            // Sets the master page's title and makes its content column visible before the menus
            // are built.
            contenttitle.InnerText = "Generate Letters";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // S is parsed with int.Parse, so the query string must carry a numeric S value; a
            // missing or non-numeric value throws here, outside any handler in Page_Load.
            UXUtilities.ShowMenus(Master, 4, int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, 4);
        }


        #endregion

        #region RetriveData
        /// <summary>
        /// This procedure retrives data
        /// </summary>
        private void RetriveData()
        {
            // The criteria, template and entity objects come from the correspondence factory. All
            // template lookups below share one envelope whose master value is the template id as a
            // string.
            IBLRptTemplateSelectionCriteria iblRptTemplateSelectionCriteria = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            IBLReportTemplate iblReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IBLEntities iblEntities = CorespondenceBLFactory.GetEntities() as IBLEntities;
            DataSet dsCriteriaByTemplateID;
            DataSet _ds2;
            Int32 _intTempId;
            Int32 _intModuleId = 0;
            DataColumn dc = new DataColumn();
            string _strBookMarkOuter = "";
            string _strEntity = "";
            DataView dvExtrnlEntity = new DataView();
            IBLBookMarkCollection iblBookMarkCollection = CorespondenceBLFactory.GetBookMarkCollection();
            IBLBookMark iblBookMark = CorespondenceBLFactory.GetBookMark();
            dtExtrnlEntity = new DataTable();
            IEnvelope envelope = new Envelope();

            try
            {
                // An empty id becomes 0. Convert.ToInt16 throws for values outside -32768 to
                // 32767, and that exception is caught at the end of this method and shown as a
                // message.
                _intTempId = Request.QueryString["id"].ToString().Length == 0 ? 0 : Convert.ToInt16(Request.QueryString["id"].ToString());
                envelope.SetMaster(_intTempId.ToString());
                dsCriteriaByTemplateID = iblRptTemplateSelectionCriteria.GetByTemplateID(envelope).GetMaster() as DataSet;
                // With no criteria rows the method stops before touching either grid or ViewState,
                // so tables from this call are never saved and a later preview click returns at
                // once.
                if (dsCriteriaByTemplateID.Tables[0].Rows.Count < 1)
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Define criteria for this template before generating letter", MessageType.Error);
                    return;
                }

                _ds2 = iblReportTemplate.GetCompleteInfoByID(envelope).GetMaster() as DataSet;
                // MODULE_ID comes from the template's full info row. A DBNull value turns into an
                // empty string and leaves the module id at 0.
                if (_ds2.Tables[0].Rows[0]["MODULE_ID"] != null && _ds2.Tables[0].Rows[0]["MODULE_ID"].ToString() != "")
                {
                    _intModuleId = Convert.ToInt32(_ds2.Tables[0].Rows[0]["MODULE_ID"].ToString());
                }

                // A module id of 0 or less stops here with a message, since CreateCriteria below
                // needs a real module.
                if (!(_intModuleId > 0))
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "Please! Select valid module for the template", MessageType.Error);
                    return;
                }

                // CreateCriteria fills oDataTable, HidePkList and alTitleList on the criteria
                // object itself, so it must run before those three properties are read.
                iblRptTemplateSelectionCriteria.CreateCriteria(_intModuleId, _intTempId, 1);
                oDataTable = iblRptTemplateSelectionCriteria.oDataTable;
                HidePkList = iblRptTemplateSelectionCriteria.HidePkList;
                alTitles = iblRptTemplateSelectionCriteria.alTitleList;

                if (_ds2.Tables.Count > 0 && _ds2.Tables[0].Rows.Count > 0)
                {
                    if (_ds2.Tables[0].Rows[0]["MODULE_NATURE"] != null && _ds2.Tables[0].Rows[0]["MODULE_NATURE"].ToString() != "")
                    {
                        // Module nature and entity id go to ViewState, where FilterRecords reads
                        // them. They are written only when the module nature is non-empty;
                        // otherwise FilterRecords finds no module and adds no conditions.
                        this.ViewState["Module"] = _ds2.Tables[0].Rows[0]["MODULE_NATURE"].ToString();
                        this.ViewState["Entity"] = _ds2.Tables[0].Rows[0]["Entity_Id"].ToString();
                    }

                    // Module nature, compared without regard to case, picks which filter combos
                    // stay visible. PRFM and TND hide the hiring request combo, REC hides
                    // department, section, location and position, and any other nature also hides
                    // the hiring request combo.
                    if (_ds2.Tables[0].Rows[0]["MODULE_NATURE"] != null && _ds2.Tables[0].Rows[0]["MODULE_NATURE"].ToString() != ""
                        && (_ds2.Tables[0].Rows[0]["MODULE_NATURE"].ToString().ToLower() == "PRFM".ToLower()
                        || _ds2.Tables[0].Rows[0]["MODULE_NATURE"].ToString().ToLower() == "TND".ToLower()))
                    {
                        lbl_Request.Visible = false;
                        ddl_HiringRequest.Visible = false;
                    }
                    else if (_ds2.Tables[0].Rows[0]["MODULE_NATURE"] != null && _ds2.Tables[0].Rows[0]["MODULE_NATURE"].ToString() != ""
                        && _ds2.Tables[0].Rows[0]["MODULE_NATURE"].ToString().ToLower() == "REC".ToLower())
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

                    // A template without a stored document gets a fixed sentence in its place, so
                    // FindAllBookMarks still receives a string.
                    _strBookMarkOuter = _ds2.Tables[0].Rows[0].IsNull("Tmplt_Document") ? "There is no document attached with this template."
                        : _ds2.Tables[0].Rows[0]["Tmplt_Document"].ToString().Trim();

                    // The external entity table gets its two columns here. The lookup below sorts
                    // and searches on the Entity column.
                    dtExtrnlEntity.Columns.Add("Entity");
                    dtExtrnlEntity.Columns.Add("EntityData");
                }

                // Bookmarks are found in the template document text. Each one reports whether it
                // is external and which entity it belongs to.
                iblBookMarkCollection = iblReportTemplate.FindAllBookMarks(_strBookMarkOuter).GetMaster() as IBLBookMarkCollection;
                dvExtrnlEntity = dtExtrnlEntity.DefaultView;
                // The view is sorted on Entity so that DataView.Find can look rows up by entity
                // name; Find returns the row's index in the view, or -1 when no row matches.
                dvExtrnlEntity.Sort = "Entity";
                foreach (IBLBookMark iblBookMarkn in iblBookMarkCollection.Items)
                {
                    // Only external bookmarks need values typed by the user, and bookmarks of
                    // entity "Table" are left out.
                    if (iblBookMarkn.IsExternal && iblBookMarkn.Entity != "Table")
                    {
                        // This check removes duplicate entities. Example: bookmarks with entities
                        // X, X and Y give rows X and Y, because the second X is found at index 0
                        // and skipped.
                        int _intCount = dvExtrnlEntity.Find((object)iblBookMarkn.Entity);

                        if (_intCount < 0)
                        {
                            // The row is added first and its Entity set on the last row. The
                            // sorted view follows the change, so later Find calls in this loop see
                            // the new entity.
                            dtExtrnlEntity.Rows.Add(dtExtrnlEntity.NewRow());
                            _strEntity = iblEntities.GetNameByTitle(iblBookMarkn.Entity);
                            dtExtrnlEntity.Rows[dtExtrnlEntity.Rows.Count - 1]["Entity"] = iblBookMarkn.Entity;
                        }
                    }
                }

                envelope.SetMaster((_intTempId).ToString());
                // The title shown above the grid comes from a separate GetByID lookup on the same
                // template id.
                DataSet _currentTemptable = (DataSet)iblReportTemplate.GetByID(envelope).GetMaster();
                lblHeader.Text = _currentTemptable.Tables[0].Rows[0]["Tmplt_Title"].ToString();
                // Clearing the sort leaves only insertion order. dt1 and the entity grid follow
                // that order, and PreviewButtonCode relies on it when it matches grid rows to
                // table rows by index.
                dvExtrnlEntity.Sort = "";
                DataTable dt = new DataTable();
                if (oDataTable != null)
                {
                    // Works on a copy, so hiding and filtering never change oDataTable, which is
                    // stored in ViewState unfiltered.
                    dt = oDataTable.Copy();
                }
                string strKey = "";

                int i;
                int j;
                // Parses HidePkList one character at a time, building each name between commas.
                // The last character is appended before the end test, so the final name is handled
                // too. Example: "EMP_ID,DPT_ID" hides a column named EMP_ID or EMP_ID1 when the
                // comma is reached, then DPT_ID or DPT_ID1 at the last character. Matching ignores
                // case and surrounding spaces.
                if (HidePkList.Length > 0)
                {
                    for (i = 0; i < HidePkList.Length; i++)
                    {
                        if (HidePkList[i].ToString() != ",")
                        {
                            strKey += HidePkList[i].ToString();
                        }

                        if (HidePkList[i].ToString() == "," || i == (HidePkList.Length - 1))
                        {
                            if (strKey != "")
                            {
                                for (j = 0; j < dt.Columns.Count; j++)
                                {
                                    if (dt.Columns[j].ColumnName.ToLower().Trim() == strKey.ToLower().Trim()
                                        || dt.Columns[j].ColumnName.ToLower().Trim() == strKey.ToLower().Trim() + "1")
                                    {
                                        // The column is marked Hidden, but it stays in the table
                                        // with its values. strKey is cleared after the first
                                        // match, or after the last column when none matches, so
                                        // the next name starts empty.
                                        dt.Columns[j].ColumnMapping = MappingType.Hidden;
                                        strKey = "";
                                        break;
                                    }
                                    else if (j == dt.Columns.Count - 1)
                                    {
                                        strKey = "";
                                    }
                                }
                            }
                        }
                    }
                }

                // FilterRecords returns a new table holding only the rows that pass the combo
                // filters. When a selected filter's column is missing, it returns all rows
                // instead.
                dt = FilterRecords(dt);
                grdDetails.DataSource = dt.DefaultView;

                DataTable dt1 = new DataTable();

                // The entity grid gets only the entity names. Values are typed into text boxes
                // that grdExternalEntity_ItemCreated adds to each row.
                dt1.Columns.Add("Entity");

                for (i = 0; i <= dtExtrnlEntity.Rows.Count - 1; i++)
                {
                    dt1.Rows.Add(dt1.NewRow());
                    dt1.Rows[i]["Entity"] = dtExtrnlEntity.Rows[i]["Entity"];
                }

                grdExternalEntity.DataSource = dt1;
                // Binding here creates the grid items while dtExtrnlEntity is set, so the row
                // named Today gets its default date.
                grdExternalEntity.DataBind();

                // ViewState keeps both tables across postbacks, and PreviewButtonCode reads them
                // back under these same keys.
                this.ViewState["oDataTable"] = oDataTable;
                this.ViewState["dtExternalEntity"] = dtExtrnlEntity;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                // Exception messages longer than 60 characters are cut to their first 60 for the
                // label.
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
        #endregion

        #region btnPreview_Click
        /// <summary>
        /// This procedure takes care of document generation
        /// </summary>
        private void PreviewButtonCode()
        {
            // Restores the tables saved by RetriveData. Unless an earlier request's RetriveData
            // saved oDataTable with at least one row, the method returns below with no message.
            oDataTable = (DataTable)this.ViewState["oDataTable"];
            dtExtrnlEntity = (DataTable)this.ViewState["dtExternalEntity"];

            IBLRptTemplateSelectionCriteria iblRptTemplateSelectionCriteria = CorespondenceBLFactory.GetRptTemplateSelectionCriteria() as IBLRptTemplateSelectionCriteria;
            IBLReportTemplate iblReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IBLEntities iblEntities = CorespondenceBLFactory.GetEntities() as IBLEntities;
            IBLDocument iblDocument = CorespondenceBLFactory.GetDocument() as IBLDocument;
            IEnvelope envelope = new Envelope();
            Int32 _intTempID;
            Int32 _intOuter;
            Int32 _intEntityID;
            Int32 _intI;
            Int32 _intJ;
            Int32 _intModuleId;
            List<string> _alPkList = new List<string>();
            List<string> _lstSelectedRows = new List<string>();
            DataTable dtPks = new DataTable();
            string _strDocumentNo;
            string _strManualReferenceNo = "";

            if (oDataTable == null)
                return;
            if (oDataTable.Rows.Count < 1)
                return;

            // The template id is read the same way as in RetriveData: an empty id gives 0, and a
            // query string with no entries at all also gives 0.
            _intTempID = Request.QueryString.Count != 0 ? (Request.QueryString["id"].ToString().Length == 0 ? 0 : Convert.ToInt16(Request.QueryString["id"].ToString())) : 0;
            envelope.SetMaster(_intTempID.ToString());
            DataSet _currentTemptable = iblReportTemplate.GetByID(envelope).GetMaster() as DataSet;

            // Returns without a message when the template row or its module id is missing.
            if (_currentTemptable.Tables[0].Rows.Count > 0)
            {
                if (_currentTemptable.Tables[0].Rows[0]["Module_Id"] != null && _currentTemptable.Tables[0].Rows[0]["Module_Id"].ToString() != "")
                {
                    _intModuleId = Convert.ToInt32(_currentTemptable.Tables[0].Rows[0]["Module_Id"].ToString());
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

            _intOuter = iblDocument.IsManualEntry(_intModuleId, _intTempID);

            // The template's entity decides the key columns. GetPK with arguments 1 and 0 returns
            // their names, and each name becomes a column of dtPks. An empty list throws, and
            // btnPreview_Click shows that as a message.
            _intEntityID = iblReportTemplate.GetEntityId(_intModuleId, _intTempID);
            _alPkList = iblEntities.GetPK(_intEntityID, 1, 0);
            if (_alPkList.Count != 0)
            {
                for (_intOuter = 0; _intOuter <= _alPkList.Count - 1; _intOuter++)
                {
                    dtPks.Columns.Add(_alPkList[_intOuter]);
                }
            }
            else
                throw new Exception("RPT primary key is missing.");


            // For each checked row, copies the cell text of every key column, looked up by the
            // grid column whose unique name equals the key name. Example: with key list EMP_ID and
            // two checked rows, dtPks gets two rows holding those rows' EMP_ID text.
            for (_intOuter = 0; _intOuter <= grdDetails.Items.Count - 1; _intOuter++)
            {
                if (grdDetails.Items[_intOuter] != null)
                {
                    GridDataItem item = grdDetails.Items[_intOuter];
                    CheckBox chkBx = (CheckBox)(item["chkGenerateColumn"].FindControl("chkGenerate"));
                    if (chkBx.Checked)
                    {
                        dtPks.Rows.Add(dtPks.NewRow());
                        for (_intI = 0; _intI <= _alPkList.Count - 1; _intI++)
                        {
                            dtPks.Rows[dtPks.Rows.Count - 1][_alPkList[_intI]] = grdDetails.Items[_intOuter][_alPkList[_intI]].Text.ToString();
                        }
                    }
                }
            }

            // Each text box sits at Controls[0] of the EntityDataDisplay cell. Row i of the entity
            // grid matches row i of dtExtrnlEntity because dt1 was copied from it in order.
            for (_intOuter = 0; _intOuter <= grdExternalEntity.Items.Count - 1; _intOuter++)
            {
                if (grdExternalEntity.Items[_intOuter]["EntityDataDisplay"].Controls.Count > 0)
                {
                    TextBox txtBox = grdExternalEntity.Items[_intOuter]["EntityDataDisplay"].Controls[0] as TextBox;
                    dtExtrnlEntity.Rows[_intOuter]["EntityData"] = txtBox.Text;
                }
            }

            if (dtPks.Rows.Count > 0)
            {
                // GenerateDocs gets the module, template, selected keys, entity id and typed
                // entity values, and returns document codes. A null result is turned into an empty
                // string, so one check covers both.
                _strDocumentNo = iblDocument.GenerateDocs(_intModuleId, _intTempID, dtPks, _intEntityID, dtExtrnlEntity);
                _strDocumentNo = string.IsNullOrEmpty(_strDocumentNo) ? "" : _strDocumentNo;

                if (_strDocumentNo == "")
                {
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, "No document generated", MessageType.Error);
                }
                else
                {
                    // The codes are turned into document ids. Their text, comma-separated, is kept
                    // in Session under DocumentNo.
                    Session["DocumentNo"] = iblDocument.GetDocIdsByDocCodes(_strDocumentNo);

                    string[] _strDocName;
                    string _strCount = Session["DocumentNo"].ToString();
                    _strDocName = new string[_strCount.Split(',').Count()];
                    if (Session["DocumentNo"] != null)
                    {
                        _strDocName = Session["DocumentNo"].ToString().Split(',');
                    }
                    // Writes one window.open script per id into the response, each opening the
                    // ViewReport page for that id with surrounding spaces trimmed. Example: "12,
                    // 15" opens two windows, one for 12 and one for 15.
                    foreach (string strDoc in _strDocName)
                    {
                        Response.Write("<Script Language='JavaScript'>window.open('../Home/ViewReport.aspx?ReportName=CorrespondanceDocPrint&DocumentNo=" + strDoc.Trim() + "')</Script>");
                    }
                }
            }
            else
            {
                // With no checked rows nothing is sent for generation.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, "To generate document, select one or more rows from grid", MessageType.Error);
            }
        }
        #endregion

        #region PopulateForm
        private void PopulateForm()
        {
            // One IBLOperations variable is reused for the department, section, location, employee
            // and hiring request lookups, each of which asks for all records regardless of status.
            IBLOperations iblDepartment = SetupBLFactory.GetDepartment();
            IEnvelope envelope = new Envelope();
            DataSet dataSetDepartment = (DataSet)iblDepartment.GetAll(RecordStatus.All).GetMaster();
            ddl_Department.DataValueField = "DPT_ID";
            ddl_Department.DataTextField = "DPT_TITLE";

            ddl_Department.DataSource = dataSetDepartment.Tables[0];
            ddl_Department.DataBind();
            // "ALL" with value 0 is put first and selected only when the list has rows.
            // FilterRecords treats value 0 as no filter.
            if (dataSetDepartment.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem emp = new RadComboBoxItem();
                emp.Text = "ALL";
                emp.Value = "0";
                ddl_Department.Items.Insert(0, emp);
                ddl_Department.SelectedValue = "0";
            }

            iblDepartment = SetupBLFactory.GetSection();
            envelope = new Envelope();
            DataSet dsSection = (DataSet)iblDepartment.GetAll(RecordStatus.All).GetMaster();
            ddl_Section.DataSource = dsSection.Tables[0];
            ddl_Section.DataValueField = "SEC_ID";
            ddl_Section.DataTextField = "SEC_TITLE";

            ddl_Section.DataBind();
            // Section, location and position follow the same pattern: bind the titles with their
            // ids, then put "ALL" with value 0 first when rows exist.
            if (dsSection.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem emp = new RadComboBoxItem();
                emp.Text = "ALL";
                emp.Value = "0";
                ddl_Section.Items.Insert(0, emp);
                ddl_Section.SelectedValue = "0";
            }

            iblDepartment = SetupBLFactory.GetLocation();
            envelope = new Envelope();
            DataSet _dslocation = (DataSet)iblDepartment.GetAll(RecordStatus.All).GetMaster();
            ddl_Location.DataSource = _dslocation.Tables[0];
            ddl_Location.DataTextField = "LOC_TITLE";
            ddl_Location.DataValueField = "LOC_ID";
            ddl_Location.DataBind();

            if (_dslocation.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem emp = new RadComboBoxItem();
                emp.Text = "ALL";
                emp.Value = "0";
                ddl_Location.Items.Insert(0, emp);
                ddl_Location.SelectedValue = "0";
            }
            IBLJobDescription iblJobDescription = ProfileBLFactory.GetJobDescription();
            // Job positions come from the profile factory's job descriptions, listed by JD_TITLE
            // with JD_ID as value.
            DataSet dataSetJD = (DataSet)iblJobDescription.GetAllJDWithDepartments(RecordStatus.All).GetMaster();
            ddl_Jobpostion.DataTextField = "JD_TITLE";
            ddl_Jobpostion.DataValueField = "JD_ID";
            ddl_Jobpostion.DataSource = dataSetJD.Tables[0];
            ddl_Jobpostion.DataBind();
            if (dataSetJD.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem emp = new RadComboBoxItem();
                emp.Text = "ALL";
                emp.Value = "0";
                ddl_Jobpostion.Items.Insert(0, emp);
                ddl_Jobpostion.SelectedValue = "0";
            }
            iblDepartment = SetupBLFactory.GetEmployee();
            envelope = new Envelope();
            DataSet _dsEmployees = (DataSet)iblDepartment.GetAll(RecordStatus.All).GetMaster();
            ddl_Employee.DataValueField = "EMP_ID";
            ddl_Employee.DataTextField = "EMPFULLNAME";

            ddl_Employee.DataSource = _dsEmployees.Tables[0];
            ddl_Employee.DataBind();
            // The employee combo gets "Please Select" first and then, when employees exist, "ALL"
            // ahead of it. Both carry value 0, so either one leaves the employee filter off.
            ddl_Employee.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            if (_dsEmployees.Tables[0].Rows.Count > 0)
            {
                RadComboBoxItem emp = new RadComboBoxItem();
                emp.Text = "ALL";
                emp.Value = "0";
                ddl_Employee.Items.Insert(0, emp);
                ddl_Employee.SelectedValue = "0";
            }
            iblDepartment = RecruitmentBLFactory.GetRequest();
            envelope = new Envelope();
            DataSet dsHiringRequest = (DataSet)iblDepartment.GetAll(RecordStatus.All).GetMaster();
            // Hiring requests show REQ_ID as both text and value. "Please Select" with value 0 is
            // the only extra item, and there is no ALL entry.
            ddl_HiringRequest.DataSource = dsHiringRequest.Tables[0];
            ddl_HiringRequest.DataValueField = "REQ_ID";
            ddl_HiringRequest.DataTextField = "REQ_ID";
            ddl_HiringRequest.DataBind();
            ddl_HiringRequest.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private DataTable FilterRecords(DataTable _dt)
        {
            DataView dt = new DataView();
            // Builds a DataView RowFilter from the combo selections and returns the matching rows
            // as a new table. The filter starts as "( 1 = 1 ) " so every condition can be appended
            // with " And ". A combo whose value is null, empty or "0" adds nothing.
            string _strfilter = "( 1 = 1 ) ";

            try
            {
                if (this.ViewState["Module"] != null && this.ViewState["Module"].ToString() != "")
                {
                    if (this.ViewState["Module"].ToString().ToLower() != "PRFM".ToLower() ||
                        this.ViewState["Module"].ToString().ToLower() != "TND".ToLower())
                    {
                        // Entity id 6 filters on the Department, Section, Location, emp_id and
                        // Position columns. Entity id 1 uses the Job Offer columns, bracketed
                        // because their names contain spaces.
                        if (this.ViewState["Entity"].ToString() == "6" && this.ViewState["Entity"] != null)
                        {
                            if (ddl_Department.SelectedValue != null && ddl_Department.SelectedValue.ToString() != "" && ddl_Department.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Department"))
                                {
                                    // Example: department text Sales gives "( 1 = 1 )  And (
                                    // Department = 'Sales' )". When a selected filter's column is
                                    // missing from the criteria table, a message is shown and the
                                    // table is returned unfiltered, so no later condition is
                                    // applied.
                                    _strfilter += " And ( Department = '" + ddl_Department.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Department"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select department while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Section.SelectedValue != null && ddl_Section.SelectedValue.ToString() != "" && ddl_Section.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Section"))
                                {
                                    _strfilter += " And ( Section = '" + ddl_Section.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Section"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select section while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Location.SelectedValue != null && ddl_Location.SelectedValue.ToString() != "" && ddl_Location.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Location"))
                                {
                                    _strfilter += " And ( Location = '" + ddl_Location.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Location"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select location while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Employee.SelectedValue != null && ddl_Employee.SelectedValue.ToString() != "" && ddl_Employee.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("emp_id"))
                                {
                                    // The employee filter compares emp_id with the combo's value,
                                    // while the other combos compare their column with the shown
                                    // text.
                                    _strfilter += " And ( emp_id = '" + ddl_Employee.SelectedValue.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("emp_id"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select Employee while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Jobpostion.SelectedValue != null && ddl_Jobpostion.SelectedValue.ToString() != "" && ddl_Jobpostion.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Position"))
                                {
                                    _strfilter += " And ( Position = '" + ddl_Jobpostion.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Position"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select position while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }

                        }
                        else if (this.ViewState["Entity"].ToString() == "1" && this.ViewState["Entity"] != null)
                        {
                            if (ddl_Department.SelectedValue != null && ddl_Department.SelectedValue.ToString() != "" && ddl_Department.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Job Offer Department"))
                                {
                                    _strfilter += " And ( [Job Offer Department] = '" + ddl_Department.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Job Offer Department"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select department while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Section.SelectedValue != null && ddl_Section.SelectedValue.ToString() != "" && ddl_Section.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Job Offer Section"))
                                {
                                    _strfilter += " And ( [Job Offer Section] = '" + ddl_Section.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Job Offer Section"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select section while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Location.SelectedValue != null && ddl_Location.SelectedValue.ToString() != "" && ddl_Location.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Job Offer Location"))
                                {
                                    _strfilter += " And ( [Job Offer Location] = '" + ddl_Location.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Job Offer Location"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select location while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Employee.SelectedValue != null && ddl_Employee.SelectedValue.ToString() != "" && ddl_Employee.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("emp_id"))
                                {
                                    _strfilter += " And ( emp_id = '" + ddl_Employee.SelectedValue.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("emp_id"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select Employee while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_Jobpostion.SelectedValue != null && ddl_Jobpostion.SelectedValue.ToString() != "" && ddl_Jobpostion.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Position Title"))
                                {
                                    _strfilter += " And ( [Position Title] = '" + ddl_Jobpostion.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Position Title"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select position while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                        }
                        else if (this.ViewState["Module"].ToString().ToLower() != "REC".ToLower())
                        {
                            // Any other entity id filters only on Position and on the RequestId
                            // column of the selected hiring request.
                            if (ddl_Jobpostion.SelectedValue != null && ddl_Jobpostion.SelectedValue.ToString() != "" && ddl_Jobpostion.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("Position"))
                                {
                                    _strfilter += " And ( Position = '" + ddl_Jobpostion.SelectedItem.Text.ToString() + "' )";
                                }
                                else if (!_dt.Columns.Contains("Position"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select position while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }
                            if (ddl_HiringRequest.SelectedValue != null && ddl_HiringRequest.SelectedValue.ToString() != "" && ddl_HiringRequest.SelectedValue.ToString() != "0")
                            {
                                if (_dt.Columns.Contains("RequestId"))
                                {
                                    _strfilter = "RequestId = '" + ddl_HiringRequest.SelectedValue.ToString() + "'";
                                }
                                else if (!_dt.Columns.Contains("RequestId"))
                                {
                                    imgerror.Visible = true;
                                    imgsuccess.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Please!Select request while defining criteria in template", MessageType.Error);
                                    return _dt;
                                }
                            }

                        }
                    }
                }

                // The filter is set on the view of the copy passed in from RetriveData, so
                // oDataTable is not affected.
                _dt.DefaultView.RowFilter = _strfilter;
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

            // ToTable copies only the rows that pass the view's filter into a new table. It runs
            // even after an exception, once the message has been set.
            return _dt.DefaultView.ToTable();
        }

        #endregion

        #region SetScreenSettings
        /// <summary>
        /// This procedure sets the screen settings
        /// </summary>
        /// <param name="_screenName"></param>
        /// <param name="_userId"></param>
        private void SetScreenSettings(string _screenName, string _userId)
        {
            // A stored value of 0 means nothing is saved for this screen and user, so the grid
            // keeps its own page size.
            int screenSetting = UXUtilities.SelectScreenSettings(_screenName, _userId);
            if (screenSetting != 0)
            {
                grdDetails.PageSize = screenSetting;
            }
        }
        #endregion

        #region ControlFieldListingGrid
        private void ControlFieldListingGrid()
        {

            // Hhide is a posted hidden field. The value "1" shows the criteria table and the hide
            // link; any other value collapses the table and shows the show link. Calling this
            // after searches and grid rebinds keeps the panel's state across postbacks.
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

        #endregion

        #region grdDetails_NeedDataSource
        protected void grdDetails_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            // Paging, sorting and similar rebinds raise this with a non-explicit reason.
            // RetriveData then rebuilds the data source, which is not kept between requests. An
            // explicit rebind does not fetch the data again here.
            if (e.RebindReason != GridRebindReason.ExplicitRebind)
            {
                RetriveData();
            }
            ControlFieldListingGrid();
            // The current page size is saved for this user and screen on every data request, and
            // SetScreenSettings reads it back on the next first load.
            UXUtilities.InsertScreenSettings(CommonMethods.UserContext.UserID, HScreenName.Value, grdDetails.PageSize);
        }
        #endregion

        protected void grdExternalEntity_ItemCreated(object sender, GridItemEventArgs e)
        {
            try
            {
                // Runs for every data item, both while binding and when the grid is rebuilt from
                // ViewState on postback. The text boxes therefore exist before posted values are
                // loaded, which is what lets PreviewButtonCode read the typed text. Each grid item
                // is a naming container, so the repeated ID stays unique per row.
                if (e.Item is GridDataItem)
                {
                    GridDataItem gd = e.Item as GridDataItem;
                    TextBox txtBox = new TextBox();
                    txtBox.ID = "txtBox";
                    // On a postback dtExtrnlEntity is still null when items are rebuilt, so a
                    // plain box is added and its posted text fills it.
                    if (dtExtrnlEntity != null)
                    {
                        if (dtExtrnlEntity.Rows[e.Item.ItemIndex]["Entity"].ToString() != "Today")
                        {
                            gd["EntityDataDisplay"].Controls.Add(txtBox);
                        }
                        else
                        {
                            // The row named Today is prefilled with today's date: day without a
                            // leading zero, full month name and four-digit year.
                            txtBox.Text = DateTime.Today.ToString("%d MMMM yyyy");
                            gd["EntityDataDisplay"].Controls.Add(txtBox);
                        }
                    }
                    else
                    {
                        gd["EntityDataDisplay"].Controls.Add(txtBox);
                    }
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
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }

        protected void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from generation, such as a missing primary key list, is shown here
                // with at most 60 characters.
                PreviewButtonCode();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                if (ex.Message.Trim().ToString().Length >= 60)
                {
                    Utilities.SetMessage(lblMessage, ex.Message.Substring(0, 60), MessageType.Error);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message.ToString(), MessageType.Error);
                }
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // The token comes from the User dictionary in Session, so that entry must exist. The
            // redirect returns to Letters.aspx, passing rg as its id and M and S unchanged.
            string sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
            Response.Redirect("Letters.aspx?id=" + Request.QueryString["rg"] + "&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + sys);
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Search rebuilds the data with the current combo selections, then reapplies the
            // criteria panel's visibility from Hhide.
            RetriveData();
            grdDetails.DataBind();
            ControlFieldListingGrid();
        }

        protected void ddl_Employee_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
        }
        #endregion
    }
}
#endregion GenerateDocument
