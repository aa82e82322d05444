/*
 * Keeps employee health history entries in SETUP_EMP_HEALTHHISTORY. Update and DeleteHealthHistory
 * locate a single entry by EMP_ID together with EHH_SEQUENCENO, while Delete clears an employee's
 * whole history. Create, Update and both delete methods take an EmployeeHealthHistorySchema as the
 * envelope master, whereas SelectByID takes the employee id string and returns all of that
 * employee's rows in a DataSet. SelectMaxSequenceNumber reports the highest sequence number stored
 * for an employee, or 0 when there is none.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class EmployeeHealthHistory : IDBEmpHealthHistory
    {
        #region ICRUDOperations Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The column order is implied: employee id, sequence number, description, disability flag.
        /// Employee id and description are bound parameters, while the sequence number is written
        /// into the text as a number and the flag as 1 or 0. For example, sequence 4 with
        /// HasMedicalDisability true puts 4 and 1 into the VALUES list.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            EmployeeHealthHistorySchema _masterSchema = (EmployeeHealthHistorySchema)_envelope.GetMaster();
            Database Sdb = DatabaseFactory.CreateDatabase();

            StringBuilder _QueryClause = new StringBuilder();

            _QueryClause.Append("INSERT INTO SETUP_EMP_HEALTHHISTORY" +
                            " VALUES (");
            _QueryClause.Append(" " + Sdb.BuildParameterName("pEmployeeId") + ",");
            _QueryClause.Append(_masterSchema.SequenceNumber + ",");
            _QueryClause.Append(" " + Sdb.BuildParameterName("pDescription") + ",");
            // The flag literal also carries the closing parenthesis of the VALUES list.
            _QueryClause.Append((_masterSchema.HasMedicalDisability == true ? "1)" : "0)"));

            DbCommand _command = Sdb.GetSqlStringCommand(_QueryClause.ToString());
            Sdb.AddInParameter(_command, "pEmployeeId", DbType.String, _masterSchema.EmployeeID);
            Sdb.AddInParameter(_command, "pDescription", DbType.String, _masterSchema.Description);
            return Sdb.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Rewrites the description and disability flag of the single entry named by employee id
        /// and sequence number; neither of those two key values is changed.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            EmployeeHealthHistorySchema _masterSchema = (EmployeeHealthHistorySchema)_envelope.GetMaster();
            Database Udb = DatabaseFactory.CreateDatabase();

            StringBuilder _QueryClause = new StringBuilder();
            _QueryClause.Append("UPDATE SETUP_EMP_HEALTHHISTORY SET ");
            _QueryClause.Append(" EHH_DESCRIPTION = " + Udb.BuildParameterName("pDescription") + ",");

            if (_masterSchema.HasMedicalDisability)
            {
                _QueryClause.Append(" EHH_HASDISABILITY =1");
            }
            else
            {
                _QueryClause.Append(" EHH_HASDISABILITY = 0");
            }
            
            // Both conditions are needed, because matching on EMP_ID alone would overwrite every
            // entry of that employee.
            _QueryClause.Append(" WHERE EMP_ID =" + Udb.BuildParameterName("pEmployeeId") + " AND EHH_SEQUENCENO=" + _masterSchema.SequenceNumber);

            DbCommand _command = Udb.GetSqlStringCommand(_QueryClause.ToString());
            Udb.AddInParameter(_command, "pDescription", DbType.String, _masterSchema.Description);
            Udb.AddInParameter(_command, "pEmployeeId", DbType.String, _masterSchema.EmployeeID);
            return Udb.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Removes every history row of the schema's employee whatever its SequenceNumber, and
        /// returns how many were deleted.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            EmployeeHealthHistorySchema _masterSchema = (EmployeeHealthHistorySchema)_envelope.GetMaster();

            Database Ddb = DatabaseFactory.CreateDatabase();
            DbCommand _command = Ddb.GetSqlStringCommand(
                "DELETE FROM SETUP_EMP_HEALTHHISTORY WHERE EMP_ID = " + Ddb.BuildParameterName("pEmployeeId"));
            Ddb.AddInParameter(_command, "pEmployeeId", DbType.String, _masterSchema.EmployeeID);
            return Ddb.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Removes only the entry whose EMP_ID and EHH_SEQUENCENO both match the schema.
        /// </summary>
        public int DeleteHealthHistory(IEnvelope _envelope)
        {
            EmployeeHealthHistorySchema _masterSchema = (EmployeeHealthHistorySchema)_envelope.GetMaster();

            Database Ddb = DatabaseFactory.CreateDatabase();
            DbCommand _command = Ddb.GetSqlStringCommand(
                "DELETE FROM SETUP_EMP_HEALTHHISTORY WHERE EMP_ID = " + Ddb.BuildParameterName("pEmployeeId") + " AND EHH_SEQUENCENO="+ _masterSchema.SequenceNumber);
            Ddb.AddInParameter(_command, "pEmployeeId", DbType.String, _masterSchema.EmployeeID);
            return Ddb.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Returns all rows for the employee id held in the master, in no set order since the query
        /// has no ORDER BY.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _QueryClause = " ";
            string _employeeID = (string)_envelope.GetMaster();
            Database _sDb = DatabaseFactory.CreateDatabase();

            _QueryClause = "SELECT * FROM SETUP_EMP_HEALTHHISTORY where EMP_ID = " + _sDb.BuildParameterName("pEmployeeId");

            DbCommand _command = _sDb.GetSqlStringCommand(_QueryClause);
            _sDb.AddInParameter(_command, "pEmployeeId", DbType.String, _employeeID);
            DataSet _ds = _sDb.ExecuteDataSet(_command);

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);

            return _env;
        }

        /// <summary>
        /// Reads the whole table across all employees, unsorted.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _sDb = DatabaseFactory.CreateDatabase();

            string _QueryClause = "SELECT * FROM SETUP_EMP_HEALTHHISTORY ";

            DataSet _ds = _sDb.ExecuteDataSet(CommandType.Text, _QueryClause);

            IEnvelope _env = new Envelope();
            _env.SetMaster(_ds);

            return _env;
        }

        public int SelectMaxSequenceNumber(string employeeId)
        {
            Database _sDb = DatabaseFactory.CreateDatabase();
            string _QueryClause = "SELECT MAX(EHH_SEQUENCENO) AS MAXSEQUENCE FROM SETUP_EMP_HEALTHHISTORY WHERE EMP_ID=" + _sDb.BuildParameterName("pEmployeeId");
            DbCommand _command = _sDb.GetSqlStringCommand(_QueryClause);
            _sDb.AddInParameter(_command, "pEmployeeId", DbType.String, employeeId.ToString());
            object _QueryRetun = _sDb.ExecuteScalar(_command);
            // MAX over no rows yields NULL, which arrives as DBNull.Value and becomes 0; for
            // stored sequences 1, 2 and 5 the result is 5.
            if (_QueryRetun != DBNull.Value)
                return Convert.ToInt32(_QueryRetun);
            else
                return 0;
        }

        #endregion
    }
}
