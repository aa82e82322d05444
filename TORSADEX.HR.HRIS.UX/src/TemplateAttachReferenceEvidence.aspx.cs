/*
 * Lets a user attach, list, download and detach evidence files for one employee's template step.
 * Each file is stored on disk under a new GUID name, and its metadata is saved through the
 * template-evidence business layer. The first GET copies the query-string keys into hidden fields,
 * and every later postback (the attach button and repeater commands) reads those fields to build
 * records and query the list again. Files live in ~/Ess/Documents/TemplateDoc as GUID plus
 * original extension, and each repeater row's command argument carries what is needed to find and
 * serve them. Each handler catches its errors and shows them in lblMessage with the error image.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using TORSADEX.HR.HRIS.WORKFLOW.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.WORKFLOW.CORE;
using TORSADEX.HR.HRIS.CORE;

using Telerik.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
	public partial class TemplateAttachReferenceEvidence : BaseClass
	{

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				// Setup runs only on the first request; the hidden fields keep the query values
				// for later postbacks.
				if (this.Page.IsPostBack) return;

				OnLoad();

				if (Request.QueryString["WFId"] != null)
					this.hWFId.Value = Request.QueryString["WFId"].ToString();

				if (Request.QueryString["TmpId"] != null)
					this.hTmpId.Value = Request.QueryString["TmpId"].ToString();

				if (Request.QueryString["SeqNo"] != null)
					this.hSeqNo.Value = Request.QueryString["SeqNo"].ToString();

				if (Request.QueryString["EmpId"] != null)
					this.hEmpId.Value = Request.QueryString["EmpId"].ToString();

				// A missing Mode, or any value other than Attach or View, leaves only the hidden
				// fields filled and binds no list.
				if (Request.QueryString["Mode"] != null)
				{
					if (Request.QueryString["Mode"].ToString() == "Attach")
						BindAllAttachment();
					else if (Request.QueryString["Mode"].ToString() == "View")
						ViewMode();
				}
			}
			catch (Exception ex)
			{
				this.imgerror.Visible = true;
				this.imgsuccess.Visible = false;

				string exMessage = Utilities.GetExceptionMessage(ex.Message);
				// Falls back to the raw exception text when no mapped message is returned.
				if (exMessage != null)
					Utilities.SetMessage(this.lblMessage, exMessage, MessageType.Error);
				else
					Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
			}

		}

		protected void rptEvidence_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			try
			{
				if (e.CommandName == "Open")
				{
					// The argument is four comma-separated parts in a fixed order: GUID, display
					// name, content type and extension. For example,
					// "abc,report.pdf,application/pdf,.pdf" serves
					// ~/Ess/Documents/TemplateDoc/abc.pdf as report.pdf.
					string[] obj = e.CommandArgument.ToString().Split(',');
					string guid = obj[0].ToString();
					string fileName = obj[1].ToString();
					string fileType = obj[2].ToString();
					string ext = obj[3].ToString();

					if (System.IO.File.Exists(Server.MapPath("~/Ess/Documents/TemplateDoc/" + guid + ext)))
					{
						byte[] bytes = StreamFile(Server.MapPath("~/Ess/Documents/TemplateDoc/" + guid + ext));

						Response.Buffer = true;

						// Sends the stored content type and forces a download under the original
						// name, with caching disabled.
						Response.Charset = "";

						Response.Cache.SetCacheability(HttpCacheability.NoCache);

						Response.ContentType = fileType;

						Response.AddHeader("content-disposition", "attachment;filename=" + fileName);

						Response.BinaryWrite(bytes);
						Response.Flush();

						// Ends the response so no page markup follows the file bytes.
						Response.End();
					}
					else
						throw new Exception("This file is not exist.");
				}
				else if (e.CommandName == "Remove")
				{
					IBLTemplateEvidence imp = WFBLFactory.GetTemplateEvidence();
					TemplateEvidencecsSchema obj = new TemplateEvidencecsSchema();
					IEnvelope env = new Envelope();

					string[] strAry = e.CommandArgument.ToString().Split(',');
					string guid = strAry[0].ToString();
					string fileName = strAry[1].ToString();
					string fileType = strAry[2].ToString();
					string ext = strAry[3].ToString();
					int rowAff = 0;

					// An empty GUID skips both the file delete and the record removal.
					if (!string.IsNullOrEmpty(guid))
					{
						//delete file and record
						if (System.IO.File.Exists(Server.MapPath("~/Ess/Documents/TemplateDoc/" + guid + ext)))
							System.IO.File.Delete(Server.MapPath("~/Ess/Documents/TemplateDoc/" + guid + ext));

						obj.EvidenceID = guid;
						// A non-numeric SeqNo makes Convert.ToInt32 throw, and the catch below
						// reports it.
						obj.SequenceNo = Convert.ToInt32(this.hSeqNo.Value);
						obj.TemplateId = this.hTmpId.Value;
						obj.EmployeeID = this.hEmpId.Value;

						env.SetMaster(obj);
						rowAff = imp.Remove(env);

						// The success message appears only when exactly one row was removed, but
						// the list is rebound either way.
						if (rowAff == 1)
						{
							this.imgsuccess.Visible = true;
							this.imgerror.Visible = false;
							Utilities.SetMessage(this.lblMessage, "Document Detached Successfully", MessageType.Success);
						}

						//Refresh data
						BindAllAttachment();
					}
				}
			}
			catch (Exception ex)
			{
				this.imgerror.Visible = true;
				this.imgsuccess.Visible = false;

				string exMessage = Utilities.GetExceptionMessage(ex.Message);
				if (exMessage != null)
					Utilities.SetMessage(this.lblMessage, exMessage, MessageType.Error);
				else
					Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
			}
		}

		protected void btnAttach_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears any earlier message so it does not linger next to this attempt's result.
				this.imgsuccess.Visible = false;
				this.imgerror.Visible = false;
				Utilities.SetMessage(this.lblMessage, "", MessageType.Success);

				AttachDoc();

				//Clear Text Box
				this.txtDescription.Text = string.Empty;
			}
			catch (Exception ex)
			{
				this.imgerror.Visible = true;
				this.imgsuccess.Visible = false;

				// Unlike the other handlers, this shows the raw exception text without mapping.
				Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
			}
		}
		#region [Private Method]
		private void OnLoad()
		{
			this.contenttitle.InnerText = "Attach Evidences";
			this.contentcolumnModal.Visible = true;

			Utilities.SetMessage(this.lblMessage, "", MessageType.Success);
		}
		private void AttachDoc()
		{
			string ext = string.Empty;
			string fileType = string.Empty;
			string uuid = string.Empty;

			int rowAff = 0;
			if (this.fuDoc.PostedFile.FileName != "")
			{
				int length = this.fuDoc.PostedFile.ContentLength;
				ext = System.IO.Path.GetExtension(this.fuDoc.PostedFile.FileName);
				fileType = this.fuDoc.PostedFile.ContentType;

				byte[] bits = new byte[length];

				#region [File size validation]
				// The limit is 5 × 1024 × 1024 bytes, and the check also rejects an empty upload.
				if (bits.Length > 5242880 || bits.Length <= 0)
					throw new Exception("Can not upload file because file size is greater than 5MB");
				#endregion

				#region [Upload document to folder]
				// The comparison is case-sensitive, so ".PDF" fails this list and is rejected.
				if (ext == ".doc" || ext == ".docx" || ext == ".xls" || ext == ".xlsx" || ext == ".pdf" || ext == ".txt" ||
					ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".tiff" || ext == ".png" || ext == ".msg" || ext == ".eml")
				{
					//Generate GUID
					uuid = Guid.NewGuid().ToString();

					IBLTemplateEvidence imp = WFBLFactory.GetTemplateEvidence();
					IEnvelope env = new Envelope();
					TemplateEvidencecsSchema schema = new TemplateEvidencecsSchema();

					schema.WorkFlowId = this.hWFId.Value;
					schema.SequenceNo = Convert.ToInt32(this.hSeqNo.Value);
					schema.EmployeeID = this.hEmpId.Value;
					schema.TemplateId = this.hTmpId.Value;
					schema.EvidenceID = uuid;
					schema.EvidenceName = this.fuDoc.FileName;
					schema.EvidenceType = fileType;
					schema.EvidenceExt = ext;
					schema.EvidenceDescription = this.txtDescription.Text;

					env.SetMaster(schema);
					// The record is inserted first; the file is written to disk only if exactly
					// one row was inserted.
					rowAff = imp.Insert(env);

					if (rowAff == 1)
					{
						Session["AttachEvidence"] = 2;
						// Saved under the GUID plus extension, the same path that the Open and
						// Remove commands rebuild.
						this.fuDoc.SaveAs(Server.MapPath("~/Ess/Documents/TemplateDoc/" + uuid + ext));
						BindAllAttachment();
						this.imgsuccess.Visible = true;
						this.imgerror.Visible = false;
						Utilities.SetMessage(this.lblMessage, "Evidence Attached Successfully", MessageType.Success);
					}
				}
				else
					throw new Exception("This Extension file is not allowed");
				#endregion
			}
			else
				throw new Exception("Please Select Document.");
		}

		private void BindAllAttachment()
		{
			IBLTemplateEvidence imp = WFBLFactory.GetTemplateEvidence();

			// Lists the evidence for the employee, template and sequence number held in the hidden
			// fields. The master object is cast to a DataSet, and its first table feeds the
			// repeater.
			System.Data.DataSet ds = (System.Data.DataSet)imp.GetEvidenceById(this.hEmpId.Value, this.hTmpId.Value, Convert.ToInt32(this.hSeqNo.Value)).GetMaster();

			this.rptEvidence.DataSource = ds.Tables[0];
			this.rptEvidence.DataBind();
			this.rptEvidence.Visible = true;
		}
		private void ViewMode()
		{
			this.tbMsg.Visible = true;
			// View mode hides the upload form and uses the read-only repeater instead of the
			// editable one.
			this.tbUpload.Visible = false;
			this.contenttitle.InnerText = "View Evidences";

			IBLTemplateEvidence imp = WFBLFactory.GetTemplateEvidence();

			System.Data.DataSet ds = (System.Data.DataSet)imp.GetEvidenceById(this.hEmpId.Value, this.hTmpId.Value, Convert.ToInt32(this.hSeqNo.Value)).GetMaster();

			if (ds.Tables[0].Rows.Count > 0)
			{
				this.rptViewEvidence.DataSource = ds.Tables[0];
				this.rptViewEvidence.DataBind();
				this.rptViewEvidence.Visible = true;
				this.rptEvidence.Visible = false;

				this.tbOpenEvdence.Visible = true;
			}
			else
			{
				this.imgerror.Visible = false;
				this.imgsuccess.Visible = false;
				// An empty result is reported as an informational message with neither image
				// shown.
				Utilities.SetMessage(this.lblMessage, "There is no evidences for this record.", MessageType.Success);
			}
		}

		private byte[] StreamFile(string filename)
		{
			// Reads the whole file into one array sized from the stream length, in a single Read
			// call.
			System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

			// Create a byte array of file stream length
			byte[] ImageData = new byte[fs.Length];

			//Read block of bytes from stream into the byte array
			fs.Read(ImageData, 0, System.Convert.ToInt32(fs.Length));

			//Close the File Stream
			fs.Close();
			return ImageData; //return the byte data
		}

		#endregion

	}
}
