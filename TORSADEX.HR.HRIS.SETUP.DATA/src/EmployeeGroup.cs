/*
 * Reads and writes employee groups in SETUP_EMP_GROUP. For the membership queries it joins
 * SETUP_EMP_GROUP_DETAIL on EMPGRP_ID to reach the employees in each group. Every method opens the
 * default configured database, builds SQL text, binds values through the Enterprise Library data
 * block, and returns either the affected row count or a DataSet set as the master of a new
 * envelope. Groups with EMPGRP_ADMIN_TAG = 1 are the admin groups, and several queries narrow
 * those further by EMPGRP_GROUP_TYPE. The incoming master is an EmployeeGroupSchema for Create,
 * Update and DeleteEmpGPByID, and a plain ID string elsewhere.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    /// <summary>
    /// Holds no fields; each call creates its own Database and command.
    /// </summary>
    internal class EmployeeGroup : IDBEmployeeGroup
    {
        #region IDBRecord Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }
        #endregion
        #region ICRUDOperations Members
        /// <summary>
        /// Create Employee Group
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Create(IEnvelope _envelope)
        {
            EmployeeGroupSchema _schema = (EmployeeGroupSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // The insert has no column list, so the values are matched to the table's columns by
            // position. Their order here (ID, code, title, admin tag, group type, company) must
            // therefore be the table's column order.
            string _query = "INSERT INTO SETUP_EMP_GROUP VALUES (";
            _query += " " + _database.BuildParameterName("EMPGRP_ID") + ",";
            _query += " " + _database.BuildParameterName("EMPGRP_CODE") + ",";
            _query += " " + _database.BuildParameterName("EMPGRP_TITLE") + ",";
            // AdminGroupTag is written into the statement text in its string form rather than
            // bound; for a tag of 1 the text reads " 1,".
            _query += " " + _schema.AdminGroupTag + "," ;
            _query += " " + _database.BuildParameterName("EMPGRP_GROUP_TYPE") + "," ;
            // The company ID is taken from Utilities.GetCurrentCompanyID at call time, is also
            // written directly into the text, and closes the VALUES list.
            _query += "" + Utilities.GetCurrentCompanyID() + ")";

            DbCommand _command = _database.GetSqlStringCommand(_query);
            // The group ID and the group type are converted to strings before binding, because
            // every parameter here is declared DbType.String.
            _database.AddInParameter(_command, "EMPGRP_ID", DbType.String, Convert.ToString(_schema.EmpGroupID));
            _database.AddInParameter(_command, "EMPGRP_CODE", DbType.String, _schema.EmpGroupCode);
            _database.AddInParameter(_command, "EMPGRP_TITLE", DbType.String, _schema.EmpGroupTitle);
            _database.AddInParameter(_command, "EMPGRP_GROUP_TYPE", DbType.String, Convert.ToString(_schema.GroupType));
            return _database.ExecuteNonQuery(_command);
        }
        /// <summary>
        /// Update Employee Group
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Update(IEnvelope _envelope)
        {
            EmployeeGroupSchema _schema = (EmployeeGroupSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Changes the code, title, admin tag and group type of one group; the company column
            // keeps its value.
            string _query = "UPDATE SETUP_EMP_GROUP SET ";
            _query += " EMPGRP_CODE = " + _database.BuildParameterName("EMPGRP_CODE") + ",";
            _query += " EMPGRP_TITLE = " + _database.BuildParameterName("EMPGRP_TITLE") + "," ;
            // As in Create, the admin tag's string form becomes a literal in the SET list instead
            // of a parameter.
            _query += " EMPGRP_ADMIN_TAG = " + _schema.AdminGroupTag + "," ;
            _query += " EMPGRP_GROUP_TYPE = " + _database.BuildParameterName("EMPGRP_GROUP_TYPE") ;
            _query += " WHERE EMPGRP_ID = " + _database.BuildParameterName("EMPGRP_ID");

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "EMPGRP_CODE", DbType.String, _schema.EmpGroupCode);
            _database.AddInParameter(_command, "EMPGRP_TITLE", DbType.String, _schema.EmpGroupTitle);
            _database.AddInParameter(_command, "EMPGRP_GROUP_TYPE", DbType.String, Convert.ToString(_schema.GroupType));
            // The ID is bound last, matching the place of its placeholder at the end of the
            // statement.
            _database.AddInParameter(_command, "EMPGRP_ID", DbType.String, Convert.ToString(_schema.EmpGroupID));
            return _database.ExecuteNonQuery(_command);
        }
        /// <summary>
        /// Delete Employee Group
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int Delete(IEnvelope _envelope)
        {
            // Here the master is the group ID string. DeleteEmpGPByID takes the whole schema
            // instead, and both issue the same DELETE.
            string EmployeeGroup = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = " + _database.BuildParameterName("EMPGRP_ID"));
            // Only the SETUP_EMP_GROUP row is removed by this statement; SETUP_EMP_GROUP_DETAIL
            // rows for the group are not touched.
            _database.AddInParameter(_command, "EMPGRP_ID", DbType.String, EmployeeGroup.ToString());
            return _database.ExecuteNonQuery(_command);
        }
        /// <summary>
        /// Delete emp group by id
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
        public int DeleteEmpGPByID(IEnvelope _envelope)
        {
            EmployeeGroupSchema _Schema = (EmployeeGroupSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = " + _database.BuildParameterName("EMPGRP_ID"));
            _database.AddInParameter(_command, "EMPGRP_ID", DbType.String, Convert.ToString(_Schema.EmpGroupID));
            return _database.ExecuteNonQuery(_command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The master must be the ID string; a null master throws NullReferenceException when
            // _id.ToString() is called.
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_EMP_GROUP WHERE EMPGRP_ID = " + _database.BuildParameterName("EMPGRP_ID"));
            _database.AddInParameter(_command, "EMPGRP_ID", DbType.String, _id.ToString());
            DataSet _dataSet = _database.ExecuteDataSet(_command);
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Lists every group, ordered by title from A to Z.
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_GROUP ORDER BY EMPGRP_TITLE ASC");
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }

        public IEnvelope SelectByCriteria(IEnvelope _envelope)
        {
            string _Sqlstring = string.Empty;
            // The criteria is a ready-made SQL condition that is appended after WHERE as it
            // stands, so it may refer to the EMPG and EMPGD aliases.
            string _Criteria = (string)_envelope.GetMaster();

            // Only an exactly empty string takes the unfiltered branch; a null criteria takes the
            // joined branch.
            if (_Criteria != string.Empty)
            {
                // With a condition, groups are joined to their members, giving one distinct row
                // for each group and employee pair. Groups with no members never appear.
                _Sqlstring = @"SELECT distinct EMPG.EMPGRP_ID,EMPG.EMPGRP_CODE,EMPG.EMPGRP_TITLE,EMPGD.EMP_ID
                        FROM SETUP_EMP_GROUP EMPG
                        INNER JOIN SETUP_EMP_GROUP_DETAIL EMPGD ON EMPG.EMPGRP_ID=EMPGD.EMPGRP_ID 
                        WHERE " + _Criteria;
            }
            else
            {
                // Without a condition, every group is returned once, with no join and no EMP_ID
                // column, so the two branches return different column sets.
                _Sqlstring = @"SELECT EMPG.EMPGRP_ID,EMPG.EMPGRP_CODE,EMPG.EMPGRP_TITLE
                         FROM SETUP_EMP_GROUP EMPG";
            }

            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _Sqlstring);
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }

        public IEnvelope SelectEmpGroupByID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Returns one row per member of the group, carrying the columns of both the group row
            // and the detail row. A group with no members yields an empty table.
            string _query = @"SELECT * FROM SETUP_EMP_GROUP EMPG
                            INNER JOIN SETUP_EMP_GROUP_DETAIL EMPGD ON EMPG.EMPGRP_ID=EMPGD.EMPGRP_ID
                            WHERE EMPG.EMPGRP_ID = " + _database.BuildParameterName("EMPGRP_ID");
            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "EMPGRP_ID", DbType.String, _id.ToString());
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// Filter Employee For Grid View Employee
        /// </summary>
        /// <returns></returns>
        public IEnvelope FilterEmployee()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Lists each employee who belongs to at least one group, once, however many groups
            // they are in.
            string _query = @"SELECT DISTINCT (GRPD.EMP_ID)
                            FROM SETUP_EMP_GROUP EMPGP
                            INNER JOIN SETUP_EMP_GROUP_DETAIL GRPD ON EMPGP.EMPGRP_ID=GRPD.EMPGRP_ID";
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _query);
              
            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// FILTER EMPLOYEE FOR GRID VIEW EMPLOYEE BY ID
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public IEnvelope FilterEmployeeById(string _id)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Lists employees who are in some group other than the given one. An employee in both
            // group A and group B still appears when A is given, because the detail row for B
            // passes the filter.
            string _query = @"SELECT DISTINCT (GRPD.EMP_ID)
                            FROM SETUP_EMP_GROUP EMPGP
                            INNER JOIN SETUP_EMP_GROUP_DETAIL GRPD ON EMPGP.EMPGRP_ID=GRPD.EMPGRP_ID
                            WHERE EMPGP.EMPGRP_ID !=" + _database.BuildParameterName("EMPGRP_ID");
            DbCommand _command = _database.GetSqlStringCommand(_query);
            // A null ID is bound as an empty string rather than as null.
            _database.AddInParameter(_command, "EMPGRP_ID", DbType.String, _id ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// Get Admin EmpGrouop By Type
        /// </summary>
        /// <param name="_type"></param>
        /// <returns></returns>
        public IEnvelope CheckAdminGroup(string _type)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // Returns the admin groups (tag 1) of one group type, without their members. An empty
            // table means no admin group of that type exists.
            string _query = @"SELECT * 
                                FROM SETUP_EMP_GROUP GRP 
                                where GRP.EMPGRP_ADMIN_TAG=1 AND GRP.EMPGRP_GROUP_TYPE=" + _database.BuildParameterName("EMPGRP_GROUP_TYPE");
            DbCommand _command = _database.GetSqlStringCommand(_query);
            // A null type is bound as an empty string.
            _database.AddInParameter(_command, "EMPGRP_GROUP_TYPE", DbType.String, _type ?? string.Empty);
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// select Performance Admin
        /// </summary>
        /// <returns></returns>
        public IEnvelope PerformanceAdminGroup()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            // The group type 'Performance' is fixed in the text, and the join gives one row per
            // member of each admin Performance group.
            string _query = @"SELECT * 
                            FROM SETUP_EMP_GROUP grp 
                            INNER JOIN SETUP_EMP_GROUP_DETAIL grpdt on grp.EMPGRP_ID=grpdt.EMPGRP_ID
                            where grp.EMPGRP_ADMIN_TAG=1 AND grp.EMPGRP_GROUP_TYPE='Performance'";
            DataSet _dataSet = _database.ExecuteDataSet(CommandType.Text, _query);

            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }

        public IEnvelope CheckEmpIsGeneralAdminGroup(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Returns one row per matching membership; an empty table means the employee is in no
            // admin group of type 'General'.
            string _query = @"SELECT * 
                            FROM SETUP_EMP_GROUP grp 
                            INNER JOIN SETUP_EMP_GROUP_DETAIL grpdt on grp.EMPGRP_ID=grpdt.EMPGRP_ID
                            where grp.EMPGRP_ADMIN_TAG=1 AND grp.EMPGRP_GROUP_TYPE='General' AND grpdt.EMP_ID=" + _database.BuildParameterName("EMP_ID") + " ";
            DbCommand _command = _database.GetSqlStringCommand(_query);
            // A null master throws NullReferenceException here, before the query runs.
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _id.ToString());
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        /// <summary>
        /// Select EmpGroup Admin By EmployeeID
        /// </summary>
        /// <param name="_envelope"></param>
        /// <returns></returns>
         public IEnvelope SelectAdminGroupEmployeeByID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            // Unlike CheckEmpIsGeneralAdminGroup, this ignores the group type. It returns the ID
            // and tag of every admin group the employee is in, one row per membership.
            string _query = @"SELECT EG.EMPGRP_ID,EG.EMPGRP_ADMIN_TAG FROM SETUP_EMP_GROUP_DETAIL EGD
                              INNER JOIN SETUP_EMP_GROUP EG ON EG.EMPGRP_ID=EGD.EMPGRP_ID
                              WHERE EG.EMPGRP_ADMIN_TAG=1 AND EGD.EMP_ID=" + _database.BuildParameterName("EMP_ID");

            DbCommand _command = _database.GetSqlStringCommand(_query);
            _database.AddInParameter(_command, "EMP_ID", DbType.String, _id.ToString());
            DataSet _dataSet = _database.ExecuteDataSet(_command);

            IEnvelope _response = new Envelope();
            _response.SetMaster(_dataSet);
            return _response;
        }
        #endregion
    }
}
