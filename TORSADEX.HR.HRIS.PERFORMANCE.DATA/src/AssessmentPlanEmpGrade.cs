/*
 * Reads and writes rows of PRFM_ASMNTPLANEMPGRD, the table that links an assessment plan to
 * employee grades and records whether each grade is selected. Every method builds its SQL
 * statement as text and runs it through the Enterprise Library Database obtained from
 * DatabaseFactory.CreateDatabase(). The write methods take their input from the envelope's master
 * object, and the read methods return a DataSet placed in a new envelope's master. Different
 * methods expect different master types: a schema object for insert and update, a string id for
 * delete, and a value convertible to an int for SelectByID.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;


namespace TORSADEX.HR.HRIS.PERFORMANCE.DATA
{
    public class AssessmentPlanEmpGrade : IDBAssessmentPlanEmpGrade
    {
        #region Assessment Plan Employee Details

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            // The master must be an AssessmentPlanEmpGradeSchema, or the cast throws before the
            // try block is reached.
            AssessmentPlanEmpGradeSchema APERD = (AssessmentPlanEmpGradeSchema)_envelope.GetMaster();
            {
                string _stmt = "";
                int _retVal = 0;

                try
                {
                    _stmt += " INSERT INTO PRFM_ASMNTPLANEMPGRD( PLNGRD_ID, PLN_Id, EMPG_ID, PLNGRD_SELECT )";
                    _stmt += "        VALUES (";
                    // ID and PlanId are written into the statement as literals, so only the grade
                    // id travels as a parameter.
                    _stmt += APERD.ID.ToString() + ", ";
                    _stmt += APERD.PlanId.ToString() + ",";
                    _stmt += "@EmployeeGradeId, ";
                    int x = APERD.IsSelected;
                    if (x.ToString() == "" || APERD.IsSelected.ToString() == "0")
                        _stmt += " 0 ";
                    else
                        _stmt += APERD.IsSelected.ToString();
                    _stmt += "  )";

                    Database MydDatabase = DatabaseFactory.CreateDatabase();
                    DbCommand _cmd = MydDatabase.GetSqlStringCommand(_stmt);
                    // string.Concat turns the grade id into a string, and a null id becomes an
                    // empty string rather than DBNull.
                    MydDatabase.AddInParameter(_cmd, "@EmployeeGradeId", DbType.String, string.Concat(APERD.EmployeeGradeId));
                    _retVal = MydDatabase.ExecuteNonQuery(_cmd);
                }
                catch (Exception)
                {
                }

                return _retVal;
            }

        }

        /// <summary>
        /// Sets the selection flag for one row matched by ID; returns 0 when no row matches.
        /// </summary>
        public int Update(IEnvelope _envelope)
        {
            AssessmentPlanEmpGradeSchema APERD = (AssessmentPlanEmpGradeSchema)_envelope.GetMaster();
            {
                string _stmt = "";
                int _retVal = 0;

                try
                {
                    _stmt += " UPDATE PRFM_ASMNTPLANEMPGRD ";
                    // Unlike Create, the selection value is written exactly as IsSelected formats
                    // it, with no mapping to 0.
                    _stmt += "    SET PLNGRD_SELECT = " + APERD.IsSelected.ToString();
                    _stmt += "  WHERE PLNGRD_ID = " + APERD.ID.ToString();

                    Database MydDatabase = DatabaseFactory.CreateDatabase();
                    _retVal = MydDatabase.ExecuteNonQuery(System.Data.CommandType.Text, _stmt);
                }
                catch (Exception e)
                {
                    // Callers receive a plain Exception that carries only the original message,
                    // not the original exception type.
                    throw new Exception(e.Message.ToString());
                }

                return _retVal;
            }

        }

        public int Delete(IEnvelope _envelope)
        {
            // Delete expects the master to be the row id as a string, not the schema object that
            // Create and Update use.
            string _planGroupId = (string)_envelope.GetMaster();
            Database _myDB = DatabaseFactory.CreateDatabase();
            int _retVal = 0;
            string _stmt = "";

            try
            {
                _stmt += "  DELETE ";
                _stmt += "    FROM PRFM_ASMNTPLANEMPGRD ";
                _stmt += "   WHERE ( PRFM_ASMNTPLANEMPGRD.PLNGRD_ID  = @PlanGroupId ) ";

                DbCommand _cmd = _myDB.GetSqlStringCommand(_stmt);
                // A null id is sent as DBNull so the parameter is still bound.
                _myDB.AddInParameter(_cmd, "@PlanGroupId", DbType.String, (object)_planGroupId ?? DBNull.Value);
                _retVal = _myDB.ExecuteNonQuery(_cmd);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message.ToString());
            }

            return _retVal;
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            Database _myDB = DatabaseFactory.CreateDatabase();
            IEnvelope _retVal = new Envelope();
            DataSet ds = new DataSet();

            string _stmt = "";
            int _planId = 0;

            // The conversion runs outside the try block, so a master that is not numeric raises
            // its own exception rather than the rewrapped one.
            _planId = Convert.ToInt32(_envelope.GetMaster().ToString());

            try
            {
                _stmt += "  SELECT PRFM_ASMNTPLANEMPGRD.PLNGRD_ID, ";
                _stmt += "         PRFM_ASMNTPLANEMPGRD.PLN_ID, ";
                _stmt += "         PRFM_ASMNTPLANEMPGRD.PLNGRD_SELECT, ";
                _stmt += "         SETUP_EMPLOYEEGRADE.EMPG_ID, ";
                _stmt += "         SETUP_EMPLOYEEGRADE.EMPG_TITLE ";
                // The join starts from the grade table, so every grade appears once for each row
                // that matches it. If there are three grades and only one is linked to the plan,
                // three rows come back, and two of them have null PLNGRD_ID, PLN_ID and
                // PLNGRD_SELECT.
                _stmt += "    FROM SETUP_EMPLOYEEGRADE LEFT OUTER JOIN PRFM_ASMNTPLANEMPGRD ON ";
                _stmt += "              ( SETUP_EMPLOYEEGRADE.EMPG_ID = PRFM_ASMNTPLANEMPGRD.EMPG_ID ) AND ";
                // The plan filter sits in the ON clause rather than in a WHERE clause, which keeps
                // grades that are not linked to this plan in the result.
                _stmt += "              ( PRFM_ASMNTPLANEMPGRD.PLN_ID  = " + _planId.ToString() + " )";
                _stmt += "ORDER BY SETUP_EMPLOYEEGRADE.EMPG_TITLE ";
                ds = _myDB.ExecuteDataSet(System.Data.CommandType.Text, _stmt);
                _retVal.SetMaster(ds);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message.ToString());
            }

            return _retVal;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database _myDB = DatabaseFactory.CreateDatabase();
            IEnvelope _retVal = new Envelope();
            DataSet ds = new DataSet();
            string _stmt = "";

            try
            {
                // Returns every row of the link table for all plans, with no filter.
                _stmt += "  SELECT * ";
                _stmt += "    FROM PRFM_ASMNTPLANEMPGRD ";
                ds = _myDB.ExecuteDataSet(System.Data.CommandType.Text, _stmt);
                _retVal.SetMaster(ds);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message.ToString());
            }

            return _retVal;
        }

        #endregion

    }
}
