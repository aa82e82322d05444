#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.UserService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class UserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event DeleteUsersCompletedEventHandler DeleteUsersCompleted;
        
        /// <remarks/>
        public event GetAllUsersCompletedEventHandler GetAllUsersCompleted;
        
        /// <remarks/>
        public event GetUserByIdCompletedEventHandler GetUserByIdCompleted;
        
        /// <remarks/>
        public event GetUserByUserIdCompletedEventHandler GetUserByUserIdCompleted;
        
        /// <remarks/>
        public event GetUserssWithPagingCompletedEventHandler GetUserssWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUsersWithPagingCompletedEventHandler GetSearchedUsersWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUsersnNoPagingCompletedEventHandler GetSearchedUsersnNoPagingCompleted;
        
        /// <remarks/>
        public event GetUserWithParentCompletedEventHandler GetUserWithParentCompleted;
        
        /// <remarks/>
        public event AddUserGroupCompletedEventHandler AddUserGroupCompleted;
        
        /// <remarks/>
        public event UpdateUserGroupCompletedEventHandler UpdateUserGroupCompleted;
        
        /// <remarks/>
        public event DeleteUserGroupCompletedEventHandler DeleteUserGroupCompleted;
        
        /// <remarks/>
        public event GetAllUserGroupsCompletedEventHandler GetAllUserGroupsCompleted;
        
        /// <remarks/>
        public event GetUserGroupsByIdCompletedEventHandler GetUserGroupsByIdCompleted;
        
        /// <remarks/>
        public event GetUserGroupsWithPagingCompletedEventHandler GetUserGroupsWithPagingCompleted;
        
        /// <remarks/>
        public event GetUserGroupsByParentIdCompletedEventHandler GetUserGroupsByParentIdCompleted;
        
        /// <remarks/>
        public event AddUserTypeCompletedEventHandler AddUserTypeCompleted;
        
        /// <remarks/>
        public event UpdateUserTypeCompletedEventHandler UpdateUserTypeCompleted;
        
        /// <remarks/>
        public event DeleteUserTypeCompletedEventHandler DeleteUserTypeCompleted;
        
        /// <remarks/>
        public event GetAllUserTypesCompletedEventHandler GetAllUserTypesCompleted;
        
        /// <remarks/>
        public event GetUserTypeByIdCompletedEventHandler GetUserTypeByIdCompleted;
        
        /// <remarks/>
        public event GetUserTypeWithPagingCompletedEventHandler GetUserTypeWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeWithPagingCompletedEventHandler GetSearchedUserTypeWithPagingCompleted;
        
        /// <remarks/>
        public event GetSearchedUserTypeNoPagingCompletedEventHandler GetSearchedUserTypeNoPagingCompleted;
        
        /// <remarks/>
        public event AuthenticateUserCompletedEventHandler AuthenticateUserCompleted;
        
        /// <remarks/>
        public event AuthenticateCompletedEventHandler AuthenticateCompleted;
        
        /// <remarks/>
        public event GetAuthorizedMenusCompletedEventHandler GetAuthorizedMenusCompleted;
        
        /// <remarks/>
        public event IsAuthorizedMenuCompletedEventHandler IsAuthorizedMenuCompleted;
    }
}

#pragma warning restore 1591
