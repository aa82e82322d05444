/*
 * Shows a grid of employee codes from TelleNexAdvanceLoan.GetAllForEmpCodeLookUp, loaded directly
 * on first load and again through NeedDataSource on later grid rebinds.
 */
namespace TORSADEX.HR.HRIS.UX.Pers
{
    using System;
    using TORSADEX.HR.HRIS.ESS.DATA;
    using TORSADEX.HR.HRIS.CORE;
    using Telerik.Web.UI;
    using System.Data;

    public partial class EmoCodelookup : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            getRecords();
        }

        /// <summary>
        /// Any exception is discarded, so a failed query simply leaves the grid empty.
        /// </summary>
        private void getRecords()
        {
            try
            {
                TelleNexAdvanceLoan dsCode = new TelleNexAdvanceLoan();
                DataSet ds = dsCode.GetAllForEmpCodeLookUp();

                RadGrid1.DataSource = ds;
                RadGrid1.DataBind();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Repeats the same query on paging or sorting. Only DataSource is set, because the grid
        /// binds itself after this event.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            try
            {
                TelleNexAdvanceLoan dsCode = new TelleNexAdvanceLoan();
                DataSet ds = dsCode.GetAllForEmpCodeLookUp();

                RadGrid1.DataSource = ds;
            }
            catch (Exception)
            {
            }
        }
    }
}
