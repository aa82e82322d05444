/*
 * Read-only queries for employee reports: employment details, benefit memberships, fund types,
 * calendar periods, earnings and deductions, provident fund balances, and leave balances. Every
 * query method follows the same path: it creates the default database through DatabaseFactory and
 * builds the SQL text. It binds the caller's values as named parameters, with the prefix chosen by
 * BuildQueryParameterName, and returns the DataSet as the master of a new Envelope. Most employee
 * queries also append an AND clause that limits rows to the access groups in
 * GlobalVariableClass.SessionAccesGroupsId. Leave reports usually call SelectCalenderPeriodRange
 * first to find the year's first period, then pass it as the start period.
 */
using System;
using System.Linq;
using TORSADEX.HR.HRIS.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    public partial class Employee : IDBEmployee, ICRUDOperations
    {
        /// <summary>
        /// Activating an employee is not offered here; every call throws NotSupportedException,
        /// whatever the envelope holds.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deactivating an employee is also not offered; every call throws NotSupportedException.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        #region Searching  Methods




        public IEnvelope SelectEmploymentInfoOfCurrentUserReport(IEnvelope _envelope)
        {
            // The envelope's master must be a string holding a complete WHERE condition on alias
            // EMP; a non-string master throws InvalidCastException here.
            string strCriteria = (string)_envelope.GetMaster();
            string strSQL = @"SELECT EMP.EMP_CODE,EMP_FIRSTNAME,EMP.EMP_LASTNAME,EMP.EMP_APPOINTMENTDATE,EMP.EMP_JOINDATENEW,EMP.EMP_PROBATION_PERIOD,
							EMP.EMP_JOINDATE,EMP.EMP_CONTRACT_START_DATE, EMP.EMP_CONTRACT_END_DATE, EMP.EMP_CONTRACTUAL_TAG, EMP.EMP_OUTSOURCE_TAG
							FROM SETUP_EMPLOYEE EMP
							 WHERE " + strCriteria + "";
            // When the session names any access groups, the list is placed as-is inside IN(...),
            // so it must be a comma-separated id list. The clause is joined with AND, which is why
            // the caller's criteria must be a full condition on its own. A null or empty list adds
            // no filter.
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                strSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();

            // The text runs with no parameters, so every value the caller needs is already inside
            // strCriteria.
            DataSet dstEmployee = dbTORSADEX.ExecuteDataSet(CommandType.Text, strSQL);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstEmployee);
            return envelope;
        }

        public IEnvelope SelectEmpBenefitsInfoOfCurrentUser(IEnvelope _envelope)
        {
            // The master is the employee id as a string, bound as a parameter instead of being put
            // into the text.
            string strEmpId = (string)_envelope.GetMaster();
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strEmpIdParam = BuildQueryParameterName(dbTORSADEX, "EMP_ID");
            // The inner join drops employees with no placement row. The left joins keep an
            // employee whose PF, medical or pension fund is not set, leaving that title null. The
            // subquery keeps only the placement with the highest PL_PERIOD. For example,
            // placements in periods 5 and 9 return only the row from period 9.
            string strSQL = @"SELECT EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_UNION,EMP.EMP_INSURANCE,EMP.EMP_LFA,EMP.EMP_GRATUITY,
							EMP.EMP_GRATUITYDATE,EMP.EMP_PF_INTEREST,EMP.EMP_BONUS,EMP.EMP_PETROL,EMP.EMP_ATTENDANCE,
							EMP.EMP_PF_MEMEBER, EMP.EMP_HEALTHINSURANCE,EMP_LIFEINSURANCE,
							PF.PF_TITLE,EMP.EMP_PF_JOINDATE,EMP.EMP_PENSION_MEMBER,PEN.PEN_TITLE,EMP.EMP_PENSION_JOINDATE,EMP.EMP_MEDICAL_MEMBER,
							MED.MED_TITLE,EMP.EMP_MEDICALJOINDATE,EMP.EMP_EOBI,EMP.EMP_EOBI_MEMBER,EMP.EMP_EOBIJOINDATE,EMP.EMP_SESSI_MEMBER,EMP.EMP_SESSI_NO,
							EMP.EMP_SESSI_JOINDATE
							FROM SETUP_EMPLOYEE EMP
							INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC  ON PLAC.EMP_ID=EMP.EMP_ID
							LEFT OUTER JOIN  SETUP_PF_GROUP PF ON PLAC.PL_PFFUND=PF.PF_ID
							LEFT OUTER JOIN SETUP_MEDICAL_GROUP MED ON PLAC.PL_MEDFUND=MED.MED_ID
							LEFT OUTER JOIN SETUP_PENSION_GROUP PEN ON PLAC.PL_PENSION=PEN.PEN_ID
							WHERE PLAC.EMP_ID= " + strEmpIdParam +
							@"
							AND  PLAC.PL_PERIOD = 
							(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                strSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // The access-group clause must be appended before the command is built, because
            // GetSqlStringCommand takes the finished text.
            DbCommand cmdEmployee = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdEmployee, strEmpIdParam, DbType.String, strEmpId);

            DataSet dstEmployee = dbTORSADEX.ExecuteDataSet(cmdEmployee);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstEmployee);
            return envelope;
        }

        public IEnvelope SelectEmpBenefitsInfoOfCurrentUserReport(IEnvelope _envelope)
        {
            // This is the report form of SelectEmpBenefitsInfoOfCurrentUser: the same joins and
            // latest-placement rule, but the WHERE begins with the caller's criteria string
            // instead of a bound employee id.
            string strCriteria = (string)_envelope.GetMaster();
            // The caller's criteria are followed directly by AND, so they must form a complete
            // condition on aliases EMP or PLAC.
            string strSQL = @"SELECT EMP.EMP_ID,EMP.EMP_FIRSTNAME,EMP.EMP_UNION,EMP.EMP_INSURANCE,EMP.EMP_LFA,EMP.EMP_GRATUITY,
							EMP.EMP_GRATUITYDATE,EMP.EMP_PF_INTEREST,EMP.EMP_BONUS,EMP.EMP_PETROL,EMP.EMP_ATTENDANCE,
							EMP.EMP_PF_MEMEBER, EMP.EMP_HEALTHINSURANCE,EMP_LIFEINSURANCE,
							PF.PF_TITLE,EMP.EMP_PF_JOINDATE,EMP.EMP_PENSION_MEMBER,PEN.PEN_TITLE,EMP.EMP_PENSION_JOINDATE,EMP.EMP_MEDICAL_MEMBER,
							MED.MED_TITLE,EMP.EMP_MEDICALJOINDATE,EMP.EMP_EOBI,EMP.EMP_EOBI_MEMBER,EMP.EMP_EOBIJOINDATE,EMP.EMP_SESSI_MEMBER,EMP.EMP_SESSI_NO,
							EMP.EMP_SESSI_JOINDATE
							FROM SETUP_EMPLOYEE EMP
							INNER JOIN SETUP_EMPLOYEEPLACEMENT PLAC  ON PLAC.EMP_ID=EMP.EMP_ID
							LEFT OUTER JOIN  SETUP_PF_GROUP PF ON PLAC.PL_PFFUND=PF.PF_ID
							LEFT OUTER JOIN SETUP_MEDICAL_GROUP MED ON PLAC.PL_MEDFUND=MED.MED_ID
							LEFT OUTER JOIN SETUP_PENSION_GROUP PEN ON PLAC.PL_PENSION=PEN.PEN_ID
							WHERE " + strCriteria + @"
							AND  PLAC.PL_PERIOD = 
							(SELECT MAX(PL_PERIOD) FROM SETUP_EMPLOYEEPLACEMENT empPLAC WHERE empPLAC.EMP_ID=PLAC.EMP_ID)";
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                strSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();

            DataSet dstEmployee = dbTORSADEX.ExecuteDataSet(CommandType.Text, strSQL);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstEmployee);
            return envelope;
        }

        public IEnvelope SelectEmployeeFundType(string EmpId, string _cri)
        {
            #region Get PF Type ID 
            // Returns every column of setup_emp_fund_type for one employee and one EFT_TYPE value.
            // Both values are bound as strings, so no rows come back when either one does not
            // match exactly.
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strEmpIdParam = BuildQueryParameterName(dbTORSADEX, "EMP_ID");
            string strTypeParam = BuildQueryParameterName(dbTORSADEX, "EFT_TYPE");
            string strSQL = @"SELECT * FROM setup_emp_fund_type SEFT
							WHERE SEFT.EMP_ID=" + strEmpIdParam + " AND SEFT.EFT_TYPE=" + strTypeParam;

            DbCommand cmdComponent = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdComponent, strEmpIdParam, DbType.String, EmpId);
            dbTORSADEX.AddInParameter(cmdComponent, strTypeParam, DbType.String, _cri);

            DataSet dstComponent = dbTORSADEX.ExecuteDataSet(cmdComponent);

            IEnvelope envelopePF = new Envelope();
            envelopePF.SetMaster(dstComponent);
            return envelopePF;
            #endregion
        }

        public IEnvelope SelectCalenderPeriodID(IEnvelope _envelope)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            // The master must be a boxed DateTime; the period is matched on its start date.
            DateTime StartDate = (DateTime)_envelope.GetMaster();
            string strSQL = string.Empty;
            // The provider decides the date comparison. On Oracle, both sides are formatted as
            // year/month/day text, so any time of day stored in CLP_DATESTART does not stop a
            // match. On SqlClient, the date literal comes from GlobalVariableClass.SetDateFormat.
            if (dbTORSADEX.DbProviderFactory.ToString().Contains("OracleClient"))
            {
                strSQL = @"SELECT CPR.CLP_ID,CPR.CLP_DESCRIPTION FROM SETUP_CALENDER_PERIOD CPR
							 WHERE to_char(CPR.CLP_DATESTART,'yyyy/MM/dd') = '" + StartDate.ToString("yyyy/MM/dd") + "'";
            }
            else if (dbTORSADEX.DbProviderFactory.ToString().Contains("SqlClient"))
            {
                strSQL = @"SELECT CPR.CLP_ID,CPR.CLP_DESCRIPTION FROM SETUP_CALENDER_PERIOD CPR
							WHERE CPR.CLP_DATESTART = " + GlobalVariableClass.SetDateFormat(StartDate, dbTORSADEX);
            }
            DataSet dstEmployee = dbTORSADEX.ExecuteDataSet(CommandType.Text, strSQL);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstEmployee);
            return envelope;
        }

        public IEnvelope SelectReportEarningDeduction(string _empId, string _clpId, string _year, int _payroll)
        {
            string strSQL = string.Empty;
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            // Both parameter names are created before the branch because all three payroll
            // variants bind the same employee code and period.
            string strEmpParam = BuildQueryParameterName(dbTORSADEX, "EMP_CODE");
            string strPeriodParam = BuildQueryParameterName(dbTORSADEX, "CLP_ID");
            // _payroll picks the non-payroll filter. With 2, SETUP_PAYMENT.PAY_NONPAYROLL is not
            // checked. With 1, only rows where it is 1 or null are kept. With 0, only rows where
            // it is 0 or null are kept. Payments whose PAY_NONPAYROLL is null therefore show up in
            // all three variants.
            if (_payroll == 2)
            {
                // Employee rows join VU_PaySlip on employee code, and each pay slip line joins
                // SETUP_PAYMENT on its payment code. A line is dropped when its standard, current
                // and year-to-date values are all zero. The left join to SETUP_BANK keeps
                // employees with no bank.
                strSQL = @"SELECT VU_PaySlip.Payment as PAY_CODE,EMP.EMP_ID,VU_PaySlip.Period AS CLP_ID,
							PAY.PAY_TYPE,EMP.EMP_CODE,EMP.EMP_LASTNAME,EMP.EMP_FIRSTNAME,EMP.EMP_FATHERNAME,EMP.EMP_PRTADDRESS,
							EMP.EMP_BANK_ACCOUNT,VU_PaySlip.PayMode AS PPM_PAY_MODE,VU_PaySlip.PayStatus AS PPM_PAY_STATUS,
							BNK.BNK_DESCRIPTION,PAY.PAY_DESCRIPTION,
							VU_PaySlip.Standerd AS PPD_STANDERD,VU_PaySlip.Currentpay AS PPD_CURRENT,VU_PaySlip.YTDValue AS PPD_YTD_AMT
							FROM SETUP_EMPLOYEE EMP
							LEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID
							INNER JOIN VU_PaySlip  ON EMP.EMP_cODE=VU_PaySlip.Employee
							INNER JOIN SETUP_PAYMENT PAY ON VU_PaySlip.Payment =PAY.Pay_Code
							WHERE EMP.EMP_CODE=" + strEmpParam + @"
							AND VU_PaySlip.Period = " + strPeriodParam + @" 
							AND (VU_PaySlip.Standerd !=0.00 OR VU_PaySlip.Currentpay !=0.00 OR VU_PaySlip.YTDValue !=0.00) 
							AND (PAY.PAY_TYPE != 3)";
                if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
                {
                    strSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
                }
                // ORDER BY must come last, after the optional access-group clause, or the appended
                // AND would land after it.
                strSQL += " ORDER BY VU_PaySlip.Payment";

            }
            else if (_payroll == 1)
            {
                // The same query as the variant above, with an added condition that keeps only
                // payments whose PAY_NONPAYROLL is 1 or null.
                strSQL = @"SELECT VU_PaySlip.Payment as PAY_CODE,EMP.EMP_ID,VU_PaySlip.Period AS CLP_ID,
							PAY.PAY_TYPE,EMP.EMP_CODE,EMP.EMP_LASTNAME,EMP.EMP_FIRSTNAME,EMP.EMP_FATHERNAME,EMP.EMP_PRTADDRESS,
							EMP.EMP_BANK_ACCOUNT,VU_PaySlip.PayMode AS PPM_PAY_MODE,VU_PaySlip.PayStatus AS PPM_PAY_STATUS,
							BNK.BNK_DESCRIPTION,PAY.PAY_DESCRIPTION,
						   VU_PaySlip.Standerd AS PPD_STANDERD,VU_PaySlip.Currentpay AS PPD_CURRENT,VU_PaySlip.YTDValue AS PPD_YTD_AMT
						   FROM SETUP_EMPLOYEE EMP
						   LEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID
						   INNER JOIN VU_PaySlip  ON EMP.EMP_cODE=VU_PaySlip.Employee
						   INNER JOIN SETUP_PAYMENT PAY ON VU_PaySlip.Payment =PAY.Pay_Code
						   WHERE EMP.EMP_CODE=" + strEmpParam + @"
						   AND VU_PaySlip.Period = " + strPeriodParam + @" 
						   AND (VU_PaySlip.Standerd !=0.00 OR VU_PaySlip.Currentpay !=0.00 OR VU_PaySlip.YTDValue !=0.00) 
						   AND (PAY.PAY_TYPE != 3) AND ( PAY.PAY_NONPAYROLL = 1  OR  PAY.PAY_NONPAYROLL IS NULL  )";
                if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
                {
                    strSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
                }
                strSQL += " ORDER BY VU_PaySlip.Payment";
            }
            else if (_payroll == 0)
            {
                // The same query again, this time keeping only payments whose PAY_NONPAYROLL is 0
                // or null.
                strSQL = @"SELECT VU_PaySlip.Payment as PAY_CODE,EMP.EMP_ID,VU_PaySlip.Period AS CLP_ID,
							PAY.PAY_TYPE,EMP.EMP_CODE,EMP.EMP_LASTNAME,EMP.EMP_FIRSTNAME,EMP.EMP_FATHERNAME,EMP.EMP_PRTADDRESS,
							EMP.EMP_BANK_ACCOUNT,VU_PaySlip.PayMode AS PPM_PAY_MODE,VU_PaySlip.PayStatus AS PPM_PAY_STATUS,
							BNK.BNK_DESCRIPTION,PAY.PAY_DESCRIPTION,
							VU_PaySlip.Standerd AS PPD_STANDERD,VU_PaySlip.Currentpay AS PPD_CURRENT,VU_PaySlip.YTDValue AS PPD_YTD_AMT
							FROM SETUP_EMPLOYEE EMP
							LEFT OUTER JOIN SETUP_BANK BNK ON EMP.BNK_ID=BNK.BNK_ID
							INNER JOIN VU_PaySlip  ON EMP.EMP_cODE=VU_PaySlip.Employee
							INNER JOIN SETUP_PAYMENT PAY ON VU_PaySlip.Payment =PAY.Pay_Code
							WHERE EMP.EMP_CODE=" + strEmpParam + @"
							AND VU_PaySlip.Period = " + strPeriodParam + @" 
							AND (VU_PaySlip.Standerd !=0.00 OR VU_PaySlip.Currentpay !=0.00 OR VU_PaySlip.YTDValue !=0.00) 
							AND (PAY.PAY_TYPE != 3) AND ( PAY.PAY_NONPAYROLL = 0  OR  PAY.PAY_NONPAYROLL IS NULL) ";
                if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
                {
                    strSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
                }
                strSQL += " ORDER BY VU_PaySlip.Payment";
            }
            DataSet dstEmployee;
            // A non-empty text means one of the three variants was built. Those variants hold both
            // placeholders, so both parameters are bound.
            if (strSQL.Length > 0)
            {
                DbCommand cmdEmployee = dbTORSADEX.GetSqlStringCommand(strSQL);
                dbTORSADEX.AddInParameter(cmdEmployee, strEmpParam, DbType.String, _empId);
                dbTORSADEX.AddInParameter(cmdEmployee, strPeriodParam, DbType.String, _clpId);
                dstEmployee = dbTORSADEX.ExecuteDataSet(cmdEmployee);
            }
            else
            {
                dstEmployee = dbTORSADEX.ExecuteDataSet(CommandType.Text, strSQL);
            }

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstEmployee);
            return envelope;
        }

        public IEnvelope SelectReportProvidentFund(string _empId, string _clpId, string _year)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strEmpParam = BuildQueryParameterName(dbTORSADEX, "EMP_CODE");
            string strPeriodParam = BuildQueryParameterName(dbTORSADEX, "CLP_ID");
            // One row comes back for each pf_history_balance row of that employee code and period,
            // joined to the employee by code. The pfh_ columns are renamed to the report's column
            // names, and the employee and employer figures stay as separate columns.
            string strSQL = @" SELECT PFN.pfh_iperiod as CLP_ID, PFN.pfh_iyear as PROVF_YEAR, EMP.EMP_PF_JOINDATE,
								PFN.pfh_semployee as EMP_CODE, EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME, 
								EMP.EMP_FATHERNAME, PFN.pfh_decemp_open_balance as EMP_OPENINGBALC, PFN.pfh_decempr_open_balance as EMPL_OPENINGBALC, 
								PFN.pfh_decemp_contribution as EMP_CONTRIBUTION, PFN.pfh_decempr_contribution as EMPL_CONTRIBUTION, 
								PFN.pfh_decemp_profit as EMP_PROFITEARNED, PFN.pfh_decempr_profit as EMPL_PROFITEARNED, 
								PFN.pfh_decemp_perm_with as EMP_PERWITHDRAW, PFN.pfh_decempr_perm_with as EMPL_PERWITHDRAW, 
								PFN.pfh_decemp_temp_with as EMP_TMPWITHDRAW, PFN.pfh_decempr_temp_with as EMPL_TMPWITHDRAW, 
								PFN.pfh_decemp_temp_with_refund as EMP_RFTMPWITHDRAW, PFN.pfh_decempr_temp_with_refund as EMPL_RFTMPWITHDRAW, 
								EMP.EMP_JOINDATE, EMP.EMP_DOB
								FROM pf_history_balance PFN INNER JOIN
								SETUP_EMPLOYEE EMP ON PFN.pfh_semployee = EMP.emp_code
								WHERE PFN.pfh_semployee=" + strEmpParam + @" AND PFN.pfh_iperiod=" + strPeriodParam;
            if (GlobalVariableClass.SessionAccesGroupsId != null && GlobalVariableClass.SessionAccesGroupsId != "")
            {
                strSQL += " AND EMP.ACG_ID IN(" + GlobalVariableClass.SessionAccesGroupsId + ")";
            }
            // The employee code parameter is matched against pfh_semployee, which the join equates
            // with EMP.emp_code.
            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdRecord, strEmpParam, DbType.String, _empId);
            dbTORSADEX.AddInParameter(cmdRecord, strPeriodParam, DbType.String, _clpId);

            DataSet dstRecord = dbTORSADEX.ExecuteDataSet(cmdRecord);


            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstRecord);
            return envelope;
        }

        public IEnvelope SelectReportLeaveInfoCurrent(string _empId, string _clpId)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strPeriodParam = BuildQueryParameterName(dbTORSADEX, "CLP_ID");
            string strEmpIdParam = BuildQueryParameterName(dbTORSADEX, "EMP_ID");
            // Figures come from vu_leaveInfo and are renamed to match SelectReportLeaveInfo's
            // columns. PrevMonLwp is always the constant 0 here. The leave type is matched both on
            // LT_CODE and on the employee's leave group, so each code resolves to the type of that
            // employee's group.
            string strSQL = @"SELECT LeaveDescription AS LT_DESCRIPTION,EMP_FIRSTNAME,EMP_LASTNAME,

                                    SETUP_LEAVETYPE.lt_id AS LT_ID,

									Openingbal AS LI_OPENING,CurrEncahsed AS ENCASHED,CurrUtilized AS UTILIZED,IsLWP AS LWP,
									UptoEncahsed AS PrevMonEncashed,
									UptoUtilized AS PrevMonUtilized,
									0 PrevMonLwp   
									FROM vu_leaveInfo,SETUP_EMPLOYEE ,SETUP_LEAVETYPE
									where 
									vu_leaveInfo.lm_semployee=SETUP_EMPLOYEE.EMP_CODE 
                                    and SETUP_LEAVETYPE.LVG_ID=SETUP_EMPLOYEE.LVG_ID 
                                    And vu_leaveInfo.LeaveType=SETUP_LEAVETYPE.LT_CODE          
									And vu_leaveInfo.Period= " + strPeriodParam + @"
									AND SETUP_EMPLOYEE.EMP_ID=" + strEmpIdParam;
            // The GROUP BY is built in pieces and must list every selected non-aggregate column.
            // Any column added to the select list has to be added here too, or the database
            // rejects the query.
            strSQL = strSQL + @" group by  Period,LeaveDescription,Openingbal,UptoEncahsed,EMP_FIRSTNAME,EMP_LASTNAME,UptoUtilized,CurrUtilized,IsLWP,";
            strSQL = strSQL + @" LT_ID,";
            strSQL = strSQL + @"  UptoEncahsed,CurrEncahsed,LeaveType    order by LeaveDescription asc";

            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdRecord, strPeriodParam, DbType.String, _clpId);
            dbTORSADEX.AddInParameter(cmdRecord, strEmpIdParam, DbType.String, _empId);

            DataSet dstRecord = dbTORSADEX.ExecuteDataSet(cmdRecord);


            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstRecord);
            return envelope;
        }

        public IEnvelope SelectLeaveType(string _empId, string _clpId)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strPeriodParam = BuildQueryParameterName(dbTORSADEX, "CLP_ID");
            string strEmpIdParam = BuildQueryParameterName(dbTORSADEX, "EMP_ID");
            string strGroupEmpIdParam = BuildQueryParameterName(dbTORSADEX, "LVG_EMP_ID");
            // Leave types are found through vu_leaveInfo rows of the given period and employee, so
            // a type with no row for that period is not returned.
            string strSQL = @"SELECT LT_ID , LT_DESCRIPTION    
									FROM vu_leaveInfo,SETUP_EMPLOYEE  ,SETUP_LEAVETYPE    
									where    
									vu_leaveInfo.lm_semployee=SETUP_EMPLOYEE.EMP_CODE    
                                    And vu_leaveInfo.LeaveType=SETUP_LEAVETYPE.LT_CODE       
									And vu_leaveInfo.Period= " + strPeriodParam + @"
									AND SETUP_EMPLOYEE.EMP_ID=" + strEmpIdParam;
            // The subquery limits types to the employee's own leave group.
            strSQL += @"  AND SETUP_LEAVETYPE.LVG_ID = ( SELECT LVG_ID FROM SETUP_EMPLOYEE WHERE EMP_ID=" + strGroupEmpIdParam + " ) ";

            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdRecord, strPeriodParam, DbType.String, _clpId);
            dbTORSADEX.AddInParameter(cmdRecord, strEmpIdParam, DbType.String, _empId);
            // The same employee id is bound a second time, under the separate name used by the
            // subquery.
            dbTORSADEX.AddInParameter(cmdRecord, strGroupEmpIdParam, DbType.String, _empId);

            DataSet dstRecord = dbTORSADEX.ExecuteDataSet(cmdRecord);


            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstRecord);
            return envelope;
        }

        public IEnvelope SelectDescriptionYearPeriodddd(string _year, string _type)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strYearParam = BuildQueryParameterName(dbTORSADEX, "CL_YEAR");
            string strSQL = @"SELECT * FROM GN_CALENDER_PERIOD WHERE CL_SDESCRIPTION LIKE " + strYearParam + @"  order by cl_iperiod asc ";

            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            // The year is wrapped in % wildcards, so it can match anywhere in CL_SDESCRIPTION. An
            // empty _year becomes "%%", which matches every row with a non-null description.
            dbTORSADEX.AddInParameter(cmdRecord, strYearParam, DbType.String, "%" + _year + "%");

            DataSet dstRecord = dbTORSADEX.ExecuteDataSet(cmdRecord);


            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstRecord);
            return envelope;
        }


        public IEnvelope SelectReportLeaveInfoUptoPreMonth(string _empId, string _startclpId, string _endclpId)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strStartParam = BuildQueryParameterName(dbTORSADEX, "START_CLP_ID");
            string strEndParam = BuildQueryParameterName(dbTORSADEX, "END_CLP_ID");
            string strEmpIdParam = BuildQueryParameterName(dbTORSADEX, "EMP_ID");
            // BETWEEN includes both end periods. For example, start 1 and end 3 sums the encashed,
            // utilized and LWP amounts of periods 1, 2 and 3, giving one row per leave type
            // description.
            string strSQL = @"SELECT  LTY.LT_DESCRIPTION, EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME  ,
							SUM(LINFO.LI_ENCASHED) AS ENCASHED, SUM(LINFO.LI_UTILIZED) AS UTILIZED,SUM(LINFO.ELI_LWP) AS LWP
							FROM PAYROLL_LEAVEINFO LINFO
							INNER JOIN SETUP_EMPLOYEE EMP ON LINFO.EMP_ID=EMP.EMP_ID
							INNER JOIN SETUP_LEAVETYPE LTY ON LINFO.LT_ID=LTY.LT_ID
							WHERE LINFO.CLP_ID  BETWEEN " + strStartParam + @" AND " + strEndParam + @" 
							AND EMP.EMP_ID=" + strEmpIdParam;
            // Grouping is by description and name only, so two leave types that share a
            // description are summed into one row.
            strSQL = strSQL + @" GROUP BY LTY.LT_DESCRIPTION ,EMP.EMP_FIRSTNAME,EMP.EMP_LASTNAME ";

            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdRecord, strStartParam, DbType.String, _startclpId);
            dbTORSADEX.AddInParameter(cmdRecord, strEndParam, DbType.String, _endclpId);
            dbTORSADEX.AddInParameter(cmdRecord, strEmpIdParam, DbType.String, _empId);

            DataSet dstRecord = dbTORSADEX.ExecuteDataSet(cmdRecord);


            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dstRecord);
            return envelope;
        }

        /// <summary>
        /// The first period of the calendar year of the given type (e.g. LEAVES) that holds the period.
        /// </summary>
        public IEnvelope SelectCalenderPeriodRange(string _type, string _clpid)
        {
            // Returns the largest year-start period at or below the given period, as one row. For
            // example, with years of this type starting at periods 1, 13 and 25, period 17 gives
            // 13. With no start at or below the period, MAX still returns one row, and its CLP_ID
            // is null.
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strTypeParam = BuildQueryParameterName(dbTORSADEX, "CY_TYPE");
            string strPeriodParam = BuildQueryParameterName(dbTORSADEX, "CLP_ID");
            string strSQL = @"SELECT MAX(cy_iperiod) AS CLP_ID FROM gn_calender_year
                            WHERE cy_syear_type = " + strTypeParam + " AND cy_iperiod <= " + strPeriodParam;

            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdRecord, strTypeParam, DbType.String, _type);
            // The period is bound as an integer so the <= comparison is numeric. A null _clpid
            // converts to 0, and non-numeric text throws FormatException before the query runs.
            dbTORSADEX.AddInParameter(cmdRecord, strPeriodParam, DbType.Int32, Convert.ToInt32(_clpid));

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dbTORSADEX.ExecuteDataSet(cmdRecord));
            return envelope;
        }

        /// <summary>
        /// Leave of the period _clpId per leave type, with the months _startclpId to _endclpId before it.
        /// </summary>
        public IEnvelope SelectReportLeaveInfo(string _empId, string _startclpId, string _endclpId, string _clpId)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strStartParam = BuildQueryParameterName(dbTORSADEX, "START_CLP_ID");
            string strEndParam = BuildQueryParameterName(dbTORSADEX, "END_CLP_ID");
            string strPeriodParam = BuildQueryParameterName(dbTORSADEX, "CLP_ID");
            string strEmpIdParam = BuildQueryParameterName(dbTORSADEX, "EMP_ID");
            // Each CASE routes a row by its period. Rows of _clpId feed the opening, encashed,
            // utilized and LWP columns. All other rows in the range feed the PrevMon columns. For
            // example, start 1, end 3 and period 4 puts period 4 in the current columns and
            // periods 1 to 3 in the PrevMon columns. If _clpId falls inside the range, its rows
            // count only once, in the current columns.
            string strSQL = @"SELECT LTY.LT_DESCRIPTION, EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME, LTY.LT_ID,
                            SUM(CASE WHEN LINFO.CLP_ID = " + strPeriodParam + @" THEN LINFO.LI_OPENING ELSE 0 END) AS LI_OPENING,
                            SUM(CASE WHEN LINFO.CLP_ID = " + strPeriodParam + @" THEN LINFO.LI_ENCASHED ELSE 0 END) AS ENCASHED,
                            SUM(CASE WHEN LINFO.CLP_ID = " + strPeriodParam + @" THEN LINFO.LI_UTILIZED ELSE 0 END) AS UTILIZED,
                            SUM(CASE WHEN LINFO.CLP_ID = " + strPeriodParam + @" THEN LINFO.ELI_LWP ELSE 0 END) AS LWP,
                            SUM(CASE WHEN LINFO.CLP_ID <> " + strPeriodParam + @" THEN LINFO.LI_ENCASHED ELSE 0 END) AS PrevMonEncashed,
                            SUM(CASE WHEN LINFO.CLP_ID <> " + strPeriodParam + @" THEN LINFO.LI_UTILIZED ELSE 0 END) AS PrevMonUtilized,
                            SUM(CASE WHEN LINFO.CLP_ID <> " + strPeriodParam + @" THEN LINFO.ELI_LWP ELSE 0 END) AS PrevMonLwp
                            FROM PAYROLL_LEAVEINFO LINFO
                            INNER JOIN SETUP_EMPLOYEE EMP ON LINFO.EMP_ID=EMP.EMP_ID
                            INNER JOIN SETUP_LEAVETYPE LTY ON LINFO.LT_ID=LTY.LT_ID
                            WHERE (LINFO.CLP_ID BETWEEN " + strStartParam + " AND " + strEndParam + " OR LINFO.CLP_ID = " + strPeriodParam + @")
                            AND EMP.EMP_ID=" + strEmpIdParam + @"
                            GROUP BY LTY.LT_DESCRIPTION, EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME, LTY.LT_ID ORDER BY LTY.LT_DESCRIPTION";

            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            // A single parameter covers every occurrence of the period placeholder in the text.
            // Parameters are matched by name, so the order of these calls need not follow the
            // text.
            dbTORSADEX.AddInParameter(cmdRecord, strPeriodParam, DbType.String, _clpId);
            dbTORSADEX.AddInParameter(cmdRecord, strStartParam, DbType.String, _startclpId);
            dbTORSADEX.AddInParameter(cmdRecord, strEndParam, DbType.String, _endclpId);
            dbTORSADEX.AddInParameter(cmdRecord, strEmpIdParam, DbType.String, _empId);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dbTORSADEX.ExecuteDataSet(cmdRecord));
            return envelope;
        }

        /// <summary>
        /// Leave per leave type from the year's first period _startclpId up to the period _clpId.
        /// </summary>
        public IEnvelope SelectReportLeaveDetail(string _empId, string _startclpId, string _endclpid, string _clpid)
        {
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();
            string strStartParam = BuildQueryParameterName(dbTORSADEX, "START_CLP_ID");
            string strPeriodParam = BuildQueryParameterName(dbTORSADEX, "CLP_ID");
            string strEmpIdParam = BuildQueryParameterName(dbTORSADEX, "EMP_ID");
            // The opening balance is taken only from the start period's row, while encashed,
            // utilized and LWP are summed over every period from start to _clpid inclusive. For
            // example, start 7 and period 9 gives the opening of period 7 and the sums of periods
            // 7, 8 and 9. _endclpid is not bound.
            string strSQL = @"SELECT EMP.EMP_CODE, EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME, LTY.LT_ID, LTY.LT_DESCRIPTION,
                            SUM(CASE WHEN LINFO.CLP_ID = " + strStartParam + @" THEN LINFO.LI_OPENING ELSE 0 END) AS LI_OPENING,
                            SUM(LINFO.LI_ENCASHED) AS ENCASHED, SUM(LINFO.LI_UTILIZED) AS UTILIZED, SUM(LINFO.ELI_LWP) AS LWP
                            FROM PAYROLL_LEAVEINFO LINFO
                            INNER JOIN SETUP_EMPLOYEE EMP ON LINFO.EMP_ID=EMP.EMP_ID
                            INNER JOIN SETUP_LEAVETYPE LTY ON LINFO.LT_ID=LTY.LT_ID
                            WHERE LINFO.CLP_ID BETWEEN " + strStartParam + " AND " + strPeriodParam + @"
                            AND EMP.EMP_ID=" + strEmpIdParam + @"
                            GROUP BY EMP.EMP_CODE, EMP.EMP_FIRSTNAME, EMP.EMP_LASTNAME, LTY.LT_ID, LTY.LT_DESCRIPTION ORDER BY LTY.LT_DESCRIPTION";

            DbCommand cmdRecord = dbTORSADEX.GetSqlStringCommand(strSQL);
            dbTORSADEX.AddInParameter(cmdRecord, strStartParam, DbType.String, _startclpId);
            dbTORSADEX.AddInParameter(cmdRecord, strPeriodParam, DbType.String, _clpid);
            dbTORSADEX.AddInParameter(cmdRecord, strEmpIdParam, DbType.String, _empId);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(dbTORSADEX.ExecuteDataSet(cmdRecord));
            return envelope;
        }

        /// <summary>
        /// Days of leave applied for and not yet sanctioned, per employee code and leave type
        /// (the leave type's LT_ID comes back as lt_description, which the leave detail report matches on).
        /// </summary>
        public IEnvelope SelectPendingLeaves()
        {
            // A request counts as pending while its sanctioned-from date is null. Days are counted
            // inclusively and scaled by the leave multiple. For example, applied from the 1st to
            // the 3rd gives DATEDIFF 2, plus 1 is 3, and with a multiple of 0.5 that is 1.5 days.
            // The leave type join also requires the employee's leave group, so each code resolves
            // to one type.
            string strSQL = @"SELECT LFD.lfd_semployee AS emp_code, LTY.LT_ID AS lt_description,
                            SUM((DATEDIFF(day, LFD.lfd_dateapplied_from, LFD.lfd_dateapplied_to) + 1) * LFD.lfd_decleavemultiple) AS Pending
                            FROM leave_form_detail LFD
                            INNER JOIN SETUP_EMPLOYEE EMP ON LFD.lfd_semployee=EMP.EMP_CODE
                            INNER JOIN SETUP_LEAVETYPE LTY ON LTY.LT_CODE=LFD.lfd_sleave_type AND LTY.LVG_ID=EMP.LVG_ID
                            WHERE LFD.lfd_datesanctioned_from IS NULL
                            GROUP BY LFD.lfd_semployee, LTY.LT_ID";
            Database dbTORSADEX = DatabaseFactory.CreateDatabase();

            IEnvelope envelope = new Envelope();
            // The query takes no parameters and no access-group filter, so it returns pending
            // leave for every employee.
            envelope.SetMaster(dbTORSADEX.ExecuteDataSet(CommandType.Text, strSQL));
            return envelope;
        }

        /// <summary>
        /// The pay slip lists the employee's earnings and deductions of the period, payroll and non-payroll.
        /// </summary>
        public IEnvelope SelectReportPaySlip(string _empCode, string _clpID, string _year)
        {
            // The value 2 selects the earnings and deduction variant that does not filter on
            // PAY_NONPAYROLL.
            return SelectReportEarningDeduction(_empCode, _clpID, _year, 2);
        }

        #endregion

        private static string BuildQueryParameterName(Database db, string name)
        {
            // Oracle's client expects named parameters with a colon prefix, and other providers
            // get @. For example, "EMP_ID" becomes ":EMP_ID" or "@EMP_ID". The same prefixed
            // string is used both in the SQL text and as the name passed to AddInParameter, so the
            // two always match.
            return (db.DbProviderFactory.ToString().Contains("OracleClient") ? ":" : "@") + name;
        }


    }
}
