/*
 * Serves a modal page for attaching, downloading and removing evidence documents for one employee
 * reference, picked by the employee id and reference number in the query string. On first load
 * those values go into a hidden field and a label, and every later handler reads them back from
 * there as the page state. Uploads first insert a row through the evidence business object, then
 * save the file on disk under a GUID name plus its extension, and flag the reference as having
 * evidence. Repeater commands carry the evidence id, name, content type and extension, which are
 * used to stream or delete the stored file and its row. A view tag of 1 switches the page to a
 * read-only listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Caching;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.IO;

using System.Data;
using System.Data.SqlClient;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpAttachReferenceEvidence : BaseClass
    {
     
        #region Event

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks keep the employee id and reference
            // number from view state, so re-reading the query string is not needed.
            if (Page.IsPostBack == true)
                return;

            OnLoad();
                 
            if (!string.IsNullOrEmpty(Request.QueryString["EmpId"].ToString()))
                hEmpId.Value = Request.QueryString["EmpId"].ToString();

            if (!string.IsNullOrEmpty(Request.QueryString["RefNo"].ToString()))
                lblEmpRefNo.Text = Request.QueryString["RefNo"].ToString();

            // Binding comes after the reference number is set, because BindAllAttachment does
            // nothing while the label is empty.
            BindAllAttachment();

            // Read-only mode runs after the normal bind and then hides the editable list and the
            // upload table.
            if (Request.QueryString["ViewTag"].ToString() == "1")
                viewMode();

        }


        /// <summary>
        /// Both commands expect the command argument to be four comma-separated parts: id, file
        /// name, content type and extension. For example, "abc,cv.pdf,application/pdf,.pdf" maps to
        /// ~/Docs/EmpRefEvidences/abc.pdf.
        /// </summary>
        protected void rptEvidence_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    string[] url = e.CommandArgument.ToString().Split(',');
                    string evidenceId = url[0].ToString();
                    string evidenceName = url[1].ToString();
                    string type = url[2].ToString();
                    string ext = url[3].ToString();

                    // The file on disk is named by evidence id plus extension, the same name
                    // AttachDoc saves it under. The original file name is used only for the
                    // download header.
                    if (File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + evidenceId + ext)))
                    {
                        byte[] bt = StreamFile(Server.MapPath("~/Docs/EmpRefEvidences/" + evidenceId + ext));
                        // The whole file is buffered and sent as an attachment with no caching,
                        // then the response is ended so that no page markup follows the bytes.
                        Response.Buffer = true;

                        Response.Charset = "";

                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = type;
                        Response.AddHeader("content-disposition", "attachment;filename=" + evidenceName);

                        Response.BinaryWrite(bt);
                        Response.Flush();
                        Response.End();
                    }
                    else
                        throw new Exception("This file is not exist.");
                }
                else if (e.CommandName == "Remove")
                {
                    var obEmpEvidence = SetupBLFactory.GetEmpReferenceEvidence();
                    var empevd = new EmpReferenceEvidenceSchema();

                    IEnvelope envelope = new Envelope();

                    string[] url = e.CommandArgument.ToString().Split(',');
                    string evidenceId = url[0].ToString();
                    string evidenceName = url[1].ToString();
                    string type = url[2].ToString();
                    string ext = url[3].ToString();

                    int a = 0;
                    // An empty id skips both the file delete and the database remove.
                    if (!string.IsNullOrEmpty(evidenceId))
                    {
                        // The file is deleted before the row is removed, so a failed remove can
                        // leave a row whose file is gone. Opening it then reports that the file
                        // does not exist.
                        if (File.Exists(Server.MapPath("~/Docs/EmpRefEvidences/" + evidenceId + ext)))
                            File.Delete(Server.MapPath("~/Docs/EmpRefEvidences/" + evidenceId + ext));

                        empevd.EvidenceID = evidenceId;
                        empevd.SequenceNo = Convert.ToInt32(lblEmpRefNo.Text);
                        empevd.EmployeeID = hEmpId.Value;


                        envelope.SetMaster(empevd);
                        a = obEmpEvidence.Remove(envelope);


                        // Only a result of exactly 1 shows the success message, but the list is
                        // rebound either way.
                        if (a == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Success);
                        }

                        BindAllAttachment();

                        

                    }
                }//end if

            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // A mapped, friendlier message is preferred; when the mapping returns null, the
                // raw exception text is shown.
                string m = Utilities.GetExceptionMessage(ex.Message);

                if (m != null)
                    Utilities.SetMessage(lblMessage, m, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                // Any earlier status is cleared first, so a new failure or success is the only
                // message shown.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);

                AttachDoc();

                // This line is reached only when AttachDoc did not throw, so the description is
                // kept after a failed upload.
                txtDescription.Text = string.Empty;
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
          
        }

        #endregion
 

        #region Methods

        private void OnLoad()
        {
            contenttitle.InnerText = "Attach Evidences";
            contentcolumnModal.Visible = true;

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }


        /// <summary>
        /// Validation failures are thrown as exceptions with user-facing text, for btnAttach_Click
        /// to show.
        /// </summary>
        private void AttachDoc()
        {
            string ext = string.Empty;
            string fileconType = string.Empty;
            string str = string.Empty;
            byte[] imgbt;
            int a = 0;
            if (fuDoc.PostedFile.FileName != "")
            {
                int imglength = fuDoc.PostedFile.ContentLength;
                ext = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                fileconType = fuDoc.PostedFile.ContentType;
                imgbt = new byte[imglength];

                // The size check uses the posted content length and accepts 1 to 5242880 bytes (5
                // MB). An empty file also throws, with the same size message.
                if (imgbt.Length > 5242880 || imgbt.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 5MB");

                // Extensions are lowercased first, so "CV.PDF" passes as ".pdf".
                if (ext == ".doc" || ext == ".docx" || ext == ".xls" || ext == ".xlsx" || ext == ".pdf" || ext == ".txt" || ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".tiff" || ext == ".png")
                {
                    // A new GUID becomes both the evidence id stored in the row and the file name
                    // on disk, so each upload gets its own name even when names repeat.
                    str = Guid.NewGuid().ToString();
                    var obEmpEvidence = SetupBLFactory.GetEmpReferenceEvidence();
                    IEnvelope envelope = new Envelope();

                    var empevd = new EmpReferenceEvidenceSchema();

                    if (!string.IsNullOrEmpty(lblEmpRefNo.Text))
                    {
                        empevd.SequenceNo = Convert.ToInt32(lblEmpRefNo.Text);
                        empevd.EmployeeID = hEmpId.Value;
                        empevd.EvidenceID = str;
                        empevd.EvidenceName = fuDoc.FileName;
                        empevd.EvidenceType = fileconType;
                        empevd.EvidenceExt = ext;
                        empevd.EvidenceDescription = txtDescription.Text;

                        envelope.SetMaster(empevd);
                        a = obEmpEvidence.Insert(envelope);

                        // The file is saved and the reference flagged only after the row insert
                        // returns 1. If the insert returns anything else, nothing is written to
                        // disk and no message is set.
                        if (a == 1)
                        {
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpRefEvidences/" + str + ext));
                            UpdateEvidenceTag();

                            BindAllAttachment();

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Evidence Attached Successfully", MessageType.Success);
                        }


                    }
                    else
                        throw new Exception("Refrence No is null");


                }//end if extention validation
                else
                {
                    throw new Exception("This Extension file is not allowed");
                }
            }//end if null
            else
                throw new Exception("Please Select Document.");
        }


        /// <summary>
        /// Rebinds the editable list for the current employee and reference. When the reference
        /// number is empty, the repeater is left as it was.
        /// </summary>
        private void BindAllAttachment()
        {
            if (!string.IsNullOrEmpty(lblEmpRefNo.Text))
            {               
                var obEmpEvidence = SetupBLFactory.GetEmpReferenceEvidence();

                DataSet ds = (DataSet)obEmpEvidence.GetEvidenceById(lblEmpRefNo.Text,hEmpId.Value).GetMaster();
                rptEvidence.DataSource = ds.Tables[0];
                rptEvidence.DataBind();
                rptEvidence.Visible = true;
            }
        }

        /// <summary>
        /// Marks the employee reference, keyed by employee id and sequence number, with an evidence
        /// tag of 1 so it is recorded as having evidence.
        /// </summary>
        private void UpdateEvidenceTag()
        {
            var obEmployee = SetupBLFactory.GetEmployee();
            IEnvelope envelope = new Envelope();
            var emp = new EmployeeReferencesSchema();
            int k = 0;

            emp.EmployeeID = hEmpId.Value;
            emp.SequenceNumber = Convert.ToInt32(lblEmpRefNo.Text);
            emp.EvidenceTag = 1;

            envelope.SetMaster(emp);
            k = obEmployee.EditEmpReferencesEvidenceTag(envelope);
        }


        /// <summary>
        /// Hides the upload table and both lists, then shows only the read-only list when rows
        /// exist. Otherwise it shows a plain notice with neither status image.
        /// </summary>
        private void viewMode()
        {
            tbMsg.Visible = true;
            tbUpload.Visible = false;

            rptViewEvidence.Visible = false;
            rptEvidence.Visible = false;
            tbOpenEvdence.Visible = false;
            contenttitle.InnerText = "View Evidences";

            // The employee id is read again here from the query string, the same source Page_Load
            // used.
            if (!string.IsNullOrEmpty(Request.QueryString["EmpId"].ToString()))
                hEmpId.Value = Request.QueryString["EmpId"].ToString();

            var obEmpEvidence = SetupBLFactory.GetEmpReferenceEvidence();

            DataSet ds = (DataSet)obEmpEvidence.GetEvidenceById(lblEmpRefNo.Text, hEmpId.Value).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                rptViewEvidence.DataSource = ds.Tables[0];
                rptViewEvidence.DataBind();
                rptViewEvidence.Visible = true;
                rptEvidence.Visible = false;
            }
            else
            {
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, "There is no evidences for this record.", MessageType.Success);
            }                   
        }


       

        #region OBSOLATE
        /// <summary>
        /// Returns the REF_NO of the first row the pending lookup gives for this employee and
        /// screen tag. It expects at least one row, and returns an empty string when that value is
        /// empty.
        /// </summary>
        private string BindRefrenceNo()
        {
            string RefNo = string.Empty;

            var lPendIns = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)lPendIns.GetEmpRefNoFromPending(hEmpId.Value, HScreenTag.Value).GetMaster();

            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["REF_NO"].ToString()))
                RefNo = ds.Tables[0].Rows[0]["REF_NO"].ToString();

            return RefNo;
        }
        #endregion



        /// <summary>
        /// Reads the whole file into an array sized to its length with a single read call, then
        /// closes the stream before returning.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            // Open the file
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            // Create a byte array of file stream length
            byte[] ImageData = new byte[fs.Length];
            // Read block of bytes from stream into the byte array
            fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
            // Close the File Stream
            fs.Close();
            return ImageData;

        }
        
        #endregion
    }
}
