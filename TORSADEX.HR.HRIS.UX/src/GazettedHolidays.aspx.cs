/*
 * Shows one calendar period as a table of days, lets the user tick gazetted holidays and give each
 * a description, and saves them. On the first request the period list is loaded and the day
 * controls are reset. Picking a period calls populatePage, which builds one row per day from the
 * existing CheckBox1N and TextBoxN controls, ticks days that match stored holidays, and records
 * each row's date in dateDictionary. InsertGazet reads that dictionary and the period end back
 * from view state, collects the ticked rows, sends them to the business layer and then rebuilds
 * the table.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;

    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.CORE;

    using Telerik.Web.UI;

    using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;

    using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
    

    using System.Net.Mail;

    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

using System.Web.Services;


    using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using System.Net.NetworkInformation;
    using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;



    public partial class GazettedHolidays : BaseClass
    {

        private Dictionary<int, List<CheckBox>> sessions = new Dictionary<int, List<CheckBox>>();
        private Label lblMsg1 = new Label();
      
        /// <summary>
        /// Static, so one DataSet is shared by every request to this page in the application
        /// domain; PopulateCalenderPeriod replaces it on each first load.
        /// </summary>
        private static DataSet _dsCalenderPeriod = new DataSet();
        private int date_diff; //difference b/w start and end date of calender period
        private string tabrow = "";
        private string description = "";
// declaring global variables
        private DateTime startDate;
        private DateTime endDate;
        private DateTime tableDate;
        private DayOfWeek _day;
        /// <summary>
        /// Belongs to this page instance and is carried between postbacks in view state. Each key
        /// is a "lbl_row_N_cell_3" name and its value is the date shown in row N.
        /// </summary>
        public Dictionary<string, DateTime> dateDictionary = new Dictionary<string, DateTime>();
        /// <summary>
        /// Static like boollist below, so its contents are shared across all requests and users
        /// rather than held per page instance.
        /// </summary>
        public static List<CheckBox> chk = new List<CheckBox>();
        private List<TableRow> tr = new List<TableRow>();
        public static List<bool> boollist = new List<bool>();
// page load event
        protected void Page_Load(object sender, System.EventArgs e)
        {
           
            
            if (!Page.IsPostBack)
            {
                PopulateCalenderPeriod(); // populate period
                populateTableRows(); // populate table rows
                Refresh();
            }
            OnLoad();  // populate labels
        }
       
        #region Methods
// reset fields
        public void Refresh()
        {
            IBLOffDays blo = SetupBLFactory.GetOffDaysSetup();
            IBLCalenderPeriod bl = SetupBLFactory.GetCalenderPeriod();
           
            IEnvelope env = new Envelope();
            env.SetMaster(rdc_Calender_Period.SelectedValue);
            DataSet dsResult = (DataSet)blo.SelectGazettedById().GetMaster();
            
            // The 31 descriptions and ticks are cleared only when the business layer returns at
            // least one gazetted holiday; with none, the controls keep whatever they held.
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                

                DateTime date = Convert.ToDateTime(dsResult.Tables[0].Rows[0]["RHS_DATEHOLIDAY"]);
                string holidayDesc = Convert.ToString(dsResult.Tables[0].Rows[0]["RHS_SDESC"]);
                TextBox txtbox = new TextBox();
                CheckBox checkbox = new CheckBox();
                for (int i = 1; i <= 31; i++)
                {
                    // The checkbox name is "CheckBox1" plus the day, so day 1 finds CheckBox11 and
                    // day 12 finds CheckBox112; populatePage and InsertGazet use the same names.
                    string chkname = "CheckBox1";
                    string txtname = "TextBox";
                    chkname = chkname + i;
                    txtname = txtname + i;
                    ((TextBox)myTableDyn.FindControl(txtname)).Text = "";
                    CheckBox cbox = (CheckBox)myTableDyn.FindControl(chkname);
                    cbox.Checked = false;


                }

            }


        }
        #endregion

        #region Events

        protected void AutoPostbackCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
        }
//generic method
        private void OnLoad()
        {
            HtmlGenericControl pagetitle = (HtmlGenericControl)Master.FindControl("divsidepanelTitle");
            pagetitle.InnerText = "Personnel"; 
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            // The S query value must be present and parse as an integer, or this line throws and
            // the request fails.
            UXUtilities.ShowMenus(Master, 5, int.Parse(Request.QueryString["S"].ToString()), 20);
            UXUtilities.ShowGroups(Master, 5);

        }
//pupulate table rows for dates of the month
        private void populateTableRows()
        {
            // Runs only on the first load and fills this page instance's list with the 31 rows.
            tr.Add(TableRow1);
            tr.Add(TableRow2);
            tr.Add(TableRow3);
            tr.Add(TableRow4);
            tr.Add(TableRow5);
            tr.Add(TableRow6);
            tr.Add(TableRow7);
            tr.Add(TableRow8);
            tr.Add(TableRow9);
            tr.Add(TableRow10);
            tr.Add(TableRow11);
            tr.Add(TableRow12);
            tr.Add(TableRow13);
            tr.Add(TableRow14);
            tr.Add(TableRow15);
            tr.Add(TableRow16);
            tr.Add(TableRow17);
            tr.Add(TableRow18);
            tr.Add(TableRow19);
            tr.Add(TableRow20);
            tr.Add(TableRow21);
            tr.Add(TableRow22);
            tr.Add(TableRow23);
            tr.Add(TableRow24);
            tr.Add(TableRow25);
            tr.Add(TableRow26);
            tr.Add(TableRow27);
            tr.Add(TableRow28);
            tr.Add(TableRow29);
            tr.Add(TableRow30);
            tr.Add(TableRow31);
        }



        protected void ddlPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Hides any message from an earlier save or error before the table is rebuilt for the
            // new period.
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            lblMessage.Visible = false;
            
            populatePage();

        }
//pupulate page labels and dates of gazetted holidays
        private void populatePage()
        {

            // Clears first, because the loop below writes a description only on days that match a
            // stored holiday.
            Refresh();
            

            if (rdc_Calender_Period.SelectedIndex <= 0)
                return;

            DateTime gazettedDate = DateTime.Now;
            string gazettedString;
            IBLOffDays blgo = SetupBLFactory.GetOffDaysSetup();
            DataSet dsgazetedResult = (DataSet)blgo.SelectGazettedById().GetMaster();

            IBLCalenderPeriod bl = SetupBLFactory.GetCalenderPeriod();
            IEnvelope env = new Envelope();

            CalenderPeriodSchema cal = new CalenderPeriodSchema();
            // The combo value is the period's start date; it is used to find the period, and that
            // result is then used to fetch the period row with its start and end dates.
            cal.StartDate = Convert.ToDateTime(rdc_Calender_Period.SelectedValue);
            env.SetMaster(cal);
            string str =  Convert.ToString(bl.GetPeriodByDate(env));

            env.SetMaster(str);
            DataSet dsResults = (DataSet)bl.GetByID(env).GetMaster();

            
           if(dsResults != null && dsResults.Tables[0].Rows.Count>0)
           {

               startDate = Convert.ToDateTime(dsResults.Tables[0].Rows[0]["clp_datestart"]);
               endDate = Convert.ToDateTime(dsResults.Tables[0].Rows[0]["clp_dateend"]);
               // Inclusive day count: a period from 1 Mar to 31 Mar gives 30 + 1 = 31 rows.
               date_diff = endDate.Subtract(startDate).Days+1;
               // Page fields do not survive postbacks, so the end date and the date map are put in
               // view state for InsertGazet to read back.
               ViewState["endDate"] = endDate;
               ViewState["dateDictionary"] = dateDictionary;
               DateTime tDate = startDate;

               List<OffDaysSchema> _list = new List<OffDaysSchema>();
               int a = 1;
               string tRow;

               TableRow tRw;
               
               int rows_count = dsgazetedResult.Tables[0].Rows.Count; //number of gazetted holidies
               string atable = "lbl_row_" + a + "_cell_3";
              for (int i = 0; i < date_diff; i++) //populate rows with dates and dates names
               {
                   // Key for row a, e.g. "lbl_row_5_cell_3" for the fifth day; InsertGazet builds
                   // the same key from its checkbox number.
                   atable = "lbl_row_" + a + "_cell_3"; //name of a gazetted holiday date
                   
                   // Removing first keeps the Add below from throwing on a key left by an earlier
                   // build of the table.
                   dateDictionary.Remove(atable);
                   
                   tRw = new TableRow();
                   // Read before startDate is advanced at the end of the iteration, so the day
                   // name, date text and dictionary entry all describe the same day.
                   _day = startDate.DayOfWeek; 

                 
                   myTableDyn.Rows.Add(tRw);

                   TableCell tbcell = new TableCell();
                   // Shows the 0-based loop index, so the first day is numbered 0.
                   tbcell.Text = i.ToString();//num

                   tRw.Cells.Add(tbcell);

                   TableCell tbcell1 = new TableCell();
                   tbcell1.Text = _day.ToString(); //Day
                   tRw.Cells.Add(tbcell1);

                   TableCell tbcell2 = new TableCell();
                   tbcell2.Text = startDate.ToString("dd/MMM/yyyy").ToString(); //date
                  
                   dateDictionary.Add(atable, startDate);
                   
                   tRw.Cells.Add(tbcell2);

                   TableCell tbcellchk = new TableCell();

                   tRow = "CheckBox1" + a;
                   // Places the existing checkbox for row a into the new cell instead of creating
                   // one, so its ID stays CheckBox1a and InsertGazet can find it by name.
                   CheckBox checkboxHoliday = (CheckBox)tbcl.FindControl(tRow);

                   ((IParserAccessor)tbcellchk).AddParsedSubObject(checkboxHoliday);

                   tRw.Cells.Add(tbcellchk);


                   tRow = "TextBox" + a;
                   TableCell tcell = new TableCell();
                   TextBox holidayName = (TextBox)tbc.FindControl(tRow);
                   ((IParserAccessor)tcell).AddParsedSubObject(holidayName);
                   tcell.Width = 5;
                   tRw.Cells.Add(tcell);


                   a++;
                   tRw.Visible = true;
                   // Advances one day per row; after the loop startDate is one day past endDate.
                   startDate = startDate.AddDays(1);

                   if (dsgazetedResult != null && dsgazetedResult.Tables[0].Rows.Count > 0) // check if there are gazetted holidays and check checkboxes against these holidays
                   {
                       for (int j = 0; j < dsgazetedResult.Tables[0].Rows.Count; j++)
                       {


                           gazettedDate = Convert.ToDateTime(dsgazetedResult.Tables[0].Rows[j]["RHS_DATEHOLIDAY"]);
                           // Both dates are compared as "dd/MMM/yyyy" text, so any time of day on
                           // a stored holiday is ignored.
                           gazettedString = gazettedDate.ToString("dd/MMM/yyyy").ToString();

                           if (tbcell2.Text == gazettedString) 
                           {
                               // The break stops at the first stored holiday on this day, so its
                               // description is the one shown.
                               checkboxHoliday.Checked = true;
                               string sDescription = Convert.ToString(dsgazetedResult.Tables[0].Rows[j]["RHS_SDESC"]);
                               holidayName.Text = sDescription;
                               break;
                           }
                           else
                           {
                               // A non-matching holiday unticks the box, but a later match still
                               // ticks it, so the box ends ticked exactly when some holiday falls
                               // on this day.
                               checkboxHoliday.Checked = false;
                           }

                       }
                   }
                   else
                   {
                       checkboxHoliday.Checked = false;
                   }


               }
               

           }
            
 
        }
// insert or update gazetted holidays
        protected void InsertGazet(object sender, System.EventArgs e)
        {

                List<OffDaysSchema> _list = new List<OffDaysSchema>();


                try
                {
                    // Restores the map and end date saved by populatePage, since this postback has
                    // not rebuilt them.
                    if (ViewState["dateDictionary"] != null)
                        dateDictionary = (Dictionary<string, DateTime>)ViewState["dateDictionary"];
                    if (ViewState["endDate"] != null)
                        endDate = (DateTime)ViewState["endDate"];
                    // Walks all 31 checkbox names; only ticked boxes produce a record.
                    for (int i = 1; i <= 31; i++) //loop for 31 days
                    {
                        string chkname = "CheckBox1";
                        string txtname = "TextBox";
                        string tabrows = "lbl_row_";

                        CheckBox cbox = (CheckBox)myTableDyn.FindControl(chkname + i);

                        if (cbox.Checked == true) // if checkbox is true (checked)
                        {

                            OffDaysSchema schRequestDetailSchema = new OffDaysSchema();

                            tabrows = tabrows + i + "_cell_3";

                            
                            schRequestDetailSchema.description = ((TextBox)myTableDyn.FindControl(txtname + i)).Text; //day's description
                            // A ticked box whose row has no entry in the map makes this lookup
                            // throw, and the catch below shows that message.
                            schRequestDetailSchema.tableDate = dateDictionary[tabrows]; // day
                            // endDate is set inside populatePage and read back from view state
                            // on the save postback.
                            schRequestDetailSchema.end_date = endDate;
                            
                            _list.Add(schRequestDetailSchema);

                            tabrow = "TableRow" + i;

                        }
                    }

                    IBLOffDays bl = SetupBLFactory.GetOffDaysSetup();



                    IEnvelope env = new Envelope();
                    // The period is sent as detail only when a real period is chosen; the
                    // placeholder at index 0 sends none.
                    if (rdc_Calender_Period.SelectedIndex > 0)
                        env.SetDetail(rdc_Calender_Period.SelectedValue);
                    env.SetMaster(_list);


                    int temp = bl.InsertGazet(env);

                    // Only a return of 1 shows the success message; any other value shows nothing
                    // here.
                    if (temp == 1)
                    {
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        lblMessage.Visible = true;



                    }
                    for (int i = 1; i <= date_diff; i++)
                    {
                        string atable = "lbl_row_" + i + "_cell_3";
                        dateDictionary.Remove(atable);
                    }

                        // Rebuilds the table from stored data, so it shows the holidays as saved.
                        populatePage();

                }
                catch (Exception ex)
                {
                    // Any failure in collecting or saving shows the exception's message as an
                    // error.
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);



                }
            }
//populate calender period
            private void PopulateCalenderPeriod()
            {
                IBLCalenderPeriod bl = SetupBLFactory.GetCalenderPeriod();
                _dsCalenderPeriod = (DataSet)bl.GetCurrentPeriod().GetMaster();
                rdc_Calender_Period.DataSource = _dsCalenderPeriod.Tables[0];
                rdc_Calender_Period.DataTextField = "CLP_DESCRIPTION";
                // The item value is the period's start date, which populatePage converts back to a
                // DateTime.
                rdc_Calender_Period.DataValueField = "CLP_DATESTART";
                rdc_Calender_Period.DataBind();
                // The placeholder's value "0" is not a date, so populatePage returns early
                // when it is chosen.
                rdc_Calender_Period.Items.Insert(0, (new RadComboBoxItem("Please Select", "0")));

            }
        #endregion
        }
    
}
