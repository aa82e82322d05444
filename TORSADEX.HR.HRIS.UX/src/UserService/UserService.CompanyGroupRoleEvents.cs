/*
 * Lets callers subscribe to and unsubscribe from the completion notifications of the SOAP client's
 * user-type policy, company-user, group, system-role and bulk user operations. Each event has
 * explicit add and remove accessors that keep its subscribers as one multicast delegate in a
 * private field for that operation. Handlers are joined with Delegate.Combine and detached with
 * Delegate.Remove. No accessor touches another event's field, so subscriptions for one operation
 * never change another's. The accessors only store handlers; invoking them is left to the code
 * that reads these fields.
 */
namespace TORSADEX.HR.HRIS.UX.UserService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class UserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetUserTypePolicyByIdCompletedEventHandler GetUserTypePolicyByIdCompleted {
            // Delegate.Combine puts value after the handlers already stored, so the list runs in
            // subscription order. While the field is still null, Combine returns value itself. A
            // null value leaves the field unchanged, so subscribing null adds nothing.
            add {
                // Combine is typed to return Delegate, so the cast back to the handler type is
                // needed to store the result in the typed field. Both operands share that type, so
                // the cast cannot fail.
                this.getUserTypePolicyByIdCompleted = ((GetUserTypePolicyByIdCompletedEventHandler)(System.Delegate.Combine(this.getUserTypePolicyByIdCompleted, value)));
            }
            // Delegate.Remove takes out the last occurrence of value. For example, after
            // subscribing A, then B, then A, removing A leaves A, B. A handler that was never
            // added leaves the field unchanged. Removing the only handler sets the field back to
            // null.
            remove {
                this.getUserTypePolicyByIdCompleted = ((GetUserTypePolicyByIdCompletedEventHandler)(System.Delegate.Remove(this.getUserTypePolicyByIdCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetUserTypePolicysWithPagingCompletedEventHandler GetUserTypePolicysWithPagingCompleted {
            // Subscribing the same handler twice stores it twice. It then runs twice per
            // completion and must be removed twice to be fully detached.
            add {
                this.getUserTypePolicysWithPagingCompleted = ((GetUserTypePolicysWithPagingCompletedEventHandler)(System.Delegate.Combine(this.getUserTypePolicysWithPagingCompleted, value)));
            }
            remove {
                // A null value, or one not in the list, returns the stored list unchanged, so an
                // extra unsubscribe is harmless.
                this.getUserTypePolicysWithPagingCompleted = ((GetUserTypePolicysWithPagingCompletedEventHandler)(System.Delegate.Remove(this.getUserTypePolicysWithPagingCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event AddCompanyUserCompletedEventHandler AddCompanyUserCompleted {
            // Delegates are immutable, so each add builds a new list and reassigns the field. Code
            // that copied the old field value keeps invoking the old list.
            add {
                this.addCompanyUserCompleted = ((AddCompanyUserCompletedEventHandler)(System.Delegate.Combine(this.addCompanyUserCompleted, value)));
            }
            remove {
                // Removal matches by delegate equality: the same method on the same target object.
                // A newly created delegate for that instance method therefore detaches the stored
                // one.
                this.addCompanyUserCompleted = ((AddCompanyUserCompletedEventHandler)(System.Delegate.Remove(this.addCompanyUserCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateCompanyUserCompletedEventHandler UpdateCompanyUserCompleted {
            // Only updateCompanyUserCompleted is written here. Handlers on AddCompanyUserCompleted
            // are not raised for this operation.
            add {
                this.updateCompanyUserCompleted = ((UpdateCompanyUserCompletedEventHandler)(System.Delegate.Combine(this.updateCompanyUserCompleted, value)));
            }
            remove {
                // Once the last handler is removed the field is null again, so whatever reads it
                // must allow for having no subscribers.
                this.updateCompanyUserCompleted = ((UpdateCompanyUserCompletedEventHandler)(System.Delegate.Remove(this.updateCompanyUserCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteCompanyUserCompletedEventHandler DeleteCompanyUserCompleted {
            add {
                // Combining a multicast delegate appends all of its handlers in their own order.
                // Adding a list of X, Y after A gives A, X, Y.
                this.deleteCompanyUserCompleted = ((DeleteCompanyUserCompletedEventHandler)(System.Delegate.Combine(this.deleteCompanyUserCompleted, value)));
            }
            remove {
                // Removing a multicast delegate takes out its handlers only where they appear as
                // one contiguous run. From A, X, Y, removing X, Y leaves A. From X, A, Y, the same
                // removal changes nothing.
                this.deleteCompanyUserCompleted = ((DeleteCompanyUserCompletedEventHandler)(System.Delegate.Remove(this.deleteCompanyUserCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllCompanyUsersCompletedEventHandler GetAllCompanyUsersCompleted {
            add {
                // The add accessor only records the handler and triggers no call. A handler
                // attached after the operation has already completed is not invoked for that
                // earlier completion.
                this.getAllCompanyUsersCompleted = ((GetAllCompanyUsersCompletedEventHandler)(System.Delegate.Combine(this.getAllCompanyUsersCompleted, value)));
            }
            remove {
                this.getAllCompanyUsersCompleted = ((GetAllCompanyUsersCompletedEventHandler)(System.Delegate.Remove(this.getAllCompanyUsersCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetCompanyUserByIdCompletedEventHandler GetCompanyUserByIdCompleted {
            add {
                // Each add is a read of the field, a Combine, then a write back, with no lock
                // around the three steps.
                this.getCompanyUserByIdCompleted = ((GetCompanyUserByIdCompletedEventHandler)(System.Delegate.Combine(this.getCompanyUserByIdCompleted, value)));
            }
            remove {
                this.getCompanyUserByIdCompleted = ((GetCompanyUserByIdCompletedEventHandler)(System.Delegate.Remove(this.getCompanyUserByIdCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetCompanyByUserTypeIdCompletedEventHandler GetCompanyByUserTypeIdCompleted {
            add {
                // The event name, its handler type and its backing field must match. The cast here
                // would not compile against a field of a different delegate type.
                this.getCompanyByUserTypeIdCompleted = ((GetCompanyByUserTypeIdCompletedEventHandler)(System.Delegate.Combine(this.getCompanyByUserTypeIdCompleted, value)));
            }
            remove {
                this.getCompanyByUserTypeIdCompleted = ((GetCompanyByUserTypeIdCompletedEventHandler)(System.Delegate.Remove(this.getCompanyByUserTypeIdCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetCompanyUsersWithPagingCompletedEventHandler GetCompanyUsersWithPagingCompleted {
            add {
                // The paging variant keeps its own field, separate from
                // getAllCompanyUsersCompleted. A handler for the unpaged listing never sees paged
                // results.
                this.getCompanyUsersWithPagingCompleted = ((GetCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Combine(this.getCompanyUsersWithPagingCompleted, value)));
            }
            remove {
                this.getCompanyUsersWithPagingCompleted = ((GetCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Remove(this.getCompanyUsersWithPagingCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetSearchedCompanyUsersNoPagingCompletedEventHandler GetSearchedCompanyUsersNoPagingCompleted {
            add {
                // The no-paging and with-paging searches each have their own event and field, so
                // subscribers pick one or both explicitly.
                this.getSearchedCompanyUsersNoPagingCompleted = ((GetSearchedCompanyUsersNoPagingCompletedEventHandler)(System.Delegate.Combine(this.getSearchedCompanyUsersNoPagingCompleted, value)));
            }
            remove {
                this.getSearchedCompanyUsersNoPagingCompleted = ((GetSearchedCompanyUsersNoPagingCompletedEventHandler)(System.Delegate.Remove(this.getSearchedCompanyUsersNoPagingCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetSearchedCompanyUsersWithPagingCompletedEventHandler GetSearchedCompanyUsersWithPagingCompleted {
            add {
                this.getSearchedCompanyUsersWithPagingCompleted = ((GetSearchedCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Combine(this.getSearchedCompanyUsersWithPagingCompleted, value)));
            }
            remove {
                this.getSearchedCompanyUsersWithPagingCompleted = ((GetSearchedCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Remove(this.getSearchedCompanyUsersWithPagingCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event AddGroupCompletedEventHandler AddGroupCompleted {
            add {
                // The group events start here and follow the same pattern. Each event has its own
                // field, and subscription order decides the order in which handlers run.
                this.addGroupCompleted = ((AddGroupCompletedEventHandler)(System.Delegate.Combine(this.addGroupCompleted, value)));
            }
            remove {
                this.addGroupCompleted = ((AddGroupCompletedEventHandler)(System.Delegate.Remove(this.addGroupCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateGroupCompletedEventHandler UpdateGroupCompleted {
            add {
                this.updateGroupCompleted = ((UpdateGroupCompletedEventHandler)(System.Delegate.Combine(this.updateGroupCompleted, value)));
            }
            remove {
                this.updateGroupCompleted = ((UpdateGroupCompletedEventHandler)(System.Delegate.Remove(this.updateGroupCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteGroupCompletedEventHandler DeleteGroupCompleted {
            add {
                // A handler meant for both AddGroup and DeleteGroup completions must be attached
                // to each event separately.
                this.deleteGroupCompleted = ((DeleteGroupCompletedEventHandler)(System.Delegate.Combine(this.deleteGroupCompleted, value)));
            }
            remove {
                this.deleteGroupCompleted = ((DeleteGroupCompletedEventHandler)(System.Delegate.Remove(this.deleteGroupCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllGroupsCompletedEventHandler GetAllGroupsCompleted {
            add {
                this.getAllGroupsCompleted = ((GetAllGroupsCompletedEventHandler)(System.Delegate.Combine(this.getAllGroupsCompleted, value)));
            }
            remove {
                this.getAllGroupsCompleted = ((GetAllGroupsCompletedEventHandler)(System.Delegate.Remove(this.getAllGroupsCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetGroupByIdCompletedEventHandler GetGroupByIdCompleted {
            add {
                this.getGroupByIdCompleted = ((GetGroupByIdCompletedEventHandler)(System.Delegate.Combine(this.getGroupByIdCompleted, value)));
            }
            remove {
                this.getGroupByIdCompleted = ((GetGroupByIdCompletedEventHandler)(System.Delegate.Remove(this.getGroupByIdCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllCompanyGroupsCompletedEventHandler GetAllCompanyGroupsCompleted {
            add {
                // getAllCompanyGroupsCompleted is kept apart from getAllGroupsCompleted.
                // Subscribing to one does not subscribe to the other.
                this.getAllCompanyGroupsCompleted = ((GetAllCompanyGroupsCompletedEventHandler)(System.Delegate.Combine(this.getAllCompanyGroupsCompleted, value)));
            }
            remove {
                this.getAllCompanyGroupsCompleted = ((GetAllCompanyGroupsCompletedEventHandler)(System.Delegate.Remove(this.getAllCompanyGroupsCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetGroupsWithPagingCompletedEventHandler GetGroupsWithPagingCompleted {
            add {
                this.getGroupsWithPagingCompleted = ((GetGroupsWithPagingCompletedEventHandler)(System.Delegate.Combine(this.getGroupsWithPagingCompleted, value)));
            }
            remove {
                this.getGroupsWithPagingCompleted = ((GetGroupsWithPagingCompletedEventHandler)(System.Delegate.Remove(this.getGroupsWithPagingCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetGroupWithParentCompletedEventHandler GetGroupWithParentCompleted {
            add {
                // Removal elsewhere in the list keeps the remaining handlers in their original
                // relative order.
                this.getGroupWithParentCompleted = ((GetGroupWithParentCompletedEventHandler)(System.Delegate.Combine(this.getGroupWithParentCompleted, value)));
            }
            remove {
                this.getGroupWithParentCompleted = ((GetGroupWithParentCompletedEventHandler)(System.Delegate.Remove(this.getGroupWithParentCompleted, value)));
            }
        }

        /// <remarks/>
        public event AddSystemRoleCompletedEventHandler AddSystemRoleCompleted {
            add {
                // The system-role events use the same combine-and-reassign accessors, with one
                // field per operation.
                this.addSystemRoleCompleted = ((AddSystemRoleCompletedEventHandler)(System.Delegate.Combine(this.addSystemRoleCompleted, value)));
            }
            remove {
                this.addSystemRoleCompleted = ((AddSystemRoleCompletedEventHandler)(System.Delegate.Remove(this.addSystemRoleCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateSystemRoleCompletedEventHandler UpdateSystemRoleCompleted {
            add {
                this.updateSystemRoleCompleted = ((UpdateSystemRoleCompletedEventHandler)(System.Delegate.Combine(this.updateSystemRoleCompleted, value)));
            }
            remove {
                this.updateSystemRoleCompleted = ((UpdateSystemRoleCompletedEventHandler)(System.Delegate.Remove(this.updateSystemRoleCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteSystemRoleCompletedEventHandler DeleteSystemRoleCompleted {
            add {
                this.deleteSystemRoleCompleted = ((DeleteSystemRoleCompletedEventHandler)(System.Delegate.Combine(this.deleteSystemRoleCompleted, value)));
            }
            remove {
                this.deleteSystemRoleCompleted = ((DeleteSystemRoleCompletedEventHandler)(System.Delegate.Remove(this.deleteSystemRoleCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllSystemRolesCompletedEventHandler GetAllSystemRolesCompleted {
            add {
                // Adding then removing the same handler returns the field to its earlier value, or
                // to null if it was empty before.
                this.getAllSystemRolesCompleted = ((GetAllSystemRolesCompletedEventHandler)(System.Delegate.Combine(this.getAllSystemRolesCompleted, value)));
            }
            remove {
                this.getAllSystemRolesCompleted = ((GetAllSystemRolesCompletedEventHandler)(System.Delegate.Remove(this.getAllSystemRolesCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetSystemRoleByIdCompletedEventHandler GetSystemRoleByIdCompleted {
            add {
                this.getSystemRoleByIdCompleted = ((GetSystemRoleByIdCompletedEventHandler)(System.Delegate.Combine(this.getSystemRoleByIdCompleted, value)));
            }
            remove {
                this.getSystemRoleByIdCompleted = ((GetSystemRoleByIdCompletedEventHandler)(System.Delegate.Remove(this.getSystemRoleByIdCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event GetSystemRolesWithPagingCompletedEventHandler GetSystemRolesWithPagingCompleted {
            add {
                // The paged system-role listing keeps its own field, separate from
                // getAllSystemRolesCompleted.
                this.getSystemRolesWithPagingCompleted = ((GetSystemRolesWithPagingCompletedEventHandler)(System.Delegate.Combine(this.getSystemRolesWithPagingCompleted, value)));
            }
            remove {
                this.getSystemRolesWithPagingCompleted = ((GetSystemRolesWithPagingCompletedEventHandler)(System.Delegate.Remove(this.getSystemRolesWithPagingCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event AddUsersCompletedEventHandler AddUsersCompleted {
            add {
                // AddUsers and UpdateUsers complete independently. Each one raises only the
                // handlers stored in its own field.
                this.addUsersCompleted = ((AddUsersCompletedEventHandler)(System.Delegate.Combine(this.addUsersCompleted, value)));
            }
            remove {
                // Removing from AddUsersCompleted changes only addUsersCompleted, so handlers on
                // UpdateUsersCompleted stay attached.
                this.addUsersCompleted = ((AddUsersCompletedEventHandler)(System.Delegate.Remove(this.addUsersCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateUsersCompletedEventHandler UpdateUsersCompleted {
            add {
                // Subscribing here does not receive AddUsers completions.
                this.updateUsersCompleted = ((UpdateUsersCompletedEventHandler)(System.Delegate.Combine(this.updateUsersCompleted, value)));
            }
            remove {
                // Removing a handler while a copied list is being invoked does not stop that
                // invocation, because the copy is a separate immutable list.
                this.updateUsersCompleted = ((UpdateUsersCompletedEventHandler)(System.Delegate.Remove(this.updateUsersCompleted, value)));
            }
        }
    }
}
