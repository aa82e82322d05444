/*
 * Reads the rows of PRFM_ASMNTPAPERTYPE for callers that use the paper-type interface. SelectAll
 * is the only method that touches the database. Activate and Deactivate throw
 * NotSupportedException.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class AssessmentPapertype : IDBAssessmentPaperType
    {
        #region ICRUDOperations
        /// <summary>
        /// Activation is not offered for paper types, so callers get NotSupportedException.
        /// </summary>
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
            Database _database = DatabaseFactory.CreateDatabase();
            // The query has no ORDER BY, so the database decides the row order.
            string _sql = "SELECT * FROM PRFM_ASMNTPAPERTYPE ";
            
            DataSet _dset = _database.ExecuteDataSet(CommandType.Text,_sql);
            
            IEnvelope _result = new Envelope();
            _result.SetMaster(_dset);
            
            return _result;
        }
        #endregion
    }
}
