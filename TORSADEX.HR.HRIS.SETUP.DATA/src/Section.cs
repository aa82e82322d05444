/*
 * Stores and reads section records in the SETUP_SECTION table through the Enterprise Library data
 * block. Each method opens a database from the default configuration and builds a SQL string with
 * provider-specific parameter names. It then binds values taken from the incoming envelope and
 * either runs a non-query that returns the affected row count, or puts the resulting DataSet in
 * the master slot of a new envelope. Inserts and updates read a SectionSchema from the envelope
 * master, while deletes and the ID and department lookups expect the master to hold a string key.
 * No state is kept between calls, so methods can be called in any order.
 */
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Section : IDBSection
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activating a section is not supported, so any call fails with NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Deactivating a section is not supported either, so any call fails with
        /// NotSupportedException.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new System.NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            SectionSchema _section = (SectionSchema)_envelope.GetMaster();
            string sqlCmd;

            Database _db = DatabaseFactory.CreateDatabase();

            // The insert names no columns, so the four bound values followed by the company ID
            // must match the table's column order exactly.
            sqlCmd = "INSERT INTO SETUP_SECTION VALUES (";

            sqlCmd = sqlCmd + " " + _db.BuildParameterName("SEC_ID") + ",";
            sqlCmd = sqlCmd + " " + _db.BuildParameterName("DPT_ID") + ",";
            sqlCmd = sqlCmd + " " + _db.BuildParameterName("SEC_CODE") + ",";
            sqlCmd = sqlCmd + " " + _db.BuildParameterName("SEC_TITLE") + ",";
            // The current company ID is appended as literal SQL text rather than bound as a
            // parameter, and the closing parenthesis ends the value list.
            sqlCmd = sqlCmd + Utilities.GetCurrentCompanyID() + ")";

            DbCommand _cmd = _db.GetSqlStringCommand(sqlCmd);
            _db.AddInParameter(_cmd, "SEC_ID", DbType.String, _section.SectionID);
            _db.AddInParameter(_cmd, "DPT_ID", DbType.String, _section.DepartmentID);
            _db.AddInParameter(_cmd, "SEC_CODE", DbType.String, _section.SectionCode);
            _db.AddInParameter(_cmd, "SEC_TITLE", DbType.String, _section.SectionTitle);

            // Returns the affected row count from ExecuteNonQuery, which is 1 when the single row
            // is inserted.
            return _db.ExecuteNonQuery(_cmd);
        }

        public int Update(IEnvelope _envelope)
        {
            SectionSchema _section = (SectionSchema)_envelope.GetMaster();
            string sqlCmd;

            Database _db = DatabaseFactory.CreateDatabase();

            sqlCmd = "UPDATE SETUP_SECTION SET ";
            sqlCmd = sqlCmd + " SEC_CODE = " + _db.BuildParameterName("SEC_CODE") + ",";
            sqlCmd = sqlCmd + " DPT_ID = " + _db.BuildParameterName("DPT_ID") + ",";
            sqlCmd = sqlCmd + " SEC_TITLE = " + _db.BuildParameterName("SEC_TITLE") + " ";
            // Only the code, department and title are changed; SEC_ID picks the row, so an unknown
            // ID changes nothing and 0 is returned.
            sqlCmd = sqlCmd + " WHERE SEC_ID = " + _db.BuildParameterName("SEC_ID");

            DbCommand _cmd = _db.GetSqlStringCommand(sqlCmd);
            _db.AddInParameter(_cmd, "SEC_CODE", DbType.String, _section.SectionCode);
            _db.AddInParameter(_cmd, "DPT_ID", DbType.String, _section.DepartmentID);
            _db.AddInParameter(_cmd, "SEC_TITLE", DbType.String, _section.SectionTitle);
            _db.AddInParameter(_cmd, "SEC_ID", DbType.String, _section.SectionID);

            return _db.ExecuteNonQuery(_cmd);
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master holds the section ID string. The detail carries a sync-log schema whose
            // HSL_spkname1 value keys the related gn_code rows.
            string _id = (string)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();
            HRMSSynlogSchema _hrms =(HRMSSynlogSchema) _envelope.GetDetail();
            // The gn_code rows are deleted first, in their own command, and that row count is
            // discarded; only the section delete's count is returned.
            DbCommand _codeCmd = _db.GetSqlStringCommand("DELETE FROM gn_code Where cd_scode =" + _db.BuildParameterName("CD_SCODE"));
            _db.AddInParameter(_codeCmd, "CD_SCODE", DbType.String, _hrms.HSL_spkname1);
            _db.ExecuteNonQuery(_codeCmd);

            DbCommand _cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_SECTION WHERE SEC_ID = " + _db.BuildParameterName("SEC_ID"));
            _db.AddInParameter(_cmd, "SEC_ID", DbType.String, _id);
            return _db.ExecuteNonQuery(_cmd);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_SECTION WHERE SEC_ID = " + _db.BuildParameterName("SEC_ID"));
            _db.AddInParameter(_cmd, "SEC_ID", DbType.String, _id);
            // The result, whether one row or none, is returned unchanged as a DataSet in the
            // master of a new envelope.
            DataSet _dSet = _db.ExecuteDataSet(_cmd);

            IEnvelope retValue = new Envelope();
            retValue.SetMaster(_dSet);

            return retValue;
        }


        public IEnvelope SelectByDepartmentID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();

            Database _db = DatabaseFactory.CreateDatabase();
            // Matches every section belonging to the given department ID, which may yield zero,
            // one or many rows.
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_SECTION WHERE DPT_ID = " + _db.BuildParameterName("DPT_ID"));
            _db.AddInParameter(_cmd, "DPT_ID", DbType.String, _id);
            DataSet _dSet = _db.ExecuteDataSet(_cmd);

            IEnvelope retValue = new Envelope();
            retValue.SetMaster(_dSet);

            return retValue;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // The left outer join keeps sections whose department is missing, so their Department
            // column is null. Rows are sorted by section title in ascending order.
            DataSet _dSet = _db.ExecuteDataSet(CommandType.Text,
                    "SELECT SEC_ID,SEC_CODE,SEC_TITLE, SETUP_SECTION.dpt_id,(dpt_title) as Department FROM SETUP_SECTION LEFT OUTER join setup_department " +
                    "ON SETUP_SECTION.DPT_ID = setup_department.DPt_ID " +
                    " ORDER BY SEC_TITLE ASC");

            IEnvelope retValue = new Envelope();
            retValue.SetMaster(_dSet);

            return retValue;
        }


        public IEnvelope SelectSecByCpyID(IEnvelope _envelope)
        {
            // Unlike the other lookups, this one takes the company key from the envelope's ID
            // property rather than from its master.
            string _id = _envelope.ID;

            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_SECTION WHERE CPY_ID = " + _db.BuildParameterName("CPY_ID"));
            _db.AddInParameter(_cmd, "CPY_ID", DbType.String, _id);
            DataSet _dSet = _db.ExecuteDataSet(_cmd);

            IEnvelope retValue = new Envelope();
            retValue.SetMaster(_dSet);

            return retValue;
        }
        #endregion
    }
}
