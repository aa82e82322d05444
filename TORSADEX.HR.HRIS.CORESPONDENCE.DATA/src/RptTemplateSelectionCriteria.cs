/*
 * Reads and writes rows of RPT_TMPLTSELECTIONCRITERIA, each tying a template, an entity and an
 * attribute together with an active flag, through the Enterprise Library Database. Every working
 * method opens the default database from DatabaseFactory and reads its input from the envelope's
 * master object, which is either a schema object or a plain id string depending on the method. It
 * then runs a parameterised SQL command and returns either an affected-row count or a DataSet
 * wrapped in a new Envelope. Nothing is kept between calls, so methods can be called in any order.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
    /// <summary>
    /// Implements both the generic CRUD members and the template-specific lookups. Being internal,
    /// it is reached from outside the assembly through
    /// CorespondenceDataFactory.GetRptTemplateSelectionCriteria.
    /// </summary>
    class RptTemplateSelectionCriteria : IDBRptTemplateSelectionCriteria
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the number of rows inserted, or 0 when a row with the same template, entity and
        /// attribute already exists. Duplicates are therefore skipped without an error. The master
        /// must be a RptTemplateSelectionCriteriaSchema, because the as-cast gives null for any
        /// other type and the first property read then throws.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            RptTemplateSelectionCriteriaSchema rptTptSlctnCriteriaSchema = _envelope.GetMaster() as RptTemplateSelectionCriteriaSchema;


            // For example, if template 5, entity 2 and attribute 7 are already stored, a second
            // Create with those three values inserts nothing and returns 0, even when its ID or
            // Active value differ.
            DbCommand selectCommand = db.GetSqlStringCommand("Select * from RPT_TMPLTSELECTIONCRITERIA where TMPLT_ID = " + db.BuildParameterName("TMPLT_ID") + " AND ENTITY_ID = " + db.BuildParameterName("ENTITY_ID") + " AND TPTSNCR_AATID = " + db.BuildParameterName("TPTSNCR_AATID"));
            // AsText turns null properties into empty strings, so each parameter is bound to a
            // string value.
            db.AddInParameter(selectCommand, "TMPLT_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.TemplateID));
            db.AddInParameter(selectCommand, "ENTITY_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.EntityID));
            db.AddInParameter(selectCommand, "TPTSNCR_AATID", DbType.String, AsText(rptTptSlctnCriteriaSchema.AttributeID));
            DataSet existingRows = db.ExecuteDataSet(selectCommand);
            if (existingRows == null || existingRows.Tables[0].Rows.Count <= 0)
            {
                string SQL = "Insert Into RPT_TMPLTSELECTIONCRITERIA (TPTSNCR_ID,TMPLT_ID,ENTITY_ID,TPTSNCR_AATID,TPTSNCR_ACTIVE) VALUES (" + db.BuildParameterName("TPTSNCR_ID") + "," + db.BuildParameterName("TMPLT_ID") + "," + db.BuildParameterName("ENTITY_ID") + "," + db.BuildParameterName("TPTSNCR_AATID") + "," + db.BuildParameterName("TPTSNCR_ACTIVE") + " )";

                DbCommand insertCommand = db.GetSqlStringCommand(SQL);
                // The row ID comes from the schema as given, and this method does not generate
                // one.
                db.AddInParameter(insertCommand, "TPTSNCR_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.ID));
                db.AddInParameter(insertCommand, "TMPLT_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.TemplateID));
                db.AddInParameter(insertCommand, "ENTITY_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.EntityID));
                db.AddInParameter(insertCommand, "TPTSNCR_AATID", DbType.String, AsText(rptTptSlctnCriteriaSchema.AttributeID));
                db.AddInParameter(insertCommand, "TPTSNCR_ACTIVE", DbType.String, AsText(rptTptSlctnCriteriaSchema.Active));

                return db.ExecuteNonQuery(insertCommand);
            }

            return 0;
        }

        /// <summary>
        /// Only TPTSNCR_ACTIVE is rewritten, so the template, entity and attribute of an existing
        /// row stay as they are. Returns the rows affected, which is 0 when no row has the schema's
        /// ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            RptTemplateSelectionCriteriaSchema rptTptSlctnCriteriaSchema = _envelope.GetMaster() as RptTemplateSelectionCriteriaSchema;

            string SQL = "UPDATE RPT_TMPLTSELECTIONCRITERIA SET TPTSNCR_ACTIVE = " + db.BuildParameterName("TPTSNCR_ACTIVE") + " WHERE TPTSNCR_ID = " + db.BuildParameterName("TPTSNCR_ID");
            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "TPTSNCR_ACTIVE", DbType.String, AsText(rptTptSlctnCriteriaSchema.Active));
            db.AddInParameter(command, "TPTSNCR_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.ID));
            return db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Unlike Create and Update, the master here is the id string itself. A schema object
        /// throws InvalidCastException, and a null master throws on the ToString call.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {

            string id = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand("DELETE FROM RPT_TMPLTSELECTIONCRITERIA WHERE TPTSNCR_ID = " + db.BuildParameterName("TPTSNCR_ID"));
            db.AddInParameter(command, "TPTSNCR_ID", DbType.String, id.ToString());
            return db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master must be the id string. The DataSet holds the matching row, or an empty table
        /// when no row has that id.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string id = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand("SELECT * FROM RPT_TMPLTSELECTIONCRITERIA WHERE TPTSNCR_ID = " + db.BuildParameterName("TPTSNCR_ID"));
            db.AddInParameter(command, "TPTSNCR_ID", DbType.String, id.ToString());
            DataSet _sdset = db.ExecuteDataSet(command);

            IEnvelope _senvelope = new Envelope();
            _senvelope.SetMaster(_sdset);

            return _senvelope;
        }

        /// <summary>
        /// Runs with no WHERE clause, so the returned DataSet holds the whole table.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string SQL = "SELECT * From RPT_TMPLTSELECTIONCRITERIA";
            DataSet _sdset = db.ExecuteDataSet(CommandType.Text, SQL);

            IEnvelope _senvelope = new Envelope();
            _senvelope.SetMaster(_sdset);

            return _senvelope;
        }


        #endregion

        /// <summary>
        /// Returns the raw criteria columns for every row of one template. The master must be the
        /// template id string.
        /// </summary>
        public IEnvelope GetByTemplateID(IEnvelope _envelope)
        {

            string templateid = (string)_envelope.GetMaster();

            Database recordset = DatabaseFactory.CreateDatabase();
            DbCommand command = recordset.GetSqlStringCommand("SELECT * FROM RPT_TMPLTSELECTIONCRITERIA WHERE TMPLT_ID = " + recordset.BuildParameterName("TMPLT_ID"));
            recordset.AddInParameter(command, "TMPLT_ID", DbType.String, templateid.ToString());
            DataSet _sdset = recordset.ExecuteDataSet(command);

            IEnvelope _senvelope = new Envelope();
            _senvelope.SetMaster(_sdset);

            return _senvelope;
        }

        /// <summary>
        /// The table list with join conditions in the WHERE clause works as an inner join. A
        /// criteria row whose entity or attribute has no match in SYS_RPT_ENTITY or
        /// SYS_RPT_DEFAULTAAT is left out. The result adds the attribute and entity names in place
        /// of the raw attribute id.
        /// </summary>
        public IEnvelope GetDetailByTemplateID(IEnvelope _envelope)
        {
            string templateid = (string)_envelope.GetMaster();

            Database recordset = DatabaseFactory.CreateDatabase();
            string sql = "select TPTSNCR_ID,AAT_NAME,ENTITY_NAME,SYS_RPT_ENTITY.ENTITY_ID,TPTSNCR_ACTIVE from  RPT_TMPLTSELECTIONCRITERIA ,SYS_RPT_ENTITY ,SYS_RPT_DEFAULTAAT where RPT_TMPLTSELECTIONCRITERIA.ENTITY_ID = SYS_RPT_ENTITY.ENTITY_ID AND RPT_TMPLTSELECTIONCRITERIA.TPTSNCR_AATID = SYS_RPT_DEFAULTAAT.AAT_ID AND RPT_TMPLTSELECTIONCRITERIA.TMPLT_ID = " + recordset.BuildParameterName("TMPLT_ID");
            DbCommand command = recordset.GetSqlStringCommand(sql);
            recordset.AddInParameter(command, "TMPLT_ID", DbType.String, templateid.ToString());
            DataSet _sdset = recordset.ExecuteDataSet(command);

            IEnvelope _senvelope = new Envelope();
            _senvelope.SetMaster(_sdset);

            return _senvelope;
        }


        /// <summary>
        /// Matches on the same three columns as the duplicate check in Create, so at most the rows
        /// Create would treat as existing come back. The direct cast throws InvalidCastException
        /// when the master is not a schema object.
        /// </summary>
        public IEnvelope GetDetailByTemplateIDAndEntityId(IEnvelope _envelope)
        {
            RptTemplateSelectionCriteriaSchema rptTptSlctnCriteriaSchema = (RptTemplateSelectionCriteriaSchema)_envelope.GetMaster();


            Database recordset = DatabaseFactory.CreateDatabase();
            string sql = "select * from  RPT_TMPLTSELECTIONCRITERIA where ENTITY_ID = " + recordset.BuildParameterName("ENTITY_ID") + " AND TPTSNCR_AATID = " + recordset.BuildParameterName("TPTSNCR_AATID") + " AND TMPLT_ID = " + recordset.BuildParameterName("TMPLT_ID");
            DbCommand command = recordset.GetSqlStringCommand(sql);
            recordset.AddInParameter(command, "ENTITY_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.EntityID));
            recordset.AddInParameter(command, "TPTSNCR_AATID", DbType.String, AsText(rptTptSlctnCriteriaSchema.AttributeID));
            recordset.AddInParameter(command, "TMPLT_ID", DbType.String, AsText(rptTptSlctnCriteriaSchema.TemplateID));
            DataSet _sdset1 = recordset.ExecuteDataSet(command);

            IEnvelope _s_envelope = new Envelope();
            _s_envelope.SetMaster(_sdset1);

            return _s_envelope;
        }

        /// <summary>
        /// Gives the largest stored TPTSNCR_ID, or 0 for an empty table.
        /// </summary>
        public int GetMaxID()
        {
            Database recordset2 = DatabaseFactory.CreateDatabase();

            int var = 0;

            DataSet _sdset1 = recordset2.ExecuteDataSet(CommandType.Text, "Select Max(TPTSNCR_ID) as ID from RPT_TMPLTSELECTIONCRITERIA");

            // On an empty table MAX returns one row holding DBNull, whose ToString is an empty
            // string, so var stays 0. A non-empty value that is not whole-number text makes
            // Convert.ToInt32 throw FormatException.
            if (_sdset1.Tables[0].Rows[0][0].ToString() != "") var = Convert.ToInt32(_sdset1.Tables[0].Rows[0][0].ToString());

            // The value has already been copied into var, so releasing the DataSet here does not
            // affect the result.
            _sdset1.Dispose();

            return var;

        }

        /// <summary>
        /// Converts any value to parameter text, for example 42 becomes "42". Null ends up as an
        /// empty string, with the ?? operator as a fallback.
        /// </summary>
        private static string AsText(object value)
        {
            return Convert.ToString(value) ?? string.Empty;
        }

    }
}
