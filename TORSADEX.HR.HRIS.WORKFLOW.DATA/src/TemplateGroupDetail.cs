/*
 * Keeps the rows of SETUP_TEMP_GROUP_DETAIL, each tying a group ID and a sequence number to a
 * template ID, and looks them up by group. As in the other classes of this layer, each call makes
 * a fresh Database, runs one command and wraps any DataSet in a new Envelope master. Update
 * identifies a row by group ID plus TEMPGRP_SEQ_NO, and SelectMaxSeqNo reads the highest number in
 * use for a group. The deletes work on a whole group at once, not on one sequence number.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DF = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    internal class TemplateGroupDetail : TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBTemplateGroupDetail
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
            TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema)_envelope.GetMaster();
            
            // No column list is given, so the values must stay in table order: group ID, sequence
            // number, template ID (bound through a parameter named @EMP_ID), company ID.
            string sqlCmd = "INSERT INTO SETUP_TEMP_GROUP_DETAIL VALUES (";
            sqlCmd = sqlCmd + " @EMPGRP_ID,";
            // The sequence number is written into the SQL as plain text; SelectMaxSeqNo returns
            // the highest number already used for the group.
            sqlCmd = sqlCmd + " " + _schema.EmpGroupSeqNo + ",";
            sqlCmd = sqlCmd + " @EMP_ID,";
            sqlCmd = sqlCmd + TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ")";

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand(sqlCmd);
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, ToParameterValue(_schema.EmpGroupID));
            _db.AddInParameter(_cmd, "@EMP_ID", DbType.String, ToParameterValue(_schema.TemplateID));
            return _db.ExecuteNonQuery(_cmd);
        }

        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema)_envelope.GetMaster();

            // Sets TMP_ID to the template ID on the row picked by group ID and sequence number; 0
            // is returned when no row has that pair.
            string sqlCmd = "UPDATE SETUP_TEMP_GROUP_DETAIL SET ";
            sqlCmd = sqlCmd + " TMP_ID = @EMP_ID";
            sqlCmd = sqlCmd + " WHERE EMPGRP_ID = @EMPGRP_ID" + " AND TEMPGRP_SEQ_NO = " + _schema.EmpGroupSeqNo;

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand(sqlCmd);
            _db.AddInParameter(_cmd, "@EMP_ID", DbType.String, ToParameterValue(_schema.TemplateID));
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, ToParameterValue(_schema.EmpGroupID));
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Removes every detail row of the group, all sequence numbers at once. It reads the group
        /// ID from the master, while DeleteById reads it from the envelope detail.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = @EMPGRP_ID");
            // A null EmpGroupID throws NullReferenceException here, because ToString is called
            // directly rather than through ToParameterValue.
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, _schema.EmpGroupID.ToString());
            return _db.ExecuteNonQuery(_cmd);
        }

        public int DeleteById(IEnvelope _envelope)
        {
            // Uses GetDetail, not GetMaster, so the caller must put the schema in the envelope's
            // detail slot.
            TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.TemplateGroupDetailSchema)_envelope.GetDetail();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = @EMPGRP_ID");
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, _schema.EmpGroupID.ToString());
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// The master is the group ID string; returns all detail rows of that group.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _schema = (string)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID = @EMPGRP_ID");
            _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, _schema.ToString());
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectEmpByID(string _empGroupId)
        {
            Database _db = DF.CreateDatabase();
            string[] _ids = (_empGroupId ?? string.Empty).Split(',');
            string _inList = string.Empty;
            for (int i = 0; i < _ids.Length; i++)
            {
                if (i > 0)
                    _inList += ",";
                _inList += "@EMPGRP_ID" + i;
            }
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID In(" + _inList + ")");
            for (int i = 0; i < _ids.Length; i++)
                _db.AddInParameter(_cmd, "@EMPGRP_ID" + i, DbType.String, ToInListValue(_ids[i]));
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);
            return _result;
        }

        /// <summary>
        /// Rows come back ordered by group ID, so the rows of one group are next to each other.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database _db = DF.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_TEMP_GROUP_DETAIL ORDER BY EMPGRP_ID ASC");
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);

            return _result;
        }

        #endregion

        /// <summary>
        /// MAX over no rows still returns one row holding NULL; that arrives as DBNull.Value and
        /// maps to 0. A group with sequence numbers 1, 2 and 5 returns 5.
        /// </summary>
        public int SelectMaxSeqNo(String _id)
       {
           Database _db = DF.CreateDatabase();
           DbCommand _cmd = _db.GetSqlStringCommand("SELECT Max(TEMPGRP_SEQ_NO) AS MAXSEQUENCE FROM SETUP_TEMP_GROUP_DETAIL WHERE EMPGRP_ID=@EMPGRP_ID");
           _db.AddInParameter(_cmd, "@EMPGRP_ID", DbType.String, ToParameterValue(_id));
           object result = _db.ExecuteScalar(_cmd);
           if (result != System.DBNull.Value)
               return Convert.ToInt32(result);
           else
               return 0;
       }

        /// <summary>
        /// Returns true when the employee ID appears in a detail row whose group is the admin group
        /// (tag 1) of type 'Performance'.
        /// </summary>
        public  bool IsPerformanceAdminGroup(string EmployeeId) {
            Database _database = DF.CreateDatabase();

            string sql = @" Select * from SETUP_TEMP_GROUP_DETAIL
                             WHERE EMPGRP_ID =(Select EMPGRP_ID from SETUP_EMP_GROUP
                             WHERE EMPGRP_GROUP_TYPE='Performance' and empgrp_admin_tag=1)
                             AND EMP_ID =@EMP_ID";
            DbCommand _cmd = _database.GetSqlStringCommand(sql);
            _database.AddInParameter(_cmd, "@EMP_ID", DbType.String, ToParameterValue(EmployeeId));
            DataSet _resultSet = _database.ExecuteDataSet(_cmd);

            // The table-count check covers a DataSet that came back with no tables; that case and
            // an empty table both return false.
            if (_resultSet.Tables.Count > 0)
            {
                return _resultSet.Tables[0].Rows.Count > 0 ? true : false;
              
                
            }
            else {
                return false;
            }

        }

        private static string ToParameterValue(object _value)
        {
            return _value == null ? string.Empty : _value.ToString();
        }

        /// <summary>
        /// Trims the item and, when it is wrapped in single quotes, strips that one pair and turns
        /// doubled quotes back into single ones, so 'Men''s' becomes Men's. The length check leaves
        /// a lone quote character as it is.
        /// </summary>
        private static string ToInListValue(string _item)
        {
            string _value = _item.Trim();
            if (_value.Length >= 2 && _value.StartsWith("'") && _value.EndsWith("'"))
                _value = _value.Substring(1, _value.Length - 2).Replace("''", "'");
            return _value;
        }
    }
}
