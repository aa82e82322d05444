/*
 * Gives read-only access to the company list in SYS_WJ_COMPANY; every operation except SelectAll
 * throws NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class WJCompany : IDBWJCompany
    {
        public int Create(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Update(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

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
        /// Ignores the status argument and returns every company row, sorted by Company_sTitle, as
        /// a DataSet in the master of a new Envelope, read through the Enterprise Library default
        /// database.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            string _Query = "SELECT * FROM SYS_WJ_COMPANY ORDER BY Company_sTitle ASC";
            DataSet ds = _Database.ExecuteDataSet(CommandType.Text, _Query);

            IEnvelope _Envelope = new Envelope();
            _Envelope.SetMaster(ds);
            return _Envelope;
        }

        #endregion
    }
}
