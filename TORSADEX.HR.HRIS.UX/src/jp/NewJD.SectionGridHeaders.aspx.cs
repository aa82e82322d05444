/*
 * Fills in the header labels of job description sections 2 to 5 and checks section detail input,
 * as part of the NewJD page. Each SetgvJDSectionNHeader method looks up a section row by sort
 * order and copies its title and two column titles into labels. It then passes the sort order, the
 * grid and the JD id text from lblJDID to FillGrid. Next it reads the JDSECTION_SHOWSECCOL flag,
 * stores its text in that section's SectionGridNCol2 label and uses it to decide whether the
 * second description column shows. If no row matches, the method hides the section's container
 * div. validateSectionDetail uses a flag label of the same kind to decide which description fields
 * must be filled in.
 */
#region Using

using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.PROFILE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.PROFILE.CORE;
using Telerik.Web.UI;

#endregion Using

namespace TORSADEX.HR.HRIS.UX.jp
{
    public partial class NewJD : BaseClass
    {
        #region Declaration

        /// <summary>
        /// Read from appSettings when the page object is built; this is null if the
        /// DropDownSortingOrder key is absent.
        /// </summary>
        private string _ddlSortOrder = ConfigurationManager.AppSettings["DropDownSortingOrder"];

        test t = new test();
        public class test
           {
               public test()
               { }
               public void showmsg()
               { }
           }

        /// <summary>
        /// Application root virtual path from VirtualPathUtility.ToAbsolute("~"), for example "/"
        /// at a site root or "/app" under a virtual directory.
        /// </summary>
        private string root = VirtualPathUtility.ToAbsolute("~");

        /// <summary>
        /// Created in code, so this label shows only if something adds it to the page's control
        /// tree.
        /// </summary>
        Label lblMsg = new Label();

        #endregion Declaration

        #region JD SECTION2

