/*
 * Lets the user add text boxes to Panel1, one per btnCreate click, keeping the count in session
 * state under "noCon" and rebuilding that many boxes in Page_Init on every postback. Boxes
 * recreated that early, with the same IDs, can receive their posted values. A first, non-postback
 * load resets the count to zero.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX.Ess
{
    public partial class AddEmail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
      
        protected int NumberOfControls
        {
            get
            {
                // A missing session entry converts to 0. The value is stored as a string and
                // parsed back here.
                return Convert.ToInt32(Session["noCon"]);
            }
            set
            {
                Session["noCon"] = value.ToString();
            }
        }
      
        
        private void Page_Init(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
                NumberOfControls = 0;
            else
                createControls();
        }


        protected void btnCreate_Click(object sender, EventArgs e)
        {
            TextBox t = new TextBox();
            // The ID must follow createControls' "txtData" plus index pattern, so the rebuilt box
            // keeps it. With a count of 2, this adds txtData2 and the count becomes 3.
            t.ID = "txtData" + NumberOfControls;
            Panel1.Controls.Add(t);
            NumberOfControls++;
        }

        protected void Submit_Click(object sender, EventArgs e)
        {
            int cons = NumberOfControls;
            for (int i = 0; i < cons; i++)
            {
                TextBox t = (TextBox)Panel1.FindControl("txtData" + i.ToString());
            }
        }

       //this function will persist the controls on the page
        private void createControls()
        {
            int cons = NumberOfControls;
            for (int i = 0; i < cons; i++)
            {
                TextBox t = new TextBox();
                t.ID = "txtData" + i.ToString();
                Panel1.Controls.Add(t);
            }
        }
    }
}
