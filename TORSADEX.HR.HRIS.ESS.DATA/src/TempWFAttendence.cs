/*
 * Reads and writes manual attendance requests and their detail lines, temporary workflow
 * attendance rows and roster attendance rows. It also provides the lookups these use: off days,
 * holidays, leave requests, leave types, and team members by functional or administrative
 * supervisor. Every method creates its own Database, builds SQL text by concatenation, runs it
 * with ExecuteNonQuery or ExecuteDataSet, and returns either the affected-row count or the DataSet
 * as the master of a new Envelope. Where Oracle and SQL Server syntax differ, the code checks
 * whether the provider factory type name contains OracleClient or SqlClient. New numbers come from
 * SelectMaxReqID and GetMaxSNOTempWFAttendence, which read the table before the caller inserts,
 * while InsertMaster computes MT_SNO inside its own statement.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data;

using TORSADEX.HR.HRIS.ESS.CORE;

using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
   internal  class TempWFAttendence : TORSADEX.HR.HRIS.ESS.CORE.IDBTempWFAttendence
    {
        /// <summary>
        /// Doubles single quotes so a value stays inside one quoted literal; null stays null and
        /// concatenates as empty text.
        /// </summary>
        private static string QuoteSafe(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        #region ICRUDOperations Members

        /// <summary>
        /// Delete, SelectByID, SelectAll, Activate and Deactivate all throw NotSupportedException;
        /// this class works only through the named methods below.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            throw new NotSupportedException();
        }

        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one TEMP_WF_ATTENDANCE row from the TempWFSchema in the envelope master and
        /// returns the affected-row count. S_NO is taken from the schema as it is, so the caller
        /// fills it beforehand, for example from GetMaxSNOTempWFAttendence.
        /// </summary>
        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            TORSADEX.HR.HRIS.ESS.CORE.TempWFSchema objMaster = (TORSADEX.HR.HRIS.ESS.CORE.TempWFSchema)_envelope.GetMaster();

            string strQuery = string.Empty;

            strQuery = @" INSERT INTO TEMP_WF_ATTENDANCE(S_NO,WF_ID,TMP_ID,FLD_SEQUENCENO,EMP_ID,TWF_DATE," +
                         "PERIOD,TWF_DAY, TWF_TIME_IN ,TWF_TIME_OUT,TWF_WORK_HOURS,TWF_REMARKS) VALUES (";

            // Identifier and sequence values are written inside quotes even when they are numbers,
            // leaving the database to convert them to the column types.
            strQuery += "'" + objMaster.S_NO + "',";
            strQuery += "'" + objMaster.WF_ID + "',";
            strQuery += "'" + objMaster.TMP_ID + "',";
            strQuery += "'" + objMaster.FLD_SEQUENCENO + "',";
            strQuery += "'" + objMaster.EMP_ID + "',";

            // A date equal to DateTime.MinValue, which formats as 01/01/0001, means not set and is
            // stored as NULL. Any other date is passed to SetDateFormat with db and spliced in
            // without added quotes.
            strQuery += objMaster.TWF_DATE.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," :
                GlobalVariableClass.SetDateFormat(objMaster.TWF_DATE, db) + ",";

            strQuery += "'" + objMaster.PERIOD + "',";
            strQuery += "'" + objMaster.TWF_DAY + "',";

            // A time whose clock part is exactly 00:00:00 is treated as empty and stored as NULL,
            // so a real punch at midnight cannot be recorded here.
            strQuery += objMaster.TWF_TIME_IN.ToString("HH:mm:ss") == "00:00:00" ? "NULL," :
                         GlobalVariableClass.SetDateFormat(objMaster.TWF_TIME_IN, db) + ",";


            // Same rule for the out time: a midnight clock value becomes NULL.
            strQuery += objMaster.TWF_TIME_OUT.ToString("HH:mm:ss") == "00:00:00" ? "NULL," : 
                        GlobalVariableClass.SetDateFormat(objMaster.TWF_TIME_OUT, db) + ",";

            // Work hours are appended unquoted as the value's own ToString text.
            strQuery += objMaster.TWF_WORK_HOURS + ",";

            // Remarks use Replace directly, so a null TWF_REMARKS throws NullReferenceException
            // before the insert runs.
            strQuery += "'" + objMaster.TWF_REMARKS.Replace("'","''") + "')";      
          
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
                   
        }

        /// <summary>
        /// Despite the class name, this updates a manual attendance detail line in MT_ATTEN_DETAIL
        /// from a ManualAttendanceDetailSchema. The row is identified by employee, period,
        /// attendance date and request ID. It returns the affected-row count, 0 when no line
        /// matches all four keys.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            StringBuilder strQuery = new StringBuilder();

            Database db = DatabaseFactory.CreateDatabase();

            TORSADEX.HR.HRIS.ESS.CORE.ManualAttendanceDetailSchema objManualAttendanceDetailSchema =
            (TORSADEX.HR.HRIS.ESS.CORE.ManualAttendanceDetailSchema)_envelope.GetMaster();

            strQuery.Append(" UPDATE MT_ATTEN_DETAIL SET ");
            strQuery.Append(" MT_DAY = '" + objManualAttendanceDetailSchema.Day + "',");

            // A TimeIn whose clock part is 00:00:00 clears MT_IN to null; any other value is
            // passed to SetDateFormat.
            if (objManualAttendanceDetailSchema.TimeIn.ToString("HH:mm:ss") != "00:00:00")
            {
                strQuery.Append(" MT_IN = " + GlobalVariableClass.SetDateFormat(objManualAttendanceDetailSchema.TimeIn, db) + ",");
            }
            else 
            {
                strQuery.Append(" MT_IN = null,");
            }

            // The same midnight-means-empty rule for MT_OUT.
            if (objManualAttendanceDetailSchema.TimeOut.ToString("HH:mm:ss") != "00:00:00")
            {
                strQuery.Append(" MT_OUT = " + GlobalVariableClass.SetDateFormat(objManualAttendanceDetailSchema.TimeOut, db) + ",");
            }
            else 
            {
                strQuery.Append(" MT_OUT = null,");
            }

            // Departure date is written as quoted text in each provider's expected pattern:
            // dd/MMM/yyyy on Oracle and MM/dd/yyyy on SQL Server, where MMM is the current
            // culture's abbreviated month name. For any other provider the column is left out of
            // the SET list.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery.Append(" MT_DEPARTURE_DATE = '" + objManualAttendanceDetailSchema.DepartureDate.ToString("dd/MMM/yyyy") + "',");
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strQuery.Append(" MT_DEPARTURE_DATE = '" + objManualAttendanceDetailSchema.DepartureDate.ToString("MM/dd/yyyy") + "',");
            }
            // Work hours and status are appended unquoted; the remaining text fields are quoted,
            // and only remarks has its quotes doubled.
            strQuery.Append(" MT_WORK_HOURS = " + objManualAttendanceDetailSchema.WorkHours + ",");
            strQuery.Append(" MT_STATUS = " + objManualAttendanceDetailSchema.Status + ",");
            strQuery.Append(" MT_REMARKS = '" + objManualAttendanceDetailSchema.Remarks.Replace("'", "''") + "',");
            strQuery.Append(" MT_WorkingFrom = '" + objManualAttendanceDetailSchema.WorkingFrom + "',");
            strQuery.Append(" MT_AvailLeave = '" + objManualAttendanceDetailSchema.AvailLeave + "',");
            strQuery.Append(" MT_MODIFIED_BY = '" + objManualAttendanceDetailSchema.ModifiedBy + "',");
            strQuery.Append(" MT_ACT_EMP_ID = '" + objManualAttendanceDetailSchema.ACTEmployeeID + "',");


            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // MT_MODIFIED_WHEN is written from the schema's Date, the same value that selects
                // the row below, with the same provider-specific pattern as the departure date.
                strQuery.Append(" MT_MODIFIED_WHEN = '" + objManualAttendanceDetailSchema.Date.ToString("dd/MMM/yyyy") + "'");
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            { 
                strQuery.Append(" MT_MODIFIED_WHEN = '" + objManualAttendanceDetailSchema.Date.ToString("MM/dd/yyyy") + "'");
            }
              
            // Employee and period identify the request line together with the date and request ID
            // added next; all of them must match for a row to change.
            strQuery.Append(" WHERE MT_EMP_ID = '" + objManualAttendanceDetailSchema.EmployeeID + "' AND MT_CLP_ID='"+ objManualAttendanceDetailSchema.PeriodNo + "'");

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery.Append(" AND MT_DATE = '" + objManualAttendanceDetailSchema.Date.ToString("dd/MMM/yyyy") + "'");
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strQuery.Append(" AND MT_DATE = '" + objManualAttendanceDetailSchema.Date.ToString("MM/dd/yyyy") + "'");
            }

            strQuery.Append(" AND MT_REQ_ID = '" + objManualAttendanceDetailSchema.ReqID + "'");

            return db.ExecuteNonQuery(CommandType.Text, strQuery.ToString());
        }


        /// <summary>
        /// Inserts one MT_ATTEN_MASTER header from a ManualAttendanceMasterSchema and returns the
        /// affected-row count. ReqID must already be set, for example from SelectMaxReqID.
        /// </summary>
        public int InsertMaster(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            TORSADEX.HR.HRIS.ESS.CORE.ManualAttendanceMasterSchema objManualAttendanceMasterSchema =
                (TORSADEX.HR.HRIS.ESS.CORE.ManualAttendanceMasterSchema)_envelope.GetMaster();

            string strQuery = string.Empty;

            strQuery += " INSERT INTO MT_ATTEN_MASTER ( MT_SNO, MT_REQ_ID, MT_SubmitTo, MT_SubmitBy, MT_CLP_ID, MT_STATUS, MT_CREATED_BY, MT_CREATED_WHEN, ";
            strQuery += " MT_MODIFIED_BY, MT_MODIFIED_WHEN ) VALUES (";

            // MT_SNO is computed inside the INSERT as the current row count plus one; with 7 rows
            // in the table the new header gets 8.
            strQuery += " ( SELECT count(MT_SNO) + 1 FROM MT_ATTEN_MASTER ) , ";
            strQuery += "'" + objManualAttendanceMasterSchema.ReqID + "',";
            strQuery += "'" + objManualAttendanceMasterSchema.SubmitTo + "',";
            strQuery += "'" + objManualAttendanceMasterSchema.SubmitBy + "',";
            strQuery += "'" + objManualAttendanceMasterSchema.PeriodNo + "',";
            // Status is written quoted here, while UpdateMaster writes it unquoted.
            strQuery += "'" + objManualAttendanceMasterSchema.Status + "',";
            strQuery += "'" + objManualAttendanceMasterSchema.CreatedBy + "',";
            // Created and modified dates equal to DateTime.MinValue become NULL; note that the
            // last branch also closes the VALUES list with ")".
            strQuery += objManualAttendanceMasterSchema.CreatedWhen.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," :
                        GlobalVariableClass.SetDateFormat(objManualAttendanceMasterSchema.CreatedWhen, db) + ",";
            strQuery += "'" + objManualAttendanceMasterSchema.ModifiedBy + "',";
            strQuery += objManualAttendanceMasterSchema.ModifiedWhen.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL)" :
                        GlobalVariableClass.SetDateFormat(objManualAttendanceMasterSchema.ModifiedWhen, db) + ")";


            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Inserts one HR_ROSTER_DETAIL row from a RosterAttendenceSchema and returns the
        /// affected-row count. Day, serial, period and the flag columns are written unquoted, while
        /// employee, remarks and overtime type are written quoted.
        /// </summary>
        public int InsertRosterDetail(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            TORSADEX.HR.HRIS.ESS.CORE.RosterAttendenceSchema objRosterAttendenceSchema = 
                (TORSADEX.HR.HRIS.ESS.CORE.RosterAttendenceSchema)_envelope.GetMaster();

            string strQuery = string.Empty;

            strQuery += " INSERT INTO HR_ROSTER_DETAIL ( RSD_SEMPLOYEE, RSD_IDAY, RSD_ISERIAL, RSD_IPERIOD, RSD_DATEENTRYTIME, RSD_DATELEAVETIME, ";
            strQuery += " RSD_DECTOT_WORK_HOURS, RSD_SREMARKS,RSD_SOTTYPE,RSD_IFREEZE,RSD_IDEFAULT,RSD_IONDUTY ) VALUES (";

            strQuery += "'" + objRosterAttendenceSchema.RSD_SEMPLOYEE + "',";
            strQuery += "" + objRosterAttendenceSchema.RSD_IDAY + ",";
            strQuery += "" + objRosterAttendenceSchema.RSD_ISERIAL + ",";
            strQuery += "" + objRosterAttendenceSchema.RSD_IPERIOD + ",";

            // Entry and leave timestamps equal to DateTime.MinValue are stored as NULL; others go
            // through SetDateFormat.
            strQuery += objRosterAttendenceSchema.RSD_DATEENTRYTIME.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," :
                        GlobalVariableClass.SetDateFormat(objRosterAttendenceSchema.RSD_DATEENTRYTIME, db) + ",";

            strQuery += objRosterAttendenceSchema.RSD_DATELEAVETIME.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," :
                        GlobalVariableClass.SetDateFormat(objRosterAttendenceSchema.RSD_DATELEAVETIME, db) + ",";

            strQuery += "" + objRosterAttendenceSchema.RSD_DECTOT_WORK_HOURS +",";
            // Null remarks become an empty string before quotes are doubled, so this insert does
            // not fail on missing remarks.
            strQuery += "'" + (objRosterAttendenceSchema.RSD_SREMARKS ?? "").Replace("'", "''") + "',";
            strQuery += "'" + objRosterAttendenceSchema.RSD_SOTTYPE + "',";
            strQuery += "" + objRosterAttendenceSchema.RSD_IFREEZE + ",";
            strQuery += "" + objRosterAttendenceSchema.RSD_IDEFAULT + ",";
            strQuery += "" + objRosterAttendenceSchema.RSD_IONDUTY + " )";
                    
            return db.ExecuteNonQuery(CommandType.Text, strQuery);
        
        }

        /// <summary>
        /// Updates the roster row of one employee, period and day whose entry time falls on the
        /// calendar day of RSD_DATEENTRYTIME. Entry and leave times are written only when their
        /// ISUpdate flag is set. Work hours, remarks, overtime type and the three flags are always
        /// written. It returns the affected-row count.
        /// </summary>
        public int UpdateRosterDetail(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();

            TORSADEX.HR.HRIS.ESS.CORE.RosterAttendenceSchema objRosterAttendenceSchema =
                (TORSADEX.HR.HRIS.ESS.CORE.RosterAttendenceSchema)_envelope.GetMaster();

            StringBuilder strQuery = new StringBuilder();

            strQuery.Append(" UPDATE HR_ROSTER_DETAIL SET ");

            if (objRosterAttendenceSchema.ISUpdateDateentryTime)
            {
                // With the flag set, a midnight clock value clears the entry time to null instead
                // of storing it.
                if (objRosterAttendenceSchema.RSD_DATEENTRYTIME.ToString("HH:mm:ss") != "00:00:00")
                {
                    strQuery.Append(" RSD_DATEENTRYTIME = " + GlobalVariableClass.SetDateFormat(objRosterAttendenceSchema.RSD_DATEENTRYTIME, db) + ",");
                }
                else
                {
                    strQuery.Append(" RSD_DATEENTRYTIME = null,");
                }
            }

            if (objRosterAttendenceSchema.ISUpdateDateleaveTime)
            {
                // The same flag-and-midnight rule for the leave time.
                if (objRosterAttendenceSchema.RSD_DATELEAVETIME.ToString("HH:mm:ss") != "00:00:00")
                {
                    strQuery.Append(" RSD_DATELEAVETIME = " + GlobalVariableClass.SetDateFormat(objRosterAttendenceSchema.RSD_DATELEAVETIME, db) + ",");
                }
                else
                {
                    strQuery.Append(" RSD_DATELEAVETIME = null,");
                }
            }

            strQuery.Append(" RSD_DECTOT_WORK_HOURS = " + objRosterAttendenceSchema.RSD_DECTOT_WORK_HOURS + ",");
            strQuery.Append(" RSD_SREMARKS = '" + (objRosterAttendenceSchema.RSD_SREMARKS ?? "").Replace("'", "''") + "',");
            // Unlike InsertRosterDetail, the overtime type is written unquoted here.
            strQuery.Append(" RSD_SOTTYPE = " + objRosterAttendenceSchema.RSD_SOTTYPE + ",");
            strQuery.Append(" RSD_IFREEZE = " + objRosterAttendenceSchema.RSD_IFREEZE + ",");
            strQuery.Append(" RSD_IDEFAULT = " + objRosterAttendenceSchema.RSD_IDEFAULT + ",");
            strQuery.Append(" RSD_IONDUTY = " + objRosterAttendenceSchema.RSD_IONDUTY );


            // The row keys come from the same schema that supplies the new values, so the
            // employee, period and day themselves cannot be changed by this call.
            strQuery.Append(" WHERE RSD_SEMPLOYEE = '" + objRosterAttendenceSchema.RSD_SEMPLOYEE + "'");
            strQuery.Append(" AND RSD_IPERIOD = " + objRosterAttendenceSchema.RSD_IPERIOD);
            strQuery.Append(" AND RSD_IDAY = " + objRosterAttendenceSchema.RSD_IDAY);

            // The date filter first cuts RSD_DATEENTRYTIME down to its calendar day by formatting
            // it and parsing it back. Oracle then matches rows whose TRUNC-ed entry time lies
            // between that day and itself. SQL Server matches the half-open range from that day to
            // the next, so an entry at 08:15 falls inside its day's range. With any other provider
            // no date filter is added.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery.Append(" and TRUNC(RSD_DATEENTRYTIME) between " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(objRosterAttendenceSchema.RSD_DATEENTRYTIME.ToString("dd/MMM/yyyy")), db) + " and " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(objRosterAttendenceSchema.RSD_DATEENTRYTIME.ToString("dd/MMM/yyyy")), db));
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strQuery.Append(" and RSD_DATEENTRYTIME >= " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(objRosterAttendenceSchema.RSD_DATEENTRYTIME.ToString("MM/dd/yyyy")), db) + " and RSD_DATEENTRYTIME < " + GlobalVariableClass.SetDateFormat(Convert.ToDateTime(objRosterAttendenceSchema.RSD_DATEENTRYTIME.ToString("MM/dd/yyyy")).AddDays(1), db));
            }
          
            return db.ExecuteNonQuery(CommandType.Text, strQuery.ToString());

        }

        /// <summary>
        /// Updates one request header, identified by MT_REQ_ID, with submitter, recipient, period,
        /// status and modifier fields, and returns the affected-row count.
        /// </summary>
        public int UpdateMaster(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            StringBuilder strQuery = new StringBuilder();

            Database db = DatabaseFactory.CreateDatabase();

            TORSADEX.HR.HRIS.ESS.CORE.ManualAttendanceMasterSchema objManualAttendanceMasterSchema =
            (TORSADEX.HR.HRIS.ESS.CORE.ManualAttendanceMasterSchema)_envelope.GetMaster();

            strQuery.Append(" UPDATE MT_ATTEN_MASTER SET ");
            strQuery.Append(" MT_SubmitTo = '" + objManualAttendanceMasterSchema.SubmitTo + "',");
            strQuery.Append(" MT_SubmitBy = '" + objManualAttendanceMasterSchema.SubmitBy + "',");
            strQuery.Append(" MT_CLP_ID = '" + objManualAttendanceMasterSchema.PeriodNo + "',");
            strQuery.Append(" MT_STATUS = " + objManualAttendanceMasterSchema.Status + ",");
            strQuery.Append(" MT_MODIFIED_BY = '" + objManualAttendanceMasterSchema.ModifiedBy + "',");

            // Modified date is written as quoted text in each provider's pattern, as in Update;
            // for any other provider MT_MODIFIED_WHEN is left out.
            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery.Append(" MT_MODIFIED_WHEN = '" + objManualAttendanceMasterSchema.ModifiedWhen.ToString("dd/MMM/yyyy") + "'");
            }
            else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strQuery.Append(" MT_MODIFIED_WHEN = '" + objManualAttendanceMasterSchema.ModifiedWhen.ToString("MM/dd/yyyy") + "'");
            }
          

            strQuery.Append(" WHERE MT_REQ_ID = '" + objManualAttendanceMasterSchema.ReqID + "'");

            return db.ExecuteNonQuery(CommandType.Text, strQuery.ToString());
        }

        /// <summary>
        /// Returns an employee's roster rows for one period whose entry time falls on the calendar
        /// day of _date, ordered by entry time. Oracle compares TRUNC(RSD_DATEENTRYTIME) with the
        /// formatted date. Every other provider uses the range from _date.Date up to, but not
        /// including, the next day.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectRosterAttenByEmpcodeandCri(string _empCode, string _period, DateTime _date)
        {
            string strQuery = string.Empty;

            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery = @"select * from HR_ROSTER_DETAIL
                       where rsd_semployee='" + _empCode + @"' and rsd_iperiod = '" + _period + @"' and TRUNC(RSD_DATEENTRYTIME) between " + GlobalVariableClass.SetDateFormat(_date, db) + @" and " + GlobalVariableClass.SetDateFormat(_date, db) + @" order by RSD_DATEENTRYTIME ";
            }
            else
            {
                strQuery = @"select * from HR_ROSTER_DETAIL
                       where rsd_semployee='" + _empCode + @"' and rsd_iperiod = '" + _period + @"' and RSD_DATEENTRYTIME >= " + GlobalVariableClass.SetDateFormat(_date.Date, db) + @" and RSD_DATEENTRYTIME < " + GlobalVariableClass.SetDateFormat(_date.Date.AddDays(1), db) + @" order by RSD_DATEENTRYTIME ";
            }
           
                     
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Returns the row count of TEMP_WF_ATTENDANCE plus one; an empty table gives 1 and 12 rows
        /// give 13. The number is read before the caller inserts, so the read and the insert are
        /// separate statements.
        /// </summary>
        public int GetMaxSNOTempWFAttendence()
        {
            Database db = DatabaseFactory.CreateDatabase();

            int iMaxS_NO = 1;

            DataSet ds = db.ExecuteDataSet(CommandType.Text, "select count(S_NO) + 1 as S_NO from TEMP_WF_ATTENDANCE");

            // COUNT returns a value even on an empty table, so the converted result is used
            // whenever the text is not empty; iMaxS_NO keeps its default 1 otherwise.
            if (ds.Tables[0].Rows[0][0].ToString() != "")
            {
                iMaxS_NO = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            }

            ds.Dispose();

            return iMaxS_NO;

        }

        /// <summary>
        /// Returns the temporary attendance rows of one workflow, template and field sequence, each
        /// joined with its employee and a full-name column built by CancatenateString, ordered by
        /// TWF_DATE. Both provider branches build the same text. _SeqNO is appended unquoted, so it
        /// must be numeric text.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope GetTempWFAttbyCriteria(string _WfID, string _TmpID, string _SeqNO)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string Query = string.Empty;

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                Query = @" select TEMP_WF_ATTENDANCE.*,SETUP_EMPLOYEE.EMP_CODE," + GlobalVariableClass.CancatenateString("SETUP_EMPLOYEE.EMP_CODE", "SETUP_EMPLOYEE.EMP_FIRSTNAME", "SETUP_EMPLOYEE.EMP_LASTNAME") +
                @" AS EMPFULLNAME from TEMP_WF_ATTENDANCE
                            inner join SETUP_EMPLOYEE on SETUP_EMPLOYEE.emp_id = TEMP_WF_ATTENDANCE.emp_id                            
                            where wf_id = '" + _WfID + "' and tmp_id = '" + _TmpID +
                            "' and fld_sequenceno = " + _SeqNO;
            }
            else 
            {

                Query = @" select TEMP_WF_ATTENDANCE.*,SETUP_EMPLOYEE.EMP_CODE," + GlobalVariableClass.CancatenateString("SETUP_EMPLOYEE.EMP_CODE", "SETUP_EMPLOYEE.EMP_FIRSTNAME", "SETUP_EMPLOYEE.EMP_LASTNAME") +
                        @" AS EMPFULLNAME from TEMP_WF_ATTENDANCE
                            inner join SETUP_EMPLOYEE on SETUP_EMPLOYEE.emp_id = TEMP_WF_ATTENDANCE.emp_id                            
                            where wf_id = '" + _WfID + "' and tmp_id = '" + _TmpID +
                            "' and fld_sequenceno = " + _SeqNO;
            }

            // ORDER BY is added after the branch so that both providers share it.
            Query = Query + " ORDER BY TWF_DATE";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, Query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objIEnvelope = new Envelope();

            objIEnvelope.SetMaster(ds);

            return objIEnvelope;
        }


             /// <summary>
             /// Returns an employee's MT_ATTEN_DETAIL rows whose MT_DATE lies in the inclusive
             /// range from _startdt to _todt. Oracle converts yyyy-MM-dd text with TO_DATE, while
             /// SQL Server compares with MM/dd/yyyy text. Both bounds are dates without a time
             /// part, so a row on the end day is included only if its MT_DATE carries no later
             /// time.
             /// </summary>
             public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByEmpID(string _empID, DateTime _startdt, DateTime _todt)
        { 
        
                        string strSelectbyEmpID = string.Empty ;

            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strSelectbyEmpID = @"SELECT * FROM MT_ATTEN_DETAIL MT 
                     WHERE MT.MT_EMP_ID='" + QuoteSafe(_empID) + @"' AND MT_DATE 
                     BETWEEN TO_DATE('" + _startdt.ToString("yyyy-MM-dd") + @"', 'yyyy-MM-dd') 
                     AND TO_DATE('" + _todt.ToString("yyyy-MM-dd") + @"', 'yyyy-MM-dd')";
            }
            else if(db.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strSelectbyEmpID = @"SELECT * FROM MT_ATTEN_DETAIL MT 
                     WHERE MT.MT_EMP_ID='" + QuoteSafe(_empID) + @"' AND MT_DATE 
                     BETWEEN '" + _startdt.ToString("MM/dd/yyyy") + @"' 
                     AND '" + _todt.ToString("MM/dd/yyyy") + @"'";
            }

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strSelectbyEmpID);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        
        /// <summary>
        /// Returns an employee's manual attendance lines joined with the latest placement and a
        /// full-name column, ordered by MT_DATE. _cri is appended straight after "MT_DATE ", so it
        /// must supply the comparison itself, such as a BETWEEN clause.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByEmpID(string _empID, string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string query =  string.Empty ;

            _empID = QuoteSafe(_empID);

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // On Oracle MT_IN and MT_OUT come back as hh24:mi:ss text, while the SQL Server
                // branch returns the raw column values; consumers therefore see different types
                // per provider.
                query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,to_char(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,to_char(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATTEN.MT_EMP_ID='" + _empID + @"' AND MT_DATE " + _cri;
            }
            else 
            {
                query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND ATTEN.MT_EMP_ID='" + _empID + @"' AND MT_DATE " + _cri;
            }

            query = query + " ORDER BY MT_DATE";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        
        }


        /// <summary>
        /// Returns the off-day setup rows matching one leave group, period and day. The date is
        /// compared as quoted text, so it must be written the way lod_offdays expects it; an empty
        /// table means the day is not an off day.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope CheckOffDays(string LvgID, string period, string date)
        {
            string strQuery = string.Empty;

            Database db = DatabaseFactory.CreateDatabase();

            strQuery = @"SELECT * FROM hr_leave_offday_setup  
                     WHERE lod_period = '" + QuoteSafe(period) + @"' AND lod_offdays = '" + QuoteSafe(date) + @"' AND lod_lg_code = '" + QuoteSafe(LvgID) + @"'";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Returns holiday setup rows for one year and date; an empty table means the date is not a
        /// gazetted holiday. Year and date are compared as quoted text.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope CheckGazetedholidays(string year,string date)
        {
            string strQuery = string.Empty;

            Database db = DatabaseFactory.CreateDatabase();

            strQuery = @"SELECT * FROM HR_ROSTER_HOLIDAYSETUP  
                     WHERE RHS_SYEAR = '" + year + @"' AND RHS_DATEHOLIDAY = '" + date +@"'";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Returns an employee's leave form detail rows whose applied-from date equals _date
        /// exactly. The date is passed to SetDateFormat and spliced in without added quotes, so
        /// only a leave starting on that date matches, not one that merely covers it.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope CheckLeaveRequestDate(string _empcode, DateTime _date)
        {
            string strQuery = string.Empty;

            Database db = DatabaseFactory.CreateDatabase();

            strQuery = @"SELECT * FROM LEAVE_FORM_DETAIL  
                     WHERE LFD_SEMPLOYEE = '" + _empcode + @"' AND LFD_DATEAPPLIED_FROM = " + GlobalVariableClass.SetDateFormat(_date,db);

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Returns every column of the SETUP_EMPLOYEE row with the given EMP_ID, or an empty table
        /// when none matches.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectEmployeeDatabyEmpID(string _emp_id)
        {
            string strQuery = string.Empty;

            Database db = DatabaseFactory.CreateDatabase();

            strQuery = @"SELECT * FROM SETUP_EMPLOYEE  
                     WHERE EMP_ID = '" + QuoteSafe(_emp_id) +"'";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Returns the leave types that vu_leaveInfo lists for an employee in one period. They are
        /// restricted to the leave group stored on that employee, using comma joins with the join
        /// conditions in the WHERE clause. An employee with no leave group matches nothing, because
        /// the subquery returns NULL.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectLeaveType(string _empId, string _clpId)
        {
            string strQuery = @"SELECT LT_ID , LT_DESCRIPTION , LeaveType
									FROM vu_leaveInfo,SETUP_EMPLOYEE  ,SETUP_LEAVETYPE    
									where    
									vu_leaveInfo.lm_semployee=SETUP_EMPLOYEE.EMP_CODE    
                                    And vu_leaveInfo.LeaveType=SETUP_LEAVETYPE.LT_CODE       
									And vu_leaveInfo.Period= '"+QuoteSafe(_clpId)+@"'
									AND SETUP_EMPLOYEE.EMP_ID='"+QuoteSafe(_empId)+@"'";

                strQuery = strQuery + "  AND SETUP_LEAVETYPE.LVG_ID = ( SELECT LVG_ID FROM SETUP_EMPLOYEE WHERE EMP_ID='"+QuoteSafe(_empId)+"' ) ";

                Database db = DatabaseFactory.CreateDatabase();

                DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

                TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

                objEnvelope.SetMaster(ds);

                return objEnvelope;
        }


        /// <summary>
        /// Returns attendance lines of every employee whose latest placement names _empid as
        /// functional supervisor (JBT_ID_FUNC). _dt is appended after "MT_DATE " and must supply
        /// the comparison. On Oracle the in and out times are formatted as hh24:mi:ss text.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFuncTeamAttendanceByLoginUser(string _empid, string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string query = string.Empty;

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        TO_CHAR(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,TO_CHAR(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= '" + _empid + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;
            }
            else
            {
                query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.JBT_ID_FUNC= '" + _empid + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;
                
            }

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;

        }


        /// <summary>
        /// Same as the functional version, but matches JBT_ID_ADMIN and has no provider branch, so
        /// in and out times are always returned as raw column values.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdminTeamAttendanceByLoginUser(string _empid, string _dt)
        {

            Database db = DatabaseFactory.CreateDatabase();
            string query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.JBT_ID_ADMIN= '" + _empid + @"'
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }


        /// <summary>
        /// Returns the attendance lines of employees whose latest placement names _empid as either
        /// functional or administrative supervisor. An employee who has _empid in both roles
        /// appears once per attendance line, not twice.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectTeamAttendaceByDate(string _empid, string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE (PLAC.JBT_ID_FUNC= '" + _empid + @"' OR
                        PLAC.JBT_ID_ADMIN= '" + _empid + @"')
                        AND  PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;

        }


           /// <summary>
           /// Returns team attendance lines filtered only by _cri, which is appended after the
           /// latest-placement condition and so must start with AND or be empty. Each row carries
           /// mt_req_id and MT_EMP_ID. The Oracle branch selects ATTEN.MT_CLP_ID with times as
           /// text, while the other branch selects ATTEN.CLP_ID with raw times.
           /// </summary>
           public TORSADEX.HR.HRIS.CORE.IEnvelope SelectTeamAttendaceByCri(string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string strQuery = string.Empty;

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID , ATTEN.mt_req_id , " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        to_char(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,to_char(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) " + _cri;
            }
            else 
            {
                strQuery = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID , ATTEN.mt_req_id , " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) " + _cri;
            }


            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }


        /// <summary>
        /// Returns the leave balances from vu_leaveInfo for the employee's latest period. The
        /// attendance columns are present but NULL, and DataFor is set to 1, so the result fits the
        /// column layout of SelectAttendanceReport.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectLeaveInfoReport(string _empcode)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            strQuery = @" select null as EMP_ID,null as  EMP_CODE,null as EMP_FULLNAME,null as  MT_DAY,null as  MT_IN,null as  MT_OUT,null as  MT_DATE,
                                             null as  MT_WORK_HOURS,null as  MT_REMARKS,null as  LOC_TITLE,null as CLP_DESCRIPTION,null as LOC_CODE,null as EMP_NATIONALITY,
                                             null as  MT_WorkingFrom, LeaveDescription, isLWP,openingBal , Period, leaveType , lm_semployee,isProrateMonthly,UptoUtilized,UptoEncahsed,CurrEncahsed,CurrUtilized ,1 as DataFor
                                                from vu_leaveInfo where lm_semployee = '" + _empcode + @"' and  period = (select max(period) from vu_leaveInfo where lm_semployee = '" + _empcode + @"') ";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Builds a report for one employee code. When both _cri and the code are non-empty, only
        /// attendance lines (DataFor 2) in the date range are returned. Otherwise leave balances
        /// (DataFor 1) from the latest leave period are combined by UNION with attendance lines,
        /// and the date filter is dropped when _cri is empty. _cri must have the form "start AND
        /// end" because it follows BETWEEN.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAttendanceReport(string _empcode, string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            _empcode = QuoteSafe(_empcode);

            if (!string.IsNullOrEmpty(_cri) && !string.IsNullOrEmpty(_empcode))
            {
                // Attendance rows are limited to the employee's latest placement, so location
                // title and code come from that placement only.
                strQuery = @" SELECT MT_ATTEN_DETAIL.MT_EMP_ID, SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEE.EMP_FULLNAME, MT_ATTEN_DETAIL.MT_DAY,
                                  MT_ATTEN_DETAIL.MT_IN, MT_ATTEN_DETAIL.MT_OUT, MT_ATTEN_DETAIL.MT_DATE, MT_ATTEN_DETAIL.MT_WORK_HOURS,
                                  MT_ATTEN_DETAIL.MT_REMARKS, SETUP_LOCATION.LOC_TITLE, SETUP_CALENDER_PERIOD.CLP_DESCRIPTION, SETUP_LOCATION.LOC_CODE,
                                  SETUP_EMPLOYEE.EMP_NATIONALITY, MT_ATTEN_DETAIL.MT_WorkingFrom, NULL AS LeaveDescription,
                                  NULL AS isLWP, NULL AS openingBal , NULL AS Period, NULL AS leaveType , NULL AS lm_semployee,
                                  NULL AS isProrateMonthly , NULL AS UptoUtilized, NULL AS UptoEncahsed, NULL AS CurrEncahsed, NULL AS CurrUtilized,
                                  2    AS DataFor
                                FROM MT_ATTEN_DETAIL
                                INNER JOIN SETUP_EMPLOYEE ON MT_ATTEN_DETAIL.MT_EMP_ID = SETUP_EMPLOYEE.EMP_ID
                                INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID  = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                            AND SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                INNER JOIN SETUP_LOCATION ON SETUP_EMPLOYEEPLACEMENT.PL_LOCATION  = SETUP_LOCATION.LOC_ID
                                            AND SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID
                                INNER JOIN SETUP_CALENDER_PERIOD ON MT_ATTEN_DETAIL.MT_CLP_ID     = SETUP_CALENDER_PERIOD.CLP_ID
                                
                                WHERE SETUP_EMPLOYEE.EMP_CODE = '" + _empcode + @"'
                                AND MT_ATTEN_DETAIL.MT_DATE BETWEEN " + _cri + @"
                                  AND SETUP_EMPLOYEEPLACEMENT.PL_PERIOD =
                                  (SELECT MAX(PL_PERIOD)
                                  FROM SETUP_EMPLOYEEPLACEMENT
                                  WHERE PL_EMPLOYEE = '" + _empcode + @"'
                                  )

                                ORDER BY MT_DATE ";
            }
            else 
            { 
                
                // UNION removes duplicate rows across both parts. ORDER BY MT_DATE then sorts the
                // leave rows, whose MT_DATE is NULL, first on SQL Server and last on Oracle,
                // because the two databases order NULLs at opposite ends when sorting ascending.
                strQuery = @" SELECT '' AS EMP_ID, ''      AS EMP_CODE, ''      AS EMP_FULLNAME, ''      AS MT_DAY, NULL    AS MT_IN,
                                  NULL    AS MT_OUT, NULL    AS MT_DATE, NULL    AS MT_WORK_HOURS, ''      AS MT_REMARKS, ''      AS LOC_TITLE,
                                  ''      AS CLP_DESCRIPTION, ''      AS LOC_CODE, ''      AS EMP_NATIONALITY, ''      AS MT_WorkingFrom,
                                  LeaveDescription, isLWP, openingBal , Period, leaveType , lm_semployee, isProrateMonthly,
                                  UptoUtilized, UptoEncahsed, CurrEncahsed, CurrUtilized , 1 AS DataFor
                                FROM vu_leaveInfo
                                WHERE lm_semployee = '" + _empcode + @"'
                                AND period         =
                                  (SELECT MAX(period) FROM vu_leaveInfo WHERE lm_semployee = '" + _empcode + @"'
                                  )

                                UNION

                                SELECT MT_ATTEN_DETAIL.MT_EMP_ID, SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEE.EMP_FULLNAME, MT_ATTEN_DETAIL.MT_DAY, MT_ATTEN_DETAIL.MT_IN,
                                  MT_ATTEN_DETAIL.MT_OUT, MT_ATTEN_DETAIL.MT_DATE, MT_ATTEN_DETAIL.MT_WORK_HOURS, MT_ATTEN_DETAIL.MT_REMARKS, SETUP_LOCATION.LOC_TITLE,
                                  SETUP_CALENDER_PERIOD.CLP_DESCRIPTION, SETUP_LOCATION.LOC_CODE, SETUP_EMPLOYEE.EMP_NATIONALITY, MT_ATTEN_DETAIL.MT_WorkingFrom, 
                                  NULL AS LeaveDescription, NULL AS isLWP, NULL AS openingBal , NULL AS Period, NULL AS leaveType ,
                                  NULL AS lm_semployee, NULL AS isProrateMonthly , NULL AS UptoUtilized, NULL AS UptoEncahsed, NULL AS CurrEncahsed,
                                  NULL AS CurrUtilized, 2    AS DataFor
                                FROM MT_ATTEN_DETAIL
                                INNER JOIN SETUP_EMPLOYEE ON MT_ATTEN_DETAIL.MT_EMP_ID = SETUP_EMPLOYEE.EMP_ID
                                INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID  = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                                                        AND SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID
                                INNER JOIN SETUP_LOCATION ON SETUP_EMPLOYEEPLACEMENT.PL_LOCATION  = SETUP_LOCATION.LOC_ID
                                                                        AND SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID
                                INNER JOIN SETUP_CALENDER_PERIOD ON MT_ATTEN_DETAIL.MT_CLP_ID     = SETUP_CALENDER_PERIOD.CLP_ID
                               
                                WHERE SETUP_EMPLOYEE.EMP_CODE = '" + _empcode + @"' 
                                " + (string.IsNullOrEmpty(_cri) ? "" : "AND MT_ATTEN_DETAIL.MT_DATE BETWEEN " + _cri) + @" 
                                AND SETUP_EMPLOYEEPLACEMENT.PL_PERIOD =
                                  (SELECT MAX(PL_PERIOD)
                                  FROM SETUP_EMPLOYEEPLACEMENT
                                  WHERE PL_EMPLOYEE = '" + _empcode + @"'
                                  )

                                ORDER BY MT_DATE ";

            }

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;        
        }


        /// <summary>
        /// Returns every employee's attendance lines under the latest placement, filtered by _dt,
        /// which follows "MT_DATE " and must supply the comparison.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAllEmployeesAttendance(string _dt)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strQuery = string.Empty;

            strQuery = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, " + GlobalVariableClass.CancatenateString("EMP.EMP_CODE", "EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_IN,ATTEN.MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) AND MT_DATE " + _dt;

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }


        /// <summary>
        /// Lists the employees whose latest placement names the envelope master's ID as functional
        /// supervisor, sorted by first name. The envelope detail holds optional extra criteria,
        /// which are prefixed with AND when present. An employee counts as still employed when
        /// EMP_DATELEAVE is NULL, empty, or equal to GlobalVariableClass.DefaultNullDate.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFunctionalToTeam(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _empId = (string)_envelope.GetMaster();

            string _exCriteria = (string)_envelope.GetDetail();

            if (string.IsNullOrEmpty(_exCriteria))
            {
                _exCriteria = "";
            }
            else
            {
                // The extra criteria must be a bare condition without a leading AND, because this
                // line adds one.
                _exCriteria = " AND " + _exCriteria;
            }

            Database db = DatabaseFactory.CreateDatabase();

            string query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID
                            WHERE PLAC.JBT_ID_FUNC= '" + _empId.ToString() + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") " + _exCriteria +
                            @"
                            ORDER BY EMP.EMP_FIRSTNAME ";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Administrative counterpart of SelectFunctionalToTeam: the same envelope contract and
        /// filters, matching on JBT_ID_ADMIN instead.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdminstrativeToTeam(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _empId = (string)_envelope.GetMaster();

            string _exCriteria = (string)_envelope.GetDetail();

            if (string.IsNullOrEmpty(_exCriteria))
            {
                _exCriteria = "";
            }
            else
            {
                _exCriteria = " AND " + _exCriteria;
            }

            Database db = DatabaseFactory.CreateDatabase();

            string query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID
                            WHERE PLAC.JBT_ID_ADMIN= '" + _empId.ToString() + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") " + _exCriteria +
                            @"
                            ORDER BY EMP.EMP_FIRSTNAME";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Returns the next request ID as the largest MT_REQ_ID read as an integer plus one.
        /// COALESCE turns an empty table into 0, giving 1, and a largest ID of 41 gives 42. A
        /// non-numeric MT_REQ_ID makes the cast fail, so the query throws.
        /// </summary>
        public int SelectMaxReqID()
        {
            Database db = DatabaseFactory.CreateDatabase();

            int iReqID = 0;

            string strSelect = @"( SELECT COALESCE(MAX(CAST(MT_REQ_ID AS INT)), 0) + 1 as Max_REQID FROM MT_ATTEN_MASTER )";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strSelect);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // The aggregate yields one row, so the loop assigns once; with no rows iReqID
                // stays 0.
                foreach (DataRow drRow in ds.Tables[0].Rows)
                {
                    iReqID = Convert.ToInt32(drRow["Max_REQID"].ToString());
                }
            }

            return iReqID;
        }

        /// <summary>
        /// The reverse of SelectFunctionalToTeam: joins on JBT_ID_FUNC to return the functional
        /// supervisor named in the given employee's latest placement. Rows are dropped when that
        /// supervisor has a leave date that is not NULL, empty or the default null date.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectFunctionalbyEmpID(string _empId)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.JBT_ID_FUNC
                            WHERE PLAC.EMP_ID= '" + _empId.ToString() + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") 
                            ORDER BY EMP.EMP_FIRSTNAME ";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Administrative counterpart of SelectFunctionalbyEmpID, joining on JBT_ID_ADMIN to return
        /// the employee's administrative supervisor.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAdminbyEmpID(string _empId)
        {
            Database db = DatabaseFactory.CreateDatabase();

            string query = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID, EMP.EMP_CODE, 
                            EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME," + GlobalVariableClass.FullName("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME", "EMP.EMP_CODE") + @" AS EMPFULLNAME
                            FROM  SETUP_EMPLOYEE EMP 
                            INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.JBT_ID_ADMIN
                            WHERE PLAC.EMP_ID= '" + _empId.ToString() + @"'
                            AND  PLAC.PL_PERIOD = 
                            (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)
                            AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = " + GlobalVariableClass.DefaultNullDate + @") 
                            ORDER BY EMP.EMP_FIRSTNAME";

            DataSet ds = db.ExecuteDataSet(CommandType.Text, query);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;
        }

        /// <summary>
        /// Counts the distinct pending lines (detail status 1) of requests submitted to _empId in
        /// which _empId is the acting approver, leaving out the user's own lines. Because Employee
        /// is part of each distinct row, a request covering two other employees counts as 2. The
        /// inner joins also drop requests whose submitter, creator, modifier or period has no
        /// matching row.
        /// </summary>
        public int SelectCount_Manual_Att_ReqByLoginUser(string _empId)
        {

            string strQuery = string.Empty;

            int _selectedCount = 0;

            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                // Oracle concatenates with || and accepts the derived table without an alias.
                strQuery = @"select count(*) as Requests
                            from
                            (
                                select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname || ' (' || emp4.emp_code || ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname || ' (' || emp1.emp_code || ') '  Submit_To,
                                emp.emp_fullname || ' (' || emp.emp_code || ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname || ' (' || emp2.emp_code || ') '  Created_By, mt.mt_created_when, 
                                emp3.emp_fullname || ' (' || emp3.emp_code || ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id
                                
                                WHERE detail.mt_status = 1
                                  and mt.mt_submitto = '" + _empId.ToString() + @"' 
                                  and detail.mt_emp_id <> '" + _empId.ToString() + @"' 
                                  and detail.mt_act_emp_id = '" + _empId.ToString() + @"' )";

            }
            else 
            {

                // SQL Server concatenates with + and needs the alias "Requests" after the derived
                // table, or the statement fails to parse.
                strQuery = @"select count(*) as Requests
                            from
                            (
                                select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname + ' (' + emp4.emp_code + ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname + ' (' + emp1.emp_code + ') '  Submit_To,
                                emp.emp_fullname + ' (' + emp.emp_code + ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname + ' (' + emp2.emp_code + ') '  Created_By, mt.mt_created_when, 
                                emp3.emp_fullname + ' (' + emp3.emp_code + ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id
                                
                                WHERE detail.mt_status = 1
                                  and mt.mt_submitto = '" + _empId.ToString() + @"' 
                                  and detail.mt_emp_id != '" + _empId.ToString() + @"' 
                                  and detail.mt_act_emp_id = '" + _empId.ToString() + @"' ) Requests ";
            }


            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);


            if (ds.Tables[0].Rows.Count > 0)
            {
                // COUNT returns exactly one row, so the loop sets _selectedCount once; the result
                // is 0 when nothing is pending.
                foreach (DataRow drRow in ds.Tables[0].Rows)
                {
                    _selectedCount = Convert.ToInt32(drRow["Requests"].ToString());
                }
            }

            return _selectedCount;

        }


        /// <summary>
        /// Returns the same distinct request lines that SelectCount_Manual_Att_ReqByLoginUser
        /// counts, with employee, submitter, recipient, creator and modifier shown as "name (code)"
        /// text.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAttenReqMasterByEmpActID(string _empId)
        {
            string strQuery = string.Empty;

            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strQuery = @"select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname || ' (' || emp4.emp_code || ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname || ' (' || emp1.emp_code || ') '  Submit_To,
                                emp.emp_fullname || ' (' || emp.emp_code || ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname || ' (' || emp2.emp_code || ') '  Created_By, mt.mt_created_when, emp3.emp_fullname || ' (' || emp3.emp_code || ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id

                                WHERE detail.mt_status = 1
                                     and mt.mt_submitto = '" + _empId.ToString() + @"'
                                     and detail.mt_emp_id <> '" + _empId.ToString() + @"'
                                     and detail.mt_act_emp_id = '" + _empId.ToString() + @"'";
            }
            else 
            {
                strQuery = @"select distinct mt.mt_sno, mt.mt_req_id, emp4.emp_fullname + ' (' + emp4.emp_code + ') '  Employee, mt.mt_submitto,
                                emp1.emp_fullname + ' (' + emp1.emp_code + ') '  Submit_To,
                                emp.emp_fullname + ' (' + emp.emp_code + ') '  Submit_By, 
                                clp.clp_description, mt.mt_status,emp2.emp_fullname + ' (' + emp2.emp_code + ') '  Created_By, mt.mt_created_when, emp3.emp_fullname + ' (' + emp3.emp_code + ') '  Modified_By, mt.mt_modified_when
                                from mt_atten_master mt
                                inner join setup_employee emp on emp.emp_id = mt.mt_submitby
                                inner join setup_employee emp1 on emp1.emp_id = mt.mt_submitto
                                inner join setup_employee emp2 on emp2.emp_id = mt.mt_created_by
                                inner join setup_employee emp3 on emp3.emp_id = mt.mt_modified_by
                                inner join setup_calender_period clp on clp.CLP_ID = mt.mt_clp_id
                                inner join mt_atten_detail detail on mt.mt_req_id = detail.mt_req_id
                                inner join setup_employee emp4 on emp4.emp_id = detail.mt_emp_id

                                WHERE detail.mt_status = 1
                                     and mt.mt_submitto = '" + _empId.ToString() + @"'
                                     and detail.mt_emp_id != '" + _empId.ToString() + @"'
                                     and detail.mt_act_emp_id = '" + _empId.ToString() + @"'";
            }

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;

        }

        /// <summary>
        /// Returns the pending lines (status 1) of one request, identified by the integer _reqId,
        /// where _empId is the acting approver, ordered by MT_DATE. The full name is built inline
        /// as "( code )  first last", and on Oracle the in and out times are returned as hh24:mi:ss
        /// text.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAttenReqDetailByEmpActID(string _empId, int _reqId)
        {
            string strQuery = string.Empty;

            Database db = DatabaseFactory.CreateDatabase();

            if (db.DbProviderFactory.ToString().Contains("OracleClient"))
            {

                strQuery = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, atten.mt_act_emp_id, '( ' || EMP.EMP_CODE || ' ) '|| ' '  || EMP.EMP_FIRSTNAME || ' ' ||EMP.EMP_LASTNAME AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,to_char(ATTEN.MT_IN,'hh24:mi:ss') as MT_IN,to_char(ATTEN.MT_OUT,'hh24:mi:ss') as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        INNER JOIN MT_ATTEN_MASTER AM ON ATTEN.mt_req_id=AM.mt_req_id
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) 
                               and am.mt_req_id = " + _reqId + @"
                               and ATTEN.MT_STATUS = 1
                               and atten.mt_act_emp_id = '" + _empId.ToString() + @"' ORDER BY MT_DATE";

            }
            else 
            {

                strQuery = @"SELECT  PLAC.PL_PERIOD, EMP.EMP_ID AS MT_EMP_ID, atten.mt_act_emp_id, '( ' + EMP.EMP_CODE + ' ) '+ ' '  + EMP.EMP_FIRSTNAME + ' ' +EMP.EMP_LASTNAME AS EMPFULLNAME,ATTEN.MT_DATE,
                        ATTEN.MT_REQ_ID,ATTEN.MT_IN as MT_IN,ATTEN.MT_OUT as MT_OUT,ATTEN.MT_STATUS,ATTEN.MT_WORK_HOURS,ATTEN.MT_CLP_ID,ATTEN.MT_DAY,ATTEN.MT_REMARKS,ATTEN.MT_AvailLeave,ATTEN.MT_WorkingFrom,ATTEN.MT_DEPARTURE_DATE
                        FROM  SETUP_EMPLOYEE EMP 
                        INNER JOIN SETUP_EMPLOYEEPLACEMENT  PLAC ON EMP.EMP_ID = PLAC.EMP_ID 
                        INNER JOIN MT_ATTEN_DETAIL ATTEN ON EMP.EMP_ID=ATTEN.MT_EMP_ID
                        INNER JOIN MT_ATTEN_MASTER AM ON ATTEN.mt_req_id=AM.mt_req_id
                        WHERE PLAC.PL_PERIOD = 
                        (SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC 
                        WHERE empPLAC.EMP_ID=PLAC.EMP_ID) 
                               and am.mt_req_id = " + _reqId + @"
                               and ATTEN.MT_STATUS = 1
                               and atten.mt_act_emp_id = '" + _empId.ToString() + @"' ORDER BY MT_DATE";
            }

            DataSet ds = db.ExecuteDataSet(CommandType.Text, strQuery);

            TORSADEX.HR.HRIS.CORE.IEnvelope objEnvelope = new Envelope();

            objEnvelope.SetMaster(ds);

            return objEnvelope;

        }
        #endregion
    }
}
