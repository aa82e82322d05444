/*
 * Turns a stored report template into letters and saves them, and passes document queries and
 * updates through to the data layer. The first GenerateDocs loads the template text and the main
 * entity's title, then calls the second one. That method reads the bookmarks in the template and
 * maps each internal bookmark to a table and column from the entity metadata. External bookmarks
 * take their values from dtExtrnlEntity. It runs one query into oDataTable, then for each key row
 * it picks a document number, fills the bookmarks from the matching query row and adds a letter
 * row. Save then inserts every row through Insert. DocumentNo and DocumentNoList are instance
 * state that GenDocumentNo reads and extends, so numbers build on each other only within one
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.DATA;
using TORSADEX.HR.HRIS.CORE;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    /// <summary>
    /// Holds DocumentNo, DocumentNoList and oDataTable between the private steps of one
    /// GenerateDocs run; a new instance starts with both number fields null.
    /// </summary>
    internal class Document : IBLDocument
    {
        /// <summary>
        /// Last generated or manually supplied document number; GenDocumentNo either keeps it
        /// (batch) or increments it (individual), so its value before a call matters.
        /// </summary>
        public string DocumentNo { get; set; }
        /// <summary>
        /// Comma-separated list of single-quoted numbers with embedded quotes doubled, e.g.
        /// 'HR00000042', 'HR00000043'; this is what GenerateDocs returns.
        /// </summary>
        public string DocumentNoList { get; set; }
        /// <summary>
        /// Result of CreateQuery for the current run; GetData filters its default view once per
        /// bookmark and key row.
        /// </summary>
        public DataTable oDataTable { get; set; }
        public DataTable dtLetters { get; set; }

        public Document()
        {
            oDataTable = new DataTable();
            dtLetters = new DataTable();
        }
       
        #region IBLOperations Members

        /// <summary>
        /// Save sets ID to GetMaxID() + 1 before calling this, so an ID of 0 means the schema was
        /// never numbered and the insert is refused with a plain Exception.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;
            // The master must be a DocumentSchema; any other object makes this cast throw
            // InvalidCastException.
            DocumentSchema _master = (DocumentSchema)_envelope.GetMaster();
            if (_master.ID == 0)
            {
                throw new Exception("ID could not be null");
            }
            return _database.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            // Like the other pass-through methods, gets a fresh data-layer object per call; the
            // as-cast gives null if the factory returns something that is not IDBDocument.
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;
         
            return _database.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;
            return _database.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.SelectAll(RecordStatus.Active);
        }

        /// <summary>
        /// </summary>
        /// 
        /// <param name="ModuleId"></param>
        /// <param name="TemplateId"></param>
        /// <param name="dtKeys"></param>
        /// <returns>Document No</returns>
        public string GenerateDocs(int ModuleId, int TemplateId, DataTable dtKeys, int EntityId, DataTable dtExtrnlEntity)
        {

            // Looks up the template by its ID, passed as a string in the envelope master, to get
            // its text before delegating to the other overload.
            IBLReportTemplate oBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IBLEntities oBLEntities = (IBLEntities)CorespondenceBLFactory.GetEntities();
            DataSet dsData = new DataSet();
            IEnvelope _envelopeTemplate = new Envelope();
            DataSet ds = new DataSet();
            string TemplateText, EntityName, strReturn;
            _envelopeTemplate.SetMaster(TemplateId.ToString());
            dsData = (DataSet)oBLReportTemplate.GetByID(_envelopeTemplate).GetMaster();
            // No template row gives empty text, and a null Tmplt_Document gives a fixed sentence
            // instead. Either one is then parsed for bookmarks like any other template.
            if (dsData.Tables[0].Rows.Count > 0)
            { TemplateText = dsData.Tables[0].Rows[0].IsNull("Tmplt_Document") ? "There is no document attached with this template." : dsData.Tables[0].Rows[0]["Tmplt_Document"].ToString().Trim(); }
            else { TemplateText = ""; }

            // The same envelope is reused for the entity lookup; its master is simply overwritten
            // with the entity ID.
            _envelopeTemplate.SetMaster(EntityId.ToString());
            ds = oBLEntities.GetByID(_envelopeTemplate).GetMaster() as DataSet;
            if (ds.Tables[0].Rows.Count > 0)
            { EntityName = ds.Tables[0].Rows[0]["Entity_Title"].ToString(); } else { EntityName = ""; }
            strReturn = GenerateDocs(ModuleId, TemplateText, dtKeys, TemplateId, EntityName, EntityId, dtExtrnlEntity);
            // A whitespace-only result becomes ""; null passes through unchanged, which happens
            // when no document number was ever recorded.
            if (strReturn != null && strReturn.Trim() == "") {
                return "";
            }
             else 
            { return strReturn; }
        }

        /// <summary>
        /// Returns the template's Tmplt_IsManualEntry as an int, or 0 when the template row or the
        /// value is missing; GenerateDocs calls this once per key row, so each call hits the data
        /// layer again.
        /// </summary>
        public int IsManualEntry(int ModuleId, int TemplateId)
        {
            IBLReportTemplate oBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            DataSet dsData = new DataSet();
            IEnvelope _envelopeTemplate = new Envelope();
            int returnValue = 0;
            _envelopeTemplate.SetMaster(TemplateId.ToString());
            dsData = oBLReportTemplate.GetByID(_envelopeTemplate).GetMaster() as DataSet;

            if (dsData.Tables[0].Rows.Count > 0)
            {
                returnValue = dsData.Tables[0].Rows[0].IsNull("Tmplt_IsManualEntry") ? 0 : Convert.ToInt16(dsData.Tables[0].Rows[0]["Tmplt_IsManualEntry"].ToString()); 
            }
            return returnValue;
        }

        /// <summary>
        /// The stored maximum still carries the prefix; GenDocumentNo strips Prefix.Length
        /// characters before incrementing.
        /// </summary>
        public string GetMaxDocNo(string _DocPrefix)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;
            return _database.GetMaxDocNo(_DocPrefix).ToString();
        }

        public string GetDocIdsByDocCodes(string _DocCodes)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;
            return _database.GetDocIdsByDocCodes(_DocCodes).ToString();

        }

        /// <summary>
        /// Save adds 1 to this for every row it inserts, so each insert must be visible before the
        /// next call.
        /// </summary>
        public int GetMaxID()
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;
            return _database.GetMaxID();
        }

        #endregion

        #region IBLDocument Members

        /// <summary>
        /// Returns DocumentNoList, or "" when the template names no entities or no tables could be
        /// resolved. dtKeys supplies one row per letter, and its first column's name is used as the
        /// attribute that locates the primary-key table.
        /// </summary>
        public string GenerateDocs(int ModuleId, string TemplateText, DataTable dtKeys, int TemplateId, string PKEntityName, int PKEntityId, DataTable dtExtrnlEntity)
        {
            IBLReportTemplate oBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IBLBookMarkCollection oBookMarkCollection = CorespondenceBLFactory.GetBookMarkCollection();
            IBLBookMark oBookMark = CorespondenceBLFactory.GetBookMark();
            IBLEntities oBLEntities = (IBLEntities)CorespondenceBLFactory.GetEntities();
            string EntityList;
            string IdList;
            string TableList;
            string ColumnList;
            string PKJoins;
            int EntityId = 0;
            DataView drView, DrView;
            DataSet ds;
            int EntityIndex, DataIndex, AlterateEntityIndex; ;
            bool IsPkEntityFound = true;
            EntityIndex = 0;
            // DataView.Find needs a sort on the searched column, so the external-value table is
            // sorted by Entity. This changes the caller's DefaultView as well.
            DrView = dtExtrnlEntity.DefaultView;
            DrView.Sort = "Entity";
            oBookMarkCollection = (IBLBookMarkCollection)oBLReportTemplate.FindAllBookMarks(TemplateText).GetMaster();

            //Get list of entities, used in template 'a, b, c'
            EntityList = oBookMarkCollection.GetEntityList();
            // A template with no entity bookmarks ends here with "", before any query is built.
            if (EntityList.Length < 1) { return ""; }
            else
            {
                // EntityList looks like 'Employee', 'Job'; the PK entity is searched for in the
                // same quoted form. If it is absent, appending gives e.g. 'Job', 'Employee', and
                // IsPkEntityFound = false makes its table get added to TableList later.
                if (EntityList.IndexOf("'" + PKEntityName.Replace("'", "''") + "'") < 0)
                {
                    EntityList = EntityList + ", '" + PKEntityName.Replace("'", "''") + "'";
                    IsPkEntityFound = false;
                }
            }

            // Metadata rows for every listed entity; the same ds is handed to GetTable, GetColumn,
            // IsDataSpecific and GetSearchKey so they work from one snapshot.
            ds = oBLEntities.GetEntityByTitle(EntityList).GetMaster() as DataSet;
            drView = ds.Tables[0].DefaultView;

            //Get list of IDS used in template '1,4,5'
            IdList = oBLEntities.GetIdList(drView);

            // Internal bookmarks only get their table and column here, with values filled per key
            // row in NewDoc. External bookmarks get their final values now.
            foreach (IBLBookMark oBookMark2 in oBookMarkCollection.Items)
            {
                if (oBookMark2.IsExternal == false)
                {
                    string _title = oBookMark2.Entity;
                    string _attrib = oBookMark2.Attribute;


                    #region Find ‼ 

                    //Check pound symbol added with attrib field to identify its a special BM.
                    int poundIndex = _attrib.ToLower().IndexOf("‼");
                    // The marker is stripped from the attribute and the bookmark is flagged
                    // IsOther. Such a bookmark skips the entity lookup below and reuses whatever
                    // EntityIndex the previous bookmark left, or 0 if it is the first.
                    if (poundIndex >= 0)
                    {
                        _attrib = _attrib.Remove(poundIndex, "‼".Length);
                        oBookMark2.Attribute = _attrib;
                        oBookMark2.IsOther = true;
                    }

                    #endregion

                    if (oBookMark2.IsOther == false)
                    {
                        // The title is quoted and escaped the same way as EntityList before the ID
                        // lookup.
                        EntityIndex = oBLEntities.GetIdByDesc(string.Concat("'", _title.Replace("'", "''"), "'"));
                        oBookMark2.IsDataSpecific = oBLEntities.IsDataSpecific(_title, ds);
                    }

                    //Get Tables List
                    string TableName = oBLEntities.GetTable(EntityIndex, 0, _attrib, "", ds);
                    oBookMark2.Table = TableName;

                    // Finds the entity whose data table matches the resolved table; if several
                    // match the last one wins, and if none match, EntityId keeps the previous
                    // bookmark's value.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (TableName == dr["ENTITY_DTABLE"].ToString())
                        {
                            EntityId = Convert.ToInt16(dr["ENTITY_ID"].ToString());
                        }
                    }

                    //Get Columns List
                    string ColumnName = oBLEntities.GetColumn(EntityIndex, 0, _attrib, ds, EntityId);
                    oBookMark2.Column = ColumnName;
                }
                else
                {
                    // Find only tests whether any row has this entity name (-1 when none). The
                    // loop below walks the unsorted table, so with several rows for one entity the
                    // bookmark ends up with the last one's value.
                    DataIndex = DrView.Find(oBookMark2.Entity);

                    if (DataIndex >= 0)
                    {
                        //Loop if two values are given for one entity:start date and end date
                        for (AlterateEntityIndex = 0; AlterateEntityIndex <= DrView.Table.Rows.Count - 1; AlterateEntityIndex++)
                        {
                            // DBNull.ToString() is "", so the empty-string checks also skip and
                            // blank out null cells.
                            if (DrView.Table.Rows[AlterateEntityIndex]["Entity"] != null && DrView.Table.Rows[AlterateEntityIndex]["Entity"].ToString() != "" && DrView.Table.Rows[AlterateEntityIndex]["Entity"].ToString() == oBookMark2.Entity)
                            {
                                if (DrView.Table.Rows[AlterateEntityIndex]["EntityData"] == null || DrView.Table.Rows[AlterateEntityIndex]["EntityData"].ToString() == "")
                                { oBookMark2.Value = ""; }
                                else
                                    oBookMark2.Value = DrView.Table.Rows[AlterateEntityIndex]["EntityData"].ToString();

                                //'Store document no to be generated
                                if (oBLEntities.GetNameByTitle(oBookMark2.Entity).Trim().ToLower() == "refence #" && IsManualEntry(ModuleId, TemplateId) == 1)
                                {
                                    DocumentNo = oBookMark2.Value;
                                    DocumentNoList = "'" + oBookMark2.Value.Replace("'", "''") + "'";
                                }
                            }
                        }
                    }
                }
            }

            //Insert PK Table
            TableList = oBookMarkCollection.GetTableList();
            // No resolved tables ends the run with "".
            if (TableList.Length < 1) { return ""; }
            else
            {
                if (IsPkEntityFound == false)
                {
                    // The PK table is found by using the first key column's name as the attribute.
                    // It is compared with the whole TableList, so a single table 'Emp' against
                    // 'emp' is not appended, while any multi-table list gets it appended.
                    string TableName = oBLEntities.GetTable(PKEntityId, 0, dtKeys.Columns[0].ColumnName, "", ds);
                    //Get distinct table list
                    if (TableName.ToLower().Trim() != TableList.ToLower().Trim())
                        { TableList = TableList + ", " + TableName; }
                }
            }

            //get list of columns used by (pk entity) and by (this template)
            ColumnList = oBookMarkCollection.GetColumnList();

            //Find foreign key according to the entities collected from Template (we should have FK tables in list)
            PKJoins = oBLEntities.GetAllFK(IdList);

            // Resolved again whether or not the PK entity was already in the template, because
            // both the join condition and the key columns below need it.
            string _pkTable = oBLEntities.GetTable(PKEntityId, 0, dtKeys.Columns[0].ColumnName, "", ds);

            //Create the join condition for PK join
            string _PkJoinCondition = GetPKJoins(_pkTable, dtKeys);

            //Get Keys column
            string PKColList = GetKeyColumns(_pkTable, dtKeys);

            //Add key columns to the collection to create a query.
            //This information is required to find a row index of specific data for other BM

            if (ColumnList.Length > 0)
            { ColumnList = ColumnList + ", " + PKColList; }

            //Create a DataView Here
            oDataTable = CreateQuery(TableList, ColumnList, PKJoins, _PkJoinCondition);

            InitdtDocument();

            // DataIndex is reused here as the row position in dtKeys that GetPKData reads.
            DataIndex = 0;

            #region Loop Multiple Primary Key Records
            // loop for multiple keys against one template. (Primary key values are stored against on Primary key Column)

            DataTable _tbl = new DataTable();
            // Every letter row for this run goes into this one table, which Save writes at the
            // end.
            _tbl = InitdtDocument(_tbl);

            // One letter per key row; bookmark objects are shared across iterations, and NewDoc
            // reassigns each internal bookmark's value every time.
            foreach (DataRow dr1 in dtKeys.Rows)
            {
                //Get data from the datafable corosponding to document number to 
                string PKDataList = GetPKData(dtKeys, DataIndex);

                //Generate document number if this template is not mannually.
                // difference manually a mannual entry template and a batch (software generated no's )
                if (IsManualEntry(ModuleId, TemplateId) == 0)
                {
                    //Generte document number and the load it to the Bookmark so that it can be populate to in the Entity Section
                    GenDocumentNo(ModuleId, TemplateId);

                    // Items are cast to the concrete BookMark class here, so every item must be a
                    // BookMark or the loop throws InvalidCastException.
                    foreach (BookMark oBookMark1 in oBookMarkCollection.Items)
                    {
                        //'Replace the document number with what ever the template generate
                        if (oBookMark1.IsExternal == true && oBLEntities.GetNameByTitle(oBookMark1.Entity).Trim().ToLower() == "refence #")
                        { oBookMark1.Value = DocumentNo; }
                    }
                }

                //'Get Keys column
                PKColList = GetKeyColumns(dtKeys);

                //'Get the letter by replacing all bookmarks with the values
                string DocumentText = NewDoc(TemplateText, oBookMarkCollection, PKColList, PKDataList, ds);

                //'Add document no in the Document table
                _tbl = Add(ModuleId, TemplateId, DocumentText, PKColList, PKDataList, _tbl);

                DataIndex += 1;
            }

            //Save All data in new Table
            Save(_tbl);

            return DocumentNoList;
            #endregion

        }

        public IEnvelope GetAllDocuments(IEnvelope _envelope)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.GetAllDocuments(_envelope);
        }

        public IEnvelope GetData(int ModuleID, int ID, int TemplateID)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.GetData(ModuleID, ID, TemplateID);
        }

        public string GetDocumentList(int TemplateID, string Key)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.GetDocumentList(TemplateID, Key);
        }

        public int UpdatePrintCounter(string _DocCodes)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.UpdatePrintCounter(_DocCodes);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds one condition per key column over all key rows, joined with " AND ". String
        /// columns are single-quoted with embedded quotes doubled; other types are written as-is.
        /// One row uses "=", several use "in ( ... )". No key rows gives "".
        /// </summary>
        private string GetPKJoins(string PKTableName, DataTable dtKeys)
        {
            if (dtKeys.Rows.Count < 1) { return ""; }
            
            string Column, InData;
            string ColData, DataValue;

            string strCriteria = "";
            foreach (DataColumn dr in dtKeys.Columns)
            {
                InData = "";
                Column = dr.ColumnName;
                foreach (DataRow dr1 in dtKeys.Rows)
                {
                    if (dr.DataType.ToString() == "System.String")
                    { ColData = "'" + dr1[Column].ToString().Replace("'", "''") + "'"; }
                    else
                    { ColData = dr1[Column].ToString(); }
                    if (InData.Length > 0) { InData += ","; }
                    InData += ColData;
                }

                // This is reached only with a single row whose non-string value prints as empty,
                // such as DBNull, and then gives null instead of a condition.
                if (InData.Length < 1) { return null;}

                if (strCriteria.Length > 0) { strCriteria += " AND "; }
                if (dtKeys.Rows.Count == 1)
                {InData = " ( " + PKTableName + "." + Column + " = " + InData + " ) ";}
                else
                {InData = " ( " + PKTableName + "." + Column + " in ( " + InData + " ) ) ";}

                strCriteria += InData;

            }

            return strCriteria;

        }

        /// <summary>
        /// E.g. table Emp with key columns EMP_ID and DEPT_ID gives "Emp.EMP_ID, Emp.DEPT_ID".
        /// </summary>
        private string GetKeyColumns(string PKTableName, DataTable dtKeys)
        {
            string ColumnList = "";
            foreach (DataColumn dr in dtKeys.Columns)
            {
                if (ColumnList.Length > 0) { ColumnList += ", "; }
                ColumnList += PKTableName + "." + dr.ColumnName;
            }

            return ColumnList;
        }

        private DataTable CreateQuery(string TableList, string ColumnList, string Joins, string Keylist)
        {
            IBLReportTemplate oBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            // The report template builds and runs the query; the as-cast yields null if the master
            // is not a DataTable.
            return oBLReportTemplate.CreateQuery(TableList, ColumnList, Joins, Keylist).GetMaster() as DataTable;
        }

        private void InitdtDocument()
        {
            DataTable _dtDocument = new DataTable();
            _dtDocument.TableName = "Document";
            _dtDocument.Columns.Add("Doc_Id");
            _dtDocument.Columns.Add("Tmplt_Id");
            _dtDocument.Columns.Add("Doc_Number");
            _dtDocument.Columns.Add("Doc_Date");
            _dtDocument.Columns.Add("Doc_DateHijra");
            _dtDocument.Columns.Add("Doc_Letter");
            _dtDocument.Columns.Add("Doc_KeyColumns");
            _dtDocument.Columns.Add("Doc_KeyValues");
            _dtDocument.Columns.Add("Module_Id");
            _dtDocument.Columns.Add("Doc_PrintedBy");
            _dtDocument.Columns.Add("Doc_PrintedWhen");
        }

        /// <summary>
        /// The eleven columns have no type given, so they are string columns; Add therefore stores
        /// dates as formatted text, which Save parses back.
        /// </summary>
        private DataTable InitdtDocument(DataTable _dt)
        {
            _dt.TableName = "Document";
            _dt.Columns.Add("Doc_Id");
            _dt.Columns.Add("Tmplt_Id");
            _dt.Columns.Add("Doc_Number");
            _dt.Columns.Add("Doc_Date");
            _dt.Columns.Add("Doc_DateHijra");
            _dt.Columns.Add("Doc_Letter");
            _dt.Columns.Add("Doc_KeyColumns");
            _dt.Columns.Add("Doc_KeyValues");
            _dt.Columns.Add("Module_Id");
            _dt.Columns.Add("Doc_PrintedBy");
            _dt.Columns.Add("Doc_PrintedWhen");

            return _dt;
        }

        /// <summary>
        /// Joins one key row's values with ", ", e.g. "5, 12". GetPrimarySearchKey splits on that
        /// same separator, so columns and values stay paired only while no value contains ", ".
        /// </summary>
        private string GetPKData(DataTable dtKeys, Int32 RowIndex)
        {
            string PKData = "";

            foreach (DataColumn return_type in dtKeys.Columns)
            {
                if (PKData.Length > 0) { PKData += ", "; }
                PKData += dtKeys.Rows[RowIndex][return_type.ColumnName].ToString();
            }

            return PKData;
        }

        /// <summary>
        /// Reads numbering settings from the template, then changes DocumentNo and DocumentNoList.
        /// In batch mode a number is made only when DocumentNo is empty, so every letter in one run
        /// shares it. In individual mode each call adds one to the last number and appends it.
        /// </summary>
        private string GenDocumentNo(int ModuleId, int TemplateId)
        {
            IBLReportTemplate oBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            DataSet dsData = new DataSet();
            IEnvelope _envelopeDocumentNo = new Envelope();

            _envelopeDocumentNo.SetMaster(TemplateId.ToString());
            dsData = oBLReportTemplate.GetByID(_envelopeDocumentNo).GetMaster() as DataSet;

            string DocGeneration, Prefix;
            int DocNoLength, Padding, IsManualEntry;

            if (dsData.Tables[0].Rows.Count > 0)
            {
                DocGeneration = dsData.Tables[0].Rows[0].IsNull("Tmplt_DocGeneration") ? "Individual" : dsData.Tables[0].Rows[0]["Tmplt_DocGeneration"].ToString();
                            
                // A blank or DBNull length (blank checked first) or one above 8 is capped at 8 in
                // the in-memory row, so the length read on the next line is at most 8.
                if (dsData.Tables[0].Rows[0]["Tmplt_DocNoLength"].ToString() == "" || dsData.Tables[0].Rows[0]["Tmplt_DocNoLength"] == null || Convert.ToInt16(dsData.Tables[0].Rows[0]["Tmplt_DocNoLength"]) > 8)
                    dsData.Tables[0].Rows[0]["Tmplt_DocNoLength"] = 8;
                
                DocNoLength = dsData.Tables[0].Rows[0].IsNull("Tmplt_DocNoLength") ? 10 : Convert.ToInt16(dsData.Tables[0].Rows[0]["Tmplt_DocNoLength"].ToString());
                Padding = dsData.Tables[0].Rows[0].IsNull("Tmplt_AllowPadding") ? 1 : Convert.ToInt16(dsData.Tables[0].Rows[0]["Tmplt_AllowPadding"].ToString());                
                Prefix = dsData.Tables[0].Rows[0].IsNull("Tmplt_DocPrefix") ? "" : dsData.Tables[0].Rows[0]["Tmplt_DocPrefix"].ToString();
                IsManualEntry = dsData.Tables[0].Rows[0].IsNull("Tmplt_IsManualEntry") ? 0 : Convert.ToInt16(dsData.Tables[0].Rows[0]["Tmplt_IsManualEntry"].ToString());
            }
            else
            {
                DocGeneration = "Batch";
                DocNoLength = 10;               
                Padding = 1;              
                Prefix = "";
                IsManualEntry = 0;
            }

            // Manual-entry templates are always treated as batch, so an existing DocumentNo is
            // never incremented.
            if (IsManualEntry == 1)
            { DocGeneration = "Batch"; }

            if (DocGeneration.ToLower() == "batch")
            {
                if (DocumentNo == null || DocumentNo.Trim() == "")
                {
                    // The stored maximum must be at least Prefix.Length characters long, or
                    // Substring throws. Example: prefix HR with maximum HR00000041 gives 00000041,
                    // which becomes 42, padded to length 8 as HR00000042.
                    DocumentNo = GetMaxDocNo(Prefix);
                    if (DocumentNo != null && DocumentNo != "")
                    { DocumentNo = DocumentNo.Substring(Prefix.Length); }
                    else { DocumentNo = "0"; }
                    if (Padding == 1)
                    { DocumentNo = Prefix + (Convert.ToInt32(DocumentNo) + 1).ToString().PadLeft(DocNoLength, '0'); }
                    else
                    { DocumentNo = Prefix + (Convert.ToInt32(DocumentNo) + 1).ToString(); }

                    if (DocumentNoList != null && DocumentNoList.Length > 0)
                    { DocumentNoList += ", "; }
                    DocumentNoList += "'" + DocumentNo.Replace("'", "''") + "'";
                }
            }
            else
            {
                if (DocumentNo == null || DocumentNo == "")
                {
                    DocumentNo = GetMaxDocNo(Prefix);
                    if (DocumentNo != null && DocumentNo != "")
                    { DocumentNo = DocumentNo.Substring(Prefix.Length); }
                    else { DocumentNo = "0";}
                    if (Padding == 1)
                    { DocumentNo = Prefix + (Convert.ToInt32(DocumentNo) + 1).ToString().PadLeft(DocNoLength, '0'); }
                    else
                    { DocumentNo = Prefix + (Convert.ToInt32(DocumentNo) + 1).ToString(); }
                }
                else
                {
                    // Mid is 1-based, so this drops exactly the prefix: HR00000042 becomes
                    // 00000042, which becomes HR00000043 with padding.
                    DocumentNo = Mid(DocumentNo, Prefix.Length + 1);
                    
                    if (Padding == 1)
                    { DocumentNo = Prefix + (Convert.ToInt32(DocumentNo) + 1).ToString().PadLeft(DocNoLength, '0'); }
                    else
                    { DocumentNo = Prefix + (Convert.ToInt32(DocumentNo) + 1).ToString(); }                    
                }

                if (DocumentNoList != null && DocumentNoList.Length > 0)
                { DocumentNoList += ", "; }
                DocumentNoList += "'" + DocumentNo.Replace("'", "''") + "'";
                
            }
            return DocumentNo;
        }

        /// <summary>
        /// One-based start like the classic Mid function: a = 1 returns the whole string, a = 3
        /// drops two characters.
        /// </summary>
        private string Mid(string s, int a)
        {
            return s.Substring(a - 1);
        }

        private string GetKeyColumns(DataTable dtKeys)
        {
            string ColumnList = "";
            foreach (DataColumn dr in dtKeys.Columns)
            {
                if (ColumnList.Length > 0) { ColumnList += ", "; }
                ColumnList += dr.ColumnName; 
            }
            return ColumnList;
        }

        /// <summary>
        /// Pairs columns and values by position into a RowFilter expression. For example, "EMP_ID,
        /// DEPT_ID" with "5, 12" gives EMP_ID = '5' And DEPT_ID = '12'. Every value is quoted as
        /// text, and fewer values than columns throws IndexOutOfRangeException.
        /// </summary>
        private string GetPrimarySearchKey(string KeyColList, string KeyList)
        {
            string[] arrColumns = KeyColList.Split(',');
            string[] arrKeys = KeyList.Split(new string[] { ", " }, StringSplitOptions.None);

            string PrimarySearchKey = "";

            for (int i = 0; i <= arrColumns.Length - 1; i ++)
            {
                if (PrimarySearchKey.Length > 0) { PrimarySearchKey += " And "; }
                PrimarySearchKey += arrColumns[i] + " = '" + arrKeys[i].Replace("'", "''") + "'";
            }

            return PrimarySearchKey;
        }

        /// <summary>
        /// Uses oDataTable's shared default view: it saves the current RowFilter, applies the
        /// search key, reads the first match, and puts the old filter back. No match gives "".
        /// </summary>
        private string GetData(string Table, string Column, string SearchKey)
        {
            string returnValue = "", filter;
            DataView drView = new DataView();
            drView = oDataTable.DefaultView;
            filter = drView.RowFilter;
            drView.RowFilter = SearchKey;
            if (drView.Count > 0)
            { returnValue = drView[0][Column].ToString(); }
            else { returnValue = ""; }
            drView.RowFilter = filter;
            return returnValue;
        }

        /// <summary>
        /// Fills every internal bookmark with data from oDataTable for the current key row and then
        /// replaces all bookmarks in the template text. For data-specific bookmarks, the entity's
        /// own search condition is added with And.
        /// </summary>
        private string NewDoc(string TemplateText, IBLBookMarkCollection oBookMarkCollection, string PKColList, string PKDataList, DataSet _dsEntity)
        {
            IBLReportTemplate oBLReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IBLEntities oBLEntities = (IBLEntities)CorespondenceBLFactory.GetEntities();

            foreach (IBLBookMark oBookMark in oBookMarkCollection.Items)
            {                
                if (oBookMark.IsExternal == false)
                {
                    string _title = oBookMark.Entity;
                    string _attrib = oBookMark.Attribute;
                    string _table = oBookMark.Table;
                    string _column = oBookMark.Column;

                    string SearchKey = GetPrimarySearchKey(PKColList, PKDataList);
                    //'Add search for data specific data only if exist in database like date or language.
                    if (oBookMark.IsDataSpecific == true)
                    {
                        if (SearchKey.Trim().Length > 0) { SearchKey += " And "; }
                        if (oBookMark.IsOther == false)
                        { SearchKey += oBLEntities.GetSearchKey(_title, _attrib, _dsEntity); }
                    }

                    string _value = GetData(_table, _column, SearchKey);
                    oBookMark.Value = _value;
                }
            }

            // External bookmarks keep the values set in GenerateDocs, including the document
            // number written for the reference entity.
            return oBLReportTemplate.ReplaceAllBookMarks(TemplateText, oBookMarkCollection);
        }

        private void Add(int ModuleId, int TemplateId, string DocumentText, string KeyColList, string KeyList)
        {
            DataRow dr = dtLetters.NewRow();
            dr["Tmplt_Id"] = TemplateId;
            dr["Doc_Number"] = DocumentNo;
            dr["Doc_Date"] = DateTime.Today;
            dr["Doc_DateHijra"] = "";
            dr["Doc_Letter"] = DocumentText;
            dr["Doc_KeyColumns"] = KeyColList;
            dr["Doc_KeyValues"] = KeyList;
            dr["Module_Id"] = ModuleId;
            dr["Doc_PrintedWhen"] = DateTime.Now;
            dtLetters.Rows.Add(dr);
        }

        /// <summary>
        /// Appends one letter row carrying the current DocumentNo. Doc_Date is stored like "Monday,
        /// 5 March" plus the year, and Doc_PrintedWhen adds a 12-hour time. Doc_Id and
        /// Doc_PrintedBy stay empty.
        /// </summary>
        private DataTable Add(int ModuleId, int TemplateId, string DocumentText, string KeyColList, string KeyList, DataTable _dt)
        {
            DataRow dr = _dt.NewRow();
            dr["Tmplt_Id"] = TemplateId;
            dr["Doc_Number"] = DocumentNo;
            dr["Doc_Date"] = DateTime.Today.ToString("dddd, %d MMMM yyyy");
            dr["Doc_DateHijra"] = "";
            dr["Doc_Letter"] = DocumentText;
            dr["Doc_KeyColumns"] = KeyColList;
            dr["Doc_KeyValues"] = KeyList;
            dr["Module_Id"] = ModuleId;
            dr["Doc_PrintedWhen"] = DateTime.Now.ToString("dddd, %d MMMM yyyy hh:mm tt");
            _dt.Rows.Add(dr);

            return _dt;
        }

        /// <summary>
        /// Inserts each letter row as a DocumentSchema. The sender is the current user's employee
        /// ID, or "" when no employee row exists. Each row is numbered GetMaxID() + 1 just before
        /// its own insert.
        /// </summary>
        private void Save(DataTable _dataTable)
        {
            DocumentSchema oDocumentSchema = new DocumentSchema();
            IEnvelope _envelopeDocument = new Envelope();

            #region Get Current User
            TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee objEmployee = TORSADEX.HR.HRIS.SETUP.DATA.SetupDataFactory.GetEmployee() as TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee;
            IEnvelope _envelopeEmployee = new Envelope();
            DataSet _dsEmployee = new DataSet();      
            string CurrentUserId = TORSADEX.HR.HRIS.CORE.Utilities.CurrentUserID;
            _envelopeEmployee.SetMaster(CurrentUserId);
            _dsEmployee = objEmployee.GetEmployeeByUserId(_envelopeEmployee).GetMaster() as DataSet;
            // Guards both a result with no tables and a table with no rows before reading EMP_ID.
            if (_dsEmployee.Tables.Count > 0 && _dsEmployee.Tables[0].Rows.Count > 0)
            {
                if (_dsEmployee.Tables[0].Rows[0]["EMP_ID"] != null && _dsEmployee.Tables[0].Rows[0]["EMP_ID"].ToString() != "")
                {
                    oDocumentSchema.LetterSenderId = _dsEmployee.Tables[0].Rows[0]["EMP_ID"].ToString();
                }
                else
                {
                    oDocumentSchema.LetterSenderId = "";
                }
            }
            else
            {
                oDocumentSchema.LetterSenderId = "";
            }
            #endregion

            // The same schema object and envelope are reused; every field is reassigned per row,
            // and only LetterSenderId carries over.
            foreach (DataRow dr in _dataTable.Rows)
            {
                oDocumentSchema.ID = GetMaxID() + 1;
                // Convert.ToInt16 limits template and module IDs to 32767; larger values throw
                // OverflowException.
                oDocumentSchema.TemplateID = !string.IsNullOrEmpty(dr["Tmplt_Id"].ToString()) ? Convert.ToInt16(dr["Tmplt_Id"].ToString()) : 0;
                oDocumentSchema.DocumentNumber = dr["Doc_Number"].ToString();
                // The formatted date strings from Add are parsed back with Convert.ToDateTime
                // under the current culture.
                oDocumentSchema.DocumentDate = dr.IsNull("Doc_Date") ? DateTime.Now : Convert.ToDateTime(dr["Doc_Date"].ToString());
                oDocumentSchema.Letter = dr["Doc_Letter"].ToString();
                oDocumentSchema.KeyColumns = dr["Doc_KeyColumns"].ToString();
                oDocumentSchema.KeyValues = dr["Doc_KeyValues"].ToString();
                // The recipient is the key-value string itself, e.g. "5" for a single key column,
                // or "5, 12" for two.
                oDocumentSchema.LetterRecipientId = dr["Doc_KeyValues"].ToString();
                oDocumentSchema.ModuleID = !string.IsNullOrEmpty(dr["Module_Id"].ToString()) ? Convert.ToInt16(dr["Module_Id"].ToString()) : 0;
                oDocumentSchema.PrintedWhen = dr.IsNull("Doc_PrintedWhen") ? DateTime.Now : Convert.ToDateTime(dr["Doc_PrintedWhen"].ToString());

                _envelopeDocument.SetMaster(oDocumentSchema);
                 Insert(_envelopeDocument);
            }
        }

        //New Code for Document Search Screen
        public IEnvelope GetData_PrintDocument(IEnvelope _envelope)
        {
            // Pass-through to the data layer, like the inbox and sent-items methods that follow.
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.GetData_PrintDocument(_envelope);
        }

        public IEnvelope GetInbox_ByEmpId(IEnvelope _envelope)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.GetInbox_ByEmpId(_envelope);
        }

        public IEnvelope GetSentItems_ByEmpId(IEnvelope _envelope)
        {
            IDBDocument _database = CorespondenceDataFactory.GetDocument() as IDBDocument;

            return _database.GetSentItems_ByEmpId(_envelope);
        }
        #endregion


    }
}
