/*
 * Stores and queries employees' reimbursement opening balances and monthly limits. The HR side
 * uses REIM_OPENING_HR, keyed by EMP_ID; the payroll side uses REIM_OPENING, keyed by employee
 * code. Helpers read calendar periods and compute a next id for a table. Most statements bind
 * values as named parameters built with BuildParameterName and bound with
 * CommandParameters.AddText, while a few splice values into the text, as noted on those methods.
 * The ICRUDOperations Create and Delete forward to CreateOpeningBal and DeleteOpeningBal, and
 * SelectEmpBenefitinfobyCri relies on SelectExpiryDate to turn a period id into start and end
 * dates.
 */
using System;

using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE ;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace TORSADEX.HR.HRIS.REIMBURSEMENT.DATA
{
    /// <summary>
    /// Holds no state; each method creates its own Database and command, so calls can be made in
    /// any order.
    /// </summary>
    class OpeningBalance : IDBOpeningBalance , ICRUDOperations 
    {
      #region ICRUDOperations Members

/// <summary>
/// Changes only the two amount columns and matches on OP_ID alone, so it affects every row sharing
/// that id. UpdateOpeningBal is the stricter variant that also requires a matching employee, type
/// and group.
/// </summary>
public int Update(IEnvelope _envelope)
{
    OpeningBalanceSchema _schema = (OpeningBalanceSchema )_envelope.GetMaster ();
    StringBuilder  _sb = new StringBuilder();
    Database _database = DatabaseFactory.CreateDatabase();

     _sb.Append("UPDATE REIM_OPENING_HR SET ");

       // BuildParameterName adds the provider's parameter marker, so the same text can run on
       // different providers. The same name is passed to AddText below to bind the value.
       _sb.Append (" OP_BALANCE = " + _database.BuildParameterName("p_balance") + ",");
       _sb.Append (" OP_MONTHLY_LIMIT     =" + _database.BuildParameterName("p_monthly_limit"));
       _sb.Append (" WHERE OP_ID =" + _database.BuildParameterName("p_id"));
       DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
       // YearlyOP feeds OP_BALANCE and MonthlyOP feeds OP_MONTHLY_LIMIT, the same mapping used
       // when the row is created.
       CommandParameters.AddText(_database, _command, "p_balance", _schema.YearlyOP);
       CommandParameters.AddText(_database, _command, "p_monthly_limit", _schema.MonthlyOP);
       CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
       return _database.ExecuteNonQuery(_command);
}

public int Create(IEnvelope _envelope)
{
    // Delegates so that the CRUD and IDBOpeningBalance entry points share one insert.
    return CreateOpeningBal(_envelope);
}

public int Delete(IEnvelope _envelope)
{
    // Because of this delegation, Delete needs both ID and EmpID set on the schema, not just ID.
    return DeleteOpeningBal(_envelope);
}

public IEnvelope SelectByID(IEnvelope _envelope)
{
    OpeningBalanceSchema _schema = (OpeningBalanceSchema)_envelope.GetMaster();
    Database _database = DatabaseFactory.CreateDatabase();
    // Looks up by OP_ID only. When no row matches, the envelope holds a DataSet with an empty
    // table.
    DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM REIM_OPENING_HR WHERE OP_ID =" + _database.BuildParameterName("p_id"));
    CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
    IEnvelope _env = new Envelope();
    _env.SetMaster(_database.ExecuteDataSet(_command));
    return _env;
}

public IEnvelope SelectAll(RecordStatus _status)
{
    Database _database = DatabaseFactory.CreateDatabase();
    IEnvelope _env = new Envelope();
    _env.SetMaster(_database.ExecuteDataSet(CommandType.Text, "SELECT * FROM REIM_OPENING_HR"));
    return _env;
}

            #endregion
    #region IDBOpeningBalance Members

public int CreateOpeningBal(IEnvelope _envelope)
{

OpeningBalanceSchema _schema = (OpeningBalanceSchema )_envelope.GetMaster();
        Database _database = DatabaseFactory.CreateDatabase();

        // Ten columns, filled in the same order by the placeholders below. CLP_ID takes the
        // schema's Period and EMP_ID its EmpID. OP_UPTO_UTILIZED and OP_CM_UTILIZED are also set
        // from the schema at creation.
        string sSQL = "INSERT INTO REIM_OPENING_HR (OP_ID,CLP_ID,CLY_ID,EMP_ID,OP_BALANCE,OP_MONTHLY_LIMIT,RTYP_ID, ";
        sSQL += " RGP_ID,OP_UPTO_UTILIZED,OP_CM_UTILIZED)  VALUES (";
        sSQL = sSQL + " " + _database.BuildParameterName("p_id") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_period") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_cly_id") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_emp_id") + ",";
         sSQL = sSQL + " " + _database.BuildParameterName("p_balance") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_monthly_limit") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_type_id") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_group_id") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_upto_utilized") + ",";
        sSQL = sSQL + " " + _database.BuildParameterName("p_cm_utilized") + ")";

        #region Events

        // Each AddText binds one placeholder by name. A placeholder left unbound makes the command
        // fail when it runs.
        DbCommand _command = _database.GetSqlStringCommand(sSQL);
        CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
        CommandParameters.AddText(_database, _command, "p_period", _schema.Period);
        CommandParameters.AddText(_database, _command, "p_cly_id", _schema.CLY_ID);
        CommandParameters.AddText(_database, _command, "p_emp_id", _schema.EmpID);
        CommandParameters.AddText(_database, _command, "p_balance", _schema.YearlyOP);
        CommandParameters.AddText(_database, _command, "p_monthly_limit", _schema.MonthlyOP);
        CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimTypeId);
        CommandParameters.AddText(_database, _command, "p_group_id", _schema.ReimGroupId);
        CommandParameters.AddText(_database, _command, "p_upto_utilized", _schema.OP_Upto_Utilized);
        CommandParameters.AddText(_database, _command, "p_cm_utilized", _schema.OP_CM_Utilized);
        return _database.ExecuteNonQuery(_command);
        #endregion
        

}

