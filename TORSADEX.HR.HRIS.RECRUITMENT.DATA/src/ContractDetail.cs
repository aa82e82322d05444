/*
 * Stores and reads contract rows in RECT_CONTRACT_DETAIL. Update and SelectMaxSerialNumber locate
 * rows by employee ID and contract period (CLP_ID), and Update also uses the serial number. Each
 * method opens the default configured database through DatabaseFactory and assembles SQL text.
 * String IDs are bound as named string parameters, while numeric fields, formatted dates and the
 * current company ID are written straight into the text. Writes return the affected row count, and
 * reads return a DataSet wrapped as the master of a new Envelope.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using System.Data.OracleClient;

namespace TORSADEX.HR.HRIS.RECRUITMENT.DATA
{
	/// <summary> 
	///		Class that implements the <c>IDBContractDetail</c>
	/// </summary>
	internal partial class ContractDetail : IDBContractDetail 
	{
	    /// <summary>
	    /// Status changes are not supported for contracts, so Activate and Deactivate both throw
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
		/// Expects a ContractDetailSchema as the envelope master and inserts one row of 30 columns.
		/// The VALUES list must stay position-for-position with the column list, so adding or
		/// moving a column means editing both, plus an AddInParameter call for any new named
		/// placeholder.
		/// </summary>
		public int Create(IEnvelope envelope)
		{
			Database database = DatabaseFactory.CreateDatabase();
			ContractDetailSchema schema = (ContractDetailSchema)envelope.GetMaster();

			StringBuilder sb = new StringBuilder();
			sb.Append("INSERT INTO RECT_CONTRACT_DETAIL (EMP_ID,EMP_CODE,CLP_ID,CNT_SERIALNO,CNT_DATEFROM,CNT_DATEPROPOSEDUPTO,");
			sb.Append("CNT_DATEDDESIGNATION,CNT_PFJOINDATE,CNT_BFJOINDATE,CNT_MEDICALDATE,CNT_TYPE,DSG_ID,DPT_ID,");
			sb.Append("LOC_ID,GRD_ID,CPY_ID,EMT_ID,PF_ID,PEN_ID,CNT_SALARYCHANGE,SHT_ID,SEC_ID,CNT_BFGROUP,SLG_ID,CNT_GROSS,");
			sb.Append("CNT_MEMDICALMEMBER,CNT_PFMEMBER,CNT_BFMEMBER,MED_ID,CNT_SSTEP) VALUES (");
            sb.Append(database.BuildParameterName("pEmployeeID") + ",");
            sb.Append(database.BuildParameterName("pEmployeeCode") + ",");
			sb.Append(schema.Period + ",");
			sb.Append(schema.SerialNo + ",");

			// Any of these six dates still at its default DateTime value, which formats as
			// 01/01/0001, is written as SQL NULL. Otherwise GlobalVariableClass.SetDateFormat
			// turns it into a date expression for this database, so an unset MedicalDate alone
			// yields NULL in CNT_MEDICALDATE.
			sb.Append(schema.DateFrom.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.DateFrom, database) + ",");
			sb.Append(schema.DateProposedUpto.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.DateProposedUpto, database) + ",");
			sb.Append(schema.DatedDesignation.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.DatedDesignation, database) + ",");
			sb.Append(schema.PFJoinDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.PFJoinDate, database) + ",");
			sb.Append(schema.BFJoinDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.BFJoinDate, database) + ",");
			sb.Append(schema.MedicalDate.ToString("MM/dd/yyyy") == "01/01/0001" ? "NULL," : GlobalVariableClass.SetDateFormat(schema.MedicalDate, database) + ",");
			
			
			sb.Append(database.BuildParameterName("pContractType") + ",");
            sb.Append(database.BuildParameterName("pDesignationID") + ",");
            sb.Append(database.BuildParameterName("pDepartmentID") + ",");
            sb.Append(database.BuildParameterName("pLocationID") + ",");
			sb.Append(database.BuildParameterName("pEmpGradeID") + ",");
			// CPY_ID comes from Utilities.GetCurrentCompanyID rather than from the schema, so the
			// row carries whichever company is current at insert time.
			sb.Append(Utilities.GetCurrentCompanyID() + ",");
			sb.Append(database.BuildParameterName("pEmployeeTypeID") + ",");
			sb.Append(database.BuildParameterName("pProvidantFundID") + ",");
			sb.Append(database.BuildParameterName("pPensionID") + ",");
			// The salary change, gross salary, the three membership flags and the salary step are
			// appended as their raw string forms, so each must render as a valid SQL literal for
			// the target database.
			sb.Append(" " + schema.ContractSalarayChange + ",");

			sb.Append(database.BuildParameterName("pShiftID") + ",");
            sb.Append(database.BuildParameterName("pSectionID") + ",");
            sb.Append(database.BuildParameterName("pBFGroupID") + ",");
            sb.Append(database.BuildParameterName("pSalaryGroupID") + ",");
			sb.Append(schema.GrossSalary + ",");

			sb.Append(schema.MedicalMember + ",");
			sb.Append(schema.PFMember + ",");
			sb.Append(schema.BFMember + ",");
            sb.Append(database.BuildParameterName("pMedicalGroupId") + ",");
			sb.Append(schema.EmpSalaryStep + ")");

			// Every placeholder built above gets a string parameter below, and each name passed to
			// AddInParameter must match the one given to BuildParameterName.
			DbCommand command = database.GetSqlStringCommand(sb.ToString());
			database.AddInParameter(command, "pEmployeeID", DbType.String, schema.EmployeeID);
			database.AddInParameter(command, "pEmployeeCode", DbType.String, schema.EmployeeCode);
			database.AddInParameter(command, "pContractType", DbType.String, schema.ContractType);
			database.AddInParameter(command, "pDesignationID", DbType.String, schema.DesignationID);
			database.AddInParameter(command, "pDepartmentID", DbType.String, schema.DepartmentID);
			database.AddInParameter(command, "pLocationID", DbType.String, schema.LocationID);
			database.AddInParameter(command, "pEmpGradeID", DbType.String, schema.EmpGradeID);
			database.AddInParameter(command, "pEmployeeTypeID", DbType.String, schema.EmployeeTypeID);
			database.AddInParameter(command, "pProvidantFundID", DbType.String, schema.ProvidantFundID);
			database.AddInParameter(command, "pPensionID", DbType.String, schema.PensionID);
			database.AddInParameter(command, "pShiftID", DbType.String, schema.ShiftID);
			database.AddInParameter(command, "pSectionID", DbType.String, schema.SectionID);
			database.AddInParameter(command, "pBFGroupID", DbType.String, schema.BFGroupID);
			database.AddInParameter(command, "pSalaryGroupID", DbType.String, schema.SalaryGroupID);
			database.AddInParameter(command, "pMedicalGroupId", DbType.String, schema.MedicalGroupId);

			return database.ExecuteNonQuery(command);
		}

		/// <summary>
		/// Rewrites the eight organisational IDs and the start date of one contract, found by
		/// employee ID, period and serial number. Other columns, such as the remaining dates,
		/// salary and membership fields, are left unchanged.
		/// </summary>
		public int Update(IEnvelope envelope)
		{
			Database database  = DatabaseFactory.CreateDatabase();
			ContractDetailSchema schema = (ContractDetailSchema)envelope.GetMaster();
			StringBuilder sb = new StringBuilder();
			sb.Append("UPDATE RECT_CONTRACT_DETAIL SET " );
            sb.Append(" DSG_ID = " + database.BuildParameterName("pDesignationID") + ",");
            sb.Append(" DPT_ID = " + database.BuildParameterName("pDepartmentID") + ",");
            sb.Append(" LOC_ID = " + database.BuildParameterName("pLocationID") + ",");
            sb.Append(" GRD_ID = " + database.BuildParameterName("pEmpGradeID") + ",");
            sb.Append(" EMT_ID = " + database.BuildParameterName("pEmployeeTypeID") + ",");
            sb.Append(" SHT_ID = " + database.BuildParameterName("pShiftID") + ",");
            sb.Append(" SEC_ID = " + database.BuildParameterName("pSectionID") + ",");
            sb.Append(" SLG_ID = " + database.BuildParameterName("pSalaryGroupID") + ",");
			// Unlike Create, DateFrom is not checked for the default value here, so it always goes
			// through SetDateFormat.
			sb.Append(" CNT_DATEFROM = " + GlobalVariableClass.SetDateFormat(schema.DateFrom,database) );
			// The period and serial number are written into the text, while the employee ID is
			// bound. If no contract matches all three, nothing changes and 0 is returned.
			sb.Append(" WHERE EMP_ID =" + database.BuildParameterName("pEmployeeID") + " AND CLP_ID=" + schema.Period +" AND CNT_SERIALNO=" + schema.SerialNo );

			DbCommand command = database.GetSqlStringCommand(sb.ToString());
			database.AddInParameter(command, "pDesignationID", DbType.String, schema.DesignationID);
			database.AddInParameter(command, "pDepartmentID", DbType.String, schema.DepartmentID);
			database.AddInParameter(command, "pLocationID", DbType.String, schema.LocationID);
			database.AddInParameter(command, "pEmpGradeID", DbType.String, schema.EmpGradeID);
			database.AddInParameter(command, "pEmployeeTypeID", DbType.String, schema.EmployeeTypeID);
			database.AddInParameter(command, "pShiftID", DbType.String, schema.ShiftID);
			database.AddInParameter(command, "pSectionID", DbType.String, schema.SectionID);
			database.AddInParameter(command, "pSalaryGroupID", DbType.String, schema.SalaryGroupID);
			database.AddInParameter(command, "pEmployeeID", DbType.String, schema.EmployeeID);

			return database.ExecuteNonQuery(command);
		}

		/// <summary>
		/// Removes every contract row of the employee across all periods and serial numbers; only
		/// EmployeeID is read from the schema.
		/// </summary>
		public int Delete(IEnvelope envelope)
		{
			ContractDetailSchema schema = (ContractDetailSchema)envelope.GetMaster();
			Database database = DatabaseFactory.CreateDatabase();
			DbCommand command = database.GetSqlStringCommand("DELETE FROM RECT_CONTRACT_DETAIL WHERE EMP_ID = " + database.BuildParameterName("pEmployeeID"));
			database.AddInParameter(command, "pEmployeeID", DbType.String, schema.EmployeeID);
			return database.ExecuteNonQuery(command);
		}

		/// <summary>
		/// Takes the employee ID string as the envelope master, not a schema, and returns all of
		/// that employee's contract rows.
		/// </summary>
		public IEnvelope SelectByID(IEnvelope envelope)
		{
			string id = (string)envelope.GetMaster();
			Database database = DatabaseFactory.CreateDatabase();

			DbCommand command = database.GetSqlStringCommand(
				"SELECT * FROM RECT_CONTRACT_DETAIL WHERE EMP_ID = " + database.BuildParameterName("pEmployeeID"));
			database.AddInParameter(command, "pEmployeeID", DbType.String, id);
			DataSet dataSet	= database.ExecuteDataSet(command);
			IEnvelope returnEnvelope = new Envelope();
			returnEnvelope.SetMaster(dataSet);
			return returnEnvelope;
		}

		/// <summary>
		/// Returns every contract row without a filter, wrapped the same way as the result of
		/// SelectByID.
		/// </summary>
		public IEnvelope SelectAll(RecordStatus _status)
		{
			Database database = DatabaseFactory.CreateDatabase();
			DataSet dataSet	= database.ExecuteDataSet(CommandType.Text,
				"SELECT * FROM RECT_CONTRACT_DETAIL");
			IEnvelope returnEnvelope = new Envelope();
			returnEnvelope.SetMaster(dataSet);
			return returnEnvelope;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns the highest CNT_SERIALNO the employee has in the given period. For example, rows
		/// with serials 1, 2 and 4 give 4.
		/// </summary>
		public int SelectMaxSerialNumber(string _empId, int _periodId)
		{
			Database database = DatabaseFactory.CreateDatabase();

			string sqlCommand = string.Empty;
			sqlCommand = "SELECT MAX(CNT_SERIALNO)AS MAXSERIALNUMBER " +
				"FROM RECT_CONTRACT_DETAIL " +
				"WHERE EMP_ID=" + database.BuildParameterName("pEmployeeID") + " " +
				"AND CLP_ID=" + _periodId + "";

			DbCommand command = database.GetSqlStringCommand(sqlCommand);
			database.AddInParameter(command, "pEmployeeID", DbType.String, _empId);
			object objReturn = database.ExecuteScalar(command);

			// MAX over no matching rows yields NULL, which arrives as DBNull. That case returns 0,
			// so an employee with no contract in the period reads as serial 0.
			if (objReturn != System.DBNull.Value)
				return Convert.ToInt32(objReturn);
			else
				return 0;
		}
		#endregion
	}
}
