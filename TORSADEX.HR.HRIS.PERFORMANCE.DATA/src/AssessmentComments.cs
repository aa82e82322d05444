/*
 * Reads and writes assessment comments in PRFM_ASMNTCOMMENTS, each tied to an assessment, a plan
 * stage and an assessor. Every method opens a Database from DatabaseFactory and takes its input
 * from the envelope master. That master is an AssessmentCommentsSchema for writes and stage
 * lookups, and a plain string ID for Delete and SelectByID. Each method returns either the
 * ExecuteNonQuery row count or a new Envelope wrapping the resulting DataSet. Title, description,
 * user and assessor text have their quotes doubled inside single-quoted literals.
 * GetCommentByAsmntID also joins employee and plan-stage tables to add the assessor's name and the
 * stage title.
 */
#region Using Directives

using System;

using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;

#endregion

namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
	/// <summary>
	/// Implements both the comment-specific interface and ICRUDOperations. Activate and Deactivate
	/// always throw NotSupportedException.
	/// </summary>
	internal class AssessmentComments : IDBAssessmentComments, ICRUDOperations
    {
        #region ICRUDOperations Members

        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one comment row using the schema's own ID, so the caller must provide an unused
        /// key; GetMaxID gives the current highest one. Errors, including a NullReferenceException
        /// from a null Title or Description, are rewrapped as a plain Exception carrying only the
        /// message.
        /// </summary>
        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            AssessmentCommentsSchema _Schema = (AssessmentCommentsSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            string _SQL = "";
            int _RowIndex = 0;
            try
            {
                _SQL += "INSERT INTO PRFM_ASMNTCOMMENTS(ASMCMT_ID,ASM_ID,ASMCMT_TITLE,ASMCMT_DESCRIPTION,ASMCMT_ENTRYTIME,ASMCMT_USER,PLNSTG_ID,ASMCMT_ASSESSORID,CPY_ID) VALUES (";
                _SQL += _Schema.ID + ",";
                _SQL += " '" + _Schema.AssessmentID + "',";
                _SQL += " '" + _Schema.Title.Replace("'", "''") + "',";
                _SQL += " '" + _Schema.Description.Replace("'", "''") + "',";
                _SQL += " " + GlobalVariableClass.SetDateFormat(_Schema.EntryTime, _Database) + ",";
                // A null or empty user is stored as SQL NULL rather than an empty literal.
                _SQL += string.IsNullOrEmpty(_Schema.AssessmentCommentUser) ? "NULL ," : " '" + _Schema.AssessmentCommentUser.Replace("'", "''") + "',";
                _SQL += " '" + _Schema.PlanStageID + "',";
                // A null or empty assessor is stored as '0'. Update instead writes '' in the same
                // case.
                _SQL += string.IsNullOrEmpty(_Schema.AssessorID) ? "'0'," : " '" + _Schema.AssessorID.Replace("'", "''") + "' ,";
                _SQL += " '" + _Schema.CompanyID + "')";
                _RowIndex = _Database.ExecuteNonQuery(CommandType.Text, _SQL);
            }

            catch (Exception _Exception)
            {
                throw (new Exception(_Exception.Message.ToString()));
            }
            return _RowIndex;
        }

        /// <summary>
        /// Rewrites every column of the comment whose ASMCMT_Id matches the schema ID. There is no
        /// try/catch, so errors reach the caller with their original type.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            AssessmentCommentsSchema _Schema = (AssessmentCommentsSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            string _SQL = "";
            _SQL += " UPDATE PRFM_ASMNTCOMMENTS ";
            _SQL += " SET ASM_Id = '" + _Schema.AssessmentID + "',";
            _SQL += " ASMCMT_TITLE = '" + _Schema.Title.Replace("'", "''") + "',";
            _SQL += " ASMCMT_DESCRIPTION = '" + _Schema.Description.Replace("'", "''") + "',";
            _SQL += " ASMCMT_EntryTime = " + GlobalVariableClass.SetDateFormat(_Schema.EntryTime, _Database) + ",";
            _SQL += " ASMCMT_User= " + (string.IsNullOrEmpty(_Schema.AssessmentCommentUser) ? "NULL ," : "'" + _Schema.AssessmentCommentUser.Replace("'", "''") + "',");
            _SQL += " PLNSTG_Id = '" + _Schema.PlanStageID + "',";
            // The ?? turns a null assessor into "" before Replace, so the column receives an empty
            // literal instead of throwing.
            _SQL += " AsmCmt_AssessorId = '" + (_Schema.AssessorID ?? "").Replace("'", "''") + "'";
            _SQL += " WHERE ASMCMT_Id = " + _Schema.ID;
            return _Database.ExecuteNonQuery(CommandType.Text, _SQL);
        }

        /// <summary>
        /// The master is a string ID, so a boxed int master throws InvalidCastException. The ID is
        /// compared as a quoted literal.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _Id = (string)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            return _Database.ExecuteNonQuery(CommandType.Text, "DELETE FROM PRFM_ASMNTCOMMENTS WHERE ASMCMT_Id = '" + _Id.Replace("'", "''") + "'");
        }

        /// <summary>
        /// Like Delete, expects a string ID as master. The envelope holds all columns of the
        /// matching comment, or an empty table if none match.
        /// </summary>
        public IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            string _ID = (string)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();
            DataSet _DataSet = _Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTCOMMENTS WHERE ASMCMT_Id = '" + _ID.Replace("'", "''") + "'");
            IEnvelope _envelopenew = new Envelope();
            _envelopenew.SetMaster(_DataSet);
            return _envelopenew;
        }

        /// <summary>
        /// The status argument is not used, so every comment row is returned.
        /// </summary>
        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            DataSet _DataSet = _Database.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTCOMMENTS");
            IEnvelope _envelopenew = new Envelope();
            _envelopenew.SetMaster(_DataSet);
            return _envelopenew;
        }

        /// <summary>
        /// Returns the highest comment ID, or 0 when the table is empty and MAX yields a database
        /// NULL, whose ToString is "".
        /// </summary>
        public int GetMaxID()
        {

            Database _Database = DatabaseFactory.CreateDatabase();
            int coding;
            DataSet _DataSet = _Database.ExecuteDataSet(CommandType.Text, "Select Max(ASMCMT_Id) as ID from PRFM_ASMNTCOMMENTS");
            if (_DataSet.Tables[0].Rows[0][0].ToString() != "")
            {
                coding = Convert.ToInt32(_DataSet.Tables[0].Rows[0]["ID"].ToString());
            }
            else
            {
                coding = 0;
            }

            _DataSet.Dispose();

            return coding;

        }


        /// <summary>
        /// Lists the comments of one assessment with stage title, stage sort order and the
        /// assessor's full name aliased as EMP_FIRSTNAME. PRFM_ASMNTSTAGE is joined on PLNSTG_ID
        /// alone, which can match several stage rows for one comment; Distinct collapses those
        /// repeats.
        /// </summary>
        public IEnvelope GetCommentByAsmntID(IEnvelope _envelope)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            AssessmentCommentsSchema _Schema = (AssessmentCommentsSchema)_envelope.GetMaster();
            string _SQL = "";
            _SQL += "  Select Distinct PRFM_ASMNTCOMMENTS.ASMCMT_ID As ASMCMT_ID, ";
            _SQL += "         PRFM_ASMNTCOMMENTS.ASM_ID As ASM_ID, ";
            _SQL += "         PRFM_ASMNTCOMMENTS.ASMCMT_TITLE, ";
            _SQL += "         PRFM_ASMNTCOMMENTS.ASMCMT_DESCRIPTION, ";
            _SQL += "         PRFM_ASMNTCOMMENTS.ASMCMT_ENTRYTIME, ";
            _SQL += "         PRFM_ASMNTCOMMENTS.ASMCMT_ASSESSORID, ";
            _SQL += "         PRFM_ASMNTCOMMENTS.PLNSTG_ID, ";
            _SQL += "         PRFM_ASMNTPLANSTAGE.PLNSTG_TITLE, ";
            _SQL += "         PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER, ";
            if (_Database.DbProviderFactory.ToString().Contains("OracleClient"))
                _SQL += "     Nvl( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) || ' ' || Nvl( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME ";
            else if (_Database.DbProviderFactory.ToString().Contains("SqlClient"))
                _SQL += "     IsNull( SETUP_EMPLOYEE.EMP_FIRSTNAME, '' ) + ' ' + IsNull( SETUP_EMPLOYEE.EMP_LASTNAME, '' ) As EMP_FIRSTNAME ";
            _SQL += "    From PRFM_ASMNTCOMMENTS, ";
            _SQL += "         SETUP_EMPLOYEE, ";
            _SQL += "         PRFM_ASMNTSTAGE, ";
            _SQL += "         PRFM_ASMNTPLANSTAGE ";
            // This is an inner join on the assessor, so a comment whose ASMCMT_ASSESSORID matches
            // no employee, such as the '0' Create writes when no employee has that ID, is not
            // returned.
            _SQL += "   Where ( SETUP_EMPLOYEE.EMP_ID = PRFM_ASMNTCOMMENTS.ASMCMT_ASSESSORID ) AND ";
            _SQL += "         ( PRFM_ASMNTCOMMENTS.PLNSTG_ID = PRFM_ASMNTSTAGE.PLNSTG_ID ) AND ";
            _SQL += "         ( PRFM_ASMNTSTAGE.PLNSTG_ID = PRFM_ASMNTPLANSTAGE.PLNSTG_ID ) and "; 
            _SQL += "         ( PRFM_ASMNTCOMMENTS.ASM_ID = " + _Schema.AssessmentID.ToString() + " ) ";
            // Newest comments come first. Comments with the same entry time then follow plan-stage
            // order.
            _SQL += "ORDER BY PRFM_ASMNTCOMMENTS.ASMCMT_ENTRYTIME DESC, PRFM_ASMNTPLANSTAGE.PLNSTG_SORTORDER ASC ";

            DataSet _DataSet = _Database.ExecuteDataSet(CommandType.Text, _SQL);
            IEnvelope _envelopenew = new Envelope();
            _envelopenew.SetMaster(_DataSet);
            _DataSet.Dispose();

            return _envelopenew;
        }


        /// <summary>
        /// Returns every comment of one assessment at one plan stage. Both IDs come from the schema
        /// and are concatenated unquoted.
        /// </summary>
        public IEnvelope RetrieveByAsmnt_and_StgId(IEnvelope _envelope)
        {
            Database _Database = DatabaseFactory.CreateDatabase();
            AssessmentCommentsSchema _Schema = (AssessmentCommentsSchema)_envelope.GetMaster();
            IEnvelope _envelopenew = new Envelope();
            string _SQL = "";
            try
            {
                _SQL += " Select * ";
                _SQL += "   From PRFM_ASMNTCOMMENTS ";
                _SQL += " Where ( PRFM_ASMNTCOMMENTS.ASM_ID = " + _Schema.AssessmentID.ToString() + " ) And ";
                _SQL += "       ( PRFM_ASMNTCOMMENTS.PLNSTG_Id = " + _Schema.PlanStageID.ToString() + " ) ";

                DataSet _DataSet = _Database.ExecuteDataSet(CommandType.Text, _SQL);

                _envelopenew.SetMaster(_DataSet);
                _DataSet.Dispose();
            }

            catch (Exception _Exception)
            {
                throw (new Exception(_Exception.Message.ToString()));
            }

            return _envelopenew;
        }

        /// <summary>
        /// Matches on comment, assessment and stage IDs together. If any of them disagrees, the
        /// envelope holds an empty table rather than null.
        /// </summary>
        public  IEnvelope SelectByasmcmtId(int asmcmtId,int asmid,int plnstgId)
        {
            Database dbi = DatabaseFactory.CreateDatabase();
            DataSet ds = dbi.ExecuteDataSet(CommandType.Text, "SELECT * FROM PRFM_ASMNTCOMMENTS where ASMCMT_ID="+ asmcmtId+" AND ASM_ID="+asmid+" AND PLNSTG_ID="+plnstgId);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }


        /// <summary>
        /// Updates title, description, entry time and assessor on every comment that shares this
        /// assessment and stage. If two comments share them, both receive the same text. The user
        /// column is left unchanged.
        /// </summary>
        public int Update_ByAsmnt_and_StgId(IEnvelope _envelope)
        {
            AssessmentCommentsSchema _Schema = (AssessmentCommentsSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();

            string _SQL = "";
            int _Value = 0;
            try
            {
                _SQL += " UPDATE PRFM_ASMNTCOMMENTS ";
                _SQL += " SET ASMCMT_TITLE = '" + _Schema.Title.Replace("'", "''") + "',";
                _SQL += " ASMCMT_DESCRIPTION = '" + _Schema.Description.Replace("'", "''") + "',";
                _SQL += " ASMCMT_EntryTime = " + GlobalVariableClass.SetDateFormat(_Schema.EntryTime, _Database) + ",";
                _SQL += " AsmCmt_AssessorId = '" + (_Schema.AssessorID ?? "").Replace("'", "''") + "'";
                _SQL += " WHERE ( ASM_ID = " + _Schema.AssessmentID + " ) And ";
                _SQL += " ( PLNSTG_Id = " + _Schema.PlanStageID + " ) ";

                _Value = _Database.ExecuteNonQuery(CommandType.Text, _SQL);
            }

            catch (Exception _Exception)
            {
                throw (new Exception(_Exception.Message.ToString()));
            }
            return _Value;
        }


        /// <summary>
        /// Same update as Update_ByAsmnt_and_StgId, but the WHERE clause also requires ASMCMT_ID to
        /// equal the schema ID. Only the comment with that ID is changed, and if any of the three
        /// IDs disagree the result is 0.
        /// </summary>
        public int Update_ByAsmnt_and_StgId_and_plnstgId(IEnvelope _envelope)
        {
            AssessmentCommentsSchema _Schema = (AssessmentCommentsSchema)_envelope.GetMaster();
            Database _Database = DatabaseFactory.CreateDatabase();

            string _SQL = "";
            int _Value = 0;
            try
            {
                _SQL += " UPDATE PRFM_ASMNTCOMMENTS ";
                _SQL += " SET ASMCMT_TITLE = '" + _Schema.Title.Replace("'", "''") + "',";
                _SQL += " ASMCMT_DESCRIPTION = '" + _Schema.Description.Replace("'", "''") + "',";
                _SQL += " ASMCMT_EntryTime = " + GlobalVariableClass.SetDateFormat(_Schema.EntryTime, _Database) + ",";
                _SQL += " AsmCmt_AssessorId = '" + (_Schema.AssessorID ?? "").Replace("'", "''") + "'";
                _SQL += " WHERE ( ASM_ID = " + _Schema.AssessmentID + " ) And ";
                _SQL += "  ( ASMCMT_ID = " + _Schema.ID + " ) And ";
                _SQL += " ( PLNSTG_Id = " + _Schema.PlanStageID + " ) ";

                _Value = _Database.ExecuteNonQuery(CommandType.Text, _SQL);
            }

            catch (Exception _Exception)
            {
                throw (new Exception(_Exception.Message.ToString()));
            }
            return _Value;
        }





        #endregion
    }
}