//Update OpeningBalance
public int UpdateOpeningBal(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
{
  OpeningBalanceSchema _schema = (OpeningBalanceSchema )_envelope.GetMaster();
    StringBuilder  _sb = new StringBuilder();
    Database _database = DatabaseFactory.CreateDatabase();
     _sb.Append("UPDATE REIM_OPENING_HR SET ");
       _sb.Append (" OP_BALANCE = " + _database.BuildParameterName("p_balance") + ",");
       _sb.Append(" OP_MONTHLY_LIMIT     =" + _database.BuildParameterName("p_monthly_limit"));
       // A row is updated only when id, employee, reimbursement type and group all agree. Any
       // mismatch returns 0 without an error.
       _sb.Append(" WHERE OP_ID =" + _database.BuildParameterName("p_id") + " AND EMP_ID = " + _database.BuildParameterName("p_emp_id") + " AND RTYP_ID = " + _database.BuildParameterName("p_type_id") + " AND RGP_ID = " + _database.BuildParameterName("p_group_id"));
       DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
       CommandParameters.AddText(_database, _command, "p_balance", _schema.YearlyOP);
       CommandParameters.AddText(_database, _command, "p_monthly_limit", _schema.MonthlyOP);
       CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
       CommandParameters.AddText(_database, _command, "p_emp_id", _schema.EmpID);
       CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimTypeId);
       CommandParameters.AddText(_database, _command, "p_group_id", _schema.ReimGroupId);
       return _database.ExecuteNonQuery(_command);
 }

