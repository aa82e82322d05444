#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:2973/HcmWebService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string TORSADEX_HR_HRIS_UX_HcmWebService_HcmWebService {
            get {
                return ((string)(this["TORSADEX_HR_HRIS_UX_HcmWebService_HcmWebService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://cvbank.example/WebServices/SearchCandidateForHRMS.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string TORSADEX_HR_HRIS_UX_SearchCandidateForHRMS_SearchCandidateForHRMS {
            get {
                return ((string)(this["TORSADEX_HR_HRIS_UX_SearchCandidateForHRMS_SearchCandidateForHRMS"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://cvbank.example/WebServices/PostJobFromHRMS.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string TORSADEX_HR_HRIS_UX_PostJobFromHRMS_PostJobFromHRMS {
            get {
                return ((string)(this["TORSADEX_HR_HRIS_UX_PostJobFromHRMS_PostJobFromHRMS"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/LoginService/UserService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string TORSADEX_HR_HRIS_UX_UserService_UserService {
            get {
                return ((string)(this["TORSADEX_HR_HRIS_UX_UserService_UserService"]));
            }
        }
    }
}

#pragma warning restore 1591
