/*
 * Exposes an integer property whose setter stores each assigned value in view state under the key
 * "abc".
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORSADEX.HR.HRIS.UX
{
    public class test : BaseClass
    {
        public int MyProperty
        {
            get
            {
                return 0;
            }
            set {
                this.ViewState["abc"] = value;
            }
        }
    }
}
