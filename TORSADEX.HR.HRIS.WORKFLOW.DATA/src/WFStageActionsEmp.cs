/*
 * Maintains the employees who may act at a workflow stage, stored in SETUP_WF_STAGEACTIONSEMP as
 * pairs of stage id (WSG_ID) and employee id. Each method opens a Database through the DF alias of
 * DatabaseFactory. It binds the ids as @-named string parameters after ToParameterValue has turned
 * null into an empty string. It returns either the affected row count or an Envelope whose master
 * is the resulting DataSet. Queries are keyed on the stage id, and two of them join SETUP_EMPLOYEE
 * to add a display name built by GlobalVariableClass.EmployeeFullname. No state is held between
 * calls.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DF = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
 
namespace TORSADEX.HR.HRIS.WORKFLOW.DATA
{
    internal class WFStageActionsEmp : TORSADEX.HR.HRIS.WORKFLOW.CORE.IDBWFStageActionsEmp
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate and Deactivate always throw NotSupportedException.
        /// </summary>
        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Links one employee to one stage and returns the affected count. The company id from
        /// Utilities.GetCurrentCompanyID() is written straight into the statement text and closes
        /// the VALUES list, so it must stay in the CPY_ID position.
        /// </summary>
        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema)_envelope.GetMaster();

            StringBuilder _sb = new StringBuilder();
            _sb.Append("INSERT INTO SETUP_WF_STAGEACTIONSEMP(WSG_ID, EMP_ID, CPY_ID) VALUES (");
            _sb.Append(" @WSG_ID,");
            _sb.Append(" @EMP_ID,");
            _sb.Append(TORSADEX.HR.HRIS.CORE.Utilities.GetCurrentCompanyID() + ")");

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand(_sb.ToString());
            _db.AddInParameter(_cmd, "@WSG_ID", DbType.String, ToParameterValue(_schema.WFStageID));
            _db.AddInParameter(_cmd, "@EMP_ID", DbType.String, ToParameterValue(_schema.EmployeeID));
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Matches the row on both stage and employee and returns the affected count, which is 0
        /// when that pair is not linked.
        /// </summary>
        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema)_envelope.GetMaster();

            StringBuilder _sb = new StringBuilder();
            _sb.Append("UPDATE SETUP_WF_STAGEACTIONSEMP SET ");
            _sb.Append(" EMP_ID = @EMP_ID");
            _sb.Append(" WHERE WSG_ID = @WSG_ID AND EMP_ID = @EMP_ID");

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand(_sb.ToString());
            _db.AddInParameter(_cmd, "@EMP_ID", DbType.String, ToParameterValue(_schema.EmployeeID));
            _db.AddInParameter(_cmd, "@WSG_ID", DbType.String, ToParameterValue(_schema.WFStageID));
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Removes every employee linked to the stage in one statement, so a stage's list can be
        /// rebuilt by calling Delete and then Create once for each employee.
        /// </summary>
        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("DELETE FROM SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID = @WSG_ID");
            _db.AddInParameter(_cmd, "@WSG_ID", DbType.String, ToParameterValue(_schema.WFStageID));
            return _db.ExecuteNonQuery(_cmd);
        }

        /// <summary>
        /// Returns the raw link rows of one stage; the DataSet's table is empty when the stage has
        /// no employees.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand("SELECT * FROM SETUP_WF_STAGEACTIONSEMP WHERE WSG_ID = @WSG_ID");
            _db.AddInParameter(_cmd, "@WSG_ID", DbType.String, ToParameterValue(_schema.WFStageID));
            DataSet _ds = _db.ExecuteDataSet(_cmd);
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);

            return _result;
        }



        /// <summary>
        /// Returns each employee of the stage with the EmployeeFullname expression aliased as
        /// EMP_FIRSTNAME, so readers of that column get the composed name rather than the stored
        /// first name. The inner join drops link rows whose employee is missing from
        /// SETUP_EMPLOYEE.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectEmpByID(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema _schema = (TORSADEX.HR.HRIS.WORKFLOW.CORE.WFStageActionEmpSchema)_envelope.GetMaster();

            Database _db = DF.CreateDatabase();
            string _sql =@"SELECT EMP.EMP_ID,SE.WSG_ID,"+TORSADEX.HR.HRIS.CORE.GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME","EMP.EMP_LASTNAME","EMP.EMP_CODE")+@" EMP_FIRSTNAME FROM SETUP_WF_STAGEACTIONSEMP SE
                            INNER JOIN SETUP_EMPLOYEE EMP ON SE.EMP_ID=EMP.EMP_ID
                            WHERE SE.WSG_ID = @WSG_ID";
            DbCommand _cmd = _db.GetSqlStringCommand(_sql);
            _db.AddInParameter(_cmd, "@WSG_ID", DbType.String, ToParameterValue(_schema.WFStageID));
            DataSet _ds = _db.ExecuteDataSet(_cmd);

            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);

            return _result;
        }

        /// <summary>
        /// Returns every link row of every stage and company; the status argument does not filter.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectAll(TORSADEX.HR.HRIS.CORE.RecordStatus _status)
        {
            Database _db = DF.CreateDatabase();
            DataSet _ds = _db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_WF_STAGEACTIONSEMP");
            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(_ds);

            return _result;
        }

        #endregion

        /// <summary>
        /// Takes the stage id directly rather than an envelope. It returns contact columns plus
        /// EMPFULLNAME for the stage's employees whose EMP_DATELEAVE is NULL, an empty string or
        /// the GlobalVariableClass.DefaultNullDate value inlined into the SQL.
        /// </summary>
        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectWFSpecificEmployees(string _wsg_ID)
        {
            Database _db = DF.CreateDatabase();
            DbCommand _cmd = _db.GetSqlStringCommand(@"SELECT emp.USER_ID,emp.EMP_FIRSTNAME,emp.EMP_LASTNAME,emp.EMP_EMAIL,emp.EMP_ID,
                                                    "+TORSADEX.HR.HRIS.CORE.GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME","EMP.EMP_LASTNAME","EMP.EMP_CODE")+@" AS EMPFULLNAME
                                                   FROM SETUP_WF_STAGEACTIONSEMP WFemp
                                                    INNER JOIN SETUP_EMPLOYEE emp
                                                    ON emp.EMP_ID = WFemp.EMP_ID WHERE WFemp.WSG_ID = @WSG_ID
                                                    AND (emp.EMP_DATELEAVE IS NULL OR emp.EMP_DATELEAVE='' OR emp.EMP_DATELEAVE = "+TORSADEX.HR.HRIS.CORE.GlobalVariableClass.DefaultNullDate+")");
            _db.AddInParameter(_cmd, "@WSG_ID", DbType.String, ToParameterValue(_wsg_ID));
            DataSet ds = _db.ExecuteDataSet(_cmd);

            TORSADEX.HR.HRIS.CORE.IEnvelope _result = new TORSADEX.HR.HRIS.CORE.Envelope();
            _result.SetMaster(ds);

            return _result;
        }

        /// <summary>
        /// Turns null into an empty string and anything else into its ToString text, so no bound
        /// parameter is sent as DBNull. For example, a null WFStageID makes SelectByID search for
        /// WSG_ID = ''.
        /// </summary>
        private static string ToParameterValue(object _value)
        {
            return _value == null ? string.Empty : _value.ToString();
        }
    }
}
