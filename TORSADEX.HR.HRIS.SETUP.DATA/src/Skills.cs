/*
 * Reads and writes skill rows of SETUP_SKILLS. Each method opens its own connection through
 * DatabaseFactory.CreateDatabase and runs one SQL text statement built by concatenation. Create
 * and Update take a SkillsSchema from the envelope's master, while Delete and SelectByID take the
 * ID string itself; the write methods return the affected row count. Read methods return the
 * resulting DataSet as the master of a new Envelope. Text values go in as quoted literals with
 * each single quote doubled, so a title such as it's is sent as 'it''s'.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class Skills : IDBSkills, ICRUDOperations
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
        /// SkillsCode, SkillsTitle and SkillsDescription must not be null, because Replace is
        /// called on them directly; only SkillsID falls back to an empty string.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database _database = null;
            string sqlcommand = null;
            SkillsSchema _schema = (SkillsSchema)_envelope.GetMaster();

            // The INSERT names no columns, so the five values must stay in the table's column
            // order: ID, code, title, description, then the current company ID, which is appended
            // unquoted.
            sqlcommand = "INSERT INTO SETUP_SKILLS VALUES (";
            sqlcommand = sqlcommand + " '" + (_schema.SkillsID ?? string.Empty).Replace("'", "''") + "',";
            sqlcommand = sqlcommand + " '" + _schema.SkillsCode.Replace("'", "''") + "',";
            sqlcommand = sqlcommand + " '" + _schema.SkillsTitle.Replace("'", "''") + "',";
            sqlcommand = sqlcommand + " '" + _schema.SkillsDescription.Replace("'", "''") + "',";
            sqlcommand += Utilities.GetCurrentCompanyID() + ")";

            _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        /// <summary>
        /// Rewrites code, title and description of the row whose SKL_ID matches and leaves the
        /// company column as it was; an ID with no match changes nothing and returns 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database _database = null;
            string sqlcommand = null;
            SkillsSchema _schema = (SkillsSchema)_envelope.GetMaster();

            sqlcommand = "UPDATE SETUP_SKILLS SET ";
            sqlcommand = sqlcommand + " SKL_CODE = '" + _schema.SkillsCode.Replace("'", "''") + "',";
            sqlcommand += " SKL_TITLE = '" + _schema.SkillsTitle.Replace("'", "''") + "',";
            sqlcommand += " SKL_DESCRIPTION = '" + _schema.SkillsDescription.Replace("'", "''") + "'";
            sqlcommand += " WHERE SKL_ID = '" + (_schema.SkillsID ?? string.Empty).Replace("'", "''") + "'";

            _database = DatabaseFactory.CreateDatabase();

            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        public int Delete(IEnvelope _envelope)
        {
            Database _database = null;
            string sqlcommand = null;
            // The master here is the ID string itself, not a schema; any other master type fails
            // the cast, and a null master fails at ToString.
            string _id = (string)_envelope.GetMaster();

            _database = DatabaseFactory.CreateDatabase();
            sqlcommand = "DELETE FROM SETUP_SKILLS WHERE SKL_ID = '" + _id.ToString().Replace("'", "''") + "'";
            return _database.ExecuteNonQuery(CommandType.Text, sqlcommand);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _database = null;
            string sqlcommand = null;
            string _id = (string)_envelope.GetMaster();

            _database = DatabaseFactory.CreateDatabase();
            sqlcommand = "SELECT * FROM SETUP_SKILLS WHERE SKL_ID = '" + _id.ToString().Replace("'", "''") + "'";
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, sqlcommand);
            IEnvelope _env = new Envelope();
            // The master of the returned envelope is the whole DataSet, with the matching row, if
            // any, in its first table.
            _env.SetMaster(_ds);
            return _env;
        }

        /// <summary>
        /// Retrieves the description/purpose of a skill based on Skill ID
        /// </summary>
        /// <param name="SkillID">Skill ID</param>
        /// <returns>String</returns>
        public string SelectSkillDescriptionByID(string SkillID)
        {
            string _skilldesc = string.Empty;
            Database _database = DatabaseFactory.CreateDatabase();
            // Convert.ToString turns both a missing row (null) and a NULL description (DBNull)
            // into an empty string, so this never returns null.
            _skilldesc = System.Convert.ToString(
                            _database.ExecuteScalar(CommandType.Text, "SELECT SKL_DESCRIPTION FROM SETUP_SKILLS WHERE SKL_ID = '" + (SkillID ?? string.Empty).Replace("'", "''") + "'"));
            return _skilldesc;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = null;
            string sqlcommand = null;

            _database = DatabaseFactory.CreateDatabase();
            sqlcommand = "SELECT * FROM SETUP_SKILLS ORDER BY SKL_TITLE ASC";
            DataSet _ds = _database.ExecuteDataSet(CommandType.Text, sqlcommand);
            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);
            return _env;
        }

        #endregion
    }
}
