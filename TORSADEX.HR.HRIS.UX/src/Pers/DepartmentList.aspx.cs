/*
 * Department list report page. On first load it sets labels, the title and menus, and fills the
 * department combo with an "All" entry on top. The text format and sort order of the combo come
 * from the DropDownSortingOrder setting. Submit opens the department report in a popup, passing
 * the chosen department id, or an empty id for "All".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using System.Configuration;
using TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses;



namespace TORSADEX.HR.HRIS.UX.Pers
{
    public partial class DepartmentList : System.Web.UI.Page
    {


        /// <summary>
        /// Initialisation runs only on the first request; postbacks keep the combo contents from
        /// view state. Any exception during setup is shown in lblMessage with the error image.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
            }
            else
            {
                
                try
                {
                    lbl_Department.Text = _lbl.Department;  
                    OnLoad();
                    BindDepartment();
                }
                catch (Exception ex)
                {
                    string strHandledException = Utilities.GetExceptionMessage(ex.Message);

                    if (strHandledException != null)
                        Utilities.SetMessage(lblMessage, strHandledException, MessageType.Error);
                    else
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        #region Private Fuctions

        string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        /// <summary>
        /// Built when the page object is created, so the label hierarchy is fetched on every
        /// request, postbacks included.
        /// </summary>
        LabelSchema _lbl = CommonMethods.GetLabelHierarchy().GetMaster() as LabelSchema;

        /// <summary>
        /// OnLoad()
        /// Used to process all the Content Title labels,
        /// load menu and groups.
        /// </summary>
        private void OnLoad()
        {
            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contenttitle");
            div.InnerText = _lbl.Department + " List";
            HtmlGenericControl divContentcol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divContentcol.Visible = true;

            // int.Parse throws when the S query value is missing or not numeric; Page_Load catches
            // it and shows the message.
            UXUtilities.ShowMenus(this.Master, 5, int.Parse(Request.QueryString["S"].ToString()), 5);
            UXUtilities.ShowGroups(this.Master, 5);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);

        }
        #endregion

        #region BindMethod

        /// <summary>
        /// Kept in view state so the first loaded department set survives postbacks; the getter
        /// returns null until it has been set.
        /// </summary>
        public DataSet dsDepartment
        {
            set
            {
                ViewState.Add("dsDepartment", value);
            }
            get
            {
                DataSet ds = ((DataSet)ViewState["dsDepartment"]);
                if (ds != null)
                    return ds;
                else
                    return null;

            }
        }

        private void BindDepartment()
        {
            IBLOperations _dpt = SetupBLFactory.GetDepartment();
            IEnvelope evlDp = new Envelope();

            DataSet ds = _dpt.GetAll(RecordStatus.All).GetMaster() as DataSet;
            // Only the first non-empty result is stored; later calls keep the stored set.
            if (dsDepartment == null)
            {
                if (ds != null)
                    if (ds.Tables.Count > 0)
                    {
                        dsDepartment = ds;
                    }
            }


            // Settings 1 and 2 show "(code) title", and 3 and 4 show "title (code)". Sorting is by
            // code for 1 and 4 and by title for 2 and 3, e.g. setting 4 gives "Finance (F01)"
            // ordered by code.
            if (_ddlSortOrder == "1" || _ddlSortOrder == "2")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "'('+ DPT_CODE + ')'+ ' ' + DPT_TITLE");
            else if (_ddlSortOrder == "3" || _ddlSortOrder == "4")
                ds.Tables[0].Columns.Add("Desc", typeof(string), "DPT_TITLE + ' ' + '('+ DPT_CODE +')'");

            DataView dvDepartment = new DataView();
            dvDepartment.Table = ds.Tables[0];

            if (_ddlSortOrder == "1" || _ddlSortOrder == "4")
                dvDepartment.Sort = "DPT_CODE";
            else if (_ddlSortOrder == "2" || _ddlSortOrder == "3")
                dvDepartment.Sort = "DPT_TITLE";

            ddlDepartment.DataSource = dvDepartment;
            ddlDepartment.DataValueField = "DPT_ID";
            ddlDepartment.DataTextField = "Desc";
            ddlDepartment.DataBind();
            // "All" is inserted after binding at index 0 with value "0", and the submit handler
            // checks index 0 for it.
            ddlDepartment.Items.Insert(0, new RadComboBoxItem("All", "0"));
        }

        #endregion


        #region Button event
        /// <summary>
        /// Clears the error state, then builds the report URL from the selected department. It
        /// registers a startup script, so the popup opens when the posted-back page renders in the
        /// browser.
        /// </summary>
        protected void rdbtnSubmitt_Click(object sender, EventArgs e)
        {

            int SelectedValue = ddlDepartment.SelectedIndex;
            if (!String.IsNullOrEmpty(lblMessage.Text))
                imgsuccess.Visible = true;
            imgerror.Visible = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            string _ddl_Dept;
            // Index 0 is the "All" entry, sent as an empty id so the report is not limited to one
            // department.
            if (ddlDepartment.SelectedIndex == 0)
                _ddl_Dept = "";
            else
                _ddl_Dept = ddlDepartment.SelectedValue;

            string pageURL = "../Home/ViewReport.aspx?ReportName=rptDepartmentList&id=" + _ddl_Dept;
            string s = "window.open('" + pageURL + "', 'popup_window', 'width=950,height=800,left=200,top=250,resizable=yes,scrollbars=yes');";
            ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
        }
        #endregion

    }
}