//Delete Opening Details
public int DeleteOpeningBal(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
{
     OpeningBalanceSchema _schema = (OpeningBalanceSchema )_envelope.GetMaster();
     Database _database = DatabaseFactory.CreateDatabase();
     // Both OP_ID and EMP_ID must match, so an id paired with a different employee removes
     // nothing.
     DbCommand _command = _database.GetSqlStringCommand(@"DELETE FROM REIM_OPENING_HR
             WHERE OP_ID =" + _database.BuildParameterName("p_id") + " AND EMP_ID = " + _database.BuildParameterName("p_emp_id"));
     CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
     CommandParameters.AddText(_database, _command, "p_emp_id", _schema.EmpID);
     return _database.ExecuteNonQuery(_command);
}

//Select Attendance by Criteria
public IEnvelope  SelectAttendancebyCri(string _cri,string _type,string _group)
{
   Database _database = DatabaseFactory.CreateDatabase();
     string _sql = string.Empty; 
  // EMPFULLNAME is built by GlobalVariableClass.CancatenateString from the SETUP_EMPLOYEE code and
  // name columns. The inner joins drop openings whose employee, type or group row is missing. Type
  // and group are bound parameters, but _cri is appended verbatim after them, so it must be empty
  // or begin with a connective, e.g. " AND RO.CLP_ID = 5".
  _sql = "SELECT  RO.OP_ID, " + GlobalVariableClass.CancatenateString("STE.EMP_CODE", "STE.EMP_FIRSTNAME", "STE.EMP_LASTNAME") + @" AS EMPFULLNAME,
                RO.CLP_ID,RO.CLY_ID,RO.EMP_ID,RO.OP_BALANCE ,
                RO.OP_MONTHLY_LIMIT ,RO.RTYP_ID,RO.RGP_ID,
                SRT.RTYP_TITLE,SRG.RGP_DESC
                from Reim_Opening_HR RO
                INNER JOIN SETUP_EMPLOYEE STE ON RO.EMP_ID=STE.EMP_ID
                INNER JOIN REIM_SETUP_TYPE_HR SRT ON RO.RTYP_ID=SRT.RTYP_ID
                INNER JOIN REIM_SETUP_GROUP_HR SRG ON RO.RGP_ID=SRG.RGP_ID
                WHERE RO.RTYP_ID=" + _database.BuildParameterName("p_type_id") + @" AND RO.RGP_ID=" + _database.BuildParameterName("p_group_id") + " " + _cri;
    DbCommand _command = _database.GetSqlStringCommand(_sql);
    CommandParameters.AddText(_database, _command, "p_type_id", _type);
    CommandParameters.AddText(_database, _command, "p_group_id", _group);
    DataSet _ds = _database.ExecuteDataSet(_command);
    IEnvelope _envelope = new Envelope ();
    _envelope.SetMaster ( _ds );
    return _envelope;
}


public IEnvelope SelectEmpBenefitinfobyCri(string _empId, string currentPeriod)
{
    Database _database = DatabaseFactory.CreateDatabase();
    string _sql = string.Empty;
    string _cri = string.Empty;
    DateTime _startdate = new DateTime();
    DateTime _todate = new DateTime();
    // Period dates are loaded first because the query below embeds them. currentPeriod must be
    // numeric and must match a SETUP_CALENDER_PERIOD row, since Rows[0] is read without a count
    // check.
    DataSet dsdate = SelectExpiryDate(currentPeriod);
    // A NULL end or start date leaves the variable at DateTime.MinValue, which the query then uses
    // as its bound.
    if (dsdate.Tables[0].Rows[0]["CLP_DATEEND"] != DBNull.Value)
        _todate = Convert.ToDateTime(dsdate.Tables[0].Rows[0]["CLP_DATEEND"]);
    if (dsdate.Tables[0].Rows[0]["CLP_DATESTART"] != DBNull.Value)
        _startdate = Convert.ToDateTime(dsdate.Tables[0].Rows[0]["CLP_DATESTART"]);

    // _cri is the period id itself and is spliced into the clp_id comparison at the end of both
    // query texts.
    if (!string.IsNullOrEmpty(currentPeriod))
        _cri = currentPeriod;
    else _cri = "";

    // The provider is detected from the factory's type name because the date literal syntax
    // differs: Oracle gets TO_DATE with a YYYY-MM-DD mask and SQL Server gets CONVERT. Only these
    // two providers get a query text; for any other, _sql stays empty.
    if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
    {
        // Selects the employee's reimbursement assignments that have an end date and whose start
        // and end both fall within the period. Each is joined to the employee's opening rows of
        // the same type for that period. SRG.Rtyp_ID = SRT.Rtyp_ID keeps only groups belonging to
        // the joined type.
        _sql = @"SELECT SER.EMP_ID,SER.RTYP_ID,SER.RGP_ID,SER.ERE_STARTDATE,SER.ERE_ENDDATE,
                        SRT.RTYP_TITLE,SRG.RGP_DESC,RO.OP_BALANCE,RO.OP_MONTHLY_LIMIT
                        from  SETUP_EMP_REIMBURSEMENT SER
                        INNER JOIN REIM_SETUP_TYPE_HR SRT ON SER.RTYP_ID=SRT.RTYP_ID
                        INNER JOIN REIM_SETUP_GROUP_HR SRG ON SER.RGP_ID=SRG.RGP_ID
                        INNER JOIN REIM_OPENING_HR RO ON SER.EMP_ID=RO.EMP_ID
                        WHERE RO.EMP_ID=" + _database.BuildParameterName("p_emp_id") + @" AND 
                        SRG.Rtyp_ID = SRT.Rtyp_ID And 
                        RO.rtyp_id = SRT.Rtyp_ID And
                        SER.ERE_ENDDATE is not null 
                        AND SER.ERE_STARTDATE >=  TO_DATE('" + _startdate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD')
                        AND SER.ERE_ENDDATE <= TO_DATE('" + _todate.ToString("yyyy-MM-dd") + @"', 'YYYY-MM-DD')
                        AND ro.clp_id=" + _cri + "";
    }
    else
    {
        if (_database.DbProviderFactory.ToString().Contains("SqlClient"))
        {
            // Same query as the Oracle branch, except that the date bounds are written through
            // CONVERT.
            _sql = @"SELECT SER.EMP_ID,SER.RTYP_ID,SER.RGP_ID,SER.ERE_STARTDATE,SER.ERE_ENDDATE,
                        SRT.RTYP_TITLE,SRG.RGP_DESC,RO.OP_BALANCE,RO.OP_MONTHLY_LIMIT
                        from  SETUP_EMP_REIMBURSEMENT SER
                        INNER JOIN REIM_SETUP_TYPE_HR SRT ON SER.RTYP_ID=SRT.RTYP_ID
                        INNER JOIN REIM_SETUP_GROUP_HR SRG ON SER.RGP_ID=SRG.RGP_ID
                        INNER JOIN REIM_OPENING_HR RO ON SER.EMP_ID=RO.EMP_ID
                        WHERE RO.EMP_ID=" + _database.BuildParameterName("p_emp_id") + @" AND 
                        SRG.Rtyp_ID = SRT.Rtyp_ID And 
                        RO.rtyp_id = SRT.Rtyp_ID And
                        SER.ERE_ENDDATE is not null
                        AND SER.ERE_STARTDATE >= CONVERT(VARCHAR(10), '" + _startdate.ToString("yyyy-MM-dd") + @"', 101)
                        and SER.ERE_ENDDATE <= CONVERT(VARCHAR(10), '" + _todate.ToString("yyyy-MM-dd") + @"', 101)
                        AND ro.clp_id=" + _cri + "";
        }
    }
    DbCommand _command = _database.GetSqlStringCommand(_sql);
    // Only the employee id is bound as a parameter; the dates and the period are already in the
    // text.
    CommandParameters.AddText(_database, _command, "p_emp_id", _empId);
    DataSet _ds = _database.ExecuteDataSet(_command);
    IEnvelope _envelope = new Envelope();
    _envelope.SetMaster(_ds);
    return _envelope;
}

/// <summary>
/// Convert.ToInt32 turns the period string into a number before it enters the text. A non-numeric
/// value throws FormatException here, and a null becomes 0. Returns a raw DataSet, which
/// SelectEmpBenefitinfobyCri reads directly.
/// </summary>
public DataSet SelectExpiryDate(string currentPeriod )
{

    int Iperiod = Convert.ToInt32(currentPeriod);
    Database _database = DatabaseFactory.CreateDatabase();
    string _sql = string.Empty;
    _sql = @"SELECT * FROM SETUP_CALENDER_PERIOD where CLP_ID=" + Iperiod + "";
    return _database.ExecuteDataSet(CommandType.Text, _sql);
}

//Get Max ID of any Tablename
public int GetMaxIDByTablename(string _tablename, string _columnname)
{
    Database _database = DatabaseFactory.CreateDatabase();
    string _sql = string.Empty;
    // Table and column names are concatenated into the text, so callers must pass plain
    // identifiers.
    _sql = "select max(" + _columnname + ") as ID from " + _tablename;
    Object _id = _database.ExecuteScalar(CommandType.Text, _sql);
    // MAX over an empty table is NULL, which arrives as DBNull, so an empty table yields 0. A
    // table whose highest id is 41 yields 42.
    if (_id != DBNull.Value)
        return Convert.ToInt32(_id) + 1;
    else
        return 0;
}

//Get Calender months by selected criteria
public IEnvelope GetCalenderMonthsByCri(string _year, string _period)
{
    Database _database = DatabaseFactory.CreateDatabase();
    string _sql = string.Empty;

    // CL_SDESCRIPTION is matched with LIKE against the year wrapped in % signs, so _year may
    // appear anywhere in the description. With cl_iperiod fixed by the second parameter, the ORDER
    // BY only matters when several descriptions match.
    _sql = @" SELECT * FROM GN_CALENDER_PERIOD WHERE CL_SDESCRIPTION LIKE " + _database.BuildParameterName("p_year") + @" and cl_iperiod = " + _database.BuildParameterName("p_period") + @"  order by cl_iperiod asc ";

    DbCommand _command = _database.GetSqlStringCommand(_sql);
    CommandParameters.AddText(_database, _command, "p_year", "%" + _year + "%");
    CommandParameters.AddText(_database, _command, "p_period", _period);
    DataSet _ds = _database.ExecuteDataSet(_command);
    IEnvelope _envelope = new Envelope();
    _envelope.SetMaster(_ds);
    return _envelope;
}
//Create OPENING BALANCE PAYROLL
public int CreateOpeningBalPayroll(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
{

    OpeningBalanceSchema _schema = (OpeningBalanceSchema)_envelope.GetMaster();
    Database _database = DatabaseFactory.CreateDatabase();

    // Payroll counterpart of CreateOpeningBal with eight columns. The employee is stored by
    // EmpCode in RO_Semployee, the year goes in RO_IYear, and there are no utilised columns.
    string sSQL = "INSERT INTO REIM_OPENING (RO_ID,RO_Iperiod,RO_IYear,RO_Semployee,RO_decBALANCE,RO_decMONTHLY_LIMIT,RO_STYPE_ID, ";
    sSQL += " RO_IRGP_ID)  VALUES (";

    sSQL = sSQL + " " + _database.BuildParameterName("p_id") + ",";
    sSQL = sSQL + " " + _database.BuildParameterName("p_period") + ",";
    sSQL = sSQL + " " + _database.BuildParameterName("p_year") + ",";
    sSQL = sSQL + " " + _database.BuildParameterName("p_emp_code") + ",";
    sSQL = sSQL + " " + _database.BuildParameterName("p_balance") + ",";
    sSQL = sSQL + " " + _database.BuildParameterName("p_monthly_limit") + ",";
    sSQL = sSQL + " " + _database.BuildParameterName("p_type_id") + ",";
    sSQL = sSQL + " " + _database.BuildParameterName("p_group_id") + ")";


    #region Events

    DbCommand _command = _database.GetSqlStringCommand(sSQL);
    CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
    CommandParameters.AddText(_database, _command, "p_period", _schema.Period);
    CommandParameters.AddText(_database, _command, "p_year", _schema.Year);
    CommandParameters.AddText(_database, _command, "p_emp_code", _schema.EmpCode);
    CommandParameters.AddText(_database, _command, "p_balance", _schema.YearlyOP);
    CommandParameters.AddText(_database, _command, "p_monthly_limit", _schema.MonthlyOP);
    CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimTypeId);
    CommandParameters.AddText(_database, _command, "p_group_id", _schema.ReimGroupId);
    return _database.ExecuteNonQuery(_command);
    #endregion


}

//Update OpeningBalancePayroll
public int UpdateOpeningBalPayroll(IEnvelope _envelope)
{
    OpeningBalanceSchema _schema = (OpeningBalanceSchema)_envelope.GetMaster();
    StringBuilder _sb = new StringBuilder();
    Database _database = DatabaseFactory.CreateDatabase();
    _sb.Append("UPDATE REIM_OPENING SET ");

    _sb.Append(" RO_decBALANCE     =" + _database.BuildParameterName("p_balance") + ",");
    _sb.Append(" RO_decMONTHLY_LIMIT     =" + _database.BuildParameterName("p_monthly_limit"));
    // Rows are matched on id, employee code, type and group. This mirrors UpdateOpeningBal but
    // uses EmpCode in place of EmpID.
    _sb.Append(" WHERE RO_ID =" + _database.BuildParameterName("p_id") + " AND RO_Semployee = " + _database.BuildParameterName("p_emp_code") + " AND RO_STYPE_ID = " + _database.BuildParameterName("p_type_id") + " AND RO_IRGP_ID = " + _database.BuildParameterName("p_group_id"));
    DbCommand _command = _database.GetSqlStringCommand(_sb.ToString());
    CommandParameters.AddText(_database, _command, "p_balance", _schema.YearlyOP);
    CommandParameters.AddText(_database, _command, "p_monthly_limit", _schema.MonthlyOP);
    CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
    CommandParameters.AddText(_database, _command, "p_emp_code", _schema.EmpCode);
    CommandParameters.AddText(_database, _command, "p_type_id", _schema.ReimTypeId);
    CommandParameters.AddText(_database, _command, "p_group_id", _schema.ReimGroupId);
    return _database.ExecuteNonQuery(_command);
}

public int DeleteOpeningBalPayroll(IEnvelope _envelope)
{
    OpeningBalanceSchema _schema = (OpeningBalanceSchema)_envelope.GetMaster();
    Database _database = DatabaseFactory.CreateDatabase();
    // Needs both ID and EmpCode; returns 0 when no row matches both.
    DbCommand _command = _database.GetSqlStringCommand(@"DELETE FROM REIM_OPENING
             WHERE RO_ID =" + _database.BuildParameterName("p_id") + " AND RO_Semployee = " + _database.BuildParameterName("p_emp_code"));
    CommandParameters.AddText(_database, _command, "p_id", _schema.ID);
    CommandParameters.AddText(_database, _command, "p_emp_code", _schema.EmpCode);
    return _database.ExecuteNonQuery(_command);
}


    #endregion
   
    }
}
