/*
 * Reads an employee's profile details from the database (qualifications, experience, driving
 * licences, health history, skills and passports), plus the list of active employees and a user's
 * immediate superior. Every method follows the same path. It creates the default Enterprise
 * Library database, builds a SQL string, binds the employee or user id as a named parameter and
 * runs it with ExecuteDataSet. The resulting DataSet is wrapped as the master of a new Envelope.
 * When GlobalVariableClass.SessionAccesGroupsId is non-empty, its text is appended as an ACG_ID
 * IN(...) list, so the static session state narrows every filtered query to the current access
 * groups.
 */
using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;

/// <summary>
/// Summary description for Employee
/// </summary>
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee: TORSADEX.HR.HRIS.SETUP.CORE.IDBEmployee, ICRUDOperations
    {
        /// <summary>
        /// Returns approved and pending qualifications together, tagged by the literal status_
        /// column. The envelope master must be a string employee id: any other type throws
        /// InvalidCastException at the cast, and a null id throws at ToString before the query
        /// runs.
        /// </summary>
        public IEnvelope SelectQualification(IEnvelope _envelope)
        {
            // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            string _empId = (string)_envelope.GetMaster();

            // The access-group clause written inline here filters only the first (approved)
            // SELECT, and the WHERE of the second SELECT ends the string. Both halves use the same
            // named empId placeholder, and the single AddInParameter below supplies it for both.
            // Because status_ differs between the halves, a qualification present in both tables
            // comes back as two rows, one 'Actual' and one 'Pending'. UNION only merges rows that
            // match in every column.
            string SQL = ""
                          + @"SELECT  EmpQual.EMP_ID,EmpQual.QLF_ID,Ins.IST_ID,EmpQual.EQL_SEQUENCENO,EmpQual.ACTION_TAG,
							EmpQual.EQL_MAJOR, EmpQual.EQL_MINOR, EmpQual.EQL_PASSOUT, EmpQual.EQL_RESULT,EmpQual.EQL_REMARKS, Qual.QLF_TITLE,
							INS.IST_NAME, Emp.EMP_FIRSTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME, Emp.EMP_LASTNAME,EmpQual.REF_NO,
							'Actual' status_
							FROM  SETUP_EMP_QUALIFICATION  EmpQual 
							INNER JOIN SETUP_QUALIFICATION  Qual ON EmpQual.QLF_ID = Qual.QLF_ID 
							INNER JOIN SETUP_INSTITUTE  Ins ON EmpQual.IST_ID = Ins.IST_ID 
							INNER JOIN SETUP_EMPLOYEE  Emp ON EmpQual.EMP_ID = Emp.EMP_ID
							where EmpQual.EMP_ID = " + db.BuildParameterName("empId") + @" AND ( EmpQual.ACTION_TAG='Approve')" + (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "" ? " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")" : "") + @"
							union

							SELECT  EmpQual.EMP_ID,EmpQual.QLF_ID,Ins.IST_ID,EmpQual.EQL_SEQUENCENO,EmpQual.ACTION_TAG,
							EmpQual.EQL_MAJOR, EmpQual.EQL_MINOR, EmpQual.EQL_PASSOUT, EmpQual.EQL_RESULT,EmpQual.EQL_REMARKS, Qual.QLF_TITLE,
							INS.IST_NAME, Emp.EMP_FIRSTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME, Emp.EMP_LASTNAME,EmpQual.REF_NO,
							'Pending' status_ 
							FROM  SETUP_EMP_QUAL_PENDING  EmpQual 
							INNER JOIN SETUP_QUALIFICATION  Qual ON EmpQual.QLF_ID = Qual.QLF_ID 
							INNER JOIN SETUP_INSTITUTE  Ins ON EmpQual.IST_ID = Ins.IST_ID 
							INNER JOIN SETUP_EMPLOYEE  Emp ON EmpQual.EMP_ID = Emp.EMP_ID
							where EmpQual.EMP_ID = " + db.BuildParameterName("empId");

            // Appending at the end attaches this condition to the second, pending SELECT's WHERE,
            // matching the filter already placed inline on the first half. Removing either one
            // would let that half return rows outside the session's access groups.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "empId", DbType.String, _empId.ToString());
            // The DataSet holds one table with the union result. It is empty when the employee has
            // no approved or pending rows, or when the inner joins find no matching qualification,
            // institute or employee.
            DataSet _dbValues = db.ExecuteDataSet(command);            

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;

        }


        /// <summary>
        /// Fetches one approved qualification row, identified by employee id, sequence number and
        /// reference number together. All three are bound as strings, and a null argument throws at
        /// its ToString call.
        /// </summary>
        public IEnvelope SelectEmployeeQualificationById(string empid, string SeqNo,string Refno)
        {
            // create db connection
            Database db = DatabaseFactory.CreateDatabase();
           
            // Unlike SelectQualification, this reads only SETUP_EMP_QUALIFICATION and has no
            // ACTION_TAG or status_ column. Rows in any action state match if the three keys
            // match.
            string SQL = ""
                          + @"SELECT  EmpQual.EMP_ID,EmpQual.QLF_ID,Ins.IST_ID,EmpQual.EQL_SEQUENCENO, 
							EmpQual.EQL_MAJOR, EmpQual.EQL_MINOR, EmpQual.EQL_PASSOUT, EmpQual.EQL_RESULT, Qual.QLF_TITLE,
							INS.IST_NAME, Emp.EMP_FIRSTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME, Emp.EMP_LASTNAME,EmpQual.REF_NO
							FROM  SETUP_EMP_QUALIFICATION  EmpQual 
							INNER JOIN SETUP_QUALIFICATION  Qual ON EmpQual.QLF_ID = Qual.QLF_ID 
							INNER JOIN SETUP_INSTITUTE  Ins ON EmpQual.IST_ID = Ins.IST_ID 
							INNER JOIN SETUP_EMPLOYEE  Emp ON EmpQual.EMP_ID = Emp.EMP_ID
							where EmpQual.EMP_ID = " + db.BuildParameterName("empId") + @" And EmpQual.EQL_SEQUENCENO=" + db.BuildParameterName("seqNo")
                          + @" And EmpQual.REF_NO=" + db.BuildParameterName("refNo") + @" ";

            // Narrows the single-row lookup to the session's access groups. An employee outside
            // those groups yields an empty table rather than an error.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "empId", DbType.String, empid.ToString());
            db.AddInParameter(command, "seqNo", DbType.String, SeqNo.ToString());
            db.AddInParameter(command, "refNo", DbType.String, Refno.ToString());
            DataSet _dbValues = db.ExecuteDataSet(command);

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;

        }

        /// <summary>
        /// Same lookup as SelectEmployeeQualificationById, but against SETUP_EMP_QUAL_PENDING, so
        /// it returns the pending copy of the qualification for the given keys.
        /// </summary>
        public IEnvelope SelectEmployeePendingQualiById(string empid, string SeqNo, string Refno)
        {
            // create db connection
            Database db = DatabaseFactory.CreateDatabase();

            // Column list and joins mirror the approved lookup exactly, so callers can read either
            // result with the same column names.
            string SQL = ""
                          + @"SELECT  EmpQual.EMP_ID,EmpQual.QLF_ID,Ins.IST_ID,EmpQual.EQL_SEQUENCENO, 
							EmpQual.EQL_MAJOR, EmpQual.EQL_MINOR, EmpQual.EQL_PASSOUT, EmpQual.EQL_RESULT, Qual.QLF_TITLE,
							INS.IST_NAME, Emp.EMP_FIRSTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME, Emp.EMP_LASTNAME,EmpQual.REF_NO
							FROM  SETUP_EMP_QUAL_PENDING  EmpQual 
							INNER JOIN SETUP_QUALIFICATION  Qual ON EmpQual.QLF_ID = Qual.QLF_ID 
							INNER JOIN SETUP_INSTITUTE  Ins ON EmpQual.IST_ID = Ins.IST_ID 
							INNER JOIN SETUP_EMPLOYEE  Emp ON EmpQual.EMP_ID = Emp.EMP_ID
							where EmpQual.EMP_ID = " + db.BuildParameterName("empId") + @" And EmpQual.EQL_SEQUENCENO=" + db.BuildParameterName("seqNo")
                          + @" And EmpQual.REF_NO=" + db.BuildParameterName("refNo") + @" ";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "empId", DbType.String, empid.ToString());
            db.AddInParameter(command, "seqNo", DbType.String, SeqNo.ToString());
            db.AddInParameter(command, "refNo", DbType.String, Refno.ToString());
            DataSet _dbValues = db.ExecuteDataSet(command);

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;

        }

        /// <summary>
        /// Returns an employee's qualifications with aliased columns (SID, QID, MAJOR, MINOR,
        /// PASSOUT, RESULT, IST_NAME) for callers that expect those names. No access-group filter
        /// is applied here.
        /// </summary>
        public IEnvelope SelectByEmployeeId(string employeeId)
        {
            // create db connection
            Database db = DatabaseFactory.CreateDatabase();

            // The institute comes from SYS_SETUP_WJ_INSTITUTE, matched on INS_ID, instead of
            // SETUP_INSTITUTE. Aliasing INS_NAME as IST_NAME keeps the output column name the same
            // as in the other qualification queries.
            string SQL = @"SELECT SETUP_EMP_QUALIFICATION.EMP_ID  SID,"
                + @"SETUP_EMP_QUALIFICATION.EQL_SEQUENCENO QID,"
                + @"SETUP_EMP_QUALIFICATION.QLF_ID,"
                + @"SETUP_EMP_QUALIFICATION.EQL_MAJOR MAJOR,"
                + @"SETUP_EMP_QUALIFICATION.EQL_MINOR  MINOR,"
                + @"SETUP_EMP_QUALIFICATION.EQL_PASSOUT  PASSOUT ,"
                + @"SETUP_EMP_QUALIFICATION.EQL_RESULT  RESULT,"
                + @"SETUP_EMP_QUALIFICATION.IST_ID,"
                + @"SETUP_QUALIFICATION.QLF_TITLE,"
                + @"SETUP_QUALIFICATION.QLF_TYPE,"
                + @"SYS_SETUP_WJ_INSTITUTE.INS_ID,"
                + @"SYS_SETUP_WJ_INSTITUTE.INS_NAME IST_NAME"
                + @" FROM SETUP_EMP_QUALIFICATION"
                + @" INNER JOIN SETUP_QUALIFICATION ON SETUP_QUALIFICATION.QLF_ID = SETUP_EMP_QUALIFICATION.QLF_ID "
                + @" INNER JOIN SYS_SETUP_WJ_INSTITUTE ON SETUP_EMP_QUALIFICATION.IST_ID = SYS_SETUP_WJ_INSTITUTE.INS_ID "
                + @" WHERE EMP_ID=" + db.BuildParameterName("employeeId");

            // The inner joins drop any qualification whose QLF_ID or IST_ID has no match in the
            // lookup tables.
            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "employeeId", DbType.String, employeeId.ToString());
            DataSet _dbValues = db.ExecuteDataSet(command);

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;
        }
        
         /// <summary>
         /// Lists an employee's previous-employment records by employee id from the envelope
         /// master. The only join is to SETUP_EMPLOYEE, so experience rows are not dropped for a
         /// missing job title.
         /// </summary>
         public IEnvelope SelectEmployeeExperience(IEnvelope _envelope)
        {
            // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            string _empId = (string)_envelope.GetMaster();

            // JBT_ID and FNA_ID are returned as raw ids with no title lookup. EMP_ID appears twice
            // in the select list, once from each table.
            string SQL = @" SELECT EmpExp.EMP_ID,EmpExp.EEX_EMPLOYER,EmpExp.EEX_STARTING_SAL,EmpExp.EEX_LAST_SAL,EmpExp.EEX_JOB_SUMMARY,
                               EmpExp.EEX_BENEFITS_DETAILS,EmpExp.EEX_SEQUENCENO,EmpExp.EEX_PAST_EXP, 
							   EmpExp.JBT_ID,EmpExp.FNA_ID,EmpExp.EEX_FROMDATE, EmpExp.EEX_TODATE, Emp.EMP_ID 
							   FROM SETUP_EMP_EXPERIENCE EmpExp 
							  
							   INNER JOIN SETUP_EMPLOYEE Emp ON EmpExp.EMP_ID = Emp.EMP_ID 
							   where EmpExp.EMP_ID = " + db.BuildParameterName("empId");
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "empId", DbType.String, _empId.ToString());
            DataSet _dbValues = db.ExecuteDataSet(command);     

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;
        }

         /// <summary>
         /// Variant of SelectEmployeeExperience that also returns job-title and functional-area
         /// titles. It uses the EFNA_ID column rather than FNA_ID.
         /// </summary>
         public IEnvelope SelectEmployeeExperience1(IEnvelope _envelope)
         {
             // create db connection
             Database db = DatabaseFactory.CreateDatabase();
             string _empId = (string)_envelope.GetMaster();

             // The INNER JOIN on SETUP_JOBTITLE excludes experience rows whose JBT_ID has no job
             // title. The LEFT OUTER JOIN keeps rows without a functional area, returning null
             // EFNA_TITLE for them. As an example, an employee with three experience rows, one
             // lacking a valid job title, gets two rows back.
             string SQL = "SELECT EmpExp.EMP_ID,EmpExp.EEX_EMPLOYER,EmpExp.EEX_STARTING_SAL,EmpExp.EEX_LAST_SAL,EmpExp.EEX_JOB_SUMMARY,EmpExp.EEX_BENEFITS_DETAILS,EmpExp.EEX_SEQUENCENO,EmpExp.EEX_PAST_EXP,  EmpExp.JBT_ID,EmpExp.EFNA_ID,EmpExp.EEX_FROMDATE, EmpExp.EEX_TODATE,  Jt.JBT_ID,Jt.JBT_TITLE, FuncArea.EFNA_ID,FuncArea.EFNA_TITLE, Emp.EMP_ID  FROM SETUP_EMP_EXPERIENCE EmpExp  INNER JOIN SETUP_JOBTITLE Jt ON EmpExp.JBT_ID = Jt.JBT_ID  LEFT OUTER JOIN SETUP_EMP_EXP_FUNCAREA FuncArea ON EmpExp.EFNA_ID = FuncArea.EFNA_ID  INNER JOIN SETUP_EMPLOYEE Emp ON EmpExp.EMP_ID = Emp.EMP_ID  where EmpExp.EMP_ID = " + db.BuildParameterName("empId");
             if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
             {
                 SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
             }
             DbCommand command = db.GetSqlStringCommand(SQL);
             db.AddInParameter(command, "empId", DbType.String, _empId.ToString());
             DataSet _dbValues = db.ExecuteDataSet(command);     

             IEnvelope _envelop = new Envelope();
             _envelop.SetMaster(_dbValues);
             return _envelop;
         }

         /// <summary>
         /// Lists an employee's driving licences with the employee's name and code. The issuing
         /// country comes through a left join, so a licence with no or an unknown CON_ID still
         /// appears, with a null CON_TITLE.
         /// </summary>
         public IEnvelope SelectEmployeeDrivingLicense(IEnvelope _envelope)
         {
             // create db connection
             Database db = DatabaseFactory.CreateDatabase();
             string _empId = (string)_envelope.GetMaster();

             // The country join comes before the employee join. Licences are then limited to
             // existing employees through the inner join on SETUP_EMPLOYEE.
             string SQL = @"SELECT Emp.EMP_CODE,Emp.EMP_LASTNAME, Emp.EMP_FIRSTNAME, Emp.EMP_FATHERNAME,
							DrivLic.EMP_ID,DrivLic.EDL_SEQUENCENO, DrivLic.EDL_NUMBER,DrivLic.EDL_EXPIRYDATE, DrivLic.EDL_ISSUEDATE, 
							DrivLic.EDL_ISSUEPLACE, DrivLic.EDL_TYPE,DrivLic.CON_ID, Emp.EMP_ID,Con.CON_ID,Con.CON_TITLE 
							FROM SETUP_EMP_DRIVINGLICENSE DrivLic 
							LEFT OUTER JOIN SETUP_COUNTRY Con ON DrivLic.CON_ID = Con.CON_ID 
							INNER JOIN SETUP_EMPLOYEE Emp ON DrivLic.EMP_ID = Emp.EMP_ID 
							where DrivLic.EMP_ID = " + db.BuildParameterName("empId");
             if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
             {
                 SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
             }
             DbCommand command = db.GetSqlStringCommand(SQL);
             db.AddInParameter(command, "empId", DbType.String, _empId.ToString());
             DataSet _dbValues = db.ExecuteDataSet(command);    

             IEnvelope _envelop = new Envelope();
             _envelop.SetMaster(_dbValues);
             return _envelop;
         }

         /// <summary>
         /// Report form of SelectEmployeeDrivingLicense. Here the envelope master string is not an
         /// id: it is placed after WHERE as the whole condition text.
         /// </summary>
         public IEnvelope SelectEmployeeDrivingLicenseReport(IEnvelope _envelope)
         {
             // create db connection
             Database db = DatabaseFactory.CreateDatabase();
             string _empId = (string)_envelope.GetMaster();

             // The caller's text must be a complete SQL condition using the aliases DrivLic, Con
             // and Emp. For example, a master of "DrivLic.EMP_ID = 5" gives "where DrivLic.EMP_ID
             // = 5", and an empty string leaves a bare WHERE that the database rejects.
             string SQL = @"SELECT Emp.EMP_CODE,Emp.EMP_LASTNAME, Emp.EMP_FIRSTNAME, Emp.EMP_FATHERNAME,
							DrivLic.EMP_ID,DrivLic.EDL_SEQUENCENO, DrivLic.EDL_NUMBER,DrivLic.EDL_EXPIRYDATE, DrivLic.EDL_ISSUEDATE, 
							DrivLic.EDL_ISSUEPLACE, DrivLic.EDL_TYPE,DrivLic.CON_ID, Emp.EMP_ID,Con.CON_ID,Con.CON_TITLE 
							FROM SETUP_EMP_DRIVINGLICENSE DrivLic 
							LEFT OUTER JOIN SETUP_COUNTRY Con ON DrivLic.CON_ID = Con.CON_ID 
							INNER JOIN SETUP_EMPLOYEE Emp ON DrivLic.EMP_ID = Emp.EMP_ID 
							where " + _empId.ToString() + @"";

             if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
             {
                 SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
             }
             // No DbCommand or parameters are used; the finished text is run directly as
             // CommandType.Text.
             DataSet _dbValues = db.ExecuteDataSet(CommandType.Text, SQL);  

             IEnvelope _envelop = new Envelope();
             _envelop.SetMaster(_dbValues);
             return _envelop;
         }

        /// <summary>
        /// Returns an employee's health-history rows (description, disability flag, sequence
        /// number), limited to employees present in SETUP_EMPLOYEE and, when set, the session's
        /// access groups.
        /// </summary>
        public IEnvelope SelectEmployeeHealthHistory(IEnvelope _envelope)
        {
           // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            string _empId = (string)_envelope.GetMaster();

            string SQL = "SELECT HealthHis.EMP_ID,HealthHis.EHH_DESCRIPTION, HealthHis.EHH_HASDISABILITY, "
                + " HealthHis.EHH_SEQUENCENO, Emp.EMP_ID "
                + " FROM SETUP_EMP_HEALTHHISTORY HealthHis "
                + " INNER JOIN SETUP_EMPLOYEE Emp ON HealthHis.EMP_ID = Emp.EMP_ID "
                + " where HealthHis.EMP_ID = " + db.BuildParameterName("empId");
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "empId", DbType.String, _empId.ToString());
            DataSet _dbValues = db.ExecuteDataSet(command); 

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;
          
        }

        /// <summary>
        /// Returns an employee's skills with each skill's title. The master value is held in
        /// _skilId but is bound as the employee id, matched against EmpSkill.EMP_ID.
        /// </summary>
        public IEnvelope SelectEmployeeSkills(IEnvelope _envelope)
        {
           // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            string _skilId = (string)_envelope.GetMaster();

            // The inner join on SETUP_SKILLS drops any employee-skill row whose SKL_ID has no
            // skill definition.
            string SQL = "SELECT EmpSkill.EMP_ID,EmpSkill.ESK_SEQUENCENO, EmpSkill.SKL_ID, "
                + " EmpSkill.ESK_LEVEL, Emp.EMP_ID, Skill.SKL_ID, Skill.SKL_TITLE "
                + " FROM SETUP_EMP_SKILLS EmpSkill "
                + " INNER JOIN SETUP_SKILLS Skill ON EmpSkill.SKL_ID = Skill.SKL_ID "
                + " INNER JOIN SETUP_EMPLOYEE Emp ON EmpSkill.EMP_ID = Emp.EMP_ID "
                + " where EmpSkill.EMP_ID = " + db.BuildParameterName("empId");
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "empId", DbType.String, _skilId.ToString());
            DataSet _dbValues = db.ExecuteDataSet(command); 

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;    
        }

        /// <summary>
        /// Lists an employee's passports with country title, issue-place city title and the
        /// employee's name and code.
        /// </summary>
        public IEnvelope SelectEmployeePassPort(IEnvelope _envelope)
        {
           // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            string _empId = (string)_envelope.GetMaster();

            // EPT_ISSUEPLACE is joined to SETUP_CITY.CTY_ID, so the raw issue-place id and its
            // CTY_TITLE are both returned. Both lookups are left joins, so passports without a
            // matching country or city are kept, with null titles.
            string SQL = @"SELECT Passport.EMP_ID,Passport.EPT_SEQUENCENO,Con.CON_ID, Passport.EPT_NUMBER, Passport.EPT_ISSUEPLACE, Passport.EPT_ISSUEDATE, Passport.EPT_EXPIRYDATE, 
							Con.CON_TITLE, Emp.EMP_FIRSTNAME, CIT.CTY_TITLE, Emp.EMP_LASTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME                            
							FROM  SETUP_EMP_PASSPORT  Passport LEFT OUTER JOIN
							SETUP_COUNTRY  Con ON Passport.CON_ID = Con.CON_ID LEFT OUTER JOIN
							SETUP_CITY  CIT ON Passport.EPT_ISSUEPLACE = CIT.CTY_ID INNER JOIN
							SETUP_EMPLOYEE  Emp ON Passport.EMP_ID = Emp.EMP_ID
							WHERE Passport.EMP_ID= " + db.BuildParameterName("empId");
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            DbCommand command = db.GetSqlStringCommand(SQL);
            db.AddInParameter(command, "empId", DbType.String, _empId.ToString());
            DataSet _dbValues = db.ExecuteDataSet(command); 

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;
        }

        /// <summary>
        /// Report form of SelectEmployeePassPort. The envelope master string becomes the entire
        /// WHERE condition, for example "Passport.EMP_ID = 5", and must use the aliases Passport,
        /// Con, CIT and Emp.
        /// </summary>
        public IEnvelope SelectEmployeePassPortReport(IEnvelope _envelope)
        {
           // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            string _empId = (string)_envelope.GetMaster();

// Only the WHERE part differs from SelectEmployeePassPort; the columns and joins are identical, so
// both results share one layout.
string SQL = @"SELECT Passport.EMP_ID,Passport.EPT_SEQUENCENO,Con.CON_ID, Passport.EPT_NUMBER, Passport.EPT_ISSUEPLACE, Passport.EPT_ISSUEDATE, Passport.EPT_EXPIRYDATE, 
							Con.CON_TITLE, Emp.EMP_FIRSTNAME, CIT.CTY_TITLE, Emp.EMP_LASTNAME, Emp.EMP_CODE, Emp.EMP_FATHERNAME                            
							FROM  SETUP_EMP_PASSPORT  Passport LEFT OUTER JOIN
							SETUP_COUNTRY  Con ON Passport.CON_ID = Con.CON_ID LEFT OUTER JOIN
							SETUP_CITY  CIT ON Passport.EPT_ISSUEPLACE = CIT.CTY_ID INNER JOIN
							SETUP_EMPLOYEE  Emp ON Passport.EMP_ID = Emp.EMP_ID
							WHERE " + _empId.ToString() + @"";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND Emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // Runs the assembled text without parameters as CommandType.Text.
            DataSet _dbValues = db.ExecuteDataSet(CommandType.Text, SQL); 

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;
        }

        /// <summary>
        /// Returns every column of employees who have a user id and have not left, sorted by first
        /// name, for the whole organisation or the session's access groups.
        /// </summary>
        public IEnvelope SelectAllEmp()
        {

            // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            // An employee counts as not having left when EMP_DATELEAVE is null, empty, or equal to
            // GlobalVariableClass.DefaultNullDate. That value is concatenated into the text as it
            // stands, so its string form must already be valid SQL.
            string SQL = "SELECT * FROM SETUP_EMPLOYEE WHERE (USER_ID IS NOT NULL OR USER_ID='') "
                + "AND (EMP_DATELEAVE IS NULL OR EMP_DATELEAVE='' OR EMP_DATELEAVE =  "
                + GlobalVariableClass.DefaultNullDate + ") ";

            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                // This is a single-table query, so the access-group column is written without an
                // alias.
                SQL = SQL + " AND ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // ORDER BY is appended last, after the optional filter, because it must come after
            // every WHERE condition.
            SQL = SQL + " ORDER BY EMP_FIRSTNAME ASC";
            DataSet _dbValues = db.ExecuteDataSet(CommandType.Text, SQL);

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;
        }

        /// <summary>
        /// Finds the immediate superior of the employee linked to a user id. It follows that
        /// employee's latest placement to the EMP_ID stored in JBT_ID_FUNC and returns that
        /// person's user id, names, EMP_ID and email.
        /// </summary>
        public IEnvelope SelectImmediateByCurrentUserID(string _userID)
        {
            // An empty user id becomes "0", which is then bound as the lookup value. A null user
            // id is not replaced and throws at ToLower below.
            if (_userID == "" || _userID == string.Empty)
            {
                _userID = "0";
            }
            // create db connection
            Database db = DatabaseFactory.CreateDatabase();
            // The subquery picks the placement with the highest PL_PERIOD for the user's employee
            // and reads its JBT_ID_FUNC as an employee id. If it yields more than one row, for
            // example two placements sharing the maximum period, the scalar comparison makes the
            // database raise an error. If it yields none, the result is empty.
            string SQL = "SELECT USER_ID,emp.EMP_FIRSTNAME,emp.EMP_LASTNAME,emp.EMP_ID,emp.EMP_EMAIL "
                    + @"FROM SETUP_EMPLOYEE emp WHERE 
						 emp.EMP_ID = (
						 (Select plac.JBT_ID_FUNC
						 FROM SETUP_EMPLOYEE emp INNER JOIN SETUP_EMPLOYEEPLACEMENT plac 
						 ON emp.EMP_ID = plac.EMP_ID
						 WHERE lower(emp.USER_ID) = " + db.BuildParameterName("userId") + @" AND  plac.PL_PERIOD = ( 
						 SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=plac.EMP_ID)))"
                        + "AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE =  "
                        + GlobalVariableClass.DefaultNullDate+ ")";
            // The access-group filter applies to the superior's row, not the user's. A superior
            // outside the session's groups is therefore not returned.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                SQL = SQL + " AND emp.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }

            DbCommand command = db.GetSqlStringCommand(SQL);
            // The id is lowercased here and USER_ID is lowercased in SQL, so the match ignores
            // case: "JSmith" and "jsmith" find the same employee.
            db.AddInParameter(command, "userId", DbType.String, _userID.ToLower());
            DataSet _dbValues = db.ExecuteDataSet(command);

            IEnvelope _envelop = new Envelope();
            _envelop.SetMaster(_dbValues);
            return _envelop;


        }
        
    }
}
