/*
 * Handles the expense-detail, attached-evidence and print parts of a template request page.
 * Expense rows sit in a DataTable laid out by CreateExpenseDataTable. GetAllExpenseDetail turns
 * each row into an ExpenseDetailSchema and inserts them under the sequence number in lblSeqNo,
 * then UpdateClaimAmounTemplate writes a claim total for the same template, sequence and workflow.
 * Evidence and print settings are driven by "1" tags in labels and recorded as 1 or 2 in
 * Session["AttachEvidence"] and Session["PrintOption"]. CheckAttachEvidenceAttached only enforces
 * its rule once CheckAttachEvidenceOnClick has stored the flag, and that method also sets
 * lblSeqNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OracleClient;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;
using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class ImplementTemplate : BaseClass, System.Web.UI.ICallbackEventHandler
    {
       #region     Local Variable Declaration
        Label lblMsg = new Label();
        string sGetData = "";
        int startDateindex = 0;
        int endDateIndex = 0;
        int TotalLeaveIndex = 0;
        int ExcludedLeaveIndex = 0;
        bool halfLeave = false;

        #endregion

        #region     Function Application

        #region     Expense

        #region       Local Variable
        private string j;
        private object k;
        private string l;
        private int m;

        /// <summary>
        /// Plain accessor over j; the next three properties wrap k, l and m the same way, with no
        /// checks.
        /// </summary>
        public string _empId
        {
            get { return j; }
            set { j = value; }
        }

        public object strTArray
        {
            get { return k; }
            set { k = value; }
        }

        public string _tmpId
        {
            get { return l; }
            set { l = value; }
        }

        public int _seqNo
        {
            get { return m; }
            set { m = value; }
        }
        #endregion 

        /// <summary>
        /// Builds an empty table with 28 columns in a fixed order. FLD_SEQUENCENO is Int32,
        /// EXP_AMOUNT is Decimal, the two EXP_*_DATETIME columns are DateTime, and all the others
        /// are strings. GetAllExpenseDetail and UpdateClaimAmounTemplate read rows by these names,
        /// so renaming a column breaks them.
        /// </summary>
        private DataTable CreateExpenseDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn dc;

            dc = new DataColumn("WF_ID");
            DataColumn dcTmpId = new DataColumn("TMP_ID");
            DataColumn dcseq = new DataColumn("FLD_SEQUENCENO");
            DataColumn dcempID = new DataColumn("EMP_ID");
            DataColumn dcExpenseId = new DataColumn("EXP_ID");
            DataColumn dcExTypeId = new DataColumn("EX_ID");
            DataColumn dcExTypeTitle = new DataColumn("EX_TITLE");
            DataColumn dcCurId = new DataColumn("CUR_ID");
            DataColumn dcCurTitle = new DataColumn("CUR_TITLE");
            DataColumn dcAmount = new DataColumn("EXP_AMOUNT");
            DataColumn dcLocId = new DataColumn("LOC_ID");
            DataColumn dcLocTitle = new DataColumn("LOC_TITLE");
            DataColumn dcDptId = new DataColumn("DPT_ID");
            DataColumn dcDptTitle = new DataColumn("DPT_TITLE");
            DataColumn dcShtId = new DataColumn("SHT_ID");
            DataColumn dcShtTitle = new DataColumn("SHT_TITLE");
            DataColumn dcSecId = new DataColumn("SEC_ID");
            DataColumn dcSecTitle = new DataColumn("SEC_TITLE");
            DataColumn dcEmptypeID = new DataColumn("EMT_ID");
            DataColumn dcEmpTitle = new DataColumn("EMT_TITLE");
            DataColumn dcEmpGrdID = new DataColumn("EMPG_ID");
            DataColumn dcEmpGrdTitle = new DataColumn("EMPG_TITLE");
            DataColumn dcDsgId = new DataColumn("DSG_ID");
            DataColumn dcDoesTitle = new DataColumn("DSG_TITLE");
            DataColumn dcLocFrom = new DataColumn("EXP_DT_LOC_FORM");
            DataColumn dcLocTo = new DataColumn("EXP_DT_LOC_TO");
            DataColumn dcStartingDate = new DataColumn("EXP_START_DATETIME");
            DataColumn dcEndDate = new DataColumn("EXP_END_DATETIME");

            // Because the columns are typed, a value stored in a row is converted on assignment,
            // and a value that cannot convert raises an error at that point.
            dc.DataType = System.Type.GetType("System.String");
            dcTmpId.DataType = System.Type.GetType("System.String");
            dcseq.DataType = System.Type.GetType("System.Int32");
            dcempID.DataType = System.Type.GetType("System.String");
            dcExpenseId.DataType = System.Type.GetType("System.String");
            dcExTypeId.DataType = System.Type.GetType("System.String");
            dcExTypeTitle.DataType = System.Type.GetType("System.String");
            dcCurId.DataType = System.Type.GetType("System.String");
            dcCurTitle.DataType = System.Type.GetType("System.String");
            dcAmount.DataType = System.Type.GetType("System.Decimal");
            dcLocId.DataType = System.Type.GetType("System.String");
            dcLocTitle.DataType = System.Type.GetType("System.String");
            dcDptId.DataType = System.Type.GetType("System.String");
            dcDptTitle.DataType = System.Type.GetType("System.String");
            dcShtId.DataType = System.Type.GetType("System.String");
            dcShtTitle.DataType = System.Type.GetType("System.String");
            dcSecId.DataType = System.Type.GetType("System.String");
            dcSecTitle.DataType = System.Type.GetType("System.String");
            dcEmptypeID.DataType = System.Type.GetType("System.String");
            dcEmpTitle.DataType = System.Type.GetType("System.String");
            dcEmpGrdID.DataType = System.Type.GetType("System.String");
            dcEmpGrdTitle.DataType = System.Type.GetType("System.String");
            dcDsgId.DataType = System.Type.GetType("System.String");
            dcDoesTitle.DataType = System.Type.GetType("System.String");
            dcLocFrom.DataType = System.Type.GetType("System.String");
            dcLocTo.DataType = System.Type.GetType("System.String");
            dcStartingDate.DataType = System.Type.GetType("System.DateTime");
            dcEndDate.DataType = System.Type.GetType("System.DateTime");

            dt.Columns.Add(dc);
            dt.Columns.Add(dcTmpId);
            dt.Columns.Add(dcseq);
            dt.Columns.Add(dcempID);
            dt.Columns.Add(dcExpenseId);
            dt.Columns.Add(dcExTypeId);
            dt.Columns.Add(dcExTypeTitle);
            dt.Columns.Add(dcCurId);
            dt.Columns.Add(dcCurTitle);
            dt.Columns.Add(dcAmount);
            dt.Columns.Add(dcLocId);
            dt.Columns.Add(dcLocTitle);
            dt.Columns.Add(dcDptId);
            dt.Columns.Add(dcDptTitle);
            dt.Columns.Add(dcShtId);
            dt.Columns.Add(dcShtTitle);
            dt.Columns.Add(dcSecId);
            dt.Columns.Add(dcSecTitle);
            dt.Columns.Add(dcEmptypeID);
            dt.Columns.Add(dcEmpTitle);
            dt.Columns.Add(dcEmpGrdID);
            dt.Columns.Add(dcEmpGrdTitle);
            dt.Columns.Add(dcDsgId);
            dt.Columns.Add(dcDoesTitle);
            dt.Columns.Add(dcLocFrom);
            dt.Columns.Add(dcLocTo);
            dt.Columns.Add(dcStartingDate);
            dt.Columns.Add(dcEndDate);

            return dt;
        }

        /// <summary>
        /// Proceeds only when the grid shows at least one item, and otherwise throws with a message
        /// for the user. The rows saved come from dtExpense, not from the grid, so the table and
        /// the grid must stay in step.
        /// </summary>
        private int GetAllExpenseDetail()
        {
            int result = 0;

            List<object> objExpenseTemplateDetailList = new List<object>();
            IBLCreateTemplateRequest objBLCreateTemplateRequest = WFBLFactory.GetCreateTemplateRequest();
            IEnvelope envelope = new Envelope();
            if (RadGridExpenseDetail.Items.Count > 0)
            {
  
                foreach (DataRow drExpense in dtExpense.Rows)
                {
                    ExpenseDetailSchema objExpenseDetailSchema = new ExpenseDetailSchema();
                    objExpenseDetailSchema.WFID = drExpense["WF_ID"].ToString();
                    objExpenseDetailSchema.TemplateID = drExpense["TMP_ID"].ToString();
                    // FLD_SEQUENCENO and EXP_AMOUNT are converted without a guard, so an empty
                    // cell throws a FormatException or an InvalidCastException here.
                    objExpenseDetailSchema.SequenceNo = Convert.ToInt32(drExpense["FLD_SEQUENCENO"].ToString());
                    objExpenseDetailSchema.EmployeeID = drExpense["EMP_ID"].ToString();
                    objExpenseDetailSchema.ExpenseDetailID = drExpense["EXP_ID"].ToString();
                    objExpenseDetailSchema.ExpenseTypeID = drExpense["EX_ID"].ToString();
                    objExpenseDetailSchema.CurrencyID = drExpense["CUR_ID"].ToString();
                    objExpenseDetailSchema.Amount = Convert.ToDecimal(drExpense["EXP_AMOUNT"]);
                    objExpenseDetailSchema.ShiftID = drExpense["SHT_ID"].ToString();
                    objExpenseDetailSchema.LocationFrom = drExpense["EXP_DT_LOC_FORM"].ToString();
                    objExpenseDetailSchema.LocationTo = drExpense["EXP_DT_LOC_TO"].ToString();
                    // A DBNull cell is not null, but its ToString is empty, so the inner test is
                    // what skips missing dates and leaves the schema's date at its default.
                    if (drExpense["EXP_START_DATETIME"] != null)
                    {
                        if (!String.IsNullOrEmpty(drExpense["EXP_START_DATETIME"].ToString()))
                            objExpenseDetailSchema.StartDateTime = Convert.ToDateTime(drExpense["EXP_START_DATETIME"]);
                    }
                    if (drExpense["EXP_END_DATETIME"] != null)
                    {
                        if (!String.IsNullOrEmpty(drExpense["EXP_END_DATETIME"].ToString()))
                            objExpenseDetailSchema.EndDateTime = Convert.ToDateTime(drExpense["EXP_END_DATETIME"]);
                    }

                    objExpenseTemplateDetailList.Add(objExpenseDetailSchema);

                }
                envelope.SetDetail(objExpenseTemplateDetailList);
                // lblSeqNo must hold an integer, set by CheckAttachEvidenceOnClick. The claim
                // update runs after the insert, and the method returns the insert result, not the
                // update result.
                result = objBLCreateTemplateRequest.InsertExpenseDetail(envelope, Convert.ToInt32(lblSeqNo.Text));
                UpdateClaimAmounTemplate();
                return result;
            }
            else
            {
                throw new Exception("Please Enter atleast one expense detail.");
            }
        }

        #region     Update Claim Amount Template Detail Table

        /// <summary>
        /// Sums amounts only while every row's CUR_ID is "22"; the first row with any other
        /// currency resets the total to 0 and stops the loop. Each amount is first turned into an
        /// int with Convert.ToInt32, which rounds halves to even. For example, amounts 10.5 and
        /// 20.4 become 10 and 20, giving 30. An empty table gives 0.
        /// </summary>
        private int UpdateClaimAmounTemplate()
        {
            int result = 0;
            int totalClaim = 0;
            List<object> objExpenseTemplateDetailList = new List<object>();
            IBLCreateTemplateRequest objBLCreateTemplateRequest = WFBLFactory.GetCreateTemplateRequest();
            IEnvelope envelope = new Envelope();

            foreach (DataRow drExpense in dtExpense.Rows)
            {
                ExpenseDetailSchema objExpenseDetailSchema = new ExpenseDetailSchema();
                objExpenseDetailSchema.WFID = drExpense["WF_ID"].ToString();
                objExpenseDetailSchema.TemplateID = drExpense["TMP_ID"].ToString();
                objExpenseDetailSchema.SequenceNo = Convert.ToInt32(drExpense["FLD_SEQUENCENO"].ToString());
                objExpenseDetailSchema.EmployeeID = drExpense["EMP_ID"].ToString();
                objExpenseDetailSchema.ExpenseDetailID = drExpense["EXP_ID"].ToString();
                objExpenseDetailSchema.ExpenseTypeID = drExpense["EX_ID"].ToString();
                objExpenseDetailSchema.CurrencyID = drExpense["CUR_ID"].ToString();
                objExpenseDetailSchema.Amount = Convert.ToDecimal(drExpense["EXP_AMOUNT"]);
                objExpenseTemplateDetailList.Add(objExpenseDetailSchema);
                if (drExpense["CUR_ID"].ToString() == "22")
                    totalClaim = totalClaim + Convert.ToInt32(objExpenseDetailSchema.Amount);
                else
                {
                    totalClaim = 0;
                    break;
                }
            }
            // The record is picked by template table name, template id, sequence number and
            // workflow id taken from the page labels, and totalClaim is stored against it.
            result = objBLCreateTemplateRequest.UpdateClaimAmount(lblTmpTableName.Text, lblTmpId.Text, Convert.ToInt32(lblSeqNo.Text), lblWFId.Text,totalClaim);



            return result;
        }


        #endregion

        /// <summary>
        /// Requires at least one grid item only when lblExpenseDetailShowTag is "1"; any other tag
        /// value skips the check.
        /// </summary>
        private void CheckExpenseDetailGridHasData()
        {
            if (lblExpenseDetailShowTag.Text == "1")
            {
                if (RadGridExpenseDetail.Items.Count == 0)
                {
                    throw new Exception("Please Enter Atleast One Expense Detail");
                }
            }
        }

        #region Attach Evidence

        /// <summary>
        /// When evidence is required, registers a script block that calls OpenSingleChangeWindow on
        /// load. It passes the template id, sequence, workflow id and signed-in employee id in the
        /// query string, with Mode=Attach.
        /// </summary>
        private void CheckAttachEvidence()
        {
            if (lblEvidenceRequrieTag.Text == "1")
            {
                ClientScriptManager cs = Page.ClientScript;
                cs.RegisterClientScriptBlock(
                    this.GetType(), "OpenWindow", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + lblTmpId.Text + "&SeqNo=" + lblSeqNo.Text + "&WFId=" + lblWFId.Text + "&EmpId=" + (CommonMethods.UserContext).EmployeeID + "&Mode=Attach');", true);
            }
        }

        /// <summary>
        /// Throws only when evidence is required and the session flag exists with a value other
        /// than "2"; with no flag in session the check passes. The int 1 or 2 stored by
        /// CheckAttachEvidenceOnClick reads here as "1" or "2".
        /// </summary>
        private void CheckAttachEvidenceAttached()
        {
            if (lblEvidenceRequrieTag.Text == "1")
            {
                if (Session["AttachEvidence"] != null)
                    if (Session["AttachEvidence"].ToString() != "2")
                    {
                        throw new Exception("Please Atleast One Attachment");
                    }
            }
        }


        private void CheckAttachEvidenceOnClick()
        {

            if (lblEvidenceRequrieTag.Text == "1")
            {
                // Storing 1 makes CheckAttachEvidenceAttached fail until something stores 2. When
                // evidence is not required, 2 is stored at once so that check passes.
                Session["AttachEvidence"] = 1;
            }
            else
                Session["AttachEvidence"] = 2;
            int IsExist = 0;

            IBLCreateTemplateRequest objBLCreateTemplateRequest = WFBLFactory.GetCreateTemplateRequest();
            IEnvelope envelope = new Envelope();

            envelope.SetMaster(lblTmpId.Text);
            // Looks up the template's basic row by lblTmpId. Rows[0] expects the lookup to return
            // at least one row and throws otherwise.
            DataSet dsTmpBasic = ((DataSet)objBLCreateTemplateRequest.GetTableByTmpName(envelope).GetMaster());

            string tmpId = dsTmpBasic.Tables[0].Rows[0]["TMP_ID"].ToString();
            string tmpTableName = dsTmpBasic.Tables[0].Rows[0]["TMP_TABLENAME"].ToString();

            // A nonzero result means the template's table exists, so the next sequence comes from
            // GetNextMaxFieldSeqId for that table; otherwise the first record gets sequence 1.
            IsExist = objBLCreateTemplateRequest.CheckTableCreated(tmpId);

            if (IsExist != 0)
                lblSeqNo.Text = objBLCreateTemplateRequest.GetNextMaxFieldSeqId(lblTmpId.Text, tmpTableName).ToString();
            else
                lblSeqNo.Text = "1";


            // Returning false stops the anchor's default navigation, so only the popup opens. It
            // uses the lblSeqNo value just computed.
            aEvi.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + lblTmpId.Text + "&SeqNo=" + lblSeqNo.Text + "&WFId=" + lblWFId.Text + "&EmpId=" + CommonMethods.UserContext.EmployeeID + "&Mode=Attach'); return false;");
        }

        #endregion

        #region  Print Option

        /// <summary>
        /// Copies lblPrintTag into Session["PrintOption"] (1 when "1", otherwise 2) and shows or
        /// hides liPrint through its CSS display to match.
        /// </summary>
        void CheckPrintOption()
        {
            if (lblPrintTag.Text == "1")
            {
                Session["PrintOption"] = 1;
                liPrint.Style.Add("Display", "");
            }
            else
            {
                Session["PrintOption"] = 2;
                liPrint.Style.Add("Display", "none");
            }
        }

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Static fields are shared by every instance of the page, so all requests and users in the
        /// application domain read and write the same values; this includes the two date pickers
        /// below.
        /// </summary>
        private static int _startclpid;
        private static int endPeriod;
        private static string SeqNO = string.Empty;
        /// <summary>
        /// Kept in ViewState, so the value survives postbacks of the same page; it reads as 0 until
        /// first set.
        /// </summary>
        private int _pressSubmitBtn
        {
            get { return ViewState["_pressSubmitBtn"] == null ? 0 : (int)ViewState["_pressSubmitBtn"]; }
            set { ViewState["_pressSubmitBtn"] = value; }
        }
        private static string emp_id = "";
        private static RadDatePicker Rdfrom = new RadDatePicker();
        private static RadDatePicker rdTo = new RadDatePicker();

    }
}
