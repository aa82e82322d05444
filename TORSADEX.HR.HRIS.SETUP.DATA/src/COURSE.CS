using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    class Course : IDBCourse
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

        public int Create(IEnvelope _envelope)
        {

            Database _database = DatabaseFactory.CreateDatabase();
            CourseSchema _CourseSchema = (CourseSchema)_envelope.GetMaster();
            string _sqlCommand = "INSERT INTO SETUP_COURSE VALUES (";
            _sqlCommand += " " + _database.BuildParameterName("CRS_ID") + ",";
            _sqlCommand += " " + _database.BuildParameterName("CRS_TITLE") + ",";
            _sqlCommand += " " + _database.BuildParameterName("CRS_CODE") + ",";
            _sqlCommand += " " + _database.BuildParameterName("CRS_TYPE") + "," + "  " + _CourseSchema.CourseActive + " ,";
            _sqlCommand += " " + _database.BuildParameterName("CST_ID") + ",";
            if (_CourseSchema.FunctionalAreaID == null)
            {
                _sqlCommand += " NULL,";
            }
            else
            {
                _sqlCommand += " " + _database.BuildParameterName("FNA_ID") + ",";
            }
            _sqlCommand += " " + _database.BuildParameterName("CSL_ID") + ",";
            _sqlCommand += " " + _database.BuildParameterName("CSC_ID") + ",";
            _sqlCommand += " " + _database.BuildParameterName("TR_ID") + "," + " " + Utilities.GetCurrentCompanyID() + ",";
            _sqlCommand += " " + _CourseSchema.RecurringCourse + ",";
            _sqlCommand += " " + _database.BuildParameterName("FRE_ID") + ",";
            _sqlCommand += " Null,";
            _sqlCommand += " Null,";
            _sqlCommand += " " + _database.BuildParameterName("CRS_DESCRIPTION") + ")";
            DbCommand _command = _database.GetSqlStringCommand(_sqlCommand);
            _database.AddInParameter(_command, "CRS_ID", DbType.String, ToParameterValue(_CourseSchema.CourseID));
            _database.AddInParameter(_command, "CRS_TITLE", DbType.String, ToParameterValue(_CourseSchema.CourseTitle));
            _database.AddInParameter(_command, "CRS_CODE", DbType.String, ToParameterValue(_CourseSchema.CourseCode));
            _database.AddInParameter(_command, "CRS_TYPE", DbType.String, ToParameterValue(_CourseSchema.CourseType));
            _database.AddInParameter(_command, "CST_ID", DbType.String, ToParameterValue(_CourseSchema.CourseTypeID));
            if (_CourseSchema.FunctionalAreaID != null)
            {
                _database.AddInParameter(_command, "FNA_ID", DbType.String, ToParameterValue(_CourseSchema.FunctionalAreaID));
            }
            _database.AddInParameter(_command, "CSL_ID", DbType.String, ToParameterValue(_CourseSchema.CourseLevelID));
            _database.AddInParameter(_command, "CSC_ID", DbType.String, ToParameterValue(_CourseSchema.CourseCategoryID));
            _database.AddInParameter(_command, "TR_ID", DbType.String, ToParameterValue(_CourseSchema.TrainingResourceID));
            _database.AddInParameter(_command, "FRE_ID", DbType.String, ToParameterValue(_CourseSchema.FrequencyID));
            _database.AddInParameter(_command, "CRS_DESCRIPTION", DbType.String, ToParameterValue(_CourseSchema.CourseDescription));
            int _iResult = _database.ExecuteNonQuery(_command);
            return _iResult;
        }

        public int Update(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            CourseSchema _CourseSchema = (CourseSchema)_envelope.GetMaster();
            string _sqlCommand = "UPDATE SETUP_COURSE SET ";
            _sqlCommand += " CRS_TITLE = " + _database.BuildParameterName("CRS_TITLE") + ",";
            _sqlCommand += " CRS_TYPE =  " + _database.BuildParameterName("CRS_TYPE") + "," + " CRS_ACTIVE = " + _CourseSchema.CourseActive + " ,";
            _sqlCommand += " CST_ID =    " + _database.BuildParameterName("CST_ID") + ",";
            if (_CourseSchema.FunctionalAreaID == null)
            {
                _sqlCommand += " FNA_ID =   NULL,";
            }
            else
            {
                _sqlCommand += " FNA_ID =    " + _database.BuildParameterName("FNA_ID") + ",";
            }
            _sqlCommand += " CSL_ID =    " + _database.BuildParameterName("CSL_ID") + ",";
            _sqlCommand += " CSC_ID =    " + _database.BuildParameterName("CSC_ID") + ",";
            _sqlCommand += " TR_ID =    " + _database.BuildParameterName("TR_ID") + "," + " CRS_RECURRING = " + _CourseSchema.RecurringCourse + ",";
            _sqlCommand += " FRE_ID =    " + _database.BuildParameterName("FRE_ID") + ",";
            _sqlCommand += " CRS_STARTTIME = Null,";
            _sqlCommand += " CRS_ENDTIME =    Null,";
            _sqlCommand += " CRS_DESCRIPTION =     " + _database.BuildParameterName("CRS_DESCRIPTION");
            _sqlCommand += " WHERE CRS_ID = " + _database.BuildParameterName("CRS_ID");
            DbCommand _command = _database.GetSqlStringCommand(_sqlCommand);
            _database.AddInParameter(_command, "CRS_TITLE", DbType.String, ToParameterValue(_CourseSchema.CourseTitle));
            _database.AddInParameter(_command, "CRS_TYPE", DbType.String, ToParameterValue(_CourseSchema.CourseType));
            _database.AddInParameter(_command, "CST_ID", DbType.String, ToParameterValue(_CourseSchema.CourseTypeID));
            if (_CourseSchema.FunctionalAreaID != null)
            {
                _database.AddInParameter(_command, "FNA_ID", DbType.String, ToParameterValue(_CourseSchema.FunctionalAreaID));
            }
            _database.AddInParameter(_command, "CSL_ID", DbType.String, ToParameterValue(_CourseSchema.CourseLevelID));
            _database.AddInParameter(_command, "CSC_ID", DbType.String, ToParameterValue(_CourseSchema.CourseCategoryID));
            _database.AddInParameter(_command, "TR_ID", DbType.String, ToParameterValue(_CourseSchema.TrainingResourceID));
            _database.AddInParameter(_command, "FRE_ID", DbType.String, ToParameterValue(_CourseSchema.FrequencyID));
            _database.AddInParameter(_command, "CRS_DESCRIPTION", DbType.String, ToParameterValue(_CourseSchema.CourseDescription));
            _database.AddInParameter(_command, "CRS_ID", DbType.String, ToParameterValue(_CourseSchema.CourseID));
            int _iResult = _database.ExecuteNonQuery(_command);
            return _iResult;
        }

        public int Delete(IEnvelope _envelope)
        {
            CourseSchema _CourseSchema = (CourseSchema)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("DELETE FROM SETUP_COURSE WHERE CRS_ID = " + _database.BuildParameterName("CRS_ID"));
            _database.AddInParameter(_command, "CRS_ID", DbType.String, ToParameterValue(_CourseSchema.CourseID));
            int _iResult = _database.ExecuteNonQuery(_command);
            return _iResult;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string _id = (string)_envelope.GetMaster();
            Database _database = DatabaseFactory.CreateDatabase();
            DbCommand _command = _database.GetSqlStringCommand("SELECT * FROM SETUP_COURSE WHERE CRS_ID = " + _database.BuildParameterName("CRS_ID"));
            _database.AddInParameter(_command, "CRS_ID", DbType.String, ToParameterValue(_id));
            DataSet _dataTable = _database.ExecuteDataSet(_command);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_dataTable);
            return _result;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _dataTable = _database.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_COURSE ORDER BY CRS_TITLE ASC");
            IEnvelope _result = new Envelope();
            _result.SetMaster(_dataTable);
            return _result;
        }
        public int SelectMaxCode()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            object maxCode = 0;
            maxCode = _database.ExecuteScalar(CommandType.Text, "Select MAX(CRS_CODE) from SETUP_COURSE ");
            if (maxCode != DBNull.Value)
            {
                return Convert.ToInt32(maxCode);
            }
            return 0;
        }

        #endregion

        public IEnvelope SelectAllByTables()
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _str = @"SELECT SETUP_COURSE.CRS_ID,SETUP_COURSE.CRS_TITLE,SETUP_COURSE.CRS_CODE,
                    SETUP_COURSE.CSC_ID,SETUP_COURSE.CSL_ID,SETUP_COURSE.CST_ID,SETUP_COURSE.FNA_ID,SETUP_COURSE.TR_ID,
                    SETUP_COURSETYPE.CST_ID,SETUP_COURSETYPE.CST_TITLE,SETUP_COURSELEVEL.CSL_ID,SETUP_COURSELEVEL.CSL_TITLE,
                    SETUP_COURSECATEGORY.CSC_ID,SETUP_COURSECATEGORY.CSC_TITLE
                    FROM SETUP_COURSE
                    INNER JOIN SETUP_COURSETYPE on SETUP_COURSE.CST_ID = SETUP_COURSETYPE.CST_ID 
                    INNER Join SETUP_COURSELEVEL  on SETUP_COURSE.CSL_ID = SETUP_COURSELEVEL.CSL_ID
                    INNER Join SETUP_COURSECATEGORY  on SETUP_COURSE.CSC_ID = SETUP_COURSECATEGORY.CSC_ID";
            DataSet _dataTable = _database.ExecuteDataSet(CommandType.Text, _str);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_dataTable);
            return _result;
        }

        public IEnvelope SelectAllByCriteria(IEnvelope _envelope)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _criteria = (string)_envelope.GetMaster();
            string _str = @"SELECT SETUP_COURSE.CRS_ID,SETUP_COURSE.CRS_TITLE,SETUP_COURSE.CRS_CODE,
                   SETUP_COURSE.CSC_ID,SETUP_COURSE.CSL_ID,SETUP_COURSE.CST_ID,SETUP_COURSE.FNA_ID,SETUP_COURSE.TR_ID,
                   SETUP_COURSETYPE.CST_ID,SETUP_COURSETYPE.CST_TITLE,SETUP_COURSELEVEL.CSL_ID,SETUP_COURSELEVEL.CSL_TITLE,
                   SETUP_COURSECATEGORY.CSC_ID,SETUP_COURSECATEGORY.CSC_TITLE
                   FROM SETUP_COURSE
                   INNER JOIN SETUP_COURSETYPE on SETUP_COURSE.CST_ID = SETUP_COURSETYPE.CST_ID 
                   INNER Join SETUP_COURSELEVEL  on SETUP_COURSE.CSL_ID = SETUP_COURSELEVEL.CSL_ID
                   INNER Join SETUP_COURSECATEGORY  on SETUP_COURSE.CSC_ID = SETUP_COURSECATEGORY.CSC_ID WHERE " + _criteria.ToString();
            DataSet _dataTable = _database.ExecuteDataSet(CommandType.Text, _str);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_dataTable);
            return _result;
        }

        public IEnvelope SelectAllActiveCourses()
        {
            string _sqlCmd = @"SELECT * FROM SETUP_COURSE CRS
                            WHERE CRS.CRS_ACTIVE=1
                            ORDER BY CRS.CRS_TITLE ASC";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _data = _database.ExecuteDataSet(CommandType.Text, _sqlCmd);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_data);
            return _result;
        }

        public IEnvelope SelectCoursesHasCalendar()
        {
            string _sqlCmd = @"SELECT DISTINCT CRS.CRS_ID,CRS.CRS_TITLE 
                            FROM TND_COURSECALENDER CAL
                            INNER JOIN  SETUP_COURSE CRS ON CAL.CRS_ID=CRS.CRS_ID
                            ORDER BY CRS.CRS_TITLE ASC";
            Database _database = DatabaseFactory.CreateDatabase();
            DataSet _data = _database.ExecuteDataSet(CommandType.Text, _sqlCmd);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_data);
            return _result;
        }
        public IEnvelope SelectCoursesHasCalendarExpiry(DateTime _date)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _sqlCmd = @"SELECT SETUP_COURSE.CRS_TITLE,TND_COURSECALENDER.TCC_INSTRUCTOR ,TND_COURSECALENDER.TR_ID 
	                                ,TND_COURSECALENDER.IST_ID ,SETUP_COURSE.CRS_ID ,SETUP_COURSE.CRS_CODE
	                                ,SETUP_COURSE.CRS_TYPE,SETUP_COURSE.CRS_ACTIVE,TND_COURSECALENDER.TCC_FROMDATE 
	                                ,TND_COURSECALENDER.TCC_TODATE ,TND_COURSECALENDER.TCC_ACTIVE_BEFORE_DATE ,TND_COURSECALENDER.TCC_COURSEFEE 
	                                ,TND_COURSECALENDER.TCC_MAX_SEATS,TND_COURSECALENDER.TCC_MIN_SEATS 
                            FROM SETUP_COURSE
                            
                            INNER JOIN TND_COURSECALENDER ON SETUP_COURSE.CRS_ID = TND_COURSECALENDER.CRS_ID

                            where SETUP_COURSE.CRS_ACTIVE = 1 and TND_COURSECALENDER.TCC_ACTIVE_BEFORE_DATE >= " + GlobalVariableClass.SetDateFormat(_date, _database);
            DataSet _data = _database.ExecuteDataSet(CommandType.Text, _sqlCmd);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_data);
            return _result;
        }

        public IEnvelope SelectCoursesbyCompetencyID(string _CourseID, string _CompetencyID)
        {
            Database _database = DatabaseFactory.CreateDatabase();
            string _sqlCmd = @"Select cd.CRS_ID, cd.CRS_SEQ_NO, cd.CPT_ID, c.CRS_ID, c.CRS_TITLE, comp.CPT_ID, comp.CPT_TITLE 
                                FROM  SETUP_COURSE_DETAIL CD, SETUP_COURSE C, SETUP_COMPETENCY Comp 
                                WHERE C.CRS_ID = CD.CRS_ID 
                                AND CD.CPT_ID = Comp.CPT_ID 
                                AND CD.CRS_ID = " + _database.BuildParameterName("CRS_ID") + " and CD.CPT_ID = " + _database.BuildParameterName("CPT_ID");
            DbCommand _command = _database.GetSqlStringCommand(_sqlCmd);
            _database.AddInParameter(_command, "CRS_ID", DbType.String, ToParameterValue(_CourseID));
            _database.AddInParameter(_command, "CPT_ID", DbType.String, ToParameterValue(_CompetencyID));
            DataSet _data = _database.ExecuteDataSet(_command);
            IEnvelope _result = new Envelope();
            _result.SetMaster(_data);
            return _result;
        }

        private static object ToParameterValue(object _value)
        {
            return _value == null ? string.Empty : _value.ToString();
        }

    }
}
