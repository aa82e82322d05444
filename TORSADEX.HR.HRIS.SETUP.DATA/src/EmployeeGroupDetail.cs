/*
 * Maintains employee membership in employee groups, held in SETUP_EMP_GROUP_DETAIL as one row per
 * group ID and sequence number. Write methods take an EmployeeGroupDetailSchema from the envelope.
 * SelectMaxSeqNo reports the highest sequence number used in a group. The two admin checks join
 * against SETUP_EMP_GROUP to test whether an employee belongs to an admin group of a given type.
 * SelectEmpByID accepts a comma-separated ID list, splits it with SplitIdList and binds one
 * parameter per ID. The sequence number and company ID are written into the SQL text; all other
 * values are bound through CreateCommand.
 */
#region Using
using System;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
#endregion
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class EmployeeGroupDetail : IDBEmployeeGroupDetail, ICRUDOperations
    {
        #region ICRUDList Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            EmployeeGroupDetailSchema data = (EmployeeGroupDetailSchema)_envelope.GetMaster();
            
            string sqlCommand = "INSERT INTO SETUP_EMP_GROUP_DETAIL VALUES (";

            // This is a positional INSERT, so group ID, sequence number, employee ID and company
            // ID must match the table's column order. Only the group and the employee are bound,
            // as {0} and {1}.
            sqlCommand += " {0}," +
                          " " + data.EmpGroupSeqNo + "," +
                          " {1}," +
                           Utilities.GetCurrentCompanyID() + ")";

            Database db =
                DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.EmpGroupID, data.EmployeeID));

            return numRowsEffected;
        }

        public int Update(IEnvelope _envelope)
        {
            EmployeeGroupDetailSchema data = (EmployeeGroupDetailSchema)_envelope.GetMaster();
            
            string sqlCommand = "UPDATE SETUP_EMP_GROUP_DETAIL SET ";

            // The row is located by group ID and sequence number, and only its employee is
            // replaced.
            sqlCommand += " EMP_ID = {0}" +
                 " WHERE EMPGRP_ID = {1} AND EMPGRP_SEQ_NO = " + data.EmpGroupSeqNo;

            Database db =
                  DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.EmployeeID, data.EmpGroupID));

            return numRowsEffected;
        }

        public int Delete(IEnvelope _envelope)
        {
            EmployeeGroupDetailSchema _data = (EmployeeGroupDetailSchema)_envelope.GetMaster();
            Database db =
            DatabaseFactory.CreateDatabase();

            // Matches on the group ID alone, so all members of the group are removed, not a single
            // row.
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, "DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID = {0}", _data.EmpGroupID.ToString()));

            return numRowsEffected;
        }
        public int DeleteById(IEnvelope _envelope)
        {
            // Runs the same statement as Delete, but reads the schema from the envelope's detail
            // slot instead of the master.
            EmployeeGroupDetailSchema _data = (EmployeeGroupDetailSchema)_envelope.GetDetail();
            Database db =
            DatabaseFactory.CreateDatabase();

            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, "DELETE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID = {0}", _data.EmpGroupID.ToString()));

            return numRowsEffected;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _data = (string)_envelope.GetMaster();

            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CreateCommand(db, "SELECT * FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID = {0}", _data.ToString()));

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }
        public IEnvelope SelectEmpByID(string _empGroupId)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            // Example: "'G1', 'G2'" splits into G1 and G2 and gets placeholders {0},{1}, so it
            // runs as IN(@p0,@p1) on SQL Server. A null or empty list gives one empty-string ID,
            // which matches only rows whose group ID is ''.
            string[] ids = SplitIdList(_empGroupId);
            string[] placeholders = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                placeholders[i] = "{" + i + "}";
            }

            DataSet ds =
                db.ExecuteDataSet(CreateCommand(db, "SELECT * FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID In(" + string.Join(",", placeholders) + ")", ids));

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_GROUP_DETAIL ORDER BY EMPGRP_ID ASC");

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        public int SelectMaxSeqNo(string _id)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            // MAX over no rows yields NULL, which ExecuteScalar returns as DBNull, so an empty or
            // unknown group reports 0.
            object _maxSeq = db.ExecuteScalar(CreateCommand(db, "SELECT Max(EMPGRP_SEQ_NO) AS MAXSEQUENCE FROM SETUP_EMP_GROUP_DETAIL WHERE EMPGRP_ID={0}", _id));

            if (_maxSeq != System.DBNull.Value)
            {
                return System.Convert.ToInt32(_maxSeq);
            }
            else
            {
                return 0;
            }
        }
     /// <summary>
     /// Returns true when the employee appears in the group whose type is 'Performance' and whose
     /// admin tag is 1. An empty result, or no table at all, gives false.
     /// </summary>
     public bool IsPerformanceAdminGroup(string EmployeeId)
        {
            Database db =
              DatabaseFactory.CreateDatabase();
            string cmdstr = @" Select * from SETUP_EMP_GROUP_DETAIL
                             WHERE EMPGRP_ID =(Select EMPGRP_ID from SETUP_EMP_GROUP
                             WHERE EMPGRP_GROUP_TYPE='Performance' and empgrp_admin_tag=1)
                             AND EMP_ID ={0}";
            
            DataSet ds = db.ExecuteDataSet(CreateCommand(db, cmdstr, EmployeeId));
           if(ds.Tables.Count >0)
            { 
               if (ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
           else
           {
               return false;
           }
        }
        /// <summary>
        /// Makes the same check as IsPerformanceAdminGroup, against the 'General' admin group.
        /// </summary>
        public bool IsGeneralAdminGroup(string EmployeeId)
        {
            Database db =
              DatabaseFactory.CreateDatabase();
            string cmdstr = @" Select * from SETUP_EMP_GROUP_DETAIL
                             WHERE EMPGRP_ID =(Select EMPGRP_ID from SETUP_EMP_GROUP
                             WHERE EMPGRP_GROUP_TYPE='General' and empgrp_admin_tag=1)
                             AND EMP_ID ={0}";

            DataSet ds = db.ExecuteDataSet(CreateCommand(db, cmdstr, EmployeeId));
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Splits on commas and trims each item. When an item is wrapped in single quotes, the
        /// quotes are stripped and doubled quotes become one, so "'A''B'" becomes A'B. A lone "'"
        /// is kept as it is because it is shorter than two characters, and empty items between
        /// commas stay as empty strings.
        /// </summary>
        private static string[] SplitIdList(string list)
        {
            string[] items = (list ?? string.Empty).Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items[i] = item;
            }
            return items;
        }

        private static DbCommand CreateCommand(Database db, string sqlCommand, params string[] values)
        {
            object[] names = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = db.BuildParameterName("p" + i);
            }
            DbCommand command = db.GetSqlStringCommand(string.Format(sqlCommand, names));
            for (int i = 0; i < values.Length; i++)
            {
                // Null becomes an empty string, and every value is typed as a string, whatever the
                // column type.
                db.AddInParameter(command, "p" + i, DbType.String, values[i] ?? string.Empty);
            }
            return command;
        }
    }
}
