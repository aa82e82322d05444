/*
 * Builds a Crystal Reports employee profile for a range of employee codes taken from the "From"
 * and "To" query-string values, with one main report table and six subreport tables. Page_Load
 * turns those two values into two WHERE clauses held in fields, one on EMP_CODE and one on
 * PL_EMPLOYEE. Each Select method then appends a clause to its own SQL text and runs it through
 * ExecuteRangeQuery, which binds the same query-string values as parameters. The query methods
 * read the clause fields, so Page_Load must build them first in the same request. Helpers at the
 * end read an employee image file from disk into bytes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.UX;
using System.Text;
using System.IO;
using System.Drawing.Imaging;


namespace TORSADEX.HR.HRIS.UX.Pers.Report
{
    public partial class ReportViewer : System.Web.UI.Page
    {
        /// <summary>
        /// Fetched when the page object is constructed, so each request gets its own label schema;
        /// its Designation, Grade, EmployeeType, Shift, Department and Location texts become the
        /// report's caption parameters.
        /// </summary>
        TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema _lbl = (TORSADEX.HR.HRIS.SETUP.CORE.SchemaClasses.LabelSchema)CommonMethods.GetLabelHierarchy().GetMaster();
        private DataSet dsEmployeeProfile = new System.Data.DataSet();
        /// <summary>
        /// Starts empty and is filled once by Page_Load; all queries except placement history
        /// append it, so when both range values are blank they run unfiltered.
        /// </summary>
        private StringBuilder whereClause = new StringBuilder();
        /// <summary>
        /// Same range as whereClause but tested against PL_EMPLOYEE, used only by
        /// SelectPlacementHistory.
        /// </summary>
        private StringBuilder whereClauseForPlac = new StringBuilder();
        protected void Page_Load(object sender, EventArgs e)
        {
            // BuildParameterName adds the provider's parameter marker, so the clause text carries
            // a name such as @FromCode on SQL Server.
            Database paramDb = DatabaseFactory.CreateDatabase();
            string fromParam = paramDb.BuildParameterName("FromCode");
            string toParam = paramDb.BuildParameterName("ToCode");

            // Both query-string keys must be present, even if empty, because ToString on a missing
            // key throws. Four cases: both set gives an inclusive range, for example From=E001 and
            // To=E050 gives "WHERE EMP_CODE>=@FromCode And EMP_CODE<=@ToCode"; only one set gives
            // an open-ended bound; neither gives no filter.
            if (Request.QueryString["From"].ToString() != "" && Request.QueryString["To"].ToString() != "")
            {
                whereClause.Append("WHERE EMP_CODE>=" + fromParam + " ");
                whereClause.Append("And ");
                whereClause.Append("EMP_CODE<=" + toParam);
            }

            else if (Request.QueryString["From"].ToString() != "")
            {

                whereClause.Append("WHERE EMP_CODE>=" + fromParam + " ");
            }
            else if (Request.QueryString["To"].ToString() != "")
            {
                whereClause.Append("WHERE EMP_CODE<=" + toParam);
            }

            else
                whereClause.Append("");




            // Repeats the same four cases against PL_EMPLOYEE. It reuses the FromCode and ToCode
            // names, so ExecuteRangeQuery binds the placement query the same way.
            if (Request.QueryString["From"].ToString() != "" && Request.QueryString["To"].ToString() != "")
            {
                whereClauseForPlac.Append("WHERE PL_EMPLOYEE>=" + fromParam + " ");
                whereClauseForPlac.Append("And ");
                whereClauseForPlac.Append("PL_EMPLOYEE<=" + toParam);
            }

            else if (Request.QueryString["From"].ToString() != "")
            {

                whereClauseForPlac.Append("WHERE PL_EMPLOYEE>=" + fromParam + " ");
            }
            else if (Request.QueryString["To"].ToString() != "")
            {
                whereClauseForPlac.Append("WHERE PL_EMPLOYEE<=" + toParam);
            }

            else
                whereClauseForPlac.Append("");


                EmployeeProfile myReport = new EmployeeProfile();
                System.Data.DataSet dsEmployeeInformation;
                System.Data.DataSet dsEmployementHistory;
                System.Data.DataSet dsFamilyInformation;
                System.Data.DataSet dsQualification;
                System.Data.DataSet dsPlacementHistory;
                System.Data.DataSet dsReferences;


                // The main report takes the first table of the profile query; each subreport below
                // is looked up by its embedded file name and takes the first table of its own
                // query.
                myReport.SetDataSource(SelectEmployeeProfile().Tables[0]);
                dsEmployeeInformation = SelectEmployeePersonalInfoSub();
                dsEmployementHistory = SelectEmployementHistorySub();
                dsFamilyInformation = SelectEmergencyContactDetailSub();
                dsReferences = SelectReferences();
                dsPlacementHistory = SelectPlacementHistory();
                dsQualification = SelectQualificationHistory();

                // These keys must match the subreport names inside EmployeeProfile exactly, or the
                // lookup fails before the viewer is bound.
                myReport.Subreports["PersonalInformation.rpt"].SetDataSource(dsEmployeeInformation.Tables[0]);
                myReport.Subreports["EmergencyContact.rpt"].SetDataSource(dsFamilyInformation.Tables[0]);
                myReport.Subreports["EmployementHistory.rpt"].SetDataSource(dsEmployementHistory.Tables[0]);
                myReport.Subreports["References.rpt"].SetDataSource(dsReferences.Tables[0]);
                myReport.Subreports["PlacementHistory.rpt"].SetDataSource(dsPlacementHistory.Tables[0]);
                myReport.Subreports["QualificationHistory.rpt"].SetDataSource(dsQualification.Tables[0]);
                CrystalReportViewer1.HasToggleGroupTreeButton = true;
                CrystalReportViewer1.HasPageNavigationButtons = true;


                // The caption parameters come from _lbl, so renamed labels in setup change the
                // report headings without editing the report.
                myReport.SetParameterValue("TitleDSG", _lbl.Designation);
                myReport.SetParameterValue("TitleGrade", _lbl.Grade);
                myReport.SetParameterValue("TitleEmpType", _lbl.EmployeeType);

                myReport.SetParameterValue("TitleShift", _lbl.Shift);
                myReport.SetParameterValue("TitleDPT", _lbl.Department);
                myReport.SetParameterValue("TitleLOC", _lbl.Location);




                // The report is built and filled on every page load, including postbacks from the
                // viewer's navigation buttons.
                CrystalReportViewer1.ReportSource = myReport;
                CrystalReportViewer1.DataBind();
            }

        /// <summary>
        /// Inner joins drop experience rows whose job title or employee is missing, while the left
        /// join keeps rows with no functional area and leaves EFNA_ID and EFNA_TITLE null. The Emp
        /// join exists so whereClause can filter on EMP_CODE.
        /// </summary>
        public DataSet SelectEmployementHistorySub()
        {
            
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = @"  SELECT EmpExp.EEX_EMPLOYER,EmpExp.EEX_STARTING_SAL,EmpExp.EEX_LAST_SAL,EmpExp.EEX_JOB_SUMMARY,EmpExp.EEX_BENEFITS_DETAILS,EmpExp.EEX_PAST_EXP, 
                             EmpExp.EEX_FROMDATE, EmpExp.EEX_TODATE, 
                             Jt.JBT_TITLE, FuncArea.EFNA_ID,FuncArea.EFNA_TITLE 
                             FROM SETUP_EMP_EXPERIENCE EmpExp 
                             INNER JOIN SETUP_JOBTITLE Jt ON EmpExp.JBT_ID = Jt.JBT_ID 
                             LEFT OUTER JOIN SETUP_EMP_EXP_FUNCAREA FuncArea ON EmpExp.FNA_ID = FuncArea.EFNA_ID 
                             INNER JOIN SETUP_EMPLOYEE Emp ON EmpExp.EMP_ID = Emp.EMP_ID  
                       " + whereClause.ToString() + "";



            DataSet ds = ExecuteRangeQuery(db, sqlCommand.ToString());
            ds.Tables[0].TableName = "dtEmployementHistory";


            return ds;





        }

        /// <summary>
        /// Reads family-info rows and renames their columns to the ECP_ names the emergency contact
        /// subreport uses. The relationship title comes from a correlated subquery that yields null
        /// when RLA_ID has no match.
        /// </summary>
        public DataSet SelectEmergencyContactDetailSub()
        {
            Database db = DatabaseFactory.CreateDatabase();

            string sqlCommand = @"SELECT EFI_NAME as ECP_NAME,EFI_PHONE as ECP_CELLNO,(select RLA_TITLE from SYS_SETUP_EMP_RELATION
                                                                                where RLA_ID = CP.RLA_ID ) as ECP_RELATIONSHIP  
                            FROM setup_emp_familyinfo CP
                            INNER JOIN SETUP_EMPLOYEE EMP ON CP.EMP_ID=EMP.EMP_ID
                            LEFT OUTER JOIN SETUP_CITY CTY ON CP.CTY_ID=CTY.CTY_ID
                            LEFT OUTER JOIN SETUP_COUNTRY CON ON EMP.CON_ID=CON.CON_ID
        " + whereClause.ToString() + "";



            DataSet ds = ExecuteRangeQuery(db, sqlCommand);
            ds.Tables[0].TableName = "dtEmergencyContactDetail";


            return ds;

        }

        public DataSet SelectPlacementHistory()
        {
            
            Database db = DatabaseFactory.CreateDatabase();

            // SETUP_CALENDER_PERIOD is joined twice on the same key: the Clp alias supplies CLP_ID
            // and the unaliased join supplies CLP_DESCRIPTION. The StringBuilder is converted to
            // text by the string concatenation.
            string sqlCommand =@"SELECT  SETUP_CALENDER_PERIOD.CLP_DESCRIPTION , Dpt.DPT_TITLE,Sd.DSG_TITLE,Empg.EMPG_TITLE,Sd.DSG_ID,Slg.SLG_TITLE,Et.EMT_TITLE,SEC.SEC_TITLE,Loc.LOC_TITLE,sht.SHT_TITLE, 
                             CLP.CLP_ID
                             FROM SETUP_EMPLOYEEPLACEMENT EmpPlace 
                             LEFT OUTER JOIN SETUP_EMPLOYEE Emp ON EmpPlace.EMP_ID = Emp.EMP_ID  
                             LEFT OUTER JOIN SETUP_EMPLOYEE EmpFunc ON EmpFunc.EMP_ID = EmpPlace.JBT_ID_FUNC  
                             LEFT OUTER JOIN SETUP_EMPLOYEE EmpAdmin ON EmpAdmin.EMP_ID = EmpPlace.JBT_ID_ADMIN 
                             LEFT OUTER JOIN SETUP_CALENDER_PERIOD Clp ON EmpPlace.PL_PERIOD = Clp.CLP_ID 
                             LEFT OUTER JOIN SETUP_LOCATION Loc ON EmpPlace.PL_LOCATION = Loc.LOC_ID 
                             LEFT OUTER JOIN SETUP_SHIFT Sht ON EmpPlace.PL_SHIFT = Sht.SHT_ID 
                             LEFT OUTER JOIN SETUP_EMPLOYEEGRADE Empg ON EmpPlace.PL_GRADE = Empg.EMPG_ID 
                             LEFT OUTER JOIN SETUP_DEPARTMENT Dpt ON EmpPlace.PL_DEPARTMENT=Dpt.DPT_ID 
                             LEFT OUTER JOIN SETUP_SALARYGROUP Slg ON EmpPlace.PL_PAYGROUP=Slg.SLG_ID 
                             LEFT OUTER JOIN SETUP_DESIGNATION Sd ON EmpPlace.PL_DESIGNATION=Sd.DSG_ID 
                             LEFT OUTER JOIN SETUP_EMPLOYEETYPE Et ON EmpPlace.PL_EMPLOYEE_TYPE=Et.EMT_ID 
                             LEFT OUTER JOIN SYS_CONFIG_COMPANY Cc ON EmpPlace.PL_COMPANY=Cc.CPY_ID 
                             LEFT OUTER JOIN SETUP_SECTION SEC ON EmpPlace.PL_DIVISION=SEC.SEC_ID 
                             LEFT OUTER JOin SETUP_CALENDER_PERIOD on EmpPlace.PL_PERIOD = SETUP_CALENDER_PERIOD.CLP_ID  " + whereClauseForPlac + " ";


            DataSet ds = ExecuteRangeQuery(db, sqlCommand);



            // dtPlacementDSGID collects every designation id, sortedTable holds the distinct ids,
            // and dtPlacementDSGIDMax is a copy of the query result sorted by period.
            System.Data.DataTable dtPlacementDSGID = new DataTable();
            System.Data.DataTable dtPlacementDSGIDMax = new DataTable();
            System.Data.DataTable sortedTable = new DataTable();
            System.Data.DataSet dsMainResult = new DataSet();

            // The result table is built by hand with fixed column names, all typed as string.
            // ImportRow below copies values into the columns whose names match.
            dsMainResult.Tables.Add();

            dsMainResult.Tables[0].Columns.Add("CLP_DESCRIPTION");
            dsMainResult.Tables[0].Columns.Add("DPT_TITLE");
            dsMainResult.Tables[0].Columns.Add("DSG_ID");
            dsMainResult.Tables[0].Columns.Add("DSG_TITLE");
            dsMainResult.Tables[0].Columns.Add("EMPG_TITLE");
            dsMainResult.Tables[0].Columns.Add("SLG_TITLE");
            dsMainResult.Tables[0].Columns.Add("EMT_TITLE");
            dsMainResult.Tables[0].Columns.Add("SEC_TITLE");
            dsMainResult.Tables[0].Columns.Add("LOC_TITLE");
            dsMainResult.Tables[0].Columns.Add("SHT_TITLE");
            dsMainResult.Tables[0].Columns.Add("CLP_ID");

            // When the query returns no rows, the result keeps its columns and has no rows, so the
            // subreport still receives a valid table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                dtPlacementDSGID.Columns.Add("DSG_ID");
                foreach (DataRow DR in ds.Tables[0].Rows)
                {
                    dtPlacementDSGID.Rows.Add(DR["DSG_ID"].ToString());
                }


                // ToTable with distinct set to true keeps each DSG_ID once, in first-seen order.
                sortedTable = dtPlacementDSGID.DefaultView.ToTable(true, "DSG_ID");

                // Sorting by CLP_ID descending puts each designation's latest period first, so the
                // first match below is the newest placement. For example, designation 7 seen in
                // periods 3 and 5 yields only the period 5 row. The grouping is by designation
                // alone, across all employees in the range.
                ds.Tables[0].DefaultView.Sort = "CLP_ID DESC";
                dtPlacementDSGIDMax = ds.Tables[0].DefaultView.ToTable();

                foreach (DataRow DRIDs in sortedTable.Rows)
                {

                    // The id is quoted and compared as text in the filter expression;
                    // FirstOrDefault takes the first row in the descending-period order.
                    DataRow myDataRow = dtPlacementDSGIDMax.Select("DSG_ID = '" + DRIDs["DSG_ID"].ToString() + "'").FirstOrDefault();

                    if (myDataRow != null)
                    {
                        // ImportRow copies the matched row's values by column name; source columns
                        // that the result table lacks are dropped.
                        dsMainResult.Tables[0].ImportRow(myDataRow);

                    }


                }
            }


            dsMainResult.Tables[0].TableName = "dtPlacementHistory";
            return dsMainResult;
        }

        /// <summary>
        /// Inner joins require a matching qualification, institute and employee, so incomplete rows
        /// are dropped. ORDER BY follows the WHERE text, which keeps the SQL valid when the clause
        /// is empty, and lists the newest pass-out first.
        /// </summary>
        public DataSet SelectQualificationHistory()
        {
            Database db = DatabaseFactory.CreateDatabase();

            string sqlCommand = @"SELECT   EmpQual.EQL_PASSOUT, EmpQual.EQL_RESULT, Qual.QLF_TITLE, 
                            INS.IST_NAME, EmpQual.EQL_MAJOR      FROM  SETUP_EMP_QUALIFICATION  EmpQual 
                            INNER JOIN SETUP_QUALIFICATION  Qual ON EmpQual.QLF_ID = Qual.QLF_ID 
                            INNER JOIN SETUP_INSTITUTE  Ins ON EmpQual.IST_ID = Ins.IST_ID 
                            INNER JOIN SETUP_EMPLOYEE  Emp ON EmpQual.EMP_ID = Emp.EMP_ID
                            " + whereClause.ToString() + " ORDER by EQL_PASSOUT desc ";


            DataSet ds = ExecuteRangeQuery(db, sqlCommand);
            ds.Tables[0].TableName = "dtQualificationHistory";
            return ds;
        }


        /// <summary>
        /// The employee join is there only so whereClause can filter references by EMP_CODE.
        /// </summary>
        public DataSet SelectReferences()
        {

            Database db = DatabaseFactory.CreateDatabase();

            string sqlCommand = @"SELECT REF_NAME,REF_DESIGNATION,REF_COMAPNY,REF_CELL_NO FROM SETUP_EMP_REFERENCES REF
                            INNER JOIN SETUP_EMPLOYEE EMP ON REF.EMP_ID=EMP.EMP_ID  " + whereClause.ToString() + "";


            DataSet ds = ExecuteRangeQuery(db, sqlCommand);
            ds.Tables[0].TableName = "dtReferences";
            return ds;
        }
      
        /// <summary>
        /// City, country, gender, religion and marital status are inner joins, so an employee
        /// missing any of them is left out. The family-info left join gives one row per family
        /// member, for example three rows for an employee with three entries, or a single row with
        /// a null EFI_NAME when there are none.
        /// </summary>
        public DataSet SelectEmployeePersonalInfoSub()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string sqlCommand = @"SELECT SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEE.EMP_FIRSTNAME, SETUP_EMPLOYEE.EMP_LASTNAME, SETUP_EMPLOYEE.EMP_FATHERNAME, 
                            SETUP_EMPLOYEE.EMP_DOB,SETUP_EMPLOYEE.EMP_JOINDATE, SETUP_EMPLOYEE.EMP_BIRTHPLACE, SETUP_EMPLOYEE.EMP_PEMADDRESS, 
                            SETUP_EMPLOYEE.EMP_PRTADDRESS, SETUP_EMPLOYEE.EMP_PHONE, SETUP_EMPLOYEE.EMP_CELL, SETUP_EMPLOYEE.EMP_EMAIL, 
                            SETUP_EMPLOYEE.EMP_NIC,SETUP_EMPLOYEE.EMP_NICISSUEDATE,SETUP_EMPLOYEE.EMP_NICEXPIRYDATE, SETUP_EMPLOYEE.EMP_PASSPORT_NO, 
                            SETUP_EMPLOYEE.EMP_DRIV_LICENSE, SETUP_CITY.CTY_TITLE, SETUP_COUNTRY.CON_TITLE, SYS_SETUP_GENDER.GEN_TITLE, 
                            SETUP_EMPLOYEE.EMP_JOINDATENEW, SETUP_EMPLOYEE.REL_ID, SYS_SETUP_MARITALSTATUS.MAT_TITLE, SETUP_EMP_FAMILYINFO.EFI_NAME, SETUP_EMPLOYEE.emp_personalemail,SETUP_EMPLOYEE.imagepath
                            FROM         SETUP_EMPLOYEE INNER JOIN
                            SETUP_CITY ON SETUP_EMPLOYEE.CTY_ID = SETUP_CITY.CTY_ID INNER JOIN
                            SETUP_COUNTRY ON SETUP_EMPLOYEE.CON_ID = SETUP_COUNTRY.CON_ID INNER JOIN
                            SYS_SETUP_GENDER ON SETUP_EMPLOYEE.GEN_ID = SYS_SETUP_GENDER.GEN_ID INNER JOIN
                            SETUP_RELIGION ON SETUP_EMPLOYEE.REL_ID = SETUP_RELIGION.REL_ID INNER JOIN
                            SYS_SETUP_MARITALSTATUS ON SETUP_EMPLOYEE.MAT_ID = SYS_SETUP_MARITALSTATUS.MAT_ID LEFT OUTER JOIN
                            SETUP_EMP_FAMILYINFO ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMP_FAMILYINFO.EMP_ID  
                            
                        " + whereClause.ToString() + "";



            DataSet ds = ExecuteRangeQuery(db, sqlCommand.ToString());
            ds.Tables[0].TableName = "dtPerinfo"; 
            

            return ds;


        }


        /// <summary>
        /// The placement join keeps only rows whose PL_PERIOD equals that employee's highest
        /// period, so each employee shows their latest placement; two placements in that same
        /// period would give two rows. Department, designation, shift, type, location and company
        /// are required through inner joins, while grade and blood group are optional.
        /// </summary>
        public DataSet SelectEmployeeProfile()
        {
            
            Database db = DatabaseFactory.CreateDatabase();

String sqlCommand =@"   SELECT     SETUP_EMPLOYEE.EMP_CODE, SETUP_EMPLOYEE.EMP_FIRSTNAME, SETUP_DEPARTMENT.DPT_TITLE, SETUP_DESIGNATION.DSG_TITLE, 
                      SETUP_SHIFT.SHT_TITLE, SETUP_EMPLOYEETYPE.EMT_TITLE,SETUP_EMPLOYEE.EMP_LASTNAME,CPY_NAME,SETUP_EMPLOYEE.EMP_ID,SETUP_EMP_BLOODGROUP.BLG_TITLE,SETUP_EMPLOYEEGRADE.EMPG_TITLE, setup_employee.EMP_DATELEAVE, SETUP_LOCATION.loc_title, setup_employee.imagepath
                      FROM         SETUP_EMPLOYEE INNER JOIN
                        SETUP_EMPLOYEEPLACEMENT ON SETUP_EMPLOYEE.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID And 
					    SETUP_EMPLOYEEPLACEMENT.PL_PERIOD = (	Select MAX ( MaxPeriod.PL_PERIOD ) 
														From SETUP_EMPLOYEEPLACEMENT MaxPeriod
														Where	MaxPeriod.EMP_ID = SETUP_EMPLOYEEPLACEMENT.EMP_ID )
                        INNER JOIN  SETUP_DEPARTMENT ON SETUP_EMPLOYEEPLACEMENT.PL_DEPARTMENT = SETUP_DEPARTMENT.DPT_ID INNER JOIN
                      SETUP_DESIGNATION ON SETUP_EMPLOYEEPLACEMENT.PL_DESIGNATION = SETUP_DESIGNATION.DSG_ID INNER JOIN
                      SETUP_SHIFT ON SETUP_EMPLOYEEPLACEMENT.PL_SHIFT = SETUP_SHIFT.SHT_ID INNER JOIN
                      SETUP_EMPLOYEETYPE ON SETUP_EMPLOYEEPLACEMENT.PL_EMPLOYEE_TYPE = SETUP_EMPLOYEETYPE.EMT_ID INNER JOIN
                      SETUP_LOCATION ON SETUP_EMPLOYEEPLACEMENT.PL_LOCATION = SETUP_LOCATION.LOC_ID
                      INNER JOIN SYS_CONFIG_COMPANY  ON SETUP_EMPLOYEEPLACEMENT.PL_COMPANY=SYS_CONFIG_COMPANY.CPY_ID
                      LEFT JOIN SETUP_EMPLOYEEGRADE ON SETUP_EMPLOYEEPLACEMENT.PL_GRADE = SETUP_EMPLOYEEGRADE.EMPG_ID
                      LEFT JOIN SETUP_EMP_BLOODGROUP ON  SETUP_EMPLOYEE.BLG_ID=SETUP_EMP_BLOODGROUP.BLG_ID

                      " + whereClause.ToString() + "";    



                      DataSet ds = ExecuteRangeQuery(db, sqlCommand.ToString());
            ds.Tables[0].TableName = "dtEmployeeProfile";

            return ds;



        }

        /// <summary>
        /// Adds a parameter only for a non-empty range value, using the same tests Page_Load used
        /// to build the clauses, so each placeholder in the SQL has a value and no unused parameter
        /// is added. Both are bound as strings.
        /// </summary>
        private DataSet ExecuteRangeQuery(Database db, string sqlCommand)
        {
            DbCommand command = db.GetSqlStringCommand(sqlCommand);
            if (Request.QueryString["From"].ToString() != "")
            {
                db.AddInParameter(command, "FromCode", DbType.String, Request.QueryString["From"].ToString());
            }
            if (Request.QueryString["To"].ToString() != "")
            {
                db.AddInParameter(command, "ToCode", DbType.String, Request.QueryString["To"].ToString());
            }
            // The result set is in Tables[0], which every caller renames.
            return db.ExecuteDataSet(command);
        }


        /// <summary>
        /// Reads a whole file into a byte array sized from the stream length. A missing file makes
        /// the FileStream constructor throw, and a length beyond Int32 range makes Convert.ToInt32
        /// throw an OverflowException.
        /// </summary>
        private static byte[] StreamFile(string filename)
        {

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

            //Create a byte array of file stream lenth
            byte[] ImgBytes = new Byte[fs.Length];

            //Read block of bytes from stream into the byte array
            fs.Read(ImgBytes, 0, System.Convert.ToInt32(fs.Length));

            //Close the File Stream
            fs.Close();
            return ImgBytes; //return the byte data
        }

        private byte[] EmployeeImage(string empID) //Reads the employee's image file by employee ID, falling back to the default profile image
        {
            // This read requires the default image to exist, or StreamFile throws before any
            // employee file is checked.
            byte[] ImageData = StreamFile(Server.MapPath("~/Images/unknowndefaultProfile.jpg"));    //initially get the dumy image first


            string FNamePNG;
            string FNameJPG;
            string FNameGIF;
            string FNameTIFF;
            string FNameJPEG;
            string CompleteFileName;

            string emp_id = empID;

            FNameJPEG = empID + ".JPEG"; //check File Name and 
            FNameJPG = empID + ".JPG";
            FNameGIF = empID + ".GIF";
            FNameTIFF = empID + ".TIFF";
            FNamePNG = empID + ".PNG";

            CompleteFileName = "";



            // Extensions are tried in the order JPEG, JPG, GIF, TIFF, PNG, and the first existing
            // file wins. For example, if both 12.JPG and 12.PNG exist, the JPG is used.
            if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + FNameJPEG)))  //check jpeg File Exits or not
            {
                CompleteFileName = Server.MapPath("~/Ess/EmpImages/" + FNameJPEG);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + FNameJPG)))  //check jpg File Exits or not
            {
                CompleteFileName = Server.MapPath("~/Ess/EmpImages/" + FNameJPG);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + FNameGIF)))  //check gif File Exits or not
            {
                CompleteFileName = Server.MapPath("~/Ess/EmpImages/" + FNameGIF);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + FNameTIFF)))  //check tiff File Exits or not
            {
                CompleteFileName = Server.MapPath("~/Ess/EmpImages/" + FNameTIFF);
            }
            else if (System.IO.File.Exists(Server.MapPath("~/Ess/EmpImages/" + FNamePNG)))  //check png File Exits or not
            {
                CompleteFileName = Server.MapPath("~/Ess/EmpImages/" + FNamePNG);
            }
            else
            {
                // With no match, the result is the same default image read at the start of the
                // method.
                CompleteFileName = Server.MapPath("~/Images/unknowndefaultProfile.jpg");
            }


            ImageData = StreamFile(CompleteFileName); //give the dynamic filename as Employee ID into the CompleteFileName variable When passing into the File stream
            return ImageData;



        }
    }
}
