/*
 * Reads report metadata from the SYS_RPT_ENTITY, SYS_RPT_PRIMARYKEY and SYS_RPT_FOREIGNKEY tables
 * and hands it back wrapped in an Envelope. Each query method opens the configured default
 * database through DatabaseFactory, runs one SELECT and stores the result as the envelope's
 * master, most often as a whole DataSet. Methods that take comma-separated lists pass them to
 * AddInListParameters, which adds one bound parameter per item to the command and returns the
 * placeholder text to splice into an IN clause. The class has no fields, so no state is kept
 * between calls.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using ICRUDOperations = TORSADEX.HR.HRIS.CORE.ICRUDOperations;
using IEnvelope = TORSADEX.HR.HRIS.CORE.IEnvelope;
using Envelope = TORSADEX.HR.HRIS.CORE.Envelope;
using RecordStatus = TORSADEX.HR.HRIS.CORE.RecordStatus;

namespace TORSADEX.HR.HRIS.CORESPONDENCE.DATA
{
  class Entities : IDBEntities, ICRUDOperations
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            return 0;
        }

        public int Update(IEnvelope _envelope)
        {
            return 0;
        }

        public int Delete(IEnvelope _envelope)
        {
            return 0;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The envelope's master must be a string holding the entity ID; any other type makes
            // this cast throw InvalidCastException.
            string entityID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SYS_RPT_ENTITY WHERE ENTITY_ID = @ENTITY_ID");
            database.AddInParameter(command, "@ENTITY_ID", DbType.String, entityID.ToString());
            DataSet dsResults = database.ExecuteDataSet(command);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string Command_Text = "SELECT * From SYS_RPT_ENTITY";
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, Command_Text);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        #endregion

        public IEnvelope GetExternalRefrences()
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Only rows whose ENTITY_TYPE equals 'External' are returned.
            string Command_Text = "SELECT * From SYS_RPT_ENTITY WHERE ENTITY_TYPE = 'External'";
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, Command_Text);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public IEnvelope GetByIDList(string IdList)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // An empty or whitespace-only list becomes "0", so the IN clause still gets one
            // parameter instead of reading IN (), which would not be valid SQL.
            IdList = IdList.Trim().Length == 0 ? "0" : IdList;
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SYS_RPT_ENTITY");
            // The command is first created with placeholder text so that AddInListParameters can
            // attach its parameters to it; this assignment then replaces the text, and the
            // parameters stay on the command. For "3, 7" the clause reads IN (@ID0,@ID1).
            command.CommandText = "SELECT * FROM SYS_RPT_ENTITY WHERE ENTITY_ID IN (" + AddInListParameters(database, command, "ID", IdList) + ")";
            DataSet dsResults = database.ExecuteDataSet(command);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public IEnvelope GetJoins(int FKEntityId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Matches rows where the entity is on either side of the foreign key, so joins in both
            // directions are returned.
            string Command_Text = "SELECT * From SYS_RPT_FOREIGNKEY WHERE SYS_RPT_FOREIGNKEY.Entity_IdFK = '" + FKEntityId + "' OR SYS_RPT_FOREIGNKEY.Entity_IdPK = '" + FKEntityId + "'";
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, Command_Text);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public IEnvelope GetPK(int EntityId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string Command_Text = "SELECT * From SYS_RPT_PRIMARYKEY WHERE ENTITY_ID = '" + EntityId +"'";
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, Command_Text);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public string GetNameByTitle(string Title)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet DS = new DataSet();
            // Both sides are lowercased and trimmed, so "  Employee " matches a stored title of
            // "employee". Only the first matching row is read, and an empty string comes back when
            // no row matches or its name is null.
            DbCommand command = database.GetSqlStringCommand("Select ENTITY_NAME from SYS_RPT_ENTITY where Lower(RTRIM(Ltrim(ENTITY_TITLE))) = @ENTITY_TITLE");
            database.AddInParameter(command, "@ENTITY_TITLE", DbType.String, Title.ToLower().Trim());
            DS = database.ExecuteDataSet(command);
            if (DS.Tables[0].Rows.Count > 0)
                return DS.Tables[0].Rows[0].IsNull("ENTITY_NAME") ? "" : DS.Tables[0].Rows[0][0].ToString();
            else
                return "";
        }

        public IEnvelope GetEntityByTitle(string Title)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet DS = new DataSet();
            IEnvelope recevingEnvelope = new Envelope();
            DbCommand command = database.GetSqlStringCommand("Select * from SYS_RPT_ENTITY");
            // Title may hold a comma-separated list. The whole string is lowercased before it is
            // split, so every item is compared in the same case as the column expression.
            command.CommandText = "Select * from SYS_RPT_ENTITY where Lower(RTRIM(Ltrim(ENTITY_TITLE))) in (" + AddInListParameters(database, command, "TITLE", Title.ToLower().Trim()) + ")";
            DS = database.ExecuteDataSet(command);
            recevingEnvelope.SetMaster(DS);
            return recevingEnvelope;
        }


        public IEnvelope GetFK(string IdList)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DbCommand command = database.GetSqlStringCommand("SELECT * From SYS_RPT_FOREIGNKEY");
            string idParams = AddInListParameters(database, command, "ID", IdList);
            // The same placeholder list appears in both IN lists, so only foreign keys whose two
            // ends both lie among the given entities are returned.
            command.CommandText = "  SELECT *     From SYS_RPT_FOREIGNKEY    WHERE SYS_RPT_FOREIGNKEY.Entity_IdFK IN ("+idParams+") And          SYS_RPT_FOREIGNKEY.Entity_IdPK IN ("+idParams+")";
            DataSet dsResults = database.ExecuteDataSet(command);
            IEnvelope recevingEnvelope = new Envelope();
            // Unlike the other methods, this one stores the first DataTable as the master, not the
            // DataSet. If no DataSet comes back, the envelope is returned with no master set.
            if(dsResults != null)
                recevingEnvelope.SetMaster(dsResults.Tables[0]);
            
            return recevingEnvelope;
        }

        public IEnvelope GetAllPrimaryEntities()
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Both conditions must hold: ENTITY_TYPE must contain "Primary", and ENTITY_ID must be
            // one of the two listed values.
            string Command_Text = "Select * from SYS_RPT_ENTITY where ENTITY_TYPE LIKE '%Primary%' and ENTITY_ID IN ('1','6')";
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, Command_Text);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        private static string AddInListParameters(Database database, DbCommand command, string prefix, string list)
        {
            string[] items = list.Split(',');
            string[] names = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                names[i] = "@" + prefix + i;
                database.AddInParameter(command, names[i], DbType.String, items[i].Trim().Trim('\'').Replace("''", "'").Trim());
            }
            return string.Join(",", names);
        }
    }
}
