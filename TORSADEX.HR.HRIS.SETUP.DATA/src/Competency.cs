/*
 * Stores and reads competency records in SETUP_COMPETENCY through the Enterprise Library data
 * block. Write methods and lookups take their input from the envelope's master object. They build
 * SQL with numbered placeholders and pass it to CreateCommand, which swaps each placeholder for a
 * bound string parameter. Lookups wrap the resulting DataSet as the master of a new Envelope. The
 * class keeps no fields, so each call gets its own Database from the factory and calls can come in
 * any order.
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
    internal class Competency : IDBCompetency, ICRUDOperations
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
            CompetencySchema data = (CompetencySchema)_envelope.GetMaster();
            
            // The INSERT names no columns, so the seven bound values plus the company ID must
            // follow the table's column order exactly; reordering the arguments below shifts data
            // into the wrong columns.
            string sqlCommand = "INSERT INTO SETUP_COMPETENCY VALUES (";

            // The company ID is written into the SQL text as it is, not bound, so it needs no
            // placeholder and the seven arguments fill {0} to {6} in order.
            sqlCommand += " {0}," +
                          " {1}," +
                          " {2}," +
                          " {3}," +
                          " {4}," +
                          " {5}," +
                          " {6}," +
                           Utilities.GetCurrentCompanyID() + ")";

            Database db =
                DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.CompetencyID, data.CompetencyCode, data.CompetencyTitle, data.CompetencyNature, data.CompetencyRemarks, data.FunctionalAreaID, data.CompetencyLevel));

            return numRowsEffected;
        }

        public int Update(IEnvelope _envelope)
        {
            CompetencySchema data = (CompetencySchema)_envelope.GetMaster();
            
            string sqlCommand = "UPDATE SETUP_COMPETENCY SET ";

            sqlCommand += " CPT_CODE = {0}," +
                           " CPT_TITLE = {1}," +
                           " CPT_NATURE = {2}," +
                           " CPT_REMARKS  = {3}," +
                           " FNA_ID = {4}," +
                           " CPT_LEVEL = {5}" +
                 " WHERE CPT_ID = {6}";

            Database db =
                  DatabaseFactory.CreateDatabase();
            // CompetencyID goes last because it fills {6}, the WHERE key; the other six follow the
            // SET order.
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.CompetencyCode, data.CompetencyTitle, data.CompetencyNature, data.CompetencyRemarks, data.FunctionalAreaID, data.CompetencyLevel, data.CompetencyID));

            return numRowsEffected;
        }

        public int Delete(IEnvelope _envelope)
        {
            // The master here is the bare ID string rather than a schema; a null master makes the
            // ToString call below throw NullReferenceException.
            String _data = (String)_envelope.GetMaster();
            Database db =
            DatabaseFactory.CreateDatabase();

            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, "DELETE FROM SETUP_COMPETENCY WHERE CPT_ID = {0}", _data.ToString()));

            return numRowsEffected;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _data = (string)_envelope.GetMaster();

            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CreateCommand(db, "SELECT * FROM SETUP_COMPETENCY WHERE CPT_ID = {0}", _data.ToString()));

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_COMPETENCY ORDER BY CPT_TITLE ASC");

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        #endregion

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
                // Null values are bound as empty strings, so a missing field reaches the database
                // as '' rather than NULL.
                db.AddInParameter(command, "p" + i, DbType.String, values[i] ?? string.Empty);
            }
            return command;
        }
    }
}
