/*
 * Fills a read-only employee benefits page. On the first load it sets up the master page, then
 * picks whose record to show: the selected employee if one is set, otherwise the signed-in one.
 * That ID is stored in lblEmp_Id, and BindEmpPlacementInformation reads it back from there, so it
 * must be set before that call. BindEmpPlacementInformation fills the allowance cells and the
 * membership sections from one benefits row plus fund-balance lookups. ReimbursementBenefitInfo
 * feeds the reimbursement grid, both on first load and whenever the grid asks for data again.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.REIMBURSEMENT.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.REIMBURSEMENT.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpBenefitInfo : BaseClass
    {
        private String root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Runs only on the first request, because every step below fills labels or binds data that
        /// later postbacks keep from view state. OnLoad runs first so the master page is set up
        /// before any data is bound.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            OnLoad();

            // When the selected employee equals the signed-in one, or no employee is selected
            // (null or empty), the page shows the signed-in employee. Otherwise it shows the
            // selected one.
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;
            else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                lblEmp_Id.Text = CommonMethods.UserContext.SelectedEmployee;
            else
                lblEmp_Id.Text = CommonMethods.UserContext.EmployeeID;

            // Binding has to follow the assignment above, because BindEmpPlacementInformation
            // reads the employee ID from lblEmp_Id.Text and not from the user context.
            BindEmpPlacementInformation();
            ReimbursementBenefitInfo();
            // ReimbursementBenefitInfo only assigns a DataSource, so this explicit DataBind is
            // what renders the grid on the first load.
            GridReimbursement.DataBind();

            // Only the exact string "0" collapses the grid's filter row. A missing key (null) or
            // any other value shows the filter menu instead.
            string GriFilter = ConfigurationManager.AppSettings["GriFilter"];
            if (GriFilter == "0")
            {
                GridReimbursement.MasterTableView.IsFilterItemExpanded = false;
            }
            else
                GridReimbursement.FilterMenu.Visible = true;
        }

        /// <summary>
        /// The grid raises this whenever it needs data again, for example on paging, sorting or
        /// filtering. Any exception is discarded here, and ReimbursementBenefitInfo reports its own
        /// failures in lblMessage.
        /// </summary>
        protected void GridReimbursement_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                ReimbursementBenefitInfo();
                GridReimbursement.Visible = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hides the tools panel, sets the content title and shows the content column. It then asks
        /// UXUtilities to show menus and groups, passing fixed numbers together with the integer
        /// from the "S" query string.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl toolspanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolspanal.Visible = false;

            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Employee Benefits Information";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // The page needs an integer "S" query parameter. A missing key makes ToString throw,
            // and a non-numeric value makes int.Parse throw, so the first load fails either way.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 9);
            UXUtilities.ShowGroups(Master, 7);
        }

        /// <summary>
        /// Reads one benefits row for the employee in lblEmp_Id. Simple allowance flags become
        /// label/value pairs in the general grid. Each membership section (PF, pension, medical,
        /// EOBI, insurance, SESSI, gratuity) turns visible only when its flag is "1". Fund balances
        /// come from further lookups.
        /// </summary>
        private void BindEmpPlacementInformation()
        {
            IBLEmployee objPersonalInfo = SetupBLFactory.GetEmployee();
            // Get Employee benefits info
            IEnvelope evp = new Envelope();
            evp.SetMaster(lblEmp_Id.Text);
            // Only the first row of the first table is used. When that table is empty, nothing is
            // filled and every section keeps its markup defaults.
            DataSet ds = (DataSet)objPersonalInfo.GetEmpBenefitsInfoOfCurrentUser(evp).GetMaster();

            // Each check below first compares ToString() with the empty string, so a DBNull column
            // (whose ToString is empty) is skipped. Only the exact text "1" counts as a yes.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Index of the next free cell for PlaceValuesInTDs. Each enabled allowance takes
                // two cells, a caption and "Yes". Example: Union off, LFA on, Bonus on puts
                // "L.F.A"/"Yes" in Label1/Label2 and "Bonus"/"Yes" in Label3/Label4. With all five
                // on, the counter ends at 10.
                int _countcell = 0;
                String Detail;
                String Value;

                // Check for Unoin Member
                if (ds.Tables[0].Rows[0]["EMP_UNION"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_UNION"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_UNION"].ToString() == "1")
                    {
                        // The general section appears as soon as any one allowance is enabled. It
                        // is never hidden here, only shown.
                        GE.Visible = true;
                        Detail = "Union";
                        Value = "Yes";
                        PlaceValuesInTDs(_countcell, Detail);
                        _countcell++;
                        PlaceValuesInTDs(_countcell, Value);
                        _countcell++;
                    }
                }

                if (ds.Tables[0].Rows[0]["EMP_LFA"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_LFA"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_LFA"].ToString() == "1")
                    {
                        GE.Visible = true;
                        Detail = "L.F.A";
                        Value = "Yes";
                        PlaceValuesInTDs(_countcell, Detail);
                        _countcell++;
                        PlaceValuesInTDs(_countcell, Value);
                        _countcell++;
                    }
                }

                if (ds.Tables[0].Rows[0]["EMP_BONUS"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_BONUS"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_BONUS"].ToString() == "1")
                    {
                        GE.Visible = true;
                        Detail = "Bonus";
                        Value = "Yes";
                        PlaceValuesInTDs(_countcell, Detail);
                        _countcell++;
                        PlaceValuesInTDs(_countcell, Value);
                        _countcell++;
                    }
                }

                if (ds.Tables[0].Rows[0]["EMP_PETROL"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_PETROL"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_PETROL"].ToString() == "1")
                    {
                        GE.Visible = true;
                        Detail = "Petrol Allowance";
                        Value = "Yes";
                        PlaceValuesInTDs(_countcell, Detail);
                        _countcell++;
                        PlaceValuesInTDs(_countcell, Value);
                        _countcell++;
                    }
                }

                if (ds.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_ATTENDANCE"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_ATTENDANCE"].ToString() == "1")
                    {
                        GE.Visible = true;
                        // The caption holds an HTML non-breaking space entity, so the label is
                        // expected to render its text as markup to keep the two words on one line.
                        Detail = "Attendance&nbsp;Allowance";
                        Value = "Yes";
                        PlaceValuesInTDs(_countcell, Detail);
                        _countcell++;
                        PlaceValuesInTDs(_countcell, Value);
                        _countcell++;
                    }
                }

                // Get  balance's info
                DataSet ds1 = (DataSet)objPersonalInfo.GetEmpPersonalInfo(lblEmp_Id.Text).GetDetail();

                // The group title, join date and interest fields below are filled whenever the PF
                // flag is non-empty, even when it is "0". Only the section's visibility and the
                // member label depend on the value "1".
                if (ds.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_PF_MEMEBER"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString() == "1")
                    {
                        tbPF.Visible = true;

                        lblPFMember.Text = "Yes";
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            if (ds1.Tables[0].Rows[0]["PF_Closing_Balance"].ToString() != string.Empty && ds1.Tables[0].Rows[0]["PF_Closing_Balance"] != null)
                                lblEmployee.Text =  string.Format("{0:n0}",Convert.ToDouble(ds1.Tables[0].Rows[0]["PF_Closing_Balance"].ToString()));
                          
                        }
                    }

                    if (ds.Tables[0].Rows[0]["PF_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["PF_TITLE"] != null)
                        lblPFGroup.Text = ds.Tables[0].Rows[0]["PF_TITLE"].ToString();
                    else
                        lblPFGroup.Text = "";

                    if (ds.Tables[0].Rows[0]["EMP_PF_JOINDATE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_PF_JOINDATE"] != null)
                        lblPFJoinDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["EMP_PF_JOINDATE"]).ToString("MM/dd/yyyy");

                    // A non-empty flag other than "1" shows "No". An empty flag leaves the label
                    // with its markup default.
                    if (ds.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_PF_INTEREST"] != null)
                        if (ds.Tables[0].Rows[0]["EMP_PF_INTEREST"].ToString() == "1")
                            lblPFInterest.Text = "Yes";
                        else
                            lblPFInterest.Text = "No";
                }

                // The pension, medical, EOBI and SESSI blocks follow the PF pattern. Visibility
                // depends on "1", while the group or number and the join date are filled for any
                // non-empty flag.
                if (ds.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_PENSION_MEMBER"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_PENSION_MEMBER"].ToString() == "1")
                    {
                        tbPension.Visible = true;
                        
                        lblPenMember.Text = "Yes";
                    }
                    if (ds.Tables[0].Rows[0]["PEN_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["PEN_TITLE"] != null)
                        lblPenGroup.Text = ds.Tables[0].Rows[0]["PEN_TITLE"].ToString();
                    else
                        lblPenGroup.Text = "";

                    if (ds.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"] != null)
                        lblPenJoinDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["EMP_PENSION_JOINDATE"]).ToString("MM/dd/yyyy");
                }

                if (ds.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_MEDICAL_MEMBER"].ToString() == "1")
                    {
                        tbMedical.Visible = true;
                        
                        lblMedMember.Text = "Yes";
                    }

                    if (ds.Tables[0].Rows[0]["MED_TITLE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["MED_TITLE"] != null)
                        lblMedGroup.Text = ds.Tables[0].Rows[0]["MED_TITLE"].ToString();
                    else
                        lblMedGroup.Text = "";

                    if (ds.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"] != null)
                        lblMedJoinDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["EMP_MEDICALJOINDATE"]).ToString("MM/dd/yyyy");
                }

                if (ds.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_EOBI_MEMBER"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_EOBI_MEMBER"].ToString() == "1")
                    {
                        tbEOBI.Visible = true;
                        
                        lblEOBIMember.Text = "Yes";
                    }
                    if (ds.Tables[0].Rows[0]["EMP_EOBI"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_EOBI"] != null)
                        lblEOBINumber.Text = ds.Tables[0].Rows[0]["EMP_EOBI"].ToString();
                    else
                        lblEOBINumber.Text = "";

                    if (ds.Tables[0].Rows[0]["EMP_EOBIJOINDATE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_EOBIJOINDATE"] != null)
                        lblEOBIJoinDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["EMP_EOBIJOINDATE"]).ToString("MM/dd/yyyy");
                }

                // Inside the insurance block, health and life insurance each show "No" unless
                // their own flag is exactly "1", including when the flag is empty.
                if (ds.Tables[0].Rows[0]["EMP_INSURANCE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_INSURANCE"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_INSURANCE"].ToString() == "1")
                    {
                        tbInsuranceMember.Visible = true;
                       
                        lblMemberInsurance.Text = "Yes";
                    }
                    if (ds.Tables[0].Rows[0]["EMP_HEALTHINSURANCE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_HEALTHINSURANCE"] != null)
                    {
                        if (ds.Tables[0].Rows[0]["EMP_HEALTHINSURANCE"].ToString() == "1")
                        {
                            lblHealthInsuranceData.Text = "Yes";  
                        }
                        else
                        {
                            lblHealthInsuranceData.Text = "No";  
                        }
                        
                       
                    }
                    else
                        lblHealthInsuranceData.Text = "No";


                    if (ds.Tables[0].Rows[0]["EMP_LIFEINSURANCE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_LIFEINSURANCE"] != null)
                    {
                        if (ds.Tables[0].Rows[0]["EMP_LIFEINSURANCE"].ToString() == "1")
                        {
                            lbllifeInsuranceData.Text = "Yes";
                        }
                        else
                        {
                            lbllifeInsuranceData.Text = "No"; 
                
                        }
                        
                        
                    }
                    else
                        lbllifeInsuranceData.Text = "No";  
                }

                if (ds.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_SESSI_MEMBER"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_SESSI_MEMBER"].ToString() == "1")
                    {
                        tbSESSI.Visible = true;
                        
                        lblSESSIMemeber.Text = "Yes";
                    }
                    if (ds.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_SESSI_NO"] != null)
                        lblSESSINumber.Text = ds.Tables[0].Rows[0]["EMP_SESSI_NO"].ToString();
                    else
                        lblSESSINumber.Text = "";

                    if (ds.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"] != null)
                        lblSESSIJoinDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["EMP_SESSI_JOINDATE"]).ToString("MM/dd/yyyy");
                }

                // The gratuity balance is only looked up when the flag is "1". It is the employee
                // balance of the first row returned for fund status "GRA".
                if (ds.Tables[0].Rows[0]["EMP_GRATUITY"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_GRATUITY"] != null)
                {
                    if (ds.Tables[0].Rows[0]["EMP_GRATUITY"].ToString() == "1")
                    {
                        tbGratuity.Visible = true;
                        lblGratuity.Text = "Yes";
                    }

                    if (ds.Tables[0].Rows[0]["EMP_GRATUITYDATE"].ToString() != string.Empty && ds.Tables[0].Rows[0]["EMP_GRATUITYDATE"] != null)
                        lblGratuityDate.Text = Convert.ToDateTime(ds.Tables[0].Rows[0]["EMP_GRATUITYDATE"]).ToString("MM/dd/yyyy");

                    if (ds.Tables[0].Rows[0]["EMP_GRATUITY"].ToString() == "1")
                    {
                        tbGratuity.Visible = true;
                        lblGratuity.Text = "Yes";
                    }

                    if (ds.Tables[0].Rows[0]["EMP_GRATUITY"].ToString() == "1")
                    {
                        string status = string.Empty;
                        status = "GRA";

                        // The same fund lookup is used for provident fund below with status "PF".
                        // The status string selects which fund's balance rows are returned.
                        DataSet ds1fund = (DataSet)objPersonalInfo.GetProfitFund(lblEmp_Id.Text.ToString(), status).GetMaster();
                        if (ds1fund.Tables[0].Rows.Count > 0)
                        {
                            // The balance is shown as the raw column text, without the thousands
                            // formatting used for the PF closing balance.
                            lblGratuityBalance.Text = ds1fund.Tables[0].Rows[0]["EFT_EMPLOYEE_BAL_UPTO"].ToString();
                        }
                    }
                }

               

                //Provident Fund Balance
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // For PF members, the employer and employee balances come from the first "PF"
                    // fund row. When no row exists, the employee label keeps the closing balance
                    // set earlier.
                    if (ds.Tables[0].Rows[0]["EMP_PF_MEMEBER"].ToString() == "1")
                    {
                        string status = string.Empty;
                        status = "PF";

                        DataSet ds1fund = (DataSet)objPersonalInfo.GetProfitFund(lblEmp_Id.Text.ToString(), status).GetMaster();
                        if (ds1fund.Tables[0].Rows.Count > 0)
                        {
                            lblEmployeer.Text = ds1fund.Tables[0].Rows[0]["EFT_EMPLOYER_BAL_UPTO"].ToString();
                            lblEmployee.Text = ds1fund.Tables[0].Rows[0]["EFT_EMPLOYEE_BAL_UPTO"].ToString();
                        }

                    }

                   
                }
            }
        }

        /// <summary>
        /// Maps a cell index to one of twelve labels in order, 0 to Label1 up to 11 to Label12. Any
        /// index outside 0–11 is ignored without error. The five allowance flags use at most
        /// indexes 0–9.
        /// </summary>
        private void PlaceValuesInTDs(int _countcell, string str)
        {
            switch (_countcell)
            {
                case 0:
                    Label1.Text = str;
                    break;
                case 1:
                    Label2.Text = str;
                    break;
                case 2:
                    Label3.Text = str;
                    break;
                case 3:
                    Label4.Text = str;
                    break;
                case 4:
                    Label5.Text = str;
                    break;
                case 5:
                    Label6.Text = str;
                    break;
                case 6:
                    Label7.Text = str;
                    break;
                case 7:
                    Label8.Text = str;
                    break;
                case 8:
                    Label9.Text = str;
                    break;
                case 9:
                    Label10.Text = str;
                    break;
                case 10:
                    Label11.Text = str;
                    break;
                case 11:
                    Label12.Text = str;
                    break;
            }
        }
        /// <summary>
        /// Binds the reimbursement grid from the opening-balance data for the active period. It
        /// uses the signed-in employee's ID from the user context, not lblEmp_Id, so the grid can
        /// show a different employee than the benefits sections when another employee is selected.
        /// </summary>
        private void ReimbursementBenefitInfo()
        {
            try
            {
                String periodId = CommonMethods.UserContext.ActivePeriodID;
                String EmployeeCode = CommonMethods.UserContext.EmployeeID;
                IBLOpeningBalance objOpening = REIMBURSEMENTBLFactory.GetOpeningBalance();
                DataSet dsOpen = (DataSet)objOpening.GetEmpBenefitinfobyCri(EmployeeCode, periodId).GetMaster();
                // When no rows come back, the DataSource is left as it was and visibility is not
                // changed.
                if (dsOpen.Tables[0].Rows.Count > 0)
                {

                    GridReimbursement.DataSource = dsOpen;
                    GridReimbursement.Visible = true;
                }
            }
            catch (Exception exc)
            {
                // A mapped message from GetExceptionMessage is shown when the lookup returns one.
                // Otherwise the raw exception text is shown in lblMessage as an error. Nothing is
                // rethrown.
                if (TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(exc.Message) != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(exc.Message), MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
            }
        }
    }
}
