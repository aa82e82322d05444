/*
 * Plots a department's final-assessment scores against configured bell-curve values. Page_Load
 * passes the ID query string to drawbellcurve, which gets its rows from calculation. calculation
 * turns each score into a percentage of the department total and looks up a setup value for each
 * percentage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.UX;

namespace TORSADEX.HR.HRIS.UX.pem
{
    public partial class BellCurveChart : BaseClass
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception while loading or calculating is caught here, leaving the chart without
            // points.
            if (!this.Page.IsPostBack)
            {
                try
                {
                    if (Request.QueryString["ID"] != null)
                        drawbellcurve(Request.QueryString["ID"]);
                }
                catch (Exception)
                {
                }
            }
        }
        private void drawbellcurve(string _DepartID)
        {
            int i = 0;
            DataTable dt =calculation(_DepartID);
            // calculation returns a table with no rows when the department has no final
            // assessments, so nothing is bound.
            if (dt.Rows.Count > 0)
            {
                double[] Val = new double[dt.Rows.Count];
                double[] num = new double[dt.Rows.Count];
                double[] Standardvalue = new double[dt.Rows.Count];

                for (i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    Val[i] = Convert.ToDouble(dt.Rows[i]["ObtainedDeptPercentage"].ToString());
                    // Every X value is 0, so each series puts all its points at the same X
                    // position: Series1 with the obtained percentages, Series2 with their setup
                    // values.
                    num[i] = 0;
                    Standardvalue[i] = Convert.ToDouble(dt.Rows[i]["SetupDefinedDeptPercentage"].ToString());
                }

                Chart1.Series["Series1"].Points.DataBindXY(num, Val);
                Chart1.Series["Series2"].Points.DataBindXY(num, Standardvalue);

            }

        }

        private DataTable calculation(string _DepartID)
        {
            IBLBellCurve iBLBellCurve = PerformanceBLFactory.GetBellCurve();

            DataSet ds = (DataSet)iBLBellCurve.GetFinalAssessmentbyDepartmentID(_DepartID).GetMaster();
            double total = 0;//Score
            double perscore = 0;
            int i = 0;

            DataTable DTTemp = new DataTable();
            DataRow DRTemp = null;

            if (ds.Tables[0].Rows.Count > 0)
            {
                DTTemp.Columns.Add("ObtainedDeptPercentage", typeof(string));
                DTTemp.Columns.Add("SetupDefinedDeptPercentage", typeof(string));

                for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    // Blank scores are overwritten with "0" in the fetched table so the second
                    // pass also reads them as zero.
                    if (string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["Score"].ToString()))
                    {
                        ds.Tables[0].Rows[i]["Score"] = "0";
                    }
                    // Each score is rounded to a whole number, halves away from zero, before
                    // summing; scores 2.5, 4.4 and 3.6 become 3, 4 and 4, a total of 11.
                    total = total + Math.Round(Convert.ToDouble(ds.Tables[0].Rows[i]["Score"].ToString()), MidpointRounding.AwayFromZero);


                }

                for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    // With that total the score 2.5 gives 3 / 11 * 100, about 27.27; a zero total
                    // gives 0 for every row instead of dividing by zero.
                    perscore = total == 0 ? 0 : (Math.Round(Convert.ToDouble(ds.Tables[0].Rows[i]["Score"].ToString()), MidpointRounding.AwayFromZero) / total) * 100;

                    DRTemp = DTTemp.NewRow();
                    if (DTTemp.Columns.Contains("ObtainedDeptPercentage")) DRTemp["ObtainedDeptPercentage"] = perscore;
                    if (DTTemp.Columns.Contains("SetupDefinedDeptPercentage")) DRTemp["SetupDefinedDeptPercentage"] = "0";
                    DTTemp.Rows.Add(DRTemp);

                }

            }
            // Each percentage goes back to the business layer with the department id; the first
            // returned row's BCD_MAXVALUE becomes the setup value, or "0" when nothing matches.
            for (i = 0; i <= DTTemp.Rows.Count - 1; i++)
            {
                DataSet dsTemp = (DataSet)iBLBellCurve.GetSetupValuebyDepartmentID(_DepartID, Convert.ToDouble(DTTemp.Rows[i]["ObtainedDeptPercentage"].ToString())).GetMaster();
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    DTTemp.Rows[i]["SetupDefinedDeptPercentage"] = dsTemp.Tables[0].Rows[0]["BCD_MAXVALUE"].ToString();
                }
                else
                {
                    DTTemp.Rows[i]["SetupDefinedDeptPercentage"] = "0";
                }

            }

            return DTTemp;
        }
    }
}
