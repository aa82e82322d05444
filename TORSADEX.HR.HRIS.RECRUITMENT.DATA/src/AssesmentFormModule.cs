/*
 * Reads and writes rows of RECT_ASSESSMENTFORMMODULE, which pair an assessment form ID with a
 * module ID. Each method opens the default configured database through DatabaseFactory and builds
 * a text command. The form ID is bound as a named string parameter, while the module ID is written
 * straight into the SQL. Writes return the affected row count, and reads wrap the DataSet as the
 * master of a new Envelope.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
	/// <summary> 
	///		Class that implements the <c>IDBAssesmentFormModule</c>
	/// </summary>
	internal partial class AssesmentFormModule: IDBAssesmentFormModule        
	{
	    /// <summary>
	    /// Status changes are not offered for this table, so both Activate and Deactivate throw
	    /// NotSupportedException.
	    /// </summary>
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
		/// Expects an AssesmentFormModuleSchema as the envelope master. The INSERT names no
		/// columns, so the values go in table column order: form ID first, then module ID.
		/// </summary>
		public int Create(IEnvelope _envelope)
		{
			AssesmentFormModuleSchema _schema = (AssesmentFormModuleSchema)_envelope.GetMaster();
			Database _database = DatabaseFactory.CreateDatabase();

			string _sql = "INSERT INTO RECT_ASSESSMENTFORMMODULE VALUES (";
			_sql += " " + _database.BuildParameterName("pAssesmentFormID") + ","; 			
			_sql += _schema.ModuleID + ")" ; 			

			DbCommand _command = _database.GetSqlStringCommand(_sql);
			_database.AddInParameter(_command, "pAssesmentFormID", DbType.String, _schema.AssesmentFormID);
			return _database.ExecuteNonQuery(_command);
		}

		/// <summary>
		/// The WHERE clause matches the schema's form ID and module ID, and the SET clause writes
		/// those same values back, so 0 is returned when no row has that pair.
		/// </summary>
		public int Update(IEnvelope _envelope)
		{
			AssesmentFormModuleSchema _schema = (AssesmentFormModuleSchema)_envelope.GetMaster();
			Database _database = DatabaseFactory.CreateDatabase();

			string _sql ="UPDATE RECT_ASSESSMENTFORMMODULE SET ";
			_sql += " ASF_ID = " + _database.BuildParameterName("pAssesmentFormID") + ",";
			_sql += " MODULE_ID = " + _schema.ModuleID;
			_sql += " WHERE ASF_ID = " + _database.BuildParameterName("pKeyAssesmentFormID"); 
			_sql += " AND MODULE_ID = " + _schema.ModuleID;

			DbCommand _command = _database.GetSqlStringCommand(_sql);
			_database.AddInParameter(_command, "pAssesmentFormID", DbType.String, _schema.AssesmentFormID);
			_database.AddInParameter(_command, "pKeyAssesmentFormID", DbType.String, _schema.AssesmentFormID);
			return _database.ExecuteNonQuery(_command);
		}

		/// <summary>
		/// Unlike Create, the envelope master here is the form ID string itself, and every module
		/// row of that form is removed.
		/// </summary>
		public int Delete(IEnvelope _envelope)
		{
			string _schema = (string)_envelope.GetMaster();
			Database _database = DatabaseFactory.CreateDatabase();

			DbCommand _command = _database.GetSqlStringCommand("DELETE FROM RECT_ASSESSMENTFORMMODULE " 
				+ "WHERE ASF_ID = " + _database.BuildParameterName("pAssesmentFormID"));
			_database.AddInParameter(_command, "pAssesmentFormID", DbType.String, _schema);
			return _database.ExecuteNonQuery(_command);
		}

		/// <summary>
		/// Also takes the form ID string as the master and returns all module rows of that form.
		/// </summary>
		public IEnvelope SelectByID(IEnvelope _envelope)
		{
			string id =(string)_envelope.GetMaster();
			Database _database = DatabaseFactory.CreateDatabase();

			DbCommand _command = _database.GetSqlStringCommand(
				"SELECT * FROM RECT_ASSESSMENTFORMMODULE WHERE ASF_ID = " + _database.BuildParameterName("pAssesmentFormID"));
			_database.AddInParameter(_command, "pAssesmentFormID", DbType.String, id);
			DataSet dataSet	= _database.ExecuteDataSet(_command);
			IEnvelope _envelope1 = new Envelope();
			_envelope1.SetMaster(dataSet);
			return _envelope1;
		}

		/// <summary>
		/// Returns every row of the table unfiltered, wrapped the same way as the result of
		/// SelectByID.
		/// </summary>
		public IEnvelope SelectAll(RecordStatus _status)
		{
			Database _database = DatabaseFactory.CreateDatabase();
			DataSet dataSet	= _database.ExecuteDataSet(CommandType.Text,
				"SELECT * FROM RECT_ASSESSMENTFORMMODULE");
			IEnvelope _envelope = new Envelope();
			_envelope.SetMaster(dataSet);
			return _envelope;
		}
		#endregion
	}
}
