/*
 * Stores and queries training cost lines in TND_TRAINING_COST. Each line is keyed by enrollment
 * (ENR_ID), calendar entry (TCC_ID) and line number (COT_ID), and linked to a cost head (TCH_ID).
 * The class also gives read-only totals and a view of an employee's TND_EMPLOYEE_BUDGET rows.
 * Write methods take a TrainingCostSchema from the envelope master, and read methods return a
 * DataSet as the master of a new Envelope. SelectMaxTrainingCostID yields the next COT_ID for an
 * enrollment and calendar pair, which can be set as TrainingCostID before Create writes it. Every
 * method creates its own Database, so no state is shared between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    /// <summary>
    /// Activate and Deactivate always throw NotImplementedException; every other member is a
    /// self-contained statement or query.
    /// </summary>
    class TrainingCost: IDBTrainingCost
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
        /// Inserts one cost line. The column list and the VALUES entries must stay in the same
        /// positions: ENR_ID, TCC_ID, COT_ID, EMP_ID, TCH_ID, COT_COST, CLP_ID, CPY_ID. COT_ID and
        /// COT_COST come from TrainingCostID and TrainingCost placed in the text. CPY_ID comes from
        /// Utilities.GetCurrentCompanyID, not from the schema, so the row is stamped with the
        /// current company.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {

            TrainingCostSchema recTrainingCost = (TrainingCostSchema)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            string strSql = "INSERT INTO TND_TRAINING_COST"
                            + "(ENR_ID,TCC_ID,COT_ID,EMP_ID,TCH_ID,COT_COST,CLP_ID,CPY_ID"
                            + ")"
                            + "VALUES("
                            + " " + dbFactory.BuildParameterName("ENR_ID") + ","
                            + " " + dbFactory.BuildParameterName("TCC_ID") + ","
                            + " " + recTrainingCost.TrainingCostID + ","
                            + " " + dbFactory.BuildParameterName("EMP_ID") + ","
                            + " " + dbFactory.BuildParameterName("TCH_ID") + ","
                            + " " + recTrainingCost.TrainingCost + ","
                            + " " + dbFactory.BuildParameterName("CLP_ID") + ","
                            + Utilities.GetCurrentCompanyID() + ")";
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand(strSql);
            // Convert.ToString(object) turns a null field into an empty string, so missing ids are
            // sent as '' rather than NULL.
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, Convert.ToString((object)recTrainingCost.EnrollmentID));
            dbFactory.AddInParameter(cmdTrainingCost, "TCC_ID", DbType.String, Convert.ToString((object)recTrainingCost.CalendarID));
            dbFactory.AddInParameter(cmdTrainingCost, "EMP_ID", DbType.String, Convert.ToString((object)recTrainingCost.EmployeeID));
            dbFactory.AddInParameter(cmdTrainingCost, "TCH_ID", DbType.String, Convert.ToString((object)recTrainingCost.TrainingCostHeadID));
            dbFactory.AddInParameter(cmdTrainingCost, "CLP_ID", DbType.String, Convert.ToString((object)recTrainingCost.PeriodID));
            return dbFactory.ExecuteNonQuery(cmdTrainingCost);
        }

        /// <summary>
        /// Changes only the amount and the cost head of one line, identified by ENR_ID, TCC_ID and
        /// COT_ID. EMP_ID, CLP_ID and CPY_ID keep their stored values, and the method returns 0
        /// when no line matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            TrainingCostSchema recTrainingCost = (TrainingCostSchema)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            string strSql = "UPDATE TND_TRAINING_COST SET "
                            + " COT_COST = " + recTrainingCost.TrainingCost + ","
                            + " TCH_ID = " + dbFactory.BuildParameterName("TCH_ID")
                            + " WHERE ENR_ID = " + dbFactory.BuildParameterName("ENR_ID") + " AND TCC_ID = " + dbFactory.BuildParameterName("TCC_ID") + " AND COT_ID = " + recTrainingCost.TrainingCostID;
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand(strSql);
            dbFactory.AddInParameter(cmdTrainingCost, "TCH_ID", DbType.String, Convert.ToString((object)recTrainingCost.TrainingCostHeadID));
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, Convert.ToString((object)recTrainingCost.EnrollmentID));
            dbFactory.AddInParameter(cmdTrainingCost, "TCC_ID", DbType.String, Convert.ToString((object)recTrainingCost.CalendarID));
            return dbFactory.ExecuteNonQuery(cmdTrainingCost);
        }

        /// <summary>
        /// Removes the one line matching ENR_ID, TCC_ID and COT_ID, using the same key as Update
        /// and SelectByID.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            TrainingCostSchema recTrainingCost = (TrainingCostSchema)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand("DELETE FROM TND_TRAINING_COST WHERE ENR_ID = " + dbFactory.BuildParameterName("ENR_ID") + " AND TCC_ID = " + dbFactory.BuildParameterName("TCC_ID") + " AND COT_ID = " + recTrainingCost.TrainingCostID);
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, Convert.ToString((object)recTrainingCost.EnrollmentID));
            dbFactory.AddInParameter(cmdTrainingCost, "TCC_ID", DbType.String, Convert.ToString((object)recTrainingCost.CalendarID));
            return dbFactory.ExecuteNonQuery(cmdTrainingCost);
        }


        /// <summary>
        /// Returns the line for the same three-part key as Update, as a DataSet whose table is
        /// empty when nothing matches.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            TrainingCostSchema recTrainingCost = (TrainingCostSchema)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand("SELECT * FROM TND_TRAINING_COST WHERE ENR_ID = " + dbFactory.BuildParameterName("ENR_ID") + " AND TCC_ID=" + dbFactory.BuildParameterName("TCC_ID") + " AND COT_ID=" + recTrainingCost.TrainingCostID);
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, Convert.ToString((object)recTrainingCost.EnrollmentID));
            dbFactory.AddInParameter(cmdTrainingCost, "TCC_ID", DbType.String, Convert.ToString((object)recTrainingCost.CalendarID));
            DataSet dtsTrainingCost = dbFactory.ExecuteDataSet(cmdTrainingCost);
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsTrainingCost);
            return objEnvelope;
        }

        /// <summary>
        /// Filters by enrollment only, whatever the name says; the envelope's master must be the
        /// enrollment id string. The INNER JOIN drops cost lines whose TCH_ID has no row in
        /// SETUP_TRAININGCOSTHEAD, and TCH_TITLE is added for display.
        /// </summary>
        public IEnvelope SelectTrainingCostByID(IEnvelope _envelope)
        {
            String strEnrollmentID = (String)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            string strQuery = @"SELECT TCT.COT_ID,TCT.ENR_ID,TCT.TCC_ID,TCT.COT_COST,TCT.TCH_ID,TCT.EMP_ID,TCH.TCH_TITLE 
                            FROM TND_TRAINING_COST TCT
                            INNER JOIN SETUP_TRAININGCOSTHEAD TCH ON TCT.TCH_ID=TCH.TCH_ID
                            WHERE ENR_ID = " + dbFactory.BuildParameterName("ENR_ID");
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand(strQuery);
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, strEnrollmentID ?? string.Empty);
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdTrainingCost);
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }



        /// <summary>
        /// Returns every cost line of every enrollment as one table.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_TRAINING_COST");
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }

        #endregion

        /// <summary>
        /// Returns one row whose COT_ID column is the highest existing line number plus one for the
        /// pair; existing 1, 2 and 5 give 6. With no lines for the pair, MAX is NULL, so the column
        /// holds DBNull and the caller must supply the first number itself.
        /// </summary>
        public IEnvelope SelectMaxTrainingCostID(String _enrId, String _tccId)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            IEnvelope objEnvelope = new Envelope();
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand("SELECT MAX(COT_ID) + 1  COT_ID FROM TND_TRAINING_COST WHERE ENR_ID = " + dbFactory.BuildParameterName("ENR_ID") + " AND TCC_ID=" + dbFactory.BuildParameterName("TCC_ID"));
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, _enrId ?? string.Empty);
            dbFactory.AddInParameter(cmdTrainingCost, "TCC_ID", DbType.String, _tccId ?? string.Empty);
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdTrainingCost);
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }


        /// <summary>
        /// Returns the same rows as SelectTrainingCostByID, across all calendar entries of the
        /// enrollment, with the head columns first.
        /// </summary>
        public IEnvelope SelectCostByEnrollmentId(String _enrId)
        {
            DataSet dtsCompany;
            Database trainingCostDbFactory = DatabaseFactory.CreateDatabase();
            String sqlCommandText = @"select th.TCH_ID,th.TCH_TITLE ,TC.COT_COST,
                            TC.ENR_ID,TC.EMP_ID,TC.TCC_ID,TC.COT_ID
                            FROM SETUP_TRAININGCOSTHEAD th
                            INNER JOIN TND_TRAINING_COST TC ON TC.TCH_ID=TH.TCH_ID
                            where TC.ENR_ID=" + trainingCostDbFactory.BuildParameterName("ENR_ID");

            IEnvelope objEnvelop = new Envelope();
            DbCommand cmdTrainingCost = trainingCostDbFactory.GetSqlStringCommand(sqlCommandText);
            trainingCostDbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, _enrId ?? string.Empty);
            dtsCompany = trainingCostDbFactory.ExecuteDataSet(cmdTrainingCost);
            objEnvelop.SetMaster(dtsCompany);
            return objEnvelop;
        }

        /// <summary>
        /// Gives every cost head for one enrollment and calendar pair. The first SELECT returns the
        /// lines that exist, and the second adds each head with no line, using 0 for the cost and
        /// COT_ID and '' for the ids. With heads A, B and C and a 500 line under B, the result is B
        /// at 500 plus A and C at 0. UNION removes duplicate rows, while two different lines under
        /// one head still give two rows.
        /// </summary>
        public IEnvelope SelectAllCostHead(String _enrId, String _tccId)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            String sqlCommandText = @"select	SETUP_TRAININGCOSTHEAD.TCH_ID,SETUP_TRAININGCOSTHEAD.TCH_TITLE,
		                            TND_TRAINING_COST.COT_COST, TND_TRAINING_COST.ENR_ID,
		                            TND_TRAINING_COST.EMP_ID,TND_TRAINING_COST.TCC_ID,TND_TRAINING_COST.COT_ID
                            from TND_TRAINING_COST , SETUP_TRAININGCOSTHEAD
                            where	TND_TRAINING_COST.TCH_ID=SETUP_TRAININGCOSTHEAD.TCH_ID And 
		                            TND_TRAINING_COST.ENR_ID = " + dbFactory.BuildParameterName("ENR_ID") + @" And
		                            TND_TRAINING_COST.TCC_ID	=	" + dbFactory.BuildParameterName("TCC_ID") + @"
                            union
                            select	SETUP_TRAININGCOSTHEAD.TCH_ID,SETUP_TRAININGCOSTHEAD.TCH_TITLE,
		                            0 , '' ,
		                            '' ,'' , 0
                            from SETUP_TRAININGCOSTHEAD
                            where SETUP_TRAININGCOSTHEAD.TCH_ID not in ( select TND_TRAINING_COST.TCH_ID from TND_TRAINING_COST 
		                            where TND_TRAINING_COST.ENR_ID = " + dbFactory.BuildParameterName("ENR_ID") + @" And
		                            TND_TRAINING_COST.TCC_ID	=	" + dbFactory.BuildParameterName("TCC_ID") + ")";
            IEnvelope objEnvelope;

            objEnvelope = new Envelope();
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand(sqlCommandText);
            // The same two named parameters serve both halves of the UNION, including the NOT IN
            // subquery.
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, _enrId ?? string.Empty);
            dbFactory.AddInParameter(cmdTrainingCost, "TCC_ID", DbType.String, _tccId ?? string.Empty);
            DataSet dtsSelectAllCostHead = dbFactory.ExecuteDataSet(cmdTrainingCost);
            objEnvelope.SetMaster(dtsSelectAllCostHead);
            return objEnvelope;
        }

        /// <summary>
        /// Returns one row with COST, the sum of the employee's lines within one enrollment; COST
        /// is NULL, not 0, when there are none.
        /// </summary>
        public IEnvelope SelectTotalCostOfEmployee(String _empId, String _enrId)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            IEnvelope objEnvelope = new Envelope();
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand("SELECT SUM(CT.COT_COST) COST" +
                                                                      " FROM TND_TRAINING_COST CT" +
                                                                      " WHERE CT.EMP_ID= " + dbFactory.BuildParameterName("EMP_ID") +
                                                                      " AND CT.ENR_ID= " + dbFactory.BuildParameterName("ENR_ID") + " ");
            dbFactory.AddInParameter(cmdTrainingCost, "EMP_ID", DbType.String, _empId ?? string.Empty);
            dbFactory.AddInParameter(cmdTrainingCost, "ENR_ID", DbType.String, _enrId ?? string.Empty);
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdTrainingCost);
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }

        /// <summary>
        /// Sums the employee's costs for CLP_ID from start to end, inclusive at both ends, over all
        /// enrollments. The single totalcost value is NULL when no line falls in the range.
        /// </summary>
        public IEnvelope SelectYearlyTotalCostOfEmployee(String _empId, String _startCLPId, String _endCLPId)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            IEnvelope objEnvelope = new Envelope();
            String sqlCommandText = string.Empty;
            sqlCommandText = @"SELECT SUM(TNDC.COT_COST) totalcost FROM TND_TRAINING_COST TNDC
                    WHERE TNDC.EMP_ID=" + dbFactory.BuildParameterName("EMP_ID") + @" AND 
                    (TNDC.CLP_ID>=" + dbFactory.BuildParameterName("START_CLP_ID") + " AND TNDC.CLP_ID<=" + dbFactory.BuildParameterName("END_CLP_ID") + ")";
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand(sqlCommandText);
            dbFactory.AddInParameter(cmdTrainingCost, "EMP_ID", DbType.String, _empId ?? string.Empty);
            dbFactory.AddInParameter(cmdTrainingCost, "START_CLP_ID", DbType.String, _startCLPId ?? string.Empty);
            dbFactory.AddInParameter(cmdTrainingCost, "END_CLP_ID", DbType.String, _endCLPId ?? string.Empty);
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdTrainingCost);
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }
        /// <summary>
        /// Reads TND_EMPLOYEE_BUDGET, the table TrainingBudget writes, returning every budget row
        /// of the employee for the given CLY_ID. A year with several period rows yields several
        /// rows, so callers comparing against SelectYearlyTotalCostOfEmployee must add them up.
        /// </summary>
        public IEnvelope SelectAllocatedBudgetOfEmp(String _empId, String _year)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            IEnvelope objEnvelope = new Envelope();
            String sqlCommandText = string.Empty;
            sqlCommandText = @"SELECT * FROM TND_EMPLOYEE_BUDGET bud
                     where bud.EMP_ID=" + dbFactory.BuildParameterName("EMP_ID") + @" and bud.CLY_ID=" + dbFactory.BuildParameterName("CLY_ID");
            DbCommand cmdTrainingCost = dbFactory.GetSqlStringCommand(sqlCommandText);
            dbFactory.AddInParameter(cmdTrainingCost, "EMP_ID", DbType.String, _empId ?? string.Empty);
            dbFactory.AddInParameter(cmdTrainingCost, "CLY_ID", DbType.String, _year ?? string.Empty);
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdTrainingCost);
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }
    }
}
