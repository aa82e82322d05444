/*
 * Fills an employee list box on the first load of the page, but only when the query string asks
 * for employee criteria. The rows come from a business-logic call keyed by the current user and
 * the report name in a hidden field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;
using System.Data.SqlClient;
using TORSADEX.HR.HRIS.SETUP.CORE;
namespace TORSADEX.HR.HRIS.UX.Pers
{
    public class ReportConfiguration : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label Label1;
        protected HtmlInputHidden hRptName;
        protected TextBox txtReportName;
        protected Label Label2;
        protected DropDownList DropDownList1;
        protected Label Label3;
        protected TextBox txtDesc;
        protected Label Label4;
        protected UpdatePanel UpdatePanel2;
        protected ListBox lsbEmployees;
        protected AjaxControlToolkit.ListSearchExtender lseEmp;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks return at once, so the list is bound only on the first request.
            if (IsPostBack) return;
            
            // Only the exact value "Emp" triggers loading; a missing or different value leaves the
            // list empty.
            if (!string.IsNullOrEmpty(Request.QueryString["Cri"]))
                if (Request.QueryString["Cri"] == "Emp")
                    GetEmpDynColumns();
        }        

        void GetEmpDynColumns()
        {
            IBLEmployee IEmp = SetupBLFactory.GetEmployee();
            IEnvelope Envlp ;
            DataSet DSet;
            Envlp = IEmp.GetEmpDynamicReportColumns(CommonMethods.UserContext.UserID, hRptName.Value);            
          
            // The envelope's master is cast to a DataSet, and only its first table is bound.
            DSet = (DataSet)Envlp.GetMaster();
            
            lsbEmployees.DataSource = DSet.Tables[0];
            // That table must supply the columns EMP_FULLNAME for the text and EMP_ID for the
            // value.
            lsbEmployees.DataTextField = "EMP_FULLNAME";
            lsbEmployees.DataValueField = "EMP_ID";
            lsbEmployees.DataBind();

            
        }
    }
}
