/*
 * Reads and writes employee training rows in SETUP_EMP_TRAINING, keyed by employee ID plus a
 * per-employee sequence number. Each method opens the default database through DatabaseFactory,
 * builds a SQL text command by joining values taken from the envelope's master, and runs it.
 * Writes expect an EmployeeTraningSchema as master and return ExecuteNonQuery's affected row
 * count. Reads expect the employee ID string as master and return a new envelope whose master is
 * the resulting DataSet.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using System.Data;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class EmployeeTraining: IDBTRAINING
    {
        public IEnvelope SelectAll(RecordStatus _status)
        {
            // Listing all training rows is not supported, so callers must read one employee at a
            // time through SelectByID.
            throw new NotSupportedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // Delegates to getEmpTrainingInfo, so the envelope's master must be an employee ID
            // string.
            return getEmpTrainingInfo(_envelope);
        }

        /// <summary>
        /// Converts the value to text and doubles each single quote so it stays inside a quoted SQL
        /// literal: O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public int selectMaxNo(string emp_Id)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            // MAX over no matching rows gives SQL NULL, which comes back as DBNull.
            object _returnValue = _db.ExecuteScalar(CommandType.Text, "Select Max(TRN_SEQNO) as MAXSEQNO from SETUP_EMP_TRAINING where EMP_ID = '" + EscapeSql(emp_Id) + "'");

            // Example: sequence numbers 1, 2 and 5 give 5, and an employee with no training rows
            // gives 0.
            if (_returnValue != DBNull.Value)
                return Convert.ToInt32(_returnValue);
            else
                return 0;
        }

        public int createTraining(IEnvelope env)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            EmployeeTraningSchema _employeeTrainingSchema = (EmployeeTraningSchema)env.GetMaster();

            // Columns are listed explicitly. Every value except the date is written as a quoted
            // string. The date text comes from SetDateFormat for this database and is placed
            // without surrounding quotes.
            string insertCommand = @"Insert into SETUP_EMP_TRAINING(EMP_ID,TRN_SEQNO,TRN_DATE,TRN_YEAR,TRN_TYPE,TRN_STATUS)
                           values('" + EscapeSql(_employeeTrainingSchema.EMP_ID) + @"',
                                  '" + EscapeSql(_employeeTrainingSchema.TRN_SEQNO) + @"',
                                  " + GlobalVariableClass.SetDateFormat(_employeeTrainingSchema.TRN_DATE, _db) + @",
                                  '" + EscapeSql(_employeeTrainingSchema.TRN_YEAR) + @"',
                                  '" + EscapeSql(_employeeTrainingSchema.TRN_TYPE) + @"','" + EscapeSql(_employeeTrainingSchema.TRN_STATUS) + @"')";

            // Returns the affected row count from ExecuteNonQuery.
            return _db.ExecuteNonQuery(CommandType.Text, insertCommand);

        } 

        public int updateTraining(IEnvelope env)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            System.DateTime pdate;
            pdate = new DateTime();
            pdate = Convert.ToDateTime("1/1/0001 12:00:00 AM");

            EmployeeTraningSchema _employeeTrainingSchema = (EmployeeTraningSchema)env.GetMaster();

            System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();
                sqlCommand.Append("Update SETUP_EMP_TRAINING set ");
                // A TRN_DATE equal to the parsed default date above is stored as null instead of
                // being formatted.
                if (_employeeTrainingSchema.TRN_DATE == pdate)
                {
                    sqlCommand.Append("TRN_DATE=null ,");
                }
                else
                { 
                     sqlCommand.Append("TRN_DATE=" + GlobalVariableClass.SetDateFormat(_employeeTrainingSchema.TRN_DATE, _db)+ ",");
                }

                    sqlCommand.Append("TRN_YEAR='" + EscapeSql(_employeeTrainingSchema.TRN_YEAR) + "',");
                    sqlCommand.Append("TRN_TYPE='" + EscapeSql(_employeeTrainingSchema.TRN_TYPE) + "',");
                    sqlCommand.Append("TRN_STATUS='" + EscapeSql(_employeeTrainingSchema.TRN_STATUS) + "' ");

                    // The row is matched on both EMP_ID and TRN_SEQNO. The returned count is 0
                    // when no row has that pair.
                    sqlCommand.Append ("Where EMP_ID = '" + EscapeSql(_employeeTrainingSchema.EMP_ID) + "' and TRN_SEQNO='" + 
                        EscapeSql(_employeeTrainingSchema.TRN_SEQNO) + "' ");

            return _db.ExecuteNonQuery(CommandType.Text, sqlCommand.ToString());

        }


      public int delteEmpTrainING(IEnvelope env)
        {
            Database _db = DatabaseFactory.CreateDatabase();
            EmployeeTraningSchema _employeeTrainingSchema = (EmployeeTraningSchema)env.GetMaster();

            // Deletes by the same EMP_ID and TRN_SEQNO pair that updateTraining matches on.
            string deleteCommand = "Delete From SETUP_EMP_TRAINING where EMP_ID='" + EscapeSql(_employeeTrainingSchema.EMP_ID) + "' and TRN_SEQNO='" + EscapeSql(_employeeTrainingSchema.TRN_SEQNO) + "'";

            return _db.ExecuteNonQuery(CommandType.Text, deleteCommand);

        }

       #region ICRUDOperations Members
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

        #endregion



        public IEnvelope getEmpTrainingInfo(IEnvelope env)
        {
            // The master must be the employee ID string. Any other type throws
            // InvalidCastException here.
            string _pKeyValue = (string)env.GetMaster();


            // Returns every training row for that employee, in no specified order.
            string query = "Select * from setup_emp_training where EMP_ID='" + EscapeSql(_pKeyValue) + "'";


            Database _db = DatabaseFactory.CreateDatabase();

            // An employee with no rows still yields a DataSet, but its table is empty.
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope _envelope1 = new Envelope();
            // The result goes into a new envelope rather than the one passed in.
            _envelope1.SetMaster(_ds);
            return _envelope1;
        }

    }
}
