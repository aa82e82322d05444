/*
 * Lists, downloads, deletes and uploads an employee's documents on one page. On first load it
 * finds which employee the page acts for (the signed-in one or a selected one) and keeps that ID
 * in the hidden field HEmpId. It then binds the repeater through one of several Bind methods, each
 * adding a ViewRights text column built from DOC_VIEW_RIGHTS. Repeater commands stream a stored
 * file or delete its record and file, then rebind. Uploads insert a record first and write the
 * file to disk only after the insert succeeds. Stored files are named by document ID plus
 * extension under ~/Docs/EmpDocs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Data;
using System.IO;
using TORSADEX.HR.HRIS.SETUP.CORE;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class MyDocuments : BaseClass
    {
        #region global
        /// <summary>
        /// Application root in absolute virtual form, resolved once per page instance when the
        /// field is initialised.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");
        private Label lblMsg = new Label();
        #endregion

        #region events
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                return;
            }
            try
            {
                // The access check runs before anything is bound, so any exception it raises skips
                // the binding and ends in the catch below. The session entry must hold a
                // dictionary with a Token key; a missing session or key also throws into that
                // catch.
                UXUtilities.CanView(((Dictionary<string, string>)Session["User"])["Token"], "F92679CD-817A-48C1-9CFE-ADA79D7F1F92", Request.QueryString.ToString());
                OnLoad();
                
                // Picks the subject employee. Viewing oneself binds with own-rights rules. Viewing
                // another selected employee binds with immediate-rights rules and may reveal the
                // add panel. With no selection it binds the rights-filtered list of all documents.
                // GetContextEmployeeId makes the same choice, so upload and remove act on the
                // employee shown here.
                if (CommonMethods.UserContext.EmployeeID ==CommonMethods.UserContext.SelectedEmployee)
                {
                    HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                    BindEmpRightsDoc(HEmpId.Value);
                }
                 
                else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                {
                    HEmpId.Value = CommonMethods.UserContext.SelectedEmployee;
                    BindImmediateRightsDoc(HEmpId.Value);
                    DocumentAddRights();
                }
                
                else
                {
                    HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                    BindImmediateDocs(HEmpId.Value);
                }
            }
            catch (Exception ex)
            {
                // GetExceptionMessage returning null means it has no mapped text, so the raw
                // exception message is shown instead.
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        protected void rptDocument_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // CommandArgument is comma-joined as ID, name, type, extension, and the name
                    // may itself contain commas. For "a1,My,File.pdf,application/pdf,.pdf" the
                    // split has 5 parts: ID "a1", the name joins the 5 - 3 = 2 parts after it back
                    // into "My,File.pdf", the type is "application/pdf" and the extension is
                    // ".pdf".
                    string[] split = e.CommandArgument.ToString().Split(new Char[] { ',' });
                    string ID = split[0].ToString();
                    string DOC_NAME = string.Join(",", split, 1, split.Length - 3);
                    string DOC_TYPE = split[split.Length - 2].ToString();
                    string DOC_EXT = split[split.Length - 1].ToString();
                    // Files are stored under the document ID plus extension, not the uploaded
                    // name. The uploaded name is only restored in the content-disposition header
                    // below.
                    if (File.Exists(Server.MapPath("~/Docs/EmpDocs/" + ID + DOC_EXT)))
                    {
                        byte[] bytes = this.StreamFile(Server.MapPath("~/Docs/EmpDocs/" + ID + DOC_EXT));
                        // Sends the bytes as a no-cache attachment with the stored MIME type.
                        // Response.End stops the rest of the page from rendering into the
                        // download.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = DOC_TYPE;
                        Response.AddHeader("content-disposition", "attachment;filename=" + DOC_NAME);
                        Response.BinaryWrite(bytes);
                        Response.Flush();
                        Response.End();
                    }
                    else
                        throw new Exception("This file is not exist.");
                }

                else if (e.CommandName == "Remove")
                {
                    #region remove
                    IBLEmployee employee = SetupBLFactory.GetEmployee();
                    EmployeeDocumentsSchema eds = new EmployeeDocumentsSchema();
                    IEnvelope env = new Envelope();
                    // Parses the same comma layout as the Open branch. Only ID and extension are
                    // used to locate the file on disk.
                    string[] split = e.CommandArgument.ToString().Split(new Char[] { ',' });
                    string ID = split[0].ToString();
                    string DOC_NAME = string.Join(",", split, 1, split.Length - 3);
                    string DOC_TYPE = split[split.Length - 2].ToString();
                    string DOC_EXT = split[split.Length - 1].ToString();
                    int iResult = 0;

                    if (!string.IsNullOrEmpty(ID))
                    {
                        eds.DocumentsID = ID;
                        // The delete is scoped to both document ID and the context employee, so
                        // the record must belong to the employee the page currently acts for.
                        eds.EmployeeID = GetContextEmployeeId();
                        env.SetMaster(eds);
                        iResult = employee.RemoveEmpDocumentsByDocAndEmpId(env);
                        // The disk file is deleted only when exactly one record was removed. On
                        // any other result no message is set, but the list is still rebound below.
                        if (iResult == 1)
                        {
                            if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpDocs/" + ID + DOC_EXT)))
                                System.IO.File.Delete(Server.MapPath("~/Docs/EmpDocs/" + ID + DOC_EXT));
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Success);
                        }
                        // Rebinds with the same branch choice as Page_Load, except that with no
                        // selected employee it uses BindEmpRightsDoc for the signed-in employee.
                        if (CommonMethods.UserContext.EmployeeID ==CommonMethods.UserContext.SelectedEmployee)
                        {
                            HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                            BindEmpRightsDoc(HEmpId.Value);
                        }

                        else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                        {
                            HEmpId.Value = CommonMethods.UserContext.SelectedEmployee;
                            BindImmediateRightsDoc(HEmpId.Value);
                        }

                        else
                        {
                            HEmpId.Value = CommonMethods.UserContext.EmployeeID;
                            BindEmpRightsDoc(HEmpId.Value);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string msg = Utilities.GetExceptionMessage(ex.Message);
                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Loads every document and keeps only those the signed-in employee may see, based on each
        /// row's DOC_VIEW_RIGHTS.
        /// </summary>
        private void BindImmediateDocs(string _empId)
        {
            IBLEmployee employee = SetupBLFactory.GetEmployee();

            DataSet ds = (DataSet)employee.GetAllDocumentByImmediateRights().GetMaster();

            if (null != ds)
                if (ds.Tables[0].Rows.Count > 0)
                {
                    #region decide to show
                    // The index moves forward only when a row is kept, because RemoveAt shifts the
                    // next row into the same slot. Rows [A: rights 1, own; B: rights 0] keep A
                    // (index becomes 1), then remove B; the count drops to 1 and the loop ends.
                    for (int index = 0; index <= ds.Tables[0].Rows.Count - 1; )
                    {
                        switch (Convert.ToInt32(ds.Tables[0].Rows[index]["DOC_VIEW_RIGHTS"]))
                        {
                            // Rights 0: the row is never shown here.
                            case 0:
                                ds.Tables[0].Rows.RemoveAt(index);
                                break;
                            // Rights 1: shown only to the employee who owns the document.
                            case 1:
                                if (CommonMethods.UserContext.EmployeeID == ds.Tables[0].Rows[index]["EMP_ID"].ToString())
                                    index = index + 1;
                                else
                                    ds.Tables[0].Rows.RemoveAt(index);
                                break;
                            // Rights 2: shown only if the signed-in employee is the first
                            // immediate boss returned for the owner. An owner with no boss row
                            // drops the document.
                            case 2:
                                DataSet dsBoss = CommonMethods.GetImmediateBossByEmpID(ds.Tables[0].Rows[index]["EMP_ID"].ToString());
                                if (dsBoss.Tables[0].Rows.Count > 0)
                                {
                                    if (dsBoss.Tables[0].Rows[0]["EMP_ID"].ToString() != CommonMethods.UserContext.EmployeeID)
                                    {
                                        ds.Tables[0].Rows.RemoveAt(index);
                                    }
                                    else
                                    {
                                        index = index + 1;
                                    }
                                }
                                else
                                {
                                    ds.Tables[0].Rows.RemoveAt(index);
                                }
                                break;
                            // Rights 3: shown to the owner or to the owner's immediate boss. The
                            // boss lookup runs even when the owner matches.
                            case 3:
                                DataSet dsBoss2 = CommonMethods.GetImmediateBossByEmpID(ds.Tables[0].Rows[index]["EMP_ID"].ToString());
                                if (CommonMethods.UserContext.EmployeeID == ds.Tables[0].Rows[index]["EMP_ID"].ToString())
                                {
                                    index = index + 1;
                                }
                                else if (dsBoss2.Tables[0].Rows.Count > 0 && dsBoss2.Tables[0].Rows[0]["EMP_ID"].ToString() == CommonMethods.UserContext.EmployeeID)
                                {
                                    index = index + 1;
                                }
                                else
                                    ds.Tables[0].Rows.RemoveAt(index);
                                break;
                        }

                    }

                    #endregion
                }
            // The repeater keeps a reference to this table. The ViewRights column added below is
            // therefore present when DataBind runs.
            rptDocument.DataSource = ds.Tables[0];

            if (null != ds)
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // ViewRights holds display text for DOC_VIEW_RIGHTS: 0 None, 1 Employee, 2
                        // Admin, 3 Both. Other values leave it empty.
                        ds.Tables[0].Columns.Add("ViewRights");
                        #region set values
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
                        #endregion
                    }
            rptDocument.DataBind();
            rptDocument.Visible = true;
        }
        private void OnLoad()
        {
            // Adjusts master-page chrome: hides the tool panel, sets the title and shows the
            // content column. The FindControl results are cast without checks, so the master must
            // contain these IDs as HtmlGenericControl.
            HtmlGenericControl toolPanal = (HtmlGenericControl)Master.FindControl("toolspanal");
            toolPanal.Visible = false;
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "My Documents";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            // The S query parameter is parsed as an integer. A missing or non-numeric value
            // throws, and Page_Load's catch reports it.
            UXUtilities.ShowMenus(Master, 7, int.Parse(Request.QueryString["S"].ToString()), 10);
            UXUtilities.ShowGroups(Master, 7);
        }
        /// <summary>
        /// Reads a whole file into memory in one Read call into an array sized to the file length.
        /// Convert.ToInt32 throws for lengths above int.MaxValue, although uploads are capped at
        /// 5242880 bytes.
        /// </summary>
        private byte[] StreamFile(string filename)
        {

            FileStream fs = new FileStream(filename, FileMode.Open,
             FileAccess.Read);


            byte[] bytes = new byte[fs.Length];

            int read = fs.Read(bytes, 0, Convert.ToInt32(fs.Length));


            fs.Close();


            return bytes;
        }
        /// <summary>
        /// Binds one employee's documents through the by-employee-with-rights query. Here rights
        /// value 2 is labelled Admin. An empty ID leaves the repeater untouched.
        /// </summary>
        private void BindEmpRightsDoc(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)employee.GetEmpDocumentsByEmpIDRights(_EmpId).GetMaster();
                rptDocument.DataSource = ds.Tables[0];
                if (null != ds)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].Columns.Add("ViewRights");
                            #region set values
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
                            #endregion
                        }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }
        }
        /// <summary>
        /// Same binding as BindEmpRightsDoc, but through the immediate-rights query. Rights value 2
        /// is labelled Immediate instead of Admin.
        /// </summary>
        private void BindImmediateRightsDoc(string _EmpId)
        {
            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)employee.GetEmpDocumentsByImmediateRights(_EmpId).GetMaster();
                rptDocument.DataSource = ds.Tables[0];
                if (null != ds)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].Columns.Add("ViewRights");
                            #region set values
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
                            #endregion
                        }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }
        }
        /// <summary>
        /// Rebuilds menus and groups from the M and S query parameters. Either one missing or
        /// non-numeric throws from int.Parse.
        /// </summary>
        private void RefreshUrl()
        {
            UXUtilities.ShowMenus(Master, int.Parse(Request.QueryString["M"]), int.Parse(Request.QueryString["S"].ToString()));
            UXUtilities.ShowGroups(Master, int.Parse(Request.QueryString["M"]));
        }
                        
        /// <summary>
        /// Clears the status icons and message first so a stale result is not shown. The
        /// description is cleared only when AttachDoc returns without throwing.
        /// </summary>
        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                AttachDoc();
                txtDescription.Text = string.Empty;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
           
        }

        /// <summary>
        /// Validates the posted file, records it through the business layer, then saves it to disk.
        /// Every failure is raised as an exception whose message btnAttach_Click displays.
        /// </summary>
        private void AttachDoc()
        {
            string sDocExtension = string.Empty;
            string sDocType = string.Empty;
            string sDocId = string.Empty;
            int iResult = 0;
            if (fuDoc.PostedFile.FileName != "")
            {
                int docLength = fuDoc.PostedFile.ContentLength;
                sDocExtension = Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                sDocType = fuDoc.PostedFile.ContentType;
                // The array is only used for its length, which equals ContentLength.
                byte[] pic = new byte[docLength];
                #region CheckOutResult
                // 5242880 is 5 × 1024 × 1024 bytes. Zero-length uploads are rejected here too,
                // with the same message.
                if (pic.Length > 5242880 || pic.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 5MB");

                // The extension was lower-cased above, so ".PDF" matches ".pdf". Only these eleven
                // extensions pass.
                if (sDocExtension == ".doc" || sDocExtension == ".docx" || sDocExtension == ".xls" || sDocExtension == ".xlsx"
                    || sDocExtension == ".pdf" || sDocExtension == ".txt" || sDocExtension == ".jpg" || sDocExtension == ".jpeg"
                    || sDocExtension == ".gif" || sDocExtension == ".tiff" || sDocExtension == ".png")
                {
                    // A fresh GUID becomes both the record key and the disk file name, so two
                    // uploads with the same original name never collide on disk.
                    sDocId = Guid.NewGuid().ToString();

                    IBLEmployee employee = SetupBLFactory.GetEmployee();
                    IEnvelope env = new Envelope();
                    EmployeeDocumentsSchema eds = new EmployeeDocumentsSchema();
                    string empId = GetContextEmployeeId();
                    if (!string.IsNullOrEmpty(empId))
                    {

                        eds.EmployeeID = empId;
                        eds.DocumentsID = sDocId;
                        eds.DocumentsName = fuDoc.FileName;
                        eds.DocumentsType = sDocType;
                        eds.DocumentsExt = sDocExtension;
                        eds.DocumentsDescription = txtDescription.Text;
                        eds.DocumentsCategory = "Personnel";
                        eds.DocumentsGridCategory = "0";
                        // Maps the radio choice to 0–3, matching the ViewRights labels. If no
                        // radio is checked, DocViewRights keeps the schema's default.
                        if (rbNone.Checked) eds.DocViewRights = 0; else if (rbEmployee.Checked) eds.DocViewRights = 1; else if (rbAdmin.Checked) eds.DocViewRights = 2; else if (rbBoth.Checked) eds.DocViewRights = 3;

                        env.SetMaster(eds);
                        iResult = employee.InsertEmpDocuments(env);
                        // The file is written only after the insert returns 1, so a failed insert
                        // leaves no file. A write failure after the insert leaves a record without
                        // a file.
                        if (iResult == 1)
                        {
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpDocs/" + sDocId + sDocExtension));
                            // After an upload the repeater shows all of the employee's documents
                            // through the unfiltered by-employee query.
                            BindAllAttachment(empId);
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Success);
                        }
                    }
                    else
                        throw new Exception("Employee Id is null");
                }
                else
                    throw new Exception("This Extension file is not allowed");
                #endregion
            }
            else
                throw new Exception("Please Select Document.");
        }
        /// <summary>
        /// Binds through GetEmpDocumentsByEmpID and labels rights 2 as Immediate. An empty ID
        /// leaves the repeater untouched.
        /// </summary>
        private void BindAllAttachment(string _EmpId)
        {

            if (!string.IsNullOrEmpty(_EmpId))
            {
                IBLEmployee employee = SetupBLFactory.GetEmployee();
                DataSet ds = (DataSet)employee.GetEmpDocumentsByEmpID(_EmpId).GetMaster();
                rptDocument.DataSource = ds.Tables[0];
                if (null != ds)
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].Columns.Add("ViewRights");
                            #region set values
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
                            #endregion
                        }
                rptDocument.DataBind();
                rptDocument.Visible = true;
            }

        }
        /// <summary>
        /// Returns DOC_GUID from the first pending row for the hidden employee and screen-tag
        /// values, or an empty string when that value is blank. A result with no rows throws on
        /// Rows[0].
        /// </summary>
        private string BindRefrenceNo()
        {
            string refNo = string.Empty;
            IBLEmployee employee = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)employee.GetEmpRefNoFromPending(HEmpId.Value, HScreenTag.Value).GetMaster();
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DOC_GUID"].ToString()))
                refNo = ds.Tables[0].Rows[0]["DOC_GUID"].ToString();

            return refNo;
        }

        /// <summary>
        /// Same priority as Page_Load: self, then the selected employee, then the signed-in
        /// employee. EmployeeID "E1" with SelectedEmployee "" gives "E1"; with SelectedEmployee
        /// "E2" it gives "E2".
        /// </summary>
        private string GetContextEmployeeId()
        {
            if (CommonMethods.UserContext.EmployeeID == CommonMethods.UserContext.SelectedEmployee)
                return CommonMethods.UserContext.EmployeeID;
            else if (!string.IsNullOrEmpty(CommonMethods.UserContext.SelectedEmployee))
                return CommonMethods.UserContext.SelectedEmployee;
            return CommonMethods.UserContext.EmployeeID;
        }

        private void DocumentAddRights()
         {
             // Clearing the inline display style shows the add-document table only for authorized
             // users. Otherwise the style is left as it is.
             if (UXUtilities.IsAuthorizedForAction(((Dictionary<string, string>)Session["User"])["Token"], "019982B7-227D-4CB8-99DB-CE3D7C5072D3"))
             {
                 tbAddDoc.Style["display"] = "";
             }
        }

        #endregion
    }
}
