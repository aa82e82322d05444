namespace TORSADEX.HR.HRIS.UX.UserService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UserServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public partial class UserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDayAppInstsWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDayAppInstWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDayAppInstNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypeLoginDaysOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypeLoginDaysOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypeLoginDaysOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypeLoginDaysOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDaysByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDayssWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDaysNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDaysWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypeMenuOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypeMenuOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypeMenuOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypeMenuOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeMenuByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeMenuByParentsIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeMenusWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeMenusWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeMenusNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserDialogActionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserDialogActionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserDialogActionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserDialogActionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserDialogActionByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserDialogActionsWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserDialogActionsWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserDialogActionsNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypePolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypePolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypePolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypePolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypePolicyByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypePolicysWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCompanyUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCompanyUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCompanyUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllCompanyUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyUserByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyByUserTypeIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyUsersWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedCompanyUsersNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedCompanyUsersWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllCompanyGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupsWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupWithParentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSystemRoleOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSystemRoleOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSystemRoleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSystemRolesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSystemRoleByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSystemRolesWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserByUserIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserssWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUsersWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUsersnNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserWithParentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserGroupsByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserGroupsWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserGroupsByParentIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAuthorizedMenusOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsAuthorizedMenuOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsAuthorizedActionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailByUserIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback SignOutOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypeApplicationInstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypeApplicationInstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypeApplicationInstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypeApplicationInstancesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeApplicationInstanceByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeApplicationInstancesWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeApplicationInstancesWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeApplicationInstancesNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypeLoginDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypeLoginDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypeLoginDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypeLoginDatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDateByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDatesWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDatesWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDatesNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypeLoginDateAppInstOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypeLoginDateAppInstOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypeLoginDateAppInstOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypeLoginDateAppInstsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDateAppInstByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDateAppInstsWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDateAppInstsWithPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchedUserTypeLoginDateAppInstNoPagingOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserTypeLoginDayAppInstOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTypeLoginDayAppInstOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserTypeLoginDayAppInstOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUserTypeLoginDayAppInstsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTypeLoginDayAppInstByIdOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public UserService() {
            this.Url = global::TORSADEX.HR.HRIS.UX.Properties.Settings.Default.TORSADEX_HR_HRIS_UX_UserService_UserService;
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
        public event GetUserTypeLoginDayAppInstsWithPagingCompletedEventHandler GetUserTypeLoginDayAppInstsWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeLoginDayAppInstWithPagingCompletedEventHandler GetSearchedUserTypeLoginDayAppInstWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeLoginDayAppInstNoPagingCompletedEventHandler GetSearchedUserTypeLoginDayAppInstNoPagingCompleted;
        
        /// <remarks/>
        public event AddUserTypeLoginDaysCompletedEventHandler AddUserTypeLoginDaysCompleted;
        
        /// <remarks/>
        public event UpdateUserTypeLoginDaysCompletedEventHandler UpdateUserTypeLoginDaysCompleted;
        
        /// <remarks/>
        public event DeleteUserTypeLoginDaysCompletedEventHandler DeleteUserTypeLoginDaysCompleted;
        
        /// <remarks/>
        public event GetAllUserTypeLoginDaysCompletedEventHandler GetAllUserTypeLoginDaysCompleted;
        
        /// <remarks/>
        public event GetUserTypeLoginDaysByIdCompletedEventHandler GetUserTypeLoginDaysByIdCompleted;
        
        private GetUserTypePolicyByIdCompletedEventHandler getUserTypePolicyByIdCompleted;
        
        private GetUserTypePolicysWithPagingCompletedEventHandler getUserTypePolicysWithPagingCompleted;
        
        private AddCompanyUserCompletedEventHandler addCompanyUserCompleted;
        
        private UpdateCompanyUserCompletedEventHandler updateCompanyUserCompleted;
        
        private DeleteCompanyUserCompletedEventHandler deleteCompanyUserCompleted;
        
        private GetAllCompanyUsersCompletedEventHandler getAllCompanyUsersCompleted;
        
        private GetCompanyUserByIdCompletedEventHandler getCompanyUserByIdCompleted;
        
        private GetCompanyByUserTypeIdCompletedEventHandler getCompanyByUserTypeIdCompleted;
        
        private GetCompanyUsersWithPagingCompletedEventHandler getCompanyUsersWithPagingCompleted;
        
        private GetSearchedCompanyUsersNoPagingCompletedEventHandler getSearchedCompanyUsersNoPagingCompleted;
        
        private GetSearchedCompanyUsersWithPagingCompletedEventHandler getSearchedCompanyUsersWithPagingCompleted;
        
        private AddGroupCompletedEventHandler addGroupCompleted;
        
        private UpdateGroupCompletedEventHandler updateGroupCompleted;
        
        private DeleteGroupCompletedEventHandler deleteGroupCompleted;
        
        private GetAllGroupsCompletedEventHandler getAllGroupsCompleted;
        
        private GetGroupByIdCompletedEventHandler getGroupByIdCompleted;
        
        private GetAllCompanyGroupsCompletedEventHandler getAllCompanyGroupsCompleted;
        
        private GetGroupsWithPagingCompletedEventHandler getGroupsWithPagingCompleted;
        
        private GetGroupWithParentCompletedEventHandler getGroupWithParentCompleted;
        
        private AddSystemRoleCompletedEventHandler addSystemRoleCompleted;
        
        private UpdateSystemRoleCompletedEventHandler updateSystemRoleCompleted;
        
        private DeleteSystemRoleCompletedEventHandler deleteSystemRoleCompleted;
        
        private GetAllSystemRolesCompletedEventHandler getAllSystemRolesCompleted;
        
        private GetSystemRoleByIdCompletedEventHandler getSystemRoleByIdCompleted;
        
        private GetSystemRolesWithPagingCompletedEventHandler getSystemRolesWithPagingCompleted;
        
        private AddUsersCompletedEventHandler addUsersCompleted;
        
        private UpdateUsersCompletedEventHandler updateUsersCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AuthenticateUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AuthenticateUser(string serviceKey, string userId) {
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        serviceKey,
                        userId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Authenticate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object[] Authenticate(string serviceKey, string userId, string password, string ip1, string ip2, string clientName, int appId) {
            object[] results = this.Invoke("Authenticate", new object[] {
                        serviceKey,
                        userId,
                        password,
                        ip1,
                        ip2,
                        clientName,
                        appId});
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAuthorizedMenus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAuthorizedMenus(string serviceKey, string token, string ip, string s, int appId) {
            object[] results = this.Invoke("GetAuthorizedMenus", new object[] {
                        serviceKey,
                        token,
                        ip,
                        s,
                        appId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsAuthorizedAction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet IsAuthorizedAction(string serviceKey, string token, string dlgActionId, string ip, string s, int appId) {
            object[] results = this.Invoke("IsAuthorizedAction", new object[] {
                        serviceKey,
                        token,
                        dlgActionId,
                        ip,
                        s,
                        appId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMailByUserId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMailByUserId(string userId) {
            object[] results = this.Invoke("GetMailByUserId", new object[] {
                        userId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SignOut", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SignOut(string token, string ip, string s1, string s2) {
            object[] results = this.Invoke("SignOut", new object[] {
                        token,
                        ip,
                        s1,
                        s2});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangePassword", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangePassword(string userId, string newPassword) {
            object[] results = this.Invoke("ChangePassword", new object[] {
                        userId,
                        newPassword});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllUsers", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllUsers() {
            object[] results = this.Invoke("GetAllUsers", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserByUserId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUserByUserId(string userId) {
            object[] results = this.Invoke("GetUserByUserId", new object[] {
                        userId});
            return ((System.Data.DataSet)(results[0]));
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
}
