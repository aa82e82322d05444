/*
 * Stores and reads employee grade rows in SETUP_EMPLOYEEGRADE, opening a fresh Database from
 * DatabaseFactory for each call. Create and Update take an EmployeeGradeSchema as the envelope
 * master, while Delete and SelectByID take the EMPG_ID string instead. Delete also reads an
 * HRMSSynlogSchema from the envelope detail and removes the matching gn_code rows before it
 * removes the grade. Reads return a new Envelope whose master is the DataSet from the query.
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
    class EmployeeGrade : IDBEmployeeGrade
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
        /// Values follow the table's column order with no column list: id, code and title as named
        /// parameters, then the current company id written directly into the SQL text. For example,
        /// with company id 3 the statement text ends in a literal 3 followed by the closing
        /// parenthesis.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            EmployeeGradeSchema _EmployeeGradeschema = (EmployeeGradeSchema)_envelope.GetMaster();
            Database sdb = DatabaseFactory.CreateDatabase();
            string _QueryClause = " ";

            _QueryClause = "INSERT INTO SETUP_EMPLOYEEGRADE"
                + " VALUES (";
            _QueryClause += " " + sdb.BuildParameterName("pId") + ",";
            _QueryClause += " " + sdb.BuildParameterName("pCode") + ",";
            _QueryClause += " " + sdb.BuildParameterName("pTitle") + ",";
            _QueryClause +=Utilities.GetCurrentCompanyID()+ ")";

            DbCommand _command = sdb.GetSqlStringCommand(_QueryClause);
            sdb.AddInParameter(_command, "pId", DbType.String, _EmployeeGradeschema.EmployeeGradeID);
            sdb.AddInParameter(_command, "pCode", DbType.String, _EmployeeGradeschema.EmployeeGradeCode);
            sdb.AddInParameter(_command, "pTitle", DbType.String, _EmployeeGradeschema.EmployeeGradeTitle);
            return sdb.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Matches on EMPG_ID and rewrites only the code and title; returns the number of rows
        /// changed, which is 0 if the id is not found.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EmployeeGradeSchema _Data = (EmployeeGradeSchema)_envelope.GetMaster();
            Database sdb = DatabaseFactory.CreateDatabase();

            String _sql = "UPDATE SETUP_EMPLOYEEGRADE SET ";
            _sql += " EMPG_CODE = " + sdb.BuildParameterName("pCode") + ",";
            _sql += " EMPG_TITLE = " + sdb.BuildParameterName("pTitle");
            _sql += " WHERE EMPG_ID = " + sdb.BuildParameterName("pId");
            DbCommand _command = sdb.GetSqlStringCommand(_sql);
            sdb.AddInParameter(_command, "pCode", DbType.String, _Data.EmployeeGradeCode);
            sdb.AddInParameter(_command, "pTitle", DbType.String, _Data.EmployeeGradeTitle);
            sdb.AddInParameter(_command, "pId", DbType.String, _Data.EmployeeGradeID);
            return sdb.ExecuteNonQuery(_command);
        }

        public int Delete(IEnvelope _envelope)
        {
            String _EmployeeGradeID = (String)_envelope.GetMaster();
            Database Ddb = DatabaseFactory.CreateDatabase();
            // The envelope detail must hold an HRMSSynlogSchema; its HSL_spkname1 value selects
            // which gn_code rows are removed by cd_scode.
            HRMSSynlogSchema _hsl = (HRMSSynlogSchema)_envelope.GetDetail();
            DbCommand _codeCommand = Ddb.GetSqlStringCommand("DELETE FROM gn_code Where cd_scode =" + Ddb.BuildParameterName("pCode"));
            Ddb.AddInParameter(_codeCommand, "pCode", DbType.String, _hsl.HSL_spkname1);
            // The gn_code delete runs first as its own command, and its row count is discarded.
            // The method returns only the count from the grade delete below, and the first delete
            // stays done even if the second removes nothing.
            Ddb.ExecuteNonQuery(_codeCommand);
            DbCommand _command = Ddb.GetSqlStringCommand(
                "DELETE FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = " + Ddb.BuildParameterName("pId"));
            Ddb.AddInParameter(_command, "pId", DbType.String, _EmployeeGradeID.ToString());
            return Ddb.ExecuteNonQuery(_command);

        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _EmployeeGradeID = (String)_envelope.GetMaster();
            Database Fdb = DatabaseFactory.CreateDatabase();
            DbCommand _command = Fdb.GetSqlStringCommand(
                "SELECT * FROM SETUP_EMPLOYEEGRADE WHERE EMPG_ID = " + Fdb.BuildParameterName("pId"));
            Fdb.AddInParameter(_command, "pId", DbType.String, _EmployeeGradeID);
            DataSet _fcds = Fdb.ExecuteDataSet(_command);

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_fcds);

            return _envl;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database Fdb = DatabaseFactory.CreateDatabase();
            // Lists every grade, sorted by EMPG_TITLE ascending.
            DataSet _fcds = Fdb.ExecuteDataSet(CommandType.Text, 
                "SELECT * FROM SETUP_EMPLOYEEGRADE ORDER BY EMPG_TITLE ASC");

            IEnvelope _envl = new Envelope();
            _envl.SetMaster(_fcds);

            return _envl;
        }
        #endregion
    }
}
