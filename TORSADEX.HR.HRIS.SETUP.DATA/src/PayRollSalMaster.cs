/*
 * Writes and reads PAYROLL_SALMASTER rows, one per employee and pay period, holding the gross
 * salary and the payment status and mode. Each call opens the default database from
 * DatabaseFactory, builds SQL text with provider-specific parameter names, binds the string fields
 * and executes it, keeping no state between calls. The period and the gross salary are written
 * into the statement text instead of being bound. SelectMaxPeriod reports the latest period stored
 * for an employee.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to this assembly and reached
    /// through IDBPayRollSalMaster.
    /// </summary>
    class PayRollSalMaster : IDBPayRollSalMaster
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate always throw NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one salary row for the schema's employee and period; the schema's ID fills
        /// EMP_ID and its Code fills SM_EMPLOYEE.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            PayRollSalMasterSchema _schema = (PayRollSalMasterSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            StringBuilder strInsert = new StringBuilder();
            strInsert.Append("INSERT INTO PAYROLL_SALMASTER(EMP_ID, SM_EMPLOYEE, SM_PERIOD, SM_PAYMENT_STATUS, SM_PAYMENT_MODE, SM_DECGROSS) VALUES (");
            strInsert.Append(" " + _db.BuildParameterName("EMP_ID") + ",");
            strInsert.Append(" " + _db.BuildParameterName("SM_EMPLOYEE") + ",");
            // Period goes into the text as its string form, not as a parameter.
            strInsert.Append(_schema.Period + ",");
            strInsert.Append(" " + _db.BuildParameterName("SM_PAYMENT_STATUS") + ",");
            strInsert.Append(" " + _db.BuildParameterName("SM_PAYMENT_MODE") + ",");
            // Invariant formatting writes a value such as 1234.5 with a point even where the
            // current culture uses a comma, which would otherwise split it into two values in the
            // list.
            strInsert.Append(" " + Convert.ToString(_schema.GrossSalary, CultureInfo.InvariantCulture) + ")");

            DbCommand cmd = _db.GetSqlStringCommand(strInsert.ToString());
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, _schema.ID);
            _db.AddInParameter(cmd, "SM_EMPLOYEE", DbType.String, _schema.Code);
            _db.AddInParameter(cmd, "SM_PAYMENT_STATUS", DbType.String, _schema.PaymentStatus);
            _db.AddInParameter(cmd, "SM_PAYMENT_MODE", DbType.String, _schema.PaymentMode);
            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Changes the payment status, mode and gross salary of the row for one employee and one
        /// period; the employee code and the period themselves are not changed.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            PayRollSalMasterSchema _schema = (PayRollSalMasterSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            StringBuilder strUpdate = new StringBuilder();
            strUpdate.Append("UPDATE PAYROLL_SALMASTER SET ");
            strUpdate.Append(" SM_PAYMENT_STATUS = " + _db.BuildParameterName("SM_PAYMENT_STATUS") + ",");
            strUpdate.Append(" SM_PAYMENT_MODE = " + _db.BuildParameterName("SM_PAYMENT_MODE") + ",");
            // The gross salary is formatted with the invariant culture, so the decimal separator
            // is always a point.
            strUpdate.Append(" SM_DECGROSS = " + Convert.ToString(_schema.GrossSalary, CultureInfo.InvariantCulture));
            // The row is found by EMP_ID and SM_PERIOD together, so the same employee's other
            // periods are left alone.
            strUpdate.Append(" WHERE EMP_ID =" + _db.BuildParameterName("EMP_ID") + " AND SM_PERIOD = " + _schema.Period);

            DbCommand cmd = _db.GetSqlStringCommand(strUpdate.ToString());
            _db.AddInParameter(cmd, "SM_PAYMENT_STATUS", DbType.String, _schema.PaymentStatus);
            _db.AddInParameter(cmd, "SM_PAYMENT_MODE", DbType.String, _schema.PaymentMode);
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, _schema.ID);
            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Matches on EMP_ID only, so it removes the employee's rows for every period at once, not
        /// just the schema's period.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            PayRollSalMasterSchema _schema = (PayRollSalMasterSchema)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();

            DbCommand cmd = _db.GetSqlStringCommand("DELETE FROM PAYROLL_SALMASTER WHERE EMP_ID =" + _db.BuildParameterName("EMP_ID"));
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, _schema.ID);
            return _db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The envelope's master is the employee ID string, and the result holds all of that
        /// employee's salary rows across periods.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _Id = (string)_envelope.GetMaster();
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = _db.GetSqlStringCommand("SELECT * FROM PAYROLL_SALMASTER WHERE EMP_ID = " + _db.BuildParameterName("EMP_ID"));
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, _Id);
            DataSet _ds = _db.ExecuteDataSet(cmd);

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        /// <summary>
        /// Returns every row of the table in one DataSet.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM PAYROLL_SALMASTER");

            IEnvelope returnEnvelope = new Envelope();
            returnEnvelope.SetMaster(_ds);
            return returnEnvelope;
        }

        #endregion

        #region IDBPayRollSalMaster Members

        /// <summary>
        /// Returns the highest SM_PERIOD stored for the employee, or 0 when the employee has no
        /// row, because MAX over no rows gives NULL, which arrives as DBNull.
        /// </summary>
        public int SelectMaxPeriod(string employeeId)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = _db.GetSqlStringCommand("SELECT MAX(SM_PERIOD) FROM PAYROLL_SALMASTER WHERE EMP_ID=" + _db.BuildParameterName("EMP_ID"));
            _db.AddInParameter(cmd, "EMP_ID", DbType.String, employeeId);
            object _obj = _db.ExecuteScalar(cmd);
            if (_obj != DBNull.Value)
            {
                return Convert.ToInt32(_obj);
            }
            return 0;
        }

        #endregion
    }
}
