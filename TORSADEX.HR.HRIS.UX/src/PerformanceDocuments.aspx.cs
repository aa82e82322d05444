/*
 * Serves a page where performance documents are attached to employees, listed, downloaded and
 * detached. On the first request it checks view permission, sets up the master page, then runs
 * CheckRights, which fills the employee picker and the document repeater according to the current
 * user's team and group membership. An upload is checked for size and extension, recorded through
 * the employee business layer under a new GUID, and saved as that GUID plus extension under
 * ~/Docs/EmpDocs. Repeater commands carry that GUID and other fields in one comma-separated
 * argument to open or remove the stored file. Every handler catches exceptions, shows the message
 * in lblMessage and switches to the error image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using Telerik.Web.UI;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class PerformanceDocuments : BaseClass
    {
        string root = System.Web.VirtualPathUtility.ToAbsolute("~");
        Label lblMsg = new Label();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Permission checks and initial binding run only on the first request; on postbacks
            // the picker and repeater keep the contents restored by the page.
            if (Page.IsPostBack == false)
            {
                try
                {
                    // The token comes from the session's User dictionary; because this sits inside
                    // the try, anything thrown here, including a missing session entry, ends as an
                    // error message instead of page content.
                    UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "F92679CD-817A-48C1-9CFE-ADA79D7F1F92", Request.QueryString.ToString());
                    OnLoad();
                    CheckRights();
                }
                catch (Exception ex)
                {
                    // A translated message is preferred; when the lookup yields null the raw
                    // exception text is shown instead.
                    string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                    if (errorMessage != null)
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                    else
                        TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
        }

        protected void rptDocument_ItemCommand(Object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // Open argument layout is GUID, original name, content type, extension; the
                    // name is rejoined from the middle fields so commas inside it survive.
                    // Example: "abc,Report, Q1.pdf,application/pdf,.pdf" splits into 5 parts, and
                    // joining 5-3=2 parts from index 1 gives "Report, Q1.pdf".
                    string[] Ids = e.CommandArgument.ToString().Split(',');
                    string filename = Ids[0].ToString();
                    string filenameOriginal = string.Join(",", Ids, 1, Ids.Length - 3);
                    string ContentType = Ids[Ids.Length - 2].ToString();
                    String FILEEXT = Ids[Ids.Length - 1].ToString();

                    // The stored file is named GUID plus extension, matching the path AttachDoc
                    // saves to.
                    if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpDocs/" + filename + FILEEXT)))
                    {
                        byte[] bytFile = StreamFile(Server.MapPath("~/Docs/EmpDocs/" + filename + FILEEXT));
                        // The bytes go out as an uncached attachment under the original name, and
                        // Response.End stops the page so no page markup is appended to the file.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = ContentType;
                        Response.AddHeader("content-disposition",
                         "attachment;filename=\"" + filenameOriginal + "\"");
                        Response.BinaryWrite(bytFile);
                        Response.Flush();
                        Response.End();
                    }
                    else
                    {
                        // A missing file is raised as an exception so the catch below reports it
                        // like any other error.
                        throw new Exception("This file is not exist.");
                    }
                }
                else if (e.CommandName == "Remove")
                {
                    IBLEmployee _Bl = SetupBLFactory.GetEmployee();
                    EmployeeDocumentsSchema _Schema = new EmployeeDocumentsSchema();
                    IEnvelope _Envg = new TORSADEX.HR.HRIS.CORE.Envelope();

                    // Remove argument layout has the employee ID second, so the name starts at
                    // index 2 and spans Length-4 parts. Example:
                    // "abc,E01,Report.pdf,application/pdf,.pdf" gives employee "E01" and name
                    // "Report.pdf".
                    string[] Ids = e.CommandArgument.ToString().Split(',');
                    string filename = Ids[0].ToString();
                    string filenameOriginal = string.Join(",", Ids, 2, Ids.Length - 4);
                    string ContentType = Ids[Ids.Length - 2].ToString();
                    String FILEEXT = Ids[Ids.Length - 1].ToString();
                    int Result = 0;

                    // An empty GUID does nothing and shows no message.
                    if (!string.IsNullOrEmpty(filename))
                    {
                        // The file is deleted only if present, so a record whose file is already
                        // missing can still be removed.
                        if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpDocs/" + filename + FILEEXT)))
                            System.IO.File.Delete(Server.MapPath("~/Docs/EmpDocs/" + filename + FILEEXT));

                        _Schema.DocumentsID = filename;
                        _Schema.EmployeeID = Ids[1];
                        _Envg.SetMaster(_Schema);

                        // Only a result of 1 counts as success; any other value leaves the page as
                        // it was with no message.
                        Result = _Bl.RemoveEmpDocumentsByDocAndEmpId(_Envg);
                        

                        if (Result == 1)
                        {
                            // The repeater is rebound, then CheckRights runs; for performance
                            // admin group members it rebinds again with BindDocForAdminGroup, so
                            // that list is what they finally see.
                            BindImmediateRightsDoc();
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Success);
                            CheckRights();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// The guard ignores the event when this button has become unchecked, so only the newly
        /// chosen team type refills the picker.
        /// </summary>
        protected void rbFuncTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbFuncTeam.Checked)
                {
                    PopulateFunctionalTeamMember();
                }
            }
            catch (Exception ex)
            {
                string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void rbAdminTeam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAdminTeam.Checked)
                {
                    PopulateAdministrativeTeamMember();
                }
            }
            catch (Exception ex)
            {
                string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void rbAllEmp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbAllEmp.Checked)
                {
                    GetAllEmployee();
                }
            }
            catch (Exception ex)
            {
                string errorMessage = TORSADEX.HR.HRIS.CORE.Utilities.GetExceptionMessage(ex.Message);
                if (errorMessage != null)
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        private void OnLoad()
        {
            // The casts assume the master page holds these three generic HTML elements; a missing
            // one throws and is reported by Page_Load.
            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("toolspanal");
            div.Visible = false;
            HtmlGenericControl divh = (HtmlGenericControl)Master.FindControl("contenttitle");
            divh.InnerText = "Documents";
            HtmlGenericControl divb = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divb.Visible = true;
            // The S query value must be an integer; if it is absent or not numeric the parse
            // throws and Page_Load shows the error.
            UXUtilities.ShowMenus(Master, 2, int.Parse(Request.QueryString["S"].ToString()), 4);
            UXUtilities.ShowGroups(Master, 2);
        }

        /// <summary>
        /// The whole file is read into one array sized from the stream length; uploads are capped
        /// at 5 MB by AttachDoc.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream objfilestream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            int len = (int)objfilestream.Length;
            Byte[] bytAttachment = new Byte[len];
            objfilestream.Read(bytAttachment, 0, System.Convert.ToInt32 (objfilestream.Length));
            objfilestream.Close();
            return bytAttachment;
        }

        private void BindImmediateRightsDoc()
        {
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            // The repeater is given the first table before any checks, so it still binds, with no
            // rows, when the query returns nothing.
            DataSet ds = (DataSet)_Bl.GetImmediateRightsForPerformance().GetMaster();

            rptDocument.DataSource = ds.Tables[0];
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // ViewRights turns the stored code into a label: 0 None, 1 Employee, 2
                        // Admin, 3 Both, matching the radio values set in AttachDoc; any other
                        // code leaves the cell empty.
                        ds.Tables[0].Columns.Add("ViewRights");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            switch (Convert.ToInt16(dr["DOC_VIEW_RIGHTS"]))
                            {
                                case 0:
                                    dr["ViewRights"] = "None";
                                    break;
                                case 1:
                                    dr["ViewRights"] = "Employee";
                                    break;
                                case 2:
                                    dr["ViewRights"] = "Admin";
                                    break;
                                case 3:
                                    dr["ViewRights"] = "Both";
                                    break;
                            }
                        }
                    }
                }
            }
            rptDocument.DataBind();
            rptDocument.Visible = true;
        }

        private void BindDocForAdminGroup()
        {
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            // Same as BindImmediateRightsDoc but for the admin group's document list; code 2 is
            // labelled Admin here as well.
            DataSet ds = (DataSet)_Bl.GetPerformanceDocForAdminGroup().GetMaster();

            rptDocument.DataSource = ds.Tables[0];
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Columns.Add("ViewRights");
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            switch (Convert.ToInt16(dr["DOC_VIEW_RIGHTS"]))
                            {
                                case 0:
                                    dr["ViewRights"] = "None";
                                    break;
                                case 1:
                                    dr["ViewRights"] = "Employee";
                                    break;
                                case 2:
                                    dr["ViewRights"] = "Admin";
                                    break;
                                case 3:
                                    dr["ViewRights"] = "Both";
                                    break;
                            }
                        }
                    }
                }
            }
            rptDocument.DataBind();
            rptDocument.Visible = true;
        }

        /// <summary>
        /// Per-employee overload; an empty ID leaves the repeater untouched.
        /// </summary>
        private void BindImmediateRightsDoc(string _EmpId)
        {
            if (!String.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee _Bl = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)_Bl.GetEmpDocumentsByImmediateRights(_EmpId).GetMaster();

                rptDocument.DataSource = ds.Tables[0];
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                switch (Convert.ToInt16(dr["DOC_VIEW_RIGHTS"]))
                                {
                                    case 0:
                                        dr["ViewRights"] = "None";
                                        break;
                                    case 1:
                                        dr["ViewRights"] = "Employee";
                                        break;
                                    case 2:
                                        // In this overload code 2 is labelled Immediate rather
                                        // than Admin, so the same stored value reads differently
                                        // depending on which list bound it.
                                        dr["ViewRights"] = "Immediate";
                                        break;
                                    case 3:
                                        dr["ViewRights"] = "Both";
                                        break;
                                }
                            }
                        }
                    }
                }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }
        }

        private void RefreshUrl()
        {
            // Both M and S must be integer query values or the parse throws.
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }

        private void PopulateFunctionalTeamMember()
        {
            // The list is cleared first so repeated calls replace rather than append.
            ddlEmployees.Items.Clear();
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            IEnvelope _Env = new Envelope();
            // The query is keyed on the logged-in employee, so only members of that user's
            // functional team are listed.
            _Env.SetMaster(CommonMethods.UserContext.EmployeeID);
            DataSet dsEmp = (DataSet)_Bl.GetSelectFunctionalToTeam(_Env).GetMaster();
            DataSet ds = (DataSet)_Bl.GetTeamBoss(CommonMethods.UserContext.EmployeeID).GetMaster();
            ddlEmployees.DataSource = dsEmp.Tables[0];
            ddlEmployees.DataTextField = "EMPFULLNAME";
            ddlEmployees.DataValueField = "EMP_ID";
            ddlEmployees.DataBind();
            // A placeholder with value "0" goes at index 0; AttachDoc rejects index 0, so a real
            // employee must be picked.
            ddlEmployees.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private void PopulateAdministrativeTeamMember()
        {
            ddlEmployees.Items.Clear();
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            IEnvelope _Env = new Envelope();
            _Env.SetMaster(CommonMethods.UserContext.EmployeeID);
            // Same as the functional version but lists the user's administrative team.
            DataSet dsEmp = (DataSet)_Bl.GetSelectAdminstrativeToTeam(_Env).GetMaster();
            ddlEmployees.DataSource = dsEmp.Tables[0];
            ddlEmployees.DataTextField = "EMPFULLNAME";
            ddlEmployees.DataValueField = "EMP_ID";
            ddlEmployees.DataBind();
            ddlEmployees.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private bool AdminGroupLogin()
        {
            IBLEmployeeGroup _Bl = SetupBLFactory.GetEmployeeGroup();
            DataSet ds = (DataSet)_Bl.PerformanceAdminGroup().GetMaster();
            // A linear scan of the admin group; IDs are compared as strings ignoring case, so
            // "e01" matches "E01".
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (string.Equals(Convert.ToString(dr["EMP_ID"]), Convert.ToString(CommonMethods.UserContext.EmployeeID), StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        private void GetAllEmployee()
        {
            ddlEmployees.Items.Clear();
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            IEnvelope _Env = new Envelope();
            DataSet ds = (DataSet)_Bl.GetEmployeeFullNameForWorkFlow().GetMaster();

            ddlEmployees.DataSource = ds.Tables[0];
            // This query's name column is EMP_FULLNAME, unlike EMPFULLNAME in the team queries.
            ddlEmployees.DataTextField = "EMP_FULLNAME";
            ddlEmployees.DataValueField = "EMP_ID";
            ddlEmployees.DataBind();
            ddlEmployees.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
        }

        private void PopulateFuncTeam()
        {
            PopulateFunctionalTeamMember();
            // The radio is checked after filling so the picker and the selected team type agree.
            rbFuncTeam.Checked = true;
        }

        protected void btnAttach_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both status images and the message are cleared first, so a silent outcome from
                // AttachDoc leaves no stale message.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Success);
                AttachDoc();
                // The description is cleared only when AttachDoc returns without throwing, so on
                // an error the user's text stays.
                txtDescription.Text = string.Empty;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        private void AttachDoc()
        {
            string strFileType = string.Empty, strFileName = string.Empty, Filename = string.Empty;
            byte[] buffer;
            int Result = 0;
            // An empty posted file name means no file was chosen.
            if (fuDoc.PostedFile.FileName != "")
            {
                int iFileSize = fuDoc.PostedFile.ContentLength;
                strFileType = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName);
                Filename = fuDoc.PostedFile.ContentType;

                // The array is sized from ContentLength only to test the size: 5242880 is 5 × 1024
                // × 1024. Example: a 6,000,000-byte file or an empty file is rejected with the
                // same message.
                buffer = new byte[iFileSize];
                //Validation for Byte size 
                if (buffer.Length > 5242880 || buffer.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 5MB");
                // GetExtension keeps the leading dot and the comparison is lower-cased, so
                // "Scan.PDF" passes as ".pdf"; a name with no extension gives "" and is rejected.
                if (strFileType.ToLower() == ".doc" || strFileType.ToLower() == ".docx" || strFileType.ToLower() == ".xls" ||
                    strFileType.ToLower() == ".xlsx" || strFileType.ToLower() == ".pdf" || strFileType.ToLower() == ".txt" || strFileType.ToLower() == ".jpg" || strFileType.ToLower() == ".jpeg" || strFileType.ToLower() == ".gif" || strFileType.ToLower() == ".tiff"
                        || strFileType.ToLower() == ".png")
                {
                    // A fresh GUID serves as both the document ID and the stored file name, so
                    // uploads with the same original name never share a path.
                    strFileName = System.Guid.NewGuid().ToString();
                    IBLEmployee _Bl = SetupBLFactory.GetEmployee();
                    IEnvelope _Env = new Envelope();
                    EmployeeDocumentsSchema _Schema = new EmployeeDocumentsSchema();
                    // Index 0 is the "Please Select" placeholder, so only a real employee passes.
                    if (ddlEmployees.SelectedIndex > 0)
                    {
                        _Schema.EmployeeID = ddlEmployees.SelectedValue;
                        _Schema.DocumentsID = strFileName;
                        _Schema.DocumentsName = fuDoc.FileName;
                        _Schema.DocumentsType = Filename;
                        _Schema.DocumentsExt = strFileType;
                        _Schema.DocumentsDescription = txtDescription.Text;
                        _Schema.DocumentsCategory = "Performance";
                        _Schema.DocumentsGridCategory = "0";
                        // The selected radio sets the rights code; if none is checked the value is
                        // not assigned here.
                        if (rbNone.Checked)
                            _Schema.DocViewRights = 0;
                        else if (rbEmployee.Checked)
                            _Schema.DocViewRights = 1;
                        else if (rbAdmin.Checked)
                            _Schema.DocViewRights = 2;
                        else if (rbBoth.Checked)
                            _Schema.DocViewRights = 3;
                        _Env.SetMaster(_Schema);
                        // The file is written to disk only after the record insert returns 1; any
                        // other result ends silently with the cleared message.
                        Result = _Bl.InsertEmpDocumentTemp(_Env);
                        if (Result == 1)
                        {
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + strFileName + strFileType));
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Success);
                            // CheckRights refills the picker, so the chosen employee is not kept
                            // after a successful attach.
                            CheckRights();
                        }
                    }
                    else
                        throw new Exception("Please Select Employee");
                }
                else
                {
                    throw new Exception("This Extension file is not allowed");
                }
            }
            else
                throw new Exception("Please Select Document.");
        }

        /// <summary>
        /// Lists every document of one employee, labelling codes as the per-employee overload of
        /// BindImmediateRightsDoc does; an empty ID leaves the repeater unchanged.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {
            if (!String.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee _Bl = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)_Bl.GetEmpDocumentsByEmpID(_EmpId).GetMaster();

                rptDocument.DataSource = ds.Tables[0];
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].Columns.Add("ViewRights");
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                switch (Convert.ToInt16(dr["DOC_VIEW_RIGHTS"]))
                                {
                                    case 0:
                                        dr["ViewRights"] = "None";
                                        break;
                                    case 1:
                                        dr["ViewRights"] = "Employee";
                                        break;
                                    case 2:
                                        dr["ViewRights"] = "Immediate";
                                        break;
                                    case 3:
                                        dr["ViewRights"] = "Both";
                                        break;
                                }
                            }
                        }
                    }
                }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }
        }

        private string BindRefrenceNo()
        {
            string posRegenId = string.Empty;
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            // Looks up the pending reference for the employee and screen held in the hidden
            // fields; at least one row is required, since Rows[0] throws on an empty table, and an
            // empty DOC_GUID yields an empty string.
            DataSet ds = (DataSet)_Bl.GetEmpRefNoFromPending(HEmpId.Value, HScreenTag.Value).GetMaster();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DOC_GUID"].ToString()))
                posRegenId = ds.Tables[0].Rows[0]["DOC_GUID"].ToString();
            return posRegenId;
        }

        private void DocumentAddRights()
        {
            // Clearing the inline display style reveals the add-document table only for users
            // authorized for this action; otherwise its style is left as set in markup.
            if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "019982B7-227D-4CB8-99DB-CE3D7C5072D3"))
            {
                tbAddDoc.Style["display"] = "";
            }
        }

        private bool CheckFunctionalTeam(string EMP_ID)
        {
            // Clears the employee picker as a side effect before testing team membership.
            ddlEmployees.Items.Clear();
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            IEnvelope _Env = new Envelope();
            _Env.SetMaster(EMP_ID);
            DataSet dsEmp = (DataSet)_Bl.GetSelectFunctionalToTeam(_Env).GetMaster();
            // True when the employee leads at least one functional team member.
            if (dsEmp.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        private bool CheckAdmintratorTeam(string EMP_ID)
        {
            // Also clears the picker as a side effect, which wipes anything the functional branch
            // of CheckRights just filled.
            ddlEmployees.Items.Clear();
            IBLEmployee _Bl = SetupBLFactory.GetEmployee();
            IEnvelope _Env = new Envelope();
            _Env.SetMaster(EMP_ID);
            DataSet dsEmp = (DataSet)_Bl.GetSelectAdminstrativeToTeam(_Env).GetMaster();
            if (dsEmp.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The picker's final contents follow the last step that fills it. Example: a user in a
        /// functional team only sees that team, one also leading an administrative team sees the
        /// administrative team, since the second check clears the list, and a performance admin
        /// group member sees all employees plus the admin group document list.
        /// </summary>
        private void CheckRights()
        {
            if (CheckFunctionalTeam(CommonMethods.UserContext.EmployeeID))
            {
                PopulateFunctionalTeamMember();
            }
            if (CheckAdmintratorTeam(CommonMethods.UserContext.EmployeeID))
            {
                PopulateAdministrativeTeamMember();
            }
            if (AdminGroupLogin())
            {
                BindDocForAdminGroup();
                GetAllEmployee();
            }
        }
    }
}
