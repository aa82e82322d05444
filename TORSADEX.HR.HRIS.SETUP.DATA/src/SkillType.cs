/*
 * Creates, updates, deletes and reads skill types in SETUP_SKILLTYPE. Create and Update take a
 * SkillTypeSchema from the envelope master, while Delete and SelectByID expect the master to be
 * the bare ID string. Every statement with input values passes through CreateCommand, which binds
 * those values as string parameters.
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
    internal class SkillType : IDBSkillType, ICRUDOperations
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
            SkillTypeSchema data = (SkillTypeSchema)_envelope.GetMaster();
            // The INSERT has no column list, so ID, code, title and then the company ID must match
            // the table's column order. The company ID is written into the text, not bound.
            string sqlCommand = "INSERT INTO SETUP_SKILLTYPE VALUES (";

            sqlCommand += " {0}," +
                          " {1}," +
                          " {2}," +
                           Utilities.GetCurrentCompanyID() + ")";

            Database db =
                DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.SkillTypeID, data.SkillTypeCode, data.SkillTypeTitle));

            return numRowsEffected;
        }

        public int Update(IEnvelope _envelope)
        {
            SkillTypeSchema data = (SkillTypeSchema)_envelope.GetMaster();
            string sqlCommand = "UPDATE SETUP_SKILLTYPE SET ";

            sqlCommand += " STP_CODE = {0}," +
                           " STP_TITLE = {1} ";
            // SkillTypeID fills {2}, so it must stay third in the argument list below.
            sqlCommand += " WHERE STP_ID = {2}";

            Database db =
                  DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.SkillTypeCode, data.SkillTypeTitle, data.SkillTypeID));

            return numRowsEffected;
        }

        public int Delete(IEnvelope _envelope)
        {
            // A null master makes the ToString call below throw NullReferenceException.
            String _data = (String)_envelope.GetMaster();
            Database db =
            DatabaseFactory.CreateDatabase();

            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, "DELETE FROM SETUP_SKILLTYPE WHERE STP_ID = {0}", _data.ToString()));

            return numRowsEffected;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // As in Delete, the master must be the ID string; rows are matched on STP_ID.
            string _data = (string)_envelope.GetMaster();

            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CreateCommand(db, "SELECT * FROM SETUP_SKILLTYPE WHERE STP_ID = {0}", _data.ToString()));

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            // Returns every skill type row, sorted by title.
            DataSet ds =
                db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_SKILLTYPE ORDER BY STP_TITLE ASC");

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        #endregion

        /// <summary>
        /// Maps placeholder {i} to the provider's name for "p" + i and binds values[i] as a string.
        /// A null value becomes an empty string, and a placeholder with no matching value makes
        /// string.Format throw FormatException.
        /// </summary>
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
                db.AddInParameter(command, "p" + i, DbType.String, values[i] ?? string.Empty);
            }
            return command;
        }
    }
}
