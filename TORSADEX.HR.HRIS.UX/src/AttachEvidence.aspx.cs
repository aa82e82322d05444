/*
 * Lets a user upload evidence documents for one performance parameter (the PPID query value), list
 * them in a repeater, download them and remove them. AttachDoc saves each upload under a new GUID
 * name plus its extension in ~/pem/PemEvidences/ and stores that GUID, the original name, the
 * content type and the extension through the assessment evidence business object. The repeater's
 * Open and Remove commands rebuild the stored file name from those same values. GetEvidencePath
 * confines the resolved path to the evidence folder. Every action reports its outcome through
 * lblMessage and the paired success and error images.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.IO;

using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using WF = TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORE;

//---------------------Admin ------------
using TORSADEX.HR.HRIS.PERFORMANCE.CORE;
using PER = TORSADEX.HR.HRIS.PERFORMANCE.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public class AttachEvidence : BaseClass
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl contentcolumnModal;
        protected HtmlGenericControl contenttitle;
        protected Label lblUploader;
        protected FileUpload fuDoc;
        protected Button btnUpload;
        protected Label Label1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected Repeater rptEvidence;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request; on postbacks the repeater keeps the rows it
            // already holds until an action rebinds it.
            if (Page.IsPostBack)
                return;
            OnLoad();
            BindAllAttachment();
        }

        protected void rptEvidence_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    // The command argument carries four comma-separated fields in a fixed order:
                    // the evidence Id (the stored GUID), the original file name, the content type
                    // and the extension.
                    string[] arrRow = e.CommandArgument.ToString().Split(',');
                    string Id = arrRow[0].ToString();
                    string name = arrRow[1].ToString();
                    string type = arrRow[2].ToString();
                    string exten = arrRow[3].ToString();

                    // Id + exten gives the same disk name AttachDoc saved, for example "3f2a…" +
                    // ".pdf".
                    string evidencePath = GetEvidencePath("~/pem/PemEvidences/", Id + exten);

                    if (File.Exists(evidencePath))
                    {
                        byte[] bits = StreamFile(evidencePath);
                        // The buffered output, no-cache header and attachment disposition make the
                        // browser download the bytes under the original name with the stored
                        // content type, instead of rendering the page.
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = type;
                        Response.AddHeader("content-disposition", "attachment;filename=" + name);
                        Response.BinaryWrite(bits);
                        Response.Flush();
                        // Response.End stops page processing, so no page markup is appended after
                        // the file bytes.
                        Response.End();
                    }
                    else
                        throw new Exception("This file is not exist.");
                }
                else if (e.CommandName == "Remove")
                {
                    IBLAssessmentEvidence oEvidence = PER.PerformanceBLFactory.GetAssessmentEvidence();
                    AssessmentEvidenceSchema oAssessmentEvidenceSchema = new AssessmentEvidenceSchema();
                    IEnvelope oEnvelope = new Envelope();

                    string[] arrRow = e.CommandArgument.ToString().Split(',');
                    string Id = arrRow[0].ToString();
                    string name = arrRow[1].ToString();
                    string type = arrRow[2].ToString();
                    string exten = arrRow[3].ToString();
                    int result = 0;

                    // Nothing is deleted when the Id field is empty.
                    if (!string.IsNullOrEmpty(Id))
                    {
                        string evidencePath = GetEvidencePath("~/pem/PemEvidences/", Id + exten);

                        // The disk file is deleted before the database record, and a missing file
                        // does not stop the record removal.
                        if (File.Exists(evidencePath))
                            File.Delete(evidencePath);

                        // --------------------------------------------------
                        // Delete Old Record
                        // --------------------------------------------------
                        oAssessmentEvidenceSchema.EvidenceID = Convert.ToString(Id);
                        oAssessmentEvidenceSchema.ParameterID = Convert.ToInt32(Request.QueryString["PPID"]);
                        oEnvelope.SetMaster(oAssessmentEvidenceSchema);
                        result = oEvidence.Remove(oEnvelope);

                        // Only a result of 1 shows success and refreshes the list; any other value
                        // leaves the message and the list as they were.
                        if (result == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Success);
                            BindAllAttachment();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                // A mapped, friendlier message is used when GetExceptionMessage returns one;
                // otherwise the raw exception text is shown.
                string msg = Utilities.GetExceptionMessage(ex.Message);

                if (msg != null)
                    Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                // Clears any status left from an earlier action before the new upload is
                // attempted.
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                AttachDoc();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        private void OnLoad()
        {
            contenttitle.InnerText = "Attach Evidence";
            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }

        private void AttachDoc()
        {
            string ext = string.Empty;
            string type = string.Empty;
            string name = string.Empty;
            byte[] img;
            int result = 0;

            if (fuDoc.PostedFile.FileName != "")
            {
                int len = fuDoc.PostedFile.ContentLength;
                ext = Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                type = fuDoc.PostedFile.ContentType;
                img = new byte[len];

                // 5242880 is 5 × 1024 × 1024 bytes, so the limit is 5 MB; a zero-length upload
                // also throws, with the same message.
                if (img.Length > 5242880 || img.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 5MB");
                // Only these six extensions are accepted; the extension was lower-cased above, so
                // ".PDF" also passes.
                if (ext == ".doc" | ext == ".docx" | ext == ".xls" | ext == ".xlsx" | ext == ".pdf" | ext == ".txt")
                {
                    // The new GUID becomes both the disk file name and the EvidenceID, so the Open
                    // and Remove commands can find the file again from the record.
                    name = Guid.NewGuid().ToString();
                    fuDoc.SaveAs(Server.MapPath("~/pem/PemEvidences/" + name + ext));

                    IBLAssessmentEvidence oEvidence = PER.PerformanceBLFactory.GetAssessmentEvidence();
                    IEnvelope oEnvelope = new Envelope();
                    AssessmentEvidenceSchema oAssessmentEvidenceSchema = new AssessmentEvidenceSchema();

                    if (!string.IsNullOrEmpty(Request.QueryString["PPID"]))
                    {
                        oAssessmentEvidenceSchema.ParameterID = Convert.ToInt32(Request.QueryString["PPID"]);
                        oAssessmentEvidenceSchema.EvidenceID = Convert.ToString(name);
                        oAssessmentEvidenceSchema.EvidenceName = fuDoc.FileName;
                        oAssessmentEvidenceSchema.EvidenceType = type;
                        oAssessmentEvidenceSchema.EvidenceExt = ext;
                        oEnvelope.SetMaster(oAssessmentEvidenceSchema);
                        result = oEvidence.Insert(oEnvelope);
                        // Only a result of 1 refreshes the list and shows success; any other
                        // result gives no message.
                        if (result == 1)
                        {
                            BindAllAttachment();

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            Utilities.SetMessage(lblMessage, "Document Attached Successfully", MessageType.Success);
                        }
                    }
                    else
                        throw new Exception("Parameter Id is null");
                }
                else
                    throw new Exception("This Extension file is not allowed");
            }
            else
                throw new Exception("Please Select Document.");
        }

        /// <summary>
        /// Does nothing when PPID is missing or empty, which leaves the repeater in its current
        /// state.
        /// </summary>
        private void BindAllAttachment()
        {
            if (!string.IsNullOrEmpty(Request.QueryString["PPID"]))
            {
                int parameterId = Convert.ToInt32(Request.QueryString["PPID"]);

                IBLAssessmentEvidence oEvidence = PER.PerformanceBLFactory.GetAssessmentEvidence();
                DataSet oDataSet = (DataSet)oEvidence.GetByParamID(parameterId).GetMaster();

                rptEvidence.DataSource = oDataSet.Tables[0];
                rptEvidence.DataBind();
                rptEvidence.Visible = true;
            }
        }

        /// <summary>
        /// Resolves fileName inside the folder mapped from baseVirtualPath and rejects any result
        /// that lands outside it.
        /// </summary>
        private string GetEvidencePath(string baseVirtualPath, string fileName)
        {
            string baseFolder = Path.GetFullPath(Server.MapPath(baseVirtualPath));
            // The trailing separator makes the prefix test compare whole folder names, so a
            // sibling such as "PemEvidencesOld" cannot pass as the base folder.
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFolder += Path.DirectorySeparatorChar;

            // GetFullPath collapses ".." segments before the check. For example, base
            // "C:\site\pem\PemEvidences\" and "..\x.pdf" resolve to "C:\site\pem\x.pdf", which
            // fails the prefix test and throws the same message as a missing file.
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new Exception("This file is not exist.");

            return fullPath;
        }

        /// <summary>
        /// Reads the whole file into one array sized from the stream length; the caller writes it
        /// to the response in a single call.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

            byte[] bytearray = new byte[fs.Length];
            fs.Read(bytearray, 0, System.Convert.ToInt32(fs.Length));
            fs.Close();
            return bytearray;
        }
    }
}
