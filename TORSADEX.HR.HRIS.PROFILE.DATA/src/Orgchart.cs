/*
 * Runs org chart writes and reads against the default Enterprise Library database by executing SQL
 * text carried on an OrgChartSchema, which is taken as the master of the incoming envelope. Create
 * and Delete each run exactly one of several prepared statements, picked by a fixed priority over
 * which properties are non-null, and return that statement's row count. Update runs two statements
 * back to back. The select methods wrap a DataSet as the master of a new Envelope. Every call
 * builds its own Database from DatabaseFactory, so no connection or state is shared between calls.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.PROFILE.CORE;
using TORSADEX.HR.HRIS.PROFILE.CORE.SchemaClasses;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.PROFILE.DATA
{
    class Orgchart : IDBOrgChart
    {
        #region ICRUDOperations Members

        /// <summary>
        /// Activate, Deactivate, DeleteByID, SelectByID and SelectAll all throw
        /// NotImplementedException, so callers through the interface must avoid them.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
          throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
          throw new NotImplementedException();
        }

        /// <summary>
        /// The statement is picked in the order department, employee, JD parent, then JD child. For
        /// example, if QueryDepartment and QueryEmployee are both set, only the department
        /// statement runs and its count is returned.
        /// </summary>
        public int Create(IEnvelope _envelope)
        {
            var orgchart = (OrgChartSchema)_envelope.GetMaster();
            String sql = String.Empty;

            String queryDepartment = String.Empty;
            String queryEmployee = String.Empty;
            String queryJDParent = String.Empty;
            String queryJDChild = String.Empty;
            Int32 empRow = 0;

            queryDepartment = orgchart.QueryDepartment;
            queryEmployee = orgchart.QueryEmployee;
            queryJDParent = orgchart.Query_JDParent;
            queryJDChild = orgchart.Query_JDChild;

            // The test is for null only, so an empty string still counts as set and is passed on
            // for execution.
            if(queryDepartment != null)
            {
                //for department
                queryDepartment = orgchart.QueryDepartment;
                Database db = DatabaseFactory.CreateDatabase();
                empRow = db.ExecuteNonQuery(CommandType.Text, queryDepartment);
            }
            else if(queryEmployee != null)
            {
                //for employee
                queryEmployee = orgchart.QueryEmployee;
                Database db = DatabaseFactory.CreateDatabase();
                empRow = db.ExecuteNonQuery(CommandType.Text, queryEmployee);   
            }
            else if(queryJDParent != null)
            {
                //for JDHirarchy
                queryJDParent = orgchart.Query_JDParent;
                Database db = DatabaseFactory.CreateDatabase();
                empRow = db.ExecuteNonQuery(CommandType.Text, queryJDParent);
            }
            else
            {
                queryJDChild = orgchart.Query_JDChild;
                Database db = DatabaseFactory.CreateDatabase();
                empRow = db.ExecuteNonQuery(CommandType.Text, queryJDChild);
            }
            
            // This is the ExecuteNonQuery result: the number of affected rows, or -1 for
            // statements that are not inserts, updates or deletes.
            return empRow;
        }

        /// <summary>
        /// The statement that frees the employee's previous position always runs before the one
        /// that fills the new position.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
          var orgchart = (OrgChartSchema)_envelope.GetMaster();

          String queryEmpUpdate1 = orgchart.QueryEmployeeUpdate1;
          String queryEmpUpdate2 = orgchart.QueryEmployeeUpdate2;

            //update previous supposedly empty position
          Database dbEmpUpdate1 = DatabaseFactory.CreateDatabase();

            //update new position for employee
          Database dbEmpUpdate2 = DatabaseFactory.CreateDatabase();

          // Each statement uses its own Database object and no transaction is shown here. If the
          // second statement throws, the first has already been executed.
          int empUpdate1Row = dbEmpUpdate1.ExecuteNonQuery(CommandType.Text, queryEmpUpdate1);
          int empUpdate2Row = dbEmpUpdate2.ExecuteNonQuery(CommandType.Text, queryEmpUpdate2);
          
          // Only the first statement's row count is returned; the count from the second is
          // discarded.
          return empUpdate1Row;
        }

        public int Delete(IEnvelope _envelope)

        {
          var orgchart = (OrgChartSchema)_envelope.GetMaster();
          String sql = String.Empty;

          String queryEmpDelete = String.Empty;
          String queryJDDelete = String.Empty;
          String queryDeptDelete = String.Empty;
          Int32 empRow = 0;

          queryEmpDelete = orgchart.Query_EmpDelete;
          queryJDDelete = orgchart.Query_JDDelete;
          queryDeptDelete = orgchart.Query_DeptDelete;

          // The employee delete takes priority over the JD delete, and the department delete runs
          // when both of those are null.
          if (queryEmpDelete != null)
          {
            //for employee
            queryEmpDelete = orgchart.Query_EmpDelete;
            Database db = DatabaseFactory.CreateDatabase();
            empRow = db.ExecuteNonQuery(CommandType.Text, queryEmpDelete);
          }
          else if (queryJDDelete != null)
          {
            //for JDHirarchy
            queryJDDelete = orgchart.Query_JDDelete;
            Database db = DatabaseFactory.CreateDatabase();
            empRow = db.ExecuteNonQuery(CommandType.Text, queryJDDelete);
          }
          else
          {
            //for department
            queryDeptDelete = orgchart.Query_DeptDelete;
            Database db = DatabaseFactory.CreateDatabase();
            empRow = db.ExecuteNonQuery(CommandType.Text, queryDeptDelete);
          }

          return empRow;
        }

        public int DeleteByID(IEnvelope _envelope)
        {
          throw new NotImplementedException();
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
          throw new NotImplementedException();
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
          throw new NotImplementedException();
        }

    #endregion

        #region IDBOrgChart members
        /// <summary>
        /// The caller's SQL text is executed exactly as given. Every result set it returns becomes
        /// one table in the DataSet.
        /// </summary>
        public IEnvelope SelectChartRecords(string _sql)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DataSet ds = db.ExecuteDataSet(CommandType.Text, _sql);
            IEnvelope _envelope = new Envelope();
            _envelope.SetMaster(ds);
            return _envelope;
        }

        public IEnvelope SelectAllHierachyLevel(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // The incoming envelope is never read; the result holds each distinct JD_HIER_LEVEL
            // once, in ascending order.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT JD_HIER_LEVEL FROM JPFL_JD ORDER BY JD_HIER_LEVEL ASC");
            IEnvelope env = new Envelope();
            env.SetMaster(ds);
            return env;
        }
        #endregion
    }
}
