#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.UserService {
    
    
    public partial class UserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetUserTypeLoginDayssWithPagingCompletedEventHandler GetUserTypeLoginDayssWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeLoginDaysNoPagingCompletedEventHandler GetSearchedUserTypeLoginDaysNoPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeLoginDaysWithPagingCompletedEventHandler GetSearchedUserTypeLoginDaysWithPagingCompleted;
        
        /// <remarks/>
        public event AddUserTypeMenuCompletedEventHandler AddUserTypeMenuCompleted;
        
        /// <remarks/>
        public event UpdateUserTypeMenuCompletedEventHandler UpdateUserTypeMenuCompleted;
        
        /// <remarks/>
        public event DeleteUserTypeMenuCompletedEventHandler DeleteUserTypeMenuCompleted;
        
        /// <remarks/>
        public event GetAllUserTypeMenuCompletedEventHandler GetAllUserTypeMenuCompleted;
        
        /// <remarks/>
        public event GetUserTypeMenuByIdCompletedEventHandler GetUserTypeMenuByIdCompleted;
        
        /// <remarks/>
        public event GetUserTypeMenuByParentsIdCompletedEventHandler GetUserTypeMenuByParentsIdCompleted;
        
        /// <remarks/>
        public event GetUserTypeMenusWithPagingCompletedEventHandler GetUserTypeMenusWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeMenusWithPagingCompletedEventHandler GetSearchedUserTypeMenusWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeMenusNoPagingCompletedEventHandler GetSearchedUserTypeMenusNoPagingCompleted;
        
        /// <remarks/>
        public event AddUserDialogActionCompletedEventHandler AddUserDialogActionCompleted;
        
        /// <remarks/>
        public event UpdateUserDialogActionCompletedEventHandler UpdateUserDialogActionCompleted;
        
        /// <remarks/>
        public event DeleteUserDialogActionCompletedEventHandler DeleteUserDialogActionCompleted;
        
        /// <remarks/>
        public event GetAllUserDialogActionsCompletedEventHandler GetAllUserDialogActionsCompleted;
        
        /// <remarks/>
        public event GetUserDialogActionByIdCompletedEventHandler GetUserDialogActionByIdCompleted;
        
        /// <remarks/>
        public event GetUserDialogActionsWithPagingCompletedEventHandler GetUserDialogActionsWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserDialogActionsWithPagingCompletedEventHandler GetSearchedUserDialogActionsWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserDialogActionsNoPagingCompletedEventHandler GetSearchedUserDialogActionsNoPagingCompleted;
        
        /// <remarks/>
        public event AddUserTypePolicyCompletedEventHandler AddUserTypePolicyCompleted;
        
        /// <remarks/>
        public event UpdateUserTypePolicyCompletedEventHandler UpdateUserTypePolicyCompleted;
        
        /// <remarks/>
        public event DeleteUserTypePolicyCompletedEventHandler DeleteUserTypePolicyCompleted;
        
        /// <remarks/>
        public event GetAllUserTypePolicyCompletedEventHandler GetAllUserTypePolicyCompleted;
    }
}

#pragma warning restore 1591
