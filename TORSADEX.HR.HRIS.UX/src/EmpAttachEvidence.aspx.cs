/*
 * Lets an employee attach, download and remove evidence documents tied to a reference number, and
 * shows a read-only list when ViewTag is 1. On first load the employee id comes from the user
 * context, and the reference number and screen tag come from the query string. The page keeps
 * these values in its labels and hidden field, and every later postback handler reads them from
 * there. An upload is validated, recorded through the evidence business object under a new GUID,
 * and then saved as ~/Docs/EmpEvidences/<GUID><ext>. The repeater's Open and Remove commands
 * rebuild that same path to stream or delete the file.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Data;
using System.Data.OleDb;
using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using System.Transactions;
using System.Security.Principal;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class EmpAttachEvidence : BaseClass
    {


        /// <summary>
        /// Setup runs only on the first request, so postbacks keep the label values restored from
        /// the previous render.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.IsPostBack == true)
            {
                return;
            }
            OnLoad();
            lblEmpId.Text = CommonMethods.UserContext.EmployeeID;
            // ScreenName, RefNo and ViewTag must all be present in the query string, because each
            // is read with ToString.
            HScreenTag.Value =Request.QueryString["ScreenName"].ToString();
            if (!string.IsNullOrEmpty(Request.QueryString["RefNo"].ToString())) // Query Strings  of Existent  Evidences To Be REVIEW
            {
                lblEmpRefNo.Text = Request.QueryString["RefNo"].ToString();
            }
            // The list is bound before viewMode runs, so view mode can then hide the editable
            // repeater.
            BindAllAttachment();
            if (Request.QueryString["ViewTag"].ToString() == "1") //Query strings = 1 to View All evidences
                viewMode();

        }

        #region Repeater Events

        /// <summary>
        /// The command argument is "id,fileName,contentType,ext", for example
        /// "&lt;id&gt;,cv.pdf,application/pdf,.pdf", which points to
        /// ~/Docs/EmpEvidences/&lt;id&gt;.pdf.
        /// </summary>
        protected void rptEvidence_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Open")
                {
                    String[] tmpkey = e.CommandArgument.ToString().Split(',');
                    string strId = tmpkey[0].ToString();
                    string strFileName = tmpkey[1].ToString();
                    string strType = tmpkey[2].ToString();
                    string strEXT = tmpkey[3].ToString();
                    // The id and extension are joined exactly as AttachDoc named the saved file.
                    if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpEvidences/" + strId+strEXT)))
                    {
                        byte[] abyte1;
                        abyte1 = this.StreamFile(Server.MapPath("~/Docs/EmpEvidences/" + strId+strEXT));
                        Response.Buffer = true;
                        Response.Charset = "";
                        Response.Cache.SetCacheability(HttpCacheability.NoCache);
                        Response.ContentType = strType;
                        Response.AddHeader("content-disposition", "attachment;filename=" + strFileName);
                        Response.BinaryWrite(abyte1);
                        Response.Flush();
                        // Ending the response stops page rendering, so only the file bytes reach
                        // the browser, under the original file name.
                        Response.End();
                    }
                    else
                    {
                        // The catch block below shows this message as an error.
                        throw new Exception("This file is not exist.");

                    }
                }
                else if (e.CommandName == "Remove")
                {
                    IBLEmployeeEvidence iResBL = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();
                    EmployeeEvidenceSchema iBAL = new EmployeeEvidenceSchema();
                    IEnvelope iEnvelop = new Envelope();

                    String[] tmpkey = e.CommandArgument.ToString().Split(',');
                    string strId = tmpkey[0].ToString();
                    string strFileName = tmpkey[1].ToString();
                    string strType = tmpkey[2].ToString();
                    string strEXT = tmpkey[3].ToString();
                    int iOut = 0;
                    // An empty id skips the deletion, the record removal and the list refresh.
                    if (!String.IsNullOrEmpty(strId))
                    {
                        // The file is deleted only if it exists, so a record whose file is already
                        // gone can still be removed.
                        if (System.IO.File.Exists(Server.MapPath("~/Docs/EmpEvidences/" + strId + strEXT)))
                        {
                            System.IO.File.Delete(Server.MapPath("~/Docs/EmpEvidences/" + strId + strEXT));
                        }

                        iBAL.EvidenceID = strId;
                        iBAL.RefrenceNo = lblEmpRefNo.Text;
                        iBAL.EmployeeID = lblEmpId.Text;
                        iEnvelop.SetMaster(iBAL);
                        iOut = iResBL.Remove(iEnvelop);
                        // Only a return value of 1 shows the success message, but the list is
                        // rebound either way.
                        if (iOut == 1)
                        {
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Document Detached Successfully", MessageType.Success);
                        }

                        BindAllAttachment();
                    }
                }
            }
            catch (Exception msg)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                string m = Utilities.GetExceptionMessage(msg.Message);
                // If GetExceptionMessage returns null, the raw exception message is shown instead.
                if (m != null)
                    Utilities.SetMessage(lblMessage, m, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, msg.Message, MessageType.Error);

            }

        }
        #endregion

        #region Events

        /// <summary>
        /// AttachDoc reports every failure by throwing. The old status is cleared first, and the
        /// description is cleared only when AttachDoc returns without an exception.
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
        #endregion

        #region Methods
        private void OnLoad()
        {
            contenttitle.InnerText = "Attach Evidences"; //screen title
            contentcolumnModal.Visible = true;
            //Hide error msg
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }
        /// <summary>
        /// Checks run in a fixed order, and each failure throws a message for btnAttach_Click to
        /// show. A file must be chosen, its size must be 1 to 5242880 bytes, its extension must be
        /// in the allowed list, and the reference number must not be empty.
        /// </summary>
        private void AttachDoc()
        {
            string strExt = string.Empty;
            string strType = string.Empty;
            string strEvidenceId = string.Empty;
            byte[] myData;
            int intOut = 0;
            if (fuDoc.PostedFile.FileName != "")
            {
                int strLength = fuDoc.PostedFile.ContentLength;
                // Lower-casing the extension lets "Report.PDF" match ".pdf".
                strExt = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                strType = fuDoc.PostedFile.ContentType;
                myData = new Byte[strLength];

                // 5242880 is 5 × 1024 × 1024. A zero-length upload is also rejected here.
                if (myData.Length > 5242880 || myData.Length <= 0)
                    throw new Exception("Can not upload file because file size is greater than 5MB");

                if (strExt == ".doc" || strExt == ".docx" || strExt == ".xls" || strExt == ".xlsx" || strExt == ".pdf" || strExt == ".txt")
                {
                    // A fresh GUID serves as both the record id and the stored file name, so two
                    // uploads both named cv.pdf do not overwrite each other on disk.
                    strEvidenceId = Guid.NewGuid().ToString();
                    IBLEmployeeEvidence iResBL = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();
                    IEnvelope iEnvelop = new Envelope();
                    EmployeeEvidenceSchema iBAL = new EmployeeEvidenceSchema();
                    if (!String.IsNullOrEmpty(lblEmpRefNo.Text))
                    {
                        iBAL.RefrenceNo = lblEmpRefNo.Text;
                        iBAL.EmployeeID = lblEmpId.Text;
                        iBAL.EvidenceID = strEvidenceId;
                        iBAL.EvidenceName = fuDoc.FileName;
                        iBAL.EvidenceType = strType.ToString();
                        iBAL.EvidenceExt = strExt.ToString();
                        iBAL.EvidenceDescription = txtDescription.Text;
                        iEnvelop.SetMaster(iBAL);
                        intOut = iResBL.Insert(iEnvelop);
                        // The file is written only after Insert returns 1. With any other result
                        // nothing is saved and no message is set.
                        if (intOut == 1)
                        {
                            fuDoc.SaveAs(Server.MapPath("~/Docs/EmpEvidences/" + strEvidenceId + strExt));
                            BindAllAttachment();
                            // From the qualification screen with a SeqNo, the qualification at
                            // that sequence is linked to this reference number.
                            if (HScreenTag.Value == "QUALI")
                            {
                                if (Request.QueryString["SeqNo"] != null)
                                {
                                    // A non-numeric SeqNo throws at this point, after the record
                                    // and file are already saved. btnAttach_Click then shows the
                                    // error.
                                    int seqNo = Convert.ToInt32(Request.QueryString["SeqNo"].ToString());
                                    UpdateRefNoInQualification(lblEmpId.Text, seqNo);
                                }
                            }

                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Evidence Attached Successfully", MessageType.Success);
                        }
                    }
                    else
                    { throw new Exception("Refrence No is null"); }
                }
                else
                { throw new Exception("This Extension file is not allowed"); }
            }
            else
            { throw new Exception("Please Select Document."); }

        }
        /// <summary>
        /// When the reference number is empty, nothing is bound and the repeater keeps its current
        /// state.
        /// </summary>
        private void BindAllAttachment()
        {
            if (!String.IsNullOrEmpty(lblEmpRefNo.Text))
            {
                IBLEmployeeEvidence iResBL = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();
                // The evidence is looked up by reference number and employee id, and the first
                // table of the returned DataSet feeds the repeater.
                DataSet ds = (DataSet)iResBL.GetEvidenceById(lblEmpRefNo.Text, lblEmpId.Text).GetMaster();
                rptEvidence.DataSource = ds.Tables[0];
                rptEvidence.DataBind();

                rptEvidence.Visible = true;
            }
        }
        /// <summary>
        /// Hides the upload form and the editable list. The read-only repeater is shown only when
        /// rows exist, and otherwise a notice is shown.
        /// </summary>
        private void viewMode()
        {
            tbMsg.Visible = true;
            tbUpload.Visible = false;
            rptViewEvidence.Visible = false;
            rptEvidence.Visible = false;
            tbOpenEvdence.Visible = false;
            contenttitle.InnerText = "View Evidences";

            // A non-empty EmpId replaces the logged-in employee's id, so another employee's
            // evidence can be viewed. If EmpId is empty, the user's own id is kept.
            if (!String.IsNullOrEmpty(Request.QueryString["EmpId"].ToString()))
                lblEmpId.Text = Request.QueryString["EmpId"].ToString();

            IBLEmployeeEvidence iResBL = (IBLEmployeeEvidence)SetupBLFactory.GetEmployeeEvidence();
            DataSet ds = (DataSet)iResBL.GetEvidenceById(lblEmpRefNo.Text, lblEmpId.Text).GetMaster();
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
                // The empty case uses the Success style with both icons hidden, so it reads as a
                // notice rather than an error.
                Utilities.SetMessage(lblMessage, "There is no evidences for this record.", MessageType.Success);
            
            }
               
        }
        /// <summary>
        /// Returns the REF_NO of the first row of the pending lookup for this employee and screen
        /// tag. It reads Rows[0], so the lookup must return at least one row, and an empty REF_NO
        /// yields an empty string.
        /// </summary>
        private string BindRefrenceNo()
        {
            string strRefNo=string.Empty ;
            IBLEmployee ibl = SetupBLFactory.GetEmployee();
            DataSet ds = (DataSet)ibl.GetEmpRefNoFromPending(lblEmpId.Text,HScreenTag.Value).GetMaster();
            
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["REF_NO"].ToString()))
              strRefNo = ds.Tables[0].Rows[0]["REF_NO"].ToString();
            return strRefNo;
        }

        /// <summary>
        /// Sets the evidence reference of the qualification identified by employee id and sequence
        /// number to the RefNo from the query string.
        /// </summary>
        private void UpdateRefNoInQualification(string _empId, int _seqNo)
        {
            string strRefNo = string.Empty;
            int iOut = 0;
            IBLEmployee iBL = SetupBLFactory.GetEmployee();
            EmployeeQualificationSchema iBAL = new EmployeeQualificationSchema();
            IEnvelope iEnvelp = new Envelope();

            iBAL.EmployeeID = _empId;
            iBAL.SequenceNumber = _seqNo;
            iBAL.EvidenceRefNO = Request.QueryString["RefNo"].ToString();

            iEnvelp.SetMaster(iBAL);
            iOut = iBL.EditEvidenceRefOnQualification(iEnvelp);
               
        }

        /// <summary>
        /// Reads the whole file into one buffer sized to its length. Uploads are capped at 5 MB, so
        /// the Int32 conversion stays in range.
        /// </summary>
        private byte[] StreamFile(string filename)
        {
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] ImageData = new byte[fs.Length];
            fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));
            fs.Close();
            return ImageData;
        }
        #endregion



    }
}
