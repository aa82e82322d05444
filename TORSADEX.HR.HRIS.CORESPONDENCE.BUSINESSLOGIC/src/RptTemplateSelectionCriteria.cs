/*
 * Manages report-template selection criteria and builds the data table a template's criteria
 * describe. Create, read, update and delete requests go straight to a data-layer object.
 * CreateCriteria loads the template's module entity, its criteria rows and their entity
 * definitions, then collects distinct tables, join conditions, key columns, qualified columns and
 * titles for every criterion that is not external. It runs the query through the report template
 * and renames result columns from database names to attribute names. The outcome is stored in
 * oDataTable, CriteriaPkList, HidePkList and alTitleList rather than returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.DATA;
using System.Data;
namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    internal class RptTemplateSelectionCriteria:IBLRptTemplateSelectionCriteria
    {
        /// <summary>
        /// Holds the table from the last CreateCriteria call; null when the report template
        /// returned no envelope.
        /// </summary>
        public DataTable oDataTable { get; set; }
        /// <summary>
        /// Bare key column names joined with ", ", for example "EMP_ID, DEPT_ID".
        /// </summary>
        public string HidePkList { get; set; }
        /// <summary>
        /// The same keys qualified by table, for example "EMP.EMP_ID, DEPT.DEPT_ID".
        /// </summary>
        public string CriteriaPkList { get; set; }
        /// <summary>
        /// Created once per instance and only appended to, so repeated CreateCriteria calls on one
        /// instance accumulate titles.
        /// </summary>
        public List<string> alTitleList { get; set; }

        public RptTemplateSelectionCriteria()
        {
            alTitleList = new List<string>();
        }
        /// <summary>
        /// Each CRUD method fetches a new data-layer object and forwards the envelope unchanged.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).Create(_envelope);
        }
        public int Edit(IEnvelope _envelope)
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).Update(_envelope);
        }
        public int Remove(IEnvelope _envelope)
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).Delete(_envelope);
        }
        public IEnvelope GetByID(IEnvelope _envelope)
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).SelectByID(_envelope);
        }
        public IEnvelope GetAll(RecordStatus _status)
        {
            // The status argument is not passed on; the data layer always receives 0.
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).SelectAll(0);
        }
        public IEnvelope GetByTemplateID(IEnvelope _envelope)
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).GetByTemplateID(_envelope);
        }

        /// <summary>
        /// Joins the Entity_Id of every row in the first table with commas, keeping repeats and
        /// order; rows 3, 5 and 3 give "3,5,3", and an empty table gives "".
        /// </summary>
        public string EntityList(DataSet _dsTemplateCriteria)
        {
            string strEntityList = "";
            for (int i = 0; i <= _dsTemplateCriteria.Tables[0].Rows.Count - 1; i++)
            {
                if (strEntityList.Length > 0)
                {
                    strEntityList = strEntityList + ",";
                }
                strEntityList = strEntityList + _dsTemplateCriteria.Tables[0].Rows[i]["Entity_Id"].ToString();
            }
            return strEntityList;
        }

        /// <summary>
        /// Whole-entry match after trimming both sides: "EMP, DEPT" contains "DEPT" but not "DEP".
        /// </summary>
        public bool FindString(string Source, string FindValue, char Delimiter)
        {
            string strSource = Source;
            string[] strValue;
            Char[] charArray = new Char[1];
            charArray[0] = Delimiter;

            strValue = strSource.Split(charArray);
            for (int i = 0; i <= strValue.Length - 1; i++)
            {
                if (strValue[i].Trim() == FindValue.Trim())
                {
                    return true;
                }
            }
            return false;
        }





        /// <summary>
        /// Requires the template to exist and to have at least one row from GetByID; otherwise
        /// Rows[0] throws, and any failure surfaces as a plain Exception carrying only the original
        /// message.
        /// </summary>
        public bool CreateCriteria(int ModuleId, int TmpltId, int Active)
        {
            IBLReportTemplate objBlReportTemplate = CorespondenceBLFactory.GetReportTemplate();

            DataSet dsCriteriaList;

            IEnvelope envelope = new Envelope();
            DataSet dsModuleName, dsEntityList;
            IBLEntities objEntities = CorespondenceBLFactory.GetEntities() as IBLEntities;
            string EntityIdList;
            string Table;
            string Joins;
            string Join;
            string Keys;
            string Keylist;
            string Column;
            string TableList;
            string ColumnList;
            string EditColumns;
            int provEntity = 0;
            List<string> alPK;
            List<string> alNoColumns = new List<string>();
            IDBDefaultAttributes dalAttributes;
            bool blnretval;
            try
            {
                // The template id becomes the envelope master, and the same envelope is reused for
                // the criteria lookup below.
                envelope.SetMaster(TmpltId.ToString());

                dsModuleName = objBlReportTemplate.GetByID(envelope).GetMaster() as DataSet;

                // Entity ids are converted to 16-bit integers here and below, so an id above 32767
                // throws OverflowException.
                int ModuleEntity = Convert.ToInt16(dsModuleName.Tables[0].Rows[0]["Entity_Id"].ToString());

                dsCriteriaList = (DataSet)GetByTemplateID(envelope).GetMaster();
                EntityIdList = EntityList(dsCriteriaList);
                dsEntityList = (DataSet)objEntities.GetByIDList(EntityIdList).GetMaster();

                TableList = "";
                ColumnList = "";
                Joins = "";
                Join = "";

                Keys = "";
                Keylist = "";

                    foreach (DataRow aRow1 in dsCriteriaList.Tables[0].Rows)
                    {
                        // A criterion with an external entity adds nothing: no table, join, key,
                        // column or title.
                        if (objEntities.IsExternal(aRow1["Entity_Id"].ToString(), dsEntityList))
                        {
                        }
                        else 
                        {
                            // A null Entity_Id or TptSnCr_AATId is passed to GetTable as 0.
                            Table = objEntities.GetTable(aRow1.IsNull("Entity_Id") ? 0 : Convert.ToInt16(aRow1["Entity_Id"].ToString()), aRow1.IsNull("TptSnCr_AATId") ? 0 : Convert.ToInt16(aRow1["TptSnCr_AATId"].ToString()), "", "", dsEntityList);

                            // Joins and keys are gathered only when a table first appears; later
                            // criteria on the same table add only their columns.
                            if (FindString(TableList, Table, ','))
                            {

                            }
                            else 
                            {

                                if (TableList.Length > 0)
                                {
                                    TableList = TableList + ",";
                                }
                                TableList = TableList + Table;
                                // Joins are looked up only when the criteria span more than one
                                // entity; with a single entity Join stays "" and no join is added.
                                if (dsEntityList.Tables[0].Rows.Count> 1) 
                                {
                               
                                    Join = objEntities.GetJoins(ModuleEntity, aRow1.IsNull("Entity_Id") ? 0 : Convert.ToInt16(aRow1["Entity_Id"].ToString()));
                                }
                               


                                // Conditions are combined with AND, so "A.X=B.X" followed by
                                // "A.Y=C.Y" gives "A.X=B.X AND A.Y=C.Y".
                                if(Join != "")
                                {
                                    if (Joins.Length <= 0)
                                    {
                                        Joins = Join;
                                    }
                                    else
                                    {
                                        Joins = Joins + " AND " + Join;

                                    }

                                }
                                // Each primary key of the new table is recorded twice, for example
                                // EMP with key EMP_ID adds "EMP.EMP_ID" to Keys and "EMP_ID" to
                                // Keylist.
                                alPK = objEntities.GetPK(aRow1.IsNull("Entity_Id")?0:Convert.ToInt16(aRow1["Entity_Id"].ToString()), 1, 0);
								for (int j = 0; j <= alPK.Count - 1; j++)
								{
									if (Keys.Length > 0)
									{
										Keys = Keys + ", ";
									}
									Keys =Keys + Table + "."+ alPK[j].ToString();
                                    if (Keylist.Length > 0) {
                                        Keylist = Keylist + ", ";
                                    }
                                    Keylist = Keylist + alPK[j].ToString();
								}
                            }
                            // provEntity becomes the id of the last entity whose ENTITY_DTABLE
                            // equals Table; when none matches, it keeps the value from an earlier
                            // criterion, starting at 0.
                            foreach (DataRow dr in dsEntityList.Tables[0].Rows)
                            {
                                if (Table == dr["ENTITY_DTABLE"].ToString())
                                {
                                    provEntity = Convert.ToInt16(dr["ENTITY_ID"].ToString());
                                }
                            }
                            Column = objEntities.GetColumn(aRow1.IsNull("Entity_Id") ? 0 : Convert.ToInt16(aRow1["Entity_Id"].ToString()), aRow1.IsNull("TptSnCr_AATId") ? 0 : Convert.ToInt16(aRow1["TptSnCr_AATId"].ToString()), "", dsEntityList, provEntity);
                            // Every criterion's attribute id is recorded for the later rename,
                            // including those whose column turns out to be a duplicate.
                            alNoColumns.Add(aRow1["TptSnCr_AATId"].ToString());
                            // The check compares the table-qualified name, as the list stores
                            // "Table.Column", so the lookup compares against qualified entries.
                            if (FindString(ColumnList, Table + "." + Column, ','))
                            {

                            }
                            else
                            {
                                if (ColumnList.Length > 0)
                                {
                                    ColumnList = ColumnList + ",";
                                }
                                ColumnList = ColumnList + Table + "." + Column;
                                  // A title is added only with a new column, so alTitleList
                                  // follows the order of distinct columns in ColumnList.
                                  alTitleList.Add(objEntities.GetTitle(aRow1.IsNull("Entity_Id")  ? 0  : Convert.ToInt16( aRow1["Entity_Id"]),
                                      aRow1.IsNull("TptSnCr_AATId") ? "0" : aRow1["TptSnCr_AATId"].ToString(), dsEntityList));
                            }
                        }
                    }
                
                // Key columns go after the selected columns so the query also returns them;
                // "EMP.NAME" with keys "EMP.EMP_ID" gives "EMP.NAME, EMP.EMP_ID".
                if (Keys.Length > 0 && ColumnList.Length > 0)
                {
                    ColumnList = ColumnList + ", " + Keys;
                }
                CriteriaPkList = Keys;
                HidePkList = Keylist;
                string Find = "RPT_VU_Employee.EMP_ID";
                bool x = ColumnList.Contains(Find);
                if (x)
                {
                    EditColumns = ColumnList;
                }
                else 
                {
                    EditColumns = ColumnList;            
                }
                // The key list passed to the query is empty; the keys reach it only through the
                // column list.
                oDataTable = CreateQuery(TableList, EditColumns, Joins, "");


                dalAttributes = CorespondenceDataFactory.GetDefaultAttributes() as IDBDefaultAttributes;
                DataSet dsColumns = new DataSet();
                for (int i = 0; i <= alNoColumns.Count - 1; i++)
                {
                    // Each recorded attribute id must return at least one row, or the Rows[0]
                    // access below throws and aborts the whole call.
                    dsColumns = dalAttributes.GetColumnsByAttributeID(alNoColumns[i]).GetMaster() as DataSet;
                    // The result table's column is renamed from AAT_DCOLUMN to AAT_NAME. A column
                    // that is absent or already renamed is skipped.
                    string strDColumn = dsColumns.Tables[0].Rows[0]["AAT_DCOLUMN"].ToString().Trim();
                    if (oDataTable != null && oDataTable.Columns.Contains(strDColumn))
                    {
                        oDataTable.Columns[strDColumn].ColumnName = dsColumns.Tables[0].Rows[0]["AAT_NAME"].ToString().Trim();
                    }
                }
                blnretval = true;
            }
            catch (Exception Exp) 
            {
                throw new Exception(Exp.Message);
            }
            return blnretval;
        }

        /// <summary>
        /// Delegates to the report template; a null envelope yields null, and otherwise the master
        /// is returned as a DataTable, which is null when the master is not one.
        /// </summary>
        public DataTable CreateQuery(string TableList, string ColumnList, string Joins, string Keylist)
        {
            IBLReportTemplate objBlReportTemplate = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope envelope = new Envelope();
             envelope = objBlReportTemplate.CreateQuery(TableList, ColumnList, Joins, Keylist);
             if (envelope == null)
             {
                 return null;
             }
             else 
             {               
                 return envelope.GetMaster() as DataTable;  
             }
        }

        /// <summary>
        /// Forwards to the data layer unchanged, as do the two methods that follow.
        /// </summary>
        public IEnvelope GetDetailByTemplateID(IEnvelope _envelope)
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).GetDetailByTemplateID(_envelope);
        }

        public IEnvelope GetDetailByTemplateIDAndEntityId(IEnvelope _envelope)
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).GetDetailByTemplateIDAndEntityId(_envelope);
        }


        public int GetMaxID()
        {
            return (CorespondenceDataFactory.GetRptTemplateSelectionCriteria() as IDBRptTemplateSelectionCriteria).GetMaxID();
        }
    }
}
