/*
 * Reads and writes rows of SETUP_EMP_GROUP and joins them to SETUP_EMP_GROUP_DETAIL to answer
 * which employees are in which groups and which groups are admin groups. Every method opens its
 * own Database from DatabaseFactory and builds one SQL command. Query methods wrap the resulting
 * DataSet as the master of a new Envelope, and nothing is kept between calls. Write methods read
 * their input from the envelope master and return the affected-row count; depending on the method,
 * that input is a TemplateGroupSchema or a bare ID string. Inserts also stamp the current company
 * ID into the last column.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DF = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    /// <summary>
    /// Activate and Deactivate always throw NotSupportedException, so callers of IDBTemplateGroup
    /// cannot use them for this table.
    /// </summary>
    internal class TemplateGroup : TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBTemplateGroup
    {
        #region ICRUDOperations Members

        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // The master must be a TemplateGroupSchema; any other object makes this cast throw
            // InvalidCastException before any SQL is built.
            TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupSchema)_envelope.GetMaster();

            // No column list follows the table name, so the values below must stay in the table's
            // column order: ID, code, title, admin tag, group type, company ID.
            string sqlCmd = "INSERT INTO SETUP_EMP_GROUP VALUES (";
            sqlCmd = sqlCmd + " @EMPGRP_ID,";
            // Code and title are embedded as literals with each single quote doubled, so a title
            // of Men's becomes 'Men''s' in the SQL text; a null code or title throws
            // NullReferenceException at Replace.
            sqlCmd = sqlCmd + " '" + _schema.EmpGroupCode.Replace("'", "''") + "',";
            sqlCmd = sqlCmd + " '" + _schema.EmpGroupTitle.Replace("'", "''") + "',";
            // The admin tag goes in unquoted as its ToString text; CheckAdminGroup and the other
            // admin queries below look for the value 1 in this column.
            sqlCmd = sqlCmd + " " + _schema.AdminGroupTag + ",";
            sqlCmd = sqlCmd + " @EMPGRP_GROUP_TYPE,";
            // The company ID is appended as unquoted text and also closes the value list.
            sqlCmd = sqlCmd + TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand(sqlCmd);
            // ID and group type pass through ToParameterValue, so a null is stored as an empty
            // string rather than DB NULL.
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, ToParameterValue(_schema.EmpGroupID));
            _db.AddInParameter(_cmd, "@EMPGRP_GROUP_TYPE", DbType.String, ToParameterValue(_schema.GroupType));
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Rewrites code, title, admin tag and group type of the row whose EMPGRP_ID matches; the
        /// ID and company columns are left as they are, and an unknown ID returns 0.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupSchema)_envelope.GetMaster();

            string sqlCmd = "UPDATE SETUP_EMP_GROUP SET ";
            // Quotes are doubled here for the same reason as in Create.
            sqlCmd = sqlCmd + " EMPGRP_CODE = '" + _schema.EmpGroupCode.Replace("'", "''") + "',";
            sqlCmd = sqlCmd + " EMPGRP_TITLE = '" + _schema.EmpGroupTitle.Replace("'", "''") + "',";
            sqlCmd = sqlCmd + " EMPGRP_ADMIN_TAG = " + _schema.AdminGroupTag+",";
            sqlCmd = sqlCmd + " EMPGRP_GROUP_TYPE = @EMPGRP_GROUP_TYPE";
            sqlCmd = sqlCmd + " WHERE EMPGRP_ID = @EMPGRP_ID";

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand(sqlCmd);
            _db.AddInParameter(_cmd, "@EMPGRP_GROUP_TYPE", DbType.String, ToParameterValue(_schema.GroupType));
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, ToParameterValue(_schema.EmpGroupID));
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Expects the master to be the group ID string itself, whereas DeleteEmpGPByID reads the
        /// same ID from a TemplateGroupSchema; both remove the same row. Only the SETUP_EMP_GROUP
        /// row is deleted by this command, and rows in SETUP_EMP_GROUP_DETAIL are not part of it.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _schema = (string)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = @EMPGRP_ID");
            // A null master passes the cast but then throws NullReferenceException at ToString.
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, _schema.ToString());
            return _db.ExecuteNonQuery(_cmd);
        }

        public int DeleteEmpGPByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupSchema)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = @EMPGRP_ID");
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, ToParameterValue(_schema.EmpGroupID));
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// The master is the group ID string; the result holds every column of the matching rows,
        /// and the table is empty when none match.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _schema = (string)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = @EMPGRP_ID");
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, _schema.ToString());
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Lists only groups whose group type is exactly 'Templates', sorted by title; a group
        /// created with any other GroupType never shows up here.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database _db = DF.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_GROUP where empgrp_group_type = 'Templates'  ORDER BY EMPGRP_TITLE ASC");
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);

            return _result;
        }

        /// <summary>
        /// The master is a raw SQL condition placed after WHERE as it stands, so it must be valid
        /// SQL and may refer to the aliases EMPG and EMPGD.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByCriteria(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string sqlCmd = string.Empty;
            string _alternateCriteria = (string)_envelope.GetMaster();

            // The two branches return different shapes. With a condition, each row is a distinct
            // group and member pair with an EMP_ID column, and the inner join drops groups without
            // members. With an empty string, each group appears once, with only ID, code and
            // title.
            if (_alternateCriteria != string.Empty)
            {
                sqlCmd = @"SELECT distinct EMPG.EMPGRP_ID,EMPG.EMPGRP_CODE,EMPG.EMPGRP_TITLE,EMPGD.EMP_ID
                        FROM SETUP_EMP_GROUP EMPG
                        INNER JOIN SETUP_EMP_GROUP_DETAIL EMPGD ON EMPG.EMPGRP_ID=EMPGD.EMPGRP_ID 
                        WHERE " + _alternateCriteria;
            }
            else
                sqlCmd = @"SELECT EMPG.EMPGRP_ID,EMPG.EMPGRP_CODE,EMPG.EMPGRP_TITLE
                         FROM SETUP_EMP_GROUP EMPG";

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, sqlCmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);

            return _result;
        }

        /// <summary>
        /// The master is the group ID. Returns one row per member of that group, with every column
        /// of both tables; because of the inner join, a group with no detail rows gives an empty
        /// table rather than its header row.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectEmpGroupByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            string _sqlCmd = @"SELECT * FROM SETUP_EMP_GROUP EMPG
                            INNER JOIN SETUP_EMP_GROUP_DETAIL EMPGD ON EMPG.EMPGRP_ID=EMPGD.EMPGRP_ID
                            WHERE EMPG.EMPGRP_ID = @EMPGRP_ID";

            DbCommand _cmd = _db.GetSqlStringCommand(_sqlCmd);
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, _id.ToString());
            DataSet _ds = _db.ExecuteDataSet(_cmd);

            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        #endregion

        /// <summary>
        /// Lists each employee ID that belongs to at least one group, once, whatever the group type
        /// or admin tag.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope FilterEmployee()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string sqlCmd = @"SELECT DISTINCT (GRPD.EMP_ID)
                            FROM SETUP_EMP_GROUP EMPGP
                            INNER JOIN SETUP_EMP_GROUP_DETAIL GRPD ON EMPGP.EMPGRP_ID=GRPD.EMPGRP_ID";
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, sqlCmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Lists employees who are members of any group other than _id. Being in _id does not
        /// remove an employee: someone in G1 and G2 still appears when _id is G1, because the G2
        /// row passes the filter.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope FilterEmployeeById(string _id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string sqlCmd = @"SELECT DISTINCT (GRPD.EMP_ID)
                            FROM SETUP_EMP_GROUP EMPGP
                            INNER JOIN SETUP_EMP_GROUP_DETAIL GRPD ON EMPGP.EMPGRP_ID=GRPD.EMPGRP_ID
                            WHERE EMPGP.EMPGRP_ID !=@EMPGRP_ID";
            DbCommand _cmd = _database.GetSqlStringCommand(sqlCmd);
            _database.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, ToParameterValue(_id));
            DataSet _ds = _database.ExecuteDataSet(_cmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Returns the header rows of admin groups (tag 1) of the given type, so an empty table
        /// means no such group exists; a null type is bound as an empty string.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope CheckAdminGroup(string _type)
        {
            Database _database = DF.CreateDatabase();
            string sqlCmd = @"SELECT * 
                                FROM SETUP_EMP_GROUP GRP 
                                where GRP.EMPGRP_ADMIN_TAG=1 AND GRP.EMPGRP_GROUP_TYPE=@EMPGRP_GROUP_TYPE";
            DbCommand _cmd = _database.GetSqlStringCommand(sqlCmd);
            _database.AddInParameter(_cmd, "@EMPGRP_GROUP_TYPE", DbType.String, ToParameterValue(_type));
            DataSet _ds = _database.ExecuteDataSet(_cmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }
        /// <summary>
        /// Returns one row per member of every admin group of type 'Performance', with the columns
        /// of both tables.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope PerformanceAdminGroup()
        {
            Database _database = DF.CreateDatabase();
            string sqlCmd = @"SELECT * 
                            FROM SETUP_EMP_GROUP grp 
                            INNER JOIN SETUP_EMP_GROUP_DETAIL grpdt on grp.EMPGRP_ID=grpdt.EMPGRP_ID
                            where grp.EMPGRP_ADMIN_TAG=1 AND grp.EMPGRP_GROUP_TYPE='Performance'";
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, sqlCmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// The master is the employee ID. A non-empty table means that employee is a member of at
        /// least one admin group of type 'General'.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope CheckEmpIsGeneralAdminGroup(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _empId = (string)_envelope.GetMaster();
            Database _db = DF.CreateDatabase();
            string _sqlCmd = @"SELECT * 
                            FROM SETUP_EMP_GROUP grp 
                            INNER JOIN SETUP_EMP_GROUP_DETAIL grpdt on grp.EMPGRP_ID=grpdt.EMPGRP_ID
                            where grp.EMPGRP_ADMIN_TAG=1 AND grp.EMPGRP_GROUP_TYPE='General' AND grpdt.EMP_ID=@EMP_ID ";

            DbCommand _cmd = _db.GetSqlStringCommand(_sqlCmd);
            _db.AddInParameter(_cmd, "@EMP_ID", DbType.String, _empId.ToString());
            DataSet _ds = _db.ExecuteDataSet(_cmd);

            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// The master is an employee ID. Returns the admin groups that employee belongs to, one row
        /// per membership, with only the group ID and the admin tag, which is always 1.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdminGroupEmployeeByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            string _sqlCmd = @"SELECT EG.EMPGRP_ID,EG.EMPGRP_ADMIN_TAG FROM SETUP_EMP_GROUP_DETAIL EGD
                              INNER JOIN SETUP_EMP_GROUP EG ON EG.EMPGRP_ID=EGD.EMPGRP_ID
                              WHERE EG.EMPGRP_ADMIN_TAG=1 AND EGD.EMP_ID=@EMP_ID";

            DbCommand _cmd = _db.GetSqlStringCommand(_sqlCmd);
            _db.AddInParameter(_cmd, "@EMP_ID", DbType.String, _id.ToString());
            DataSet _ds = _db.ExecuteDataSet(_cmd);

            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Maps null to an empty string and anything else to its ToString text, so every parameter
        /// is a non-null string; a missing ID therefore matches rows whose key is an empty string,
        /// not rows holding NULL.
        /// </summary>
        private static string ToParameterValue(object _value)
        {
            return _value == null ? string.Empty : _value.ToString();
        }
    }
}
