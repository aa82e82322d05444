using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using System.Data.OracleClient;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
	/// <summary> 
	///		Class that implements the <c>IDBCandidateStatusHistory</c>
	/// </summary>
	internal partial class CandidateStatusHistory : IDBCandidateStatusHistory
	{
	    public int Activate(IEnvelope _envelope)
	    {
	        throw new System.NotSupportedException();
	    }

	    public int Deactivate(IEnvelope _envelope)
	    {
	        throw new System.NotSupportedException();
	    }


		#region ICRUDOperations Members
		/// <summary>
		/// Creates a candidate status history record. 
		/// </summary>
		/// <remarks>
		///		Creates a new instance of the Database object.
		///		Performs an Insert on the RECT_CANDIDATESTATUSHISTORY table 
		///		using the properties of the CandidateStatusHistorySchema
		/// </remarks>
		public int Create(IEnvelope _envelope)
		{
			// Each call opens its own Database from the default configured connection, so two
			// calls in this class never share a transaction.
			Database _database = DatabaseFactory.CreateDatabase();
			CandidateStatusHistorySchema _schema = (CandidateStatusHistorySchema)_envelope.GetMaster();

			// The column list and the VALUES list below must stay in the same order; an added
			// column needs its value appended at the matching position.
			string _commandText = "INSERT INTO RECT_CANDIDATESTATUSHISTORY(CND_ID,CND_SEQUENCENO,CND_HISCHANGEDBY,"
			+"CND_HISCHANGEDDATE,CND_HISPREVOIUS,CND_HISCURRENT,CND_REMARKS,CND_ACTION_TYPE,CPY_ID) VALUES (";
			_commandText += " " + _database.BuildParameterName("pCandidateID") + ",";
			// SequenceNo is written into the SQL text, not bound, so it must be a number;
			// GetMaxCandidateHistoryID supplies the next one for a candidate.
			_commandText += " " + _schema.SequenceNo + "," ;
			_commandText += " " + _database.BuildParameterName("pChangedBy") + "," ;
			// The date is formatted into the SQL text by SetDateFormat for this database rather
			// than passed as a parameter.
			_commandText += " " + GlobalVariableClass.SetDateFormat(_schema.ChangedDate,_database) + "," ;
			_commandText += _database.BuildParameterName("pHistoryPrevious") + "," ;
			_commandText += _database.BuildParameterName("pHistoryCurrent") + "," ;
            _commandText += _database.BuildParameterName("pRemarks") + "," ;
            _commandText += _database.BuildParameterName("pActionType") + "," ;
            // The company ID comes from the current context, not from the schema, so a row always
            // belongs to the company active at insert time.
            _commandText += Utilities.GetCurrentCompanyID() + ")";

			// Parameters are bound by name, so the order of AddInParameter calls need not follow
			// the placeholders in the text.
			DbCommand _command = _database.GetSqlStringCommand(_commandText);
			_database.AddInParameter(_command, "pCandidateID", DbType.String, _schema.CandidateID);
			_database.AddInParameter(_command, "pChangedBy", DbType.String, _schema.ChangedBy);
			// An empty string is sent as null so that an empty field is stored as NULL rather than
			// as an empty string.
			_database.AddInParameter(_command, "pHistoryPrevious", DbType.String, string.IsNullOrEmpty(_schema.CandidateHistoryPrevoius) ? null : _schema.CandidateHistoryPrevoius);
			_database.AddInParameter(_command, "pHistoryCurrent", DbType.String, string.IsNullOrEmpty(_schema.CandidateHistoryCurrent) ? null : _schema.CandidateHistoryCurrent);
			_database.AddInParameter(_command, "pRemarks", DbType.String, string.IsNullOrEmpty(_schema.Remarks) ? null : _schema.Remarks);
			_database.AddInParameter(_command, "pActionType", DbType.String, string.IsNullOrEmpty(_schema.ActionType) ? null : _schema.ActionType);

			//return if the execution is successfull
			int i = _database.ExecuteNonQuery(_command);
			// Returns the number of rows inserted, 1 when the insert succeeds.
			return i;
		}


		/// <summary>
		/// Update a CandidateStatusHistory class.
		/// </summary>
		/// <remarks>
		/// 	Creates a new instance of the Database object.
		///		Performs an Update on the RECT_CANDIDATESTATUSHISTORY table
		///		using the properties of the CandidateStatusHistorySchema. 
		///		Uses a where clause to match the candidate ID and sequence number
		/// </remarks>
		public int Update(IEnvelope _envelope)
		{
			Database _database = DatabaseFactory.CreateDatabase();
			CandidateStatusHistorySchema _schema = (CandidateStatusHistorySchema)_envelope.GetMaster();

			string _commandText ="UPDATE RECT_CANDIDATESTATUSHISTORY SET " ;
			// Only the changer, date and previous and current status are updated; remarks and
			// action type keep their stored values.
			_commandText += " CND_HISCHANGEDBY = " + _database.BuildParameterName("pChangedBy") +  "," ;
			_commandText += " CND_HISCHANGEDDATE = " + GlobalVariableClass.SetDateFormat(_schema.ChangedDate,_database) + "," ;
			_commandText += " CND_HISPREVOIUS = " + _database.BuildParameterName("pHistoryPrevious") + "," ;
			_commandText += " CND_HISCURRENT = " + _database.BuildParameterName("pHistoryCurrent");
			// The row is found by candidate ID and sequence number; a return of 0 means no row had
			// that pair.
			_commandText += " WHERE CND_ID = " +  _database.BuildParameterName("pCandidateID") + " AND CND_SEQUENCENO = " + _schema.SequenceNo;

			DbCommand _command = _database.GetSqlStringCommand(_commandText);
			_database.AddInParameter(_command, "pChangedBy", DbType.String, _schema.ChangedBy);
			// Unlike Create, empty strings are passed through as they are here, not turned into
			// null.
			_database.AddInParameter(_command, "pHistoryPrevious", DbType.String, _schema.CandidateHistoryPrevoius);
			_database.AddInParameter(_command, "pHistoryCurrent", DbType.String, _schema.CandidateHistoryCurrent);
			_database.AddInParameter(_command, "pCandidateID", DbType.String, _schema.CandidateID);

			return _database.ExecuteNonQuery(_command);
		}

		/// <summary>
		/// Deletes a candidate status history record.
		/// </summary>
		/// <remarks>
		/// 	Creates a new instance of the Database object.
		///		Performs a Delete on the RECT_CANDIDATESTATUSHISTORY table
		///		with a where clause that identifies the row.
		/// </remarks>
		public int Delete(IEnvelope _envelope)
		{
			CandidateStatusHistorySchema _schema = (CandidateStatusHistorySchema)_envelope.GetMaster();
			Database _database = DatabaseFactory.CreateDatabase();

			// Removes one history entry only, matched on both candidate ID and sequence number.
			DbCommand _command = _database.GetSqlStringCommand("DELETE FROM RECT_CANDIDATESTATUSHISTORY " 
				+ "WHERE CND_ID = " + _database.BuildParameterName("pCandidateID") + " AND CND_SEQUENCENO = " + _schema.SequenceNo);
			_database.AddInParameter(_command, "pCandidateID", DbType.String, _schema.CandidateID);

			return _database.ExecuteNonQuery(_command);
		}

		/// <summary>
		/// Selects a candidate status history record.
		/// </summary>
		/// <remarks>
		/// 	Creates a new instance of the Database object.
		///		Performs a select, filtering on the candidate ID and 
		///		sequence number of the schema passed in.
		/// </remarks>
		public IEnvelope SelectByID(IEnvelope _envelope)
		{
			CandidateStatusHistorySchema _schema =(CandidateStatusHistorySchema)_envelope.GetMaster();
			Database _database = DatabaseFactory.CreateDatabase();

			DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = " 
				+ _database.BuildParameterName("pCandidateID") + " AND CND_SEQUENCENO = " + _schema.SequenceNo);
			_database.AddInParameter(_command, "pCandidateID", DbType.String, _schema.CandidateID);

			// The DataSet holds at most the rows with this candidate and sequence number, and is
			// empty when none match.
			DataSet _dataSet	= _database.ExecuteDataSet(_command);
			IEnvelope _envelope1 = new Envelope();
			_envelope1.SetMaster(_dataSet);
			return _envelope1;
		}

		/// <summary>
		/// Selects the status history of a candidate.
		/// </summary>
		/// <remarks>
		/// 	Creates a new instance of the Database object.
		///		The ID is a unique identifier, which is a string.
		///		Performs a select, with filtering on the 
		///		unique ID which is passed in as a parameter.
		/// </remarks>
		public IEnvelope SelectCandidateHistoryByCandidateID(string _id)
		{
			Database _database	= DatabaseFactory.CreateDatabase();
			string _sql	= "SELECT * FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = " + _database.BuildParameterName("pCandidateID");
			DbCommand _command = _database.GetSqlStringCommand(_sql);
			_database.AddInParameter(_command, "pCandidateID", DbType.String, _id);
			DataSet _dataSet	= _database.ExecuteDataSet(_command);
			IEnvelope _envelope = new Envelope();
			_envelope.SetMaster(_dataSet);
			return _envelope;
		}

		/// <summary>
		/// Select all rows. 
		/// </summary>
		/// <returns> This method returns an envelope holding a DataSet of all history rows.</returns>
		/// <remarks>
		/// Creates a new instance of the Database object.
		/// Performs a Select on the RECT_CANDIDATESTATUSHISTORY table with no filtering and get all the records.
		/// </remarks>
		public IEnvelope SelectAll(RecordStatus _status)
		{
			Database _database = DatabaseFactory.CreateDatabase();
			// The status argument is not used; every row of every candidate is returned.
			DataSet _dataSet	= _database.ExecuteDataSet(CommandType.Text,
				"SELECT * FROM RECT_CANDIDATESTATUSHISTORY");
			IEnvelope _envelope = new Envelope();
			_envelope.SetMaster(_dataSet);
			return _envelope;
		}
		#endregion

		#region Methods  
		/// <summary>
		/// Returns the same rows as SelectCandidateHistoryByCandidateID.
		/// </summary>
		public IEnvelope GetALLCandidateStatusHistory(string CNDID)
		{
			Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("Select * FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = " + _database.BuildParameterName("pCandidateID"));
            _database.AddInParameter(_command, "pCandidateID", DbType.String, CNDID);
            DataSet _dataSet = _database.ExecuteDataSet(_command);
			IEnvelope _envelope = new Envelope();
			_envelope.SetMaster(_dataSet);
			return _envelope;
		}
        
        /// <summary>
        /// Gives the next sequence number for a candidate, to be used as SequenceNo in Create.
        /// </summary>
        public int GetMaxCandidateHistoryID(string CNDID)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // MAX over no rows gives NULL, so a candidate with no history yields DBNull and the
            // method returns 1; with sequence numbers 1 to 3 stored it returns 4.
            DbCommand _command = _database.GetSqlStringCommand("SELECT MAX(CND_SEQUENCENO) + 1 AS CND_SEQUENCENO FROM RECT_CANDIDATESTATUSHISTORY WHERE CND_ID = " + _database.BuildParameterName("pCandidateID"));
            _database.AddInParameter(_command, "pCandidateID", DbType.String, CNDID);
            object _result = _database.ExecuteScalar(_command);
            if (_result != DBNull.Value)
                return Convert.ToInt32(_result);
            else 
                return 1;
        }
		#endregion
	}
}
