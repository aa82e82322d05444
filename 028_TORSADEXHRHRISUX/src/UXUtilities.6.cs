using System.Collections.Generic;
using System.Web.UI.WebControls;
namespace TORSADEX.HR.HRIS.UX
{
    public static partial class UXUtilities
    {
        /// <summary>The screens pass their buttons one by one (SaveChanges, Delete): same as the array forms.</summary>
        public static void Refresh(params IButtonControl[] buttons)
        {
            List<Button> btns = new List<Button>();
            List<LinkButton> lnks = new List<LinkButton>();
            foreach (IButtonControl b in buttons)
                if (b is Button) btns.Add((Button)b);
                else if (b is LinkButton) lnks.Add((LinkButton)b);
            Refresh(btns.ToArray(), lnks.ToArray());
        }
    }
}
