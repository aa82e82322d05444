/*
 * Builds read-only employee views from SETUP_EMPLOYEE and related setup tables; Create, Update,
 * Delete and SelectAll throw NotSupportedException. SelectByID reads its key from the envelope's
 * ID property. GetEmpPicture reads an EmployeeCardSchema from the master and runs two queries,
 * first from ID to employee code, then from code to image rows. Each successful lookup returns a
 * new Envelope whose master is the resulting DataSet.
 */
using System;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public class EmployeeCard : IDBEmployeeCard, ICRUDOperations
    {
        public int Create(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Update(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Delete(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            throw new NotSupportedException();
        }


        #region ICRUDOperations Members

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            // The key comes from the envelope's ID property, not from GetMaster as in SelectByID
            // of BloodGroup and Shift.
            Object ID = _envelope.ID;
            Database db = DatabaseFactory.CreateDatabase();
            // The subquery keeps only the placement with the latest PL_PERIOD for each employee.
            // Because the WHERE tests a Plac column, an employee with no placement yields no row,
            // while a missing department or designation only leaves that title null. Two
            // placements sharing the latest period give two rows.
            string sqlCommand = @"SELECT Emp.EMP_ID, Emp.EMP_CODE, EMP_FIRSTNAME + ' ' + EMP_LASTNAME AS FULL_NAME,
                          Emp.EMP_JOINDATE, Emp.EMP_DATERESIGN,
                          Emp.EMP_NIC, Dep.DPT_TITLE, Des.DSG_TITLE
                          FROM SETUP_EMPLOYEE Emp
                          LEFT JOIN SETUP_EMPLOYEEPLACEMENT Plac
                          ON Emp.EMP_ID = Plac.EMP_ID
                          LEFT JOIN SETUP_DEPARTMENT Dep
                          ON Dep.DPT_ID = Plac.PL_DEPARTMENT
                          LEFT JOIN SETUP_DESIGNATION Des
                          ON Des.DSG_ID        = Plac.PL_DESIGNATION
                          WHERE Plac.PL_PERIOD =
                            (SELECT MAX(PL_PERIOD)
                            FROM SETUP_EMPLOYEEPLACEMENT empPLAC
                            WHERE empPLAC.EMP_ID=Plac.EMP_ID
                            )";

            sqlCommand += " AND Emp.EMP_ID  = @EMP_ID";
            DbCommand cmd = db.GetSqlStringCommand(sqlCommand);
            db.AddInParameter(cmd, "EMP_ID", DbType.String, AsText(ID));
            DataSet ds = db.ExecuteDataSet(cmd);

            
            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(ds);
            return _IEnvelope;
        }

        public IEnvelope GetEmpPicture(IEnvelope _envelope)
        {
            Database db = DatabaseFactory.CreateDatabase();
            TORSADEX.HR.HRIS.SETUP.CORE.EmployeeCardSchema schema = (TORSADEX.HR.HRIS.SETUP.CORE.EmployeeCardSchema)_envelope.GetMaster();
            string sqlCommand = "Select Emp_code from setup_employee where emp_ID=@EMP_ID";
            DbCommand cmd = db.GetSqlStringCommand(sqlCommand);
            db.AddInParameter(cmd, "EMP_ID", DbType.String, AsText(schema.Emp_Id));
             DataSet ds = db.ExecuteDataSet(cmd);
             // Images are keyed by employee code, so the code is fetched first. DataRow falls back
             // to a case-insensitive name match, so "emp_code" finds the Emp_code column. When no
             // employee has that ID, the caller gets its own envelope back, whose master is still
             // the EmployeeCardSchema rather than a DataSet.
             if (ds != null && ds.Tables[0].Rows.Count > 0)
             {
                 string empCode = ds.Tables[0].Rows[0]["emp_code"].ToString();
                 sqlCommand = "select * from empbasic_images where ei_semployee = @EI_SEMPLOYEE";
                 DbCommand photoCmd = db.GetSqlStringCommand(sqlCommand);
                 db.AddInParameter(photoCmd, "EI_SEMPLOYEE", DbType.String, AsText(empCode));
                 DataSet dsPhoto = db.ExecuteDataSet(photoCmd);
                 IEnvelope _IEnvelope = new Envelope();
                 _IEnvelope.SetMaster(dsPhoto);
                 return _IEnvelope;
             }
             else
             return _envelope;
            
        }

        public IEnvelope GetEmployeeFullName()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Only employees with no resignation date are listed; FULL_NAME joins first name, last
            // name and code, so first "A", last "B" and code "C1" give "A B (C1)".
            string sqlCommand =  @"SELECT EMP_ID, EMP_CODE,  EMP_FIRSTNAME + ' ' + EMP_LASTNAME + ' (' + EMP_CODE + ')' AS FULL_NAME, EMP_JOINDATE, EMP_DATERESIGN, EMP_NIC FROM SETUP_EMPLOYEE WHERE EMP_DATERESIGN IS NULL;";
            DataSet ds = db.ExecuteDataSet(CommandType.Text, sqlCommand);
            
            IEnvelope _IEnvelope = new Envelope();
            _IEnvelope.SetMaster(ds);
            return _IEnvelope;
        }

        #endregion

        private static string AsText(object value)
        {
            // A null value binds as an empty string rather than as a database null; anything else
            // binds as its ToString text.
            return value == null ? string.Empty : value.ToString();
        }
    }
}
