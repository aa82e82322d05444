/*
 * Checks a staff loan request made through a workflow template before it is submitted. Every
 * failed rule throws an Exception whose message names the rule and the values involved. The single
 * method reads the entered field values from session and finds which template rows carry the loan
 * attributes. From these it takes the loan type, amount, applied date, installment count and DBR
 * slot. It then runs, in order, duplicate-application checks across the active loan template
 * tables, a debt-burden-ratio check, grade-based amount limits, and age, service and per-loan-type
 * period rules. The computed DBR and limit amount are written back into the value array, which can
 * be the same array object kept in session.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using AjaxControlToolkit;
using System.Web.Configuration;
using System.Collections.Generic;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using System.Transactions;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.TND.CORE;
using TORSADEX.HR.HRIS.TND.BUSINESSLOGIC;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ATTENDANCE.CORE;
using TORSADEX.HR.HRIS.ATTENDANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {

        /// <summary>
        /// Returns normally only when every applicable rule passes; any failing rule ends it with
        /// an Exception. Validation runs only when the template has field rows and the workflow's
        /// WFE_ID is "9"; otherwise the method returns without checking anything. It needs
        /// Session["TextBoxCount"], lblTmpId.Text and lblWFId.Text to be set before it is called.
        /// </summary>
        private void CheckEligiblitybyLoanType()
        {
            // TextBoxCount must be present in session and parse as an int, or this line throws
            // before any rule runs; it sizes only the fallback arrays used when the session arrays
            // are absent.
            int lengthArray = int.Parse(Session["TextBoxCount"].ToString());
            string[] myArray = new string[lengthArray];
            string[] myReqArray = new string[lengthArray];
            // When TextDataArray exists, myArray becomes a reference to the array stored in
            // session, not a copy. The writes into myArray further down (DBR value, limit amount)
            // therefore change the session array too. Its length then comes from the session
            // array, not from TextBoxCount.
            if (Session["TextDataArray"] != null)
                myArray = (string[])Session["TextDataArray"];

            if (Session["TextReqArray"] != null)
                myReqArray = (string[])Session["TextReqArray"];


            // Parsed request values: loan type ID, applied date as text, amount, installment count
            // in months (see AddMonths below), and the DBR and markup figures read from the staff
            // loan setup.
            string loanTypeID = string.Empty;

            string saveAppldate = string.Empty;
            double saveAppAmntprorata = 0;
            int savePeriod = 0;
            int saveDBR = 0;
            int saveMarkUp = 0;
            string loanTypeFormContID = string.Empty;

            // Each Sector/Description pair holds a template row index (as a string) and its
            // FLD_CAPTION, but the names are shifted. LoanAmountSector is the loan type field,
            // LoanAppldateSector the amount, LoanInstallmentSector the applied date, LoanDBRSector
            // the installment count, LoanDBRValueSector the DBR field and LimitAmountSector the
            // limit field.
            string LoanAmountSector = string.Empty;
            string LoanTypeDescriptionPayRoll = string.Empty;
            string LoanAppldateSector = string.Empty;
            string LoanAppldateDescriptionPayRoll = string.Empty;
            string LoanInstallmentSector = string.Empty;
            string LoanInstallmentDescriptionPayRoll = string.Empty;
            string LoanDBRSector = string.Empty;
            string LoanDBRDescriptionPayRoll = string.Empty;
            string LimitAmountSector = string.Empty;
            string LimitAmountDescriptionPayRoll = string.Empty;
            string LoanDBRValueSector = string.Empty;
            string LoanDBRValueDescriptionPayRoll = string.Empty;


            // Each flag is set only when the template contains the matching attribute row. Loan
            // type, amount, applied date, installment and DBR are all required further down, and a
            // missing one throws a "Please Select/Enter ... Again" message. The limit flag only
            // controls whether the limit amount is written back.
            bool isLoanType = false;
            bool isLoanAmount = false;
            bool isLoanAppdate = false;
            bool isLoanInstallment = false;
            bool isLoanDBR = false;
            bool isLimitAmount = false;

            IBLLeaveFormDetail lvDetail = EssBLFactory.GetLeaveFormDetail();
            IEnvelope lvEnv = new Envelope();
            LeaveFormDetailSchema lvDtlSchema = new LeaveFormDetailSchema();




            // The fields of the template named by lblTmpId.Text. Each field row's position in this
            // table is used directly as the index into myArray, so the field rows and the entered
            // values must be in the same order.
            IBLWFTemplate wfTemplateController = WFBLFactory.GetWFTemplate();
            IEnvelope wfTemplateEnvolpe = new Envelope();
            wfTemplateEnvolpe.SetMaster(lblTmpId.Text);
            DataSet dsWfTemplate = (DataSet)wfTemplateController.GetFieldsDataByTmpID(wfTemplateEnvolpe).GetMaster();
            if (dsWfTemplate.Tables[0].Rows.Count > 0)
            {
                // Loads the workflow named by lblWFId.Text only to read its WFE_ID, which decides
                // whether the loan rules apply at all.
                IBLWF wfController = WFBLFactory.GetWF();
                WFSchema wfSchema = new WFSchema();
                IEnvelope wfEnvolpe = new Envelope();
                wfSchema.WorkFlowID = lblWFId.Text;
                wfEnvolpe.SetMaster(wfSchema);
                DataSet dsWf = (DataSet)wfController.GetByID(wfEnvolpe).GetMaster();
                if (dsWf.Tables[0].Rows.Count > 0)
                {
                    if (dsWf.Tables[0].Rows[0]["WFE_ID"].ToString() == "9")//LOAN
                    {
                        if (dsWfTemplate.Tables[0].Columns.Contains("FLD_ATTRIBUTE"))
                        {
                            if (dsWfTemplate.Tables[0].Columns.Contains("FLD_ATTRIBUTE"))
                            {
                                // Each lookup below takes the first row whose FLD_ATTRIBUTE
                                // matches, finds that row's index and checks myArray at that
                                // index. A null entry means the field was left empty, and the
                                // field's caption is put into the message. For example, if the
                                // Loan_Amount row is the third field row, its value is read from
                                // myArray[2].
                                DataRow FLD_LOAN_TYPE = dsWfTemplate.Tables[0].Select("FLD_ATTRIBUTE = 'FLD_LOAN_TYPE'").FirstOrDefault();
                                if (FLD_LOAN_TYPE != null)
                                {
                                    isLoanType = true;
                                    // The row index is kept as a string and converted back with
                                    // Convert.ToInt32 at every use.
                                    LoanAmountSector = Convert.ToString(dsWfTemplate.Tables[0].Rows.IndexOf(FLD_LOAN_TYPE));
                                    LoanTypeDescriptionPayRoll = FLD_LOAN_TYPE["FLD_CAPTION"].ToString();
                                    if (myArray[Convert.ToInt32(LoanAmountSector)] == null)
                                    {
                                        throw new Exception(LoanTypeDescriptionPayRoll + " Must Be Selected ");
                                    }
                                }
                                // The amount field's index goes into LoanAppldateSector; it is
                                // parsed as a double when saveAppAmntprorata is set.
                                DataRow FLD_LOAN_AMOUNT = dsWfTemplate.Tables[0].Select("FLD_ATTRIBUTE = 'Loan_Amount'").FirstOrDefault();
                                if (FLD_LOAN_AMOUNT != null)
                                {
                                    isLoanAmount = true;

                                    LoanAppldateSector = Convert.ToString(dsWfTemplate.Tables[0].Rows.IndexOf(FLD_LOAN_AMOUNT));
                                    LoanAppldateDescriptionPayRoll = FLD_LOAN_AMOUNT["FLD_CAPTION"].ToString();
                                    if (myArray[Convert.ToInt32(LoanAppldateSector)] == null)
                                    {
                                        throw new Exception(LoanAppldateDescriptionPayRoll + " Must Be Selected ");
                                    }
                                }
                                // The applied-date field's index goes into LoanInstallmentSector;
                                // the value at that index becomes saveAppldate.
                                DataRow FLD_LOAN_APPDATE = dsWfTemplate.Tables[0].Select("FLD_ATTRIBUTE = 'Loan_AppDate'").FirstOrDefault();
                                if (FLD_LOAN_APPDATE != null)
                                {
                                    isLoanAppdate = true;
                                    LoanInstallmentSector = Convert.ToString(dsWfTemplate.Tables[0].Rows.IndexOf(FLD_LOAN_APPDATE));
                                    LoanInstallmentDescriptionPayRoll = FLD_LOAN_APPDATE["FLD_CAPTION"].ToString();
                                    if (myArray[Convert.ToInt32(LoanInstallmentSector)] == null)
                                    {
                                        throw new Exception(LoanInstallmentDescriptionPayRoll + " Must Be Selected ");
                                    }
                                }
                                // The installment field's index goes into LoanDBRSector; the value
                                // at that index is parsed as the number of months.
                                DataRow FLD_LOAN_INSTALLMENT = dsWfTemplate.Tables[0].Select("FLD_ATTRIBUTE = 'Loan_Installment'").FirstOrDefault();
                                if (FLD_LOAN_INSTALLMENT != null)
                                {
                                    isLoanInstallment = true;
                                    LoanDBRSector = Convert.ToString(dsWfTemplate.Tables[0].Rows.IndexOf(FLD_LOAN_INSTALLMENT));
                                    LoanDBRDescriptionPayRoll = FLD_LOAN_INSTALLMENT["FLD_CAPTION"].ToString();
                                    if (myArray[Convert.ToInt32(LoanDBRSector)] == null)
                                    {
                                        throw new Exception(LoanDBRDescriptionPayRoll + " Must Be Selected ");
                                    }
                                }
                                // The DBR field's index is kept so the computed DBR percentage can
                                // be written into myArray at that position later.
                                DataRow FLD_LOAN_DBR = dsWfTemplate.Tables[0].Select("FLD_ATTRIBUTE = 'Loan_DBR'").FirstOrDefault();
                                if (FLD_LOAN_DBR != null)
                                {
                                    isLoanDBR = true;
                                    LoanDBRValueSector = Convert.ToString(dsWfTemplate.Tables[0].Rows.IndexOf(FLD_LOAN_DBR));
                                    LoanDBRValueDescriptionPayRoll = FLD_LOAN_DBR["FLD_CAPTION"].ToString();
                                    if (myArray[Convert.ToInt32(LoanDBRValueSector)] == null)
                                    {
                                        throw new Exception(LoanDBRValueDescriptionPayRoll + " Must Be Selected ");
                                    }
                                }
                                // The limit field is optional; when present, its slot in myArray
                                // receives the limit amount read from the grade limit setup.
                                DataRow FLD_LIMIT_AMOUNT = dsWfTemplate.Tables[0].Select("FLD_ATTRIBUTE = 'Limit_Amount'").FirstOrDefault();
                                if (FLD_LIMIT_AMOUNT != null)
                                {
                                    isLimitAmount = true;
                                    LimitAmountSector = Convert.ToString(dsWfTemplate.Tables[0].Rows.IndexOf(FLD_LIMIT_AMOUNT));
                                    LimitAmountDescriptionPayRoll = FLD_LIMIT_AMOUNT["FLD_CAPTION"].ToString();
                                    if (myArray[Convert.ToInt32(LimitAmountSector)] == null)
                                    {
                                        throw new Exception(LimitAmountDescriptionPayRoll + " Must Be Selected ");
                                    }
                                }
                            }
                        }
                        // The loan type ID is the raw text entered for the loan type field and is
                        // passed unchanged to every staff loan lookup below.
                        if (isLoanType)
                        {
                            loanTypeID = myArray[Convert.ToInt32(LoanAmountSector)].ToString();
                        }
                        else
                        {
                            throw new Exception("Please Select " + LoanTypeDescriptionPayRoll + " Again then Proceed");
                        }
                        if (isLoanAmount)
                        {
                            saveAppAmntprorata = Convert.ToDouble(myArray[Convert.ToInt32(LoanAppldateSector)].ToString());
                        }
                        else
                        {
                            throw new Exception("Please Enter " + LoanAppldateDescriptionPayRoll + " Again then Proceed");
                        }
                        if (isLoanAppdate)
                        {
                            // saveAppldate is parsed again with Convert.ToDateTime at every date
                            // rule below, so it must be a date string the current culture can
                            // read.
                            saveAppldate = myArray[Convert.ToInt32(LoanInstallmentSector)].ToString();

                            // On an ORACLE database the stored value may be a to_date expression
                            // rather than a plain date. Remove(0, 9) drops the first nine
                            // characters and the second Remove keeps only the next ten. This
                            // assumes the expression starts at position 0 and the date text is
                            // exactly ten characters long right after it.
                            if (ConfigurationManager.AppSettings["HCMDatabaseName"].ToString() == "ORACLE")
                            {
                                if (saveAppldate.Contains("to_date"))
                                {
                                    saveAppldate = saveAppldate.Remove(0, 9);
                                    saveAppldate = saveAppldate.Remove(10, saveAppldate.Length - 10);
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Please Select " + LoanInstallmentDescriptionPayRoll + " Again then Proceed");
                        }
                        if (isLoanInstallment)
                        {
                            // savePeriod is the installment count; it is used as months through
                            // AddMonths, and the 240-month rule below compares against it
                            // directly.
                            savePeriod = Convert.ToInt32(myArray[Convert.ToInt32(LoanDBRSector)].ToString());
                        }
                        else
                        {
                            throw new Exception("Please Select " + LoanDBRDescriptionPayRoll + " Again then Proceed");
                        }

                        //Check Eligibility by LoanType 
                        IBLStaffLoan blSLoan = (IBLStaffLoan)SetupBLFactory.GetStaffLoan();
                        IEnvelope envSLoan = new Envelope();
                        // Assumes the lookup returns at least one row; the description text, not
                        // the ID, decides which rule branch runs below, always through substring
                        // tests with Contains.
                        DataSet dsSTitle = (DataSet)blSLoan.GetLoanTitleByLoanTypeIDPayroll(loanTypeID).GetMaster();
                        string checkLoanTypeTitle = dsSTitle.Tables[0].Rows[0]["lt_sloan_description"].ToString();
                        DataSet dsChkSloan = new DataSet();
                        DataSet dsSTitle1 = new DataSet();
                        string loanTypeMarkup = string.Empty;
                        DataSet dschketemplates = new DataSet();
                        // Each active template row names a table (TMP_TABLENAME) and a template ID
                        // that CheckloanAlreadyTakenTemplate searches for earlier applications by
                        // this employee. If the list is empty, every branch below throws "No
                        // Active Loan Templates Found".
                        dschketemplates = (DataSet)blSLoan.CheckloanTemplatesbyWFEIDandStatus().GetMaster();
                        // Branch order matters because matching is by substring: "House Loan" is
                        // tested first, then "Advance House Rent", "Emergency Personal Loan" and
                        // "Transport Loan"; any other title uses the generic branch at the end.
                        if (checkLoanTypeTitle.Contains("House Loan"))
                        {
                            //Check Already Loan Applied on Loan Type-HOUSE LOAN For ALL.
                            if (dschketemplates.Tables[0].Rows.Count > 0)
                            {
                                // In this branch and the next three, templates whose
                                // TMP_TABLECREATED is 0 are passed over, and only templates with a
                                // created table are queried.
                                foreach (DataRow drLoanTemp in dschketemplates.Tables[0].Rows)
                                {
                                    if (Convert.ToInt32(drLoanTemp["TMP_TABLECREATED"].ToString()) == 0)
                                    {

                                    }
                                    else
                                    {

                                        if (dsSTitle1.Tables.Count > 0)
                                            dsSTitle1.Tables.RemoveAt(0);
                                        //Check Eligibility by LoanType (Check Only Loan Type 004-House Loan( House Loan Renovation ) Rule) For Already 004 applied Check Only MASTER Tables
                                        dsSTitle1 = (DataSet)blSLoan.GetLoanTitleByLoanTypeIDPayroll("004").GetMaster();
                                        loanTypeMarkup = dsSTitle1.Tables[0].Rows[0]["lt_sloan_description"].ToString();

                                        // Any row returned for this employee, type "004" and the
                                        // applied date counts as an existing application and stops
                                        // the request. What counts as a match is decided inside
                                        // CheckloanAlreadyTakenTemplate.
                                        dsChkSloan = (DataSet)blSLoan.CheckloanAlreadyTakenTemplate(drLoanTemp["TMP_TABLENAME"].ToString(), drLoanTemp["TMP_ID"].ToString(),
                                            CommonMethods.UserContext.EmployeeID, "004", Convert.ToDateTime(saveAppldate).Date).GetMaster();
                                        // Tables[0] must exist in the returned DataSet; a zero-row
                                        // table means no earlier application was found in this
                                        // template.
                                        if (dsChkSloan.Tables[0].Rows.Count > 0)
                                        {
                                            throw new Exception("Loan Request Failed - Already Applied Loan For Type - [ " + loanTypeMarkup + " ]");
                                        }
                                        if (dsChkSloan.Tables.Count > 0)
                                            dsChkSloan.Tables.RemoveAt(0);
                                        //Check Eligibility by LoanType (Same Loan Type Rule) For Already Check Only MASTER Tables.
                                        dsChkSloan = (DataSet)blSLoan.CheckloanAlreadyTakenTemplate(drLoanTemp["TMP_TABLENAME"].ToString(), drLoanTemp["TMP_ID"].ToString(),
                                            CommonMethods.UserContext.EmployeeID, loanTypeID, Convert.ToDateTime(saveAppldate).Date).GetMaster();
                                        // The second query repeats the search for the requested
                                        // loan type itself, so a house loan request is refused if
                                        // either type "004" or the same type is already present.
                                        if (dsChkSloan.Tables[0].Rows.Count > 0)
                                        {
                                            throw new Exception("Loan Request Failed - Already Applied Loan For Type - [ " + checkLoanTypeTitle + " ]");
                                        }

                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Loan Request Failed - No Active Loan Templates Found");
                            }
                        }
                        else if (checkLoanTypeTitle.Contains("Advance House Rent"))
                        {
                            // Same shape as the House Loan branch, with "001" as the fixed type
                            // searched before the requested type.
                            if (dschketemplates.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow drLoanTemp in dschketemplates.Tables[0].Rows)
                                {
                                    if (Convert.ToInt32(drLoanTemp["TMP_TABLECREATED"].ToString()) == 0)
                                    {

                                    }
                                    else
                                    {
                                        if (dsSTitle1.Tables.Count > 0)
                                            dsSTitle1.Tables.RemoveAt(0);
                                        //Check Eligibility by LoanType (Check Only Loan Type 001-Advance Rent Loan Rule) For Already 001 applied Check Only MASTER Tables
                                        dsSTitle1 = (DataSet)blSLoan.GetLoanTitleByLoanTypeIDPayroll("001").GetMaster();
                                        loanTypeMarkup = dsSTitle1.Tables[0].Rows[0]["lt_sloan_description"].ToString();

                                        if (dsChkSloan.Tables.Count > 0)
                                            dsChkSloan.Tables.RemoveAt(0);
                                        // A hit on type "001" is reported with the title looked up
                                        // for "001", not with the requested loan's title.
                                        dsChkSloan = (DataSet)blSLoan.CheckloanAlreadyTakenTemplate(drLoanTemp["TMP_TABLENAME"].ToString(), drLoanTemp["TMP_ID"].ToString(),
                                            CommonMethods.UserContext.EmployeeID, "001", Convert.ToDateTime(saveAppldate).Date).GetMaster();
                                        if (dsChkSloan.Tables[0].Rows.Count > 0)
                                        {
                                            throw new Exception("Loan Request Failed - Already Applied Loan For Type - [ " + loanTypeMarkup + " ]");
                                        }


                                        //Check Eligibility by LoanType (Same Loan Type Rule) For Already Check Only MASTER Tables.
                                        dsChkSloan = (DataSet)blSLoan.CheckloanAlreadyTakenTemplate(drLoanTemp["TMP_TABLENAME"].ToString(), drLoanTemp["TMP_ID"].ToString(),
                                            CommonMethods.UserContext.EmployeeID, loanTypeID, Convert.ToDateTime(saveAppldate).Date).GetMaster();
                                        if (dsChkSloan.Tables[0].Rows.Count > 0)
                                        {
                                            throw new Exception("Loan Request Failed - Already Applied Loan For Type - [ " + checkLoanTypeTitle + " ]");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Loan Request Failed - No Active Loan Templates Found");
                            }
                        }
                        else if (checkLoanTypeTitle.Contains("Emergency Personal Loan"))
                        {
                            if (dschketemplates.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow drLoanTemp in dschketemplates.Tables[0].Rows)
                                {
                                    if (Convert.ToInt32(drLoanTemp["TMP_TABLECREATED"].ToString()) == 0)
                                    {

                                    }
                                    else
                                    {
                                        if (dsSTitle1.Tables.Count > 0)
                                            dsSTitle1.Tables.RemoveAt(0);
                                        // The "002" title is read into loanTypeMarkup, but in this
                                        // branch only the requested loan type is searched for an
                                        // earlier application.
                                        dsSTitle1 = (DataSet)blSLoan.GetLoanTitleByLoanTypeIDPayroll("002").GetMaster();
                                        loanTypeMarkup = dsSTitle1.Tables[0].Rows[0]["lt_sloan_description"].ToString();

                                        if (dsChkSloan.Tables.Count > 0)
                                            dsChkSloan.Tables.RemoveAt(0);
                                        //Check Eligibility by LoanType (Same Loan Type Rule) For Already Check Only MASTER Tables.
                                        dsChkSloan = (DataSet)blSLoan.CheckloanAlreadyTakenTemplate(drLoanTemp["TMP_TABLENAME"].ToString(), drLoanTemp["TMP_ID"].ToString(),
                                            CommonMethods.UserContext.EmployeeID, loanTypeID, Convert.ToDateTime(saveAppldate).Date).GetMaster();
                                        // A row in any created template table for the requested
                                        // type refuses the request.
                                        if (dsChkSloan.Tables[0].Rows.Count > 0)
                                        {
                                            throw new Exception("Loan Request Failed - Already Applied Loan For Type - [ " + checkLoanTypeTitle + " ]");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Loan Request Failed - No Active Loan Templates Found");
                            }
                        }
                        else if (checkLoanTypeTitle.Contains("Transport Loan"))
                        {
                            if (dschketemplates.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow drLoanTemp in dschketemplates.Tables[0].Rows)
                                {
                                    if (Convert.ToInt32(drLoanTemp["TMP_TABLECREATED"].ToString()) == 0)
                                    {

                                    }
                                    else
                                    {
                                        if (dsSTitle1.Tables.Count > 0)
                                            dsSTitle1.Tables.RemoveAt(0);
                                        // As in the previous branch, the "003" title is read and
                                        // only the requested type is searched.
                                        dsSTitle1 = (DataSet)blSLoan.GetLoanTitleByLoanTypeIDPayroll("003").GetMaster();
                                        loanTypeMarkup = dsSTitle1.Tables[0].Rows[0]["lt_sloan_description"].ToString();


                                        if (dsChkSloan.Tables.Count > 0)
                                            dsChkSloan.Tables.RemoveAt(0);
                                        //Check Eligibility by LoanType (Same Loan Type Rule) For Already Check Only MASTER Tables.
                                        dsChkSloan = (DataSet)blSLoan.CheckloanAlreadyTakenTemplate(drLoanTemp["TMP_TABLENAME"].ToString(), drLoanTemp["TMP_ID"].ToString(),
                                            CommonMethods.UserContext.EmployeeID, loanTypeID, Convert.ToDateTime(saveAppldate).Date).GetMaster();
                                        if (dsChkSloan.Tables[0].Rows.Count > 0)
                                        {
                                            throw new Exception("Loan Request Failed - Already Applied Loan For Type - [ " + checkLoanTypeTitle + " ]");
                                        }
                                    }

                                }
                            }
                            else
                            {
                                throw new Exception("Loan Request Failed - No Active Loan Templates Found");
                            }
                        }
                        else
                        {
                            if (dschketemplates.Tables[0].Rows.Count > 0)
                            {
                                // Unlike the four named branches, this loop does not test
                                // TMP_TABLECREATED, so every active template is queried for the
                                // requested type.
                                foreach (DataRow drLoanTemp in dschketemplates.Tables[0].Rows)
                                {
                                    //Check Eligibility by LoanType (Same Loan Type Rule) For Already Check Only MASTER Tables.
                                    dsChkSloan = (DataSet)blSLoan.CheckloanAlreadyTakenTemplate(drLoanTemp["TMP_TABLENAME"].ToString(), drLoanTemp["TMP_ID"].ToString(),
                                        CommonMethods.UserContext.EmployeeID, loanTypeID, Convert.ToDateTime(saveAppldate).Date).GetMaster();
                                    if (dsChkSloan.Tables[0].Rows.Count > 0)
                                    {
                                        throw new Exception("Loan Request Failed - Already Applied Loan For Type - [ " + checkLoanTypeTitle + " ]");
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Loan Request Failed - No Active Loan Templates Found");
                            }
                        }
                        // DBR step. The SL_MARKUP and SL_DBR setup values for the loan type are
                        // both parsed as int, so a fractional value in setup throws a
                        // FormatException here.
                        if (isLoanDBR)
                        {

                            IBLStaffLoan blloanDBR = (IBLStaffLoan)SetupBLFactory.GetStaffLoan();

                            //Get Markup Percentage By Loan Type

                            DataSet dsLT = (DataSet)blloanDBR.GetLoanbyLoanTypeID(loanTypeID).GetMaster();
                            if (dsLT.Tables[0].Rows.Count > 0)
                            {
                                saveMarkUp = Convert.ToInt32(dsLT.Tables[0].Rows[0]["SL_MARKUP"].ToString());

                                // The salary figure comes from GetNetSalaryOfEmployee keyed by
                                // employee code. The installment is PMT of markup, months and
                                // amount, and the DBR is installment over salary as a percentage.
                                // For example, an installment of 5000 against 20000 gives 25.00.
                                double grossSalary = UXUtilities.GetNetSalaryOfEmployee(CommonMethods.UserContext.EmployeeCode);
                                double calculatedPMT = PMT(saveMarkUp, savePeriod, saveAppAmntprorata);
                                // If the salary is 0, the division gives Infinity or NaN; both
                                // fail the comparison below, so the request is refused with the
                                // DBR message.
                                double dbrValue = Math.Round((calculatedPMT / grossSalary) * 100, 2);
                                // The rounded DBR is stored in the DBR field's slot of myArray,
                                // where it can also reach the session array.
                                myArray[Convert.ToInt32(LoanDBRValueSector)] = dbrValue.ToString();
                                saveDBR = Convert.ToInt32(dsLT.Tables[0].Rows[0]["SL_DBR"].ToString());
                                // A DBR equal to SL_DBR passes. For example, 40.00 against a limit
                                // of 40 is accepted, while 40.01 is refused.
                                if (dbrValue <= saveDBR)
                                {

                                }
                                else
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan DBR : " + dbrValue + " Should be less than or Equal to " + saveDBR + "% ");
                                }

                            }
                            else
                            {
                                throw new Exception("Loan DBR Not Defined for " + checkLoanTypeTitle + " Check Staff Loan Setup ");
                            }

                        }
                        else
                        {
                            throw new Exception("Please Select " + LoanDBRValueDescriptionPayRoll + " Again then Proceed");
                        }

                        // The employee record used for the confirmation, gender, DOB and salary
                        // rules. Its Rows[0] is read in the next block before its row count is
                        // tested further down.
                        DataSet dschkEmp = (DataSet)blSLoan.GetActiveEmployeesbyEmpID(CommonMethods.UserContext.EmployeeID).GetMaster();


                        //Check Eligibility by Age, Confirmation Period, Retirement Age etc.
                        DateTime confirmDate = DateTime.Now;
                        int preMonthsBeforeConfirmationDate = 0;
                        if (!checkLoanTypeTitle.Contains("Advance House Rent"))
                        {
                            // EMP_JOINDATENEW serves as the confirmation date; a blank value means
                            // the employee is treated as not confirmed.
                            if (!string.IsNullOrWhiteSpace(dschkEmp.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()))
                            {
                                confirmDate = Convert.ToDateTime(dschkEmp.Tables[0].Rows[0]["EMP_JOINDATENEW"].ToString()).Date;
                                // The applied date must be strictly later than the confirmation
                                // date; the same day is refused.
                                if (Convert.ToDateTime(saveAppldate).Date > confirmDate.Date)
                                {

                                }
                                else
                                {
                                    throw new Exception("Applied Loan Date " + Convert.ToDateTime(saveAppldate).Date + " Must be Greater than Confirmation Date : " + confirmDate.Date);
                                }
                            }
                            else
                            {
                                throw new Exception("Loan Request Failed - You are Not Confirmed Yet");
                            }
                            // Whole years between the confirmation and the applied date. A
                            // DateTime built from the span's ticks starts in year 1, so
                            // subtracting 1 gives the completed years; for example, a 400-day span
                            // gives year 2 and a result of 1. The span cannot be negative here
                            // because the check above already required a later applied date.
                            DateTime s = DateTime.Parse(saveAppldate);
                            DateTime d = DateTime.Parse(confirmDate.ToString());
                            TimeSpan ts = s.Date - d.Date;
                            // Difference in whole years.
                            preMonthsBeforeConfirmationDate = new DateTime(ts.Ticks).Year - 1;
                        }
                        // LimitGrade and LimitAmount stay empty and 0 when the grade limit block
                        // is skipped for Advance House Rent. Both are reused by the house loan and
                        // personal loan rules further down.
                        string LimitGrade = string.Empty;
                        double LimitAmount = 0;
                        // The same employee lookup as dschkEmp, made again; here only PL_GRADE is
                        // used, to select the applicability and limit rows.
                        DataSet dsSTitleMain = (DataSet)blSLoan.GetActiveEmployeesbyEmpID(CommonMethods.UserContext.EmployeeID).GetMaster();
                        if (dsSTitleMain.Tables[0].Rows.Count > 0)
                        {
                            // A row for the loan type and the employee's grade is required;
                            // without one the employee is refused as not applicable for this loan.
                            DataSet dsAppLoantype = (DataSet)blSLoan.GetApplicantbyLoanTypeIDandGradeID(loanTypeID, (dsSTitleMain.Tables[0].Rows[0]["PL_GRADE"].ToString())).GetMaster();
                            if (dsAppLoantype.Tables[0].Rows.Count > 0)
                            {
                                if (!checkLoanTypeTitle.Contains("Advance House Rent"))
                                {
                                    //Check Limit For Without Grade - 0
                                    DataSet dschkLimitwithoutGrade = (DataSet)blSLoan.GetAllGradeLimitbyLoanTypeIDandGradeID(loanTypeID, "0").GetMaster();
                                    if (dschkLimitwithoutGrade.Tables[0].Rows.Count > 0)
                                    {
                                        // LGW_Equals picks the comparison applied to the amount:
                                        // "1" equal, "2" greater than, "3" less than, "4" at
                                        // least, "5" at most. Any other code applies no limit
                                        // check. For example, with code "5" and a limit of 500000,
                                        // an amount of 600000 is refused.
                                        LimitGrade = dschkLimitwithoutGrade.Tables[0].Rows[0]["LGW_Equals"].ToString();
                                        LimitAmount = Convert.ToDouble(dschkLimitwithoutGrade.Tables[0].Rows[0]["LGW_Amount"].ToString());

                                        if (isLimitAmount)
                                        {
                                            // Written back only when the template has a limit
                                            // field, so the stored limit amount reaches that
                                            // field's slot in myArray.
                                            myArray[Convert.ToInt32(LimitAmountSector)] = LimitAmount.ToString();
                                        }

                                        if (LimitGrade == "1")
                                        {
                                            // Code "1" compares doubles exactly, so the entered
                                            // amount must parse to exactly the stored limit.
                                            if (saveAppAmntprorata == LimitAmount)
                                            {
                                            }
                                            else
                                            {
                                                throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Equal to : " + LimitAmount);
                                            }
                                        }
                                        if (LimitGrade == "2")
                                        {
                                            if (saveAppAmntprorata > LimitAmount)
                                            {
                                            }
                                            else
                                            {
                                                throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Greater Than : " + LimitAmount);
                                            }
                                        }
                                        if (LimitGrade == "3")
                                        {
                                            if (saveAppAmntprorata < LimitAmount)
                                            {
                                            }
                                            else
                                            {
                                                throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Less Than : " + LimitAmount);
                                            }
                                        }
                                        if (LimitGrade == "4")
                                        {
                                            if (saveAppAmntprorata >= LimitAmount)
                                            {
                                            }
                                            else
                                            {
                                                throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Greater or Equal to : " + LimitAmount);
                                            }
                                        }
                                        if (LimitGrade == "5")
                                        {
                                            if (saveAppAmntprorata <= LimitAmount)
                                            {
                                            }
                                            else
                                            {
                                                throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Lesser or Equal to : " + LimitAmount);
                                            }
                                        }
                                    }
                                    else
                                    {

                                        // Grade-specific limit for the employee's PL_GRADE, used
                                        // only after the grade "0" lookup found nothing; if this
                                        // is also missing, the request is refused.
                                        DataSet dschkLimit = (DataSet)blSLoan.GetLimitbyLoanTypeIDandGradeID(loanTypeID, (dsSTitleMain.Tables[0].Rows[0]["PL_GRADE"].ToString())).GetMaster();
                                        if (dschkLimit.Tables[0].Rows.Count > 0)
                                        {
                                            LimitGrade = dschkLimit.Tables[0].Rows[0]["LGW_Equals"].ToString();
                                            LimitAmount = Convert.ToDouble(dschkLimit.Tables[0].Rows[0]["LGW_Amount"].ToString());

                                            // Same write-back as in the grade "0" path, from the
                                            // grade-specific row.
                                            if (isLimitAmount)
                                            {
                                                myArray[Convert.ToInt32(LimitAmountSector)] = LimitAmount.ToString();
                                            }

                                            // The same five LGW_Equals codes as above, applied to
                                            // the grade-specific limit.
                                            if (LimitGrade == "1")
                                            {
                                                if (saveAppAmntprorata == LimitAmount)
                                                {
                                                }
                                                else
                                                {
                                                    throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Equal to : " + LimitAmount);
                                                }
                                            }
                                            if (LimitGrade == "2")
                                            {
                                                if (saveAppAmntprorata > LimitAmount)
                                                {
                                                }
                                                else
                                                {
                                                    throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Greater Than : " + LimitAmount);
                                                }
                                            }
                                            if (LimitGrade == "3")
                                            {
                                                if (saveAppAmntprorata < LimitAmount)
                                                {
                                                }
                                                else
                                                {
                                                    throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Less Than : " + LimitAmount);
                                                }
                                            }
                                            if (LimitGrade == "4")
                                            {
                                                if (saveAppAmntprorata >= LimitAmount)
                                                {
                                                }
                                                else
                                                {
                                                    throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Greater or Equal to : " + LimitAmount);
                                                }
                                            }
                                            if (LimitGrade == "5")
                                            {
                                                if (saveAppAmntprorata <= LimitAmount)
                                                {
                                                }
                                                else
                                                {
                                                    throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Lesser or Equal to : " + LimitAmount);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Limit Amount For Your Grade is Not Defined Check Setup ");
                                        }

                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("You Are Not Applicable For " + checkLoanTypeTitle);
                            }
                        }
                        else
                        {
                            throw new Exception("Employee Grade not Found Check Employee Data");
                        }
                        //End Check Eligibility by Grade      

                        //Start Check Employee DOB , Gender Retirement ETC. Rules
                        if (dschkEmp.Tables[0].Rows.Count > 0)
                        {
                            int retirementAge = 0;

                            DataSet dschkRAge = new DataSet();
                            // GEN_TITLE is compared in lower case. Only "male" and "female" are
                            // accepted, each reading its own retirement key from payroll setup,
                            // and any other value throws.
                            if (!string.IsNullOrWhiteSpace(dschkEmp.Tables[0].Rows[0]["GEN_TITLE"].ToString()))
                            {
                                if (dschkEmp.Tables[0].Rows[0]["GEN_TITLE"].ToString().ToLower() == "male")
                                {
                                    dschkRAge = (DataSet)blSLoan.GetRetirementAgeByGenderPayroll("RETIREMENT_AGE").GetMaster();
                                    if (dschkRAge.Tables[0].Rows.Count > 0)
                                    {
                                        // PDV_VALUE must parse as an int and gives the retirement
                                        // age in years, used by the period rules below.
                                        retirementAge = Convert.ToInt32(dschkRAge.Tables[0].Rows[0]["PDV_VALUE"].ToString());
                                    }
                                    else
                                    {
                                        throw new Exception("Retirement Age of " + dschkEmp.Tables[0].Rows[0]["GEN_TITLE"].ToString().ToLower() + " is Not Defined On Payroll Check Setup");
                                    }
                                }
                                else if (dschkEmp.Tables[0].Rows[0]["GEN_TITLE"].ToString().ToLower() == "female")
                                {
                                    dschkRAge = (DataSet)blSLoan.GetRetirementAgeByGenderPayroll("RETIREMENT_AGE_FEMAIL").GetMaster();
                                    if (dschkRAge.Tables[0].Rows.Count > 0)
                                    {
                                        retirementAge = Convert.ToInt32(dschkRAge.Tables[0].Rows[0]["PDV_VALUE"].ToString());
                                    }
                                    else
                                    {
                                        throw new Exception("Retirement Age of " + dschkEmp.Tables[0].Rows[0]["GEN_TITLE"].ToString().ToLower() + " is Not Defined On Payroll Check Setup");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Gender Not Defined Properly Check Employee Data");
                                }
                            }
                            else
                            {
                                throw new Exception("Employee Gender not Found Check Employee Data");
                            }
                            //Check Period Eligibility (Max Retirement Age - DOB)

                            DateTime installmentTo = Convert.ToDateTime(saveAppldate).AddMonths(savePeriod);
                            double ageinYears = Math.Round(Convert.ToDouble((installmentTo.Subtract(Convert.ToDateTime(saveAppldate)).TotalDays) / 365), 1);

                            // EMP_DOB must hold a parseable date; it is the base for the
                            // employee's age at application and at the end of the loan.
                            DateTime dob = Convert.ToDateTime(dschkEmp.Tables[0].Rows[0]["EMP_DOB"].ToString()).Date;

                            // Age in whole years at the applied date. The day count is truncated
                            // to int before integer division, so for example 10000 days gives 27.
                            int spendDaysfromFirstInstallment = Math.Abs(Convert.ToInt32(Convert.ToDateTime(saveAppldate).Subtract(Convert.ToDateTime(dob.ToString())).TotalDays) / 365);
                            // Age at the last installment. Convert.ToInt32 rounds the double
                            // quotient to the nearest whole number instead of truncating it, so it
                            // can come out one year above the age computed the other way.
                            int ageThroughInstallment = Convert.ToInt32(installmentTo.Subtract(Convert.ToDateTime(dob.ToString())).TotalDays / 365);

                            // Whole years from confirmDate to the end of the loan, using integer
                            // division; for Advance House Rent it counts from today.
                            int MaxPeriodByService = Convert.ToInt32((installmentTo.Date - confirmDate.Date).TotalDays) / 365;
                            int ageInYears = retirementAge - preMonthsBeforeConfirmationDate;

                            // Years left before retirement at the applied date. For example,
                            // retirement age 60 and age 55 give 5 years, which is 60 months.
                            int remainingAge = retirementAge - spendDaysfromFirstInstallment;
                            int remainingAgeByMonth = remainingAge * 12;

                            // The month limit applies only when the service years through the end
                            // of the loan exceed the years left. For example, with 5 years left,
                            // 72 months is refused and 60 months passes.
                            if (MaxPeriodByService > remainingAge)
                            {
                                if (savePeriod > remainingAgeByMonth)
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan Period should be less than or equal to remaining Service Period ");
                                }
                                else
                                {

                                }
                            }

                            // House loan rules: the amount against 60 gross salaries, at most 240
                            // installments, at most 20 years, and the loan must end before
                            // retirement age.
                            if (checkLoanTypeTitle.Contains("House Loan"))
                            {
                                double basicSalary = Convert.ToDouble(dschkEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString());
                                // The multiple of GROSS_SALARY that the amount is compared
                                // against. For example, a gross salary of 50000 gives 3000000.
                                double houseLoanBasedonSalary = Convert.ToDouble(dschkEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString()) * 60;
                                // Reuses the LGW_Equals code from the grade limit with the salary
                                // multiple as the bound. With code "5", 3200000 is refused against
                                // 3000000; with an empty code no comparison is made.
                                if (LimitGrade == "1")
                                {
                                    if (saveAppAmntprorata == houseLoanBasedonSalary)
                                    {
                                    }
                                    else
                                    {
                                        throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Equal to 60 Gross Salary : " + houseLoanBasedonSalary);
                                    }
                                }
                                if (LimitGrade == "2")
                                {
                                    if (saveAppAmntprorata > houseLoanBasedonSalary)
                                    {
                                    }
                                    else
                                    {
                                        throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Greater Than 60 Gross Salary : " + houseLoanBasedonSalary);
                                    }
                                }
                                if (LimitGrade == "3")
                                {
                                    if (saveAppAmntprorata < houseLoanBasedonSalary)
                                    {
                                    }
                                    else
                                    {
                                        throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Less Than 60 Gross Salary : " + houseLoanBasedonSalary);
                                    }
                                }
                                if (LimitGrade == "4")
                                {
                                    if (saveAppAmntprorata >= houseLoanBasedonSalary)
                                    {
                                    }
                                    else
                                    {
                                        throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Greater or Equal to 60 Gross Salary : " + houseLoanBasedonSalary);
                                    }
                                }
                                if (LimitGrade == "5")
                                {
                                    if (saveAppAmntprorata <= houseLoanBasedonSalary)
                                    {
                                    }
                                    else
                                    {
                                        throw new Exception("Applied Loan Amount : " + saveAppAmntprorata + " Must Be Lesser or Equal to 60 Gross Salary : " + houseLoanBasedonSalary);
                                    }
                                }

                                //Install Age
                                int installmentAgeinYears = Convert.ToInt32(installmentTo.Subtract(Convert.ToDateTime(saveAppldate)).TotalDays / 365);

                                // Month and year caps are both checked. Rounding lets a slightly
                                // longer span still count as 20 years, so the 240-month cap is
                                // what bounds the installments.
                                if (savePeriod > 240)
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan Installment Should be less than or equal to 240 Months");
                                }
                                if (installmentAgeinYears > 20)
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan Period Should be less than or equal to 20 years");
                                }

                                // Age at application plus loan years must not pass the retirement
                                // age. For example, 45 plus 20 is 65, which is refused for a
                                // retirement age of 60.
                                if (spendDaysfromFirstInstallment + installmentAgeinYears > retirementAge)
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan Period is exceeded to your age limit");
                                }
                            }
                            else if (checkLoanTypeTitle.Contains("Transport Loan"))
                            {
                                // Transport loans may last at most 5.0 years by the rounded
                                // ageinYears; 60 months rounds to 5.0 and passes.
                                if (ageinYears <= 5)
                                {

                                }
                                else
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan Period Should be less than or equal to 5 years");
                                }
                            }
                            else if (checkLoanTypeTitle.Contains("Personal/Emergency Loan") || checkLoanTypeTitle.Contains("Personal Emergency Loan") || checkLoanTypeTitle.Contains("Personal Loan") || checkLoanTypeTitle.Contains("Emergency Loan"))
                            {
                                double personalEmergencyLoanBasedonGrosSalary = 0;
                                // Sums sm_decgross over every row returned for the employee's code
                                // and PL_PERIOD. With no rows the sum stays 0, so any positive
                                // amount is refused below.
                                DataSet dsPreviousTwoGrossSal = (DataSet)blSLoan.GetPreviousTwoGrossSal(dschkEmp.Tables[0].Rows[0]["EMP_CODE"].ToString(), dschkEmp.Tables[0].Rows[0]["PL_PERIOD"].ToString()).GetMaster();
                                if (dsPreviousTwoGrossSal.Tables[0].Rows.Count > 0)
                                {
                                    for (int i = 0; i <= dsPreviousTwoGrossSal.Tables[0].Rows.Count - 1; i++)
                                    {
                                        personalEmergencyLoanBasedonGrosSalary += Convert.ToDouble(dsPreviousTwoGrossSal.Tables[0].Rows[i]["sm_decgross"].ToString());
                                    }

                                }
                                // The first test that fails decides the message: the amount is
                                // compared with the summed gross salary first, then with the grade
                                // LimitAmount. The second test reports the gross salary in its
                                // text even though it compares the amount.
                                if (saveAppAmntprorata > personalEmergencyLoanBasedonGrosSalary)
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Loan Amount : " + saveAppAmntprorata + " Must Be Lesser or Equal to Three Gross Salary : " + personalEmergencyLoanBasedonGrosSalary);
                                }
                                else if (saveAppAmntprorata > LimitAmount)
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Gross Salary : " + personalEmergencyLoanBasedonGrosSalary + " Must Be Lesser or Equal to Limit Amount : " + LimitAmount);
                                }
                                // Personal and emergency loans may last at most 1.5 rounded years;
                                // 18 months gives about 1.5 and passes.
                                if (ageinYears <= 1.5)
                                {

                                }
                                else
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan Period Should be less than or equal to 1.5 years");
                                }
                            }
                            else if (checkLoanTypeTitle.Contains("Advance House Rent"))
                            {
                                // Annual house rent: the payroll DT_DECFIXED figure times 12 must
                                // cover the amount. For example, 20000 a month gives 240000, so
                                // 250000 is refused.
                                double advanceRentLoanBasedonHRA = 0;
                                DataSet dsHouseRentAmount = (DataSet)blSLoan.GetHouseRentAmountByEmpCode(dschkEmp.Tables[0].Rows[0]["EMP_CODE"].ToString()).GetMaster();
                                if (dsHouseRentAmount.Tables[0].Rows.Count > 0)
                                {
                                    // A blank or "0" DT_DECFIXED is treated as not set up; a
                                    // missing payroll row gives a separate "Not Found" message.
                                    if (!string.IsNullOrWhiteSpace(dsHouseRentAmount.Tables[0].Rows[0]["DT_DECFIXED"].ToString()))
                                    {
                                        if (dsHouseRentAmount.Tables[0].Rows[0]["DT_DECFIXED"].ToString() != "0")
                                        {
                                            advanceRentLoanBasedonHRA = Convert.ToDouble(dsHouseRentAmount.Tables[0].Rows[0]["DT_DECFIXED"].ToString());
                                            advanceRentLoanBasedonHRA = advanceRentLoanBasedonHRA * 12;

                                            if (advanceRentLoanBasedonHRA < saveAppAmntprorata)
                                            {
                                                throw new Exception(checkLoanTypeTitle + " - House Rent Amount : " + advanceRentLoanBasedonHRA + " Must Be Greater or Equal to Loan Amount : " + saveAppAmntprorata);
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception(checkLoanTypeTitle + " - House Rent Amount Not Defined in Payroll Check Setup");
                                        }
                                    }
                                    else
                                    {

                                        throw new Exception(checkLoanTypeTitle + " - House Rent Amount Not Defined in Payroll Check Setup");
                                    }
                                }
                                else
                                {
                                    throw new Exception(checkLoanTypeTitle + " - House Rent Amount Not Found in Payroll");
                                }


                                // Advance house rent may last at most 1.0 rounded years; 12 months
                                // gives about 1.0 and passes, while 13 months gives about 1.1 and
                                // is refused.
                                if (ageinYears <= 1)
                                {

                                }
                                else
                                {
                                    throw new Exception(checkLoanTypeTitle + " - Applied Loan Period Should be less than or equal to 1 year");
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Employee Joining Date not Found Check Employee Data");
                        }


                    }

                }
            }

        }
    }
}
