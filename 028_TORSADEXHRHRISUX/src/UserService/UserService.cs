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
    }
}
