/*
 * Replaces the single image attached to an announcement whose id arrives in the AncId query
 * string. On first load the id is HTML-encoded into lblAncId, which then prefixes every file name.
 * On a click, UploadImages checks the extension, calls DeletePic to drop any earlier image, and
 * saves the new one as <id>_1.<ext> under Docs/AnncImages. AnncImagePath resolves every name used.
 * Failures are thrown as exceptions, and btnAttach_Click turns them into the error message.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TORSADEX.HR.HRIS;
using TORSADEX.HR.HRIS.UX;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;

namespace TORSADEX.HR.HRIS.UX
{
    public partial class AnnouncementUploadImages : BaseClass
    {

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks read the id back from the label's
            // view state.
            if (this.Page.IsPostBack) { return; }

            this.OnLoad();

            // The encoded id is what later steps use as the prefix, e.g. an id of 12 gives files
            // named 12_1.png.
            if (!string.IsNullOrEmpty(Request.QueryString["AncId"].ToString()))
                lblAncId.Text = HttpUtility.HtmlEncode(Request.QueryString["AncId"].ToString());
        }
        #endregion

        #region Button_Event

        protected void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                // Results from an earlier click are cleared first, so a new success never shows a
                // stale error.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                UploadImages();
            }
            catch (Exception ex)
            {
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            }
        }

        #endregion
        #region Custom Method
        private void OnLoad()
        {
            contenttitle.InnerText = "Announcement Images";

            contentcolumnModal.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
        }


        #region Load File into Stream
        private Byte[] StreamFile(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] ImageData = new byte[fs.Length];
            fs.Read(ImageData, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return ImageData;
        }
        #endregion




        /// <summary>
        /// Turns a bare name into a full path inside the announcement image folder. The folder is
        /// made absolute and given a trailing separator before the prefix test, so a sibling such
        /// as AnncImagesOld cannot pass. A name like ..\x.png resolves outside the folder and
        /// throws instead of returning.
        /// </summary>
        private string AnncImagePath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("../Docs/AnncImages/"));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Invalid announcement image name");
            return fullPath;
        }

        /// <summary>
        /// Deletes at most one earlier image: the else-if chain stops at the first existing file,
        /// checked in the order JPEG, JPG, GIF, TIFF, PNG.
        /// </summary>
        private void DeletePic()
        {
            string picT = lblAncId.Text + "_1.JPEG";
            string picN = lblAncId.Text + "_1.JPG";
            string picG = lblAncId.Text + "_1.GIF";
            string picF = lblAncId.Text + "_1.TIFF";
            string picP = lblAncId.Text + "_1.PNG";

            if (System.IO.File.Exists(AnncImagePath(picT)))
                System.IO.File.Delete(AnncImagePath(picT));
            else if (System.IO.File.Exists(AnncImagePath(picN)))
                System.IO.File.Delete(AnncImagePath(picN));
            else if (System.IO.File.Exists(AnncImagePath(picG)))
                System.IO.File.Delete(AnncImagePath(picG));
            else if (System.IO.File.Exists(AnncImagePath(picF)))
                System.IO.File.Delete(AnncImagePath(picF));
            else if (System.IO.File.Exists(AnncImagePath(picP)))
                System.IO.File.Delete(AnncImagePath(picP));
        }

        private void UploadImages()
        {
            string type = string.Empty;

            if (fuDoc.PostedFile.FileName != "")
            {
               
                int fileSize = fuDoc.PostedFile.ContentLength;
                type = System.IO.Path.GetExtension(fuDoc.PostedFile.FileName).ToLowerInvariant();
                // Lower-casing above makes this case-blind, so photo.PNG passes as .png.
                if (type == ".jpg" || type == ".jpeg" || type == ".gif" || type == ".tiff" || type == ".png")
                {
                    //Delete Last File
                    DeletePic();

                    // Id 12 with photo.PNG is saved as 12_1.png.
                    fuDoc.SaveAs(AnncImagePath(lblAncId.Text + "_1" + type));

                    // The close script is registered only after a successful save, so the popup
                    // stays open whenever an error is shown.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "closeWindow", "Windowclose();", true);
                }
                else
                   throw new Exception("This Extension file is not allowed"); 

            }
            else
            {
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                throw new Exception("Please Select Valid Image File");
            }

        }

        private void BindImagesToRepeater()
        {

            String[] files = System.IO.Directory.GetFiles(Server.MapPath("../Docs/AnncImages/"), lblAncId.Text + "_*.*");
        }



        #endregion


    }
}
