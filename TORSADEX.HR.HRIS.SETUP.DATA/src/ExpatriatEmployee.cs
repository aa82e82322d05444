/*
 * Stores and queries expatriate-employee records in SETUP_EXPATRIAT_EMPLOYEE, and reads the
 * employee, placement and calendar-period data that goes with them. Each public method builds a
 * SQL text command by string concatenation, gets a fresh Database from
 * DatabaseFactory.CreateDatabase() and runs it. No fields hold state between calls, so the methods
 * can be called in any order. Input comes in an IEnvelope whose master is either an
 * ExpatriatEmployeeSchema or a plain string. Query results go back as a DataSet set as the master
 * of a new Envelope, and most text values pass through EscapeSql before being placed inside quoted
 * literals.
 */
using System;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Data-access side of IDBExpatriatEmployee. A row is identified by the three columns EMP_ID,
    /// SEQ_NO and CLP_ID together, as the WHERE clauses of Update and Delete show.
    /// </summary>
    internal class ExpatriatEmployee : IDBExpatriatEmployee
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activation is not offered for this table; any call throws NotSupportedException.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deactivation is likewise not offered and always throws NotSupportedException.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one row and returns the affected-row count from ExecuteNonQuery, so a successful
        /// insert returns 1.
        /// </summary>
        public int Create(IEnvelope _envelope)

        {
            #region insert

            Database database = DatabaseFactory.CreateDatabase();
            // The envelope master must be an ExpatriatEmployeeSchema; any other type makes this
            // cast throw InvalidCastException.
            ExpatriatEmployeeSchema schema = (ExpatriatEmployeeSchema)_envelope.GetMaster();
            StringBuilder sbSql = new StringBuilder();
            // The VALUES list built below is positional, so every Append must keep the same order
            // as this column list; adding a column means adding a value at the matching place.
            sbSql.Append("INSERT INTO SETUP_EXPATRIAT_EMPLOYEE(EMP_ID,SEQ_NO,CLP_ID,EXP_AIRTICKET_TAG,EXP_FAMILYTICKET_TAG,EXP_LABORCARD_TAG,EXP_VISA_TAG,EXP_MONTHS,EXP_TICKET_NO,EXP_AIRLINE,EXP_ROUTE,EXP_VENDOR,EXP_INVOICE,EXP_AMOUNT,EXP_CAMP,EXP_CAMP_LOCATION,EXP_ROOM_NO,EXP_STATUS,EXP_RESIDENCE_NO,EXP_VISATYPE,EXP_DEPARTURE_DATE,EXP_ARRIVAL_DATE,EXP_RESIISSUE_DATE,EXP_RESIEXPIRE_DATE,EXP_VISAISSUE_DATE,EXP_VISAEXPIRE_DATE) VALUES (");
            sbSql.Append(" '" + EscapeSql(schema.EmployeeID) + "',");
            sbSql.Append(" " + schema.SequenceNO + ",");
            sbSql.Append(" '" + EscapeSql(schema.PeriodNo) + "',");
            // The three tag values are appended without quotes, so they go into the SQL as numeric
            // literals.
            sbSql.Append(schema.AirTicketTag + ",");
            sbSql.Append(schema.FamilyTicketTag + ",");
            sbSql.Append(schema.LaborCardTag + ",");
            sbSql.Append("'"+schema.VisaTag +"',");
            sbSql.Append("'"+schema.Months +"',");

            // From here on, an empty string is stored as SQL NULL instead of an empty literal.
            // Quotes are doubled inline, with the same result as EscapeSql, so for example
            // "O'Hare" becomes 'O''Hare'.
            sbSql.Append((schema.TicketNo == string.Empty) ? "NULL," : "'" + schema.TicketNo.Replace("'", "''") + "',");
            sbSql.Append((schema.AirLineName == string.Empty) ? "NULL," : "'" + schema.AirLineName.Replace("'", "''") + "',");
            sbSql.Append((schema.Route == string.Empty) ? "NULL," : "'" + schema.Route.Replace("'", "''") + "',");
            sbSql.Append((schema.Vendor == string.Empty) ? "NULL," : "'" + schema.Vendor.Replace("'", "''") + "',");
            sbSql.Append((schema.Invoice == string.Empty) ? "NULL," : "'" + schema.Invoice.Replace("'", "''") + "',");
            sbSql.Append(schema.Amount + ",");
            sbSql.Append((schema.Camp == string.Empty) ? "NULL," : "'" + schema.Camp.Replace("'", "''") + "',");
            sbSql.Append((schema.CampLocation == string.Empty) ? "NULL," : "'" + schema.CampLocation.Replace("'", "''") + "',");
            sbSql.Append((schema.RoomNo == string.Empty) ? "NULL," : "'" + schema.RoomNo.Replace("'", "''") + "',");
            sbSql.Append((schema.Status == string.Empty) ? "NULL," : "'" + schema.Status.Replace("'", "''") + "',");
            sbSql.Append((schema.ResidenceNO == string.Empty) ? "NULL," : "'" + schema.ResidenceNO.Replace("'", "''") + "',");
            sbSql.Append((schema.VisaType == string.Empty) ? "NULL," : "'" + schema.VisaType.Replace("'", "''") + "',");
            // An unset DateTime is DateTime.MinValue, which formats as "01/01/0001"; such dates
            // are stored as NULL. Any other date is turned into SQL text by
            // GlobalVariableClass.SetDateFormat, which is given the current database.
            sbSql.Append((schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(schema.DepartureDate,database) + ",");
            sbSql.Append((schema.ArrivalDate.ToString("MM/dd/yyyy") == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ArrivalDate, database) + ",");
            sbSql.Append((schema.ResiIssueDate.ToString("MM/dd/yyyy") == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ResiIssueDate, database) + ",");
            sbSql.Append((schema.ResiExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(schema.ResiExpiryDate, database) + ",");
            sbSql.Append((schema.VisaIssueDate.ToString("MM/dd/yyyy") == "01/01/0001") ? "NULL," : GlobalVariableClass.SetDateFormat(schema.VisaIssueDate, database) + ",");
            // The last value closes the VALUES list with ")" instead of a trailing comma, so it
            // must stay last.
            sbSql.Append((schema.VisaExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001") ? "NULL)" : GlobalVariableClass.SetDateFormat(schema.VisaExpiryDate, database) + ")");
           
            return database.ExecuteNonQuery(CommandType.Text, sbSql.ToString());
            #endregion

        }

        /// <summary>
        /// Overwrites every non-key column of the row matched by employee, sequence and period, and
        /// returns the affected-row count. A count of 0 means no row had that key.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {

            Database database = DatabaseFactory.CreateDatabase();
            ExpatriatEmployeeSchema schema = (ExpatriatEmployeeSchema)_envelope.GetMaster();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("UPDATE SETUP_EXPATRIAT_EMPLOYEE SET ");

            // In the SET list below, every item except the final EXP_VISATYPE ends with a comma,
            // so EXP_VISATYPE must stay last, directly before the WHERE clause.
            sbSql.Append(" EXP_AIRTICKET_TAG = " + schema.AirTicketTag + ",");
            sbSql.Append(" EXP_FAMILYTICKET_TAG = " + schema.FamilyTicketTag + ",");
            sbSql.Append(" EXP_LABORCARD_TAG = " + schema.LaborCardTag + ",");
            sbSql.Append(" EXP_VISA_TAG = " + schema.VisaTag + ",");
            sbSql.Append(" EXP_MONTHS = " + schema.Months + ",");
            // Unlike Create, empty text is written as an empty quoted literal here, not as NULL. A
            // null value goes through EscapeSql as null, and concatenation turns that into ''.
            sbSql.Append(" EXP_TICKET_NO = '" + EscapeSql(schema.TicketNo) + "',");
            sbSql.Append(" EXP_AIRLINE = '" + EscapeSql(schema.AirLineName) + "',");
            sbSql.Append(" EXP_ROUTE ='" + EscapeSql(schema.Route) + "',");
            sbSql.Append(" EXP_VENDOR = '" + EscapeSql(schema.Vendor) + "',");
            sbSql.Append(" EXP_INVOICE = '" + EscapeSql(schema.Invoice) + "',");
            sbSql.Append(" EXP_AMOUNT = " + schema.Amount + ",");
            sbSql.Append(" EXP_CAMP = '" + EscapeSql(schema.Camp) + "',");
            sbSql.Append(" EXP_CAMP_LOCATION = '" + EscapeSql(schema.CampLocation) + "',");
            sbSql.Append(" EXP_ROOM_NO = '" + EscapeSql(schema.RoomNo) + "',");
            sbSql.Append(" EXP_STATUS = '" + EscapeSql(schema.Status) + "',");
            sbSql.Append(" EXP_RESIDENCE_NO = '" + EscapeSql(schema.ResidenceNO) + "',");
            // A date equal to DateTime.MinValue clears the column to NULL, which matches how
            // Create stores unset dates.
            if (schema.DepartureDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                sbSql.Append(" EXP_DEPARTURE_DATE = Null,");
            }
            else
            {
                sbSql.Append(" EXP_DEPARTURE_DATE = " + GlobalVariableClass.SetDateFormat(schema.DepartureDate, database) + ",");
            }

            if (schema.ArrivalDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                sbSql.Append(" EXP_ARRIVAL_DATE = Null,");
            }
            else
            {
                sbSql.Append(" EXP_ARRIVAL_DATE = " + GlobalVariableClass.SetDateFormat(schema.ArrivalDate, database) + ",");
            }
            if (schema.ResiIssueDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                sbSql.Append(" EXP_RESIISSUE_DATE = Null,");
            }
            else
            {
                sbSql.Append(" EXP_RESIISSUE_DATE = " + GlobalVariableClass.SetDateFormat(schema.ResiIssueDate, database) + ",");
            }

            if (schema.ResiExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                sbSql.Append(" EXP_RESIEXPIRE_DATE = Null,");
            }
            else
            {
                sbSql.Append(" EXP_RESIEXPIRE_DATE = " + GlobalVariableClass.SetDateFormat(schema.ResiExpiryDate, database) + ",");
            }
            if (schema.VisaIssueDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                sbSql.Append(" EXP_VISAISSUE_DATE = Null,");
            }
            else
            {
                sbSql.Append(" EXP_VISAISSUE_DATE = " + GlobalVariableClass.SetDateFormat(schema.VisaIssueDate, database) + ",");
            }

            if (schema.VisaExpiryDate.ToString("MM/dd/yyyy") == "01/01/0001")
            {
                sbSql.Append(" EXP_VISAEXPIRE_DATE = Null,");
            }
            else
            {
                sbSql.Append(" EXP_VISAEXPIRE_DATE = " + GlobalVariableClass.SetDateFormat(schema.VisaExpiryDate, database) + ",");
            }

            sbSql.Append(" EXP_VISATYPE = '" + EscapeSql(schema.VisaType) + "'");

            // The key columns are used only for matching and are never changed, so moving a record
            // to another employee, sequence or period needs a Delete followed by a Create.
            sbSql.Append(" WHERE EMP_ID ='" + EscapeSql(schema.EmployeeID) + "' AND " + "SEQ_NO = " + schema.SequenceNO + " AND " + "CLP_ID='"+EscapeSql(schema.PeriodNo)+"'");
        

            return database.ExecuteNonQuery(CommandType.Text, sbSql.ToString());
        }

        /// <summary>
        /// Removes the single row matched by the three key columns and returns how many rows were
        /// deleted, which is 0 if none matched.
        /// </summary>
        public int Delete(IEnvelope _envelope)
        {
            ExpatriatEmployeeSchema id = (ExpatriatEmployeeSchema)(_envelope.GetMaster());
            Database database = DatabaseFactory.CreateDatabase();
            return database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID ='"+EscapeSql(id.EmployeeID)+"' AND CLP_ID = '"+EscapeSql(id.PeriodNo)+"'" +" AND SEQ_NO="+id.SequenceNO+"");
            
        }

        /// <summary>
        /// Here the envelope master is a plain employee-ID string, not a schema. Only EMP_ID is
        /// filtered, so the DataSet holds every sequence and period row for that employee.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string id = (string)(_envelope.GetMaster());
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID = '" + EscapeSql(id.ToString()) + "'");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        /// <summary>
        /// Returns every row of the table whatever _status holds, because the argument is not used
        /// in the query.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EXPATRIAT_EMPLOYEE");
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        #endregion

        #region IDBExpatriatEmployee Members

        /// <summary>
        /// Returns the highest SEQ_NO for the employee. With no rows, MAX yields SQL NULL, which
        /// arrives as DBNull.Value and gives 0. For example, rows numbered 1, 2 and 3 give 3, and
        /// an employee with no rows gives 0, so adding one gives 1.
        /// </summary>
        public int SelectMaxSequenceNo(string employeeId)
        {
            Database database = DatabaseFactory.CreateDatabase();
            object result =database.ExecuteScalar(CommandType.Text, "SELECT MAX(SEQ_NO) FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID='" + EscapeSql(employeeId.ToString()) + "'");
            if (result != DBNull.Value)
            {
                return Convert.ToInt32(result);
            }
            else
            {
                return 0;
            }


        }

        /// <summary>
        /// The envelope master is a string holding a SQL boolean expression, which is appended
        /// verbatim after "AND". It must therefore be a complete, non-empty predicate: an empty
        /// string leaves a dangling AND and the query fails. The caller is responsible for any
        /// quoting inside it.
        /// </summary>
        public IEnvelope SelectExpatriatEmpByCriteria(IEnvelope _envelope)
        {
            Database database = DatabaseFactory.CreateDatabase();            
            string strCriteria = (string)(_envelope.GetMaster());
            // DISTINCT applies to the whole selected row; the parentheses only wrap the first
            // column. It collapses the repeats produced when the LEFT JOIN to the expatriate table
            // matches several records for one employee. The correlated subquery keeps only the
            // placement with the latest PL_PERIOD for each employee. The INNER JOIN to placements
            // drops employees who have no placement.
            string strSql = "SELECT distinct (Emp.EMP_ID),Emp.EMP_CODE,Emp.EMP_FIRSTNAME,Emp.EMP_LASTNAME, Emp.GEN_ID, Emp.MAT_ID,Emp.EMP_DATELEAVE, " +
                            "Emp.REL_ID, Emp.CTY_ID, Emp.CON_ID,Emp.ACG_ID,Emp.LVG_ID, Cty.CTY_ID, Cty.CTY_TITLE, " +
                            "Con.CON_ID,Con.CON_TITLE, Lvg.LVG_ID,Lvg.LVG_TITLE,Acg.ACG_ID, Acg.ACG_TITLE, " +
                            "Gen.GEN_ID,Gen.GEN_TITLE, Mat.MAT_ID,Mat.MAT_TITLE, " +
                            "LOC.LOC_TITLE,DPT.DPT_TITLE,DSG.DSG_TITLE,SEC.SEC_TITLE,SHT.SHT_TITLE,EMPG.EMPG_TITLE,EMT.EMT_TITLE " +
                            "FROM SETUP_EMPLOYEE Emp " +
                            "LEFT OUTER JOIN SYS_SETUP_GENDER Gen ON Emp.GEN_ID = Gen.GEN_ID " +
                            "LEFT OUTER JOIN SYS_SETUP_MARITALSTATUS Mat ON Emp.MAT_ID = Mat.MAT_ID " +
                            "LEFT OUTER JOIN SETUP_CITY Cty ON Emp.CTY_ID = Cty.CTY_ID " +
                            "LEFT OUTER JOIN SETUP_COUNTRY Con ON Emp.CON_ID = Con.CON_ID " +
                            "LEFT OUTER JOIN SETUP_LEAVEGROUP Lvg ON Emp.LVG_ID = Lvg.LVG_ID " +
                            "LEFT OUTER JOIN SETUP_ACCESSGROUP Acg ON Emp.ACG_ID = Acg.ACG_ID " +
                            "INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC" + " " +
                            "ON EMP.EMP_ID=PLAC.EMP_ID " +
                            "LEFT OUTER JOIN SETUP_LOCATION LOC" + " " +
                            "ON PLAC.PL_LOCATION = LOC.LOC_ID " +
                            "LEFT OUTER JOIN SETUP_DEPARTMENT DPT" + " " +
                            "ON PLAC.PL_DEPARTMENT = DPT.DPT_ID " +
                            "LEFT OUTER JOIN SETUP_DESIGNATION DSG" + " " +
                            "ON PLAC.PL_DESIGNATION = DSG.DSG_ID " +
                            "LEFT OUTER JOIN SETUP_SECTION SEC" + " " +
                            "ON PLAC.PL_DIVISION = SEC.SEC_ID " +
                            "LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG" + " " +
                            "ON PLAC.PL_GRADE = EMPG.EMPG_ID " +
                            "LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMT" + " " +
                            "ON PLAC.PL_EMPLOYEE_TYPE = EMT.EMT_ID " +
                            "LEFT OUTER JOIN SETUP_SHIFT SHT" + " " +
                            "ON PLAC.PL_SHIFT = SHT.SHT_ID " +
                            "LEFT OUTER JOIN SETUP_EXPATRIAT_EMPLOYEE EXPEMP" +" "+
                            "ON EMP.EMP_ID=EXPEMP.EMP_ID "+
            
                            "WHERE " + "PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)" + " " + "AND " +
                            strCriteria;
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, strSql);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);         

            return envelope;

        }

        /// <summary>
        /// Looks up one employee by EMP_CODE, together with company, location, department, section,
        /// designation, grade, type and shift titles from their latest placement. An employee with
        /// no placement row returns an empty table because of the INNER JOIN.
        /// </summary>
        public IEnvelope SelectBasicInfoExpatriateEmp(string _empCode)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string strSql = "SELECT * FROM SETUP_EMPLOYEE EMP" +" "+
                            "INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC"+" "+
                            "ON EMP.EMP_ID=PLAC.EMP_ID"+" "+
                            "LEFT OUTER JOIN SYS_CONFIG_COMPANY COMP"+" "+
                            "ON COMP.CPY_ID=PLAC.PL_COMPANY"+" "+
                            "LEFT OUTER JOIN SETUP_LOCATION LOC"+" "+
                            "ON LOC.LOC_ID=PLAC.PL_LOCATION"+" "+
                            "LEFT OUTER JOIN SETUP_DEPARTMENT DPT"+" "+
                            "ON DPT.DPT_ID=PLAC.PL_DEPARTMENT"+" "+
                            "LEFT OUTER JOIN SETUP_SECTION SEC"+" "+
                            "ON SEC.SEC_ID=PLAC.PL_DIVISION"+" "+
                            "LEFT OUTER JOIN SETUP_DESIGNATION DSG"+" "+
                            "ON DSG.DSG_ID=PLAC.PL_DESIGNATION"+" "+
                            "LEFT OUTER JOIN SETUP_EMPLOYEEGRADE EMPG"+" "+
                            "ON EMPG.EMPG_ID=PLAC.PL_GRADE"+" "+
                            "LEFT OUTER JOIN SETUP_EMPLOYEETYPE EMPT"+" "+
                            "ON EMPT.EMT_ID=PLAC.PL_EMPLOYEE_TYPE"+" "+
                            "LEFT OUTER JOIN SETUP_SHIFT SHT"+" "+
                            "ON SHT.SHT_ID=PLAC.PL_SHIFT"+" "+
                            "WHERE "+"EMP.EMP_CODE='"+EscapeSql(_empCode)+"'"+" "+" AND "+
                            "PLAC.PL_PERIOD=(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT EMPPLAC WHERE EMPPLAC.EMP_ID=PLAC.EMP_ID) ";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, strSql);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);

            return envelope;

        }

        /// <summary>
        /// Fetches the row matching all three key parts, so the table holds at most one row if the
        /// key is unique in the database. It is empty when nothing matches.
        /// </summary>
        public IEnvelope SelectByEmpIDAndSeqNo(string  _empId, int _seqNo,string _clpId)
        {
            string strSql = "SELECT * FROM SETUP_EXPATRIAT_EMPLOYEE WHERE EMP_ID ='" + EscapeSql(_empId) + "' AND SEQ_NO=" + _seqNo+ " AND CLP_ID='"+EscapeSql(_clpId)+"'";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, strSql);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return envelope;
        }

        /// <summary>
        /// Returns every calendar period flagged with CLP_ACTIVEPERIOD = 1. Callers get a DataSet
        /// that may hold zero, one or several rows, and no single row is chosen here.
        /// </summary>
        public IEnvelope SelectCurrentPeriod()
        {
            string strSql = "SELECT * FROM SETUP_CALENDER_PERIOD WHERE CLP_ACTIVEPERIOD=1";
            Database database = DatabaseFactory.CreateDatabase();
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, strSql);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);
            return envelope;

        }

        /// <summary>
        /// Joins employees to their expatriate records by EMP_CODE, giving one row per expatriate
        /// record. An employee with no expatriate record yields an empty table because the join is
        /// INNER.
        /// </summary>
        public IEnvelope SelectExpatriateByEmpCode(string _empCode)
        {
            Database database = DatabaseFactory.CreateDatabase();
            string strSql = "SELECT * FROM SETUP_EMPLOYEE EMP"+" "+
                            "INNER JOIN SETUP_EXPATRIAT_EMPLOYEE EXAP"+" "+
                            "ON EMP.EMP_ID=EXAP.EMP_ID"+" "+
                            "WHERE "+"EMP.EMP_CODE='"+EscapeSql(_empCode)+"'";
            DataSet dataSet = database.ExecuteDataSet(CommandType.Text, strSql);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dataSet);

            return envelope;
        }

        #endregion

        /// <summary>
        /// Converts any value to text and doubles each single quote so it can sit inside a '...'
        /// literal; for example "D'Souza" becomes "D''Souza". Null input returns null, and when
        /// that null is concatenated into the SQL it becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
