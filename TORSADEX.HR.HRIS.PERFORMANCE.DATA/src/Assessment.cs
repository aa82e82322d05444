  /*
   * Builds SQL text for the PRFM_ASMNT assessment table and its related schedule, plan-stage,
   * employee and bell-curve tables, and runs it through Enterprise Library's Database object. Each
   * method gets its own Database from DatabaseFactory.CreateDatabase and reads its input from the
   * envelope's master object, which is usually an AssessmentSchema. It then returns either the
   * ExecuteNonQuery row count or a new Envelope whose master is the resulting DataSet. Where SQL
   * dialects differ, the provider factory name is checked for OracleClient or SqlClient to choose
   * between Nvl with || and IsNULL with +. Text values go inside single-quoted literals after
   * their quotes are doubled, while numeric values are appended as their ToString text.
   */
  using System;
  using System.Data;
  using System.Text;
  using Microsoft.Practices.EnterpriseLibrary.Data;
  using TORSADEX.HR.HRIS.CORE;
  using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

  namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
  {
      /// <summary>
      /// Implements IDBAssessment. Activate and Deactivate always throw NotSupportedException, so
      /// callers can only change an assessment through Create, Update, UpdateStatus and Delete.
      /// </summary>
      internal class Assessment : IDBAssessment
      {
          #region ICRUDOperations Members

          public int Activate(IEnvelope _envelope)
          {
              throw new NotSupportedException();
          }
          public int Deactivate(IEnvelope _envelope)
          {
              throw new NotSupportedException();
          }
          /// <summary>
          /// Inserts one PRFM_ASMNT row from the AssessmentSchema master and returns the affected
          /// row count. ASM_ID is taken as given from the schema, so the caller must supply a key
          /// not already in the table; GetMaxID reports the current highest one.
          /// </summary>
          public int Create(IEnvelope _envelope)
          {
              try
              {
                  AssessmentSchema _Assessment = (AssessmentSchema)_envelope.GetMaster();
                  Database db = DatabaseFactory.CreateDatabase();

                  StringBuilder sb = new StringBuilder();

                  sb.Append("INSERT INTO PRFM_ASMNT (ASM_ID,CPY_ID,DPT_ID,EMP_ID,MODULE_ID,PLN_ID,CLR_ID,ASM_YEAR,ASM_INCRACTIONID,ASM_PROMOTEACTIONID,");
                  sb.Append("ASM_DATE,ASM_STATUS,ASMT_USER,JOBSTS_ID,ASM_ISCONSOLIDATED,EVLTYO_ID,RJR_ID,ASM_CODE) VALUES (");
                  sb.Append(_Assessment.ID + ",");
                  // CompanyCode and DepartmentCode call Replace directly, so a null value here
                  // throws NullReferenceException, which the catch below rewraps.
                  sb.Append("'" + _Assessment.CompanyCode.Replace("'", "''") + "', ");
                  sb.Append("'" + _Assessment.DepartmentCode.Replace("'", "''") + "',");
                  // EscapeQuotes passes null through, and concatenating null yields nothing, so a
                  // null EmployID is written as the empty literal ''.
                  sb.Append("'" + EscapeQuotes(_Assessment.EmployID) + "',");
                  sb.Append(_Assessment.ModuleID + ",");       
                  sb.Append(_Assessment.PlanID + ",");
                  sb.Append(_Assessment.CalenderID + ",");
                  sb.Append("'" + EscapeQuotes(_Assessment.AssessmentYear) + "',");
                  sb.Append(_Assessment.ASM_INCRACTIONID + ",");
                  sb.Append(_Assessment.ASM_PROMOTEACTIONID + ",");
                  // The date text comes from GlobalVariableClass.SetDateFormat, which is given db.
                  // It is appended without quotes, so its output has to be a complete SQL
                  // expression on its own.
                  sb.Append(GlobalVariableClass.SetDateFormat(_Assessment.AssessmentDate, db) + ",");
                  sb.Append("'" + EscapeQuotes(_Assessment.AssessmentStatus) + "',");
                  sb.Append("'" + EscapeQuotes(_Assessment.User) + "',");
                  sb.Append(_Assessment.JobStatusID + ",");
                  sb.Append(_Assessment.IsConsolidated + ",");
                  sb.Append(_Assessment.EVLTYO_ID + ",");
                  // An absent rejection reason is stored as SQL NULL rather than an empty string.
                  // For example, "" becomes NULL, while "7" becomes '7'.
                  if (_Assessment.RejectionReasonID != null && _Assessment.RejectionReasonID != "")
                  {
                      sb.Append("'" + EscapeQuotes(_Assessment.RejectionReasonID) + "',");
                  }
                  else
                  {
                      sb.Append("NULL,");
                  }
                  // The code literal closes the VALUES list. Its column order must stay aligned
                  // with the column list in the two Append calls above.
                  sb.Append("'" + EscapeQuotes(_Assessment.AssessmentCode) + "' ) ");


                  return db.ExecuteNonQuery(CommandType.Text, sb.ToString());
              }
              catch (Exception ex)
              {
                  throw new Exception(ex.Message);
              }
          }

          /// <summary>
          /// Changes only two columns of the row matching the schema ID. ASM_DATE is set to the
          /// server's GetDate() rather than the schema's AssessmentDate. A null RejectionReasonID
          /// is written as '' here, whereas Create writes NULL.
          /// </summary>
          public int Update(IEnvelope _envelope)
          {
              try
              {
                  AssessmentSchema _Assessment = (AssessmentSchema)_envelope.GetMaster();
                  Database db = DatabaseFactory.CreateDatabase();

                  string updateQuery = "UPDATE PRFM_ASMNT SET ";
                  updateQuery += "ASM_DATE  = GetDate() ";

                  updateQuery += ",RJR_ID = '" + EscapeQuotes(_Assessment.RejectionReasonID) + "'";
                  updateQuery += " WHERE ASM_ID = " + _Assessment.ID;


                  return db.ExecuteNonQuery(CommandType.Text, updateQuery);
              }
              catch (Exception ex)
              {
                  throw new Exception(ex.Message);
              }
          }

          /// <summary>
          /// The master here is a boxed int ID rather than a schema, so any other master type
          /// throws InvalidCastException. There is no try/catch, so database errors reach the
          /// caller unwrapped.
          /// </summary>
          public int Delete(IEnvelope _envelope)
          {
              int masterID = (int)_envelope.GetMaster();
              Database db = DatabaseFactory.CreateDatabase();

              return db.ExecuteNonQuery(CommandType.Text, "Delete From PRFM_ASMNT WHERE ASM_ID = " + masterID);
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
          /// Returns the highest ASM_ID, or 0 when the table is empty. MAX over no rows yields a
          /// database NULL, whose ToString is "", which skips the conversion. For example, IDs 3
          /// and 9 give 9.
          /// </summary>
          public int GetMaxID()
          {
              Database db = DatabaseFactory.CreateDatabase();
              int iMax = 0;
              DataSet ds = db.ExecuteDataSet(CommandType.Text, "Select Max(ASM_ID) as ID from PRFM_ASMNT");

              if (ds.Tables[0].Rows[0][0].ToString() != "")
              {
                  iMax = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
              }
              ds.Dispose();
              return iMax;
          }

          #endregion

          #region General Methods

          /// <summary>
          /// Fetches the schedule entry for one plan, candidate, year and period, together with the
          /// candidate's job title, name, join date and department. PRFM_ASMNT is left-joined, so a
          /// scheduled candidate with no assessment yet still comes back, with null ASM_ columns.
          /// </summary>
          public IEnvelope GetAssessByPlanCndYear(IEnvelope _envelope)
          {
              AssessmentSchema objAssessment = (AssessmentSchema)_envelope.GetMaster();
              IEnvelope envelope = new Envelope();
              Database db = DatabaseFactory.CreateDatabase();

              DataSet ds = new DataSet();

              string sSql = "";

              sSql += "   SELECT JPFL_JD.JD_TITLE, ";
              sSql += "         Assesse.EMP_CODE as Assesse_Code,";
              // If the provider name contains neither OracleClient nor SqlClient, no Assesse_Name
              // column is added and the rest of the select list is used unchanged.
              if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                  sSql += "    Nvl( Assesse.EMP_FIRSTNAME, '' ) || ' ' || Nvl( Assesse.EMP_LASTNAME, '' ) As Assesse_Name, ";
              else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                  sSql += "    IsNULL( Assesse.EMP_FIRSTNAME, '' )  + ' ' + IsNULL( Assesse.EMP_LASTNAME, '' ) As Assesse_Name, ";
              sSql += "         Assesse.EMP_JOINDATE as EMP_JOINDATE, ";
              sSql += "         PRFM_ASMNT.ASM_ID, ";
              sSql += "         PRFM_ASMNT.ASM_DATE, ";
              sSql += "         PRFM_ASMNT.ASM_STATUS, ";
              sSql += "         PRFM_ASMNT.ASM_YEAR, ";
              sSql += "         SETUP_DEPARTMENT.DPT_TITLE, ";
              sSql += "         SETUP_DEPARTMENT.DPT_ID ";
              sSql += "    FROM PRFM_ASMNTSCHEDULE";
              sSql += "    LEFT OUTER JOIN PRFM_ASMNT On ";
              sSql += "              ( PRFM_ASMNT.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ) And ";
              sSql += "              ( PRFM_ASMNT.PLN_ID = PRFM_ASMNTSCHEDULE.PLN_ID ) And ";
              // The assessment must match the schedule on candidate, plan and year together. An
              // assessment for the same plan in another year does not attach.
              sSql += "              ( PRFM_ASMNT.ASM_YEAR = PRFM_ASMNTSCHEDULE.ASMSCH_YEAR ), ";
              sSql += "         SETUP_EMPLOYEE Assesse, ";
              sSql += "         SETUP_EMPLOYEEPLACEMENT LEFT OUTER JOIN SETUP_DEPARTMENT On ";
              sSql += "              ( SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID ) ";
              sSql += "         LEFT OUTER JOIN JPFL_JD On ";
              sSql += "              ( JPFL_JD.JD_ID = SETUP_EMPLOYEEPLACEMENT.JD_ID ) ";
              sSql += "   WHERE ( PRFM_ASMNTSCHEDULE.PLN_ID = " + objAssessment.PlanID.ToString() + " ) AND ";
              sSql += "         ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + EscapeQuotes(objAssessment.EmployID) + "' ) AND ";
              sSql += "         ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = '" + EscapeQuotes(objAssessment.AssessmentYear) + "' ) And ";
              sSql += "         ( PRFM_ASMNTSCHEDULE.PERIOD_ID = " + objAssessment.PeriodId.ToString() + " ) And ";
              sSql += "         ( Assesse.EMP_ID = PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID ) And ";
              sSql += "         ( SETUP_EMPLOYEEPLACEMENT.EMP_ID = Assesse.EMP_ID ) And ";
              // This correlated subquery keeps only the placement with the highest PL_PERIOD for
              // the employee. For example, placements in periods 1, 2 and 3 leave only period 3,
              // so a placement history does not multiply rows.
              sSql += "         ( SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = ( Select Max(P.PL_PERIOD) ";
              sSql += "                                                   From SETUP_EMPLOYEEPLACEMENT P ";
              sSql += "                                                  Where P.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID ) ) ";

              ds = db.ExecuteDataSet(CommandType.Text, sSql);
              envelope.SetMaster(ds);

              ds.Dispose();

              return envelope;
          }

          /// <summary>
          /// Writes status, department, last average rating and percentage, and the schedule plan
          /// date onto the row matching the schema ID. The master is read with as, so a master of
          /// another type becomes null and the first property access throws, which the catch
          /// rewraps.
          /// </summary>
          public int UpdateStatus(IEnvelope _envelope)
          {
              try
              {
                  Database db = DatabaseFactory.CreateDatabase();
                  AssessmentSchema _Assessment = _envelope.GetMaster() as AssessmentSchema;

                  string sSql = " Update PRFM_ASMNT SET ASM_STATUS = '" + EscapeQuotes(_Assessment.AssessmentStatus) + "', DPT_ID = '" + EscapeQuotes(_Assessment.DepartmentCode) + "', " +
                                                       "SchLastAvg_Rating = " + _Assessment.SchLastAvg_Rating + ", " +
                                                       "SchLastAvg_Percentage = " + _Assessment.SchLastAvg_Percentage + ", " +
                                                       "SchPlan_Date = " + GlobalVariableClass.SetDateFormat(_Assessment.SchPlan_Date, db) + " " +
                                 " WHERE ASM_ID = '" + _Assessment.ID + "'";

                  return db.ExecuteNonQuery(CommandType.Text, sSql);
              }
              catch (Exception Ex)
              {
                  throw new Exception(Ex.Message);
              }
          }

          /// <summary>
          /// Lists every assessor scheduled for the candidate's plan and year, one row per assessor
          /// entry per stage, in plan-stage sort order. Each row carries the assessor's name and
          /// email, the candidate's label and the stage title. Unlike GetAssessByPlanCndYear, the
          /// schedule is not filtered by period.
          /// </summary>
          public IEnvelope GetNextAssessor(IEnvelope _envelope)
          {
              Database db = DatabaseFactory.CreateDatabase();
              AssessmentSchema _Assessment = (AssessmentSchema)_envelope.GetMaster();

              string sSql = "";
              if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                  sSql += "SELECT Nvl( Assessor.EMP_FIRSTNAME, '' ) || ' ' || Nvl( Assessor.EMP_LASTNAME, '' ) As Assessor_NAME, ";
              else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                  sSql += "SELECT IsNULL( Assessor.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( Assessor.EMP_LASTNAME, '' ) As Assessor_NAME, ";
              sSql += "          Assessor.EMP_EMAIL as Assessor_EMAIL, ";
              // The candidate label puts the code in brackets before the name. For example, code
              // 17 with first name X and last name Y gives "[17] X Y".
              if (db.DbProviderFactory.ToString().Contains("OracleClient"))
                  sSql += "      '[' || Assess.EMP_CODE || '] ' || Nvl( Assess.EMP_FIRSTNAME, '' ) || ' ' || Nvl( Assess.EMP_LASTNAME, '' ) As Assess_NAME, ";
              else if (db.DbProviderFactory.ToString().Contains("SqlClient"))
                  sSql += "      '[' + Assess.EMP_CODE + '] ' + IsNULL( Assess.EMP_FIRSTNAME, '' ) + ' ' + IsNULL( Assess.EMP_LASTNAME, '' ) As Assess_NAME, ";
              sSql += "          PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE as PLNSTG_TITLE ";
              sSql += "     FROM PRFM_ASMNTSCHEDULE,  ";
              sSql += "          PRFM_ASMNTSCHDETAIL, ";
              sSql += "          PRFM_ASMNTPLANSTAGE, ";
              sSql += "          SETUP_EMPLOYEE Assess, ";
              // Assessor is left-joined, so an assessor ID with no SETUP_EMPLOYEE row still yields
              // a row, with a null name and email.
              sSql += "          PRFM_ASMNTSCHASESOR LEFT OUTER JOIN SETUP_EMPLOYEE Assessor ON ";
              sSql += "               ( Assessor.EMP_ID = PRFM_ASMNTSCHASESOR.SCHASR_ASSESSORID ) ";
              sSql += "    WHERE ( PRFM_ASMNTSCHDETAIL.ASMSCHDT_ID = PRFM_ASMNTSCHASESOR.ASMSCHDT_ID ) and   ";
              sSql += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) and   ";
              sSql += "          ( PRFM_ASMNTSCHEDULE.PLN_ID = PRFM_ASMNTPLANSTAGE.PLN_ID ) and ";
              sSql += "          ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) and ";
              sSql += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = Assess.EMP_ID ) and ";
              sSql += "          ( PRFM_ASMNTSCHEDULE.PLN_ID = " + _Assessment.PlanID.ToString() + " ) and ";
              sSql += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + EscapeQuotes(_Assessment.EmployID) + "' ) and  ";
              sSql += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = '" + EscapeQuotes(_Assessment.AssessmentYear) + "' ) ";
              sSql += " ORDER BY PLNSTG_SORTORDER ";

              DataSet ds = db.ExecuteDataSet(CommandType.Text, sSql);

              IEnvelope _envelopeResult = new Envelope();
              _envelopeResult.SetMaster(ds);

              return _envelopeResult;
          }

          /// <summary>
          /// Returns every parameter score of one assessment across stages whose PLNSTG_ID is
          /// numerically below the schema's StgId. "Earlier" is therefore decided by the stage ID
          /// and not by sort order; for example, StgId 5 takes stages 1 to 4.
          /// </summary>
          public IEnvelope GetScoreFromPreviousStage(IEnvelope _envelope)
          {
              Database db = DatabaseFactory.CreateDatabase();
              AssessmentSchema _Assessment = _envelope.GetMaster() as AssessmentSchema;

              string sSql = "";
              sSql += "   SELECT PRFM_ASMNTPLANSTAGE.PLNSTG_ID, ";
              sSql += "          PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
              sSql += "          PRFM_ASMNTPLNSECTION.PLNSCT_ID, ";
              sSql += "          PRFM_ASMNTPLNSECTION.PLNSCT_TITLE, ";
              sSql += "          PRFM_ASMNT.ASM_ID, ";
              sSql += "          PRFM_ASMNTSTAGE.ASMSTG_ID, ";
              sSql += "          PRFM_ASMNTSECTION.ASMSCT_ID, ";
              sSql += "          PRFM_ASMNTPARAM.ASMPRM_ID,  ";
              sSql += "          PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
              sSql += "          PRFM_ASMNTPAPERPARAM.ASTPPRPARM_TITLE, ";
              sSql += "          PRFM_ASMNTPARAM.ASMPRM_SCORE, ";
              sSql += "          PRFM_ASMNTPARAM.ASMPRM_PRCNTSCORE ";
              sSql += "     FROM PRFM_ASMNT, ";
              sSql += "          PRFM_ASMNTPARAM, ";
              sSql += "          PRFM_ASMNTSECTION, ";
              sSql += "          PRFM_ASMNTSTAGE, ";
              sSql += "          PRFM_ASMNTPLANSTAGE, ";
              sSql += "          PRFM_ASMNTPLNSECTION, ";
              sSql += "          PRFM_ASMNTPAPERPARAM ";
              sSql += "    WHERE ( PRFM_ASMNTSECTION.ASMSCT_ID = PRFM_ASMNTPARAM.ASMSCT_ID ) and ";
              sSql += "          ( PRFM_ASMNTSTAGE.ASMSTG_ID = PRFM_ASMNTSECTION.ASMSTG_ID ) and ";
              sSql += "          ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) and ";
              sSql += "          ( PRFM_ASMNTPLANSTAGE.PLNSTG_ID = PRFM_ASMNTSTAGE.PLNSTG_ID ) and ";
              sSql += "          ( PRFM_ASMNTPLNSECTION.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) and ";
              sSql += "          ( PRFM_ASMNTPLNSECTION.PLNSCT_ID = PRFM_ASMNTSECTION.PLNSCT_ID ) and ";
              sSql += "          ( PRFM_ASMNTPARAM.ASTPPRPARM_ID = PRFM_ASMNTPAPERPARAM.ASTPPRPARM_ID ) and ";
              sSql += "          ( PRFM_ASMNT.ASM_ID = " + _Assessment.ID.ToString() + ") and ";
              sSql += "          ( PRFM_ASMNTPLANSTAGE.PLNSTG_ID < " + _Assessment.StgId.ToString() + " ) ";
              // Ordering groups the rows by stage, then by section, then by parameter, so
              // consumers can walk them as nested groups.
              sSql += " ORDER BY PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
              sSql += "          PRFM_ASMNTPLNSECTION.PLNSCT_ID, ";
              sSql += "          PRFM_ASMNTPARAM.ASMPRM_ID ";

              DataSet ds = db.ExecuteDataSet(CommandType.Text, sSql);

              IEnvelope _envelopeResult = new Envelope();
              _envelopeResult.SetMaster(ds);

              return _envelopeResult;
          }

          /// <summary>
          /// Lists each stage scheduled for the candidate's plan and year, with the stage's
          /// interview flag, title and status from that employee's assessment. The derived table is
          /// left-joined, so a stage with no assessment stage row comes back with a null
          /// ASMSTG_STATUS.
          /// </summary>
          public IEnvelope GetStatusFromPreviousStage(IEnvelope _envelope)
          {
              Database db = DatabaseFactory.CreateDatabase();
              AssessmentSchema _Assessment = _envelope.GetMaster() as AssessmentSchema;

              IEnvelope _envelopeResult = new Envelope();

              string sSql = "";

              try
              {
                  sSql += "   SELECT PRFM_ASMNTPLANSTAGE.PLNSTG_ISINTERVIEW, ";
                  sSql += "          PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
                  sSql += "          AssessmentForm.ASMSTG_STATUS ";
                  sSql += "     FROM PRFM_ASMNTPLANSTAGE LEFT OUTER JOIN ";
                  sSql += "             ( SELECT PRFM_ASMNTSTAGE.ASMSTG_STATUS as ASMSTG_STATUS, ";
                  sSql += "                      PRFM_ASMNTSTAGE.PLNSTG_ID as PLNSTG_ID ";
                  sSql += "                 FROM PRFM_ASMNT, PRFM_ASMNTSTAGE ";
                  sSql += "                WHERE ( PRFM_ASMNTSTAGE.ASM_ID = PRFM_ASMNT.ASM_ID ) AND ";
                  sSql += "                      ( PRFM_ASMNT.PLN_ID = " + _Assessment.PlanID.ToString() + " ) AND ";
                  sSql += "                      ( PRFM_ASMNT.ASM_YEAR = '" + EscapeQuotes(_Assessment.AssessmentYear) + "' ) AND ";
                  sSql += "                      ( PRFM_ASMNT.EMP_ID = '" + EscapeQuotes(_Assessment.EmployID) + "' ) ) AssessmentForm on ";
                  sSql += "               ( PRFM_ASMNTPLANSTAGE.PLNSTG_ID = AssessmentForm.PLNSTG_ID ), ";
                  sSql += "          PRFM_ASMNTSCHEDULE, ";
                  sSql += "          PRFM_ASMNTSCHDETAIL ";
                  sSql += "    WHERE ( PRFM_ASMNTPLANSTAGE.PLN_ID = " + _Assessment.PlanID.ToString() + " ) and ";
                  sSql += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_CANDIDATEID = '" + EscapeQuotes(_Assessment.EmployID) + "' ) and ";
                  sSql += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_YEAR = '" + EscapeQuotes(_Assessment.AssessmentYear) + "' ) and ";
                  sSql += "          ( PRFM_ASMNTSCHEDULE.ASMSCH_ID = PRFM_ASMNTSCHDETAIL.ASMSCH_ID ) AND ";
                  sSql += "          ( PRFM_ASMNTSCHEDULE.PLN_ID = PRFM_ASMNTPLANSTAGE.PLN_ID ) AND ";
                  sSql += "          ( PRFM_ASMNTSCHDETAIL.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) ";
                  sSql += " ORDER BY PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER ";

                  DataSet ds = db.ExecuteDataSet(CommandType.Text, sSql);

                  _envelopeResult.SetMaster(ds);
              }
              catch (Exception ex)
              {
                  // The rethrown exception keeps only the trimmed message text.
                  throw new Exception(ex.Message.ToString().Trim());
              }

              return _envelopeResult;
          }

          /// <summary>
          /// Returns the decimal, rating and percentage settings of every section in one plan
          /// stage, ordered by section ID. The stage ID is an int, so it is concatenated without
          /// quotes.
          /// </summary>
          public IEnvelope SelectByPlanStageId(int Id)
          {
              Database db = DatabaseFactory.CreateDatabase();
              IEnvelope _envelope = new Envelope();
              String sSql = "SELECT PLNSCT_TNARATE_DECIMAL,PLNSCT_ALLOWRATINGINDEC,PLNSCT_PRCNTRATING FROM PRFM_ASMNTPLNSECTION WHERE PLNSTG_ID=" +
                            Id + " order by plnsct_id asc ";
              DataSet ds = db.ExecuteDataSet(CommandType.Text, sSql);
              _envelope.SetMaster(ds);
              return _envelope;
          }

          /// <summary>
          /// Returns the highest maximum and lowest minimum of a department's bell-curve
          /// definitions after converting the stored text to numbers. For example, ranges 0-40,
          /// 41-80 and 81-100 give Maxcri 100 and Mincri 0. With no matching rows, the aggregates
          /// still return one row of nulls.
          /// </summary>
          public IEnvelope SelectBellSetupValuesbyDepartmentID(string _DepartID) 
          {
              Database db = DatabaseFactory.CreateDatabase();
              IEnvelope _envelopeReturn = new Envelope();
              string sSql = string.Empty;
              if (db.DbProviderFactory.ToString().Contains("OracleClient"))
              {
                 sSql = @" select max(to_number(bcd_maxvalue)) as Maxcri, min(to_number(bcd_minvalue)) as Mincri
                        from setup_bellcurvedef
                        where dpt_id = '" + EscapeQuotes(_DepartID) + "'";
              }
              else
              {
                  // Any provider not matched as OracleClient falls to this branch, which uses SQL
                  // Server's convert(int, ...) syntax.
                  sSql = @" select max(convert(int,bcd_maxvalue)) as Maxcri, min(convert(int,bcd_minvalue)) as Mincri
                        from setup_bellcurvedef
                        where dpt_id = '" + EscapeQuotes(_DepartID) + "'";
              }
              DataSet ds = db.ExecuteDataSet(CommandType.Text,sSql);
              _envelopeReturn.SetMaster(ds);


              ds.Dispose();
              return _envelopeReturn;
          }

          /// <summary>
          /// Doubles each single quote so the value can sit inside a SQL string literal. For
          /// example, it's becomes it''s, and null stays null.
          /// </summary>
          private static string EscapeQuotes(string value)
          {
              return value == null ? null : value.Replace("'", "''");
          }

          #endregion
      }
  }
