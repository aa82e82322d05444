/*
 * Reads and writes objective records in PRFM_Objectives, and sums section weights from
 * PRFM_ObjtDtSection linked through PRFM_ObjtDetail. Every method gets its own Database from
 * DatabaseFactory's default configuration. It takes its input from the envelope's master, and
 * sometimes its detail; the input is either a CORE.ObjectivesSchema or a string ID. The method
 * builds SQL text by concatenation, with values placed inside single-quoted literals through
 * EscapeSql, and runs it. Query results come back as DataSets set on a new Envelope. The class has
 * no fields, so nothing is shared between calls and no call order is required. Create stores
 * whatever ID the schema already carries; GetMaxID reports the current largest Objt_Id.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    /// <summary>
    /// Has no fields, so an instance keeps no state between calls and can be reused freely; each
    /// call opens its own connection through the factory.
    /// </summary>
    internal class Objectives : PERFORMANCE.CORE.IDBObjectives, HRIS.CORE.ICRUDOperations
    {
        public int Activate(HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null into a string adds nothing, so
        /// a null field ends up as '' in the SQL rather than NULL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery. The outer try turns any failure
        /// into a plain Exception.
        /// </summary>
        public int Create(HRIS.CORE.IEnvelope _envelope)
        {
            // Created outside both attempts, so the first insert and the fallback insert run
            // against the same Database instance.
            Database database = DatabaseFactory.CreateDatabase();
            CORE.ObjectivesSchema objective = (CORE.ObjectivesSchema)_envelope.GetMaster();
            string SQL;
            string SQL1;
            int returnValue = 0;
            try
            {
                try
                {

                    // The first attempt leaves out Dept_Id, SEC_ID and LOC_ID, so those columns
                    // get whatever the table supplies when they are omitted.
                    SQL = "INSERT INTO PRFM_Objectives (Objt_Id,CPY_Id,JD_ID,";
                    SQL = SQL + "EMP_ID,cl_iperiod,Objt_SalaryBefore,";
                    SQL = SQL + "Objt_Status,Objt_EnteredBy,Objt_EnteredWhen,";
                    SQL = SQL + "Objt_Year,Objt_Date,Objt_Remarks,Objt_TotalAward,PLN_ID) VALUES ( ";
                    // The ID is appended without quotes, so its text must already be a valid
                    // numeric literal.
                    SQL = SQL + objective.ID + ",";
                    SQL = SQL + "'" + EscapeSql(objective.CompanyID) + "',";
                    // A null, empty or whitespace-only JobDescriptionID is stored as SQL NULL
                    // instead of an empty string.
                    if (objective.JobDescriptionID == null || objective.JobDescriptionID.Trim() == "")
                    {
                        SQL += " null, ";
                    }
                    else
                    {
                        SQL = SQL + "'" + EscapeSql(objective.JobDescriptionID) + "', ";
                    }
                    SQL = SQL + "'" + EscapeSql(objective.EmployeeID) + "',";
                    // CalenderID, SalaryBefore and Year are converted to text and quoted, so the
                    // database converts the strings to the column types.
                    SQL = SQL + "'" + EscapeSql(Convert.ToString(objective.CalenderID)) + "',";
                    SQL = SQL + "'" + EscapeSql(Convert.ToString(objective.SalaryBefore)) + "',";
                    // Status and EnteredBy call Replace directly, so a null value throws here. The
                    // fallback insert does the same, so such a call always ends in the outer
                    // catch.
                    SQL = SQL + "'" + objective.Status.Replace("'", "''") + "',";
                    SQL = SQL + "'" + objective.EnteredBy.Replace("'", "''") + "',";
                    // The formatted date is appended without quotes, so SetDateFormat must return
                    // a complete date expression for this database.
                    SQL = SQL + HRIS.CORE.GlobalVariableClass.SetDateFormat(objective.EnteredWhen, database) + ",";
                    SQL = SQL + "'" + EscapeSql(Convert.ToString(objective.Year)) + "',";
                    SQL = SQL + HRIS.CORE.GlobalVariableClass.SetDateFormat(objective.Date, database) + ",";
                    // Blank Remarks become NULL, so for example "   " is stored as NULL rather
                    // than as spaces.
                    if (objective.Remarks == null || objective.Remarks.Trim() == "")
                    {
                        SQL += " null, ";
                    }
                    else
                    {
                        SQL = SQL + "'" + objective.Remarks.Replace("'", "''") + "',";
                    }

                    // Zero or negative awards are stored as NULL. A positive total such as 5 is
                    // written as '5'.
                    if (objective.TotalAwards > 0)
                    {
                        SQL = SQL + "'" + objective.TotalAwards + "',";
                    }
                    else
                    {
                        SQL = SQL + " null , ";
                    }

                    // A PLN_ID of 0 is stored as NULL. GetObjectiveIDOnRefresh and
                    // GetApprovedObjectivesforAssessment match on PLN_ID is null, so rows created
                    // with 0 are the ones those queries return.
                    if (objective.PLN_ID != 0)
                    { SQL = SQL + "'" + objective.PLN_ID + "'"; }
                    else
                    { SQL = SQL + "NULL"; }
                    SQL = SQL + ")";
                    returnValue = database.ExecuteNonQuery(CommandType.Text, SQL);
                }
                catch
                {

                    // Runs after any exception from the first attempt, whether it came from
                    // building the text or from executing it. This insert adds Dept_Id, SEC_ID and
                    // LOC_ID and drops the blank-to-NULL rules. JobDescriptionID and Remarks are
                    // always quoted, so blank input is stored as '', and TotalAwards is quoted
                    // even when it is 0.
                    SQL1 = "INSERT INTO PRFM_Objectives (Objt_Id,CPY_Id,Dept_Id,SEC_ID,LOC_ID,JD_ID,";
                    SQL1 = SQL1 + "EMP_ID,cl_iperiod,Objt_SalaryBefore,";
                    SQL1 = SQL1 + "Objt_Status,Objt_EnteredBy,Objt_EnteredWhen,";
                    SQL1 = SQL1 + "Objt_Year,Objt_Date,Objt_Remarks,Objt_TotalAward,PLN_ID) VALUES ( ";
                    SQL1 = SQL1 + objective.ID + ",";
                    SQL1 = SQL1 + "'" + EscapeSql(objective.CompanyID) + "',";
                    SQL1 = SQL1 + "'" + EscapeSql(objective.DepartmentID) + "',";
                    SQL1 = SQL1 + "'" + EscapeSql(objective.SectionID) + "',";
                    SQL1 = SQL1 + "'" + EscapeSql(objective.LocationID) + "',";
                    SQL1 = SQL1 + "'" + EscapeSql(objective.JobDescriptionID) + "',";
                    SQL1 = SQL1 + "'" + EscapeSql(objective.EmployeeID) + "',";
                    SQL1 = SQL1 + "'" + EscapeSql(Convert.ToString(objective.CalenderID)) + "',";
                    SQL1 = SQL1 + "'" + EscapeSql(Convert.ToString(objective.SalaryBefore)) + "',";
                    SQL1 = SQL1 + "'" + objective.Status.Replace("'", "''") + "',";
                    SQL1 = SQL1 + "'" + objective.EnteredBy.Replace("'", "''") + "',";
                    SQL1 = SQL1 + HRIS.CORE.GlobalVariableClass.SetDateFormat(objective.EnteredWhen, database) + ",";
                    SQL1 = SQL1 + "'" + EscapeSql(Convert.ToString(objective.Year)) + "',";
                    SQL1 = SQL1 + HRIS.CORE.GlobalVariableClass.SetDateFormat(objective.Date, database) + ",";
                    SQL1 = SQL1 + "'" + EscapeSql(objective.Remarks) + "',";
                    SQL1 = SQL1 + "'" + objective.TotalAwards + "',";
                    if (objective.PLN_ID != 0)
                    { SQL1 = SQL1 + "'" + objective.PLN_ID + "'"; }
                    else
                    { SQL1 = SQL1 + "NULL"; }
                    SQL1 = SQL1 + ")";
                    // If this fallback also throws, control goes to the outer catch, and only its
                    // message reaches the caller.
                    returnValue = database.ExecuteNonQuery(CommandType.Text, SQL1);
                }
            }
            catch (Exception ex)
            {
                // The new Exception carries only the message text. The original exception's type
                // and stack trace are not attached to it.
                throw new Exception(ex.Message);
            }
            return returnValue;
        }

        /// <summary>
        /// The first attempt changes only status, entered-by and remarks. The full rewrite runs
        /// only when that attempt throws. An update that matches no rows returns 0 without
        /// throwing, so it does not fall back.
        /// </summary>
        public int Update(HRIS.CORE.IEnvelope _envelope)
        {
            string SQL;
            string SQL1;
            try
            {
                try
                {
                    // Each branch fetches its own Database and schema object, so the fallback does
                    // not depend on anything the first attempt set up.
                    Database database1 = DatabaseFactory.CreateDatabase();
                    CORE.ObjectivesSchema objective1 = (CORE.ObjectivesSchema)_envelope.GetMaster();
                    SQL1 = "UPDATE PRFM_Objectives SET ";
                    // EscapeSql is used here, so a null Status or EnteredBy is written as '' and
                    // does not make this attempt throw.
                    SQL1 = SQL1 + "Objt_Status = '" + EscapeSql(objective1.Status) + "',";
                    SQL1 = SQL1 + "Objt_EnteredBy = '" + EscapeSql(objective1.EnteredBy) + "',";
                    SQL1 = SQL1 + "Objt_Remarks = '" + EscapeSql(objective1.Remarks) + "'";
                    // The ID is quoted here, while Create wrote it unquoted, so the database
                    // compares Objt_Id against text.
                    SQL1 = SQL1 + " WHERE Objt_Id = '" + objective1.ID + "'";

                    return database1.ExecuteNonQuery(CommandType.Text, SQL1);
                }
                catch
                {
                    Database database2 = DatabaseFactory.CreateDatabase();
                    CORE.ObjectivesSchema objective2 = (CORE.ObjectivesSchema)_envelope.GetMaster();
                    SQL = "UPDATE PRFM_Objectives SET ";
                    SQL = SQL + "CPY_Id = '" + EscapeSql(objective2.CompanyID) + "',";
                    SQL = SQL + "Dept_Id  = '" + EscapeSql(objective2.DepartmentID) + "',";
                    SQL = SQL + "SEC_ID = '" + EscapeSql(objective2.SectionID) + "',";
                    SQL = SQL + "LOC_ID = '" + EscapeSql(objective2.LocationID) + "',";
                    SQL = SQL + "JD_ID = '" + EscapeSql(objective2.JobDescriptionID) + "',";
                    SQL = SQL + "EMP_ID = '" + EscapeSql(objective2.EmployeeID) + "',";
                    SQL = SQL + "cl_iperiod = '" + EscapeSql(Convert.ToString(objective2.CalenderID)) + "',";
                    SQL = SQL + "Objt_SalaryBefore = '" + EscapeSql(Convert.ToString(objective2.SalaryBefore)) + "',";
                    // Unlike the first attempt, these lines call Replace directly, so a null
                    // Status or EnteredBy makes the fallback throw too.
                    SQL = SQL + "Objt_Status = '" + objective2.Status.Replace("'", "''") + "',";
                    SQL = SQL + "Objt_EnteredBy = '" + objective2.EnteredBy.Replace("'", "''") + "',";
                    SQL = SQL + "Objt_EnteredWhen = " + HRIS.CORE.GlobalVariableClass.SetDateFormat(objective2.EnteredWhen, database2) + ",";
                    SQL = SQL + "Objt_Year = '" + EscapeSql(Convert.ToString(objective2.Year)) + "',";
                    SQL = SQL + "Objt_Date = " + HRIS.CORE.GlobalVariableClass.SetDateFormat(objective2.Date, database2) + ",";
                    SQL = SQL + "Objt_Remarks = '" + EscapeSql(objective2.Remarks) + "',";
                    // TotalAwards is always written quoted, including 0, while Create's first
                    // attempt and UpdateObjtTotalPoints store non-positive totals as NULL. PLN_ID
                    // is never changed by either update.
                    SQL = SQL + "Objt_TotalAward = '" + objective2.TotalAwards + "'";
                    SQL = SQL + " WHERE Objt_Id = '" + objective2.ID + "'";
                    return database2.ExecuteNonQuery(CommandType.Text, SQL);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Changes only Objt_TotalAward for one objective and returns the affected row count. A
        /// total of 0 or less becomes NULL, e.g. 0 gives "SET Objt_TotalAward = null".
        /// </summary>
        public int UpdateObjtTotalPoints(HRIS.CORE.IEnvelope _envelope)
        {
            try
            {
                Database database = DatabaseFactory.CreateDatabase();
                CORE.ObjectivesSchema objective = (CORE.ObjectivesSchema)_envelope.GetMaster();

                string SQL1;
                SQL1 = "";
                SQL1 = SQL1 + "UPDATE PRFM_Objectives ";
                if (objective.TotalAwards > 0)
                {
                    // The award is appended without quotes, so its string form goes straight into
                    // the SQL as a number.
                    SQL1 = SQL1 + "   SET Objt_TotalAward = " + objective.TotalAwards;
                }
                else
                {
                    SQL1 = SQL1 + "   SET Objt_TotalAward = null ";
                }
                // The ID is unquoted here as well, so it must be numeric text.
                SQL1 = SQL1 + " WHERE OBJT_ID = " + objective.ID;
                return database.ExecuteNonQuery(CommandType.Text, SQL1);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The envelope master must be a string ID; any other type throws InvalidCastException at
        /// the cast. A null master passes the cast but throws NullReferenceException at ToString.
        /// Unlike Create and Update, errors propagate unchanged because there is no catch.
        /// </summary>
        public int Delete(HRIS.CORE.IEnvelope _envelope)
        {
            string objectivesID = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_Objectives WHERE Objt_Id = '" + EscapeSql(objectivesID.ToString()) + "'");
        }

        /// <summary>
        /// Returns every column of the matching objective as the master DataSet. An unknown ID
        /// gives a table with zero rows, not null.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectByID(HRIS.CORE.IEnvelope _envelope)
        {
            string Id = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();

            dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_Objectives WHERE Objt_Id = '" + EscapeSql(Id.ToString()) + "'");
            HRIS.CORE.IEnvelope envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        /// <summary>
        /// Returns every row of PRFM_Objectives in the master DataSet, with no filter applied.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectAll(HRIS.CORE.RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();

            string SQL;
            SQL = "SELECT * From PRFM_Objectives";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, SQL);
            HRIS.CORE.IEnvelope envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        /// <summary>
        /// Runs the same unfiltered query as SelectAll and returns the same shape of envelope.
        /// </summary>
        public HRIS.CORE.IEnvelope GetAllObjectives(HRIS.CORE.IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();

            string SQL;
            SQL = "SELECT * From PRFM_Objectives";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, SQL);
            HRIS.CORE.IEnvelope envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }


        /// <summary>
        /// An empty table makes MAX return a single row holding DBNull. Its ToString is "", so the
        /// method returns 0. With IDs 3, 7 and 12 it returns 12.
        /// </summary>
        public int GetMaxID()
        {
            Database database = DatabaseFactory.CreateDatabase();
            int MaxId = 0;
            DataSet dataSet = new DataSet();
            dataSet = database.ExecuteDataSet(CommandType.Text, "Select Max(Objt_Id) as ID from PRFM_Objectives");
            if ((dataSet.Tables[0].Rows.Count > 0))
                if (dataSet.Tables[0].Rows[0][0].ToString() != "")
                {
                    MaxId = Convert.ToInt32(dataSet.Tables[0].Rows[0][0].ToString());
                }
            return MaxId;
        }

        /// <summary>
        /// The master holds the objectives matching company, employee, year and plan; when PLN_ID
        /// is 0 it matches rows whose plan is NULL. The detail holds the same company, employee and
        /// year rows whose status is the literal '2', with no plan filter. Year is compared as
        /// quoted text.
        /// </summary>
        public HRIS.CORE.IEnvelope GetObjectiveIDOnRefresh(HRIS.CORE.IEnvelope _envelope)
        {
            CORE.ObjectivesSchema objective = (CORE.ObjectivesSchema)_envelope.GetMaster();
            string SQL;
            SQL = "Select Objt_Id as ID, Objt_TotalAward,emp_id,Objt_Remarks,objt_status,objt_enteredby,objt_enteredwhen,objt_verifiedby,objt_verifiedwhen from PRFM_Objectives where CPY_ID = '" + EscapeSql(objective.CompanyID) + "' AND EMP_ID = '" + EscapeSql(objective.EmployeeID) + "' AND OBJT_YEAR = '" + EscapeSql(Convert.ToString(objective.Year)) + "'";
            if (objective.PLN_ID != 0)
                SQL = SQL + " AND PLN_ID = " + objective.PLN_ID;
            else
                SQL = SQL + " AND PLN_ID is null";
            string SQL1;
            // Unlike the master query, this one has no PLN_ID condition, so it can include rows
            // from any plan.
            SQL1 = "Select Objt_Id as ID, Objt_TotalAward,emp_id,Objt_Remarks,objt_status,objt_enteredby,objt_enteredwhen,objt_verifiedby,objt_verifiedwhen from PRFM_Objectives where CPY_ID = '" + EscapeSql(objective.CompanyID) + "' AND EMP_ID = '" + EscapeSql(objective.EmployeeID) + "' AND objt_status = '" + 2 + "' AND OBJT_YEAR = '" + EscapeSql(Convert.ToString(objective.Year)) + "'";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, SQL);
            // Both queries run on the same Database instance, one after the other, and neither
            // depends on the other's result.
            DataSet dataSet1 = database.ExecuteDataSet(CommandType.Text, SQL1);
            HRIS.CORE.IEnvelope envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            envelope.SetDetail(dataSet1);
            return envelope;
        }

        /// <summary>
        /// Returns only rows whose status is the literal '1' and whose PLN_ID is NULL, for the
        /// given company, employee and year.
        /// </summary>
        public HRIS.CORE.IEnvelope GetApprovedObjectivesforAssessment(HRIS.CORE.IEnvelope _envelope)
        {
            CORE.ObjectivesSchema objective = (CORE.ObjectivesSchema)_envelope.GetMaster();
            string SQL;
            SQL = "Select Objt_Id as ID, Objt_TotalAward,emp_id,Objt_Remarks,objt_status,objt_enteredby,objt_enteredwhen,objt_verifiedby,objt_verifiedwhen from PRFM_Objectives where CPY_ID = '" + EscapeSql(objective.CompanyID) + "' AND EMP_ID = '" + EscapeSql(objective.EmployeeID) + "' AND OBJT_YEAR = '" + EscapeSql(Convert.ToString(objective.Year)) + "' AND objt_status = '" + 1 + "' AND PLN_ID is null ";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, SQL);
            HRIS.CORE.IEnvelope envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        /// <summary>
        /// Counts every row in PRFM_ObjtDetail, not in PRFM_Objectives, across all objectives.
        /// COUNT(*) always yields one row, so an empty table returns 0.
        /// </summary>
        public int SelectObjCount()
        {
            Database database = DatabaseFactory.CreateDatabase();

            int count = 0;
            DataSet dataSet = new DataSet();
            dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT COUNT(*) FROM PRFM_ObjtDetail");
            if ((dataSet.Tables[0].Rows.Count > 0))
                if (dataSet.Tables[0].Rows[0][0].ToString() != "")
                {
                    count = Convert.ToInt32(dataSet.Tables[0].Rows[0][0].ToString());
                }
            return count;
        }

        /// <summary>
        /// Reads ObjtDt_Prcnt for one detail row. When the row is missing or the value is NULL, the
        /// method returns 0.0.
        /// </summary>
        public double SelectObjPercentage(int id)
        {
            Database database = DatabaseFactory.CreateDatabase();

            double count = 0.0;
            DataSet dataSet = new DataSet();
            dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT ObjtDt_Prcnt FROM PRFM_ObjtDetail WHERE ObjtDt_Id = " + id);
            if ((dataSet.Tables[0].Rows.Count > 0))
                if (dataSet.Tables[0].Rows[0][0].ToString() != "")
                {
                    count = Convert.ToDouble(dataSet.Tables[0].Rows[0][0].ToString());
                }
            return count;
        }

        /// <summary>
        /// The master string is an ObjtDt_Id, and the optional detail string is an objtdtsec_id to
        /// leave out of the total. Null weights count as 0, and no rows give 0. For example, with
        /// weights 30, 20 and NULL, excluding the 20 row gives 30.
        /// </summary>
        public HRIS.CORE.IEnvelope SelectSumOfWeightageByID(HRIS.CORE.IEnvelope _envelope)
        {
            string Id = (string)_envelope.GetMaster();
            string DetailId = (string)_envelope.GetDetail();
            HRIS.CORE.IEnvelope envelope;
            Database database = DatabaseFactory.CreateDatabase();

            DataSet dataSet = new DataSet();
            // A null or empty detail means nothing is excluded, so all sections of the detail row
            // are summed.
            if (DetailId != null && DetailId != "")
            {
                // The provider is chosen by the factory's type name: NVL for OracleClient and
                // IsNull for SqlClient. With any other provider, no query runs and the master is
                // an empty DataSet with no tables.
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT NVL( Sum( NVL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight  FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id = '" + EscapeSql(Id.ToString()) + "' and  objtdtsec_id!='" + EscapeSql(DetailId.ToString()) + "'"); }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT IsNull( Sum( IsNULL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight  FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id = '" + EscapeSql(Id.ToString()) + "' and  objtdtsec_id!='" + EscapeSql(DetailId.ToString()) + "'"); }

            }
            else
            {
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT NVL( Sum( NVL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id = '" + EscapeSql(Id.ToString()) + "'"); }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT IsNull( Sum( IsNULL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id = '" + EscapeSql(Id.ToString()) + "'"); }

            }
            envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        /// <summary>
        /// Works like SelectSumOfWeightageByID, but the master is an Objt_Id. The subquery then
        /// sums sections across every PRFM_ObjtDetail row of that objective, still leaving out the
        /// optional section ID.
        /// </summary>
        public HRIS.CORE.IEnvelope GetSectionSumOfWeightageByDetailID(HRIS.CORE.IEnvelope _envelope)
        {
            string Id = (string)_envelope.GetMaster();
            string DetailId = (string)_envelope.GetDetail();

            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();
            HRIS.CORE.IEnvelope envelope;
            if (DetailId != null && DetailId != "")
            {
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT NVL( Sum( NVL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight  FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id in (select objtdt_id from PRFM_OBJTDETAIL where Objt_Id = '" + EscapeSql(Id.ToString()) + "') and  objtdtsec_id!='" + EscapeSql(DetailId.ToString()) + "'"); }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT IsNull( Sum( IsNULL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight  FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id in (select objtdt_id from PRFM_OBJTDETAIL where Objt_Id = '" + EscapeSql(Id.ToString()) + "') and  objtdtsec_id!='" + EscapeSql(DetailId.ToString()) + "'"); }

            }
            else
            {
                if (database.DbProviderFactory.ToString().Contains("OracleClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT NVL( Sum( NVL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id in (select objtdt_id from PRFM_OBJTDETAIL where Objt_Id = '" + EscapeSql(Id.ToString()) + "')"); }
                else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
                { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT IsNull( Sum( IsNULL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id in (select objtdt_id from PRFM_OBJTDETAIL where Objt_Id = '" + EscapeSql(Id.ToString()) + "')"); }

            }
            envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        /// <summary>
        /// Sums all section weights under every detail row of the objective, with no exclusion; the
        /// envelope's detail is not read. Like the methods above, any provider other than
        /// OracleClient or SqlClient returns a DataSet with no tables.
        /// </summary>
        public HRIS.CORE.IEnvelope GetOverallSectionSumOfWeightageByDetailID(HRIS.CORE.IEnvelope _envelope)
        {
            string Id = (string)_envelope.GetMaster();

            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = new DataSet();
            if (database.DbProviderFactory.ToString().Contains("OracleClient"))
            { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT NVL( Sum( NVL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id in (select objtdt_id from PRFM_OBJTDETAIL where Objt_Id = '" + EscapeSql(Id.ToString()) + "') "); }
            else if (database.DbProviderFactory.ToString().Contains("SqlClient"))
            { dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT IsNull( Sum( IsNULL( ObjtDTsec_weight, 0 ) ), 0 ) As ObjtDTsec_weight FROM PRFM_ObjtDtSection  WHERE ObjtDt_Id in (select objtdt_id from PRFM_OBJTDETAIL where Objt_Id = '" + EscapeSql(Id.ToString()) + "') "); }

            HRIS.CORE.IEnvelope envelope = new HRIS.CORE.Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }
    }
}
