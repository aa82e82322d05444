/*
 * Reads and writes the WF_TEMPLATE_FIELDS table, which holds the fields of workflow templates, and
 * reads the lookup lists used when such fields are set up. Each method builds its own Database
 * through the Enterprise Library DatabaseFactory and runs one SQL text command. Writes return the
 * affected row count. Reads return the result DataSet as the master of a new Envelope. Inputs
 * arrive as the master of an IEnvelope: a WFTemplateFieldSchema for insert, update, delete and the
 * caption check, or a plain string id for the lookups by field or template. No state is kept
 * between calls, so the methods can be called in any order.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    /// <summary>
    /// The class holds no fields. Every method creates its own Database and DbCommand, so no call
    /// depends on an earlier one.
    /// </summary>
    class WFTemplateField : IDBWFTemplateField, ICRUDOperations
    {
        /// <summary>
        /// Activate and Deactivate have no SQL behind them. Any call to either one throws
        /// NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        #region IDBWFTemplateField Members
        /// <summary>
        /// Builds an INSERT with 19 columns and 19 values that match by position, so moving a
        /// column in the first list means moving its value in the VALUES list too. It returns
        /// ExecuteNonQuery's count, which is 1 when the row is inserted.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            // The cast throws InvalidCastException if the envelope's master is anything other than
            // a WFTemplateFieldSchema.
            WFTemplateFieldSchema _oWFTemplateFieldSchema = (WFTemplateFieldSchema)_envelope.GetMaster();
            String strCommand;
            strCommand = "INSERT INTO WF_TEMPLATE_FIELDS(";
            strCommand = strCommand + "FLD_ID,";
            strCommand = strCommand + "FLD_CAPTION,";
            strCommand = strCommand + "TMP_ID,";
            strCommand = strCommand + "FTYP_ID,";
            strCommand = strCommand + "FELMNT_ID,";
            strCommand = strCommand + "FLD_ROWCOUNT,";
            strCommand = strCommand + "FLD_COLUMNCOUNT,";
            strCommand = strCommand + "FLD_REQUIRED,";
            strCommand = strCommand + "FLD_MULTISELECT,";
            strCommand = strCommand + "FLD_SELECTSIZE,";
            strCommand = strCommand + "FLD_SORTORDER,";
            strCommand = strCommand + "FLD_FIXEDVALUE,";
            strCommand = strCommand + "FLD_ENTITY,";
            strCommand = strCommand + "FLD_ATTRIBUTE,";
            strCommand = strCommand + "FLD_GRID,";
            strCommand = strCommand + "FLD_ATT_DATATYPE,";
            strCommand = strCommand + "FLD_FIELD_CONTROL,";
            strCommand = strCommand + "FLD_ATTRIBUTE_VALUE,";
            strCommand = strCommand + "CPY_ID) VALUES (";
            strCommand = strCommand + " @FieldID,";
            strCommand = strCommand + " @FieldCaption,";
            strCommand = strCommand + " @TemplateID,";
            strCommand = strCommand + " @FieldTypeID,";
            strCommand = strCommand + " @FieldElementID,";

            // Row count, column count and select size are written into the SQL as numbers, not as
            // parameters, and 0 means "not set". For example, FieldRowCount 5 appends " 5," while
            // 0 appends " Null,", so the column is stored as NULL.
            if (_oWFTemplateFieldSchema.FieldRowCount != 0)
            {
                strCommand = strCommand + " " + _oWFTemplateFieldSchema.FieldRowCount + ",";
            }
            else
                strCommand = strCommand + " Null,";

            if (_oWFTemplateFieldSchema.FieldColumnCount != 0)
            {
                strCommand = strCommand + " " + _oWFTemplateFieldSchema.FieldColumnCount + ",";
            }
            else
                strCommand = strCommand + " Null,";

            strCommand = strCommand + " @FieldRequired,";
            strCommand = strCommand + " @FieldMultiSelect,";
            if (_oWFTemplateFieldSchema.FieldSelectSize != 0)
            {
                strCommand = strCommand + " " + _oWFTemplateFieldSchema.FieldSelectSize + ",";
            }
            else
                strCommand = strCommand + " Null,";

            strCommand = strCommand + " @FieldSortOrder,";
            strCommand = strCommand + " @FixedValue,";
            strCommand = strCommand + " @Entity,";
            strCommand = strCommand + " @Attribute,";
            strCommand = strCommand + " @Grid,";
            strCommand = strCommand + " @AttributeDataType,";
            strCommand = strCommand + " @AttributeControl,";
            strCommand = strCommand + " @AttributeValue,";
            // The company id comes from Utilities.GetCurrentCompanyID, not from the schema, and is
            // appended as the last value together with the closing parenthesis. CPY_ID therefore
            // always reflects the current company at insert time.
            strCommand = strCommand + Utilities.GetCurrentCompanyID() + ")";


            Database db = DatabaseFactory.CreateDatabase();
            // Each @ placeholder in the text gets an AddInParameter with the same name, 15 in all.
            // Every value is sent as DbType.String, mostly through Convert.ToString, whatever the
            // schema property's type.
            DbCommand command = db.GetSqlStringCommand(strCommand);
            db.AddInParameter(command, "@FieldID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldID));
            db.AddInParameter(command, "@FieldCaption", DbType.String, _oWFTemplateFieldSchema.FieldCaption);
            db.AddInParameter(command, "@TemplateID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.TemplateID));
            db.AddInParameter(command, "@FieldTypeID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldTypeID));
            db.AddInParameter(command, "@FieldElementID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldElementID));
            db.AddInParameter(command, "@FieldRequired", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldRequired));
            db.AddInParameter(command, "@FieldMultiSelect", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldMultiSelect));
            db.AddInParameter(command, "@FieldSortOrder", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldSortOrder));
            db.AddInParameter(command, "@FixedValue", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FixedValue));
            // The schema property Entiity supplies the @Entity value, which goes into FLD_ENTITY.
            db.AddInParameter(command, "@Entity", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.Entiity));
            db.AddInParameter(command, "@Attribute", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.Attribute));
            db.AddInParameter(command, "@Grid", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.Grid));
            db.AddInParameter(command, "@AttributeDataType", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.AttributeDataType));
            db.AddInParameter(command, "@AttributeControl", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.AttributeControl));
            db.AddInParameter(command, "@AttributeValue", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.AttributeValue));

            return db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Rewrites every column except FLD_ID and CPY_ID in the row whose FLD_ID matches. It
        /// returns the affected count, which is 0 when no row has that id. The same rule as the
        /// insert applies to the three count columns: 0 is written as NULL.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            WFTemplateFieldSchema _oWFTemplateFieldSchema = (WFTemplateFieldSchema)_envelope.GetMaster();
            String strCommand;
            strCommand = "UPDATE WF_TEMPLATE_FIELDS SET ";
            strCommand = strCommand + " FLD_CAPTION = @FieldCaption,";
            strCommand = strCommand + " TMP_ID = @TemplateID,";
            strCommand = strCommand + " FTYP_ID = @FieldTypeID,";
            strCommand = strCommand + " FELMNT_ID = @FieldElementID,";

            // As in the insert, a nonzero count is written in as a number, so FieldRowCount 3
            // gives " FLD_ROWCOUNT = 3,".
            if (_oWFTemplateFieldSchema.FieldRowCount != 0)
            {
                strCommand = strCommand + " FLD_ROWCOUNT = " + _oWFTemplateFieldSchema.FieldRowCount + ",";
            }
            else
                strCommand = strCommand + " FLD_ROWCOUNT = Null,";

            if (_oWFTemplateFieldSchema.FieldColumnCount != 0)
            {
                strCommand = strCommand + " FLD_COLUMNCOUNT = " + _oWFTemplateFieldSchema.FieldColumnCount + ",";
            }
            else
                strCommand = strCommand + " FLD_COLUMNCOUNT = Null,";



            strCommand = strCommand + " FLD_REQUIRED = @FieldRequired,";
            strCommand = strCommand + " FLD_MULTISELECT = @FieldMultiSelect,";
            if (_oWFTemplateFieldSchema.FieldSelectSize != 0)
            {
                strCommand = strCommand + " FLD_SELECTSIZE = " + _oWFTemplateFieldSchema.FieldSelectSize + ",";
            }
            else
                strCommand = strCommand + " FLD_SELECTSIZE = Null,";


            strCommand = strCommand + " FLD_SORTORDER = @FieldSortOrder,";
            strCommand = strCommand + " FLD_FIXEDVALUE = @FixedValue,";
            strCommand = strCommand + " FLD_ENTITY = @Entity,";
            strCommand = strCommand + " FLD_ATTRIBUTE = @Attribute,";
            strCommand = strCommand + " FLD_ATT_DATATYPE = @AttributeDataType,";
            strCommand = strCommand + " FLD_FIELD_CONTROL = @AttributeControl,";
            strCommand = strCommand + " FLD_ATTRIBUTE_VALUE = @AttributeValue,";

            // FLD_GRID is the only SET item with no trailing comma, because the WHERE clause
            // follows it. Adding a column after it means moving the comma.
            strCommand = strCommand + " FLD_GRID = @Grid";
            strCommand = strCommand + " WHERE FLD_ID = @FieldID";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(strCommand);
            db.AddInParameter(command, "@FieldCaption", DbType.String, _oWFTemplateFieldSchema.FieldCaption);
            db.AddInParameter(command, "@TemplateID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.TemplateID));
            db.AddInParameter(command, "@FieldTypeID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldTypeID));
            db.AddInParameter(command, "@FieldElementID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldElementID));
            db.AddInParameter(command, "@FieldRequired", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldRequired));
            db.AddInParameter(command, "@FieldMultiSelect", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldMultiSelect));
            db.AddInParameter(command, "@FieldSortOrder", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldSortOrder));
            db.AddInParameter(command, "@FixedValue", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FixedValue));
            db.AddInParameter(command, "@Entity", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.Entiity));
            db.AddInParameter(command, "@Attribute", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.Attribute));
            db.AddInParameter(command, "@AttributeDataType", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.AttributeDataType));
            db.AddInParameter(command, "@Grid", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.Grid));
            db.AddInParameter(command, "@AttributeControl", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.AttributeControl));
            db.AddInParameter(command, "@AttributeValue", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.AttributeValue));
            // @FieldID is the key used in the WHERE clause. Only this one row is touched.
            db.AddInParameter(command, "@FieldID", DbType.String, Convert.ToString(_oWFTemplateFieldSchema.FieldID));

            return db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Removes one field row, matched by FLD_ID. The id is passed to the parameter as the
        /// schema value itself, not through Convert.ToString. It returns the affected count.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            WFTemplateFieldSchema _oWFTemplateFieldSchema = (WFTemplateFieldSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand("DELETE FROM WF_TEMPLATE_FIELDS WHERE FLD_ID = @FieldID");
            db.AddInParameter(command, "@FieldID", DbType.String, _oWFTemplateFieldSchema.FieldID);

            return db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The master here is a template id string, and one statement removes every field of that
        /// template. The count is 0 when the template has no fields. A null master throws
        /// NullReferenceException at the ToString call.
        /// </summary>
        public int DeleteFieldsByTemplateID(IEnvelope _envelope)
        {
            String _TempID = (String)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand("DELETE FROM WF_TEMPLATE_FIELDS WHERE TMP_ID = @TemplateID");
            db.AddInParameter(command, "@TemplateID", DbType.String, _TempID.ToString());

            return db.ExecuteNonQuery(command);
        }
        /// <summary>
        /// Returns one field together with its template name, element, type and its values. Because
        /// WF_FIELD_VALUES is left-joined, a field with three values gives three rows that repeat
        /// the field columns, and a field with no values gives one row with null FLDVAL_ columns.
        /// The inner joins mean that a field whose element or template row is missing returns no
        /// rows. A missing type only leaves the FTYP_ columns null.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            String _FieldID = (String)_envelope.GetMaster();
            String strCommand;

            strCommand = @"SELECT TMF.FLD_CAPTION,TMF.FLD_ID,TMF.FLD_ROWCOUNT,ELE.FELMNT_ID,TMF.FLD_COLUMNCOUNT,
                            TMF.FLD_MULTISELECT,TMF.FLD_REQUIRED,TMF.FLD_SELECTSIZE,TMF.FLD_SORTORDER,
                            FT.FTYP_ID,TMP.TMP_ID,TMP.TMP_NAME,ELE.FELMNT_DESCRIPTION,ELE.FELMNT_TITLE,FT.FTYP_TITLE,
                            FV.FLDVAL_CAPTION,FV.FLDVAL_VALUE,FV.FLDVAL_DEFAULT,FV.FLDVAL_ID,
                            TMF.FLD_FIXEDVALUE,TMF.FLD_ENTITY,TMF.FLD_ATTRIBUTE,TMF.FLD_GRID,TMF.FLD_ATT_DATATYPE
                            FROM WF_TEMPLATE_FIELDS TMF
                            INNER JOIN SYS_WF_FIELD_ELEMENT ELE ON TMF.FELMNT_ID=ELE.FELMNT_ID
                            LEFT OUTER JOIN SYS_WF_FIELD_TYPE FT ON TMF.FTYP_ID=FT.FTYP_ID
                            INNER JOIN WF_TEMPLATE TMP ON TMF.TMP_ID=TMP.TMP_ID
                            LEFT OUTER JOIN WF_FIELD_VALUES FV ON TMF.FLD_ID=FV.FLD_ID
                            WHERE TMF.FLD_ID =@FieldID";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(strCommand);
            db.AddInParameter(command, "@FieldID", DbType.String, _FieldID.ToString());
            // The DataSet becomes the master of a new envelope. The input envelope is left as it
            // was.
            DataSet myDataSet = db.ExecuteDataSet(command);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(myDataSet);
            return _envelope1;
        }

        /// <summary>
        /// Lists every field of every template, without the value columns, sorted by caption. It
        /// uses the same join rules as SelectByID, so a field with no matching element or template
        /// row is left out.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            String strCommand;


            strCommand = @"SELECT TMF.FLD_CAPTION,TMF.FLD_ID,TMF.FLD_ROWCOUNT,ELE.FELMNT_ID,TMF.FLD_COLUMNCOUNT,
                            TMF.FLD_MULTISELECT,TMF.FLD_REQUIRED,TMF.FLD_SELECTSIZE,TMF.FLD_SORTORDER,
                            FT.FTYP_ID,TMP.TMP_ID,TMP.TMP_NAME,ELE.FELMNT_DESCRIPTION,ELE.FELMNT_TITLE,FT.FTYP_TITLE
                            FROM WF_TEMPLATE_FIELDS TMF
                            INNER JOIN SYS_WF_FIELD_ELEMENT ELE ON TMF.FELMNT_ID=ELE.FELMNT_ID
                            LEFT OUTER JOIN SYS_WF_FIELD_TYPE FT ON TMF.FTYP_ID=FT.FTYP_ID
                            INNER JOIN WF_TEMPLATE TMP ON TMF.TMP_ID=TMP.TMP_ID
                            ORDER BY FLD_CAPTION ASC";

            // The query has no parameters, so it runs straight from the text through
            // ExecuteDataSet with CommandType.Text.
            Database db = DatabaseFactory.CreateDatabase();
            DataSet myDataSet = db.ExecuteDataSet(CommandType.Text, strCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(myDataSet);
            return _envelope;
        }

        /// <summary>
        /// Returns the same columns as SelectAll, but only for the template whose id is the string
        /// master. Rows come back ordered by FLD_SORTORDER rather than by caption. A null master
        /// throws NullReferenceException at ToString.
        /// </summary>
        public IEnvelope SelectTempalteFieldByTemID(IEnvelope _envelope)
        {
            String _TempID = (String)_envelope.GetMaster();

            String strCommand;

            strCommand = @"SELECT TMF.FLD_CAPTION,TMF.FLD_ID,TMF.FLD_ROWCOUNT,ELE.FELMNT_ID,TMF.FLD_COLUMNCOUNT,
                            TMF.FLD_MULTISELECT,TMF.FLD_REQUIRED,TMF.FLD_SELECTSIZE,TMF.FLD_SORTORDER,
                            FT.FTYP_ID,TMP.TMP_ID,TMP.TMP_NAME,ELE.FELMNT_DESCRIPTION,ELE.FELMNT_TITLE,FT.FTYP_TITLE
                            FROM WF_TEMPLATE_FIELDS TMF
                            INNER JOIN SYS_WF_FIELD_ELEMENT ELE ON TMF.FELMNT_ID=ELE.FELMNT_ID
                            LEFT OUTER JOIN SYS_WF_FIELD_TYPE FT ON TMF.FTYP_ID=FT.FTYP_ID
                            INNER JOIN WF_TEMPLATE TMP ON TMF.TMP_ID=TMP.TMP_ID
                            WHERE TMP.TMP_ID=@TemplateID ORDER BY TMF.FLD_SORTORDER";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(strCommand);
            db.AddInParameter(command, "@TemplateID", DbType.String, _TempID.ToString());
            DataSet myDataSet = db.ExecuteDataSet(command);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(myDataSet);
            return _envelope1;
        }

        /// <summary>
        /// Returns every column of the SYS_RPT_ENTITY rows whose ENTITY_TEMPLATE_FIELD equals 1.
        /// Takes no input.
        /// </summary>
        public IEnvelope SelectSystemEntityForTemplateField()
        {
            String strCommand;

            strCommand = "SELECT * FROM SYS_RPT_ENTITY WHERE ENTITY_TEMPLATE_FIELD =1";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet myDataSet = db.ExecuteDataSet(CommandType.Text, strCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(myDataSet);
            return _envelope;
        }
        /// <summary>
        /// Chooses between two queries using the entity id string. Any value other than "19",
        /// including null, reads the SYS_RPT_DEFAULTAAT rows for that entity whose
        /// AAT_TEMPLATE_FIELD is at least 1. Exactly "19" instead reads REIM_SETUP_TYPE_HR. That
        /// branch aliases RTYP_TITLE and RTYP_ID to AAT_NAME and AAT_DCOLUMN2 and fills
        /// AAT_DCOLUMN, AAT_DATA_TYPE and AAT_FIELD_CONTROL with constants, so every row reads
        /// 'RTYP_ID', 'String' and 'Label'.
        /// </summary>
        public IEnvelope SelectAttributeForTemplateField(String _entityId)
        {
            String strCommand = string.Empty;

            if (_entityId != "19")
                strCommand = "SELECT * FROM SYS_RPT_DEFAULTAAT WHERE ENTITY_ID=@EntityID AND AAT_TEMPLATE_FIELD >= 1 ";
            else if (_entityId == "19")
                strCommand = "SELECT RTYP_TITLE AAT_NAME ,'RTYP_ID' AAT_DCOLUMN,'String' AAT_DATA_TYPE,'Label' AAT_FIELD_CONTROL, RTYP_ID AAT_DCOLUMN2 FROM REIM_SETUP_TYPE_HR";
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(strCommand);
            // @EntityID is added only for the first query, because the "19" query text has no
            // placeholder. For example, "7" binds @EntityID = "7", while "19" binds nothing.
            if (_entityId != "19")
                db.AddInParameter(command, "@EntityID", DbType.String, _entityId);
            DataSet myDataSet = db.ExecuteDataSet(command);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(myDataSet);
            return _envelope;
        }

        /// <summary>
        /// Returns the rows in the same template that already carry the given caption. An empty
        /// table means the caption is free within that template. The same caption in a different
        /// template is not matched.
        /// </summary>
        public IEnvelope SelectFieldNameExist(IEnvelope _envelope)
        {
            WFTemplateFieldSchema _oWFTemplateFieldSchema = (WFTemplateFieldSchema)_envelope.GetMaster();
            String strCommand;

            strCommand = @"SELECT * FROM WF_TEMPLATE_FIELDS TF
                            WHERE TF.TMP_ID=@TemplateID AND TF.FLD_CAPTION=@FieldCaption";

            Database db = DatabaseFactory.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(strCommand);
            // The cast to object lets ?? work whatever TemplateID's type is. A null id or caption
            // is sent as an empty string, so the parameter always has a value and matches only
            // rows holding an empty string.
            db.AddInParameter(command, "@TemplateID", DbType.String, (object)_oWFTemplateFieldSchema.TemplateID ?? string.Empty);
            db.AddInParameter(command, "@FieldCaption", DbType.String, (object)_oWFTemplateFieldSchema.FieldCaption ?? string.Empty);
            DataSet myDataSet = db.ExecuteDataSet(command);
            IEnvelope _envelopeout = new Envelope();
            _envelopeout.SetMaster(myDataSet);
            return _envelopeout;
        }

        /// <summary>
        /// Returns every column of SYS_SETUP_EXPENSE_TYPE, ordered by EX_TITLE. Takes no input.
        /// </summary>
        public IEnvelope SelectExpenseType()
        {
            String strCommand;
            strCommand = "SELECT * FROM SYS_SETUP_EXPENSE_TYPE order by EX_TITLE";

            Database db = DatabaseFactory.CreateDatabase();
            DataSet myDataSet = db.ExecuteDataSet(CommandType.Text, strCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(myDataSet);
            return _envelope;

        }
        /// <summary>
        /// Returns every column of SYS_SETUP_CURRENCY, ordered by CUR_TITLE. It works the same way
        /// as the expense type list.
        /// </summary>
        public IEnvelope SelectCurrency()
        {
            String strCommand;
            strCommand = "SELECT * FROM SYS_SETUP_CURRENCY order by CUR_TITLE";
            Database db = DatabaseFactory.CreateDatabase();
            DataSet myDataSet = db.ExecuteDataSet(CommandType.Text, strCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(myDataSet);
            return _envelope;
        }
        #endregion
    }
}
