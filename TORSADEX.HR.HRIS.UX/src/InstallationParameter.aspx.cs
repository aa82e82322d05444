/*
 * Shows and saves the code-generation settings (code length, prefix, auto-code flag) for a setup
 * table picked from a dropdown. On first load the dropdown is filled from the
 * installation-parameter business object, with a placeholder at index 0. Picking a table loads its
 * stored row into the form and keeps the row ID in a hidden field, and that field decides whether
 * a save edits or inserts. A save that returns without throwing then asks the business layer
 * whether to set AutoCodeConfigured to "1" in web.config. Exceptions from that path appear in
 * lblMessage with the error image.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace TORSADEX.HR.HRIS.UX
{
    using TORSADEX.HR.HRIS.CORE;
    using TORSADEX.HR.HRIS.SETUP.CORE;
    using TORSADEX.HR.HRIS.SETUP.BUSINESSLOGIC;
    public partial class InstallationParameter : System.Web.UI.Page
    {
        private String root = System.Web.VirtualPathUtility.ToAbsolute("~");		
		protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the rebind, because clearing and rebinding ddlTableName would reset
            // its selection before the event handlers read it.
            if (Page.IsPostBack)
                return;

            OnLoad();
            GetSetupTables();
            
        }

        protected void btnSaveParameter_Click(object sender, EventArgs e)
        {
            try
            {
                SaveInstallationparamter();
                GetTotalInstalledParameter();
            }
            catch (Exception exc)
            {
                // GetExceptionMessage can return null, and then the raw exception text is shown
                // instead.
                string errorMessage = Utilities.GetExceptionMessage(exc.Message);
                if (errorMessage != null)
                    Utilities.SetMessage(lblMessage, errorMessage, MessageType.Error);
                else
                    Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);

                // Swaps the status images so any success image left over from an earlier save is
                // hidden.
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        protected void ddlTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "Please Select" placeholder, so choosing it clears the form rather
            // than looking it up.
            if (ddlTableName.SelectedIndex > 0)
            {
                TORSADEX.HR.HRIS.CORE.IBLOperations _BLInstallParam = SetupBLFactory.GetInstallationParameter();
                InstallationParameterSchema _schemaInstallParam = new InstallationParameterSchema();
                TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();

                // The selected value is the bound TABLENAME, which GetByID takes as its lookup
                // key.
                envelope.SetMaster(ddlTableName.SelectedValue);
                DataSet ds = (DataSet)_BLInstallParam.GetByID(envelope).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Keeping the ID makes the next save an Edit of this row instead of an Insert.
                    hInstallParamID.Value = ds.Tables[0].Rows[0]["ID"].ToString();
                    ddlCodeLength.SelectedValue = ds.Tables[0].Rows[0]["LENGTH"].ToString();
                    txtPrefix.Text = ds.Tables[0].Rows[0]["PREFIX"].ToString();

                    // Only the text "1" checks the box, and any other stored value unchecks it,
                    // which matches the 1/0 written by the save.
                    if (ds.Tables[0].Rows[0]["AUTOTAG"].ToString() == "1")
                        chkAutoCode.Checked = true;
                    else
                        chkAutoCode.Checked = false;
                }
                else
                {
                    // A table with no stored row clears the ID too, so saving it inserts a new
                    // record.
                    ClearFields();
                }
            }
            else
            {
                ClearFields();
            }

        }
        #region<UserDefinedFunctions>
        private void OnLoad()
        {
            contenttitle.InnerText = "Installation Parameter";
            contentcolumnModal.Visible = true;
        }

        private void GetSetupTables()
        {
            ddlTableName.Items.Clear();

            IBLInstallationParameter _BLinstalltParam = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            DataSet ds = (DataSet)_BLinstalltParam.GetAllSetupTablesNames().GetMaster();
            ddlTableName.DataSource = ds.Tables[0];
            ddlTableName.DataTextField = "TABLEDESCRIPTION";
            ddlTableName.DataValueField = "TABLENAME";
            ddlTableName.DataBind();
            // The placeholder is inserted after DataBind so it stays at index 0, which the
            // SelectedIndex > 0 checks rely on.
            ddlTableName.Items.Insert(0, new ListItem("Please Select", "Please Select"));
        }

        private void SaveInstallationparamter()
        {
            TORSADEX.HR.HRIS.CORE.IBLOperations _BLInstallParam = SetupBLFactory.GetInstallationParameter();
            InstallationParameterSchema _schemaInstallParam = new InstallationParameterSchema();
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            int result = 0;

            // With the placeholder selected, the table name stays at the schema's default value.
            if (ddlTableName.SelectedIndex > 0)
                _schemaInstallParam.InstallationParameterTableName = ddlTableName.SelectedValue;

            // For example, a selected value "5" becomes length 5; a non-numeric value would throw,
            // and btnSaveParameter_Click would show that error.
            if (ddlCodeLength.SelectedIndex > 0)
                _schemaInstallParam.InstallationParameterLength = Convert.ToInt32(ddlCodeLength.SelectedValue);

            _schemaInstallParam.InstallationParameterPrefix = txtPrefix.Text;

            if (chkAutoCode.Checked)
                _schemaInstallParam.InstallationParameterAutoTag = 1;
            else
                _schemaInstallParam.InstallationParameterAutoTag = 0;

            envelope.SetMaster(_schemaInstallParam);

            // Duplicate prefixes are checked before the save, so a thrown exception stops the edit
            // or insert and btnSaveParameter_Click shows its message as a failure. The check takes
            // only the prefix, so it is skipped when an existing record keeps its own stored prefix.
            if (hInstallParamID.Value == String.Empty || txtPrefix.Text != GetStoredPrefix())
                CheckDuplicatePrefix(txtPrefix.Text);

            // An empty hidden field means no stored row was loaded for the selected table, so the
            // record is inserted.
            if (hInstallParamID.Value != String.Empty)
            {
                _schemaInstallParam.InstallationParameterID = hInstallParamID.Value;
                result = _BLInstallParam.Edit(envelope);
            }
            else
                result = _BLInstallParam.Insert(envelope);

            // Only a result of 1 counts as success; any other value leaves the form and message as
            // they were.
            if (result == 1)
            {
                // Clearing empties the hidden ID but leaves the table selected, so saving again
                // without reselecting inserts.
                ClearFields();
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                Utilities.SetMessage(lblMessage, "Record Saved Successfully.", MessageType.Success);
            }
        }

        /// <summary>
        /// Repeats the lookup done on table selection. It returns null when no row exists, and null
        /// never equals the prefix text, so the duplicate check then runs.
        /// </summary>
        private string GetStoredPrefix()
        {
            TORSADEX.HR.HRIS.CORE.IEnvelope envelope = new Envelope();
            envelope.SetMaster(ddlTableName.SelectedValue);
            DataSet ds = (DataSet)SetupBLFactory.GetInstallationParameter().GetByID(envelope).GetMaster();
            if (ds != null && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0]["PREFIX"].ToString();
            return null;
        }

        private void CheckDuplicatePrefix(string Prefix)
        {
            IBLInstallationParameter _BLInstallParam = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            DataSet ds = (DataSet)_BLInstallParam.CheckDuplicatePrefix(Prefix).GetMaster();

            // A null DataSet counts as no duplicate, while any returned row rejects the prefix.
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                    throw new Exception("Duplicate Prefix is not allowed");
            }
        }

        private void GetTotalInstalledParameter()
        {
            IBLInstallationParameter _BLInstallParam = (IBLInstallationParameter)SetupBLFactory.GetInstallationParameter();
            // The business layer's boolean alone decides whether web.config is touched.
            bool result = (bool)_BLInstallParam.GetTotalInstalledParameters().GetMaster();

            if (result)
            {
                UpdateAutoCodeConfigurationStatus();
            }
        }

        private void UpdateAutoCodeConfigurationStatus()
        {
            // Opens the application's own web.config, so saving here rewrites that file on disk,
            // and ASP.NET restarts the application when it changes.
            Configuration webConfigApp = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(Request.ApplicationPath);
            try
            {
                AppSettingsSection AppSetting = webConfigApp.AppSettings;

                // A missing key is added as "0", so the check below sets it to "1" and saves.
                if (AppSetting.Settings["AutoCodeConfigured"] == null)
                    AppSetting.Settings.Add("AutoCodeConfigured", "0");

                // The file is written only when the value is not already "1", which avoids a
                // needless save.
                if (AppSetting.Settings["AutoCodeConfigured"].Value != "1")
                {
                    AppSetting.Settings["AutoCodeConfigured"].Value = "1";
                    webConfigApp.Save();
                }
                // This replaces the text of the success message set during the save, because it
                // runs afterwards.
                lblMessage.Text = "Auto Code is configured.";
            }
            catch (Exception ex)
            {
                // Errors are caught here rather than passed to btnSaveParameter_Click, so the
                // status images keep their success state.
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Resets only the detail fields and the ID, and leaves ddlTableName unchanged.
        /// </summary>
        private void ClearFields()
        {
            hInstallParamID.Value = string.Empty;
            ddlCodeLength.SelectedIndex = 0;
            txtPrefix.Text = string.Empty;
            chkAutoCode.Checked = false;
        }
        #endregion


    }
}
