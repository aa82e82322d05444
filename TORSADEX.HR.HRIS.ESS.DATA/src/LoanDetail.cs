/*
 * Reads an employee's loan data for the self-service screens through the Enterprise Library
 * Database class, choosing Oracle or SQL Server text by checking whether the provider factory's
 * type name contains "OracleClient". SelectByEmpCode joins the loan schedule detail rows with the
 * employee, the latest placement, loan master, loan type, calendar period and loan request tables.
 * SelectEmpDetail returns the employee's name, designation and department with empty-string loan
 * columns beside them. Both bind the employee code as a named parameter, fill one DataSet and
 * return it as the master of a new Envelope, keeping no state between calls.
 */
using System;
using System.Linq;
using System.Text;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ESS.CORE.Interfaces;
using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    /// <summary>
    /// Each call creates its own Database from the default configured connection, so an instance
    /// holds nothing that one call could leave behind for the next.
    /// </summary>
    class LoanDetail:IDBLoanDetail
    {
        /// <summary>
        /// Returns the loan schedule rows of one active employee, ordered by lsd_iperiod. A
        /// non-empty _criteria is appended after "AND " as raw SQL. It must therefore be a complete
        /// boolean condition written against this query's aliases (Lsd, EMP, plac, dpt, dsg, lm,
        /// LT, gn, lr).
        /// </summary>
        public IEnvelope SelectByEmpCode(string _empcode, string _criteria)
        {
            StringBuilder strSqlCommand = new StringBuilder();
            Database DB = DatabaseFactory.CreateDatabase();
            // BuildParameterName adds the provider's own prefix to EMP_CODE, so the placeholder
            // written into the text matches the parameter that AddInParameter registers under that
            // name further down.
            string empParam = DB.BuildParameterName("EMP_CODE");
            // Both branches build the same statement; they differ only by one space after the
            // parameter placeholder, and the next fragment starts with its own space anyway.
            if (DB.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strSqlCommand.Append(" select gn.cl_sdescription,gn.cl_dateperiod,lm.*,Lsd.*,LT.*,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE, ");
                strSqlCommand.Append(" dsg.dsg_title AS Emp_Designation,dpt.dpt_title AS Emp_Department,lr.lr_datereq,lr.LR_ISTATUS,Lsd.lsd_istatus ");
                strSqlCommand.Append(" from loan_schedule_detail Lsd ");
                strSqlCommand.Append(" INNER JOIN setup_employee EMP ON Lsd_semployee = EMP.EMP_CODE ");
                strSqlCommand.Append(" INNER JOIN setup_employeeplacement plac ON plac.pl_employee = EMP.EMP_CODE ");
                strSqlCommand.Append(" INNER JOIN setup_department dpt ON dpt.dpt_id = plac.pl_department ");
                strSqlCommand.Append(" INNER JOIN setup_designation dsg ON dsg.dsg_id = plac.pl_designation ");
                strSqlCommand.Append(" INNER JOIN LOAN_MASTER lm ON lm.Lm_SEMPLOYEE = EMP.EMP_CODE ");
                strSqlCommand.Append(" INNER JOIN loan_title_setup LT ON LT.lt_sloan_type = LM.lm_sloan_type ");
                strSqlCommand.Append(" INNER JOIN gn_calender_period gn ON gn.cl_iperiod = lsd.lsd_iperiod ");
                // The LEFT JOIN keeps schedule rows that have no matching loan request; lr_datereq
                // and LR_ISTATUS then come back as NULL for those rows.
                strSqlCommand.Append(" LEFT JOIN loan_request lr ON lr_sloan_number = lsd_sloan_number ");
                // Only the placement with the highest PL_PERIOD for this employee passes the
                // filter, so department and designation come from the latest placement and older
                // placements add no extra rows.
                strSqlCommand.Append(" WHERE EMP.EMP_CODE = " + empParam + " " +
                                     " AND plac.pl_period = ( SELECT MAX(PL_PERIOD) FROM Setup_employeeplacement WHERE pl_employee = EMP.EMP_CODE ) ");
                // An employee with a resignation date or a leave date is excluded, so such a code
                // returns an empty table rather than an error.
                strSqlCommand.Append(" AND EMP.emp_dateresign IS NULL AND EMP.emp_dateleave IS NULL ");
                if (!string.IsNullOrEmpty(_criteria))
                {
                    // No space is added before AND because the previous fragment already ends in
                    // one; the criteria text should not end the statement, since ORDER BY follows.
                    strSqlCommand.Append("AND " + _criteria);
                }
                strSqlCommand.Append(" order by lsd_iperiod ");
            }
            else
            {
                strSqlCommand.Append(" select gn.cl_sdescription,gn.cl_dateperiod,lm.*,Lsd.*,LT.*,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_CODE, ");
                strSqlCommand.Append(" dsg.dsg_title AS Emp_Designation,dpt.dpt_title AS Emp_Department,lr.lr_datereq,lr.LR_ISTATUS,Lsd.lsd_istatus ");
                strSqlCommand.Append(" from loan_schedule_detail Lsd ");
                strSqlCommand.Append(" INNER JOIN setup_employee EMP ON Lsd_semployee = EMP.EMP_CODE ");
                strSqlCommand.Append(" INNER JOIN setup_employeeplacement plac ON plac.pl_employee = EMP.EMP_CODE ");
                strSqlCommand.Append(" INNER JOIN setup_department dpt ON dpt.dpt_id = plac.pl_department ");
                strSqlCommand.Append(" INNER JOIN setup_designation dsg ON dsg.dsg_id = plac.pl_designation ");
                strSqlCommand.Append(" INNER JOIN LOAN_MASTER lm ON lm.Lm_SEMPLOYEE = EMP.EMP_CODE ");
                strSqlCommand.Append(" INNER JOIN loan_title_setup LT ON LT.lt_sloan_type = LM.lm_sloan_type ");
                strSqlCommand.Append(" INNER JOIN gn_calender_period gn ON gn.cl_iperiod = lsd.lsd_iperiod ");
                strSqlCommand.Append(" LEFT JOIN loan_request lr ON lr_sloan_number = lsd_sloan_number ");
                strSqlCommand.Append(" WHERE EMP.EMP_CODE = " + empParam + "" +
                                     " AND plac.pl_period = ( SELECT MAX(PL_PERIOD) FROM Setup_employeeplacement WHERE pl_employee = EMP.EMP_CODE ) ");
                strSqlCommand.Append(" AND EMP.emp_dateresign IS NULL AND EMP.emp_dateleave IS NULL ");
                if (!string.IsNullOrEmpty(_criteria))
                {
                    strSqlCommand.Append("AND " + _criteria);
                }
                strSqlCommand.Append(" order by lsd_iperiod ");

            }
            DbCommand command = DB.GetSqlStringCommand(strSqlCommand.ToString());
            // A null code is bound as an empty string, so the command still runs and simply looks
            // for an empty EMP_CODE.
            DB.AddInParameter(command, "EMP_CODE", DbType.String, _empcode ?? string.Empty);

            DataSet ds = DB.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();
            // The whole DataSet, not a single table, becomes the envelope master.
            envelope.SetMaster(ds);
            return envelope;
        }

        /// <summary>
        /// Builds an employee header: code, first and last name, and the designation and department
        /// of the latest placement. It adds empty-string columns named after loan fields
        /// (cl_sdescription, lm_sloan_number, ld_decos_amount and the rest), so consumers reading
        /// those column names find them even without a loan. An employee who has left or resigned
        /// yields no rows.
        /// </summary>
        public IEnvelope SelectEmpDetail(string _empcode)
        {
            StringBuilder strSqlCommand = new StringBuilder();

            Database DB = DatabaseFactory.CreateDatabase();
            string empParam = DB.BuildParameterName("EMP_CODE");

            if (DB.DbProviderFactory.ToString().Contains("OracleClient"))
            {

                // NVL turns a missing name into an empty string; on Oracle an empty string literal
                // is itself NULL, so these two columns can still come back as NULL there.
                strSqlCommand.Append("select SETUP_EMPLOYEE.EMP_CODE , NVL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') EMP_FIRSTNAME , NVL(SETUP_EMPLOYEE.EMP_LASTNAME,'') EMP_LASTNAME ");
                strSqlCommand.Append(",'' as cl_sdescription,'' as lm_decmonthly_amount,'' as lm_sloan_number,'' as lm_dateloan,'' as lm_decloan_amount,'' as lm_datestartloan,'' as ld_decos_amount,'' as ld_decamount_paid,'' as lt_sloan_description,'' as lr_datereq,'' as lm_iTotinstall,'' as LR_ISTATUS,'' as ld_iinstallments ");
                // Designation and department are scalar subqueries over the placement with the
                // highest PL_PERIOD. A missing placement or title becomes a single space instead
                // of NULL. The same placeholder appears three times in the text, and all three use
                // the one EMP_CODE parameter.
                strSqlCommand.Append(", NVL((select dsg_title from setup_designation where dsg_id = (select pl_designation from setup_employeeplacement ");
                strSqlCommand.Append("where pl_employee = " + empParam + " ");
                strSqlCommand.Append("and pl_period = (SELECT MAX(PL_PERIOD) ");
                strSqlCommand.Append("FROM SETUP_EMPLOYEEPLACEMENT ");
                strSqlCommand.Append("WHERE PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE))),' ') Emp_Designation ");
                strSqlCommand.Append(", NVL((select dpt_title from setup_department where dpt_id = (select pl_department from setup_employeeplacement ");
                strSqlCommand.Append("where pl_employee = " + empParam + " ");
                strSqlCommand.Append("and pl_period = (SELECT MAX(PL_PERIOD) ");
                strSqlCommand.Append("FROM SETUP_EMPLOYEEPLACEMENT ");
                strSqlCommand.Append("WHERE PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE))),' ') Emp_Department ");
                // The outer filter repeats the placeholder and drops employees who have a leave or
                // resignation date.
                strSqlCommand.Append("from setup_employee where emp_dateleave is null and setup_employee.emp_dateresign is null and emp_code = " + empParam + " ");
            }
            else
            {
                // Same statement for SQL Server, with ISNULL in place of NVL.
                strSqlCommand.Append("select SETUP_EMPLOYEE.EMP_CODE , ISNULL(SETUP_EMPLOYEE.EMP_FIRSTNAME,'') EMP_FIRSTNAME , ISNULL(SETUP_EMPLOYEE.EMP_LASTNAME,'') EMP_LASTNAME ");
                strSqlCommand.Append(",'' as cl_sdescription,'' as lm_decmonthly_amount,'' as lm_sloan_number,'' as lm_dateloan,'' as lm_decloan_amount,'' as lm_datestartloan,'' as ld_decos_amount,'' as ld_decamount_paid,'' as lt_sloan_description,'' as lr_datereq,'' as lm_iTotinstall,'' as LR_ISTATUS,'' as ld_iinstallments ");
                strSqlCommand.Append(", ISNULL((select dsg_title from setup_designation where dsg_id = (select pl_designation from setup_employeeplacement ");
                strSqlCommand.Append("where pl_employee = " + empParam + " ");
                strSqlCommand.Append("and pl_period = (SELECT MAX(PL_PERIOD) ");
                strSqlCommand.Append("FROM SETUP_EMPLOYEEPLACEMENT ");
                strSqlCommand.Append("WHERE PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE))),' ') Emp_Designation ");
                strSqlCommand.Append(", ISNULL((select dpt_title from setup_department where dpt_id = (select pl_department from setup_employeeplacement ");
                strSqlCommand.Append("where pl_employee = " + empParam + " ");
                strSqlCommand.Append("and pl_period = (SELECT MAX(PL_PERIOD) ");
                strSqlCommand.Append("FROM SETUP_EMPLOYEEPLACEMENT ");
                strSqlCommand.Append("WHERE PL_EMPLOYEE = SETUP_EMPLOYEE.EMP_CODE))),' ') Emp_Department ");
                strSqlCommand.Append("from setup_employee where emp_dateleave is null and setup_employee.emp_dateresign is null and emp_code = " + empParam + " ");
            }
            DbCommand command = DB.GetSqlStringCommand(strSqlCommand.ToString());
            // A null code is bound as an empty string, as in SelectByEmpCode.
            DB.AddInParameter(command, "EMP_CODE", DbType.String, _empcode ?? string.Empty);

            DataSet ds = DB.ExecuteDataSet(command);
            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

    }
}
