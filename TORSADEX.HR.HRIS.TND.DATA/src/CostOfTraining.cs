/*
 * Reads and writes rows of TND_COST OF TRAINING, the table TND_COSTOFTRAINING, through the default
 * Enterprise Library database that DatabaseFactory.CreateDatabase opens afresh in every method.
 * Each method builds a SQL string in which ID columns are bound as string parameters and numeric
 * fields such as sequence number and cost are written straight into the text, then runs it. Writes
 * return the affected-row count from ExecuteNonQuery, and reads wrap the resulting DataSet as the
 * master of a new Envelope. The envelope's master must be of the type each method casts to (a
 * CostOfTrainingSchema, a string or an int), otherwise the cast throws InvalidCastException. Rows
 * are identified by course ID together with COT_ID, and SelectMaxCostOfTrainingID yields the next
 * COT_ID within one course.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.TND.DATA
{
    class CostOfTraining : IDBCostOfTraining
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
        /// Inserts one cost row and returns the affected-row count, 1 when the insert succeeds;
        /// COT_ID comes from the schema, so it must already be chosen and unique within the course.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {

            CostOfTrainingSchema recCostOfTraining = (CostOfTrainingSchema)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            // Each name built by BuildParameterName gets the provider's parameter prefix and must
            // match a name passed to AddInParameter below, or the command fails for an unbound
            // parameter; CPY_ID is always the current company from Utilities.GetCurrentCompanyID.
            string strSql = "INSERT INTO TND_COSTOFTRAINING"
                            + "(CRS_ID,COT_ID,TCC_SEQ_NO,TCH_COST,CPY_ID,TCH_ID" +
                            ",EENR_ID,EMP_ID" +
                            ")"
                            + "VALUES("
                            + " " + dbFactory.BuildParameterName("CRS_ID") + ","
                            + " " + recCostOfTraining.CostOFTrainingID + ","
                            + " " + recCostOfTraining.SequenceNo + ","
                            + " " + recCostOfTraining.TrainingCost + ","
                            + Utilities.GetCurrentCompanyID() + ","
                            + " " + dbFactory.BuildParameterName("TCH_ID") + ","
                            + " " + dbFactory.BuildParameterName("EENR_ID") + ","
                            + " " + dbFactory.BuildParameterName("EMP_ID") + ")";
            DbCommand cmdCostOfTraining = dbFactory.GetSqlStringCommand(strSql);
            // Casting to object before Convert.ToString means a null ID becomes an empty string
            // rather than a null parameter value.
            dbFactory.AddInParameter(cmdCostOfTraining, "CRS_ID", DbType.String, Convert.ToString((object)recCostOfTraining.CourseID));
            dbFactory.AddInParameter(cmdCostOfTraining, "TCH_ID", DbType.String, Convert.ToString((object)recCostOfTraining.TrainingCostHeadID));
            dbFactory.AddInParameter(cmdCostOfTraining, "EENR_ID", DbType.String, Convert.ToString((object)recCostOfTraining.EnrollmentID));
            dbFactory.AddInParameter(cmdCostOfTraining, "EMP_ID", DbType.String, Convert.ToString((object)recCostOfTraining.EmployeeID));
            return dbFactory.ExecuteNonQuery(cmdCostOfTraining);
        }

        /// <summary>
        /// Rewrites sequence number, cost, cost head and employee for the row matching both course
        /// ID and COT_ID; EENR_ID and CPY_ID keep their stored values, and 0 is returned when no
        /// row matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            CostOfTrainingSchema recCostOfTraining = (CostOfTrainingSchema)_envelope.GetMaster();            
            Database dbFactory = DatabaseFactory.CreateDatabase();
            string strSql = "UPDATE TND_COSTOFTRAINING SET "            
                            + " TCC_SEQ_NO = " + recCostOfTraining.SequenceNo + ","
                            + " TCH_COST = " + recCostOfTraining.TrainingCost + ","
                            + " TCH_ID = " + dbFactory.BuildParameterName("TCH_ID") + ","
                            + " EMP_ID = " + dbFactory.BuildParameterName("EMP_ID")
                            + " WHERE CRS_ID = " + dbFactory.BuildParameterName("CRS_ID") + " AND COT_ID = " + recCostOfTraining.CostOFTrainingID;
            DbCommand cmdCostOfTraining = dbFactory.GetSqlStringCommand(strSql);
            dbFactory.AddInParameter(cmdCostOfTraining, "TCH_ID", DbType.String, Convert.ToString((object)recCostOfTraining.TrainingCostHeadID));
            dbFactory.AddInParameter(cmdCostOfTraining, "EMP_ID", DbType.String, Convert.ToString((object)recCostOfTraining.EmployeeID));
            dbFactory.AddInParameter(cmdCostOfTraining, "CRS_ID", DbType.String, Convert.ToString((object)recCostOfTraining.CourseID));
            return dbFactory.ExecuteNonQuery(cmdCostOfTraining);
        }

        /// <summary>
        /// Removes only the row for this course and COT_ID pair, returning 0 if it is already gone.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            CostOfTrainingSchema recCostOfTraining = (CostOfTrainingSchema)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DbCommand cmdCostOfTraining = dbFactory.GetSqlStringCommand("DELETE FROM TND_COSTOFTRAINING WHERE CRS_ID = " + dbFactory.BuildParameterName("CRS_ID") + " AND COT_ID = " + recCostOfTraining.CostOFTrainingID);
            dbFactory.AddInParameter(cmdCostOfTraining, "CRS_ID", DbType.String, Convert.ToString((object)recCostOfTraining.CourseID));
            return dbFactory.ExecuteNonQuery(cmdCostOfTraining);
        }


        /// <summary>
        /// The master here is a plain COT_ID string, not a schema; because only COT_ID is filtered,
        /// rows for every course sharing that COT_ID come back together. A null master throws at
        /// ToString.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            String strCostOfTrainingID = (String)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DbCommand cmdCostOfTraining = dbFactory.GetSqlStringCommand("SELECT * FROM TND_COSTOFTRAINING WHERE COT_ID = " + dbFactory.BuildParameterName("COT_ID"));
            dbFactory.AddInParameter(cmdCostOfTraining, "COT_ID", DbType.String, strCostOfTrainingID.ToString());
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdCostOfTraining);
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }


        /// <summary>
        /// The master is an enrollment ID string; the inner join adds TCH_TITLE from
        /// SETUP_TRAININGCOSTHEAD and drops any cost row whose TCH_ID has no matching cost head.
        /// </summary>
        public IEnvelope SelectTrainingCostByID(IEnvelope _envelope)
        {
            String strEnrollmentID = (String)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            string strQuery = "SELECT TCT.COT_ID,TCT.CRS_ID,TCT.TCC_SEQ_NO,TCT.TCH_COST,TCT.TCH_ID,TCT.EENR_ID,TCT.EMP_ID,TCH.TCH_TITLE FROM TND_COSTOFTRAINING TCT INNER JOIN SETUP_TRAININGCOSTHEAD TCH ON TCT.TCH_ID=TCH.TCH_ID WHERE EENR_ID = " + dbFactory.BuildParameterName("EENR_ID");
            DbCommand cmdCostOfTraining = dbFactory.GetSqlStringCommand(strQuery);
            dbFactory.AddInParameter(cmdCostOfTraining, "EENR_ID", DbType.String, strEnrollmentID.ToString());
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdCostOfTraining);
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }



        /// <summary>
        /// Returns every row of the table in one DataSet with no filtering.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(CommandType.Text, "SELECT * FROM TND_COSTOFTRAINING");
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }

        #endregion

      

        /// <summary>
        /// The master must be a boxed int, since an unboxing cast fails for long or string; returns
        /// enrollments with that TCC_SEQ_NO, adding employee first name and department title, for
        /// employees whose leave date is null, empty or equal to
        /// GlobalVariableClass.DefaultNullDate.
        /// </summary>
        public IEnvelope GetEmployeeCostOfTrainingByID(IEnvelope _envelope)
        {
            int iTCCSEQNO = (int)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            // DISTINCT collapses the repeats the join to TND_COSTOFTRAINING creates, for example
            // three cost rows with the same sequence number would otherwise list each enrollment
            // three times.
            string sqlCommandText = "SELECT distinct TEE.EENR_ID, TEE.EMP_ID, SE.EMP_FIRSTNAME, TEE.DPT_ID, SD.DPT_TITLE, TEE.EENR_EXPDATE,"
                + " TEE.EENR_ISPRESENT, TEE.EENR_NO, TEE.CRS_ID, TEE.TCC_SEQ_NO, TEE.EENR_COURSEMATERIALSCORE, TEE.EENR_PERSONALSKILLSSCORE"
                + " FROM TND_EMPLOYEE_ENROLLMENT TEE INNER JOIN TND_COSTOFTRAINING COFT ON TEE.TCC_SEQ_NO = COFT.TCC_SEQ_NO INNER JOIN "
                + "SETUP_EMPLOYEE SE ON TEE.EMP_ID = SE.EMP_ID INNER JOIN "
                + "SETUP_DEPARTMENT SD ON TEE.DPT_ID = SD.DPT_ID"
                + " WHERE TEE.TCC_SEQ_NO = " + iTCCSEQNO + " AND (SE.EMP_DATELEAVE IS NULL OR SE.EMP_DATELEAVE='' OR SE.EMP_DATELEAVE = "
                + GlobalVariableClass.DefaultNullDate + ")";
            DataSet dtsEmployeeCostOfTraining = dbFactory.ExecuteDataSet(CommandType.Text, sqlCommandText);
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsEmployeeCostOfTraining);
            return objEnvelope;
        }

        /// <summary>
        /// The master string is appended verbatim as the entire WHERE clause, so it must be a
        /// complete SQL condition over this table's columns; a null master throws at ToString.
        /// </summary>
        public IEnvelope SelectActualCostByID(IEnvelope _envelope)
        {
            String strCondition = (String)_envelope.GetMaster();
            Database dbFactory = DatabaseFactory.CreateDatabase();
            string strQuery = "SELECT * FROM TND_COSTOFTRAINING WHERE " + strCondition.ToString();
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(CommandType.Text, strQuery);
            IEnvelope objEnvelope = new Envelope();
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }

        /// <summary>
        /// Returns a one-row DataSet whose COT_ID column is the course's highest COT_ID plus one,
        /// for example existing IDs 1, 2 and 5 give 6. A course with no rows makes MAX return NULL,
        /// so the column is DBNull rather than 1 and the caller must handle that.
        /// </summary>
        public IEnvelope SelectMaxCostOfTrainingID(String CRSID)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            IEnvelope objEnvelope = new Envelope();
            DbCommand cmdCostOfTraining = dbFactory.GetSqlStringCommand("SELECT MAX(COT_ID) + 1  COT_ID FROM TND_COSTOFTRAINING WHERE CRS_ID = " + dbFactory.BuildParameterName("CRS_ID"));
            // A null course ID is sent as an empty string, which normally matches no course and so
            // also yields the DBNull result.
            dbFactory.AddInParameter(cmdCostOfTraining, "CRS_ID", DbType.String, CRSID ?? string.Empty);
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdCostOfTraining);
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }

        /// <summary>
        /// Returns a one-row DataSet whose COST column sums TCH_COST over the rows for this
        /// employee and enrollment, for example 100 and 250 give 350; with no matching rows the sum
        /// is DBNull, not 0.
        /// </summary>
        public IEnvelope SelectTotalCostOfEmployee(String EMPID, String ENRID)
        {
            Database dbFactory = DatabaseFactory.CreateDatabase();
            IEnvelope objEnvelope = new Envelope();                
            DbCommand cmdCostOfTraining = dbFactory.GetSqlStringCommand("SELECT SUM(CT.TCH_COST) COST" +
                                                                        " FROM TND_COSTOFTRAINING CT" +
                                                                        " WHERE CT.EMP_ID= " + dbFactory.BuildParameterName("EMP_ID") +
                                                                        " AND CT.EENR_ID= " + dbFactory.BuildParameterName("EENR_ID") + " ");
            dbFactory.AddInParameter(cmdCostOfTraining, "EMP_ID", DbType.String, EMPID ?? string.Empty);
            dbFactory.AddInParameter(cmdCostOfTraining, "EENR_ID", DbType.String, ENRID ?? string.Empty);
            DataSet dtsCostOfTraining = dbFactory.ExecuteDataSet(cmdCostOfTraining);               
            objEnvelope.SetMaster(dtsCostOfTraining);
            return objEnvelope;
        }
    }
}
