/*
 * Lists leaving reasons from the shared gn_code table, choosing the SQL text by database provider.
 * The other CRUD members are stubs that return 0 or null without touching the database.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class LeavingReason: IDBLeavingReason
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

        /// <summary>
        /// Nothing is written, and callers always get 0 affected rows.
        /// </summary>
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

        /// <summary>
        /// Always returns null, so callers must check the result before reading its master.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();

            string sqlCommand = string.Empty;
            // The provider factory's type name decides the dialect. Oracle has no LEFT function,
            // so its branch uses Substr(cd_scode, 1, 2) to test the same two-character prefix, and
            // every other provider gets Left.
            if (_db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                sqlCommand = "Select * From gn_code Where Substr( cd_scode, 1, 2 ) = 'LT'";
            }
            else
            {
                sqlCommand = "Select * From gn_code Where Left( cd_scode, 2 ) = 'LT'";
            }

            
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, sqlCommand);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(_ds);

             return _envelope;
        }

        #endregion
    }
}
