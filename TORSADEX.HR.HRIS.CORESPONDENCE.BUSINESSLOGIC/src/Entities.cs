/*
 * Business logic for correspondence entities. Insert, edit, remove and the plain lookups hand the
 * envelope or key to a data-layer object created by CorespondenceDataFactory on each call. The
 * remaining helpers read an entity DataSet passed in by the caller and build table names, column
 * names, titles and SQL-style text such as join conditions, search keys and primary-key lists.
 * Table 0 of that DataSet holds entity rows, "DefaultAAT" holds default attribute rows, and an
 * entity's Entity_ExternalAAT value can name another table in the same DataSet. GetColumn places a
 * fresh "DefaultAAT" copy into the caller's DataSet, and GetTable and GetTitle expect that table
 * to be present already.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.DATA;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC
{
    /// <summary>
    /// The class has no fields, so every method works only from its arguments and what the data or
    /// report-template layers return.
    /// </summary>
    class Entities : IBLEntities
    {
        #region IBLOperations Members

        /// <summary>
        /// Returns the data layer's Create result unchanged; Edit, Remove and GetByID below follow
        /// the same pattern with Update, Delete and SelectByID.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            return _entity.Create(_envelope);
        }

        public int Edit(IEnvelope _envelope)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            return _entity.Update(_envelope);
        }

        public int Remove(IEnvelope _envelope)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            return _entity.Delete(_envelope);
        }

        public IEnvelope GetByID(IEnvelope _envelope)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            return _entity.SelectByID(_envelope);
        }

        public IEnvelope GetAll(RecordStatus _status)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            // The _status argument is not passed on; the data layer is always asked for Active
            // records.
            return _entity.SelectAll(RecordStatus.Active);
        }
        /// <summary>
        /// GetIdList below builds a comma-separated string of entity ids of the kind this method
        /// passes straight through.
        /// </summary>
        public IEnvelope GetByIDList(string IdList)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            return _entity.GetByIDList(IdList);
        }
        #endregion
        #region All Dataset related methods

        /// <summary>
        /// Sorts the table's shared DefaultView by Entity_Id and finds the id there; because that
        /// view belongs to the table, it stays sorted this way after the call. An id that is not
        /// found gives false, and the type comparison ignores case but not surrounding spaces.
        /// </summary>
        public bool IsExternal(string EntityId, DataSet _dsEntity)
        {
            Int32 iRow = 0;
            DataView dv = _dsEntity.Tables[0].DefaultView;
            dv.Sort = "Entity_Id";
            iRow = dv.Find(EntityId);
            if (iRow < 0) return false;
            if (_dsEntity.Tables[0].Rows[iRow]["Entity_Type"].ToString().ToLower() != "external") return false;
            return true;

        }
        /// <summary>
        /// Resolves the physical table for an entity. External entities give "", a non-blank
        /// Entity_dTable wins next, then row 0 of the external attribute table, then the DefaultAAT
        /// row. For example, Entity_ExternalAAT "X" with Entity_AATdTable "Y" returns the trimmed
        /// X.Rows[0]["Y"].
        /// </summary>
        public string GetTable(int EntityId, int AttribId, string Title, string TitleOther, DataSet _dsEntity)
        {
            DataView dv;
            Int32 iRow = 0;
            dv = new DataView(_dsEntity.Tables[0], "", "Entity_Id", DataViewRowState.CurrentRows);
            // DataView.Find converts the int key to the column's type and returns the row's index
            // in the sorted view, or -1 when no row matches.
            iRow = dv.Find(EntityId);
            if (iRow < 0) return "";
            if (dv[iRow]["Entity_Type"].ToString().Trim().ToLower() == "external") return "";

            if (dv[iRow]["Entity_dTable"].ToString().Trim() != "") return dv[iRow]["Entity_dTable"].ToString().Trim();
            if (dv[iRow]["Entity_ExternalAAT"].ToString().Trim() != "")
            {
                string tblAAT = dv[iRow]["Entity_ExternalAAT"].ToString().Trim();
                string tblAATTbl = dv[iRow]["Entity_AATdTable"].ToString().Trim();
                // When only one of the two external names is filled in, control falls through to
                // the DefaultAAT lookup.
                if (tblAAT.Trim() != "" && tblAATTbl.Trim() != "")
                    return _dsEntity.Tables[tblAAT].Rows[0][tblAATTbl].ToString().Trim();
            }
            // A positive AttribId takes precedence, and Title is used only when the id is zero or
            // negative; with neither, the result is "".
            if (AttribId > 0)
            {
                dv = new DataView(_dsEntity.Tables["DefaultAAT"], "", "AAT_Id",
                   DataViewRowState.CurrentRows);
                iRow = dv.Find(AttribId);
                if (iRow < 0) return "";
                return dv[iRow]["AAT_dTable"].ToString().Trim();
            }
            else if (Title.Length > 0)
            {
                dv = new DataView(_dsEntity.Tables["DefaultAAT"], "", "AAT_Title",
                   DataViewRowState.CurrentRows);
                iRow = dv.Find(Title);
                if (iRow < 0) return "";
                return dv[iRow]["AAT_dTable"].ToString().Trim();
            }
            else
                return "";
        }
        /// <summary>
        /// Builds one condition per FK/PK pair, "FK_Table.FK_Column" + FK_MidExp +
        /// "PK_Table.PK_Column", joined with " And ". Values are not trimmed, and a blank FK_MidExp
        /// adds nothing between the two sides. For example, rows (Emp, DeptId, " = ", Dept, Id) and
        /// (Emp, CoId, " = ", Co, Id) give "Emp.DeptId = Dept.Id And Emp.CoId = Co.Id".
        /// </summary>
        public string GetJoins(int FKEntityId, int PKEntityId)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            // Retrive all the FK and PKs for the Node Entity
            IEnvelope _envJoins = _entity.GetJoins(FKEntityId);
            DataSet dsJoins = _envJoins.GetMaster() as DataSet;

            // Keeps only the keys that point at PKEntityId, so an unrelated pair yields an empty
            // string.
            DataView dvPK = new DataView(dsJoins.Tables[0], "Entity_IdPK = " + PKEntityId.ToString(), "",
                DataViewRowState.CurrentRows);
            string Joins = "";
            for (int J = 0; J <= dvPK.Count - 1; J++)
            {
                if (Joins.Length > 0) Joins += " And ";
                Joins +=
                (string.IsNullOrEmpty(dvPK[J].Row["FK_Table"].ToString()) ? "" : dvPK[J].Row["FK_Table"].ToString()) +
                "." +
                (string.IsNullOrEmpty(dvPK[J].Row["FK_Column"].ToString()) ? "" : dvPK[J].Row["FK_Column"].ToString()) +
                (string.IsNullOrEmpty(dvPK[J].Row["FK_MidExp"].ToString()) ? "" : dvPK[J].Row["FK_MidExp"].ToString()) +
                (string.IsNullOrEmpty(dvPK[J].Row["PK_Table"].ToString()) ? "" : dvPK[J].Row["PK_Table"].ToString()) +
                "." +
                (string.IsNullOrEmpty(dvPK[J].Row["PK_Column"].ToString()) ? "" : dvPK[J].Row["PK_Column"].ToString()) +
                 "";
            }
            return Joins;
        }
        /// <summary>
        /// Returns the untrimmed PK_Column values whose PK_IsAATKey equals AATKey, in the order the
        /// data layer returned them; GetPKColumns gives the same columns sorted by PK_Sequence and
        /// joined.
        /// </summary>
        public List<string> GetPK(int EntityId, int Active, int AATKey)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            List<string> lstPK = new List<string>();
            IEnvelope _envPKs = _entity.GetPK(EntityId);
            DataSet dsPKs = _envPKs.GetMaster() as DataSet;
            DataView dvPK = new DataView();
            dvPK = new DataView(dsPKs.Tables[0], "PK_IsAATKey = " + AATKey.ToString(), "", DataViewRowState.CurrentRows);
            for (int I = 0; I <= dvPK.Count - 1; I++)
                lstPK.Add(dvPK[I]["PK_Column"].ToString());
            return lstPK;
        }
        /// <summary>
        /// Entity rows are found by EntityId, while the default attributes are fetched for
        /// _EntityID. It follows the same order as GetTable but returns column names, using
        /// Entity_dColumn, Entity_AATdColumn and AAT_dColumn; any miss returns "".
        /// </summary>
        public string GetColumn(int EntityId, int AttribId, string Title, DataSet _dsEntity, Int32 _EntityID)
        {
            Int32 iRow = 0;
            IBLReportTemplate _scheme = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _env = new Envelope();
            _env.SetMaster(_EntityID.ToString());
            DataSet _dsDefaultAtt = (DataSet)_scheme.GetAttributesByEntityID(_env).GetMaster();

            // When the report template returns no attribute rows, the caller's DataSet keeps
            // whatever DefaultAAT table it already had.
            if (_dsDefaultAtt != null && _dsDefaultAtt.Tables[0].Rows.Count > 0)
            {
                _dsDefaultAtt.Tables[0].TableName = "DefaultAAT";
                // The old table must be removed first because a DataSet cannot hold two tables
                // with the same name. Copy is needed because a DataTable can belong to only one
                // DataSet.
                if (_dsEntity.Tables.Contains("DefaultAAT"))
                {
                    _dsEntity.Tables.Remove("DefaultAAT");
                }
                _dsEntity.Tables.Add(_dsDefaultAtt.Tables["DefaultAAT"].Copy());
            }


            DataView dv = new DataView(_dsEntity.Tables[0], "", "Entity_Id",
               DataViewRowState.CurrentRows);
            DataView dvAAT;
            iRow = dv.Find(EntityId);
            if (iRow < 0) return "";

            if ((dv[iRow].Row.IsNull("Entity_Type") ? "" : dv[iRow]["Entity_Type"].ToString().Trim().ToLower())
                == "external") return "";
            if ((dv[iRow].Row.IsNull("Entity_dColumn") ? "" : dv[iRow]["Entity_dColumn"].ToString().Trim()) != "")
            {
                if (!dv[iRow].Row.IsNull("Entity_dColumn"))
                    return dv[iRow]["Entity_dColumn"].ToString().Trim();
                else
                    return "";
            }
            if ((dv[iRow].Row.IsNull("Entity_ExternalAAT") ? "" : dv[iRow]["Entity_ExternalAAT"].ToString().Trim())
                  != "")
            {
                string tblAAT = dv[iRow].Row.IsNull("Entity_ExternalAAT") ? "" : dv[iRow]["Entity_ExternalAAT"].ToString().Trim();
                string tblAATcol = dv[iRow].Row.IsNull("Entity_AATdColumn") ? "" : dv[iRow]["Entity_AATdColumn"].ToString().Trim();

                // The attribute table is sorted on the key string from GetPKColumns. When both an
                // id and a title are given, the title lookup runs second, and its result decides
                // the row.
                if (AttribId > 0)
                {
                    dvAAT = new DataView(_dsEntity.Tables[tblAAT], "", GetPKColumns(EntityId, 1, 1),
                        DataViewRowState.CurrentRows);
                    iRow = dvAAT.Find(AttribId);
                }
                if (Title.Length > 0)
                {
                    dvAAT = new DataView(_dsEntity.Tables[tblAAT], "", dv[iRow].Row.IsNull("Entity_AATTitle") ? "" : dv[iRow]["Entity_AATTitle"].ToString().Trim(), DataViewRowState.CurrentRows);
                    iRow = dvAAT.Find(Title);
                }

                if (iRow < 0) return "";
                if (!_dsEntity.Tables[tblAAT].Rows[iRow].IsNull(tblAATcol))
                    return _dsEntity.Tables[tblAAT].Rows[iRow][tblAATcol].ToString().Trim();
                else
                    return "";
            }
            // Default attributes are matched by AAT_Id when AttribId is positive, otherwise by
            // AAT_Title; a null or blank AAT_dColumn gives "".
            if (AttribId > 0)
            {
                dv = new DataView(_dsEntity.Tables["DefaultAAT"], "", "AAT_Id",
                   DataViewRowState.CurrentRows);
                iRow = dv.Find(AttribId);
                if (iRow < 0) return "";
                if (!dv[iRow].Row.IsNull("AAT_dColumn"))
                    return dv[iRow]["AAT_dColumn"].ToString().Trim();
                else
                    return "";

            }
            else if (Title.Length > 0)
            {
                dv = new DataView(_dsEntity.Tables["DefaultAAT"], "", "", DataViewRowState.CurrentRows);
                dv.Sort = "AAT_Title";
                iRow = dv.Find(Title);
                if (iRow < 0) return "";
                // A DBNull cell is not null, but its ToString is "", so the blank test also
                // rejects it.
                if (dv[iRow]["AAT_dColumn"] != null && dv[iRow]["AAT_dColumn"].ToString().Trim() != "")
                {
                    return dv[iRow]["AAT_dColumn"].ToString().Trim();
                }
                else
                    return "";
            }
            else
                return "";
        }
        /// <summary>
        /// Joins the trimmed PK_Column values, ordered by PK_Sequence, with ", " so the result can
        /// serve as a DataView sort string, as GetColumn and GetTitle use it. For example, rows
        /// Emp_Id (sequence 1) and Co_Id (sequence 2) with PK_IsAATKey = 1 give "Emp_Id, Co_Id"; a
        /// null column adds an empty entry.
        /// </summary>
        public string GetPKColumns(int EntityId, int Active, int IsAATKey)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            string PK = "";
            IEnvelope _envPKs = _entity.GetPK(EntityId);
            DataSet dsPKs = _envPKs.GetMaster() as DataSet;
            DataView dvPK = new DataView(dsPKs.Tables[0], "PK_IsAATKey = " + IsAATKey.ToString(), "PK_Sequence",
                DataViewRowState.CurrentRows);
            for (int I = 0; I <= dvPK.Count - 1; I++)
            {
                if (PK.Length > 0) PK += ", ";
                PK += (dvPK[I].Row.IsNull("PK_Column") ? "" : dvPK[I]["PK_Column"].ToString().Trim());
            }
            return PK;
        }

        /// <summary>
        /// Returns "EntityTitle.AttributeTitle". For example, Entity_Title "Employee" with a
        /// DefaultAAT row AAT_Id 5 and AAT_Title "Name", given AttribId "5", returns
        /// "Employee.Name". External entities give "", and an unknown entity or attribute also
        /// gives "".
        /// </summary>
        public string GetTitle(int EntityId, string AttribId, DataSet _dsEntity)
        {
            DataView dv = new DataView(_dsEntity.Tables[0], "", "Entity_Id",
                 DataViewRowState.CurrentRows);
            Int32 iRow = 0;
            DataView dvAAT;
            iRow = dv.Find(EntityId);
            if (iRow < 0)
                return "";
            string EntityTitle = dv[iRow].Row.IsNull("Entity_Title") ? "" : dv[iRow]["Entity_Title"].ToString().Trim();
            if ((dv[iRow].Row.IsNull("Entity_Type") ? "" : dv[iRow]["Entity_Type"].ToString().Trim().ToLower()) == "external") return "";
            // For an external attribute table, the attribute title comes from the column named by
            // Entity_AATTitle, and rows are found through the entity's AAT key columns.
            if ((dv[iRow].Row.IsNull("Entity_ExternalAAT") ? "" : dv[iRow]["Entity_ExternalAAT"].ToString().Trim()) != "")
            {
                string tblAAT = dv[iRow].Row.IsNull("Entity_ExternalAAT") ? "" : dv[iRow]["Entity_ExternalAAT"].ToString().Trim();
                string tblAATttl = dv[iRow].Row.IsNull("Entity_AATTitle") ? "" : dv[iRow]["Entity_AATTitle"].ToString().Trim();

                dvAAT = new DataView(_dsEntity.Tables[tblAAT], "", GetPKColumns(EntityId, 1, 1),
                   DataViewRowState.CurrentRows);
                iRow = dvAAT.Find(AttribId);
                if (iRow < 0) return "";
                return EntityTitle + "." +
                         (dvAAT[iRow].Row.IsNull(tblAATttl) ? "" : dvAAT[iRow].Row[tblAATttl].ToString().Trim());
            }
            else
            {
                dvAAT = new DataView(_dsEntity.Tables["DefaultAAT"], "", "AAT_Id",
                   DataViewRowState.CurrentRows);
                // The string AttribId is converted by Find to the type of AAT_Id before comparing.
                iRow = dvAAT.Find(AttribId);
                if (iRow < 0) return "";
                return EntityTitle + "." +
                       (dvAAT[iRow].Row.IsNull("AAT_Title") ? "" : dvAAT[iRow]["AAT_Title"].ToString().Trim());

            }
        }
        #endregion
        public string GetNameByTitle(string Title)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities() as IDBEntities;
            return _entity.GetNameByTitle(Title);
        }
        public IEnvelope GetEntityByTitle(string Title)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities() as IDBEntities;
            return _entity.GetEntityByTitle(Title);
        }
        /// <summary>
        /// Reads dvEntity.Table.Rows, the underlying table, so the view's filter and sort have no
        /// effect. Null ids become "0": rows 4, null and 9 give "4,0,9", and an empty table gives
        /// "".
        /// </summary>
        public string GetIdList(DataView dvEntity)
        {
            string sIdList = "";
            for (Int32 i = 0; i <= dvEntity.Table.Rows.Count - 1; i++)
            {
                if (sIdList.Length > 0) sIdList += ",";
                sIdList += (dvEntity.Table.Rows[i].IsNull("Entity_Id") ? "0" : dvEntity.Table.Rows[i]["Entity_Id"].ToString());
            }
            return sIdList;
        }
        /// <summary>
        /// Takes ENTITY_ID from the first row of the title lookup and gives 0 when there is no
        /// DataSet or no row. Convert.ToInt16 throws OverflowException for ids above 32767.
        /// </summary>
        public int GetIdByDesc(string Title)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                    as IDBEntities;
            IEnvelope _env = _entity.GetEntityByTitle(Title);
            
            DataSet entity = _env.GetMaster() as DataSet;
            if (entity != null)
            {
                if (entity.Tables[0].Rows.Count > 0)
                {
                    return Convert.ToInt16(entity.Tables[0].Rows[0]["ENTITY_ID"].ToString());
                }
            }
            return 0;

        }
        /// <summary>
        /// Matches the entity by Entity_Title and returns false when it is not found. The result is
        /// true only when Entity_DataSpecific reads exactly "1", and a null counts as "0".
        /// </summary>
        public bool IsDataSpecific(string Entity, DataSet _dsEntity)
        {
            DataView dv = new DataView();
            Int32 iRow = 0;
            if (Entity.Trim() != "")
            {
                dv = new DataView(_dsEntity.Tables[0], "", "Entity_Title", DataViewRowState.CurrentRows);
                iRow = dv.Find(Entity);
            }
            if (iRow < 0) return false;
            if ((dv[iRow].Row.IsNull("Entity_DataSpecific") ? "0" : dv[iRow].Row["Entity_DataSpecific"].ToString()) == "1") return true;
            return false;
        }
        #region Views
        /// <summary>
        /// Unlike GetJoins, here the data layer's master is a DataTable, values are trimmed, and a
        /// null FK_MidExp becomes " = ". Because of the trim, a stored " = " shrinks to "=": the
        /// row (Emp, DeptId, " = ", Dept, Id) gives "Emp.DeptId=Dept.Id", while a null operator
        /// gives "Emp.DeptId = Dept.Id".
        /// </summary>
        public string GetAllFK(string IdList)
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                   as IDBEntities;
            // Retrive all the FK and PKs for the Node Entity
            DataTable dtJoins;

            int J;
            string Joins;

            Joins = "";
            IEnvelope _envJoins = _entity.GetFK(IdList);
            dtJoins = _envJoins.GetMaster() as DataTable;
            for (J = 0; J <= dtJoins.Rows.Count - 1; J++)
            {
                if (Joins.Length > 0) Joins += " And ";
                Joins +=
                (dtJoins.Rows[J].IsNull("FK_Table") ? "" : dtJoins.Rows[J]["FK_Table"].ToString().Trim()) +
                "." +
                (dtJoins.Rows[J].IsNull("FK_Column") ? "" : dtJoins.Rows[J]["FK_Column"].ToString().Trim()) +
                (dtJoins.Rows[J].IsNull("FK_MidExp") ? " = " : dtJoins.Rows[J]["FK_MidExp"].ToString().Trim()) +
                (dtJoins.Rows[J].IsNull("PK_Table") ? "" : dtJoins.Rows[J]["PK_Table"].ToString().Trim()) +
                "." +
                (dtJoins.Rows[J].IsNull("PK_Column") ? "" : dtJoins.Rows[J]["PK_Column"].ToString().Trim()) +
                 "";
            }

            return Joins;
        }
        /// <summary>
        /// Builds a "column = 'value'" filter in which AttribTitle is both the attribute to look up
        /// and the compared value. Default attributes are fetched for the Entity_Id in the first
        /// row of table 0, or "" when it is empty, whatever EntityTitle names.
        /// </summary>
        public string GetSearchKey(string EntityTitle, string AttribTitle, DataSet _dsEntity)
        {
            DataView dv;
            string entityId = "";
            if (_dsEntity.Tables[0].Rows.Count > 0)
            {
                entityId = _dsEntity.Tables[0].Rows[0]["Entity_Id"].ToString();
            }
            IBLReportTemplate _scheme = CorespondenceBLFactory.GetReportTemplate();
            IEnvelope _env = new Envelope();
            _env.SetMaster(entityId);
            DataSet _dsDefaultAtt = (DataSet)_scheme.GetAttributesByEntityID(_env).GetMaster();
            // Doubling single quotes keeps the value inside its quoted literal, so O'Brien becomes
            // 'O''Brien'; the Find below still uses the unquoted title.
            string quotedTitle = (AttribTitle ?? "").Replace("'", "''");
           
            dv = new DataView(_dsEntity.Tables[0], "", "Entity_Title", DataViewRowState.CurrentRows);
            Int32 iRow = dv.Find(EntityTitle);
            if (iRow < 0) return "";
            if ((dv[iRow].Row.IsNull("Entity_Type") ? "" : dv[iRow].Row["Entity_Type"].ToString().Trim().ToLower())
                == "external") return "";
            // An entity with an external attribute table yields "<Entity_AATTitle column> =
            // 'value'" without checking that the attribute exists.
            if ((dv[iRow].Row.IsNull("Entity_ExternalAAT") ? "" : dv[iRow].Row["Entity_ExternalAAT"].ToString().Trim()) != "")
            {
                string tblAATttl = dv[iRow].Row.IsNull("Entity_AATTitle") ? "" : dv[iRow]["Entity_AATTitle"].ToString().Trim();

                return tblAATttl + " = '" + quotedTitle + "'";
            }
            else
            {
                dv = new DataView(_dsDefaultAtt.Tables[0], "", "AAT_Title",
                   DataViewRowState.CurrentRows);
                // For example, AttribTitle "Last Name" whose row has AAT_dColumn "Emp_LName" gives
                // "Emp_LName = 'Last Name'".
                iRow = dv.Find(AttribTitle);
                if (iRow < 0) return "";
                if (!dv[iRow].Row.IsNull("AAT_dColumn"))
                    return dv[iRow]["AAT_dColumn"].ToString().Trim() + " = '" + quotedTitle + "'";
                else
                    return "";
            }
        }

        #endregion
        #region IBLEntities Members


        public IEnvelope GetAllPrimaryEntities()
        {
            IDBEntities _entity = CorespondenceDataFactory.GetEntities()
                                     as IDBEntities;
            // Retrive all the initial (Root) Entities
            return _entity.GetAllPrimaryEntities();
        }

        #endregion

        /// <summary>
        /// Goes through the default-attributes data object rather than the entities one and passes
        /// the table name and column list on unchanged.
        /// </summary>
        public IEnvelope GetCustomSelection(string tableName, string Columns)
        {
            IDBDefaultAttributes _entity = CorespondenceDataFactory.GetDefaultAttributes() as IDBDefaultAttributes;
            return _entity.GetCustomSelection(tableName, Columns);
        }
    }
}
