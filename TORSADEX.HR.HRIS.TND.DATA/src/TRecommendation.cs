/*
 * Reads and writes employee training recommendations in TND_EMP_RECOMMENDATION, joining course,
 * institute, employee and functional-area tables for the reads. The class holds no state: each
 * method gets the default configured Database from DatabaseFactory, runs one SQL statement and
 * either returns the affected row count or wraps a DataSet as the master of a new Envelope. Input
 * arrives the same way, as the master of the passed envelope, which must be a
 * TRecommendationSchema for the write methods and a string for the two filtered reads. IDs and
 * priority are bound as string parameters, while dates, the code and the company ID are put
 * straight into the SQL text.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace TORSADEX.HR.HRIS.TND.DATA
{
    class TRecommendation:IDBTRecommendation
    {
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Turns a possibly null field into parameter text, so null binds as an empty string rather
        /// than DBNull; for example, null gives "" and 42 gives "42".
        /// </summary>
        private static string ToSqlText(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Inserts one row built from the schema and returns ExecuteNonQuery's count, which is 1 on
        /// success.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            TRecommendationSchema loSchema = (TRecommendationSchema)_envelope.GetMaster();

            System.Text.StringBuilder loInsertStringBuilder = new System.Text.StringBuilder();
            loInsertStringBuilder.Append("INSERT INTO TND_EMP_RECOMMENDATION(TR_ID,TR_CODE,EMP_ID,FNA_ID,CRS_ID,MODULENAME,EXPECTED_DATE,REQUEST_DATE,PRIORITY,CPY_ID) VALUES (");

            loInsertStringBuilder.Append(" " + db.BuildParameterName("TRID") + ",");
            // TrCode is concatenated directly rather than bound, so its ToString text becomes a
            // literal in the VALUES list.
            loInsertStringBuilder.Append(" " + loSchema.TrCode + ",");
            loInsertStringBuilder.Append(" " + db.BuildParameterName("EmpID") + ",");
            loInsertStringBuilder.Append(" " + db.BuildParameterName("FNAID") + ",");
            loInsertStringBuilder.Append(" " + db.BuildParameterName("CRSID") + ",");
            // ModuleName is always written as the fixed literal 'tnd', both here and in Update.
            loInsertStringBuilder.Append(" 'tnd',");
            // Dates go through SetDateFormat with the current db, and its returned text is placed
            // as-is into the statement.
            loInsertStringBuilder.Append(" " + TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(loSchema.ExpectedDate, db) + ",");
            loInsertStringBuilder.Append(" " + TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(loSchema.RequestDate, db) + ",");
            loInsertStringBuilder.Append(" " + db.BuildParameterName("Priority") + ",");
            // The company ID comes from Utilities at call time, not from the schema, and closes
            // the VALUES list.
            loInsertStringBuilder.Append(Utilities.GetCurrentCompanyID() + ")");

            DbCommand loCommand = db.GetSqlStringCommand(loInsertStringBuilder.ToString());
            // Parameters are added in the same order as their placeholders appear in the SQL;
            // keeping the two in step lets providers that bind by position line up correctly.
            db.AddInParameter(loCommand, "TRID", DbType.String, ToSqlText(loSchema.TRID));
            db.AddInParameter(loCommand, "EmpID", DbType.String, ToSqlText(loSchema.EmpID));
            db.AddInParameter(loCommand, "FNAID", DbType.String, ToSqlText(loSchema.FNAID));
            db.AddInParameter(loCommand, "CRSID", DbType.String, ToSqlText(loSchema.CRSID));
            db.AddInParameter(loCommand, "Priority", DbType.String, ToSqlText(loSchema.priority));

            return db.ExecuteNonQuery(loCommand);
        }

        /// <summary>
        /// Rewrites every editable column of the row whose TR_ID matches the schema's TRID; TR_CODE
        /// and CPY_ID are left unchanged. If no row matches, it returns 0.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            TRecommendationSchema loSchema = (TRecommendationSchema)_envelope.GetMaster();

            System.Text.StringBuilder loInsertStringBuilder = new System.Text.StringBuilder();
            loInsertStringBuilder.Append("UPDATE TND_EMP_RECOMMENDATION SET ");
            loInsertStringBuilder.Append(" EMP_ID = " + db.BuildParameterName("EmpID") + ",");
            loInsertStringBuilder.Append(" FNA_ID= " + db.BuildParameterName("FNAID") + ", ");
            loInsertStringBuilder.Append(" CRS_ID = " + db.BuildParameterName("CRSID") + ",");
            loInsertStringBuilder.Append(" Expected_Date = " + TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(loSchema.ExpectedDate, db) + ",");
            loInsertStringBuilder.Append(" Request_Date = " + TORSADEX.HR.HRIS.CORE.GlobalVariableClass.SetDateFormat(loSchema.RequestDate, db) + ", ");
            loInsertStringBuilder.Append(" ModuleName = 'tnd',");
            loInsertStringBuilder.Append(" Priority = " + db.BuildParameterName("Priority"));
            loInsertStringBuilder.Append(" WHERE TR_ID =" + db.BuildParameterName("TRID"));

            DbCommand loCommand = db.GetSqlStringCommand(loInsertStringBuilder.ToString());
            db.AddInParameter(loCommand, "EmpID", DbType.String, ToSqlText(loSchema.EmpID));
            db.AddInParameter(loCommand, "FNAID", DbType.String, ToSqlText(loSchema.FNAID));
            db.AddInParameter(loCommand, "CRSID", DbType.String, ToSqlText(loSchema.CRSID));
            db.AddInParameter(loCommand, "Priority", DbType.String, ToSqlText(loSchema.priority));
            // TRID is added last because its placeholder is in the WHERE clause, after all the SET
            // placeholders.
            db.AddInParameter(loCommand, "TRID", DbType.String, ToSqlText(loSchema.TRID));

            return db.ExecuteNonQuery(loCommand);
        }

        public int Delete(IEnvelope _envelope)
        {
            // Unlike Create and Update, TRID is converted with ToString directly, so it must be
            // non-null here or a NullReferenceException is raised before the delete.
            TRecommendationSchema loSchema = (TRecommendationSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand loCommand = db.GetSqlStringCommand("DELETE FROM TND_EMP_RECOMMENDATION WHERE TR_ID = " + db.BuildParameterName("TRID"));
            db.AddInParameter(loCommand, "TRID", DbType.String, loSchema.TRID.ToString());
            return db.ExecuteNonQuery(loCommand);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            return null;
        }
        /// <summary>
        /// Returns one row per course-calendar entry with its course and institute columns. Because
        /// these are inner joins, courses without a calendar entry and entries whose institute is
        /// missing are left out.
        /// </summary>
        public IEnvelope SelectAllCourseWithCalender()
        {
            string sql = " SELECT * FROM  SETUP_COURSE C " +
                         " INNER JOIN  TND_COURSECALENDER CCAL ON C.CRS_ID=CCAL.CRS_ID" +
                         " INNER JOIN SETUP_INSTITUTE INT ON CCAL.IST_ID=INT.IST_ID" ;
                

            Database db = DatabaseFactory.CreateDatabase();
            DataSet dataset = db.ExecuteDataSet(CommandType.Text, sql);

            //Build Envelope
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataset);
            return envelope;
        }
        /// <summary>
        /// Lists one employee's recommendations with the course title. The envelope master must be
        /// a string, or the cast throws InvalidCastException.
        /// </summary>
        public IEnvelope SelectRecommendationByEmpID(IEnvelope _envelope)
        {
            string EmpID = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string Sql = " SELECT SETUP_COURSE.CRS_TITLE,TND_EMP_RECOMMENDATION.TR_ID," +
                         " TND_EMP_RECOMMENDATION.ModuleName,TND_EMP_RECOMMENDATION.Request_Date,"+ 
                         " TND_EMP_RECOMMENDATION.Expected_Date,TND_EMP_RECOMMENDATION.EMP_ID," +
                         " TND_EMP_RECOMMENDATION.CRS_ID" +
                         " FROM TND_EMP_RECOMMENDATION" +
                         " INNER JOIN SETUP_COURSE ON SETUP_COURSE.CRS_ID=TND_EMP_RECOMMENDATION.CRS_ID"+
                         " WHERE TND_EMP_RECOMMENDATION.EMP_ID=" + db.BuildParameterName("EmpID"); 

            DbCommand command = db.GetSqlStringCommand(Sql);
            // A null ID is bound as an empty string, so only rows whose EMP_ID is empty would
            // match.
            db.AddInParameter(command, "EmpID", DbType.String, EmpID ?? string.Empty);
            DataSet dataset = db.ExecuteDataSet(command);

            //Build Envelope
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataset);
            return envelope;
        }
        /// <summary>
        /// Returns employee, current placement, recommendation, course and functional-area columns
        /// for every recommended employee, narrowed by extra SQL taken from the envelope master.
        /// </summary>
        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            // This text is appended directly after the closing parenthesis of the WHERE condition,
            // so it must begin with a connector such as AND, or be empty to apply no further
            // filter.
            string Sql = (string)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            // All joins are inner, so a recommendation is dropped if its course, functional area,
            // or its employee's gender or marital status has no matching row.
            string query=" SELECT SETUP_EMPLOYEE.EMP_FIRSTNAME, SETUP_EMPLOYEE.EMP_LASTNAME, SETUP_EMPLOYEE.EMP_FATHERNAME, SETUP_EMPLOYEE.EMP_DOB, " +
                    " SETUP_EMPLOYEE.EMP_JOINDATE, SETUP_EMPLOYEE.GEN_ID, SETUP_EMPLOYEE.MAT_ID, "+
                    " SETUP_EMPLOYEE.EMP_BIRTHPLACE,SETUP_EMPLOYEE.REL_ID, SETUP_EMPLOYEE.EMP_PEMADDRESS, "+
                    " SETUP_EMPLOYEE.EMP_PRTADDRESS, SETUP_EMPLOYEE.EMP_PHONE, SETUP_EMPLOYEE.EMP_CELL, "+
                    " SETUP_EMPLOYEE.EMP_EMAIL, SETUP_EMPLOYEE.EMP_NIC, SETUP_EMPLOYEE.EMP_NICISSUEDATE, " +
                    " SETUP_EMPLOYEE.EMP_NICEXPIRYDATE, SETUP_EMPLOYEE.EMP_EOBI, SETUP_EMPLOYEE.EMP_NTN, " +
                    " SETUP_EMPLOYEE.EMP_SSN, SETUP_EMPLOYEE.EMP_MEDICALNUMBER, SETUP_EMPLOYEE.EMP_MAILINGADDRESS, " +
                    " SETUP_EMPLOYEE.CTY_ID, SETUP_EMPLOYEE.CON_ID, SETUP_EMPLOYEE.LVG_ID, SETUP_EMPLOYEE.ACG_ID, " +
                    " SETUP_EMPLOYEEPLACEMENT.EMP_ID AS Expr1, SETUP_EMPLOYEEPLACEMENT.PL_LOCATION, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT, SETUP_EMPLOYEEPLACEMENT.PL_SHIFT, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION, SETUP_EMPLOYEEPLACEMENT.PL_GRADE, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE_TYPE, SETUP_EMPLOYEEPLACEMENT.PL_PFFUND, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_CURRENCY, SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION_OLD, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_PENSION, SETUP_EMPLOYEEPLACEMENT.PL_DIVISION, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_COMPANY, SETUP_EMPLOYEEPLACEMENT.PL_PAYGROUP, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_MEDFUND, SETUP_EMPLOYEEPLACEMENT.PL_STEP, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_DATEDESIGNATION, SETUP_EMPLOYEEPLACEMENT.PL_SBFFUND, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_SPFPROFIT, SETUP_EMPLOYEEPLACEMENT.PL_GRATUITY_GROUP, " +
                    " SETUP_EMPLOYEEPLACEMENT.PL_PERIOD, " +

                    " TND_EMP_RECOMMENDATION.TR_ID,TND_EMP_RECOMMENDATION.EMP_ID,TND_EMP_RECOMMENDATION.FNA_ID,TND_EMP_RECOMMENDATION.CRS_ID,TND_EMP_RECOMMENDATION.Expected_Date, " +
                    " TND_EMP_RECOMMENDATION.Request_Date,TND_EMP_RECOMMENDATION.ModuleName,TND_EMP_RECOMMENDATION.Priority,TND_EMP_RECOMMENDATION.TR_Code, " +
                    " SETUP_COURSE.CRS_TITLE,SETUP_FUNCTIONALAREA.FNA_TITLE " +
                    
                    " FROM SETUP_EMPLOYEE INNER JOIN " +
                      " SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID INNER JOIN TND_EMP_RECOMMENDATION ON SETUP_EMPLOYEE.EMP_ID =TND_EMP_RECOMMENDATION.EMP_ID " +
                        " INNER JOIN SETUP_FUNCTIONALAREA on TND_EMP_RECOMMENDATION.FNA_ID = SETUP_FUNCTIONALAREA.FNA_ID "+
                        " INNER JOIN SETUP_COURSE on TND_EMP_RECOMMENDATION.CRS_ID =SETUP_COURSE.CRS_ID "+
		                " INNER JOIN SYS_SETUP_GENDER on SETUP_EMPLOYEE.GEN_ID =SYS_SETUP_GENDER.GEN_ID "+
		                " INNER JOIN SYS_SETUP_MARITALSTATUS on SETUP_EMPLOYEE.MAT_ID =SYS_SETUP_MARITALSTATUS.MAT_ID " +

                    " WHERE     (SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = " +
                                             " (SELECT     MAX(MaxPEriod.PL_PERIOD) " +
                                               " FROM          SETUP_EMPLOYEEPLACEMENT MaxPEriod " +
                                               " WHERE      (MaxPEriod.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID) " +
                                               " GROUP BY EMP_ID)) " + Sql; 

            DataSet dataset = db.ExecuteDataSet(CommandType.Text, query);

            //Build Envelope
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataset);
            return envelope;
        }

        /// <summary>
        /// Lists each employee who has at least one recommendation; DISTINCT collapses an employee
        /// with three recommendations into a single ID and first-name row.
        /// </summary>
        public IEnvelope GetAllRecommendedEmployee()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string query = "SELECT DISTINCT SE.EMP_ID, SE.EMP_FIRSTNAME FROM SETUP_EMPLOYEE SE JOIN " +
                            " TND_EMP_RECOMMENDATION TR ON SE.EMP_ID = TR.EMP_ID ";
            DataSet dataset = db.ExecuteDataSet(CommandType.Text, query);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataset);
            return envelope;
        }
        /// <summary>
        /// Returns a one-row DataSet whose TR_CODE column is the highest existing code plus one;
        /// for example, if the highest code is 17, the result is 18. On an empty table, MAX yields
        /// NULL, so the column holds NULL rather than 1.
        /// </summary>
        public IEnvelope SelectMaxRecommendationCode()
        {
            Database db = DatabaseFactory.CreateDatabase();
            IEnvelope envelope = new Envelope();
            DataSet dataset = db.ExecuteDataSet(CommandType.Text, "SELECT MAX(TR_CODE) + 1  TR_CODE FROM TND_EMP_RECOMMENDATION");
            envelope.SetMaster(dataset);
            return envelope;
        }
    }
}
