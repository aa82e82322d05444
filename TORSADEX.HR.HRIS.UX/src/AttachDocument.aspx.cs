/*
 * Runs a modal page that attaches one document to the objective detail record named by the ID
 * query string, and lets the user download or remove it. An upload is checked for size and
 * extension, saved under ~/pem/PemDocuments with a GUID-based name, and its GUID, original name,
 * content type and extension are written through the objectives business layer. Every action reads
 * the record again with GetObjectiveDetailByID and finds the stored file from the first row's
 * Doc_Guid and Doc_Ext columns. GetDocumentID returns that GUID and also shows or hides the
 * open/remove table, so it runs on first load and after each successful change. Each button
 * handler first clears the message and icons, then shows any exception's message as an error.
 */
namespace TORSADEX.HR.HRIS.UX
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.IO;
    using System.Data.SqlClient;
    using System.Web.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Caching;
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
    using TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

    public partial class AttachDocument : BaseClass
    {
        /// <summary>
        /// Runs setup only on the first request and shows or hides the open/remove table for the
        /// record. Postbacks skip it, so the button handlers work against the state already
        /// rendered.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack) return;
            OnLoad();
            // Convert.ToInt32 turns a missing ID into 0, so the lookup runs for record 0. A
            // non-numeric ID throws FormatException here.
            int _ID = Convert.ToInt32(Request.QueryString["ID"]);
            // The returned GUID is not used here; the call only sets tbOpen's visibility.
            GetDocumentID(_ID);
        }

        /// <summary>
        /// Resets the icons and message before AttachDoc so an earlier result does not stay on
        /// screen. Each rejection in AttachDoc arrives here as an exception, and its message is
        /// shown with the error icon.
        /// </summary>
        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                AttachDoc();
            }
            catch (Exception _err)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, _err.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Wraps OpenAttachMent in the same reset and error display as the upload handler.
        /// </summary>
        protected void btnOpenAttach_Click(object sender, EventArgs e)
        {
            try
            {

                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);

                OpenAttachMent();
            }
            catch (Exception _err)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, _err.Message, MessageType.Error);
            }
        }

        protected void btnRemoveAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);


                // Removal runs only when ID is present. Without it, the click only clears the
                // message.
                if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
                    RemoveAttachMent(Convert.ToInt32(Request.QueryString["ID"]));
            }
            catch (Exception _err)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, _err.Message, MessageType.Error);
            }

        }

        #region " METHODS "
        /// <summary>
        /// Sets the modal's title, shows its content column and starts with an empty message.
        /// </summary>
        private void OnLoad()
        {
            contenttitle.InnerText = "Attach Document";

            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, string.Empty, MessageType.Information);
        }

        /// <summary>
        /// Checks the posted file, writes it to disk and records its metadata against the record
        /// named by the ID query string. Each rejected case throws with a user-facing message that
        /// the click handler displays.
        /// </summary>
        private void AttachDoc()
        {
            string fileextension = string.Empty;
            string fileContentType = string.Empty;
            string guidstring = string.Empty;
            byte[] bytes;
            int res = 0;
            // An empty file name means no file was chosen, which ends in "Please Select
            // Document.".
            if (fuDoc.PostedFile.FileName != "")
            {
                int length = fuDoc.PostedFile.ContentLength;
                fileextension = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName);
                fileContentType = fuDoc.PostedFile.ContentType;
                bytes = new byte[length];


                // 5242880 is 5 × 1024 × 1024 bytes. The length comes from ContentLength, so a
                // 6,000,000-byte upload and a zero-byte upload both throw here.
                if (bytes.Length > 5242880 || bytes.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 5MB");


                // The comparison is exact and case-sensitive. For "report.PDF", GetExtension gives
                // ".PDF", which is rejected.
                if (fileextension == ".doc" || fileextension == ".docx" || fileextension == ".xls"
                    || fileextension == ".xlsx" || fileextension == ".pdf" || fileextension == ".txt")
                {
                    // A non-empty GUID means the record already has a document. The else branch
                    // reuses that GUID instead of creating a new one.
                    string DocuID = GetDocumentID(Convert.ToInt32(Request.QueryString["ID"]));
                    if (string.IsNullOrEmpty(DocuID))
                    {
                        // For a first attachment, the disk name is a fresh GUID plus the uploaded
                        // extension, e.g. "<guid>.pdf". The user's own file name is kept only in
                        // DocName.
                        guidstring = Guid.NewGuid().ToString();
                        fuDoc.SaveAs(Server.MapPath("~/pem/PemDocuments/" + guidstring + fileextension));


                        IBLObjectives _objective = PerformanceBLFactory.GetObjectives();
                        IEnvelope _objEnvelope = new Envelope();
                        ObjtDetailSchema _objObjtDetailSchema = new ObjtDetailSchema();


                        if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
                        {
                            _objObjtDetailSchema.ID = Convert.ToInt32(Request.QueryString["ID"]);
                            _objObjtDetailSchema.DocID = guidstring;
                            _objObjtDetailSchema.DocName = fuDoc.FileName;
                            _objObjtDetailSchema.DocContentType = fileContentType;
                            _objObjtDetailSchema.DocExtention = fileextension;
                            // The schema travels as the envelope's master object, which is the
                            // form EditObjectiveDetailsDocID receives.
                            _objEnvelope.SetMaster(_objObjtDetailSchema);

                            res = _objective.EditObjectiveDetailsDocID(_objEnvelope);

                            // Only a result of 1 counts as success. Any other value leaves the
                            // message cleared by the click handler, with no icon.
                            if (res == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Information);
                                // Reads the record again so tbOpen appears now that a GUID is
                                // stored.
                                GetDocumentID(Convert.ToInt32(Request.QueryString["ID"]));
                            }
                        }
                        else
                        {
                            throw new Exception("Object Detail Id is null");
                        }
                    }
                    else
                    {
                        // For a replacement, the file is saved under the existing GUID with the
                        // current extension. A file with the same GUID and extension is
                        // overwritten.
                        fuDoc.SaveAs(Server.MapPath("~/pem/PemDocuments/" + DocuID + fileextension));

                        IBLObjectives _objective = PerformanceBLFactory.GetObjectives();
                        IEnvelope _objEnvelope = new Envelope();
                        ObjtDetailSchema _objObjtDetailSchema = new ObjtDetailSchema();


                        if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
                        {
                            _objObjtDetailSchema.ID = Convert.ToInt32(Request.QueryString["ID"]);
                            _objObjtDetailSchema.DocID = DocuID;
                            _objObjtDetailSchema.DocName = fuDoc.FileName;
                            _objObjtDetailSchema.DocContentType = fileContentType;
                            _objObjtDetailSchema.DocExtention = fileextension;
                            _objEnvelope.SetMaster(_objObjtDetailSchema);

                            res = _objective.EditObjectiveDetailsDocID(_objEnvelope);

                            if (res == 1)
                            {
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Information);
                                GetDocumentID(Convert.ToInt32(Request.QueryString["ID"]));
                            }
                        }
                        else
                        {
                            throw new Exception("Object Detail Id is null");
                        }
                    }

                }
                else
                {
                    throw new Exception("This Extension file is not allowed");
                }
            }
            else
            {
                throw new Exception("Please Select Document.");
            }
        }

        /// <summary>
        /// Sends the stored document back as a download. It does nothing when ID is absent or no
        /// row is found. It throws when the record has no GUID or the file is not on disk.
        /// </summary>
        private void OpenAttachMent()
        {
            string fileextension = string.Empty;
            string filename = string.Empty;
            string guidstring = string.Empty;
            string contentType = string.Empty;

            if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
            {
                byte[] bytes;
                int _objDetailId = Convert.ToInt32(Request.QueryString["ID"]);

                IBLObjectives _objective = PerformanceBLFactory.GetObjectives();
                IEnvelope _envelope = new Envelope();
                // Here the envelope carries the bare integer ID, while the update calls carry an
                // ObjtDetailSchema.
                _envelope.SetMaster(_objDetailId);

                DataSet ds = (DataSet)_objective.GetObjectiveDetailByID(_envelope).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // An empty Doc_Guid means nothing is attached; a database null also gives an
                    // empty string through ToString.
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Doc_Guid"].ToString()))
                    {
                        guidstring = ds.Tables[0].Rows[0]["Doc_Guid"].ToString();
                        filename = ds.Tables[0].Rows[0]["Doc_Name"].ToString();
                        contentType = ds.Tables[0].Rows[0]["Doc_Type"].ToString(); ;
                        fileextension = ds.Tables[0].Rows[0]["Doc_Ext"].ToString();

                        if (File.Exists(Server.MapPath("~/pem/PemDocuments/" + guidstring + fileextension)))
                        {
                            bytes = StreamFile(Server.MapPath("~/pem/PemDocuments/" + guidstring + fileextension));

                            // No-cache plus an attachment disposition make the browser save the
                            // bytes under the stored Doc_Name with the stored content type.
                            // Response.End stops the rest of the page from being written into the
                            // download.
                            Response.Buffer = true;
                            Response.Charset = "";
                            Response.Cache.SetCacheability(HttpCacheability.NoCache);
                            Response.ContentType = contentType;
                            Response.AddHeader("content-disposition", "attachment;filename=" + filename);
                            Response.BinaryWrite(bytes);
                            Response.Flush();
                            Response.End();
                        }
                        else
                        {
                            throw new Exception("This file is not exist");
                        }
                    }
                    else
                    {
                        throw new Exception("This file is not exist");
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the stored file and clears the four document fields on the record. The record is
        /// looked up by the ID query string value read below.
        /// </summary>
        private void RemoveAttachMent(int _objDetailId)
        {
            string fileextension = string.Empty;
            string guidstring = string.Empty;
            int res = 0;
            // A missing ID becomes 0 here, as in Page_Load.
            int _ID = Convert.ToInt32(Request.QueryString["ID"]);


            IBLObjectives _objective = PerformanceBLFactory.GetObjectives();
            ObjtDetailSchema _objObjtDetailSchema = new ObjtDetailSchema();
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(_ID);


            DataSet ds = (DataSet)_objective.GetObjectiveDetailByID(_objEnvelope).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                guidstring = ds.Tables[0].Rows[0]["Doc_Guid"].ToString();
                fileextension = ds.Tables[0].Rows[0]["Doc_Ext"].ToString();

                if (!string.IsNullOrEmpty(guidstring))
                {
                    // If the file is already gone from disk, the record is still cleared.
                    if (File.Exists(Server.MapPath("~/pem/PemDocuments/" + guidstring + fileextension)))
                        File.Delete(Server.MapPath("~/pem/PemDocuments/" + guidstring + fileextension));

                    if (!string.IsNullOrEmpty(Request.QueryString["ID"]))
                    {
                        _objObjtDetailSchema.ID = Convert.ToInt32(Request.QueryString["ID"]);
                        // Setting all four fields to null makes later GetDocumentID calls find no
                        // GUID, which hides tbOpen.
                        _objObjtDetailSchema.DocID = null;
                        _objObjtDetailSchema.DocName = null;
                        _objObjtDetailSchema.DocContentType = null;
                        _objObjtDetailSchema.DocExtention = null;
                        _objEnvelope.SetMaster(_objObjtDetailSchema);

                        // As in AttachDoc, only a result of 1 shows the success message and
                        // refreshes tbOpen.
                        res = _objective.EditObjectiveDetailsDocID(_objEnvelope);

                        if (res == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Information);
                            GetDocumentID(Convert.ToInt32(Request.QueryString["ID"]));
                        }
                    }


                }
            }

        }

        /// <summary>
        /// Opens the file read-only, sizes the array from its length cast to int, reads it in one
        /// call and closes the stream. The caller sends these bytes unchanged as the response body.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream objfilestream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            int len = (int)objfilestream.Length;
            byte[] documentcontents = new byte[len];
            objfilestream.Read(documentcontents, 0, Convert.ToInt32(objfilestream.Length));
            objfilestream.Close();
            return documentcontents;
        }

        /// <summary>
        /// Reads the record and returns its Doc_Guid. It returns an empty string when there is no
        /// row or no GUID.
        /// </summary>
        private string GetDocumentID(int _ObjDetailID)
        {
            string guid = string.Empty;

            IBLObjectives _objective = PerformanceBLFactory.GetObjectives();
            IEnvelope _objEnvelope = new Envelope();
            _objEnvelope.SetMaster(_ObjDetailID);
            DataSet ds = (DataSet)_objective.GetObjectiveDetailByID(_objEnvelope).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Doc_Guid"].ToString()))
                {
                    guid = ds.Tables[0].Rows[0]["Doc_Guid"].ToString();
                    // An empty display value removes the inline hiding, so the open/remove table
                    // shows.
                    tbOpen.Style["display"] = "";
                }
                else
                {
                    // Hides the open/remove buttons when nothing is attached. When no row is
                    // found, neither branch runs and tbOpen keeps its current style.
                    tbOpen.Style["display"] = "none";
                }
            }
            return guid;
        }
        #endregion
    }
}
