/*
 * Reads and writes rows of TND_EMPLOYEE_BUDGET through the Enterprise Library data block. Each
 * write method takes the TrainingBudgetSchema held as the master of the incoming envelope. It
 * builds provider-specific placeholder names with BuildParameterName and binds the schema values
 * through AddParameter. It then returns the affected-row count from ExecuteNonQuery. Read methods
 * wrap the resulting DataSet as the master of a new Envelope, so callers unwrap results the same
 * way they send data in. No state is kept between calls: every method creates its own Database
 * from the default configuration, so calls may come in any order and share no connection or
 * transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.TND.CORE;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    /// <summary>
    /// Activate and Deactivate always throw, so any status toggling routed to this type fails at
    /// run time; only the CRUD and select members do work.
    /// </summary>
    class TrainingBudget : IDBTrainingBudget
    {
        /// <summary>
        /// Always throws NotSupportedException, whatever the envelope holds.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, like Activate.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Inserts one budget row with all six columns. The placeholder names in the VALUES list
        /// and the names passed to AddParameter must stay identical, so a column added to one list
        /// must be added to the other.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            //Cast the schema to its exact type
            TrainingBudgetSchema _schema = (TrainingBudgetSchema)_envelope.GetMaster();
            // The parameterless factory call resolves the default database from configuration on
            // every call.
            Database _database = DatabaseFactory.CreateDatabase();

            String _sqlStatement = "INSERT INTO TND_EMPLOYEE_BUDGET(TEB_ID,EMP_ID,CLP_ID,CLY_ID,TEB_BUDGET,TEB_UTILIZED) VALUES(";
            // BuildParameterName adds the provider's prefix, for example "@TEB_ID" on SQL Server,
            // so the text matches the parameters that AddParameter names the same way.
            _sqlStatement += " " + _database.BuildParameterName("TEB_ID") + ",";
            _sqlStatement += " " + _database.BuildParameterName("EMP_ID") + ",";
            _sqlStatement += " " + _database.BuildParameterName("CLP_ID") + ",";
            _sqlStatement += " " + _database.BuildParameterName("CLY_ID") + ",";


            _sqlStatement += " " + _database.BuildParameterName("TEB_BUDGET") + ",";
            _sqlStatement += " " + _database.BuildParameterName("TEB_UTILIZED") + ")";       
                                               

            DbCommand _command = _database.GetSqlStringCommand(_sqlStatement);
            // The binding order follows the placeholders, although the parameters are matched by
            // name; CLY_ID is taken from clyid here.
            AddParameter(_database, _command, "TEB_ID", _schema.TrainingBudgetId);
            AddParameter(_database, _command, "EMP_ID", _schema.EmployeeID);
            AddParameter(_database, _command, "CLP_ID", _schema.PreiodId);
            AddParameter(_database, _command, "CLY_ID", _schema.clyid);
            AddParameter(_database, _command, "TEB_BUDGET", _schema.Budget);
            AddParameter(_database, _command, "TEB_UTILIZED", _schema.Utilized);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Changes only TEB_BUDGET and TEB_UTILIZED. All four key columns must equal the schema
        /// values, so if any one of TEB_ID, EMP_ID, CLP_ID or CLY_ID differs from the stored row,
        /// nothing is updated and the method returns 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
               //Cast the schema to its exact type
            TrainingBudgetSchema _schema = (TrainingBudgetSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            String _sqlStatement = "UPDATE TND_EMPLOYEE_BUDGET SET ";        
            
                
                
                _sqlStatement += " TEB_BUDGET = " + _database.BuildParameterName("TEB_BUDGET") + ",";
                _sqlStatement +=" TEB_UTILIZED = " + _database.BuildParameterName("TEB_UTILIZED");                
               // The WHERE clause uses the same four-column match as Delete and SelectByID, so a
               // row read by SelectByID can be updated with the same schema keys.
               _sqlStatement +=" WHERE TEB_ID = " + _database.BuildParameterName("TEB_ID") + " AND EMP_ID = " + _database.BuildParameterName("EMP_ID") +
                               " AND CLP_ID=" + _database.BuildParameterName("CLP_ID") + " AND CLY_ID=" + _database.BuildParameterName("CLY_ID");
                
               DbCommand _command = _database.GetSqlStringCommand(_sqlStatement);
               AddParameter(_database, _command, "TEB_BUDGET", _schema.Budget);
               AddParameter(_database, _command, "TEB_UTILIZED", _schema.Utilized);
               AddParameter(_database, _command, "TEB_ID", _schema.TrainingBudgetId);
               AddParameter(_database, _command, "EMP_ID", _schema.EmployeeID);
               AddParameter(_database, _command, "CLP_ID", _schema.PreiodId);
               AddParameter(_database, _command, "CLY_ID", _schema.clyid);
                return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Sets TEB_UTILIZED on every row of one employee in one CLY_ID, matching on EMP_ID and
        /// CLY_ID only. TEB_ID and CLP_ID are not checked, so if the employee has, say, three
        /// period rows in that year, all three get the same value and the method returns 3.
        /// </summary>
        public int UpdateUtilized(IEnvelope _envelope)
        {
            //Cast the schema to its exact type
            TrainingBudgetSchema _schema = (TrainingBudgetSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            String _sqlStatement = "UPDATE TND_EMPLOYEE_BUDGET SET ";

            _sqlStatement += " TEB_UTILIZED = " + _database.BuildParameterName("TEB_UTILIZED") + "";
            // The WHERE clause is appended inside the GetSqlStringCommand call rather than to
            // _sqlStatement.
            DbCommand _command = _database.GetSqlStringCommand(_sqlStatement + " WHERE EMP_ID = " + _database.BuildParameterName("EMP_ID") +
                               " AND CLY_ID=" + _database.BuildParameterName("CLY_ID"));
            AddParameter(_database, _command, "TEB_UTILIZED", _schema.Utilized);
            AddParameter(_database, _command, "EMP_ID", _schema.EmployeeID);
            // CLY_ID is bound from YearId in this method.
            AddParameter(_database, _command, "CLY_ID", _schema.YearId);
            return _database.ExecuteNonQuery(_command);
        }


        /// <summary>
        /// Removes the single row matching all four keys and returns 0 when none matches; CLY_ID is
        /// bound from YearId.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            TrainingBudgetSchema _schema = (TrainingBudgetSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            String _sqlStatement = "DELETE FROM TND_EMPLOYEE_BUDGET WHERE TEB_ID = " + _database.BuildParameterName("TEB_ID") + " AND EMP_ID = " + _database.BuildParameterName("EMP_ID") +
                               " AND CLP_ID=" + _database.BuildParameterName("CLP_ID") + " AND CLY_ID=" + _database.BuildParameterName("CLY_ID");

            DbCommand _command = _database.GetSqlStringCommand(_sqlStatement);
            AddParameter(_database, _command, "TEB_ID", _schema.TrainingBudgetId);
            AddParameter(_database, _command, "EMP_ID", _schema.EmployeeID);
            AddParameter(_database, _command, "CLP_ID", _schema.PreiodId);
            AddParameter(_database, _command, "CLY_ID", _schema.YearId);
            return _database.ExecuteNonQuery(_command);
        }

        /// <summary>
        /// Matches on the same four keys as Delete. When no row matches, the result is a DataSet
        /// whose first table is empty, not a null master.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            TrainingBudgetSchema _schema = (TrainingBudgetSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            String _sqlStatement = "SELECT * FROM TND_EMPLOYEE_BUDGET WHERE TEB_ID = " + _database.BuildParameterName("TEB_ID") + " AND EMP_ID = " + _database.BuildParameterName("EMP_ID") +
                               " AND CLP_ID=" + _database.BuildParameterName("CLP_ID") + " AND CLY_ID=" + _database.BuildParameterName("CLY_ID");
            DbCommand _command = _database.GetSqlStringCommand(_sqlStatement);
            AddParameter(_database, _command, "TEB_ID", _schema.TrainingBudgetId);
            AddParameter(_database, _command, "EMP_ID", _schema.EmployeeID);
            AddParameter(_database, _command, "CLP_ID", _schema.PreiodId);
            AddParameter(_database, _command, "CLY_ID", _schema.YearId);
            // ExecuteDataSet opens and closes its own connection and fills one table with every
            // column of the matching row.
            DataSet _dataSet = _database.ExecuteDataSet(_command);
            IEnvelope _outputEnvelope = new Envelope();
            _outputEnvelope.SetMaster(_dataSet);
            return _outputEnvelope; 
        }

        /// <summary>
        /// Returns every row of TND_EMPLOYEE_BUDGET as one table inside the returned envelope.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_EMPLOYEE_BUDGET");

            IEnvelope _outputEnvelope = new Envelope();
            _outputEnvelope.SetMaster(_dataSet);
            return _outputEnvelope;
        }


        /// <summary>
        /// Lists current employees with their latest placement titles and any budget rows,
        /// optionally narrowed by an extra SQL condition. The envelope's master must be a String or
        /// null; any other type throws InvalidCastException at the cast.
        /// </summary>
        public IEnvelope SelectEmpByCriForBudget(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            String _criteria = (String)_envelope.GetMaster();
            String _sqlTnR = String.Empty;

            // A null or empty criteria string selects the unfiltered query in the else branch.
            if(!String.IsNullOrEmpty(_criteria)){
            // Non-empty criteria is appended after a trailing AND, so it must be a complete
            // boolean expression using this query's aliases, such as a condition on DPT or BUD
            // columns. The MAX(PL_PERIOD) subquery keeps only each employee's latest placement,
            // and the INNER JOIN drops employees with no placement. The left join to BUD gives one
            // row per budget row, or a single row with null BUD columns when the employee has
            // none.
            _sqlTnR = @"SELECT Emp.EMP_ID,EMP.EMP_CODE," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME, 
                            Emp.GEN_ID, Emp.MAT_ID,Emp.EMP_DATELEAVE, 
                            Emp.REL_ID, Emp.CTY_ID, Emp.CON_ID,Emp.ACG_ID,Emp.LVG_ID, 
                            Lvg.LVG_ID,Lvg.LVG_TITLE,Acg.ACG_ID, Acg.ACG_TITLE, 
                            LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,SHT.SHT_TITLE,
                            EMPG.EMPG_TITLE,EMT.EMT_TITLE,BUD.CLY_ID,BUD.CLP_ID,BUD.TEB_BUDGET,BUD.TEB_UTILIZED,BUD.TEB_ID 
                            FROM SETUP_EMPLOYEE Emp 
                            LEFT OUTER JOIN SETUP_LEAVEGROUP Lvg ON Emp.LVG_ID = Lvg.LVG_ID 
                            LEFT OUTER JOIN SETUP_ACCESSGROUP Acg ON Emp.ACG_ID = Acg.ACG_ID 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID 
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID
                            LEFT OUTER JOIN TND_EMPLOYEE_BUDGET BUD ON EMP.EMP_ID=BUD.EMP_ID
                            WHERE PLAC.PL_PERIOD=
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                            WHERE empPLAC.EMP_ID=plac.EMP_ID)  AND
                            (Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @" ) AND
                            " + _criteria + "";
            }
           else
           {
               // Same text as the filtered query up to the leaving-date test; the two copies must
               // be changed together when columns or joins change.
               _sqlTnR = @"SELECT Emp.EMP_ID,EMP.EMP_CODE," + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME, 
                            Emp.GEN_ID, Emp.MAT_ID,Emp.EMP_DATELEAVE, 
                            Emp.REL_ID, Emp.CTY_ID, Emp.CON_ID,Emp.ACG_ID,Emp.LVG_ID, 
                            Lvg.LVG_ID,Lvg.LVG_TITLE,Acg.ACG_ID, Acg.ACG_TITLE, 
                            LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,SHT.SHT_TITLE,
                            EMPG.EMPG_TITLE,EMT.EMT_TITLE,BUD.CLY_ID,BUD.CLP_ID,BUD.TEB_BUDGET,BUD.TEB_UTILIZED,BUD.TEB_ID 
                            FROM SETUP_EMPLOYEE Emp 
                            LEFT OUTER JOIN SETUP_LEAVEGROUP Lvg ON Emp.LVG_ID = Lvg.LVG_ID 
                            LEFT OUTER JOIN SETUP_ACCESSGROUP Acg ON Emp.ACG_ID = Acg.ACG_ID 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC ON EMP.EMP_ID=PLAC.EMP_ID
                            LEFT OUTER JOIN SETUP_LOCATION LOC ON PLAC.PL_LOCATION = LOC.LOC_ID 
                            LEFT OUTER JOIN SETUP_DEPARTMENT DPT ON PLAC.PL_DEPARTMENT = DPT.DPT_ID
                            LEFT OUTER JOIN SETUP_DESIGNATION DSG ON PLAC.PL_DESIGNATION = DSG.DSG_ID
                            LEFT OUTER JOIN SETUP_SECTION SEC ON PLAC.PL_DIVISION = SEC.SEC_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG ON PLAC.PL_GRADE = EMPG.EMPG_ID
                            LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID
                            LEFT OUTER JOIN SETUP_SHIFT SHT ON PLAC.PL_SHIFT = SHT.SHT_ID
                            LEFT OUTER JOIN TND_EMPLOYEE_BUDGET BUD ON EMP.EMP_ID=BUD.EMP_ID
                            WHERE PLAC.PL_PERIOD=
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                            WHERE empPLAC.EMP_ID=plac.EMP_ID)  AND
                            (Emp.EMP_DATELEAVE IS NULL OR Emp.EMP_DATELEAVE='' OR Emp.EMP_DATELEAVE =  " + GlobalVariableClass.DefaultNullDate + @")";

           }
            // Runs as plain text with no bound parameters, since everything is already in _sqlTnR.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _sqlTnR);
            IEnvelope _outputEnvelope = new Envelope();
            _outputEnvelope.SetMaster(_dataSet);
            return _outputEnvelope;                   
        }
        #endregion

        /// <summary>
        /// Creates a parameter named through BuildParameterName so it matches the placeholders
        /// written into the SQL text. No DbType is set, so the provider infers the type from the
        /// value. A null value is sent as an empty string rather than DBNull.
        /// </summary>
        private static void AddParameter(Database _database, DbCommand _command, String _name, Object _value)
        {
            DbParameter _parameter = _command.CreateParameter();
            _parameter.ParameterName = _database.BuildParameterName(_name);
            _parameter.Value = _value ?? String.Empty;
            _command.Parameters.Add(_parameter);
        }
    }
}
