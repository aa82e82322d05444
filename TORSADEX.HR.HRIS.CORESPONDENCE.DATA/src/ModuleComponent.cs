/*
 * Reads module component rows from SYS_SETUP_MODULECOM through the Enterprise Library data block,
 * either all of them or only those for one module. Each result is returned as a DataSet in the
 * master slot of a new Envelope. Each call opens the default configured database itself, so the
 * methods share no state and need no call order.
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
    class ModuleComponent : IDBModuleComponent,ICRUDOperations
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
            return null;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _DB = DatabaseFactory.CreateDatabase();
            DataSet DS = new DataSet();
            IEnvelope recevingEnvelope = new Envelope();
            // Runs a plain text query with no parameters and returns every row of the table.
            DS = _DB.ExecuteDataSet(CommandType.Text, "Select * from SYS_SETUP_MODULECOM ");
            recevingEnvelope.SetMaster(DS);
            return recevingEnvelope;
        }

        #endregion

        public IEnvelope SelectByModuleID(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet DS = new DataSet();
            IEnvelope recevingEnvelope = new Envelope();
            // The master may be any object because ToString is used, so an int 7 binds as "7". A
            // null master throws NullReferenceException here.
            string Command_Text = _envelope.GetMaster().ToString();
            // A module ID with no matching rows gives an empty table in the DataSet rather than an
            // error.
            DbCommand command = database.GetSqlStringCommand("Select * from SYS_SETUP_MODULECOM where MODULE_Id = @MODULE_Id");
            database.AddInParameter(command, "@MODULE_Id", DbType.String, Command_Text);
            DS = database.ExecuteDataSet(command);
            recevingEnvelope.SetMaster(DS);
            return recevingEnvelope;
        }
    }
}
