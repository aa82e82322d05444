/*
 * Reads and writes team records in the SETUP_TEAMS table through the Enterprise Library data
 * block. Each method gets the default configured database and runs one SQL text command built by
 * string concatenation. Write methods return the affected row count, and read methods wrap the
 * resulting DataSet as the master of a new Envelope. Callers pass either a TeamSchema or a plain
 * string as the envelope master, depending on the method, and the cast fails if the wrong type is
 * supplied.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// CRUD Operations for Team
    /// </summary>
    class Team : IDBTeam, ICRUDOperations
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Function to create team
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            TeamSchema teamSchema = (TeamSchema)_envelope.GetMaster();
            string Statement = "INSERT INTO SETUP_TEAMS VALUES (";
            // Single quotes are doubled so each value stays inside its SQL string literal, e.g. a
            // name O'Neil is written as 'O''Neil'. A null ID becomes an empty string, but a null
            // TeamCode or Name throws here.
            Statement = Statement + " '" + (teamSchema.ID ?? "").Replace("'", "''") + "',";
            Statement = Statement + " '" + teamSchema.TeamCode.Replace("'", "''") + "',";
            Statement = Statement + " '" + teamSchema.Name.Replace("'", "''") + "',";
            // The INSERT names no columns, so the values must match the table's column order: ID,
            // code, name, then the company ID, which is appended without quotes.
            Statement = Statement + Utilities.GetCurrentCompanyID() + ")";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, Statement);
        }

        /// <summary>
        /// Function to Update Team
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            TeamSchema teamSchema = (TeamSchema)_envelope.GetMaster();

            string Statement = "UPDATE SETUP_TEAMS SET ";
            Statement = Statement + " TEAM_CODE = '" + teamSchema.TeamCode.Replace("'", "''") + "',";
            Statement = Statement + " TEAM_NAME = '" + teamSchema.Name.Replace("'", "''") + "'";
            // Only code and name are changed; the row is matched on TEAM_ID, so an unknown ID
            // updates nothing and returns 0.
            Statement = Statement + " WHERE TEAM_ID = '" + (teamSchema.ID ?? "").Replace("'", "''") + "'";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, Statement);
        }

        /// <summary>
        /// Function to Delete Team
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // Here the envelope master is the team ID string rather than a TeamSchema; a null ID
            // throws before any command runs.
            string ID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_TEAMS WHERE TEAM_ID = '" + ID.ToString().Replace("'", "''") + "'");
        }

        /// <summary>
        /// Function to get Specific Team
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string ID = (string)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            // The DataSet holds zero or one matching team rows; callers read the first table of
            // the returned envelope's master.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_TEAMS WHERE TEAM_ID = '" + ID.ToString().Replace("'", "''") + "'");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
        }

        /// <summary>
        /// Function to get All Teams
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Rows come back sorted by team name, ascending.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_TEAMS ORDER BY TEAM_NAME ASC");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
        }



        /// <summary>
        /// Function to get Max ID.
        /// </summary>
        /// <returns></returns>
        public int SelectMaxID()
        {
            Database db = DatabaseFactory.CreateDatabase();
            object obj = 0;
            obj = db.ExecuteScalar(CommandType.Text, "Select MAX(TEAM_ID) from SETUP_TEAMS ");
            // MAX over an empty table yields NULL, returned as DBNull, so an empty table gives 0
            // here.
            if (obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else
                return 0;
        }

        /// <summary>
        /// Function to get Team with their members
        /// </summary>
        /// <returns></returns>
        public IEnvelope SelectAllByTables()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The left outer joins give one row per team and member pair, and a team with no
            // members still appears once with null member and employee columns.
            string SelectStatement = @"SELECT * FROM SETUP_TEAMS LEFT OUTER JOIN SETUP_MEMBERS ON SETUP_TEAMS.TEAM_ID = SETUP_MEMBERS.TEAM_ID 
                    LEFT OUTER JOIN SETUP_EMPLOYEE ON SETUP_MEMBERS.EMP_ID = SETUP_EMPLOYEE.EMP_ID";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, SelectStatement);
            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
        }

        /// <summary>
        /// Function to get Team with their members by Criteria
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public IEnvelope SelectAllByCriteria(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string _criteria = (string)_envelope.GetMaster();
            // The criteria string is appended unchanged after WHERE, so the caller must pass a
            // complete SQL condition that is valid against the joined SETUP_TEAMS, SETUP_MEMBERS
            // and SETUP_EMPLOYEE columns.
            string SelectStatement = @"SELECT * FROM SETUP_TEAMS LEFT OUTER JOIN SETUP_MEMBERS ON SETUP_TEAMS.TEAM_ID = SETUP_MEMBERS.TEAM_ID LEFT OUTER JOIN 
                     SETUP_EMPLOYEE ON SETUP_MEMBERS.EMP_ID = SETUP_EMPLOYEE.EMP_ID WHERE " + _criteria.ToString();

            DataSet ds = db.ExecuteDataSet(CommandType.Text, SelectStatement);
            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(ds);
            return returnEnvelope; 
        }
    }
}
