/*
 * Reads default report attribute rows from SYS_RPT_DEFAULTAAT through the Enterprise Library data
 * block, and returns each result as a DataSet placed in the master slot of a new Envelope. Lookups
 * by attribute ID or entity ID take their key from the incoming envelope's master, which must be a
 * string, and bind it as a parameter. The other queries take plain arguments. Every method opens
 * the default configured database on its own, so calls share no state and can run in any order.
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
    class DefaultAttributes : IDBDefaultAttributes,ICRUDOperations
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
            // The cast throws InvalidCastException for a master that is not a string. A null
            // master passes the cast but then fails with NullReferenceException at the ToString
            // call below.
            string AttributeTypeID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            // SELECT * returns every column, so callers read the DataSet by column name. An
            // unknown ID gives a table with no rows rather than an error.
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SYS_RPT_DEFAULTAAT WHERE AAT_ID = @AAT_ID");
            database.AddInParameter(command, "@AAT_ID", DbType.String, AttributeTypeID.ToString());
            DataSet dsResults = database.ExecuteDataSet(command);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string Command_Text = "SELECT * From SYS_RPT_DEFAULTAAT";
            DataSet dsResults = database.ExecuteDataSet(CommandType.Text, Command_Text);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        #endregion


        public IEnvelope GetAttributesByEntityID(IEnvelope _envelope)
        {
            string EntityID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            // Only rows whose AAT_VISIBLE is the string '1' come back, so hidden attributes of the
            // entity are left out.
            DbCommand command = database.GetSqlStringCommand("SELECT * FROM SYS_RPT_DEFAULTAAT WHERE ENTITY_ID = @ENTITY_ID AND AAT_VISIBLE = '1'");
            database.AddInParameter(command, "@ENTITY_ID", DbType.String, EntityID.ToString());
            DataSet dsResults = database.ExecuteDataSet(command);
            IEnvelope recevingEnvelope = new Envelope();
            recevingEnvelope.SetMaster(dsResults);
            return recevingEnvelope;
        }

        public IEnvelope GetCustomSelection(string tableName, string Columns)
        {
             Database database = DatabaseFactory.CreateDatabase(); 
             IEnvelope recevingEnvelope = new Envelope();
             // The text is built exactly as passed in. For example, Columns "AAT_NAME,AAT_DCOLUMN"
             // and tableName "SYS_RPT_DEFAULTAAT" give Select AAT_NAME,AAT_DCOLUMN From
             // SYS_RPT_DEFAULTAAT.
             string Command_Text = "Select " + Columns + " From " + tableName;
             DataSet dsResults = database.ExecuteDataSet(CommandType.Text, Command_Text);
             recevingEnvelope.SetMaster(dsResults);
             return recevingEnvelope;
        } 

        public IEnvelope GetColumnsByAttributeID(string attributeID)
        {
            Database database = DatabaseFactory.CreateDatabase();
            IEnvelope recevingEnvelope = new Envelope();
            // Returns just AAT_NAME and AAT_DCOLUMN for one attribute, a narrower table than
            // SelectByID gives for the same ID.
            DbCommand command = database.GetSqlStringCommand("Select AAT_NAME,AAT_DCOLUMN from SYS_RPT_DEFAULTAAT where AAT_ID = @AAT_ID");
            database.AddInParameter(command, "@AAT_ID", DbType.String, attributeID);
            DataSet DS = database.ExecuteDataSet(command);
            recevingEnvelope.SetMaster(DS);
            return recevingEnvelope;
        }
    }
}
