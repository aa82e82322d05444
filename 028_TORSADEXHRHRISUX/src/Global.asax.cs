namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>The web application; its Module numbers are the M query value of the menu links.</summary>
    public class Global : System.Web.HttpApplication
    {
        public static class Module
        {
            public const int JP = 0, REC = 1, PM = 2, TND = 3, CSP = 4, PERS = 5, WF = 6, ESS = 7, Atten = 8, REIM = 9, Disciplinary = 10;
        }
    }
}
