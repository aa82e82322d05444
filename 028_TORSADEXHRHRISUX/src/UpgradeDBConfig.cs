using System.Configuration;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
public static class UpgradeDBConfig
{
    /// <summary>
    /// Writes the dashboard section switches into the application's web.config, where "1" shows a
    /// section and "0" hides it.
    /// </summary>
    public static void UpgradeWebConfigValues()
    {
        // The configuration is opened at the current request's application path, so this needs a
        // live HTTP request.
        System.Configuration.Configuration rootWebConfig = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(System.Web.HttpContext.Current.Request.ApplicationPath);

        // Settings.Add on a key that already exists appends a comma-separated value rather than
        // replacing it, so running this twice changes the stored values.
        rootWebConfig.AppSettings.Settings.Add("divRecruitment", "0");
        rootWebConfig.AppSettings.Settings.Add("divAttendence", "1");
        rootWebConfig.AppSettings.Settings.Add("divTraining", "1");
        rootWebConfig.AppSettings.Settings.Add("divEnrollment", "1");
        rootWebConfig.AppSettings.Settings.Add("divUpcommingCourse", "0");
        rootWebConfig.AppSettings.Settings.Add("divWorkspace", "1");
        rootWebConfig.AppSettings.Settings.Add("divCorresponding", "0");
        rootWebConfig.AppSettings.Settings.Add("divAppraisal", "0");
        rootWebConfig.AppSettings.Settings.Add("divGeneral", "1");
        rootWebConfig.AppSettings.Settings.Add("divBirthDay", "1");
        rootWebConfig.AppSettings.Settings.Add("divAnnouncement", "1");
        rootWebConfig.AppSettings.Settings.Add("selfManagerService", "0");

        // Saving web.config normally restarts the application domain.
        rootWebConfig.Save();
        rootWebConfig.Save();
    }
}
