/*
 * Adds default appSettings entries to the application's web.config when they are missing, then
 * saves the file. Each key goes through SetAppSetting, so existing values are never overwritten.
 */
using System.Configuration;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
public static class UpgradeDBConfig
{
    /// <summary>
    /// Needs a live HTTP request, because the configuration path comes from
    /// HttpContext.Current.Request.ApplicationPath. Saving web.config makes ASP.NET restart the
    /// application.
    /// </summary>
    public static void UpgradeWebConfigValues()
    {
        System.Configuration.Configuration rootWebConfig = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(System.Web.HttpContext.Current.Request.ApplicationPath);

        // Settings.Add on a key that already exists appends a comma-separated value rather than
        // replacing it, so a key already there keeps its value and only missing keys are added.
        SetAppSetting(rootWebConfig, "divRecruitment", "0");
        SetAppSetting(rootWebConfig, "divAttendence", "1");
        SetAppSetting(rootWebConfig, "divTraining", "1");
        SetAppSetting(rootWebConfig, "divEnrollment", "1");
        SetAppSetting(rootWebConfig, "divUpcommingCourse", "0");
        SetAppSetting(rootWebConfig, "divWorkspace", "1");
        SetAppSetting(rootWebConfig, "divCorresponding", "0");
        SetAppSetting(rootWebConfig, "divAppraisal", "0");
        SetAppSetting(rootWebConfig, "divGeneral", "1");
        SetAppSetting(rootWebConfig, "divBirthDay", "1");
        SetAppSetting(rootWebConfig, "divAnnouncement", "1");
        SetAppSetting(rootWebConfig, "selfManagerService", "0");

        rootWebConfig.Save();
        rootWebConfig.Save();
    }

    /// <summary>
    /// The indexer returns null for an absent key, so only missing keys are added and existing ones
    /// keep their value.
    /// </summary>
    private static void SetAppSetting(System.Configuration.Configuration config, string key, string value)
    {
        if (config.AppSettings.Settings[key] == null)
            config.AppSettings.Settings.Add(key, value);
    }
}
