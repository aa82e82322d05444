/*
 * A modal page that replaces an employee's picture. The first load copies ScreenName and EmpId
 * from the query string into hidden fields, so they survive the upload postback. On upload, the
 * file extension is checked against an allow-list and one existing image for the employee is
 * deleted. The new file is saved as <EmpId><EXT> under ~/Ess/EmpImages, and its bytes are written
 * to the database, with a second write to EmpInfo when hospital integration is on. Scripts are
 * then registered to refresh the parent window and close this one. Each failure is raised as an
 * exception that btnUpload_Click turns into an error message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.ESS.CORE;
using TORSADEX.HR.HRIS.CORE;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace TORSADEX.HR.HRIS.UX
{
    public class UploadPicture : BaseClass
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl contentcolumnModal;
        protected HtmlGenericControl contenttitle;
        protected Label Label1;
        protected HtmlInputHidden HScreenName;
        protected HtmlInputHidden EmpId;
        protected Label lblUploader;
        protected FileUpload fuDoc;
        protected Button btnUpload;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;
            // Both query keys must be present. A missing key yields null, and calling ToString on
            // it throws before the IsNullOrEmpty test runs.
            if (!string.IsNullOrEmpty(Request.QueryString["ScreenName"].ToString()))
                HScreenName.Value = Request.QueryString["ScreenName"].ToString();
            if (!string.IsNullOrEmpty(Request.QueryString["EmpId"].ToString()))
                EmpId.Value = Request.QueryString["EmpId"].ToString();


            OnLoad();

        }

        /// <summary>
        /// Validation failures inside UploadPic are thrown as exceptions too, so their text, such
        /// as "This Extension file is not allowed", reaches lblMessage through this catch.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                UploadPic();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        private void OnLoad()
        {

            contenttitle.InnerText = "Upload Picture";
            contentcolumnModal.Visible = true;
            TORSADEX.HR.HRIS.CORE.Utilities.SetMessage(lblMessage, "", MessageType.Information);

        }

        /// <summary>
        /// Checks extensions in the order JPEG, JPG, GIF, TIFF, PNG and deletes only the first file
        /// found. If both 42.JPG and 42.PNG existed, one call would remove just 42.JPG.
        /// </summary>
        private void DeletePic()
        {
            string jpeg = EmpId.Value + ".JPEG";
            string jpg = EmpId.Value + ".JPG";
            string gif = EmpId.Value + ".GIF";
            string tiff = EmpId.Value + ".TIFF";
            string png = EmpId.Value + ".PNG";

            if (File.Exists(EmpImagePath(jpeg)))
                File.Delete(EmpImagePath(jpeg));
            else if (File.Exists(EmpImagePath(jpg)))
                File.Delete(EmpImagePath(jpg));
            else if (File.Exists(EmpImagePath(gif)))
                File.Delete(EmpImagePath(gif));
            else if (File.Exists(EmpImagePath(tiff)))
                File.Delete(EmpImagePath(tiff));
            else if (File.Exists(EmpImagePath(png)))
                File.Delete(EmpImagePath(png));
        }

        /// <summary>
        /// Appending the separator makes the prefix test require a path inside the folder, so a
        /// sibling folder whose name merely starts the same way does not match. A name that
        /// resolves outside the folder, such as "..\x.JPG", throws. So does an empty name, because
        /// its full path equals baseDir in length.
        /// </summary>
        private string EmpImagePath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath(@"~/Ess/EmpImages/"));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || fullPath.Length == baseDir.Length)
                throw new System.Exception("Invalid Employee Id");
            return fullPath;
        }

        /// <summary>
        /// Extensions are compared in lower case, so "photo.Png" passes, and the file is saved in
        /// upper case, as 42.PNG for employee 42, which matches the names DeletePic searches for.
        /// When EmpId is empty, nothing is saved and no message is set.
        /// </summary>
        private void UploadPic()
        {

            string fileExtension = string.Empty;
            if (fuDoc.PostedFile.FileName != "")
            {
                string fileName = Path.GetFileName(fuDoc.PostedFile.FileName);
                string contentType = fuDoc.PostedFile.ContentType;
                int fileSize = fuDoc.PostedFile.ContentLength;
                // A missing extension becomes an empty string, which then fails the allow-list and
                // throws.
                fileExtension = (Path.GetExtension(fuDoc.PostedFile.FileName) ?? string.Empty).ToLowerInvariant();


                if (fileExtension == ".jpg" || fileExtension == ".jpeg" || fileExtension == ".gif" || fileExtension == ".tiff" || fileExtension == ".png")
                {
                    if (!string.IsNullOrEmpty(EmpId.Value))
                    {
                        // The old image is deleted before the save, so a new file with a different
                        // extension does not leave the previous one behind.
                        DeletePic();
                        fuDoc.SaveAs(EmpImagePath(EmpId.Value + fileExtension.ToUpperInvariant()));

                        using (Stream fs = fuDoc.PostedFile.InputStream)
                        {
                            using (System.IO.BinaryReader br = new System.IO.BinaryReader(fs))
                            {
                                // Reads the whole posted stream, fs.Length bytes, for the database
                                // row.
                                byte[] bytes = br.ReadBytes((Int32)fs.Length);

                                ESS.CORE.BindImageDBSchema schema = new ESS.CORE.BindImageDBSchema();
                                schema.ei_semployee = EmpId.Value;
                                schema.ei_bimage = bytes;
                                IEnvelope env = new Envelope();
                                env.SetMaster(schema);
                                TORSADEX.HR.HRIS.ESS.CORE.IBLSaveDB objBL = TORSADEX.HR.HRIS.ESS.BUSINESSLOGIC.EssBLFactory.GetsaveDb();
                                
                                // The EmpInfo copy is written only when edit reports 1 and
                                // CheckIfHospitalIntregrate returns true.
                                if ((int)objBL.edit(env).GetMaster() == 1)
                                {
                                    IBLEmployee objBLL = SetupBLFactory.GetEmployee();
                                    if (objBLL.CheckIfHospitalIntregrate())
                                    {
                                        objBL.editImgInEmpInfo(env);    // update in EmpInfo table for hospital staging data 
                                    }
                                }
                            }
                        }
                        fuDoc.Dispose();
                        // Both scripts are registered only after the save and database writes
                        // complete without an exception; an exception skips them, so the window
                        // stays open showing the error.
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "RefreshParentWindow", "RefershParentWindow();", true);
                        ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "closeWindow", "Windowclose();", true);
                    }
                }
                else
                    throw new System.Exception("This Extension file is not allowed");
            }
            else
            {
                // An empty file name shows the error image, and the exception below carries the
                // message to the catch in btnUpload_Click.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                throw new System.Exception("Please Select Valid Image File");
            }
        }
    }
}
