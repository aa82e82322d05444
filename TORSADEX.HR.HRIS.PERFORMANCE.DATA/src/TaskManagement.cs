/*
 * Reads task records for employees, joining each task to its employee and to the client, product,
 * project and working-mode lookup tables. The left outer joins keep tasks that lack any of those
 * references, with the titles coming back empty. Each query method creates a database object from
 * the default configuration and builds a parameterized SQL string command. It runs the command
 * into a DataSet and wraps that DataSet as the master of a new Envelope. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;


namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{ 
    class TaskManagement :IDBTaskManagement
    {
        #region Read

        #region ICRUDOperations Members

        public int Activate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Update(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Delete(TORSADEX.HR.HRIS.CORE.IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            return null;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            return null;
        }

        #endregion

        #region IDBTaskManagement Members

        public TORSADEX.HR.HRIS.CORE.IEnvelope SelectTaskbyCriteria(string _cri)
        {

            // The SQL text returned for the first and last name columns is spliced in as the
            // EMPFULLNAME column. The IN list is left open here and closed once the parameter
            // placeholders are known.
            string sqlcommand = @"SELECT TASKM.TS_ID, TASKM.EMP_ID , " + GlobalVariableClass.EmployeeFullname("EMP.EMP_FIRSTNAME", "EMP.EMP_LASTNAME") + @" EMPFULLNAME ,
                            TASKM.TS_ACTIVITY,TASKM.TS_TASK,
                            TASKM.TS_START_DATE,TASKM.TS_DURATION,TASKM.TS_COMMENT,CLI.CLI_TITLE,
                            PROD.TPD_TITLE,PROJ.TPR_TITLE,WRM.WRK_TITLE
                            FROM PRFM_TASKMANAGEMENT TASKM
                            INNER JOIN SETUP_EMPLOYEE EMP ON TASKM.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SETUP_CLIENT CLI ON TASKM.CLI_ID=CLI.CLI_ID
                            LEFT OUTER JOIN SETUP_TASKPRODUCT PROD ON TASKM.TPD_ID=PROD.TPD_ID
                            LEFT OUTER JOIN SETUP_TASKPROJECT PROJ ON TASKM.TPR_ID=PROJ.TPR_ID
                            LEFT OUTER JOIN SETUP_WORKING_MODE WRM ON TASKM.WRK_ID=WRM.WRK_ID                            
                            
                             WHERE TASKM.EMP_ID in (";

            Database db = DatabaseFactory.CreateDatabase();

            // A null criteria is treated as empty, which yields one empty id and so one parameter
            // bound to an empty string. For example, "'12', 34" splits into "'12'" and " 34".
            string[] _ids = (_cri ?? string.Empty).Split(',');
            string[] _paramNames = new string[_ids.Length];
            for (int i = 0; i < _ids.Length; i++)
            {
                // Each id gets its own numbered placeholder, EMP_ID0, EMP_ID1 and so on, carrying
                // the provider's parameter prefix. The id values are never concatenated into the
                // SQL.
                _paramNames[i] = db.BuildParameterName("EMP_ID" + i);
            }
            sqlcommand += string.Join(",", _paramNames) + ")";

            DbCommand dbCommand = db.GetSqlStringCommand(sqlcommand);
            for (int i = 0; i < _ids.Length; i++)
            {
                // Surrounding spaces are trimmed and then single quotes, so "'12', 34" binds "12"
                // and "34". Duplicate ids only repeat entries in the IN list and return no extra
                // rows.
                db.AddInParameter(dbCommand, "EMP_ID" + i, DbType.String, _ids[i].Trim().Trim('\''));
            }

            DataSet dsResult = db.ExecuteDataSet(dbCommand);


            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(dsResult);

            return _envelope;

        }

        public IEnvelope GetTaskbyCriteria(string _cri)
        {
            Database db = DatabaseFactory.CreateDatabase();

            // This query matches exactly one employee id. Unlike the list query, it returns the
            // employee code and the separate first and last name columns instead of a combined
            // full name.
            string sqlcommand = @"SELECT TASKM.TS_ID,TASKM.EMP_ID,EMP.EMP_CODE,EMP.EMP_FIRSTNAME,
                            EMP.EMP_LASTNAME,TASKM.TS_ACTIVITY,TASKM.TS_TASK,
                            TASKM.TS_START_DATE,TASKM.TS_DURATION,TASKM.TS_COMMENT,CLI.CLI_TITLE,
                            PROD.TPD_TITLE,PROJ.TPR_TITLE,WRM.WRK_TITLE
                            FROM PRFM_TASKMANAGEMENT TASKM
                            INNER JOIN SETUP_EMPLOYEE EMP ON TASKM.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SETUP_CLIENT CLI ON TASKM.CLI_ID=CLI.CLI_ID
                            LEFT OUTER JOIN SETUP_TASKPRODUCT PROD ON TASKM.TPD_ID=PROD.TPD_ID
                            LEFT OUTER JOIN SETUP_TASKPROJECT PROJ ON TASKM.TPR_ID=PROJ.TPR_ID
                            LEFT OUTER JOIN SETUP_WORKING_MODE WRM ON TASKM.WRK_ID=WRM.WRK_ID                            
                            WHERE TASKM.EMP_ID= " + db.BuildParameterName("EMP_ID");

            DbCommand dbCommand = db.GetSqlStringCommand(sqlcommand);
            // The criteria is bound as given, with no splitting or trimming, so "12, 34" is
            // compared as one literal string.
            db.AddInParameter(dbCommand, "EMP_ID", DbType.String, _cri);

            DataSet dsResult = db.ExecuteDataSet(dbCommand);


            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(dsResult);

            return _envelope;
        }



    #endregion

     #endregion
    }
}
