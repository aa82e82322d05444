/*
 * Stores and reads qualification level rows in SYS_SETUP_QUALIFICATIONLEVEL with the Enterprise
 * Library data block, creating a Database per call and executing one command. Create and Update
 * read a QualificationLevelSchema from the envelope master, while Delete and SelectByID read the
 * QLL_ID string from it. Query results come back as a DataSet set as the master of a new Envelope,
 * leaving column access to the caller.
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
    class QualificationLevel : IDBQualificationLevel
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
        /// With no column list, the VALUES order must match the table: id, code, title, company.
        /// The first three are bound parameters, and the company id from
        /// Utilities.GetCurrentCompanyID is concatenated into the SQL text. Returns the rows
        /// inserted, as reported by ExecuteNonQuery.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            QualificationLevelSchema _masterSchema = (QualificationLevelSchema)_envelope.GetMaster();
            Database Sdb = DatabaseFactory.CreateDatabase();
            string _QueryClause = " ";

            _QueryClause = "INSERT INTO SYS_SETUP_QUALIFICATIONLEVEL" +
                            " VALUES (";
            _QueryClause += " " + Sdb.BuildParameterName("pId") + ",";
            _QueryClause += " " + Sdb.BuildParameterName("pCode") + ",";
            _QueryClause += " " + Sdb.BuildParameterName("pTitle") + ",";
            _QueryClause += Utilities.GetCurrentCompanyID() + ")";

            DbCommand _command = Sdb.GetSqlStringCommand(_QueryClause);
            Sdb.AddInParameter(_command, "pId", DbType.String, _masterSchema.QualificationLevelID);
            Sdb.AddInParameter(_command, "pCode", DbType.String, _masterSchema.QualificationLevelCode);
            Sdb.AddInParameter(_command, "pTitle", DbType.String, _masterSchema.QualificationLevelTitle);
            return Sdb.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Updates QLL_CODE and QLL_TITLE of the row with the schema's id, leaving the id and
        /// company unchanged; returns 0 if no row matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            QualificationLevelSchema _data = (QualificationLevelSchema)_envelope.GetMaster();
            Database Udb = DatabaseFactory.CreateDatabase();
            String _sql = "UPDATE SYS_SETUP_QUALIFICATIONLEVEL SET ";
            _sql += " QLL_CODE = " + Udb.BuildParameterName("pCode") + ",";
            _sql += " QLL_TITLE = " + Udb.BuildParameterName("pTitle");
            // The parameters added below are matched to these placeholders by the names passed to
            // BuildParameterName.
            _sql += " WHERE QLL_ID = " + Udb.BuildParameterName("pId");
            DbCommand _command = Udb.GetSqlStringCommand(_sql);
            Udb.AddInParameter(_command, "pCode", DbType.String, _data.QualificationLevelCode);
            Udb.AddInParameter(_command, "pTitle", DbType.String, _data.QualificationLevelTitle);
            Udb.AddInParameter(_command, "pId", DbType.String, _data.QualificationLevelID);
            return Udb.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master must be a string id; a schema or any other object here makes the cast
            // throw InvalidCastException.
            String _OwnershipID = (String)_envelope.GetMaster();

            Database execDb = DatabaseFactory.CreateDatabase();
            DbCommand _command = execDb.GetSqlStringCommand(
                "DELETE FROM SYS_SETUP_QUALIFICATIONLEVEL WHERE QLL_ID = " + execDb.BuildParameterName("pId"));
            execDb.AddInParameter(_command, "pId", DbType.String, _OwnershipID.ToString());
            return execDb.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _departmentID = (String)_envelope.GetMaster();

            Database Fdb = DatabaseFactory.CreateDatabase();
            DbCommand _command = Fdb.GetSqlStringCommand(
                "SELECT * FROM SYS_SETUP_QUALIFICATIONLEVEL WHERE QLL_ID = " + Fdb.BuildParameterName("pId"));
            Fdb.AddInParameter(_command, "pId", DbType.String, _departmentID.ToString());
            // ExecuteDataSet returns a DataSet even when nothing matches, in which case its table
            // is empty.
            DataSet _fcds = Fdb.ExecuteDataSet(_command);

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_fcds);

            return _envl;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database Fdb = DatabaseFactory.CreateDatabase();
            // Returns every qualification level sorted by QLL_TITLE ascending.
            DataSet _fcds = Fdb.ExecuteDataSet(CommandType.Text,
                "SELECT * FROM SYS_SETUP_QUALIFICATIONLEVEL ORDER BY QLL_TITLE ASC");

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_fcds);

            return _envl;
        }
        #endregion
    }
}
