/*
 * Keeps an employee's skill rows in the SETUP_EMP_SKILLS table and reads them back. Each method
 * gets the default database from DatabaseFactory.CreateDatabase, builds SQL text with values
 * placed inside quoted literals through SqlText, and runs it. Write methods take an envelope whose
 * master is an EmployeeSkillsSchema and return the affected row count. Read methods wrap the
 * resulting DataSet as the master of a new Envelope. A row is identified by employee id plus
 * sequence number, and SelectMaxSequenceNumber reports the highest sequence number in use for an
 * employee.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data.Common;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class EmployeeSkills : IDBEmpSkills
    {
        /// <summary>
        /// Always throws NotSupportedException, so skill rows have no active or inactive state to
        /// switch.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the value to a string and doubles each single quote so it fits inside a quoted
        /// SQL literal; for example, O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICRUDOperations Members

        public int Create(HRIS.CORE.IEnvelope _envelope)
        {

            EmployeeSkillsSchema _Master = (EmployeeSkillsSchema)_envelope.GetMaster();
            System.Text.StringBuilder sbSqlCommand = new System.Text.StringBuilder();
            // No column list is given, so the five values must match the table's column order:
            // employee id, sequence number, level, skill id, skill type id.
            sbSqlCommand.Append("INSERT INTO SETUP_EMP_SKILLS VALUES (");
            sbSqlCommand.Append(" '" + SqlText(_Master.EmployeeID) + "',");
            // The sequence number goes in unquoted as a numeric literal.
            sbSqlCommand.Append(_Master.SequenceNumber + ",");            
            sbSqlCommand.Append(" '" + SqlText(_Master.SkillLevel) + "',");
            sbSqlCommand.Append(" '" + SqlText(_Master.SkillId) + "',");
            sbSqlCommand.Append(" '" + SqlText(_Master.SkillTypeId) + "')");
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, sbSqlCommand.ToString());
        }


        public int Update(HRIS.CORE.IEnvelope _envelope)
        {
            
            EmployeeSkillsSchema _Master = (EmployeeSkillsSchema)_envelope.GetMaster();
            System.Text.StringBuilder sbSqlCommand = new System.Text.StringBuilder();
            // Only the level and skill id change; the skill type id written by Create is left as
            // it was.
            sbSqlCommand.Append("UPDATE SETUP_EMP_SKILLS SET ");
            sbSqlCommand.Append(" ESK_LEVEL = '" + SqlText(_Master.SkillLevel) + "',");
            sbSqlCommand.Append(" SKL_ID = '" + SqlText(_Master.SkillId) + "'");
            // Employee id and sequence number together select exactly the one row to update.
            sbSqlCommand.Append(" WHERE EMP_ID ='" + SqlText(_Master.EmployeeID) + "' AND ESK_SEQUENCENO=" + _Master.SequenceNumber);
            Database _db = DatabaseFactory.CreateDatabase();
            return _db.ExecuteNonQuery(CommandType.Text, sbSqlCommand.ToString());
        }

        public int Delete(HRIS.CORE.IEnvelope _envelope)
        {
            
            EmployeeSkillsSchema _Master = (EmployeeSkillsSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            // Removes only the row matching both the employee and the sequence number.
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_SKILLS WHERE EMP_ID = '" + SqlText(_Master.EmployeeID) + "' AND ESK_SEQUENCENO=" + _Master.SequenceNumber);
        }


        public int DeleteAll(IEnvelope _envelope)
        {
            EmployeeSkillsSchema _Master = (EmployeeSkillsSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            // Matches on employee id alone, so every skill row for that employee is removed.
            return _db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EMP_SKILLS WHERE EMP_ID = '" + SqlText(_Master.EmployeeID)+"'");
        }

        public HRIS.CORE.IEnvelope SelectByID(HRIS.CORE.IEnvelope _envelope)
        {
            
            // Unlike the write methods, this expects the master to be the employee id string; an
            // EmployeeSkillsSchema master makes the cast throw InvalidCastException.
            string _masterid = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            string Query = "SELECT * FROM SETUP_EMP_SKILLS where EMP_ID = '" + SqlText(_masterid) + "'";
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, Query);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);

            return _envelope1;
        }

        public HRIS.CORE.IEnvelope SelectAll(HRIS.CORE.RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // Returns every row in the table; _status plays no part in the query.
            string sql = "SELECT * FROM SETUP_EMP_SKILLS ";
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, sql);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);
            return _envelope1;
        }


        public IEnvelope SelectByEmployeeId(string employeeId)
        {
           
            Database _db = DatabaseFactory.CreateDatabase();

            // Inner joins to SETUP_SKILLS and SETUP_SKILLTYPE, so a row whose skill or skill type
            // has no match is left out. The aliases SID and SKID rename the employee id and
            // sequence number columns.
            string Query = "SELECT SETUP_EMP_SKILLS.EMP_ID AS SID,SETUP_EMP_SKILLS.ESK_SEQUENCENO AS SKID,SETUP_EMP_SKILLS.SKL_ID,SETUP_EMP_SKILLS.STP_ID,SETUP_SKILLS.SKL_CODE,SETUP_SKILLS.SKL_TITLE,SETUP_SKILLS.SKL_DESCRIPTION,SETUP_SKILLTYPE.STP_CODE,SETUP_SKILLTYPE.STP_TITLE FROM SETUP_EMP_SKILLS INNER JOIN SETUP_SKILLS ON SETUP_EMP_SKILLS.SKL_ID = SETUP_SKILLS.SKL_ID INNER JOIN SETUP_SKILLTYPE ON SETUP_EMP_SKILLS.STP_ID = SETUP_SKILLTYPE.STP_ID WHERE EMP_ID='" + SqlText(employeeId.ToString()) + "'";
            
            DataSet _result = _db.ExecuteDataSet(CommandType.Text, Query);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);

            return _envelope1;
        }

        public IEnvelope SelectSkilsByEmployeeId(string employeeId)
        {
           
            Database _db = DatabaseFactory.CreateDatabase();

            // Joins only SETUP_SKILLS, so the type code and title are absent, but ESK_LEVEL is
            // included.
            string Query = "SELECT SETUP_EMP_SKILLS.EMP_ID AS SID,SETUP_EMP_SKILLS.ESK_SEQUENCENO AS SKID,SETUP_EMP_SKILLS.SKL_ID,SETUP_EMP_SKILLS.ESK_LEVEL,SETUP_EMP_SKILLS.STP_ID,SETUP_SKILLS.SKL_CODE,SETUP_SKILLS.SKL_TITLE,SETUP_SKILLS.SKL_DESCRIPTION FROM SETUP_EMP_SKILLS INNER JOIN SETUP_SKILLS ON SETUP_EMP_SKILLS.SKL_ID = SETUP_SKILLS.SKL_ID WHERE EMP_ID='" + SqlText(employeeId.ToString()) + "'";

            DataSet _result = _db.ExecuteDataSet(CommandType.Text, Query);
            IEnvelope _envelope1 = new Envelope();
            _envelope1.SetMaster(_result);

            return _envelope1;
        }


        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            object result = _db.ExecuteScalar(CommandType.Text, "SELECT MAX(ESK_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_SKILLS WHERE EMP_ID='" + SqlText(employeeId.ToString()) + "'");
            // MAX over no rows yields NULL, which arrives as DBNull, so an employee without skills
            // gives 0. For sequence numbers 1, 2 and 5 the result is 5.
            if (result != DBNull.Value)
            { return Convert.ToInt32(result); }
            else {
                return 0;
            }
        }
        #endregion
    }
}
