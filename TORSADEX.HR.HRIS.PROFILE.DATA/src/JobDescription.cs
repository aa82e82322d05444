/*
 * Manages the job description master table JPFL_JD. It inserts and updates rows, stores their
 * image, and flags them as posted or not posted. It also runs joined lookups and reports over
 * department, location, functional area, job title, grade, recruitment request, section,
 * qualification, experience, skill, language and employee placement data. Most methods read a
 * string or JobDescriptionSchema from the envelope master, build SQL text with values passed
 * through EscapeSql, and return a row count or an Envelope wrapping the DataSet. Where SQL syntax
 * differs, the code checks whether the factory's provider type name contains OracleClient and
 * builds Oracle or SQL Server text accordingly.
 */
using System.Text;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.CORE;

using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using SqlServer;

namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    /// <summary>
    /// Activate and Deactivate throw NotSupportedException. JD_Status is set through Create and
    /// Update instead.
    /// </summary>
    class JobDescription : IDBJobDescription, ICRUDOperations
    {
       public int Activate(IEnvelope _envelope)
		{
		       throw new NotSupportedException();  
		}
	   
	   public int Deactivate(IEnvelope _envelope)
		{
		       throw new NotSupportedException();   
		}
      public int Create(IEnvelope _envelope)
      {
          Database _database = DatabaseFactory.CreateDatabase();          
          JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
          // This is a positional insert, so the order of the appended values must match the column
          // order of JPFL_JD. Optional fields are written as the SQL keyword NULL rather than as
          // an empty literal.
          string _sql = "INSERT INTO JPFL_JD VALUES (";
          _sql = _sql + " '" + EscapeSql(_schema.JobDescriptionID) + "',";
          _sql = _sql + " '" + EscapeSql(_schema.JobDescriptionCode) + "',";
          // Title and remarks call Replace directly, so both must be non-null. The ID fields go
          // through EscapeSql, which turns a null into ''.
          _sql = _sql + " '" + _schema.JobDescriptionTitle.Replace("'", "''") + "',";
          _sql = _sql + " '" + EscapeSql(_schema.DepartmentID) + "',";
          _sql = _sql + " '" + EscapeSql(_schema.LocationID) + "',";
          _sql = _sql + " '" + EscapeSql(_schema.SectionID) + "',";
          // The seventh column is always written as NULL.
          _sql=_sql	+ "NULL" +",";
		  // A null functional area becomes NULL. Any other value, including an empty string, is
		  // quoted.
		  if (_schema.FunctionalAreaID == null)
              _sql = _sql + " NULL,";
          else
              _sql = _sql + " '" + EscapeSql(_schema.FunctionalAreaID) + "',";
          _sql = _sql + " '" + EscapeSql(_schema.JobTitleID) + "',";
          _sql = _sql + " '" + EscapeSql(_schema.QualificationGradeID) + "',";
          _sql = _sql + " '" + _schema.JobDescriptionRemarks.Replace("'", "''") + "',";
          // A null administrative or functional JD link is stored as NULL, not as ''.
          if (_schema.JobTitleIDAdministrative != null)
              _sql = _sql + " '" + EscapeSql(_schema.JobTitleIDAdministrative) + "',";
          else
              _sql = _sql + " NULL" + ",";
          if (_schema.JobTitleIDFunctional != null)
              _sql = _sql + " '" + EscapeSql(_schema.JobTitleIDFunctional) + "',";
          else
              _sql = _sql + " NULL" + ",";
          // The status boolean is written as 1 or 0.
          _sql = _sql + (_schema.JobDescriptionStatus ? "1," : "0,");
          // A zero age means not set, so MinAge 0 writes null while MinAge 25 writes 25. MaxAge
          // follows the same rule.
          if (_schema.JobDescriptionMinAge.ToString() == "0")
              _sql = _sql + " " + "null," + "";
          else
              _sql = _sql + " " + _schema.JobDescriptionMinAge + ",";
          if (_schema.JobDescriptionMaxAge.ToString() == "0")
              _sql = _sql + " " + "null" + ",";
          else
              _sql = _sql + " " + _schema.JobDescriptionMaxAge + ",";
          // Gender and marital status write NULL when they are empty or null, so '' is never
          // stored for them.
          if (_schema.JobDescriptionGender == "" || _schema.JobDescriptionGender == null)
              _sql = _sql + " " + "null" + ",";
          else
              _sql = _sql + " '" + EscapeSql(_schema.JobDescriptionGender) + "',";

          if (_schema.JobDescriptionMaritalStatus == "" || _schema.JobDescriptionMaritalStatus == null)
              _sql = _sql + " " + "null" + ",";
          else
              _sql = _sql + " '" + EscapeSql(_schema.JobDescriptionMaritalStatus) + "',";
          _sql = _sql + Utilities.GetCurrentCompanyID() + ",";// cpy_id
          
          // The effective date is the current time, rendered by GlobalVariableClass.SetDateFormat
          // as a date expression for this database.
          _sql = _sql + " " + (GlobalVariableClass.SetDateFormat(DateTime.Now, _database)) + ",";
          _sql = _sql + " '" + EscapeSql(_schema.DesignationID) + "',";
          _sql = _sql + " '" + EscapeSql(_schema.Hierarchy) + "',";
          // The last two columns get NULL, then '0' as a quoted literal.
          _sql = _sql + " NULL,";
          _sql = _sql + " '0')";

          // The image is written only after this insert has created the row, because UpdateJDImage
          // is an UPDATE and would match nothing before it. The returned count is the insert's,
          // not the image update's.
          int _rowAffected = _database.ExecuteNonQuery(CommandType.Text, _sql); 
          if (_schema.JDImage != null)
              UpdateJDImage(_envelope);
          return _rowAffected;
      }
      public int Update(IEnvelope _envelope)
      {
          Database _database = DatabaseFactory.CreateDatabase();
          JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
          // The row is picked by JD_ID in the WHERE clause, and the ID itself is never changed.
          string _sql = "UPDATE JPFL_JD SET ";
          _sql = _sql + " JD_CODE = '" + EscapeSql(_schema.JobDescriptionCode) + "',";
          _sql = _sql + " JD_TITLE = '" + _schema.JobDescriptionTitle.Replace("'", "''") + "',";
          _sql = _sql + " DPT_ID = '" + EscapeSql(_schema.DepartmentID) + "',";
          _sql = _sql + " LOC_ID = '" + EscapeSql(_schema.LocationID) + "',";
          _sql = _sql + " SEC_ID = '" + EscapeSql(_schema.SectionID) + "',";
          // A null functional area clears FNA_ID to NULL.
          if (_schema.FunctionalAreaID == null)
              _sql = _sql + " FNA_ID = NULL,";
          else
              _sql = _sql + " FNA_ID = '" + EscapeSql(_schema.FunctionalAreaID) + "',";
          _sql = _sql + " JBT_ID = '" + EscapeSql(_schema.JobTitleID) + "',";
          _sql = _sql + " EMPG_ID = '" + EscapeSql(_schema.QualificationGradeID) + "',";
          _sql = _sql + " JD_REMARKS = '" + _schema.JobDescriptionRemarks.Replace("'", "''") + "',";
          // These links go through EscapeSql, so a null link is written here as an empty string.
          _sql = _sql + " JBT_ID_ADMIN = '" + EscapeSql(_schema.JobTitleIDAdministrative) + "',";
          _sql = _sql + " JBT_ID_FUNC = '" + EscapeSql(_schema.JobTitleIDFunctional) + "',";
          // A zero age leaves the SET clause out, so the stored age stays as it was. Create stores
          // NULL in the same case.
          if (_schema.JobDescriptionMinAge.ToString() != "0")
              _sql = _sql + " JD_MINAGE = " + _schema.JobDescriptionMinAge + ",";
          if (_schema.JobDescriptionMaxAge.ToString() != "0")
              _sql = _sql + " JD_MAXAGE = " + _schema.JobDescriptionMaxAge + ",";
          if (_schema.JobDescriptionGender != "" || _schema.JobDescriptionGender == null)
              _sql = _sql + " JD_GENDER = '" + EscapeSql(_schema.JobDescriptionGender) + "',";
          if (_schema.JobDescriptionMaritalStatus != "" || _schema.JobDescriptionMaritalStatus == null)
              _sql = _sql + " JD_MARITALSTATUS = '" + EscapeSql(_schema.JobDescriptionMaritalStatus) + "',";
          // Every update resets the effective date to the current time.
          _sql = _sql + " JD_EFFECTIVEDATE = " + (GlobalVariableClass.SetDateFormat(DateTime.Now, _database)) + ",";
          _sql = _sql + " DSG_ID = '" + EscapeSql(_schema.DesignationID) + "',";
          _sql = _sql + " JD_HIER_LEVEL = '" + EscapeSql(_schema.Hierarchy) + "',";
          if(_schema.JobDescriptionStatus)
          _sql = _sql + " JD_Status = 1";
          else
          _sql = _sql + " JD_Status = 0 ";
          // Every update also sets JD_IsRPPOST to 0. An edited JD therefore appears in
          // selectAllNonPostedRpJb until updateRpJobs sets the flag back to 1.
          _sql = _sql + " , JD_IsRPPOST = 0";
          _sql = _sql + " WHERE JD_ID = '" + EscapeSql(_schema.JobDescriptionID) + "'";
          return _database.ExecuteNonQuery(CommandType.Text, _sql);
      }
      public int UpdateJDImage(IEnvelope _envelope)
      {
          Database _database = DatabaseFactory.CreateDatabase();          
          JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
          int _rowaffected = 0;

          if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
          {
              string _sql = " UPDATE JPFL_JD SET JD_Image = :image where JD_ID = :id ";
              using (OracleConnection _connection = new OracleConnection(_database.ConnectionString))
              {
                  using (OracleCommand _oraclecommand = new OracleCommand(_sql, _connection))
                  {
                      _oraclecommand.Parameters.Add(":id", OracleType.VarChar).Value = _schema.JobDescriptionID;
                      _oraclecommand.Parameters.Add(":image", OracleType.Blob).Value = _schema.JDImage;
                      // The connection is opened just before execution. The using blocks dispose
                      // the command and connection even if ExecuteNonQuery throws.
                      _connection.Open();
                      _rowaffected = _oraclecommand.ExecuteNonQuery();
                      _connection.Close();
                  }
              }
          }
          else
          {
              string _sql = " UPDATE JPFL_JD SET JD_Image = @image where JD_ID = @id ";
              using (SqlConnection _connection = new SqlConnection(_database.ConnectionString))
              {
                  using (SqlCommand _sqlcommand = new SqlCommand(_sql, _connection))
                  {
                      _sqlcommand.Parameters.Add("@id", SqlDbType.VarChar).Value = _schema.JobDescriptionID;
                      _sqlcommand.Parameters.Add("@image", SqlDbType.Image).Value = _schema.JDImage;
                      _connection.Open();
                      _rowaffected = _sqlcommand.ExecuteNonQuery();
                      _connection.Close();
                  }
              }
          }
          return _rowaffected;
      }

      public int RemoveJDImage(IEnvelope _envelope)
      {
          Database _database = DatabaseFactory.CreateDatabase();
          JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
          string _sql = "UPDATE JPFL_JD SET ";         
          _sql = _sql + " JD_Image = '" + DBNull.Value + "'";        
          _sql = _sql + " WHERE JD_ID = '" + EscapeSql(_schema.JobDescriptionID) + "'";
          return _database.ExecuteNonQuery(CommandType.Text, _sql);
      }
        
      public int Delete(IEnvelope _envelope)
      {
          // The master is the JD ID as a string, and ToString on a null master throws before any
          // delete runs.
          string _masterID = (string)_envelope.GetMaster();          
          Database _database = DatabaseFactory.CreateDatabase();
          // Rows of HRMS_JPFL_JD that point at this JD are deleted first, then the JD itself. Only
          // the second count is returned, so 0 means no JPFL_JD row matched even if linked rows
          // were removed.
          _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM HRMS_JPFL_JD Where HJD_JD_ID ='"+EscapeSql(_masterID.ToString())+"'");
          return _database.ExecuteNonQuery(CommandType.Text, "DELETE FROM JPFL_JD WHERE JD_ID = '" + EscapeSql(_masterID.ToString()) + "'");
      }
      public IEnvelope SelectByID(IEnvelope _envelope)
		{
		      // The master is the JD ID string. All columns are returned, with zero rows when the
		      // ID is unknown.
		      string _masterID = (string)_envelope.GetMaster();
              string _sql = @"SELECT * FROM JPFL_JD
                              WHERE JD_ID = '" + EscapeSql(_masterID.ToString()) + "'";
              Database _database = DatabaseFactory.CreateDatabase();
		      DataSet _dataset = _database.ExecuteDataSet(CommandType.Text,_sql);
		      
              IEnvelope _returnEnvelope = new Envelope();
              _returnEnvelope.SetMaster(_dataset);
              return _returnEnvelope;
		}
	   
	   public IEnvelope SelectAll(RecordStatus _status)
		{		
		       Database _database = DatabaseFactory.CreateDatabase();		      
		      // Returns all JDs whatever their status, sorted by title. The status argument is not
		      // part of the query.
		      DataSet _dataset=_database.ExecuteDataSet(CommandType.Text,"SELECT * FROM JPFL_JD ORDER BY JD_TITLE");
		      
              IEnvelope _returnEnvelope = new Envelope();
              _returnEnvelope.SetMaster(_dataset);
              return _returnEnvelope;
		}

       public IEnvelope SelectAllActiveJD()
       {
           Database _database = DatabaseFactory.CreateDatabase();

           // In the result, JD_TITLE holds code and title joined by
           // GlobalVariableClass.CancatenateString for this database, while the plain title comes
           // back as TITLE. Only rows with JD_STATUS = 1 are included.
           string _cancat = GlobalVariableClass.CancatenateString("JD_CODE", "JD_TITLE");
           string _sql = "SELECT JD_ID,JD_CODE,JD_TITLE as TITLE, " + _cancat + " JD_TITLE FROM JPFL_JD where JD_STATUS=1 ORDER BY JD_TITLE";

           DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sql);
           IEnvelope _returnEnvelope = new Envelope();
           _returnEnvelope.SetMaster(_dataset);
           return _returnEnvelope;
       }

      public IEnvelope GetJDBySearch(IEnvelope _envelope)
      {
          string _criteria = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // The master is a raw SQL fragment, appended verbatim after the joins and before ORDER
          // BY, so it must be empty or begin with WHERE or further joins. Department, job title
          // and grade are inner joins, so a JD missing any of them drops out. Functional area is
          // an outer join, and the location and section titles come from scalar subqueries that
          // yield NULL when absent. Results are ordered newest effective date first.
          string _sql = @"Select JD.JD_ID, JD.JD_CODE, JD.JD_REMARKS, DPT_TITLE, (select LOC_TITLE from SETUP_LOCATION where LOC_ID = JD.LOC_ID) as LOC_TITLE, (select SEC_TITLE from SETUP_SECTION where SEC_ID = JD.SEC_ID) as SEC_TITLE, Fa.FNA_TITLE, Jbt.JBT_TITLE, JD.JD_TITLE, JD.JD_Status, JD.CPY_ID ,JD.JBT_ID_FUNC,JD.JBT_ID_Admin,(select jdfun.JD_TITLE from JPFL_JD jdfun where jdfun.jd_id=JD.JBT_ID_FUNC ) as JD_Func,(select  jdadmin.JD_TITLE from JPFL_JD jdadmin where jdadmin.jd_id=JD.JBT_ID_admin ) as JD_Admin From JPFL_JD JD JOIN SETUP_DEPARTMENT Dept  ON JD.DPT_ID = Dept.DPT_ID  LEFT OUTER JOIN SETUP_FUNCTIONALAREA Fa  ON JD.FNA_ID = Fa.FNA_ID JOIN SETUP_JOBTITLE Jbt  ON JD.JBT_ID = Jbt.JBT_ID JOIN SETUP_EMPLOYEEGRADE Empg  ON JD.EMPG_ID = Empg.EMPG_ID LEFT OUTER JOIN JPFL_JD JDFunc  ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN JPFL_JD JDAdmin  ON JD.JBT_ID_Admin = JDAdmin.JD_ID " + _criteria.ToString() + " ORDER BY JD.JD_EFFECTIVEDATE desc ";
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sql);
          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
        public IEnvelope GetJDByCode(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // Matches on JD_CODE instead of JD_ID and returns every matching row.
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, @"SELECT * FROM JPFL_JD WHERE JD_CODE = '" + EscapeSql(_masterID.ToString()) + "'");

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
      public IEnvelope GetJobByRequestId(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // The master is a request ID. The join with RECT_REQUEST1 returns the JD named by that
          // request together with all of the request's columns.
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM JPFL_JD, RECT_REQUEST1 WHERE JPFL_JD.JD_ID = RECT_REQUEST1.JD_ID AND REQ_ID = '" + EscapeSql(_masterID.ToString()) + "'");

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
      public IEnvelope GetJobDetailByRequestID(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          string _sqlStmt;
          // The same request lookup, but it returns only the JD columns plus the department title.
          // A JD whose DPT_ID has no department row yields nothing.
          _sqlStmt = "SELECT JD.*, SD.DPT_TITLE ";
          _sqlStmt = _sqlStmt + " FROM JPFL_JD JD, RECT_REQUEST1 RQ1, SETUP_DEPARTMENT SD ";
          _sqlStmt = _sqlStmt + " WHERE JD.JD_ID = RQ1.JD_ID  AND JD.DPT_ID = SD.DPT_ID ";
          _sqlStmt = _sqlStmt + " AND RQ1.REQ_ID = '" + EscapeSql(_masterID.ToString()) + "'";
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
      public IEnvelope GetJDDetailReport(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // The master is appended verbatim as trailing SQL, so it carries the report's WHERE
          // clause and any ordering. The outer joins give one row per section detail, and a JD
          // without details still yields one row with NULL section columns. QLF_TITLE is a blank
          // placeholder column. Functional area is an inner join here, so a JD without FNA_ID is
          // left out.
          string _sqlStmt="Select JD.JD_ID, JD.JD_CODE, JD.JD_TITLE, JD.JD_REMARKS, JD.JD_MINAGE, JD.JD_MAXAGE, JD.JD_GENDER, JD.JD_MARITALSTATUS, DPT_TITLE, FNA_TITLE, jbt.JBT_TITLE, EMPG_TITLE, JDFunc.JD_TITLE, JDAdmin.JD_TITLE, JD.JD_Status, JD.CPY_ID, ' ' as QLF_TITLE, JDS.JDSECTION_ID, JDS.JDSECTION_TITLE, JDS.JDSECTION_COLUMN1TITLE, JDS.JDSECTION_COLUMN2TITLE, JDSD.JDSECTIONDETAIL_ID, JDSD.JDSECTIONDETAIL_DESCRIPTION1, JDSD.JDSECTIONDETAIL_DESCRIPTION2  From JPFL_JD JD JOIN SETUP_DEPARTMENT Dept  ON JD.DPT_ID = Dept.DPT_ID JOIN SETUP_FUNCTIONALAREA Fa  ON JD.FNA_ID = Fa.FNA_ID JOIN  SETUP_JOBTITLE Jbt  ON JD.JBT_ID = Jbt.JBT_ID JOIN SETUP_EMPLOYEEGRADE Empg  ON JD.EMPG_ID = Empg.EMPG_ID LEFT OUTER JOIN JPFL_JD JDFunc  ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN JPFL_JD JDAdmin  ON JD.JBT_ID_Admin = JDAdmin.JD_ID LEFT OUTER JOIN JPFL_JDSECTIONDETAIL JDSD  ON JD.JD_ID = JDSD.JD_ID LEFT OUTER JOIN SYS_JPFL_JDSECTION JDS  ON JDSD.JDSECTION_ID  = JDS.JDSECTION_ID " + _masterID.ToString() ;
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
        
      public IEnvelope GetJobsWithRequests(string SearchCriteria)
      {
          Database _database = DatabaseFactory.CreateDatabase();
          // Returns only JDs that have a request with REQ_STATUS 7 and a RECT_REQUEST2 action 7,
          // with that filter sitting in the last ON clause. SearchCriteria follows verbatim; since
          // no WHERE exists yet, a non-empty value must start with WHERE. The result has one row
          // per matching request action.
          string _sql = "Select JD.JD_ID, JD.JD_CODE, JD.JD_TITLE, JD.JD_REMARKS, DPT_TITLE, FNA_TITLE, EMT_TITLE, JD.JD_Status, JD.CPY_ID, REQ.REQ_ID, REQ2.REQ_ACTION, REQ2.REQ_ACTION_DATETIME  From JPFL_JD JD JOIN SETUP_DEPARTMENT Dept  ON JD.DPT_ID = Dept.DPT_ID JOIN SETUP_FUNCTIONALAREA Fa  ON JD.FNA_ID = Fa.FNA_ID JOIN SETUP_JOBTITLE Jbt  ON JD.JBT_ID = Jbt.JBT_ID JOIN SETUP_EMPLOYEEGRADE Empg  ON JD.EMPG_ID = Empg.EMPG_ID LEFT OUTER JOIN JPFL_JD JDFunc  ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN JPFL_JD JDAdmin  ON JD.JBT_ID_Admin = JDAdmin.JD_ID JOIN RECT_REQUEST1 REQ  ON JD.JD_ID = REQ.JD_ID JOIN RECT_REQUEST2 REQ2  ON REQ.REQ_ID = REQ2.REQ_ID JOIN SETUP_EMPLOYEETYPE EMT  ON REQ.EMT_ID = EMT.EMT_ID AND REQ.REQ_STATUS = 7 AND REQ2.REQ_ACTION = 7 " + SearchCriteria;
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sql);
          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
      public IEnvelope GetJDPreview(string SearchCriteria)
      {
          Database _database = DatabaseFactory.CreateDatabase();
          // Uses the same joins as GetJobsWithRequests, but places the status-7 filter in a WHERE
          // clause and selects location, section and project title columns as well.
          string _sql = "Select JD.JD_ID, JD.JD_CODE, JD.JD_REMARKS, DPT_TITLE, LOC_TITLE, SEC_TITLE, PRJ_TITLE, FNA_TITLE, JD.JD_TITLE, JD.JD_Status, JD.CPY_ID, REQ.REQ_ID, REQ2.REQ_ACTION, REQ2.REQ_ACTION_DATETIME " +
                        " from JPFL_JD JD JOIN SETUP_DEPARTMENT Dept ON JD.DPT_ID = Dept.DPT_ID JOIN " +
                        " SETUP_FUNCTIONALAREA Fa ON JD.FNA_ID = Fa.FNA_ID JOIN " +
                        " SETUP_JOBTITLE Jbt ON JD.JBT_ID = Jbt.JBT_ID JOIN " +
                        " SETUP_EMPLOYEEGRADE Empg ON JD.EMPG_ID = Empg.EMPG_ID LEFT OUTER JOIN " +
                        " JPFL_JD JDFunc ON JD.JBT_ID_FUNC = JDFunc.JD_ID LEFT OUTER JOIN " +
                        " JPFL_JD JDAdmin ON JD.JBT_ID_Admin = JDAdmin.JD_ID JOIN " +
                        " RECT_REQUEST1 REQ ON JD.JD_ID = REQ.JD_ID JOIN " +
                        " RECT_REQUEST2 REQ2 ON REQ.REQ_ID = REQ2.REQ_ID JOIN " +
                        "  SETUP_EMPLOYEETYPE EMT ON REQ.EMT_ID = EMT.EMT_ID " +
                        "  WHERE REQ.REQ_STATUS = 7 AND REQ2.REQ_ACTION = 7";
          
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text,_sql);
          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
      //gets all the active jobs , with corresponding dept id, dept title, loc id, and loc title.
      public IEnvelope SelectAllJDWithDepartments(RecordStatus _status)
      {
          Database _database = DatabaseFactory.CreateDatabase();
          // The inner join keeps only JDs whose department exists. The left join keeps JDs without
          // a matching location, with LOC_TITLE null.
          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, @"SELECT JD.JD_ID, JD.JD_TITLE, JD.DPT_ID,SD.DPT_TITLE,JD.LOC_ID,SL.LOC_TITLE FROM JPFL_JD JD INNER JOIN SETUP_DEPARTMENT SD ON JD.DPT_ID = SD.DPT_ID LEFT OUTER JOIN SETUP_LOCATION SL ON JD.LOC_ID = SL.LOC_ID WHERE JD_STATUS=1 ORDER BY JD_TITLE ASC ");

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }
        
      public IEnvelope SelectJDReport(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // Builds one JD's report header. Functional area is outer joined, so a JD without it
          // still returns with a null FNA_TITLE. Department, grade and job title are inner joined
          // and must exist.
          string _sqlStmt = " SELECT JPFL_JD.JD_CODE, JPFL_JD.JD_ID, JPFL_JD.JD_TITLE, JPFL_JD.JD_REMARKS, JPFL_JD.JD_MINAGE, JPFL_JD.JD_MAXAGE, JPFL_JD.JD_GENDER, JPFL_JD.JD_MARITALSTATUS, SETUP_FUNCTIONALAREA.FNA_TITLE,  SETUP_DEPARTMENT.DPT_TITLE, SETUP_EMPLOYEEGRADE.EMPG_TITLE, SETUP_JOBTITLE.JBT_TITLE FROM  JPFL_JD LEFT OUTER JOIN  SETUP_FUNCTIONALAREA ON JPFL_JD.FNA_ID = SETUP_FUNCTIONALAREA.FNA_ID INNER JOIN SETUP_DEPARTMENT ON JPFL_JD.DPT_ID = SETUP_DEPARTMENT.DPT_ID INNER JOIN SETUP_EMPLOYEEGRADE ON JPFL_JD.EMPG_ID = SETUP_EMPLOYEEGRADE.EMPG_ID INNER JOIN SETUP_JOBTITLE ON JPFL_JD.JBT_ID = SETUP_JOBTITLE.JBT_ID where JPFL_JD.JD_ID='"+EscapeSql(_masterID.ToString())+"'";

          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }

      public IEnvelope SelectJDSectionReport(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // Returns one JD's section titles and detail descriptions. Details whose section is
          // missing from SYS_JPFL_JDSECTION drop out.
          string _sqlStmt = " SELECT SYS_JPFL_JDSECTION.JDSECTION_ID,SYS_JPFL_JDSECTION.JDSECTION_TITLE, SYS_JPFL_JDSECTION.JDSECTION_COLUMN1TITLE, SYS_JPFL_JDSECTION.JDSECTION_COLUMN2TITLE,  JPFL_JDSECTIONDETAIL.JDSECTIONDETAIL_DESCRIPTION1, JPFL_JDSECTIONDETAIL.JDSECTIONDETAIL_DESCRIPTION2, JPFL_JDSECTIONDETAIL.JD_ID  FROM  SYS_JPFL_JDSECTION INNER JOIN  JPFL_JDSECTIONDETAIL ON SYS_JPFL_JDSECTION.JDSECTION_ID = JPFL_JDSECTIONDETAIL.JDSECTION_ID where JPFL_JDSECTIONDETAIL.JD_ID='" + EscapeSql(_masterID.ToString()) + "'";

          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }

      public IEnvelope SelectJDQualificationReport(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // Returns one JD's qualifications with their setup titles. The inner join drops
          // qualifications with no matching QLF_ID.
          string _sqlStmt = " SELECT SETUP_QUALIFICATION.QLF_TITLE, JPFL_JDQUALIFICATION.JD_ID, JPFL_JDQUALIFICATION.JDQUALIFICTAION_REMARKS,  JPFL_JDQUALIFICATION.JDQUALIFICTAION_PASSOUTYEAR, JPFL_JDQUALIFICATION.JDQUALIFICTAION_MAJOR, JPFL_JDQUALIFICATION.JDQUALIFICTAION_MINOR, JPFL_JDQUALIFICATION.JDQUALIFICTAION_RESULT  FROM JPFL_JDQUALIFICATION INNER JOIN  SETUP_QUALIFICATION ON JPFL_JDQUALIFICATION.QLF_ID = SETUP_QUALIFICATION.QLF_ID where JPFL_JDQUALIFICATION.JD_ID='" + EscapeSql(_masterID.ToString()) + "'";

          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }

      public IEnvelope SelectJDExpreienceReport(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // Returns one JD's experience rows. Both the functional area and the job title must
          // exist in setup, or the row is dropped.
          string _sqlStmt = " SELECT JPFL_JDEXPERIENCE.JD_ID, JPFL_JDEXPERIENCE.JDEXPERIENCE_REMARKS, JPFL_JDEXPERIENCE.JDEXPERIENCE_MINEXP,   JPFL_JDEXPERIENCE.JDEXPERIENCE_MAXEXP, SETUP_FUNCTIONALAREA.FNA_TITLE, SETUP_JOBTITLE.JBT_TITLE FROM JPFL_JDEXPERIENCE INNER JOIN  SETUP_FUNCTIONALAREA ON JPFL_JDEXPERIENCE.FNA_ID = SETUP_FUNCTIONALAREA.FNA_ID INNER JOIN  SETUP_JOBTITLE ON JPFL_JDEXPERIENCE.JBT_ID = SETUP_JOBTITLE.JBT_ID where JPFL_JDEXPERIENCE.JD_ID='" + EscapeSql(_masterID.ToString()) + "'";

          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }

      public IEnvelope SelectJDSkillsReport(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // Returns one JD's skills with the skill title and description from SETUP_SKILLS.
          string _sqlStmt = " SELECT JPFL_JDSKILLS.JD_ID, JPFL_JDSKILLS.JDSKILLS_LEVEL, JPFL_JDSKILLS.SKL_ID, SETUP_SKILLS.SKL_TITLE,SETUP_SKILLS.SKL_DESCRIPTION  FROM JPFL_JDSKILLS INNER JOIN  SETUP_SKILLS ON JPFL_JDSKILLS.SKL_ID = SETUP_SKILLS.SKL_ID where JPFL_JDSKILLS.JD_ID='" + EscapeSql(_masterID.ToString()) + "'";

          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }

      public IEnvelope SelectJDLanguageReport(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          // Returns one JD's language levels with the language title from SYS_SETUP_LANGUAGE.
          string _sqlStmt = " SELECT JPFL_JDLANGUAGE.JD_ID, JPFL_JDLANGUAGE.JDLANG_COMPLEVEL, JPFL_JDLANGUAGE.JDLANG_WRITLEVEL, JPFL_JDLANGUAGE.JDLANG_SPOKLEVEL, SYS_SETUP_LANGUAGE.LAN_TITLE FROM  JPFL_JDLANGUAGE INNER JOIN  SYS_SETUP_LANGUAGE ON JPFL_JDLANGUAGE.LAN_ID = SYS_SETUP_LANGUAGE.LAN_ID  where JPFL_JDLANGUAGE.JD_ID='" + EscapeSql(_masterID.ToString()) + "'";

          DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sqlStmt);

          IEnvelope _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }

      /// <summary>
      /// Lists the employees placed on a JD together with the titles and employee names of the
      /// placement's administrative and functional links. Each employee's latest placement is
      /// chosen by matching PL_PERIOD to that employee's maximum. A master of "0" means all JDs and
      /// ORs in placements with no JD; any other value restricts the query to that JD ID. If no
      /// rows come back, a second query returns the JD row with null employee columns, so a JD
      /// without staff still yields one row.
      /// </summary>
      public IEnvelope SelectJDHierarchy(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          StringBuilder _sb = new StringBuilder();
          DataSet _dataset ;
          IEnvelope _returnEnvelope;
          
          if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
          {
          _sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id");
          _sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code");
          // The Oracle text concatenates with || and no separator, while the SQL Server branch
          // uses + with a space between the names.
          _sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME || SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
          _sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
          _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
          _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
          _sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
          _sb.Append(",(SELECT EMP_FIRSTNAME || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
          _sb.Append(",(SELECT EMP_FIRSTNAME || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name FROM SETUP_EMPLOYEE ");
          _sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
          _sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
          _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
          _sb.Append("SELECT max(PL_PERIOD)");
          _sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
          _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID )" );
          // With "0", the Oracle branch sorts by employee code ascending. The SQL Server branch
          // sorts descending in both cases.
          if(_masterID!="0")
          _sb.Append("AND JPFL_JD.JD_ID = '"+EscapeSql(_masterID)+"'" );          
          else
          _sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL order by Employee_Code asc");
          }


          else
          {
          _sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id ");
          _sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code ");
          _sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME + ' ' + SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
          _sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
          _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
          _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
          _sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
          _sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
          _sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name FROM SETUP_EMPLOYEE ");
          _sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
          _sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
          _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
          _sb.Append("SELECT max(PL_PERIOD) ");
          _sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
          _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ");
          if (_masterID != "0")
              _sb.Append("AND JPFL_JD.JD_ID = '" + EscapeSql(_masterID) + "'");
          else
              _sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL ");
          _sb.Append("order by Employee_Code desc");           

          }
          _dataset = _database.ExecuteDataSet(CommandType.Text, _sb.ToString());
          // When there are no rows, JPFL_JD is queried by the ID alone. Last_Period is '' and the
          // employee columns are null, so the column names match the first query. With a master of
          // "0", this looks for jd_id '0'.
          if (_dataset.Tables[0].Rows.Count <= 0)
          {
          _dataset = null;
          _sb.Clear();
          _sb.Append("SELECT jd1.JD_ID AS jd_id,jd1.JD_TITLE AS Title,null AS Employee_Code,null AS Employee_Name ");
          _sb.Append(",'' AS Last_Period,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_admin ) AS admin_jdtitle,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_func ) AS functional_jdtitle");
          _sb.Append("	,null AS Administrative_JD,null AS Functional_JD,null AS admin_name,null AS func_name ");
          _sb.Append("FROM jpfl_jd jd1 WHERE jd1.jd_id = '" + EscapeSql(_masterID) + "'");
          _dataset = _database.ExecuteDataSet(CommandType.Text, _sb.ToString());
          }

          _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }

      /// <summary>
      /// Runs the same query and fallback as SelectJDHierarchy but adds DPT_TITLE from the
      /// placement's department. The Oracle branch also puts a space between first and last name.
      /// </summary>
      public IEnvelope SelectJDDetail(IEnvelope _envelope)
      {
          string _masterID = (string)_envelope.GetMaster();
          Database _database = DatabaseFactory.CreateDatabase();
          StringBuilder _sb = new StringBuilder();
          DataSet _dataset;
          IEnvelope _returnEnvelope;

          if (_database.DbProviderFactory.ToString().Contains("OracleClient"))
          {
              _sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id");
              _sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code");
              _sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME || ' ' ||  SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
              _sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
              _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
              _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
              _sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
              _sb.Append(",(SELECT EMP_FIRSTNAME || ' ' || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
              _sb.Append(",(SELECT  DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT) as DPT_TITLE ");
              _sb.Append(",(SELECT EMP_FIRSTNAME || ' ' || EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name FROM SETUP_EMPLOYEE ");
              _sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
              _sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
              _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
              _sb.Append("SELECT max(PL_PERIOD)");
              _sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
              _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID )");
              // As in SelectJDHierarchy, "0" switches from filtering on one JD to including
              // placements with no JD.
              if (_masterID != "0")
                  _sb.Append("AND JPFL_JD.JD_ID = '" + EscapeSql(_masterID) + "'");
              else
                  _sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL order by Employee_Code asc");
          }


          else
          {
              _sb.Append("SELECT JPFL_JD.JD_TITLE as Title,JPFL_JD.JD_ID as jd_id ");
              _sb.Append(",SETUP_EMPLOYEE.EMP_CODE as Employee_Code ");
              _sb.Append(",SETUP_EMPLOYEE.EMP_FIRSTNAME + ' ' + SETUP_EMPLOYEE.EMP_LASTNAME AS Employee_Name");
              _sb.Append(",SETUP_EMPLOYEEPLACEMENT.PL_PERIOD as Last_Period");
              _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_ADMIN FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS admin_jdtitle");
              _sb.Append(",(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = (SELECT JBT_ID_FUNC FROM JPFL_JD WHERE JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID)) AS functional_jdtitle");
              _sb.Append(",SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN AS Administrative_JD,SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC AS Functional_JD");
              _sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_ADMIN) AS admin_name");
              _sb.Append(",(SELECT  DPT_TITLE FROM SETUP_DEPARTMENT WHERE DPT_ID = SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT) as DPT_TITLE ");
              _sb.Append(",(SELECT EMP_FIRSTNAME +' '+EMP_LASTNAME FROM SETUP_EMPLOYEE WHERE EMP_ID = SETUP_EMPLOYEEPLACEMENT.JBT_ID_FUNC) AS func_name FROM SETUP_EMPLOYEE ");
              _sb.Append("INNER JOIN SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ");
              _sb.Append("RIGHT OUTER JOIN JPFL_JD ON SETUP_EMPLOYEEPLACEMENT.JD_ID = JPFL_JD.JD_ID ");
              _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (");
              _sb.Append("SELECT max(PL_PERIOD) ");
              _sb.Append("FROM SETUP_EMPLOYEEPLACEMENT SETUP_EMPLOYEEPLACEMENT_2 ");
              _sb.Append("WHERE SETUP_EMPLOYEEPLACEMENT_2.EMP_ID = SETUP_EMPLOYEE.EMP_ID ) ");
              if (_masterID != "0")
                  _sb.Append("AND JPFL_JD.JD_ID = '" + EscapeSql(_masterID) + "'");
              else
                  _sb.Append("OR SETUP_EMPLOYEEPLACEMENT.JD_ID IS NULL ");
              _sb.Append("order by Employee_Code desc");
          }
          _dataset = _database.ExecuteDataSet(CommandType.Text, _sb.ToString());
          // The fallback adds a null DPT_TITLE so that its columns match the first query.
          if (_dataset.Tables[0].Rows.Count <= 0)
          {
              _dataset = null;
              _sb.Clear();
              _sb.Append("SELECT jd1.JD_ID AS jd_id,jd1.JD_TITLE AS Title,null AS Employee_Code,null AS Employee_Name ");
              _sb.Append(",'' AS Last_Period,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_admin ) AS admin_jdtitle,(SELECT JD_TITLE FROM JPFL_JD WHERE JD_ID = jd1.jbt_id_func ) AS functional_jdtitle");
              _sb.Append("	,null AS Administrative_JD,null AS Functional_JD,null AS admin_name,null AS func_name,null as DPT_TITLE ");
              _sb.Append("FROM jpfl_jd jd1 WHERE jd1.jd_id = '" + EscapeSql(_masterID) + "'");
              
              _dataset = _database.ExecuteDataSet(CommandType.Text, _sb.ToString());
          }

          _returnEnvelope = new Envelope();
          _returnEnvelope.SetMaster(_dataset);
          return _returnEnvelope;
      }


        public IEnvelope selectAllNonPostedRpJb(IEnvelope _envelope)
        {
            Database _database= DatabaseFactory.CreateDatabase();
            // Lists the JDs whose JD_IsRPPOST is 0. These were either never posted or were reset
            // by Update or UpdateRpSelectedJobs.
            string _sql = "Select JD_ID,JD_CODE,JD_TITLE from jpfl_jd where JD_IsRPPOST = 0 order by jd_title asc ";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sql);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataset);
            return _returnEnvelope;
        }

        public int UpdateRpSelectedJobs(IEnvelope _env)
        {
           
            JobDescriptionSchema _schema = (JobDescriptionSchema)_env.GetMaster();
            // Sets the posted flag of one JD back to 0, moving it from selectAllPostedJOb to
            // selectAllNonPostedRpJb.
            string _sql = "Update jpfl_jd set JD_IsRPPOST = 0 where JD_ID = '" + EscapeSql(_schema.JobDescriptionID) + "'";
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, _sql);
   
        }

        public int updateRpJobs(IEnvelope _envelope)
        {
            JobDescriptionSchema _schema = (JobDescriptionSchema)_envelope.GetMaster();
            // Sets the posted flag of one JD to 1, so it appears in selectAllPostedJOb until the
            // next Update resets it.
            string _sql = "Update jpfl_jd set JD_IsRPPOST = 1 where JD_ID = '" + EscapeSql(_schema.JobDescriptionID) + "'";
            Database _database = DatabaseFactory.CreateDatabase();
            return _database.ExecuteNonQuery(CommandType.Text, _sql);
        }

        public IEnvelope selectAllPostedJOb(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The counterpart of selectAllNonPostedRpJb: JDs flagged 1, sorted by title.
            string _sql = "Select JD_ID,JD_CODE,JD_TITLE from jpfl_jd where JD_IsRPPOST = 1 order by jd_title asc";
            DataSet _dataset = _database.ExecuteDataSet(CommandType.Text, _sql);
            IEnvelope _returnEnvelope = new Envelope();
            _returnEnvelope.SetMaster(_dataset);
            return _returnEnvelope;
        }

        /// <summary>
        /// Turns any value into text for use inside a quoted SQL literal. A null becomes an empty
        /// string, so a null ID is written as '' rather than NULL. Each single quote is doubled, so
        /// D'Souza becomes D''Souza.
        /// </summary>
        private static string EscapeSql(object _value)
        {
            if (_value == null)
                return string.Empty;
            return _value.ToString().Replace("'", "''");
        }
    }
}
