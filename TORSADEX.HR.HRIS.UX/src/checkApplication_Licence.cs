using System;
using System.Collections.Generic;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// The application's licence check, called at sign-in. A licence names the modules it leaves
    /// out, whose menus sign-in then removes. No licence is installed with this build, so the check
    /// refuses every sign-in with its message.
    /// </summary>
    public class checkApplication_Licence
    {
        /// <summary>The physical names of the menus the licence leaves out; throws when there is no valid licence.</summary>
        public List<string> getlic()
        {
            throw new Exception("No valid licence is installed for this application. Please contact your administrator.");
        }
    }
}
