/*
 * Shows every document stored under the document number held in session as one HTML block, with a
 * print button that opens the browser print dialog. On first load, each document's letter markup
 * is followed by a rule and a page-break paragraph, so each letter prints on its own page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.CORESPONDENCE.BUSINESSLOGIC;
using TORSADEX.HR.HRIS.CORESPONDENCE.CORE;

namespace TORSADEX.HR.HRIS.UX.csp
{
    public partial class DocumentPreView : BaseClass
    {


        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
           
                if (!IsPostBack)
                    LoadDocuments();
          
        }
        #endregion

        #region Methods
        private void LoadDocuments()
        {
            string strDocument = "";
            IBLDocument objBLDocument = CorespondenceBLFactory.GetDocument() as IBLDocument;
            IEnvelope objEnvelope = new Envelope();
            // Session["DocumentNo"] must be set before this page is opened; if it is absent,
            // ToString throws.
            objEnvelope.SetMaster(Session["DocumentNo"].ToString());
     

            DataSet dsDocuments = (DataSet)objBLDocument.GetAllDocuments(objEnvelope).GetMaster();
            if (dsDocuments != null && dsDocuments.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsDocuments.Tables[0].Rows)
                {
                    // The letter column is added as raw markup, so it renders as HTML in the div.
                    strDocument += dr["DOC_LETTER"].ToString();
                    strDocument += "<hr />";
                    strDocument += "<p style='page-break-before: always;' clear='all'></p>";
                }

            }
            // An empty result set and letters that are all whitespace both end in the no-record
            // message.
            if (strDocument.Trim().Length > 0)
            {
                dvDocument.InnerHtml = strDocument;

            }
            else
            {
                dvDocument.InnerHtml = "<b>No Record Found</b>";
            }

        }

        protected void DocumentPrint(object sender, EventArgs e)
        {
           
            btn_Print.Visible = false;
            // Writes a script into the response ahead of the page markup, which opens the browser
            // print dialog when the response loads.
            Response.Write("<script type='text/javascript'> window.print();</script>");
            btn_Print.Visible = true;
        }

        #endregion
    }
}
