/*
 * Reads SYS_SETUP_MODULE by integer MODULE_ID, by MODULE_NATURE text, or in full. Each lookup
 * opens its own Database from the default configuration and returns the result DataSet in the
 * master slot of a new envelope. Both lookups that take an argument read it from the incoming
 * envelope's master slot.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;

using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Module: IDBModule, ICRUDOperations
    {
        #region Module Members

        #region ICRUDOperations Members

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
            throw new NotImplementedException();
        }

        public int Update(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The master must be a boxed int. A long, a string or null throws at the unboxing cast.
        /// Because the value is an int, its string form goes into the SQL unquoted.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            int l_Intvalue = (Int32) _envelope.GetMaster();
            
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet ds = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_MODULE WHERE MODULE_ID = " + l_Intvalue.ToString());
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(ds);
            return o_Envelope;
            
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet ds = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_MODULE");
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(ds);
            return o_Envelope;
        }

        /// <summary>
        /// The nature string is quoted with its single quotes doubled. A null master becomes an
        /// empty string through Convert.ToString and is compared as ''.
        /// </summary>
        public IEnvelope GetByNature(IEnvelope _envelope)
        {
            string  l_StrNature = (string)_envelope.GetMaster();
            Database o_Database = DatabaseFactory.CreateDatabase();
            DataSet ds = o_Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SYS_SETUP_MODULE WHERE MODULE_NATURE = '" + Convert.ToString(l_StrNature).Replace("'", "''") + "'");
            IEnvelope o_Envelope = new Envelope();
            o_Envelope.SetMaster(ds);
            return o_Envelope;
        }

        #endregion
        #endregion
    }
}