        /// <summary>
        /// The sort order chooses which section row supplies the titles, and the labels, grid and
        /// div passed in get the results. The column that gets hidden is always gvJDSection2's, not
        /// the gv argument's.
        /// </summary>
        private void SetgvJDSection2Header(int sortorder, Label label1, Label label2, Label label3, RadGrid gv, HtmlGenericControl divjdSection)
        {

            IBLJDSection _jdSection = ProfileBLFactory.GetJDSection();
            IEnvelope _theEnvelope = new Envelope();
            // Only the first table and its first row are read, so if several sections share a sort
            // order, the first one returned wins.
            DataSet dsJDSection = (DataSet)_jdSection.GetJDSectionIDBySorOrder(sortorder).GetMaster();

            // An empty result means no section exists for this sort order, so the else branch
            // hides the whole block.
            if (dsJDSection.Tables[0].Rows.Count > 0)
            {
                label1.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_TITLE"].ToString();
                label2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN1TITLE"].ToString();
                label3.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN2TITLE"].ToString();
                FillGrid(sortorder, gv, lblJDID.Text);
                // The null test does not catch a database NULL, because DBNull is not null.
                // DBNull.ToString() gives an empty string, so the second test is what skips NULL
                // values.
                if (dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"] != null && dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString() != string.Empty)
                {
                    // A non-numeric value such as "Y" makes Convert.ToInt32 throw a
                    // FormatException here.
                    int chkcol = Convert.ToInt32(dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"]);

                    // The raw flag text, for example "0" or "1", is kept on the page in this
                    // label. validateSectionDetail compares a label of this kind with "0".
                    SectionGrid2Col2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString();
                    if (chkcol == 1)
                    {
                        // Index 3 is the fourth column in the grid's column collection. A flag of
                        // 1 hides it, and 0 or any other number leaves it visible.
                        GridColumn hideseccolumn = gvJDSection2.Columns[3];
                        hideseccolumn.Visible = false;
                        label3.Visible = false;
                        
                    }
                }
              
            }
            else
            {
                // Hiding the div removes the section's labels and grid from the rendered output
                // together.
                divjdSection.Visible = false;
            }
        }

        #endregion JD SECTION2

        #region JD SECTION3

        /// <summary>
        /// Works like the section 2 method, but with SectionGrid3Col2 and gvJDSection3. When the
        /// column is hidden, it clears label3's text instead of hiding label3.
        /// </summary>
        private void SetgvJDSection3Header(int sortorder, Label label1, Label label2, Label label3, RadGrid gv, HtmlGenericControl divjdSection)
        {

            IBLJDSection _jdSection = ProfileBLFactory.GetJDSection();
            IEnvelope _theEnvelope = new Envelope();
            DataSet dsJDSection = (DataSet)_jdSection.GetJDSectionIDBySorOrder(sortorder).GetMaster();

            if (dsJDSection.Tables[0].Rows.Count > 0)
            {
                label1.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_TITLE"].ToString();
                label2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN1TITLE"].ToString();
                label3.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN2TITLE"].ToString();
                FillGrid(sortorder, gv, lblJDID.Text);
                if (dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"] != null && dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString() != string.Empty)
                {
                    int chkcol = Convert.ToInt32(dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"]);

                    SectionGrid3Col2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString();
                    if ( chkcol == 1)
                    {
                        GridColumn hideseccolumn = gvJDSection3.Columns[3];
                        hideseccolumn.Visible = false;
                        // The label stays visible but renders with no text.
                        label3.Text = string.Empty;
                    }
                }

            }
            else
            {
                divjdSection.Visible = false;
            }
        }

        #endregion JD SECTION3

        #region JD SECTION4

        /// <summary>
        /// Same steps for section 4, using SectionGrid4Col2 and gvJDSection4.
        /// </summary>
        private void SetgvJDSection4Header(int sortorder, Label label1, Label label2, Label label3, RadGrid gv, HtmlGenericControl divjdSection)
        {

            IBLJDSection _jdSection = ProfileBLFactory.GetJDSection();
            IEnvelope _theEnvelope = new Envelope();
            DataSet dsJDSection = (DataSet)_jdSection.GetJDSectionIDBySorOrder(sortorder).GetMaster();

            if (dsJDSection.Tables[0].Rows.Count > 0)
            {
                label1.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_TITLE"].ToString();
                label2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN1TITLE"].ToString();
                label3.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN2TITLE"].ToString();
                FillGrid(sortorder, gv, lblJDID.Text);
                if (dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"] != null && dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString() != string.Empty)
                {
                    int chkcol = Convert.ToInt32(dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"]);

                    SectionGrid4Col2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString();
                    if ( chkcol == 1)
                    {
                        GridColumn hideseccolumn = gvJDSection4.Columns[3];
                        hideseccolumn.Visible = false;
                        label3.Text = string.Empty;
                    }
                }
            }
            else
            {
                divjdSection.Visible = false;
            }
        }

        #endregion JD SECTION4

        #region JD SECTION5

        /// <summary>
        /// Same steps for section 5, using SectionGrid5Col2 and gvJDSection5.
        /// </summary>
        private void SetgvJDSection5Header(int sortorder, Label label1, Label label2, Label label3, RadGrid gv, HtmlGenericControl divjdSection)
        {

            IBLJDSection _jdSection = ProfileBLFactory.GetJDSection();
            IEnvelope _theEnvelope = new Envelope();
            DataSet dsJDSection = (DataSet)_jdSection.GetJDSectionIDBySorOrder(sortorder).GetMaster();

            if (dsJDSection.Tables[0].Rows.Count > 0)
            {
                label1.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_TITLE"].ToString();
                label2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN1TITLE"].ToString();
                label3.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_COLUMN2TITLE"].ToString();
                FillGrid(sortorder, gv, lblJDID.Text);
                if (dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"] != null && dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString() != string.Empty)
                {
                    int chkcol = Convert.ToInt32(dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"]);

                    SectionGrid5Col2.Text = dsJDSection.Tables[0].Rows[0]["JDSECTION_SHOWSECCOL"].ToString();
                    if ( chkcol == 1)
                    {
                        GridColumn hideseccolumn = gvJDSection5.Columns[3];
                        hideseccolumn.Visible = false;
                        label3.Text = string.Empty;
                    }
                }
            }
            else
            {
                divjdSection.Visible = false;
            }
        }

        #endregion JD SECTION5

        /// <summary>
        /// Throws an Exception whose message starts with a space and names the empty field by the
        /// column title in label2 or label3. Description1 is required in every case, and
        /// Description2 is required only when the flag label reads exactly "0".
        /// </summary>
        private void validateSectionDetail(JDSectionDetailSchema _schema, Label label2, Label label3, Label SectionGrid1Col2)
        {
            // "0" means the second column is shown. Example: with the flag "0", Description1 "a"
            // and Description2 null, the check below throws " <label3 text> cannot be empty".
            if (SectionGrid1Col2.Text == "0")
            {
                if (_schema.JDSectionDetailDescription1 == "" || _schema.JDSectionDetailDescription1 == null)
                {
                    throw new Exception(" " + label2.Text + " cannot be empty");
                }

                if (_schema.JDSectionDetailDescription2 == "" || _schema.JDSectionDetailDescription2 == null)
                {
                    throw new Exception(" " + label3.Text + " cannot be empty");
                }
            }
            // When the flag is not "0", for example "1" or empty, only Description1 is checked.
            // When it is "0", this check repeats the one above.
            if (_schema.JDSectionDetailDescription1 == "" || _schema.JDSectionDetailDescription1 == null)
            {
                throw new Exception(" " + label2.Text + " cannot be empty");
            }
        }
    }
}
