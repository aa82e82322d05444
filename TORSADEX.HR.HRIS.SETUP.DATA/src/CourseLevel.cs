/*
 * Stores and reads course level rows in the SETUP_CourseLevel table through the Enterprise Library
 * data block. Each method gets its own Database from DatabaseFactory.CreateDatabase and runs a
 * single command. Create and Update expect a CourseLevelSchema as the envelope master, while
 * Delete and SelectByID expect the row id as a string. Reads return a new Envelope whose master is
 * the raw DataSet, so callers read columns such as CSL_CODE and CSL_TITLE themselves.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class CourseLevel : IDBCourseLevel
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
        /// The INSERT names no columns, so the values must follow the table's column order: id,
        /// code, title, then company. Id, code and title go in as named parameters, while the
        /// company id from Utilities.GetCurrentCompanyID is written into the SQL text itself.
        /// Returns the affected row count from ExecuteNonQuery.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            CourseLevelSchema _masterSchema = (CourseLevelSchema)_envelope.GetMaster();
            Database Sdb = DatabaseFactory.CreateDatabase();

            string _QueryClause = " ";

            _QueryClause = "INSERT INTO SETUP_CourseLevel" +
                            " VALUES (";
            // BuildParameterName adds the provider's parameter prefix, so this placeholder matches
            // the plain name later given to AddInParameter.
            _QueryClause += " " + Sdb.BuildParameterName("pId") + ",";
            _QueryClause += " " + Sdb.BuildParameterName("pCode") + ",";
            _QueryClause += " " + Sdb.BuildParameterName("pTitle") + ",";
            _QueryClause += Utilities.GetCurrentCompanyID() + ")";

            DbCommand _command = Sdb.GetSqlStringCommand(_QueryClause);
            Sdb.AddInParameter(_command, "pId", DbType.String, _masterSchema.CourseLevelID);
            Sdb.AddInParameter(_command, "pCode", DbType.String, _masterSchema.CourseLevelCode);
            Sdb.AddInParameter(_command, "pTitle", DbType.String, _masterSchema.CourseLevelTitle);
            return Sdb.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Changes the code and title of the row whose CSL_ID equals the schema's id, leaving the
        /// id and company columns as they are; returns 0 when no row has that id.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            CourseLevelSchema _data = (CourseLevelSchema)_envelope.GetMaster();
            Database Udb = DatabaseFactory.CreateDatabase();
            String _sql = "UPDATE SETUP_CourseLevel SET ";
            _sql += " CSL_CODE = " + Udb.BuildParameterName("pCode") + ",";
            _sql += " CSL_TITLE = " + Udb.BuildParameterName("pTitle");
            _sql += " WHERE CSL_ID = " + Udb.BuildParameterName("pId");
            DbCommand _command = Udb.GetSqlStringCommand(_sql);
            Udb.AddInParameter(_command, "pCode", DbType.String, _data.CourseLevelCode);
            Udb.AddInParameter(_command, "pTitle", DbType.String, _data.CourseLevelTitle);
            Udb.AddInParameter(_command, "pId", DbType.String, _data.CourseLevelID);
            return Udb.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master here is the id string itself, not a schema; any other type makes this
            // cast throw InvalidCastException.
            String _OwnershipID = (String)_envelope.GetMaster();

            Database execDb = DatabaseFactory.CreateDatabase();
            DbCommand _command = execDb.GetSqlStringCommand(
                "DELETE FROM SETUP_CourseLevel WHERE CSL_ID = " + execDb.BuildParameterName("pId"));
            execDb.AddInParameter(_command, "pId", DbType.String, _OwnershipID.ToString());
            return execDb.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _departmentID = (String)_envelope.GetMaster();

            Database Fdb = DatabaseFactory.CreateDatabase();
            DbCommand _command = Fdb.GetSqlStringCommand(
                "SELECT * FROM SETUP_CourseLevel WHERE CSL_ID = " + Fdb.BuildParameterName("pId"));
            Fdb.AddInParameter(_command, "pId", DbType.String, _departmentID.ToString());
            DataSet _fcds = Fdb.ExecuteDataSet(_command);

            IEnvelope _envl = new Envelope();
            // An id that matches nothing still yields a DataSet, with an empty table.
            _envl.SetMaster(_fcds);

            return _envl;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database Fdb = DatabaseFactory.CreateDatabase();
            // Every row of the table, sorted by CSL_TITLE ascending.
            DataSet _fcds = Fdb.ExecuteDataSet(CommandType.Text,
                "SELECT * FROM SETUP_CourseLevel ORDER BY CSL_TITLE ASC");

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_fcds);

            return _envl;
        }
        #endregion
    }
}
