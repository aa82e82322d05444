/*
 * Records which employee has read or hidden which announcement, as rows of SETUP_READANNOUNCEMENT
 * keyed by the ANC_ID and EMP_ID pair. Every method builds its own Database from the default
 * configuration through DatabaseFactory, so the class keeps no state between calls. Writes unpack
 * a ReadAnnoucementSchema from the envelope's master, while reads return a DataSet wrapped in a
 * new Envelope. Create asks IsExist first, so a pair is inserted at most once, and SelectNextID
 * derives the next RED_SEQNO from the table's current maximum.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
   internal class ReadAnnouncement:IDBReadAnnouncement, ICRUDOperations
    {

        /// <summary>
        /// Activate and Deactivate throw NotSupportedException, so a caller going through
        /// ICRUDOperations gets an exception here rather than a row count.
        /// </summary>
        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                    Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            // The cast throws InvalidCastException when the envelope's master is not a
            // ReadAnnoucementSchema.
            ReadAnnoucementSchema schema = (ReadAnnoucementSchema)_envelope.GetMaster();
            // When the employee and announcement pair is already stored, nothing is written and 0
            // is returned, so a skipped insert reads the same as an insert that touched no rows.
            if (!IsExist(schema))
            {
                string query = "INSERT INTO SETUP_READANNOUNCEMENT(ANC_ID,EMP_ID,RED_SEQNO,ANC_READ,ANC_SHOW) VALUES (";
                System.Text.StringBuilder _sb = new System.Text.StringBuilder();

                //ANC_ID
                _sb.Append(" " + _database.BuildParameterName("ANC_ID") + ",");

                //EMP_ID
                _sb.Append(" " + _database.BuildParameterName("EMP_ID") + ",");

                //ID
                _sb.Append(schema.ID + ",");

                //ANC_READ
                _sb.Append(schema.Read + ",");

                //ANC_SHOW
                _sb.Append(schema.Show);

                 // The builder holds the five values in column order, and the closing parenthesis
                 // ends the VALUES list; ID, Read and Show go in as their text form, while the two
                 // keys stay placeholders.
                 query += _sb.ToString() + ")";

                 System.Data.Common.DbCommand _command = _database.GetSqlStringCommand(query);
                 // Parameter names are given without a prefix; the Enterprise Library Database
                 // adds the provider's prefix, so they match the placeholders made by
                 // BuildParameterName.
                 _database.AddInParameter(_command, "ANC_ID", System.Data.DbType.String, schema.AnnouncementID);
                 _database.AddInParameter(_command, "EMP_ID", System.Data.DbType.String, schema.EmployeeID);

                  int AffectedRow =
                      _database.ExecuteNonQuery(_command);

                 // A completed insert returns 1, the number of rows the statement added.
                 return AffectedRow;
            }
            else
                return 0;
        }

        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                   Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            ReadAnnoucementSchema schema = (ReadAnnoucementSchema)_envelope.GetMaster();

            // Only ANC_READ and ANC_SHOW change; with no existence check, a pair that is not
            // stored updates 0 rows and nothing is inserted.
            string query = "UPDATE SETUP_READANNOUNCEMENT SET ";
            System.Text.StringBuilder _sb = new System.Text.StringBuilder();

            _sb.Append(" ANC_READ	 = " + schema.Read + ",");
            _sb.Append(" ANC_SHOW	 = " + schema.Show);
            _sb.Append(" WHERE ANC_ID = " + _database.BuildParameterName("ANC_ID") + " AND EMP_ID=" + _database.BuildParameterName("EMP_ID"));

            query += _sb.ToString();

            System.Data.Common.DbCommand _command = _database.GetSqlStringCommand(query);
            _database.AddInParameter(_command, "ANC_ID", System.Data.DbType.String, schema.AnnouncementID);
            _database.AddInParameter(_command, "EMP_ID", System.Data.DbType.String, schema.EmployeeID);

            int AffectedRow =
                _database.ExecuteNonQuery(_command);
            return AffectedRow;
        }

        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            ReadAnnoucementSchema schema = (ReadAnnoucementSchema)_envelope.GetMaster();
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                   Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            // Both keys must match, so only one employee's entry for one announcement is removed,
            // and the return is 0 when none matched.
            System.Data.Common.DbCommand _command = _database.GetSqlStringCommand(@"DELETE FROM SETUP_READANNOUNCEMENT
               WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID") + " AND ANC_ID	=" + _database.BuildParameterName("ANC_ID"));
            _database.AddInParameter(_command, "EMP_ID", System.Data.DbType.String, schema.EmployeeID);
            _database.AddInParameter(_command, "ANC_ID", System.Data.DbType.String, schema.AnnouncementID);
            int AffectedRows =
                _database.ExecuteNonQuery(_command);

            return AffectedRows;
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            // Here the master is the employee ID string itself, not a schema object.
            string query = (string)_envelope.GetMaster();
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                  Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            // The inner join keeps only entries whose EMP_ID has a SETUP_EMPLOYEE row, and the
            // rows come back newest ANC_DATE first.
            System.Data.Common.DbCommand _command = _database.GetSqlStringCommand(
                @"SELECT * FROM SETUP_READANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID
                                                                    WHERE EMP.EMP_ID = " + _database.BuildParameterName("EMP_ID") + " ORDER BY ANC_DATE DESC");
            _database.AddInParameter(_command, "EMP_ID", System.Data.DbType.String, query);
            System.Data.DataSet ds = _database.ExecuteDataSet(_command);
            IEnvelope _retenv = new Envelope();
            _retenv.SetMaster(ds);
            return _retenv;
        }

        public int GetCount()
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                 Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            // Counts the same joined rows as SelectAll, so entries with no matching employee are
            // left out of the total.
            object IDScalar =
                _database.ExecuteScalar(System.Data.CommandType.Text,
                @"SELECT COUNT(ANC.ANC_ID) FROM SETUP_READANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID");
            // The DBNull check turns a null scalar into 0 instead of letting Convert throw.
            if (IDScalar != null && IDScalar != System.DBNull.Value)
                return Convert.ToInt32(IDScalar);
            else return 0;
        }

        private bool IsExist(ReadAnnoucementSchema _schema)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                  Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            // Uses the same join as the listings, so a pair whose employee has no SETUP_EMPLOYEE
            // row counts as absent and Create would insert it.
            System.Data.Common.DbCommand _command = _database.GetSqlStringCommand(@"SELECT * FROM SETUP_READANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID
                                                                   WHERE ANC.EMP_ID = " + _database.BuildParameterName("EMP_ID") + " AND ANC.ANC_ID = " + _database.BuildParameterName("ANC_ID"));
            _database.AddInParameter(_command, "EMP_ID", System.Data.DbType.String, _schema.EmployeeID);
            _database.AddInParameter(_command, "ANC_ID", System.Data.DbType.String, _schema.AnnouncementID);
            // ExecuteScalar gives the first column of the first matching row, or null when no row
            // matches, which is what the check below relies on.
            object IDScalar =
                _database.ExecuteScalar(_command);
            if (IDScalar != null && IDScalar != System.DBNull.Value && IDScalar != null)
                return true;
            return false;
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                 Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            // Returns every joined row across all employees, newest ANC_DATE first, in one
            // DataSet.
            System.Data.DataSet ds = _database.ExecuteDataSet(System.Data.CommandType.Text,
               @"SELECT * FROM SETUP_READANNOUNCEMENT ANC INNER JOIN SETUP_EMPLOYEE EMP ON ANC.EMP_ID = EMP.EMP_ID
                                                                    ORDER BY ANC_DATE DESC");
            IEnvelope _retenv = new Envelope();
            _retenv.SetMaster(ds);
            return _retenv;
        }

        public int SelectNextID()
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database _database =
                Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase();
            // The next number is the highest RED_SEQNO plus one: with a maximum of 7 the query
            // returns 8.
            object IDScalar =
                _database.ExecuteScalar(System.Data.CommandType.Text,
                @"SELECT MAX(RED_SEQNO) + 1 AS ReadID FROM SETUP_READANNOUNCEMENT ");
            // On an empty table MAX yields NULL, which arrives as DBNull, so the sequence starts
            // at 1.
            if (IDScalar != null && IDScalar != System.DBNull.Value)
                return Convert.ToInt32(IDScalar);
            else return 1;
        }
    }
}
