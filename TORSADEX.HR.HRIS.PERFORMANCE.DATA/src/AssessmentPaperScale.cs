/*
 * Reads the assessment paper scale table SYS_PRFM_ASMNTPAPERSCALE and, in one method, the
 * PRFM_ASMNTPARAM table. Each method opens its own default database from DatabaseFactory and runs
 * a single SELECT. Results go back to the caller either as a DataSet master in an envelope or as a
 * plain integer. Activate and Deactivate throw NotSupportedException.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    class AssessmentPaperScale:IDBAssessmentPaperScale
    {
        # region ICRUDOperation

        /// <summary>
        /// Activation is not offered for paper scales, so callers get NotSupportedException.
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
            IEnvelope _result = new Envelope();
            Database _db = DatabaseFactory.CreateDatabase();
            // Rows come back in ascending ASTPPRSCL_SCALE order.
            string _sql = "Select * From SYS_PRFM_ASMNTPAPERSCALE order by ASTPPRSCL_SCALE";
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);
            _result.SetMaster(_ds);
            return _result;
        }
        #endregion
        public IEnvelope SelectByRating(IEnvelope _envelope)
        {
            // The as cast yields null for any other master type, and the read of _schema.Rating
            // below then throws NullReferenceException.
            AssessmentPaperScaleSchema _schema = _envelope.GetMaster()  as AssessmentPaperScaleSchema;
            string _sql;

            Database _db = DatabaseFactory.CreateDatabase();

            _sql = "    Select SYS_PRFM_ASMNTPAPERSCALE.*, ";

            // The subquery uses its own alias A and no filter, so ScaleCount is the row count of
            // the whole table, repeated on each returned row, not the number of rows that matched.
            _sql += "          ( Select Count( * ) ";

            _sql += "              From SYS_PRFM_ASMNTPAPERSCALE A ) As ScaleCount ";

            _sql += "     From SYS_PRFM_ASMNTPAPERSCALE ";

            // Both bounds of the BETWEEN are the same column, so a row matches only when its
            // ASTPPRSCL_SCALE equals the rating; for example, a rating of 3 returns the scale-3
            // row.
            _sql += "    Where " + _db.BuildParameterName("Rating") + " Between SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE And ";

            _sql += "          SYS_PRFM_ASMNTPAPERSCALE.ASTPPRSCL_SCALE ";

            DbCommand _cmd = _db.GetSqlStringCommand(_sql);
            // The rating is sent as a string parameter.
            _db.AddInParameter(_cmd, "Rating", DbType.String, Convert.ToString((object)_schema.Rating));
            DataSet _ds = _db.ExecuteDataSet(_cmd);

            // The DataSet replaces the schema as master of the caller's own envelope, which is
            // then returned.
            _envelope.SetMaster(_ds);
            return _envelope;
        }
        public int ScaleTotalCount(IEnvelope _envelope)
        {
            //Get total number of scales

            string _sql = "";

            int _result = 0;

            Database _db = DatabaseFactory.CreateDatabase();

            _sql += "  Select Count( * ) As ScaleCount ";

            _sql += "    From SYS_PRFM_ASMNTPAPERSCALE ";

            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, _sql);

            // With no table or no row the result stays 0.
            if (_ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
            {
                _result = Convert.ToInt32(_ds.Tables[0].Rows[0]["ScaleCount"].ToString());
            }

            return _result;
        }
        public IEnvelope SelecttotalSacle(string _scale)
        {
            IEnvelope _result = new Envelope();
            Database _db = DatabaseFactory.CreateDatabase();
            // Filters PRFM_ASMNTPARAM by ASMSCT_Id using the given string as a parameter.
            DbCommand _cmd = _db.GetSqlStringCommand("Select * from PRFM_ASMNTPARAM where ASMSCT_Id=" + _db.BuildParameterName("Scale"));
            _db.AddInParameter(_cmd, "Scale", DbType.String, _scale);
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            _result.SetMaster(_ds);
            return _result;
        }
        public int SelectNextId()
        {
            Database _db = DatabaseFactory.CreateDatabase();
            string _sql;
            _sql = "SELECT MAX(ASTPPRSCL_ID) AS Id FROM SYS_PRFM_ASMNTPAPERSCALE";
            
            object _result = _db.ExecuteScalar(CommandType.Text,_sql);
            // MAX over an empty table gives NULL, which arrives as DBNull and makes the method
            // return 0; otherwise it returns the current highest id.
            if (_result != DBNull.Value)
            {
                return Convert.ToInt32(_result);
            }
            return 0;
        
        }
    }
}
