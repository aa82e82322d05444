using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
namespace TORSADEX.HR.HRIS.UX.PostJobFromHRMS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    using global::System.Security.Cryptography.X509Certificates;
    using global::System.Net.Security;
    using global::System.Net;
    using global::System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PostJobFromHRMSSoap", Namespace="http://tempuri.org/")]
    public partial class PostJobFromHRMS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback PostHRMSJobToWJOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public PostJobFromHRMS() {
            this.Url = global::TORSADEX.HR.HRIS.UX.Properties.Settings.Default.TORSADEX_HR_HRIS_UX_PostJobFromHRMS_PostJobFromHRMS;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event PostHRMSJobToWJCompletedEventHandler PostHRMSJobToWJCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PostHRMSJobToWJ", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PostHRMSJobToWJ(string _key, System.Data.DataSet _dsHRMSjob) {
            object[] results = this.Invoke("PostHRMSJobToWJ", new object[] {
                        _key,
                        _dsHRMSjob});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PostHRMSJobToWJAsync(string _key, System.Data.DataSet _dsHRMSjob) {
            this.PostHRMSJobToWJAsync(_key, _dsHRMSjob, null);
        }
        
        /// <remarks/>
        public void PostHRMSJobToWJAsync(string _key, System.Data.DataSet _dsHRMSjob, object userState) {
            if ((this.PostHRMSJobToWJOperationCompleted == null)) {
                this.PostHRMSJobToWJOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostHRMSJobToWJOperationCompleted);
            }
            this.InvokeAsync("PostHRMSJobToWJ", new object[] {
                        _key,
                        _dsHRMSjob}, this.PostHRMSJobToWJOperationCompleted, userState);
        }
        
        private void OnPostHRMSJobToWJOperationCompleted(object arg) {
            if ((this.PostHRMSJobToWJCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PostHRMSJobToWJCompleted(this, new PostHRMSJobToWJCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PostHRMSJobToWJCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PostHRMSJobToWJCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void PostHRMSJobToWJCompletedEventHandler(object sender, PostHRMSJobToWJCompletedEventArgs e);
}
