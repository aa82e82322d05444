/*
 * Builds SQL text by concatenation for three tables: hr_leave_offday_setup and setup_hr_offdays,
 * both keyed by a code and a period, and HR_ROSTER_HOLIDAYSETUP, keyed by a year string and a
 * holiday date. Each query method opens the default configured database and returns either the
 * affected row count or a new envelope whose master is the result DataSet. Most methods read an
 * OffDaysSchema from the envelope's master, but DeleteRecord and ChkRecord take a date from the
 * detail and GetDataOffDays takes its schema from the detail. Text values are quoted with single
 * quotes doubled, while dates are placed unquoted from GlobalVariableClass.SetDateFormat. No state
 * is kept between calls.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class OffDays : IDBOffDays, ICRUDOperations
    {
        /// <summary>
        /// Throws for every status; the whole holiday table is listed through SelectGazettedById
        /// instead.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Null comes back as null, and C# concatenation turns that into nothing, so a null field
        /// ends up as the empty literal ''; other values go through ToString with each quote
        /// doubled, so a'b becomes a''b.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Writes one positional row to hr_leave_offday_setup: code, period, the od_days date and
        /// the day description, in the table's column order. od_period is escaped with a direct
        /// Replace, so a null period throws NullReferenceException before any SQL runs.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();

            string strQry = "INSERT INTO hr_leave_offday_setup VALUES (";
            strQry += " '" + EscapeSql(oCityInfoSchema.od_lg_code) + "',";
            strQry += " '" + oCityInfoSchema.od_period.Replace("'", "''") + "',";
            // The date is appended without quotes, so the text SetDateFormat returns is the whole
            // date literal.
            strQry += " " + GlobalVariableClass.SetDateFormat(oCityInfoSchema.od_days) + ",";
            strQry += "'" + EscapeSql(oCityInfoSchema.od_day_desc) + "')";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }
        /// <summary>
        /// Same shape as Create but for setup_hr_offdays, which takes three values and no date.
        /// </summary>
        public int Insert(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();

            string strQry = "INSERT INTO setup_hr_offdays VALUES (";
            strQry += " '" + EscapeSql(oCityInfoSchema.od_lg_code) + "',";
            strQry += " '" + oCityInfoSchema.od_period.Replace("'", "''") + "',";
            strQry += "'" + EscapeSql(oCityInfoSchema.od_day_desc) + "')";

            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }

        /// <summary>
        /// Removes the hr_leave_offday_setup rows matching both code and period, returning how many
        /// went, 0 when nothing matched; the table's columns carry the lod_ prefix while the schema
        /// fields use od_.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();
            string strQry = "DELETE  hr_leave_offday_setup  where";
            strQry += " lod_lg_code= '" + EscapeSql(oCityInfoSchema.od_lg_code) + "' AND lod_period = ";
            strQry += " '" + oCityInfoSchema.od_period.Replace("'", "''") + "'";
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }
        /// <summary>
        /// Counterpart of Delete for setup_hr_offdays, removing what Insert writes.
        /// </summary>
        public int DeleteOffDays(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();
            string strQry = "DELETE  setup_hr_offdays  where";
            strQry += " od_lg_code= '" + EscapeSql(oCityInfoSchema.od_lg_code) + "' AND od_period = ";
            strQry += " '" + oCityInfoSchema.od_period.Replace("'", "''") + "'";
            Database db = DatabaseFactory.CreateDatabase();
            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }
        /// <summary>
        /// Rewrites only the description of the holiday row found by tableDate: the year is matched
        /// as a quoted string and the full date through SetDateFormat.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();
           Database db = DatabaseFactory.CreateDatabase();
            string strQry = "UPDATE  HR_ROSTER_HOLIDAYSETUP SET RHS_SDESC =";
            strQry += " '" + EscapeSql(oCityInfoSchema.description) + "'";

            return db.ExecuteNonQuery(CommandType.Text, strQry += "WHERE RHS_SYEAR = '" + oCityInfoSchema.tableDate.Year + "' AND RHS_DATEHOLIDAY =  " + GlobalVariableClass.SetDateFormat(oCityInfoSchema.tableDate));
        }

        /// <summary>
        /// Reads setup_hr_offdays, the table Insert writes; GetDataOffDays is the matching read for
        /// hr_leave_offday_setup.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM setup_hr_offdays WHERE od_lg_code = '" + EscapeSql(oCityInfoSchema.od_lg_code) + "' AND od_period = '" + EscapeSql(oCityInfoSchema.od_period) + "'");
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }
        /// <summary>
        /// Counts the employee's hr_leave_offday_setup rows for the given period whose lod_offdays
        /// lies between start_date and end_date, both ends included by BETWEEN; the join links
        /// lod_lg_code to the employee's LVG_ID. The count returns as a one-row DataSet with the
        /// column counts.
        /// </summary>
        public IEnvelope getOffDaysCount(IEnvelope Env)
        {
            OffDaysSchema oPromotionsSchema = (OffDaysSchema)Env.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strQry = @"SELECT  count(lod_lg_code) AS counts FROM hr_leave_offday_setup INNER JOIN
            SETUP_EMPLOYEE ON hr_leave_offday_setup.lod_lg_code = SETUP_EMPLOYEE.LVG_ID
             where emp_id = '" + EscapeSql(oPromotionsSchema.emp_id) + "' and lod_offdays between " + GlobalVariableClass.SetDateFormat(oPromotionsSchema.start_date) + " and " + GlobalVariableClass.SetDateFormat(oPromotionsSchema.end_date) + " AND lod_period = '" + EscapeSql(oPromotionsSchema.od_period) + "'";
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, strQry);
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }
        /// <summary>
        /// Counts holiday rows dated from start_date to end_date inclusive; no employee or period
        /// filter applies.
        /// </summary>
        public IEnvelope getgazetteDaysCount(IEnvelope Env)
        {
            OffDaysSchema oPromotionsSchema = (OffDaysSchema)Env.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            string strQry = @"SELECT  count(rhs_syear) AS counts FROM hr_roster_holidaysetup 
             where  RHS_DATEHOLIDAY between " + GlobalVariableClass.SetDateFormat(oPromotionsSchema.start_date) + " and " + GlobalVariableClass.SetDateFormat(oPromotionsSchema.end_date) + "";
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, strQry);
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }


        /// <summary>
        /// Takes no ID and returns every holiday row, in no set order.
        /// </summary>
        public IEnvelope SelectGazettedById()
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM HR_ROSTER_HOLIDAYSETUP");
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }
        /// <summary>
        /// The date comes from the envelope's detail, not its master; Convert.ToDateTime throws
        /// FormatException for text that is not a date and returns DateTime.MinValue for null.
        /// </summary>
        public int DeleteRecord(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DateTime txtDate = Convert.ToDateTime(_envelope.GetDetail());
            string strQry = "";
            strQry = "DELETE  FROM HR_ROSTER_HOLIDAYSETUP WHERE RHS_SYEAR = '" + txtDate.Year + "' AND RHS_DATEHOLIDAY = " + GlobalVariableClass.SetDateFormat(txtDate);
            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }



        /// <summary>
        /// Adds one holiday row with an explicit column list; RHS_SYEAR is derived from tableDate,
        /// so a date in year Y gives the string 'Y'. This is the one call that passes db to
        /// SetDateFormat.
        /// </summary>
        public int InsertGazet(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();

            Database db = DatabaseFactory.CreateDatabase();
            string strQry = "INSERT INTO HR_ROSTER_HOLIDAYSETUP (RHS_SYEAR,RHS_SDESC,RHS_DATEHOLIDAY) VALUES (";

            strQry += " '" + oCityInfoSchema.tableDate.Year + "',";
            strQry += " '" + EscapeSql(oCityInfoSchema.description) + "',";
            strQry += GlobalVariableClass.SetDateFormat(oCityInfoSchema.tableDate, db) + ")";

            return db.ExecuteNonQuery(CommandType.Text, strQry);
        }

        /// <summary>
        /// Returns every holiday in the same year and month as the detail date; for a detail date
        /// in March the filter ends with = 3.
        /// </summary>
        public IEnvelope ChkRecord(IEnvelope _envelope)
        {
            DateTime txtDate = Convert.ToDateTime(_envelope.GetDetail());
            Database db = DatabaseFactory.CreateDatabase();
            string strQry = "";
            // The month function depends on the provider: a factory type name containing
            // OracleClient selects EXTRACT, anything else the DATEPART form.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQry += "SELECT * FROM HR_ROSTER_HOLIDAYSETUP where RHS_SYEAR = '" + txtDate.Year + "' AND EXTRACT(MONTH FROM RHS_DATEHOLIDAY) = " + txtDate.Month;
            }
            else
            {
                strQry += "SELECT * FROM HR_ROSTER_HOLIDAYSETUP where RHS_SYEAR = '" + txtDate.Year + "' AND DATEPART(M,RHS_DATEHOLIDAY) = " + txtDate.Month;
            }
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, strQry);
            IEnvelope oCIEnvelope = new Envelope();
            oCIEnvelope.SetMaster(oDataSet);
            return oCIEnvelope;
        }
        /// <summary>
        /// Returns 1 when a holiday row already exists for tableDate's year and date, otherwise 0;
        /// how many rows matched is not reported.
        /// </summary>
        public int SelectGazettedByIdAndYear(IEnvelope _envelope)
        {
            OffDaysSchema oCityInfoSchema = (OffDaysSchema)_envelope.GetMaster();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet oDataSet = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM HR_ROSTER_HOLIDAYSETUP where  rhs_syear ='" + oCityInfoSchema.tableDate.Year + "' and rhs_dateholiday = " + GlobalVariableClass.SetDateFormat(oCityInfoSchema.tableDate));
            if (oDataSet != null && oDataSet.Tables[0].Rows.Count > 0)
                return 1;
            else
            return 0;
        }
        /// <summary>
        /// Reads its schema from the envelope's detail and returns the hr_leave_offday_setup rows
        /// for that code and period, the rows Create writes and Delete removes.
        /// </summary>
        public IEnvelope GetDataOffDays(IEnvelope _env)
        {
            OffDaysSchema oCitySchema = (OffDaysSchema)_env.GetDetail();
            Database db = DatabaseFactory.CreateDatabase();
            DataSet result = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM hr_leave_offday_setup where lod_lg_code = '" + EscapeSql(oCitySchema.od_lg_code) + "' AND lod_period = '" + EscapeSql(oCitySchema.od_period) + "'");
            IEnvelope oEnvelope = new Envelope();
            oEnvelope.SetMaster(result);
            return oEnvelope;
        }
        #endregion
    }
}
