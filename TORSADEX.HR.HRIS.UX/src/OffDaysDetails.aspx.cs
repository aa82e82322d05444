/*
 * Builds the day-by-day listing of a calendar period for the off-days popup. showDays reads the
 * period id from Session["selectedPeriod"] and the off-day DataSet from Session["OffDays"], which
 * View_Click on the OffDays page stores before opening the popup. It looks up the period's start
 * and end dates and adds one row to myTable per date, colouring red each row whose weekday matches
 * a configured off day.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Collections.Generic;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class OffDaysDetails : BaseClass
    {

        protected void Page_Load(object sender, EventArgs e)
        {

            // Any exception from showDays is discarded, including the missing-period one, so the
            // popup shows whatever rows were added before the failure.
            try
            {
               
                showDays();
            }
            catch (Exception ) { }
        }

        protected void showDays()
        {
            // This Function invokes when user clicks Down Arrow image for viewing the off days details in popup window

            IBLCalenderPeriod _blCal = SetupBLFactory.GetCalenderPeriod();
            IEnvelope _envPrd = new Envelope();
            // The period id comes only from session state, so there is nothing to list without it.
            if (Session["selectedPeriod"] != null)
                _envPrd.SetMaster(Session["selectedPeriod"].ToString());
            else throw new Exception("Please Select the Period");
            DataSet dsPeriod = (DataSet)_blCal.GetByID(_envPrd).GetMaster();
            if (dsPeriod != null && dsPeriod.Tables[0].Rows.Count > 0)
            {

                DateTime start_Date = Convert.ToDateTime(dsPeriod.Tables[0].Rows[0]["clp_datestart"]);
                // The end date is inclusive, hence the +1: a period running from the 1st to the
                // 30th spans 29 whole days plus one, giving 30 rows.
                int totaldays = (Convert.ToDateTime(dsPeriod.Tables[0].Rows[0]["clp_dateend"]).Subtract(start_Date).Days) + 1;
                DateTime dateChk = start_Date;
                DayOfWeek dayName;

                List<OffDaysSchema> dtOffDays = new List<OffDaysSchema>();
                DataSet dsOffDays = (DataSet)Session["OffDays"];   // Getting the all off days config from session

                TableRow[] row1 = new TableRow[totaldays];
                TableCell[] cell = new TableCell[3];

                for (int i = 1; i <= totaldays; i++)
                {
                    // create new row and style it
                    TableRow tr = new TableRow();
                    tr.Style.Add("padding-left", "40px");
                    // add the controls to the table
                    this.myTable.Rows.Add(tr);

                    TableCell tableCell = new TableCell();
                    tableCell.Text = i.ToString();
                    tr.Cells.Add(tableCell);

                    TableCell tableCell1 = new TableCell();
                    tableCell1.Text = (start_Date.ToString("dd/MMM/yyyy")).ToString();
                    tr.Cells.Add(tableCell1);

                    TableCell tableCell2 = new TableCell();
                    dayName = start_Date.DayOfWeek;
                    tableCell2.Text = dayName.ToString();
                    tr.Cells.Add(tableCell2);

                    for (int k = 0; k < dsOffDays.Tables[0].Rows.Count; k++)
                    {

                        // The comparison uses the English DayOfWeek name, such as "Sunday", and is
                        // case-sensitive; when several rows match, the same style is simply set
                        // again.
                        if (dsOffDays.Tables[0].Rows[k]["lod_offdayDesc"].ToString() == dayName.ToString())
                        {
                            tr.Style.Add("color", "red");
                        }
                    }

                    // start_Date itself is advanced, so after the loop it no longer holds the
                    // period start.
                    start_Date = start_Date.AddDays(1);

                }
            }
        }
    }
}
