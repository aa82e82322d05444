/*
 * Links employees to teams in SETUP_MEMBERS, where each row pairs an employee id with a team id.
 * Each method opens the default database and runs one SQL text statement built with EscapeQuotes.
 * The joined selects add SETUP_TEAMS and SETUP_EMPLOYEE columns. Because these are inner joins, a
 * membership whose team or employee row is missing is left out. Results come back as a DataSet in
 * a new envelope's master. Activate and Deactivate throw NotSupportedException.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Member : IDBMember
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        public int Create(IEnvelope _envelope)
        {
            MemberSchema member = (MemberSchema)_envelope.GetMaster();

            // The values follow the table's column order: employee id, then team id.
            string QueryString = "INSERT INTO SETUP_MEMBERS VALUES ('" + EscapeQuotes(member.EmployeeId) + "','" + EscapeQuotes(member.TeamID) + "')";

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, QueryString);
        }

        /// <summary>
        /// This replaces OldEmployeeId with EmployeeId within one team, and the team id is only
        /// matched. Example: team T1 with old E1 and new E2 turns row (E1, T1) into (E2, T1).
        /// OldEmployeeId must be set, or nothing matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            MemberSchema member = (MemberSchema)_envelope.GetMaster();

            StringBuilder updateQueryString = new StringBuilder();
            updateQueryString.Append("UPDATE SETUP_MEMBERS SET ");
            updateQueryString.Append(" EMP_ID = '" + EscapeQuotes(member.EmployeeId) + "'");
           

            updateQueryString.Append(" WHERE TEAM_ID = '" + EscapeQuotes(member.TeamID) + "'AND EMP_ID='" + EscapeQuotes(member.OldEmployeeId) + "'");

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, updateQueryString.ToString());
        }

        public int Delete(IEnvelope _envelope)
        {
            MemberSchema member = (MemberSchema)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            // Only the one team and employee pair is removed. The employee's other team
            // memberships remain.
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_MEMBERS WHERE TEAM_ID = '" + EscapeQuotes(member.TeamID) + "' AND EMP_ID ='" + EscapeQuotes(member.EmployeeId) + "'");
        }

        /// <summary>
        /// Despite its variable name, the master is a team id. This returns every member of that
        /// team with team and employee columns, ordered by first name.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string memberId = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();

            string QueryString = @"SELECT * FROM SETUP_MEMBERS INNER JOIN SETUP_TEAMS ON SETUP_MEMBERS.TEAM_ID = SETUP_TEAMS.TEAM_ID INNER JOIN 
                     SETUP_EMPLOYEE on SETUP_MEMBERS.EMP_ID = SETUP_EMPLOYEE.EMP_ID WHERE SETUP_MEMBERS.TEAM_ID = '" + EscapeQuotes(memberId) + "'ORDER BY SETUP_EMPLOYEE.EMP_FIRSTNAME";


            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, QueryString);
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

        public IEnvelope SelectByEmployeeID(IEnvelope _envelope)
        {
            string employeeId = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();


            // This reads SETUP_MEMBERS alone, with no joins, and returns every team membership of
            // the employee.
            string QueryString = "SELECT * FROM SETUP_MEMBERS WHERE EMP_ID = '" + EscapeQuotes(employeeId) + "'";
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, QueryString);
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // _status has no effect, and rows come back in no set order.
            string QueryString = "SELECT * FROM SETUP_MEMBERS";
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, QueryString);
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

        #endregion
        public IEnvelope SelectAllByTables()
        {
            Database database = DatabaseFactory.CreateDatabase();
            string QueryString = @"SELECT * FROM SETUP_MEMBERS INNER JOIN SETUP_TEAMS ON SETUP_MEMBERS.TEAM_ID = SETUP_TEAMS.TEAM_ID INNER JOIN 
                     SETUP_EMPLOYEE on  SETUP_MEMBERS.EMP_ID = SETUP_EMPLOYEE.EMP_ID ";
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, QueryString);
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

   

        /// <summary>
        /// This removes the employee from every team at once and returns the number of memberships
        /// deleted.
        /// </summary>
        public int DeleteAll(IEnvelope _envelope)
        {
            
            string employeeID = (string)_envelope.GetMaster();
            Database database = DatabaseFactory.CreateDatabase();
            string queryString = "DELETE  FROM SETUP_MEMBERS WHERE EMP_ID='" + EscapeQuotes(employeeID) + "'";
            return database.ExecuteNonQuery(CommandType.Text, queryString);

        }

        public IEnvelope SelectAllByCriteria(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string CriteriaString = (string)_envelope.GetMaster();
            // The master string is appended unchanged as the WHERE condition, so it must be a
            // complete SQL condition. Columns present in more than one of the three joined tables
            // must be qualified, such as SETUP_MEMBERS.TEAM_ID = 'T1'. An empty string leaves a
            // bare WHERE, which the database rejects.
            string QueryString = @"SELECT * FROM SETUP_MEMBERS INNER JOIN SETUP_TEAMS ON SETUP_MEMBERS.TEAM_ID = SETUP_TEAMS.TEAM_ID INNER JOIN 
                     SETUP_EMPLOYEE on  SETUP_MEMBERS.EMP_ID = SETUP_EMPLOYEE.EMP_ID  WHERE " + CriteriaString.ToString();
            DataSet QueryResult = database.ExecuteDataSet(CommandType.Text, QueryString);
            IEnvelope Envelope = new Envelope();
            Envelope.SetMaster(QueryResult);
            return Envelope;
        }

        /// <summary>
        /// Convert.ToString maps null to an empty string, and each single quote is doubled so the
        /// value stays inside its literal.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
