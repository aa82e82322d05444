/*
 * Builds SQL text for the workflow setup tables and runs it through the Enterprise Library Data
 * block. Each method opens its own Database from DatabaseFactory.CreateDatabase, so calls share no
 * connection or state and need no set order. Input comes from an envelope's master schema or from
 * plain string arguments. It passes through SqlValue, which doubles quotes in literals and filters
 * identifiers, and is concatenated into statements. Writes return the affected row count; reads
 * put the resulting DataSet back as the master of a new Envelope. The stage-role class also finds
 * which active employees hold a stage's designations, and the entity class maps entity titles to
 * workflow IDs with provider-specific date syntax.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    #region | SQL VALUES |
    /// <summary>
    /// Helpers for text that is concatenated into SQL statements. Escape is for values placed
    /// inside single-quoted literals, and Identifier is for table names placed directly in the
    /// query text.
    /// </summary>
    static class SqlValue
    {
        /// <summary>
        /// Converts any object to a string and doubles each single quote, so "it's" becomes "it''s"
        /// and stays one literal when wrapped in quotes. Convert.ToString turns null into an empty
        /// string, so a null value produces an empty literal rather than an exception. The result
        /// carries no surrounding quotes; callers add them.
        /// </summary>
        public static string Escape(object _value)
        {
            return Convert.ToString(_value).Replace("'", "''");
        }

        /// <summary>
        /// Keeps only ASCII letters, digits, underscore and dot, so "dbo.TBL-X" becomes "dbo.TBLX"
        /// and null becomes an empty string. The dot is kept so that schema-qualified names still
        /// work.
        /// </summary>
        public static string Identifier(string _name)
        {
            return Regex.Replace(_name ?? string.Empty, @"[^A-Za-z0-9_\.]", string.Empty);
        }
    }
    #endregion

    #region | WF STAGE ACTION ROLES |
    /// <summary>
    /// Data access for the table that links workflow stages (WSG_ID) to designations (DSG_ID). It
    /// also holds the lookups that turn a stage, request, recommendation or ESS record into
    /// employee rows.
    /// </summary>
    class WFStageActionsRoles : IDBWFStageActionsRoles
    {
     
        #region | Base Methods |
        /// <summary>
        /// Activation is not offered for stage roles, so any caller reaching this gets a
        /// NotSupportedException instead of a row count.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        #endregion 

        #region | CRUD Methods |
        /// <summary>
        /// Inserts one stage/designation pair for the current company and returns the number of
        /// rows inserted. The schema must be a WFStageActionRolesSchema, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            WFStageActionRolesSchema _schema =  (WFStageActionRolesSchema) _envelope.GetMaster();

            StringBuilder _query = new StringBuilder();
            // The column order WSG_ID, DSG_ID, CPY_ID must match the order of the values appended
            // below.
            _query.Append("INSERT INTO SETUP_WF_STAGEACTIONSROLES(WSG_ID, DSG_ID,CPY_ID) VALUES (");

            _query.Append(" '" + SqlValue.Escape(_schema.WFStageID) + "',");
            _query.Append(" '" + SqlValue.Escape(_schema.DesignationID) + "',");

            // The company ID is appended without quotes, unlike the two IDs above, and its closing
            // parenthesis ends the VALUES list.
            _query.Append(Utilities.GetCurrentCompanyID() + ")");

            Database _database = DatabaseFactory.CreateDatabase();

            // Returns the affected row count from ExecuteNonQuery.
            return _database.ExecuteNonQuery(CommandType.Text, _query.ToString());
        }

        /// <summary>
        /// The WHERE clause matches WSG_ID and DSG_ID, so only that designation row of the stage is
        /// touched. The company is not part of the filter.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            // The new DSG_ID is taken from the same schema property that is bound to @DSG_ID in
            // the filter.
            WFStageActionRolesSchema _schema = (WFStageActionRolesSchema)_envelope.GetMaster();

            StringBuilder _query = new StringBuilder();
            _query.Append("UPDATE SETUP_WF_STAGEACTIONSROLES SET ");

            _query.Append(" DSG_ID = '" + SqlValue.Escape(_schema.DesignationID) + "'");

            // The stage ID is inlined as a quoted literal, while the designation is passed as a
            // parameter named @DSG_ID. The parameter is then added to the command built from this
            // text.
            _query.Append(" WHERE WSG_ID = '" + SqlValue.Escape(_schema.WFStageID) + "' AND DSG_ID = @DSG_ID");

            Database _database = DatabaseFactory.CreateDatabase();

            System.Data.Common.DbCommand _command = _database.GetSqlStringCommand(_query.ToString());
            // The parameter name must match the @DSG_ID placeholder in the WHERE clause, or
            // execution fails with an undeclared parameter.
            _database.AddInParameter(_command, "@DSG_ID", DbType.String, _schema.DesignationID);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Removes every designation row for the stage in one statement, so the result is the
        /// number of roles removed, and zero if the stage had none.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            WFStageActionRolesSchema _schema = (WFStageActionRolesSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_WF_STAGEACTIONSROLES WHERE WSG_ID = '" + SqlValue.Escape(_schema.WFStageID) + "'");
        }

        /// <summary>
        /// Returns all role rows for the schema's stage ID as a DataSet inside the result envelope.
        /// There is no join, so only the raw WSG_ID/DSG_ID/CPY_ID-style columns come back.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            WFStageActionRolesSchema _schema = (WFStageActionRolesSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGEACTIONSROLES WHERE WSG_ID = '" + SqlValue.Escape(_schema.WFStageID) + "'");

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Like SelectByID, but inner-joined to SETUP_DESIGNATION so that designation columns come
        /// back alongside each role. Role rows whose DSG_ID has no designation record are dropped.
        /// </summary>
        public IEnvelope SelectStageRoleByID(IEnvelope _envelope)
        {
            WFStageActionRolesSchema _schema = (WFStageActionRolesSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            string _query = @"SELECT * FROM SETUP_WF_STAGEACTIONSROLES ROL
                            INNER JOIN SETUP_DESIGNATION DSG ON ROL.DSG_ID=DSG.DSG_ID
                            WHERE ROL.WSG_ID = '" + SqlValue.Escape(_schema.WFStageID) + "'";

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _query);

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Reads the whole role table with no stage or company filter.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGEACTIONSROLES");

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Lists the employees who can act at a stage. These are employees whose latest placement
        /// carries one of the designations linked to the stage and who have not left.
        /// </summary>
        public IEnvelope SelectWFSpecificRoles(string _wsg_ID)
        {
            #region | SQL |

            // The correlated subquery picks, for each employee, the placement with the highest
            // PL_PERIOD, so only the current designation counts. An employee whose latest
            // placement is under a different designation is not returned. The leave filter treats
            // NULL, an empty string and GlobalVariableClass.DefaultNullDate as "still employed".
            // The left joins do not filter any rows, and EMPFULLNAME is built by
            // GlobalVariableClass.EmployeeFullname.
            string _sql = @"SELECT emp.USER_ID,emp.EMP_FIRSTNAME,emp.EMP_LASTNAME,emp.EMP_EMAIL,emp.EMP_ID,
                            " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM SETUP_WF_STAGEACTIONSROLES WFRoles
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT empPlace ON empPlace.PL_DESIGNATION = WFRoles.DSG_ID
                            INNER JOIN SETUP_EMPLOYEE emp ON emp.EMP_ID = empPlace.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON  empPlace.PL_LOCATION=LOC.LOC_ID
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON  empPlace.PL_DEPARTMENT=DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON  empPlace.PL_DESIGNATION=DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON  empPlace.PL_DIVISION=SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON  empPlace.PL_EMPLOYEE_TYPE=EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE GRD ON  empPlace.PL_GRADE=GRD.EMPG_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON  empPlace.PL_SHIFT=SHT.SHT_ID
                            WHERE WFRoles.WSG_ID = '" + SqlValue.Escape(_wsg_ID) + @"'
                            AND empPlace.PL_PERIOD=(SELECT MAX(PLACE.PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT PLACE WHERE empPlace.EMP_ID=PLACE.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            #endregion

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sql);

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }


        /// <summary>
        /// Same lookup as SelectWFSpecificRoles, narrowed to one employee ID. An empty result means
        /// that employee does not currently hold a designation for the stage, or has left.
        /// </summary>
        public IEnvelope SelectWFSpecificRolesByEmpId(string _wsg_ID,string empId)
        {
            #region | SQL |

            string _sql = @"SELECT emp.USER_ID,emp.EMP_FIRSTNAME,emp.EMP_LASTNAME,emp.EMP_EMAIL,emp.EMP_ID,
                            " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM SETUP_WF_STAGEACTIONSROLES WFRoles
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT empPlace ON empPlace.PL_DESIGNATION = WFRoles.DSG_ID
                            INNER JOIN SETUP_EMPLOYEE emp ON emp.EMP_ID = empPlace.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON  empPlace.PL_LOCATION=LOC.LOC_ID
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON  empPlace.PL_DEPARTMENT=DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON  empPlace.PL_DESIGNATION=DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON  empPlace.PL_DIVISION=SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON  empPlace.PL_EMPLOYEE_TYPE=EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE GRD ON  empPlace.PL_GRADE=GRD.EMPG_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON  empPlace.PL_SHIFT=SHT.SHT_ID
                            WHERE WFRoles.WSG_ID = '" + SqlValue.Escape(_wsg_ID) + @"' AND emp.emp_id ='" + SqlValue.Escape(empId) + @"' AND empPlace.PL_PERIOD=(SELECT MAX(PLACE.PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT PLACE WHERE empPlace.EMP_ID=PLACE.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            #endregion

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sql);

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Finds the employee who acted on step 1 of a hiring request, matched by USER_ID to
        /// REQ_ACTION_BY, together with that person's current placement details.
        /// </summary>
        public IEnvelope SelectHiringRequestById(string _reqId)
        {
            #region | SQL |

            // Each placement ID is aliased (DPTID, LOCID, DSGID, SECID, GRDID, EMTID, SHTID) next
            // to its title. The left joins keep the employee row even when a placement field has
            // no matching setup record, leaving that title null. REQ_SEQUENCE=1 restricts the
            // match to the request's first step.
            string _sql = @"SELECT EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,
                            req2.REQ_ACTION_BY ACTIONBY_ ,
                            empPlace.PL_DEPARTMENT DPTID,DPT.DPT_TITLE,empPlace.PL_LOCATION LOCID,LOC.LOC_TITLE,
                            EMPPLACE.PL_DESIGNATION DSGID, DSG.DSG_TITLE,EMPPLACE.PL_DIVISION SECID, SEC.SEC_TITLE,
                            EMPPLACE.PL_GRADE GRDID, GRD.EMPG_TITLE,EMPPLACE.PL_EMPLOYEE_TYPE EMTID, EMT.EMT_TITLE,
                            EMPPLACE.PL_SHIFT SHTID, SHT.SHT_TITLE
                            FROM RECT_REQUEST2  REQ2 
                            INNER JOIN SETUP_EMPLOYEE emp ON emp.USER_ID = REQ2.REQ_ACTION_BY
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT empPlace ON emp.EMP_ID = empPlace.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON  empPlace.PL_LOCATION=LOC.LOC_ID
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON  empPlace.PL_DEPARTMENT=DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON  empPlace.PL_DESIGNATION=DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON  empPlace.PL_DIVISION=SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON  empPlace.PL_EMPLOYEE_TYPE=EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE GRD ON  empPlace.PL_GRADE=GRD.EMPG_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON  empPlace.PL_SHIFT=SHT.SHT_ID
                            WHERE REQ2.REQ_ID='" + SqlValue.Escape(_reqId) + @"' AND REQ2.REQ_SEQUENCE=1
                            AND empPlace.PL_PERIOD=(SELECT MAX(PLACE.PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT PLACE WHERE empPlace.EMP_ID=PLACE.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            #endregion

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sql);

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Same lookup as SelectHiringRequestById, but on recommendation history. It uses sequence
        /// SEQ_NO=1 and RCOM_ACTION_BY to find the first actor and their current placement.
        /// </summary>
        public IEnvelope SelectRecommendationById(string _recomId)
        {
            #region | SQL |

            string _sql = @"SELECT EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,
                            RCOMH.RCOM_ACTION_BY ACTIONBY_ ,
                            empPlace.PL_DEPARTMENT DPTID,DPT.DPT_TITLE,empPlace.PL_LOCATION LOCID,LOC.LOC_TITLE,
                            EMPPLACE.PL_DESIGNATION DSGID, DSG.DSG_TITLE,EMPPLACE.PL_DIVISION SECID, SEC.SEC_TITLE,
                            EMPPLACE.PL_GRADE GRDID, GRD.EMPG_TITLE,EMPPLACE.PL_EMPLOYEE_TYPE EMTID, EMT.EMT_TITLE,
                            EMPPLACE.PL_SHIFT SHTID, SHT.SHT_TITLE
                            FROM TND_RECOMMENDATION_HISTORY RCOMH
                            INNER JOIN SETUP_EMPLOYEE emp ON emp.USER_ID = RCOMH.RCOM_ACTION_BY
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT empPlace ON emp.EMP_ID = empPlace.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON  empPlace.PL_LOCATION=LOC.LOC_ID
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON  empPlace.PL_DEPARTMENT=DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON  empPlace.PL_DESIGNATION=DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON  empPlace.PL_DIVISION=SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON  empPlace.PL_EMPLOYEE_TYPE=EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE GRD ON  empPlace.PL_GRADE=GRD.EMPG_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON  empPlace.PL_SHIFT=SHT.SHT_ID
                            WHERE RCOMH.RCOM_ID='" + SqlValue.Escape(_recomId) + @"' AND RCOMH.SEQ_NO=1
                            AND empPlace.PL_PERIOD=(SELECT MAX(PLACE.PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT PLACE WHERE empPlace.EMP_ID=PLACE.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            #endregion

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sql);

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Generic version for ESS records. The caller names the header table, which must have
        /// EMP_ID, TMP_ID and FLD_SEQUENCENO columns. The employee is joined by EMP_ID rather than
        /// USER_ID, and EMP_EMAIL is included. The table name goes through SqlValue.Identifier, so
        /// any character outside letters, digits, underscore and dot is removed before it reaches
        /// the FROM clause.
        /// </summary>
        public IEnvelope SelectEssById(string _tempId, string _tbName)
        {
            #region | SQL |

            string _sql = @"SELECT EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE,EMP.EMP_EMAIL,
                            empPlace.PL_DEPARTMENT DPTID,DPT.DPT_TITLE,empPlace.PL_LOCATION LOCID,LOC.LOC_TITLE,
                            EMPPLACE.PL_DESIGNATION DSGID, DSG.DSG_TITLE,EMPPLACE.PL_DIVISION SECID, SEC.SEC_TITLE,
                            EMPPLACE.PL_GRADE GRDID, GRD.EMPG_TITLE,EMPPLACE.PL_EMPLOYEE_TYPE EMTID, EMT.EMT_TITLE,
                            EMPPLACE.PL_SHIFT SHTID, SHT.SHT_TITLE
                            FROM " + SqlValue.Identifier(_tbName) + @"  H_TBNAME
                            INNER JOIN SETUP_EMPLOYEE emp ON emp.EMP_ID = H_TBNAME.EMP_ID
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT empPlace ON emp.EMP_ID = empPlace.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON  empPlace.PL_LOCATION=LOC.LOC_ID
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON  empPlace.PL_DEPARTMENT=DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON  empPlace.PL_DESIGNATION=DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON  empPlace.PL_DIVISION=SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON  empPlace.PL_EMPLOYEE_TYPE=EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE GRD ON  empPlace.PL_GRADE=GRD.EMPG_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON  empPlace.PL_SHIFT=SHT.SHT_ID
                            WHERE H_TBNAME.TMP_ID='" + SqlValue.Escape(_tempId) + @"' AND H_TBNAME.FLD_SEQUENCENO=1
                            AND empPlace.PL_PERIOD=(SELECT MAX(PLACE.PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT PLACE WHERE empPlace.EMP_ID=PLACE.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + ")";
            #endregion

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sql);

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }
        #endregion 
    }
    #endregion 
    #region| setup wf entities data |
    /// <summary>
    /// Data access for workflow entities, each with a title and the workflow ID it maps to. Its
    /// writes add a provider-dependent last-update date.
    /// </summary>
    class WFEntites : IDBWFEntites
    {
        #region | BASE METHODS |

        /// <summary>
        /// Activation is not offered for entities, so callers get a NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region | CRUD METHODS |
        /// <summary>
        /// Inserts one entity for the current company. The column order WFE_ID, WFE_TITLE, WF_ID,
        /// WFE_LASTUPDATE, CPY_ID must match the values appended below.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            WFEntitesSchema _schema =  (WFEntitesSchema) _envelope.GetMaster(); 

            StringBuilder _query = new StringBuilder();
            Database _database = DatabaseFactory.CreateDatabase();

            _query.Append("INSERT INTO SYS_SETUP_WF_ENTITES (WFE_ID, WFE_TITLE, WF_ID, WFE_LASTUPDATE, CPY_ID) VALUES (");

            _query.Append(" '" + SqlValue.Escape(_schema.WorkFlowEntityID) + "',");
            // The title has its quotes doubled directly rather than through SqlValue.Escape, so a
            // null Title throws NullReferenceException here.
            _query.Append(" '" + _schema.Title.Replace("'","''") + "',");
            _query.Append(" '" + SqlValue.Escape(_schema.WorkFlowID) + "',");

            // The date syntax is chosen by the provider factory's type name. Oracle gets to_date
            // with a date-only yyyy/mm/dd pattern. SQL Server gets a MM/dd/yyyy string passed
            // through convert with style 101, which keeps it a 10-character varchar. Each branch
            // ends with the comma that separates it from CPY_ID.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                _query.Append(" to_date('" + _schema.LastUpdate.ToString("yyyy/MM/dd") + "', 'yyyy/mm/dd'),");
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                _query.Append(" convert(varchar(10),'" + Convert.ToDateTime(_schema.LastUpdate).ToString("MM/dd/yyyy") + "',101),");

            // The company ID is unquoted and closes the VALUES list.
            _query.Append(Utilities.GetCurrentCompanyID() + ")");

            return _database.ExecuteNonQuery(CommandType.Text, _query.ToString());
        }

        /// <summary>
        /// Rewrites the title, workflow ID and last-update date of the entity matched by WFE_ID,
        /// and returns the affected row count. Zero means no entity has that ID.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            WFEntitesSchema _schema = (WFEntitesSchema)_envelope.GetMaster();

            StringBuilder _query = new StringBuilder();
            Database _database = DatabaseFactory.CreateDatabase();

            _query.Append("UPDATE SYS_SETUP_WF_ENTITES SET ");

            _query.Append(" WFE_TITLE = '" + _schema.Title.Replace("'", "''") + "',");
            _query.Append(" WF_ID = '" + SqlValue.Escape(_schema.WorkFlowID) + "',");
            
            // Unlike Create, the Oracle branch here keeps the time as well, using hh24:mi:ss. The
            // SQL Server branch still sends only the MM/dd/yyyy text.
            if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
                _query.Append(" WFE_LASTUPDATE = to_date('" + _schema.LastUpdate.ToString("yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss')");
            else if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
                _query.Append(" WFE_LASTUPDATE = convert(varchar(10),'" + Convert.ToDateTime(_schema.LastUpdate).ToString("MM/dd/yyyy") + "',101)");

            // The filter is on WFE_ID alone, so the company column is neither checked nor changed.
            _query.Append(" WHERE WFE_ID = '" + SqlValue.Escape(_schema.WorkFlowEntityID) + "'");

            return _database.ExecuteNonQuery(CommandType.Text, _query.ToString());
        }

        /// <summary>
        /// Deletes the entity with the schema's WFE_ID and returns the count removed.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            WFEntitesSchema _schema = (WFEntitesSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + SqlValue.Escape(_schema.WorkFlowEntityID) + "'");
        }

        /// <summary>
        /// Returns the entity rows matching WFE_ID as a DataSet in a new envelope, with an empty
        /// table if there is no match.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            WFEntitesSchema _schema = (WFEntitesSchema)_envelope.GetMaster();

            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_WF_ENTITES WHERE WFE_ID = '" + SqlValue.Escape(_schema.WorkFlowEntityID) + "' ");

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Reads all entity rows with no company filter.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_WF_ENTITES");

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Lists entities with their workflow titles. The left join keeps entities whose WF_ID
        /// matches no SETUP_WF row, leaving WF_TITLE null for them.
        /// </summary>
        public IEnvelope SelectALLWorkFlowEntites()
        {
            Database _database = DatabaseFactory.CreateDatabase();

            // The embedded CR/LF and spaces are only layout inside the SQL text.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text,"Select WFE.WFE_ID, WFE.WFE_TITLE, WFE.WFE_LASTUPDATE, WFE.WF_ID, WF.WF_TITLE\r\n                                                                    FROM SYS_SETUP_WF_ENTITES WFE\r\n                                                                    LEFT OUTER JOIN SETUP_WF WF \r\n                                                                    ON WFE.WF_ID = WF.WF_ID");

            IEnvelope _envelopeResult = new Envelope();
            _envelopeResult.SetMaster(_dataSet);

            return _envelopeResult;
        }

        /// <summary>
        /// Maps an entity title to its workflow ID by exact title match.
        /// </summary>
        public string SelectByEntityTitle(string _entityName)
        {
            Database _database = DatabaseFactory.CreateDatabase();

            // ExecuteScalar returns the first column of the first row only. If several entities
            // share the title, only one WF_ID comes back, and which one depends on the database's
            // row order.
            object _result = _database.ExecuteScalar(CommandType.Text, "SELECT WF_ID FROM SYS_SETUP_WF_ENTITES WFE WHERE WFE.WFE_TITLE = '" + SqlValue.Escape(_entityName) + "' ");

            // No matching row gives null. A row with a NULL WF_ID gives DBNull, whose ToString is
            // an empty string, so callers can see either null or "" when no workflow is set.
            if (_result != null)
                return _result.ToString();
            else
                return null;
        }
        #endregion 
    }
    #endregion 
}
