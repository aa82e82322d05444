/*
 * Handles a provident fund withdrawal request page in two modes, chosen by the "redirect" query
 * string. Applicant mode fills the form from the signed-in employee and saves a new request;
 * reviewer mode reloads a saved request by sequence number and applies workflow actions to it.
 * Employee and workflow DataSets and a submit flag persist across postbacks in ViewState. Every
 * save or action writes the form row and a PF_WITHDRAWL_History row inside one TransactionScope.
 * Accept, inquiry and approve actions on a non-final stage first open a modal actor list, and
 * SubmitActor performs the write.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Data;
    using System.Transactions;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.ESS.DATA;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;
    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.WORKFLOW.CORE;
    using Telerik.Web.UI;

    /// <summary>
    /// Derives from BaseClass. Its handlers read their context from the query string (SNO, WFId,
    /// CurrStageNo, TableName, TMPID, Htag, Grid) and from CommonMethods.UserContext, so the page
    /// expects those values wherever a handler reads them.
    /// </summary>
    public class PFWithDrawForm : BaseClass
    {
        #region Controls
        /// <summary>
        /// aAttachEvi control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton aAttachEvi1;

        /// <summary>
        /// aEvi control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton aEvi1;

        /// <summary>
        /// btn_Save control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;


        /// <summary>
        /// btn_saveAction control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btn_saveAction;

        /// <summary>
        /// btnCancel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnCancel;

        /// <summary>
        /// btnModelPopup control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnModelPopup;

        /// <summary>
        /// btnOk control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton btnOk;

        /// <summary>
        /// btnSubmitActor control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton btnSubmitActor;

        /// <summary>
        /// btnSubmitRequest control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnSubmitRequest;

        /// <summary>
        /// chkComment control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox chkComment;

        /// <summary>
        /// contentcolumnModal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumnModal;

        /// <summary>
        /// ddl_wfActions control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadComboBox ddl_wfActions;

        /// <summary>
        /// ddlAction control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlAction;

        /// <summary>
        /// Employee master data for the employee shown on the form. It is kept in ViewState so
        /// SaveChanges_Click can read it on the postback after a loader stored it. The DataSet
        /// travels serialized in the page's view state, and the getter returns null until the
        /// setter has run.
        /// </summary>
        public System.Data.DataSet _dsEmp
        {
            get
            {
                DataSet DS = (DataSet)ViewState["_dsEmp"];
                if (DS == null)
                    return null;

                return DS;
            }
            set
            {
                ViewState["_dsEmp"] = value;
            }
        }


        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// img1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlImage img1;

        /// <summary>
        /// Img2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlImage Img2;

        /// <summary>
        /// imgerror control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image imgerror;

        /// <summary>
        /// imgerror2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image imgerror2;

        /// <summary>
        /// imgsuccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image imgsuccess;

        /// <summary>
        /// imgsuccess2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image imgsuccess2;

        /// <summary>
        /// Label1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label1;

        /// <summary>
        /// Label10 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label10;

        /// <summary>
        /// Label11 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label11;

        /// <summary>
        /// Label2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label2;

        /// <summary>
        /// Label3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label3;

        /// <summary>
        /// Label4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label4;

        /// <summary>
        /// Label5 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label5;

        /// <summary>
        /// Label6 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label6;

        /// <summary>
        /// Label7 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label7;

        /// <summary>
        /// label8 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label label8;

        /// <summary>
        /// lbl_action control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lbl_action;

        /// <summary>
        /// lblAttributeValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblAttributeValue;

        /// <summary>
        /// lblcpb control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblcpb;

        /// <summary>
        /// lblCreatorEmpCode control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblCreatorEmpCode;

        /// <summary>
        /// lblCreatorEmpId control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblCreatorEmpId;

        /// <summary>
        /// lblCurrStage_No control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblCurrStage_No;

        /// <summary>
        /// lbldat control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lbldat;

        /// <summary>
        /// Employee detail labels. PopulateFormData fills most of them from the signed-in employee;
        /// PopulateFormDataSession fills them from the saved request row plus the employee master
        /// for that row's FLD_EMP_CODE.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lbldep;
        protected global::System.Web.UI.WebControls.Label lbldes;
        protected global::System.Web.UI.WebControls.Label lbldoj;
        protected global::System.Web.UI.WebControls.Label lblemplocation;
        protected global::System.Web.UI.WebControls.Label lblempgrosssalary;
        protected global::System.Web.UI.WebControls.Label lblempcnic;
        protected global::System.Web.UI.WebControls.Label lblempdob;
        protected global::System.Web.UI.WebControls.Label lblempfathername;
        protected global::System.Web.UI.WebControls.Label lblempno;
        protected global::System.Web.UI.WebControls.Label lblEntityTableId;
        protected global::System.Web.UI.WebControls.Label lblEvidenceRequrie;
        protected global::System.Web.UI.WebControls.Label lblEvidenceTag;
        protected global::System.Web.UI.WebControls.Label lblesig;



        /// <summary>
        /// lblexad control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblexad;

        /// <summary>
        /// lblExpenseDetailShowTag control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblExpenseDetailShowTag;

        /// <summary>
        /// lblHisTableName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblHisTableName;

        /// <summary>
        /// lblLastActionByUserId control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblLastActionByUserId;

        /// <summary>
        /// lblLeaveExcluded control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblLeaveExcluded;

        /// <summary>
        /// lblLeaveFromDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblLeaveFromDate;

        /// <summary>
        /// lblLeaveTotal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblLeaveTotal;

        /// <summary>
        /// lblLeaveToDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblLeaveToDate;

        /// <summary>
        /// lblLeaveType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblLeaveType;

        /// <summary>
        /// lblmgrhr control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblmgrhr;

        /// <summary>
        /// lblMessage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblMessage;

        /// <summary>
        /// lblMessage2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblMessage2;

        /// <summary>
        /// lblName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblName;

        /// <summary>
        /// lblNextStage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblNextStage;

        /// <summary>
        /// lbloffhr control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lbloffhr;

        /// <summary>
        /// lblRequestAction control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblRequestAction;

        /// <summary>
        /// lblRequestDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblRequestDate;

        /// <summary>
        /// lblReimGroupID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblReimGroupID;

        /// <summary>
        /// lblReimTypeID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblReimTypeID;

        /// <summary>
        /// lblScheduleDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblScheduleDate;

        /// <summary>
        /// lblSeqNo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblSeqNo;

        /// <summary>
        /// lblTimeIn control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTimeIn;

        /// <summary>
        /// lblTimeOut control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTimeOut;

        /// <summary>
        /// lblTmp_Id control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTmp_Id;

        /// <summary>
        /// lblTmpAttachEvidenceTag control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTmpAttachEvidenceTag;

        /// <summary>
        /// lblTmpName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTmpName;

        /// <summary>
        /// lblTmpTableName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblTmpTableName;

        /// <summary>
        /// lblWF_Id control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblWF_Id;

        /// <summary>
        /// Holds the amount copied into txtClaimAmount when ddlAction selects an action whose name
        /// part is Posted.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUtilizedAmount;

        /// <summary>
        /// lblWSGId control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblWSGId;

        /// <summary>
        /// lstActorModifiy control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ListBox lstActorModifiy;

        /// <summary>
        /// lseActorM control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ListSearchExtender lseActorM;

        /// <summary>
        /// ModalPopupActor control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupActor;

        /// <summary>
        /// PrePopup control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel PrePopup;

        /// <summary>
        /// rb_perm control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rb_perm;

        /// <summary>
        /// rb_temp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton rb_temp;

        /// <summary>
        /// Ra1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton Ra1;

        /// <summary>
        /// Ra2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton Ra2;

        /// <summary>
        /// Raapp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton Raapp;

        /// <summary>
        /// Ranapp control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButton Ranapp;

        /// <summary>
        /// rcb_LoanPeriod control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadComboBox rcb_LoanPeriod;

        /// <summary>
        /// rcb_WF control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadComboBox rcb_WF;



        /// <summary>
        /// ScriptManager1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.ScriptManager ScriptManager1;


        /// <summary>
        /// Returns 0 when nothing is stored. A stored value must be a boxed int, because the getter
        /// unboxes with (int) and any other type raises InvalidCastException.
        /// </summary>
        public int BasicSalary
        {
            get
            {
                if (ViewState["BasicSalary"] != null)
                {
                    return (int)ViewState["BasicSalary"];
                }
                else return 0;
            }
            set { ViewState["BasicSalary"] = value; }
        }

        /// <summary>
        /// tbAction control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTable tbAction;

        /// <summary>
        /// tbCancel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTable tbCancel;

        /// <summary>
        /// tbEvi1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tbEvi1;

        /// <summary>
        /// tdAttachEvi control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdAttachEvi;

        /// <summary>
        /// trClaimAmount control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trClaimAmount;

        /// <summary>
        /// txtClaimAmount sits inside trClaimAmount, whose display style
        /// ddlAction_SelectedIndexChanged switches between shown and hidden.
        /// </summary>
        protected global::Telerik.Web.UI.RadNumericTextBox txtClaimAmount;
        protected global::System.Web.UI.WebControls.TextBox txtComment;

        /// <summary>
        /// txt_app_reason control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txt_app_reason;

        /// <summary>
        /// Workflows bound to rcb_WF by GetWorkFlow. SaveChanges_Click indexes this DataSet's first
        /// table by the combo's selected index minus one, so its row order must match the combo
        /// items that follow the inserted "Please Select" entry.
        /// </summary>
        public System.Data.DataSet _dsWF
        {
            get
            {
                DataSet DS = (DataSet)ViewState["_dsWF"];
                if (DS == null)
                    return null;

                return DS;
            }
            set
            {
                ViewState["_dsWF"] = value;
            }
        }

        /// <summary>
        /// Defaults to 0 when unset; as with BasicSalary, the stored value must be a boxed int for
        /// the cast to succeed.
        /// </summary>
        public int CurrentStage
        {
            // holds the value of the current stage
            get
            {
                if (ViewState["CurrentStage"] != null)
                {
                    return (int)ViewState["CurrentStage"];
                }
                else return 0;
            }
            set { ViewState["CurrentStage"] = value; }
        }

        /// <summary>
        /// Defaults to 0 when unset. The stored value must be a boxed double, because storing an
        /// int here would make the (double) unboxing cast throw.
        /// </summary>
        public double NetSalary
        {
            get
            {
                if (ViewState["NetSalary"] != null)
                {
                    return (double)ViewState["NetSalary"];
                }
                else return 0;
            }
            set { ViewState["NetSalary"] = value; }
        }

        /// <summary>
        /// Returns an empty string rather than null when unset, so callers can compare or
        /// concatenate it without a null check.
        /// </summary>
        public string Creator_Emp_ID
        {
            get
            {
                if (ViewState["Creator_Emp_ID"] != null)
                {
                    return (string)ViewState["Creator_Emp_ID"];
                }
                else return "";
            }
            set { ViewState["Creator_Emp_ID"] = value; }
        }

        /// <summary>
        /// Uses the same empty-string default as Creator_Emp_ID, under its own ViewState key.
        /// </summary>
        public string Emp_ID
        {
            get
            {
                if (ViewState["Emp_ID"] != null)
                {
                    return (string)ViewState["Emp_ID"];
                }
                else return "";
            }
            set { ViewState["Emp_ID"] = value; }
        }


        /// <summary>
        /// txt_pwa control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txt_pwa;

        /// <summary>
        /// txt_rfw control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txt_rfw;

        /// <summary>
        /// UpdatePanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel;

        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        /// <summary>
        /// UpdatePanel13 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel13;

        /// <summary>
        /// UpdatePanel2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        /// <summary>
        /// UpdatePanel3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        #endregion

        /// <summary>
        /// Runs its setup only on the first request. On postbacks it returns at once, so bound
        /// lists, selected values and enabled states come back from view state instead of being
        /// rebound and reset.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            // The workflow combo is bound before either loader runs, because
            // PopulateFormDataSession selects a saved WF_ID in it and that selection only works if
            // the item already exists.
            GetWorkFlow();


            // Reviewer mode: the new-request save button is hidden and the workflow choice is
            // locked, since the saved request already carries its workflow.
            if (CheckRedirect())
            {
                btn_Save.Visible = false;
                rcb_WF.Enabled = false;

                PopulateFormDataSession();
                BindActions();
            }
            else
            {
                // Applicant mode: the reviewer action controls are hidden and the form is filled
                // from the signed-in user.
                btn_saveAction.Visible = false;
                ddl_wfActions.Visible = false;
                lbl_action.Visible = false;

                PopulateFormData();
            }
            // These inputs are disabled in both modes after the data is loaded, so the values
            // shown cannot be edited on this page.
            txt_pwa.Enabled = false;
            txt_rfw.Enabled = false;
            rcb_LoanPeriod.Enabled = false;
            rb_perm.Enabled = false;
            rb_temp.Enabled = false;
            Ra1.Enabled = false;
            Ra2.Enabled = false;
            Raapp.Enabled = false;
            Ranapp.Enabled = false;
            txt_app_reason.Enabled = false;

            // Check Query string if Request status is Posted then disable Save Action button
            if (!string.IsNullOrEmpty(Request.QueryString["Grid"]))
            {
                // Only the exact value Outbox disables the save button, the action button and the
                // action list; any other Grid value leaves them enabled.
                if (Request.QueryString["Grid"].ToString() == "Outbox")
                {
                    btn_Save.Enabled = false;
                    btn_saveAction.Enabled = false;
                    ddl_wfActions.Enabled = false;
                }
            }

            // Template context is read only when TableName, TMPID and SNO are all present. WFId
            // and CurrStageNo are then read as well and must also be present, since ToString on a
            // missing query value throws.
            if (!string.IsNullOrEmpty(Request.QueryString["TableName"]) && !string.IsNullOrEmpty(Request.QueryString["TMPID"]) && !string.IsNullOrEmpty(Request.QueryString["SNO"]))
            {
                // The submit flag starts at 0, so btnOk_Click can tell that no actor submission
                // has happened yet for this template request.
                _pressSubmitBtn = 0;
                lblWF_Id.Text = Request.QueryString["WFId"].ToString();
                lblTmpTableName.Text = Request.QueryString["TableName"].ToString();
                lblTmp_Id.Text = Request.QueryString["TMPID"].ToString();
                lblSeqNo.Text = Request.QueryString["SNO"].ToString();
                lblCurrStage_No.Text = Request.QueryString["CurrStageNo"].ToString();
                // Fixed history table name that AllowEveidenceAttachedForAllTemplate queries
                // together with TMPID and SNO, so it must be set before that call.
                lblHisTableName.Text = "PF_WITHDRAWL_history";
                AllowEveidenceAttachedForAllTemplate();
            }
        }

        /// <summary>
        /// Fills the reviewer action list for the request in SNO. GetWSG_ActorsbyWFID is asked
        /// about the current stage of workflow WFId. A result of "0" loads the immediate actions
        /// for that stage; any other result loads the actions assigned to the signed-in employee.
        /// </summary>
        private void BindActions()
        {
            DataTable DT = new DataTable();
            TelleNexAdvanceLoan objAdvacnceLoan = new TelleNexAdvanceLoan();
            // ToString on a missing WFId or CurrStageNo throws NullReferenceException, and this
            // method has no try block of its own, so such an error is not shown as a page message.
            string WSG = objAdvacnceLoan.GetWSG_ActorsbyWFID(Request.QueryString["WFId"].ToString(), Request.QueryString["CurrStageNo"].ToString());

            if (WSG == "0")
            {
                // Convert.ToInt32 returns 0 for a missing query value. The form table name is
                // fixed to PF_WITHDRAWL_FORM.
                DT = objAdvacnceLoan.GetImmediateActions(Convert.ToInt32(Request.QueryString["SNO"]),Convert.ToInt32(Request.QueryString["CurrStageNo"]), "PF_WITHDRAWL_FORM");
                ddl_wfActions.DataSource = DT;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                // The "Please Select" item with value 0 is inserted at index 0 after binding,
                // which is why SaveAction_Click treats SelectedIndex 0 as no choice.
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }
            else
            {
                // Unlike the immediate branch, this lookup does not pass the current stage; it
                // filters by the signed-in user's employee ID instead.
                DT = objAdvacnceLoan.GetSpecificActonsNew(Convert.ToInt32(Request.QueryString["SNO"]), "PF_WITHDRAWL_FORM", CommonMethods.UserContext.EmployeeID);
                ddl_wfActions.DataSource = DT;
                ddl_wfActions.DataTextField = "WAC_TITLE";
                ddl_wfActions.DataValueField = "WAC_ID";
                ddl_wfActions.DataBind();
                ddl_wfActions.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
            }

        }

        /// <summary>
        /// Reviewer-mode loader. It reads the saved row by the SNO sequence number, then reads the
        /// employee master for that row's employee code, so father name, NIC, location, gross
        /// salary and birth date describe the applicant rather than the reviewer. Missing rows or
        /// unconvertible values throw inside the try and end up as an error message.
        /// </summary>
        private void PopulateFormDataSession()
        {
            try
            {
                int rb = 0;
                TelleNexAdvanceLoan objPFWithdraw = new TelleNexAdvanceLoan();

                // A missing SNO converts to 0, so the lookup then runs with sequence number 0.
                DataRow DR = objPFWithdraw.GetAllDataBySeqNo(Convert.ToInt32(Request.QueryString["SNO"]), "PF_WITHDRAWL_FORM");
                DataTable DT = (DataTable)Session["PF_WITHDRAWL_FORM"];

                // FLD_WD_NATURE is read as a number. A value of 1 checks the permanent radio and
                // any other value checks the temporary one; this matches SaveChanges_Click, which
                // stores 1 for permanent and 0 otherwise.
                rb = Convert.ToInt16(DR["FLD_WD_NATURE"]);
                lblName.Text = DR["FLD_EMP_NAME"].ToString();
                lblempno.Text = DR["FLD_EMP_CODE"].ToString();
                IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                // The first row of the first table is read below. If the code has no master row,
                // the indexer throws and the catch shows the message.
                _dsEmp = (System.Data.DataSet)objEmp.GetAllEmpDataByCode(DR["FLD_EMP_CODE"].ToString()).GetMaster();
                lblempfathername.Text = _dsEmp.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                lblempcnic.Text = _dsEmp.Tables[0].Rows[0]["EMP_NIC"].ToString();
                lblemplocation.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                lblempgrosssalary.Text = _dsEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString();
                // EMP_DOB passes through ToString and Convert.ToDateTime and is shown with
                // ToShortDateString, so both parsing and display follow the server's current
                // culture.
                lblempdob.Text = (Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_DOB"].ToString()).ToShortDateString());

                lbldes.Text = DR["FLD_DESIGNATION"].ToString();
                lbldep.Text = DR["FLD_EMP_DPT"].ToString();
                lblcpb.Text = DR["FLD_CURR_PF_BAL"].ToString();
                // lbldoj shows the saved FLD_DATE_JOIN text unchanged, whereas PopulateFormData
                // formats the join date itself. SaveChanges_Click copies this label text back into
                // FLD_DATE_JOIN.
                lbldoj.Text = DR["FLD_DATE_JOIN"].ToString();

                txt_pwa.Text = DR["FLD_PF_WD_AMOUNT"].ToString();
                // Setting SelectedValue selects the item whose value equals the saved
                // FLD_INST_MONTH text; for example, a saved 12 selects the item with value "12".
                rcb_LoanPeriod.SelectedValue = DR["FLD_INST_MONTH"].ToString();
                if (rb == 1)
                    rb_perm.Checked = true;
                else
                    rb_temp.Checked = true;

                txt_rfw.Text = DR["FLD_WD_REASON"].ToString();

                // This selection works because Page_Load has already bound rcb_WF.
                // SaveAction_Click later reads the selected workflow for the next-stage actor
                // lookup.
                rcb_WF.SelectedValue = DR["WF_ID"].ToString();


            }
            catch (Exception err)
            {
                // Error path: the success image is hidden and the error image shown.
                // Utilities.GetExceptionMessage is asked for replacement text, and the raw message
                // is used when it returns null; the other handlers follow the same pattern.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string GetExceptionMessage = Utilities.GetExceptionMessage(err.Message);
                if (GetExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, GetExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Sets the master page title and shows the content column, then shows menus and groups
        /// from the integer query values M and S. int.Parse throws if either value is missing or
        /// not a number, and a null result from FindControl would throw on the line that follows
        /// it.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "ProvidentFund WithDrawal Form";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"].ToString()), int.Parse(Request.QueryString["S"].ToString()), 1);
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"].ToString()));

        }

        /// <summary>
        /// Creates a new request at stage 1 from the form. validate throws first on missing input;
        /// then the form row and a Submitted history row are built and written together. Employee
        /// fields come from _dsEmp, which PopulateFormData stored in ViewState on the first
        /// request, so this handler depends on that first load having succeeded.
        /// </summary>
        protected void SaveChanges_Click(object sender, EventArgs e)
        {
            try
            {
                // Withdrawal nature is stored as 1 when the permanent radio is checked and 0
                // otherwise; for example, the temporary option gives FLD_WD_NATURE "0".
                int rb = 0;
                if (rb_perm.Checked)
                    rb = 1;
                // Any validation failure is thrown as an Exception and caught below, before any
                // schema is built or written.
                validate();
                TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.AdvanceLoanSchema DRSchema = new TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.AdvanceLoanSchema();
                DRSchema.WF_ID = rcb_WF.SelectedValue;

                // A fresh GUID string identifies this request's template row.
                DRSchema.TMP_ID = Guid.NewGuid().ToString();
                // The sequence number comes from CommonMethods.GetMaxColumnValue over
                // FLD_SEQUENCENO in PF_WITHDRAWL_FORM. It is reused as the history SeqNo below,
                // which links the two rows.
                DRSchema.FLD_SEQUENCENO = Convert.ToInt32(CommonMethods.GetMaxColumnValue("PF_WITHDRAWL_FORM", "FLD_SEQUENCENO"));
                // New requests start not cancelled, not completed and at stage 1.
                DRSchema.FLD_REQ_CANCEL = 0;
                DRSchema.FLD_CURRENT_STAGE = 1;
                DRSchema.FLD_COMPLETED = 0;
                // The name comes from the user context, while designation, ID, code and department
                // come from _dsEmp; in applicant mode both sources describe the signed-in
                // employee.
                DRSchema.FLD_EMP_NAME = CommonMethods.UserContext.EmployeeName;
                DRSchema.FLD_DESIGNATION = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                DRSchema.FLD_EMP_ID = _dsEmp.Tables[0].Rows[0]["EMP_ID"].ToString();
                DRSchema.FLD_EMP_CODE = _dsEmp.Tables[0].Rows[0]["EMP_CODE"].ToString();
                DRSchema.FLD_EMP_DPT = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                // The submit date is taken from the server clock.
                DRSchema.FLD_DATE_SUBMIT = DateTime.Now;
                DRSchema.FLD_DATE_JOIN = (lbldoj.Text);

                DRSchema.FLD_INST_MONTH = rcb_LoanPeriod.SelectedValue;
                DRSchema.FLD_CURR_PF_BAL = Convert.ToDouble(lblcpb.Text);
                DRSchema.FLD_WD_REASON = txt_rfw.Text;
                DRSchema.FLD_PF_WD_AMOUNT = txt_pwa.Text;
                // The applicant signature field stores the signed-in user's user ID, while the
                // history actor below stores the employee ID.
                DRSchema.Sig_Applicant = CommonMethods.UserContext.UserID;
                DRSchema.FLD_WD_NATURE = Convert.ToString(rb);







                // The schema is wrapped in an Envelope as its master object, which is the form
                // Insert_PFWithdrawl takes.
                IEnvelope DR = new Envelope();
                DR.SetMaster(DRSchema);



                ActionSchema _actionSchema = new ActionSchema();
                TelleNexAdvanceLoan objActionLoan = new TelleNexAdvanceLoan();
                IEnvelope _env = new Envelope();

                _actionSchema.ActorName = CommonMethods.UserContext.EmployeeName;
                _actionSchema.Actor_ID = CommonMethods.UserContext.EmployeeID;
                _actionSchema.ActionDate = DateTime.Now;
                // The initial history row is marked Submitted and records the request's starting
                // stage, 1.
                _actionSchema.Submit = "Submitted";
                _actionSchema.SeqNo = DRSchema.FLD_SEQUENCENO;
                // Index 0 of rcb_WF is the inserted "Please Select" entry, so the combo index
                // minus one is the matching _dsWF row. For example, selected index 2 reads
                // WF_NOOFSTAGES from row 1; validate has already rejected index 0, which would
                // point at row -1.
                _actionSchema.WF_Stages = Convert.ToInt32(_dsWF.Tables[0].Rows[rcb_WF.SelectedIndex - 1]["WF_NOOFSTAGES"]);

                _actionSchema.CURR_STG = DRSchema.FLD_CURRENT_STAGE;
                _env.SetMaster(_actionSchema);



                // Both inserts run in one TransactionScope. If either throws, Complete is skipped
                // and disposal rolls back, so a form row is never left without its history row.
                using (TransactionScope s = new TransactionScope())
                {
                    objActionLoan.Insert_PFWithdrawl(DR);
                    objActionLoan.Insert_History(_env, "PF_WITHDRAWL_History");
                    s.Complete();
                }
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string GetExceptionMessage = Utilities.GetExceptionMessage(err.Message);
                if (GetExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, GetExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
            }


        }

        //*****For Validation
        private void validate()
        {
            // The checks run in order and the first failure throws, so only one message shows at a
            // time. Whitespace-only text counts as empty.
            if (string.IsNullOrWhiteSpace(txt_pwa.Text))
            { throw new Exception("Kindly enter Withdrawl amount"); }
            if (string.IsNullOrWhiteSpace(txt_rfw.Text))
            { throw new Exception("Kindly enter reason for withdrawl"); }

            // For rcb_WF, index 0 is the inserted placeholder. Both combo checks treat index 0, or
            // -1 when nothing is selected, as no choice.
            if (rcb_WF.SelectedIndex <= 0)
            { throw new Exception("Kindly select workflow"); }
            if (rcb_LoanPeriod.SelectedIndex <= 0)
            { throw new Exception("Kindly instasllment months"); }
        }


        /// <summary>
        /// Returns true when the redirect query value is present and not blank. Its content is not
        /// examined, so any text such as "1" or "yes" switches the page to reviewer mode.
        /// </summary>
        private bool CheckRedirect()
        {
            string redirect = "";
            redirect = Request.QueryString["redirect"];

            if (string.IsNullOrWhiteSpace(redirect))
                return false;

            return true; ;
        }




        /// <summary>
        /// Applies the reviewer's chosen action to the request in SNO. Action value 2 rejects and 6
        /// closes the request at once. Values 1, 3 and 4 either open the next-stage actor popup or,
        /// on the last stage, update the form directly. Any other value writes nothing.
        /// </summary>
        protected void SaveAction_Click(object sender, EventArgs e)
        {
            try
            {
                // Messages and images left from a previous postback are cleared before the new
                // outcome is set.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                // Index 0 is the "Please Select" entry inserted by BindActions; choosing it falls
                // through to the "Please Select Action" exception at the end.
                if (ddl_wfActions.SelectedIndex > 0)
                {

                    int result = 0;
                    ActionSchema _actionSchema = new ActionSchema();
                    TelleNexAdvanceLoan objActionLoan = new TelleNexAdvanceLoan();
                    _actionSchema.Actor_ID = CommonMethods.UserContext.EmployeeID;
                    _actionSchema.ActorName = CommonMethods.UserContext.EmployeeName;
                    _actionSchema.ActionDate = DateTime.Now;
                    // Sequence number, workflow and current stage all come from the query string,
                    // so the action targets the request the page was opened for.
                    _actionSchema.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                    // The total stage count of workflow WFId is stored for the history row; the
                    // same lookup later decides whether the request is on its final stage.
                    _actionSchema.WF_Stages = objActionLoan.GetWF_Stages(Request.QueryString["WFId"].ToString());
                    _actionSchema.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());

                    string actions = "";

                    // Reject and close skip the stage check and end the request at whatever stage
                    // it is in.
                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 6)
                    {
                        if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 2)
                        {
                            actions = "Rejected";
                            _actionSchema.Reject = "Rejected";
                        }
                        else
                        {
                            actions = "Closed";
                            _actionSchema.Close = "Closed";
                        }
                        // UpdateReject_Cancel and Insert_History commit together. result becomes 1
                        // only after Complete has run, so an exception skips the success display.
                        using (TransactionScope s = new TransactionScope())
                        {
                            IEnvelope _env = new Envelope();

                            _env.SetMaster(_actionSchema);
                            objActionLoan.UpdateReject_Cancel(_env, "PF_WITHDRAWL_FORM");
                            objActionLoan.Insert_History(_env, "PF_WITHDRAWL_History");
                            s.Complete();
                            result = 1;
                        }


                        if (result == 1)
                        {
                            imgsuccess2.Visible = true;
                            imgerror2.Visible = false;
                            Utilities.SetMessage(lblMessage, "Request has been " + actions + " successfully..", MessageType.Success);
                            // The action button is disabled after success, so the same action
                            // cannot be posted again from this page.
                            btn_saveAction.Enabled = false;
                        }
                    }
                    else
                    {
                        if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 3 || Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                        {
                            // Stage comparison example: with CurrStageNo 2 and 3 active stages, 2
                            // < 3, so actors for stage 3 are loaded, the popup opens and nothing
                            // is written yet. With CurrStageNo 3, the request is on its last stage
                            // and is updated here.
                            int activeStages = objActionLoan.GetWF_Stages(Request.QueryString["WFId"].ToString());
                            if (Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString()) < activeStages)
                            {

                                int stage = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString()) + 1;
                                // rcb_WF holds the saved WF_ID selected by
                                // PopulateFormDataSession, and that value decides whose next-stage
                                // actor rule is read.
                                CheckWorkFlowForActorModifiable(stage, "PF_WITHDRAWL_FORM", rcb_WF.SelectedValue.ToString());
                                // Once the reviewer picks actors in this popup, SubmitActor, run
                                // from btnSubmitActor_Click, performs the write.
                                ModalPopupActor.Show();
                            }
                            else
                            {
                                // The action value picks both the message text and the
                                // ActionSchema field that is filled: 1 sets Accept, 3 sets Inquiry
                                // and 4 sets Approve.
                                if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                                {
                                    actions = "Accepted";
                                    _actionSchema.Accept = "Accepted";
                                }
                                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                                {
                                    actions = "put to Inquiry";
                                    _actionSchema.Inquiry = "Inquired";
                                }
                                else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                                {
                                    actions = "Approved";
                                    _actionSchema.Approve = "Approved";
                                }

                                // Final-stage write: UpdateForm and the history insert share one
                                // transaction and the same ActionSchema.
                                using (TransactionScope s = new TransactionScope())
                                {
                                    IEnvelope _env = new Envelope();

                                    _env.SetMaster(_actionSchema);
                                    objActionLoan.UpdateForm(_env, "PF_WITHDRAWL_FORM");
                                    objActionLoan.Insert_History(_env, "PF_WITHDRAWL_History");
                                    Utilities.SetMessage(lblMessage, "Request has been " + actions + " successfully..", MessageType.Success);
                                    s.Complete();
                                    result = 1;
                                }
                                if (result == 1)
                                {
                                    imgsuccess2.Visible = true;
                                    imgerror2.Visible = false;
                                    Utilities.SetMessage(lblMessage, "Request has been " + actions + " successfully..", MessageType.Success);
                                    btn_saveAction.Enabled = false;
                                }
                            }
                        }
                    }

                }

                else
                    throw new Exception("Please Select Action");





            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string GetExceptionMessage = Utilities.GetExceptionMessage(err.Message);
                if (GetExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, GetExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
            }

        }

        /// <summary>
        /// Applicant-mode loader. It looks up the signed-in employee's master data by code, keeps
        /// it in _dsEmp for SaveChanges_Click and fills the labels. The current PF balance comes
        /// from PF_Closing_Balance, and the join and birth dates are shown as short dates.
        /// </summary>
        private void PopulateFormData()
        {
            try
            {
                lblName.Text = CommonMethods.UserContext.EmployeeName;
                lblempno.Text = CommonMethods.UserContext.EmployeeCode;

                IBLEmployee objEmp = SetupBLFactory.GetEmployee();
                _dsEmp = (System.Data.DataSet)objEmp.GetAllEmpDataByCode(CommonMethods.UserContext.EmployeeCode).GetMaster();
                lbldes.Text = _dsEmp.Tables[0].Rows[0]["EMP_DESIGNATION"].ToString();
                lbldep.Text = _dsEmp.Tables[0].Rows[0]["DPT_TITLE"].ToString();
                lblcpb.Text = _dsEmp.Tables[0].Rows[0]["PF_Closing_Balance"].ToString();
                lbldoj.Text = (Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_JOINDATE"].ToString()).ToShortDateString());

                // The date label starts with a non-breaking space entity, which the label renders
                // as HTML. The date is two-digit day, two-digit month and four-digit year, joined
                // by the current culture's date separator.
                lbldat.Text = "Date:&nbsp" + Convert.ToString(DateTime.Today.ToString("dd/MM/yyyy"));
                lblempfathername.Text = _dsEmp.Tables[0].Rows[0]["EMP_FATHERNAME"].ToString();
                lblempcnic.Text = _dsEmp.Tables[0].Rows[0]["EMP_NIC"].ToString();
                lblemplocation.Text = _dsEmp.Tables[0].Rows[0]["LOC_TITLE"].ToString();
                lblempgrosssalary.Text = _dsEmp.Tables[0].Rows[0]["GROSS_SALARY"].ToString();
                lblempdob.Text = (Convert.ToDateTime(_dsEmp.Tables[0].Rows[0]["EMP_DOB"].ToString()).ToShortDateString());
            }
            catch (Exception err)
            {
                // Same error handling as the other loaders, except the message is set before the
                // images are switched.
                string GetExceptionMessage = Utilities.GetExceptionMessage(err.Message);
                if (GetExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, GetExceptionMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads the workflows for entity ID "10" through the workflow business layer, keeps them
        /// in _dsWF and binds them to rcb_WF with WF_TITLE as text and WF_ID as value. The "Please
        /// Select" placeholder then goes in at index 0, which is what puts each combo index one
        /// above its _dsWF row index.
        /// </summary>
        private void GetWorkFlow()
        {


            IBLWF objWFCom = WFBLFactory.GetWF();
            _dsWF = (System.Data.DataSet)objWFCom.GetWFByEntityID("10").GetMaster();


            rcb_WF.DataSource = _dsWF;
            rcb_WF.DataTextField = "WF_TITLE";
            rcb_WF.DataValueField = "WF_ID";
            rcb_WF.DataBind();
            rcb_WF.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        /// <summary>
        /// Handles the popup's submit button. The flag is set to 1 before SubmitActor runs, so it
        /// stays 1 even if SubmitActor throws, and btnOk_Click then skips its default branch.
        /// Errors here go to the popup's own lblMessage2.
        /// </summary>
        protected void btnSubmitActor_Click(object sender, EventArgs e)
        {
            try
            {
                _pressSubmitBtn = 1;
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Success);
                SubmitActor();
            }
            catch (Exception err)
            {
                imgerror2.Visible = true;
                imgsuccess2.Visible = false;

                Utilities.SetMessage(lblMessage2, err.Message, MessageType.Error);
            }
            // Runs after both success and failure, so the action and cancel tables keep the layout
            // chosen by Htag after this postback.
            ControlActionAndCancelButton();
        }

        /// <summary>
        /// Writes an accept, inquiry or approve action once at least one actor is selected. For
        /// each selected item, the loop fills the ActionSchema from the signed-in user, the query
        /// string and the chosen action, and counts the item. A single transaction then writes the
        /// form update and the history row.
        /// </summary>
        private void SubmitActor()
        {
            int result = 0;

            string action = "";
            ActionSchema _actionSchema = new ActionSchema();
            TelleNexAdvanceLoan objActionLoan = new TelleNexAdvanceLoan();
            IEnvelope _env = new Envelope();
            int checkSelectedActor = 0;

            foreach (ListItem li in lstActorModifiy.Items)
                if (li.Selected == true)
                {

                    _actionSchema.Actor_ID = CommonMethods.UserContext.EmployeeID;
                    _actionSchema.ActorName = CommonMethods.UserContext.EmployeeName;
                    _actionSchema.ActionDate = DateTime.Now;
                    _actionSchema.SeqNo = Convert.ToInt32(Request.QueryString["SNO"].ToString());
                    _actionSchema.WF_Stages = objActionLoan.GetWF_Stages(Request.QueryString["WFId"].ToString());
                    _actionSchema.CURR_STG = Convert.ToInt32(Request.QueryString["CurrStageNo"].ToString());


                    if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 1)
                    {
                        action = "Accepted";
                        _actionSchema.Accept = "Accepted";

                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 3)
                    {
                        action = "put to Inquiry";
                        _actionSchema.Inquiry = "Inquired";

                    }
                    else if (Convert.ToInt32(ddl_wfActions.SelectedValue) == 4)
                    {
                        action = "Approved";
                        _actionSchema.Approve = "Approved";

                    }


                    // Only the count is kept. With no selected item the method throws "Please
                    // Select Employee." before anything is written.
                    checkSelectedActor++;
                }
            if (checkSelectedActor == 0)
                throw new Exception("Please Select Employee.");

            // One write happens however many actors were selected, because the loop sets the same
            // schema values on every pass.
            using (TransactionScope s = new TransactionScope())
            {

                _env.SetMaster(_actionSchema);
                objActionLoan.UpdateForm(_env, "PF_WITHDRAWL_FORM");
                objActionLoan.Insert_History(_env, "PF_WITHDRAWL_History");
                s.Complete();
                result = 1;
            }
            if (result == 1)
            {
                imgsuccess2.Visible = true;
                imgerror2.Visible = false;
                // The success text goes to both the page label and the popup label, and both
                // action buttons are disabled.
                Utilities.SetMessage(lblMessage, "Request Sent Successfully.", MessageType.Success);
                Utilities.SetMessage(lblMessage2, "Request Sent Successfully.", MessageType.Success);
                btnSubmitActor.Enabled = false;
                btn_saveAction.Enabled = false;
            }
        }

        /// <summary>
        /// Closes the actor popup. When _pressSubmitBtn is still 0, meaning no actor submission has
        /// happened since the template values loaded, SubmitDefaultWorrkFlowOnCrossButton is called
        /// first. GlobalVariableClass.LstActorModify is cleared before the popup hides, and errors
        /// here go to the main message label rather than the popup's.
        /// </summary>
        protected void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess2.Visible = false;
                imgerror2.Visible = false;
                Utilities.SetMessage(lblMessage2, "", MessageType.Success);
                if (_pressSubmitBtn == 0)
                {
                    SubmitDefaultWorrkFlowOnCrossButton();
                }

                GlobalVariableClass.LstActorModify.Clear();
                ModalPopupActor.Hide();
                ControlActionAndCancelButton();
            }
            catch (Exception err)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
            }
        }

        private void SubmitDefaultWorrkFlowOnCrossButton()
        {


        }

        /// <summary>
        /// ViewState-backed flag. It is 0 when unset or reset by Page_Load and 1 after
        /// btnSubmitActor_Click, which lets btnOk_Click tell whether the popup was closed without
        /// submitting.
        /// </summary>
        private int _pressSubmitBtn
        {
            get { return ViewState["_pressSubmitBtn"] == null ? 0 : (int)ViewState["_pressSubmitBtn"]; }
            set { ViewState["_pressSubmitBtn"] = value; }
        }

        /// <summary>
        /// Chooses between the action table and the cancel table through inline display styles
        /// driven by Htag. "1" shows cancel and hides action, any other non-empty value does the
        /// reverse, and a missing Htag leaves both styles as they were.
        /// </summary>
        private void ControlActionAndCancelButton()
        {
            if (!string.IsNullOrEmpty(Request.QueryString["Htag"]))
                if (Request.QueryString["Htag"].ToString() != "1")
                {
                    tbAction.Style["display"] = "";
                    tbCancel.Style["display"] = "none";
                }
                else
                {
                    tbCancel.Style["display"] = "";
                    tbAction.Style["display"] = "none";
                }
        }

        protected void LinkButton4_Click(object sender, EventArgs e)
        {


        }

        protected void LinkButton5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the workflow named in lblWF_Id and only reacts when its WFE_ID is "6" and a real
        /// item is selected. The selected value is split on commas and its second part is the
        /// action name. For example, "5,Posted" gives "Posted", which shows trClaimAmount and
        /// prefills txtClaimAmount from lblUtilizedAmount; any other name hides the row.
        /// </summary>
        protected void ddlAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string action = string.Empty;
                IBLWF objWF = WFBLFactory.GetWF();
                IEnvelope searchEnvelope = new Envelope();
                WFSchema wfSchema = new WFSchema();
                wfSchema.WorkFlowID = lblWF_Id.Text;
                searchEnvelope.SetMaster(wfSchema);
                DataSet ds = (DataSet)objWF.GetByID(searchEnvelope).GetMaster();
                if (ds.Tables[0].Rows[0]["WFE_ID"].ToString() == "6")
                {
                    if (ddlAction.SelectedIndex > 0)
                    {
                        // A value with no comma splits into one element, so index 1 throws and the
                        // catch shows the error.
                        action = ddlAction.SelectedValue.Split(',')[1];
                        if (action == "Posted")
                        {
                            trClaimAmount.Style["display"] = "";
                            txtClaimAmount.Text = lblUtilizedAmount.Text;
                        }
                        else
                        {
                            trClaimAmount.Style["display"] = "none";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string GetExceptionMessage = Utilities.GetExceptionMessage(err.Message);
                if (GetExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, GetExceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Loads the stage 1 actors for the chosen workflow into the popup list and shows it; the
        /// write itself is left to the popup's submit button.
        /// </summary>
        protected void SubmitRequest_Click(object sender, EventArgs e)
        {
            try
            {
                CheckWorkFlowForActorModifiable(1, "PF_WITHDRAWL_FORM", rcb_WF.SelectedValue.ToString());
                ModalPopupActor.Show();
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string GetExceptionMessage = Utilities.GetExceptionMessage(err.Message);

                // This one exact provider message is replaced with a readable transaction-state
                // text; any other message goes through the usual lookup.
                if (err.Message.Equals("Unable to get error message (6107) (0)."))
                {
                    GetExceptionMessage = "The operation is not valid for the state of the transaction.";
                }

                if (GetExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, GetExceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
                }
            }
        }

        protected void CancelRequest_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception err)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                string GetExceptionMessage = Utilities.GetExceptionMessage(err.Message);
                if (GetExceptionMessage != null)
                    Utilities.SetMessage(lblMessage, GetExceptionMessage, MessageType.Error);
                else
                {
                    Utilities.SetMessage(lblMessage, err.Message, MessageType.Error);
                }
            }
            // The visibility of the action and cancel tables is reapplied on every cancel
            // postback.
            ControlActionAndCancelButton();
        }

        /// <summary>
        /// Fills lstActorModifiy with candidate actors for one stage of a workflow. The stage row's
        /// WSG_ACTORS value picks the source: "0" loads the signed-in employee's immediate boss,
        /// and "1" loads the employees of that stage's WSG_ID. For any other value, or an empty
        /// result, the list is not rebound and keeps its previous items.
        /// </summary>
        private void CheckWorkFlowForActorModifiable(int _currStage, String _tableName, string _WfID)
        {

            // ds.Tables[0] is read on the next line, so the returned DataSet must contain at least
            // one table. A stage with no row leaves the list untouched.
            DataSet ds = CommonMethods.GetWorkFlowStagesByWFAndCurrentStage(_WfID, _currStage);

            if (ds.Tables[0].Rows.Count > 0)
            {

                if (ds != null &&
                ds.Tables != null &&
                ds.Tables[0].Rows[0] != null &&
                ds.Tables[0].Rows != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        IBLCreateTemplateRequest objTemplate = WFBLFactory.GetCreateTemplateRequest();
                        ImplementTemplate objimplTemplate = new ImplementTemplate();

                        // Only the first stage row is used, even if the lookup returns several.
                        switch (ds.Tables[0].Rows[0]["WSG_ACTORS"].ToString())
                        {
                            case "0":
                                {
                                    // The boss lookup uses the signed-in employee's ID, not the
                                    // applicant's, so in reviewer mode the candidate is the
                                    // reviewer's own immediate boss.
                                    DataSet _dsImmiBoss = new DataSet();

                                    _dsImmiBoss = CommonMethods.GetImmediateBossByEmpID(CommonMethods.UserContext.EmployeeID);

                                    if (_dsImmiBoss.Tables[0].Rows.Count > 0)
                                    {
                                        BindActorListBox(_dsImmiBoss);
                                    }

                                    break;
                                }
                            case "1":
                                {
                                    // Loads the employees tied to the WSG_ID of this stage row.
                                    DataSet _dsSpecifiEmployee = CommonMethods.GetSpecificEmployee(ds.Tables[0].Rows[0]["WSG_ID"].ToString());
                                    if (_dsSpecifiEmployee.Tables[0].Rows.Count > 0)
                                    {
                                        BindActorListBox(_dsSpecifiEmployee);
                                    }

                                    break;
                                }
                                
                        }
                    }


                }
            }


        }

        /// <summary>
        /// Binds the first table to the popup list. Both actor sources must return EMPFULLNAME for
        /// the shown text and EMP_ID for the item value.
        /// </summary>
        private void BindActorListBox(DataSet _ds)
        {
            lstActorModifiy.DataSource = _ds.Tables[0];
            lstActorModifiy.DataTextField = "EMPFULLNAME";
            lstActorModifiy.DataValueField = "EMP_ID";
            lstActorModifiy.DataBind();
        }

        /// <summary>
        /// URL-encodes a value and then escapes it for a JavaScript string literal, so it can sit
        /// inside the quoted URL of an onclick handler. For example, "a b&amp;c" becomes "a+b%26c",
        /// and the &amp; no longer starts a new query parameter.
        /// </summary>
        private static string JsQueryValue(string _value)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.UrlEncode(_value));
        }

        /// <summary>
        /// Looks up the submit status of this template request in the history table by TMPID and
        /// SNO. When a row exists, its FLD_EMP_ID becomes the creator ID and both evidence links
        /// get client-side onclick handlers.
        /// </summary>
        private void AllowEveidenceAttachedForAllTemplate()
        {
            IBLCreateTemplateRequest objTemplate = WFBLFactory.GetCreateTemplateRequest();
            // lblHisTableName, lblTmp_Id and lblSeqNo must already hold values, which Page_Load
            // sets just before this call. Convert.ToInt32 throws on a non-numeric SNO.
            DataSet ds = ((DataSet)((objTemplate.CheckLoginEmployeeSubmitStatus(lblHisTableName.Text, lblTmp_Id.Text, Convert.ToInt32(lblSeqNo.Text)).GetMaster())));

            if (ds.Tables[0].Rows.Count > 0)
            {
                lblCreatorEmpId.Text = ds.Tables[0].Rows[0]["FLD_EMP_ID"].ToString();
                // Both links open TemplateAttachReferenceEvidence.aspx with the same encoded
                // TmpId, SeqNo, WFId and EmpId and differ only in Mode=Attach or Mode=View. The
                // trailing return false stops the LinkButton from posting back.
                aAttachEvi1.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) + "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=Attach');return false;");

                aEvi1.Attributes.Add("onclick", "OpenSingleChangeWindow('TemplateAttachReferenceEvidence.aspx?TmpId=" + JsQueryValue(lblTmp_Id.Text) + "&SeqNo=" + JsQueryValue(lblSeqNo.Text) + "&WFId=" + JsQueryValue(lblWF_Id.Text) + "&EmpId=" + JsQueryValue(lblCreatorEmpId.Text) + "&Mode=View'); return false;");

            }
        }



    }
}
