/*
 * Imports candidate records from an uploaded Excel workbook, and separately lets the user preview
 * a workbook in a grid. On the first request the page checks view rights with the session token
 * and sets up the title, menus and groups; postbacks skip this. Button1_Click saves the upload
 * under a fixed name and shows Sheet1 in RadGrid1. UploadButton_Click goes through SaveFile, which
 * stores the file under a free name and reads Sheet1. For each distinct NO value, SaveFile calls
 * the candidate business layer to insert the candidate, its experience and its qualifications
 * under one new GUID, and deletes that candidate's rows by the GUID when a step fails. Errors are
 * shown in lblMessage, with imgerror shown and imgsuccess hidden.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.CORE;
using TORSADEX.HR.HRIS.RECRUITMENT.BUSINESSLOGIC;
using ExcelOleDb;

namespace TORSADEX.HR.HRIS.UX
{
    public class ImportPageCandidate1 : BaseClass
    {
        /// <summary>
        /// Status icon pair: every handler that sets one of imgerror and imgsuccess visible hides
        /// the other in the same step, so the two always change together.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        /// <summary>
        /// Receives page-level results through Utilities.SetMessage; OnLoad clears it on the first
        /// request.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected System.Web.UI.HtmlControls.HtmlImage img1;
        protected System.Web.UI.WebControls.LinkButton Button1;
        protected System.Web.UI.HtmlControls.HtmlImage img2;
        protected System.Web.UI.WebControls.LinkButton Button2;
        /// <summary>
        /// Single upload control read by both Button1_Click (preview) and UploadButton_Click
        /// (import).
        /// </summary>
        protected System.Web.UI.WebControls.FileUpload FileUpload1;
        /// <summary>
        /// Carries the file-name notices from SaveFile and the missing-file notice, apart from
        /// lblMessage; its text is written out as HTML, which is why file names are HtmlEncoded
        /// before they go in.
        /// </summary>
        protected System.Web.UI.WebControls.Label UploadStatusLabel;
        protected System.Web.UI.WebControls.GridView CandidateGrid;
        /// <summary>
        /// Shows the rows of Sheet1; SaveFile binds it only after every candidate has been
        /// imported, while Button1_Click binds it straight after reading.
        /// </summary>
        protected Telerik.Web.UI.RadGrid RadGrid1;

        private string root = VirtualPathUtility.ToAbsolute("~");
        /// <summary>
        /// Setup runs only on the first request; postbacks return at once and leave the controls as
        /// the button handlers set them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                return;
            }
            else
            {
                try
                {
                    // Checks access with the token from the session's User dictionary, a fixed
                    // GUID string and the raw query string; any exception here, including a
                    // missing User entry, skips OnLoad and is shown as an error.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "09649561-3371-4073-9AC9-B18A5A0EEAD5", Request.QueryString.ToString());
                    OnLoad();
                    // Runs after OnLoad and calls ShowMenus and ShowGroups again with M and S from
                    // the query string; both must parse as integers.
                    RefreshUrl();
                }
                catch (Exception Err)
                {
                    Utilities.SetMessage(lblMessage, Err.Message, MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    // Menus are rebuilt on the error path too; this call is outside the try, so a
                    // non-numeric or missing M or S makes Page_Load throw.
                    RefreshUrl();
                }

            }
        }
        /// <summary>
        /// Returns to ManageCandidate.aspx, carrying M and S over unchanged, with refresh=0 and the
        /// session token passed as sys.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                
                string sys;
                sys = ((Dictionary<string, string>)HttpContext.Current.Session["User"])["Token"];
                Response.Redirect("ManageCandidate.aspx?refresh=0&M=" + Request.QueryString["M"] + "&S=" + Request.QueryString["S"] + "&sys=" + sys);

            }
            catch (Exception ex)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
     
        #region Excel Uploader Start

        /// <summary>
        /// Import entry point: with no file chosen it only writes a red notice to
        /// UploadStatusLabel; otherwise every exception from SaveFile, including the NO check on a
        /// sheet row, becomes an error message. Candidates imported before the failing row are not
        /// removed here.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile)
            {
                try
                {
                    SaveFile(FileUpload1.PostedFile);
                }
                catch (Exception ex)
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                }
            }
            else
            {
                UploadStatusLabel.ForeColor = System.Drawing.Color.Red;
                UploadStatusLabel.Text = "You did not specify a file to upload.";
            }
        }

        /// <summary>
        /// Stores the upload, imports its candidates and finally saves a copy under savePath. The
        /// order matters: the free file name is chosen first, the size and extension checks run
        /// next, then the import, and the copy at savePath is written only when the import reaches
        /// its end without returning early or throwing.
        /// </summary>
        private void SaveFile(HttpPostedFile file)
        {
            String xlsExt = String.Empty;
            string cntType = String.Empty;
            byte[] array;

            // Specify the path to save the uploaded file to.
            string savePath = Server.MapPath("~/rec/Documents/");


            // Get the name of the file to upload.
            string fileName = Path.GetFileName(FileUpload1.FileName);

            // Create the path and file name to check for duplicates.
            string pathToCheck = savePath + fileName;

            string tempHeading = "";

            // Check to see if a file already exists with the
            // same name as the file to upload.        
            if (System.IO.File.Exists(pathToCheck))
            {
                // Numbering starts at 2 and the number goes in front of the original name: if
                // report.xlsx is present the next try is 2report.xlsx, then 3report.xlsx, until a
                // name is free.
                int counter = 2;
                while (System.IO.File.Exists(pathToCheck))
                {
                    // if a file with this name already exists,
                    // prefix the filename with a number.
                    tempHeading = counter.ToString() + fileName;
                    // Each try is built from the unchanged fileName, so the numbers replace each
                    // other rather than stacking (3report.xlsx, never 32report.xlsx).
                    pathToCheck = savePath + tempHeading;
                    counter++;
                }

                // From here on fileName is the free name, and both saved copies use it.
                fileName = tempHeading;

                // Notify the user that the file is saved under
                // a new name because the name was already taken.
                UploadStatusLabel.ForeColor = System.Drawing.Color.Red;
                // File names come from the client, so they are HTML-encoded before being put next
                // to the <br /> markup in the label.
                UploadStatusLabel.Text = "A file with the same name already exists." + "<br />" + "Your file was saved as (" + HttpUtility.HtmlEncode(fileName) + " )";
            }
            else
            {
                UploadStatusLabel.ForeColor = System.Drawing.Color.Green;
                UploadStatusLabel.Text = "Your file (" + HttpUtility.HtmlEncode(fileName) + ") was uploaded successfully.";
            }
            {
                // ContentLength is the posted byte count; the byte array below only carries that
                // length into the size check.
                int fileSize = FileUpload1.PostedFile.ContentLength;

                xlsExt = System.IO.Path.GetExtension(FileUpload1.PostedFile.FileName);

                array = new byte[fileSize];
                if (FileUpload1.PostedFile.FileName != "")
                {
                    // Accepts 1 to 10,485,760 bytes (10 * 1024 * 1024); a zero-length upload also
                    // throws, with the same size message.
                    if ((array.Length > (10 * 1024 * 1024)) || array.Length <= 0) // File size to upload can varies 
                        throw new Exception("Can not upload file because file size is greater than 10MB");
                }



                if (FileUpload1.PostedFile.FileName != "")
                {

                    // The extension test is an exact ordinal string comparison, so an upper-case
                    // .XLSX goes to the extension exception.
                    if (xlsExt == ".xls" || xlsExt == ".xlsx")
                    {
                        // Mapped from the page's own folder, not from ~/rec/Documents/ where the
                        // duplicate check looked; the workbook is read from this copy.
                        string path = Server.MapPath("Documents/" + fileName);
                        FileUpload1.PostedFile.SaveAs(path);
                        // Uses the ACE OLE DB provider with Excel 12.0 properties; the workbook
                        // must contain a sheet named Sheet1 for the query below.
                        string excelConnectionString = @"Provider=Microsoft.Ace.OLEDB.12.0;Data Source=" + path + ";Extended Properties=Excel 12.0;";
                        OleDbConnection excelConnection = new OleDbConnection(excelConnectionString);
                        string excelQuery = "SELECT * FROM [Sheet1$]";

                        OleDbCommand dbCommand = new OleDbCommand(excelQuery, excelConnection);
                        System.Data.DataSet ds = new System.Data.DataSet();

                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter(dbCommand);
                        // ds feeds only the grid; a second fill into xlsdataset below supplies the
                        // rows for the import loop, so the sheet is read twice through the same
                        // command.
                        dataAdapter.Fill(ds);

                        RadGrid1.DataSource = ds;
                        DataSet xlsdataset = new DataSet();
                        OleDbDataAdapter myCommand = new OleDbDataAdapter(dbCommand);
                        myCommand.Fill(xlsdataset);

                        string cndID, strcndID;

                        // intcndID2 holds the last NO imported, starting at 0, so a row is
                        // processed only when its NO is larger than that. For NO values 1, 1, 2,
                        // 2, 3 the loop imports candidates 1, 2 and 3 once each, and the repeated
                        // rows reach the business layer through the NO filter instead. A NO of 0
                        // or below is skipped, and so is one smaller than the previous, as the 2
                        // in 1, 3, 2.
                        int intcndID = 0;
                        int intcndID2 = 0;
                        int rows = 0;
                        int rows1 = 0;
                        int rows2 = 0;
                        foreach (DataTable table in xlsdataset.Tables)
                        {
                            foreach (DataRow row in table.Rows)
                            {
                                cndID = row["NO"].ToString();
                                // A blank or non-numeric NO throws before the per-candidate try,
                                // so no delete runs and candidates from earlier rows stay;
                                // UploadButton_Click shows the message.
                                if (!int.TryParse(cndID, out intcndID))
                                    throw new Exception("Please enter the correct info of Candidate After No which have NULL or ' ' ,System save Candidate before null make a renamed copy of document and erase all data before first No '' occurs");
               
                                if (intcndID > intcndID2)
                                {
                                    IBLCandidate BLayerCandidate = RecruitmentBLFactory.GetCandidate();
                                    // One new GUID per candidate links the candidate, experience
                                    // and qualification inserts, and it is the key every delete
                                    // call uses.
                                    strcndID = Guid.NewGuid().ToString();
                                    

                                    try
                                    {
                                        if(string.IsNullOrEmpty(cndID))                                        
                                        {
                                            throw new Exception("Please enter the correct info of Candidate After No which have NULL or ' ' ,System save Candidate before null make a renamed copy of document and erase all data before first No '' occurs");                                                                                                                 
                                        }


                                        DataTable dtTable = xlsdataset.Tables[0];
                                        if (dtTable.Rows.Count > 0)
                                        {
                                            // Selects every sheet row with this NO, so a candidate
                                            // spread over several rows reaches each business call
                                            // as one table.
                                            dtTable.DefaultView.RowFilter = "NO = " + cndID;
                                            // ToTable copies the filtered view into a new table,
                                            // and each later step sets the filter again on the
                                            // shared first table.
                                            dtTable = dtTable.DefaultView.ToTable();

                                            IBLCandidate BLayerTable = RecruitmentBLFactory.GetCandidate();
                                            IEnvelope enTable = new Envelope();
                                            enTable.SetMaster(dtTable);

                                            // The return is treated as a count: above zero moves
                                            // on to experience, otherwise the final else deletes
                                            // the candidate by this GUID and returns.
                                            rows = BLayerTable.ImportCandidate(enTable, strcndID);
                                            if (rows > 0)
                                            {
                                                // Goes back to the unfiltered first table, since
                                                // dtTable now holds the filtered copy.
                                                dtTable = xlsdataset.Tables[0];
                                                if (dtTable.Rows.Count > 0)
                                                {
                                                    dtTable.DefaultView.RowFilter = "NO = " + cndID;
                                                    dtTable = dtTable.DefaultView.ToTable();

                                                    IBLCandidate BLayerTable1 = RecruitmentBLFactory.GetCandidate();
                                                    IEnvelope enTable1 = new Envelope();
                                                    enTable1.SetMaster(dtTable);

                                                    // The experience step receives the same filtered
                                                    // rows and the same GUID as the candidate step.
                                                    rows1 = BLayerTable1.ImportCandidateExp(enTable1, strcndID);
                                                }
                                                if (rows1 > 0)
                                                {
                                                    dtTable = xlsdataset.Tables[0];
                                                    if (dtTable.Rows.Count > 0)
                                                    {
                                                        dtTable.DefaultView.RowFilter = "NO = " + cndID;
                                                        dtTable = dtTable.DefaultView.ToTable();

                                                        IBLCandidate BLayerTable2 = RecruitmentBLFactory.GetCandidate();
                                                        IEnvelope enTable2 = new Envelope();
                                                        enTable2.SetMaster(dtTable);

                                                        // Qualifications use the same rows and GUID again;
                                                        // the success message is set only when all three
                                                        // counts are positive, and with several candidates
                                                        // it reflects the last one.
                                                        rows2 = BLayerTable2.ImportCandidateQual(enTable2, strcndID);
                                                    }
                                                    if (rows2 > 0)
                                                    {
                                                        Utilities.SetMessage(lblMessage, "Record Save Sucessfully", MessageType.Information);
                                                        imgsuccess.Visible = true;
                                                        imgerror.Visible = false;
                                                    }
                                                    else
                                                    {
                                                       
                                                        IBLCandidate BLayerTable6 = RecruitmentBLFactory.GetCandidate();
                                                        // A qualification failure calls
                                                        // DelImportCandidateQual for this GUID and returns,
                                                        // so later sheet rows are not imported and the grid
                                                        // is not bound.
                                                        rows2 = BLayerTable6.DelImportCandidateQual(strcndID);

                                                        Utilities.SetMessage(lblMessage, "There is an error to save Candidate Qualification Record", MessageType.Information);
                                                        imgsuccess.Visible = false;
                                                        imgerror.Visible = true;
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    
                                                    IBLCandidate BLayerTable5 = RecruitmentBLFactory.GetCandidate();
                                                    // An experience failure calls only
                                                    // DelImportCandidateExp for this GUID before
                                                    // returning.
                                                    rows1 = BLayerTable5.DelImportCandidateExp(strcndID);

                                                    Utilities.SetMessage(lblMessage, "There is an error to save Candidate Experience Record", MessageType.Information);
                                                    imgsuccess.Visible = false;
                                                    imgerror.Visible = true;
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                IBLCandidate BLayerTable4 = RecruitmentBLFactory.GetCandidate();
                                                // A candidate failure deletes by this GUID and
                                                // returns.
                                                rows = BLayerTable4.DelImportCandidate(strcndID);

                                                Utilities.SetMessage(lblMessage, "There is an error to save Candidate Record", MessageType.Information);
                                                imgsuccess.Visible = false;
                                                imgerror.Visible = true;
                                                return;
                                            }

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception during one candidate's steps deletes its
                                        // qualification, experience and candidate rows by GUID, in
                                        // reverse order of insertion, and stops the import;
                                        // candidates finished earlier stay in place.
                                        IBLCandidate BLayerTable7 = RecruitmentBLFactory.GetCandidate();
                                        BLayerTable7.DelImportCandidateQual(strcndID);
                                        BLayerTable7.DelImportCandidateExp(strcndID);
                                        BLayerTable7.DelImportCandidate(strcndID);
                                        imgsuccess.Visible = false;
                                        imgerror.Visible = true;
                                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                        return;
                                    }
                                    // Set only after all three steps succeed, so the next row must
                                    // carry a larger NO to be imported.
                                    intcndID2 = intcndID;
                                }
                            }

                        }
                        // Reached only when every row was handled; any early return leaves
                        // RadGrid1 unbound.
                        RadGrid1.DataBind();
                    }
                    else
                        throw new Exception("This Extension file is only xlsx or xls !!!");
                }
                else
                {
                }
            }
            // savePath becomes ~/rec/Documents/ followed by the free name chosen above.
            savePath += fileName;

            // Call the SaveAs method to save the uploaded
            // file to the specified directory.
            FileUpload1.SaveAs(savePath);
        }
        /// <summary>
        /// Preview only: saves the upload as ImportDocumentCandidate.xlsx, replacing any earlier
        /// preview file, and binds Sheet1 to RadGrid1 without calling the business layer. It uses
        /// the same size and extension checks as SaveFile and sends errors to lblMessage.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string xlsExt = string.Empty;
            string cntType = string.Empty;
            if (FileUpload1.HasFile)
            {
                if (FileUpload1.PostedFile.FileName != "")
                {
                    try
                    {
                        byte[] array;

                        int fileSize = FileUpload1.PostedFile.ContentLength;

                        xlsExt = System.IO.Path.GetExtension(FileUpload1.PostedFile.FileName);
                        cntType = FileUpload1.PostedFile.ContentType;
                        array = new byte[fileSize];
                        if (FileUpload1.PostedFile.FileName != "")
                        {
                            if ((array.Length > (10 * 1024 * 1024)) || array.Length <= 0) // File size to upload can varies 
                                throw new Exception("Can not upload file because file size is greater than 10MB");
                        }
                        if (FileUpload1.PostedFile.FileName != "")
                        {

                            if (xlsExt == ".xls" || xlsExt == ".xlsx")
                            {
                                // Written twice, under ~/rec/Documents/ and under the
                                // page-relative Documents folder, with the .xlsx name even for an
                                // .xls upload; the read below uses the second path.
                                FileUpload1.SaveAs(Server.MapPath("~/rec/Documents/ImportDocumentCandidate.xlsx"));
                                string path = Server.MapPath("Documents/ImportDocumentCandidate.xlsx");
                                FileUpload1.PostedFile.SaveAs(path);
                                string excelConnectionString = @"Provider=Microsoft.Ace.OLEDB.12.0;Data Source=" + path + ";Extended Properties=Excel 12.0;";
                                OleDbConnection excelConnection = new OleDbConnection(excelConnectionString);
                                string excelQuery = "SELECT * FROM [Sheet1$]";
                                
                                OleDbCommand dbCommand = new OleDbCommand(excelQuery, excelConnection);
                                System.Data.DataSet ds = new System.Data.DataSet();

                                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(dbCommand);
                                dataAdapter.Fill(ds);
                                RadGrid1.DataSource = ds;
                                RadGrid1.DataBind();
                            }
                            else
                                throw new Exception("This Extension file is only xlsx or xls !!!");

                        }
                        else
                        {

                        }
                    }
                    catch (Exception ex)
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                     
                    }
                }
            }
            else
            {

            }
        }
        #endregion Excel Uploader End
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void RadGrid1_ItemCommand(object source, GridCommandEventArgs e)
        {
        }
        /// <summary>
        /// Sets the master page title, shows its content column and clears lblMessage; S must be
        /// present and numeric, or the exception stops Page_Load's setup and is shown as an error.
        /// </summary>
        private void OnLoad()
        {
            // The master page must contain contenttitle and contentcolumn; if one is missing,
            // FindControl returns null and the next line throws.
            HtmlGenericControl h = (HtmlGenericControl)Master.FindControl("contenttitle");
            h.InnerText = "Import Page";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(this.Master, 1, int.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(this.Master, 1);
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
        }

        /// <summary>
        /// Repeats the menu and group setup with M from the query string in place of the 1 that
        /// OnLoad passes.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(this.Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"]));
            UXUtilities.ShowGroups(this.Master, int.Parse(Request.QueryString["M"]));
        }


        
    }
}
