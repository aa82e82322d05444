namespace TORSADEX.HR.HRIS.UX.UserService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class UserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetUserTypePolicyByIdCompletedEventHandler GetUserTypePolicyByIdCompleted {
            // Subscribing stores the handler by combining it into the backing delegate; the
            // delegate stays null until the first handler is added, so raising code has to allow
            // for null.
            add {
                // Combine and Remove each return a new delegate rather than changing the existing
                // one, so the result must be assigned back to the field or the change is lost.
                this.gc = ((GetUserTypePolicyByIdCompletedEventHandler)(System.Delegate.Combine(this.gc, value)));
            }
            remove {
                // Delegate.Remove takes out only the last matching occurrence of the handler, so a
                // handler added twice stays subscribed once after one removal. Removing a handler
                // that was never added leaves the list unchanged and throws nothing.
                this.gc = ((GetUserTypePolicyByIdCompletedEventHandler)(System.Delegate.Remove(this.gc, value)));
            }
        }
        
        /// <remarks/>
        public event GetUserTypePolicysWithPagingCompletedEventHandler GetUserTypePolicysWithPagingCompleted {
            add {
                // The read, combine and write here are not atomic and take no lock, so adds or
                // removes racing on different threads can lose a subscription.
                this.gd = ((GetUserTypePolicysWithPagingCompletedEventHandler)(System.Delegate.Combine(this.gd, value)));
            }
            remove {
                // Removing the last remaining handler makes Remove return null, and the field goes
                // back to its unsubscribed state.
                this.gd = ((GetUserTypePolicysWithPagingCompletedEventHandler)(System.Delegate.Remove(this.gd, value)));
            }
        }
        
        /// <remarks/>
        public event AddCompanyUserCompletedEventHandler AddCompanyUserCompleted {
            add {
                // Each event has its own backing field, so a handler added here is called only for
                // this operation and never for the other operations on this proxy.
                this.ge = ((AddCompanyUserCompletedEventHandler)(System.Delegate.Combine(this.ge, value)));
            }
            remove {
                this.ge = ((AddCompanyUserCompletedEventHandler)(System.Delegate.Remove(this.ge, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateCompanyUserCompletedEventHandler UpdateCompanyUserCompleted {
            add {
                // The cast back to the specific handler type is required because Combine returns
                // the base Delegate type; combining delegates of different types fails at runtime
                // instead of being caught by the compiler.
                this.gf = ((UpdateCompanyUserCompletedEventHandler)(System.Delegate.Combine(this.gf, value)));
            }
            remove {
                this.gf = ((UpdateCompanyUserCompletedEventHandler)(System.Delegate.Remove(this.gf, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteCompanyUserCompletedEventHandler DeleteCompanyUserCompleted {
            add {
                // Combining a null handler returns the existing list unchanged, so subscribing
                // null has no effect.
                this.gg = ((DeleteCompanyUserCompletedEventHandler)(System.Delegate.Combine(this.gg, value)));
            }
            remove {
                this.gg = ((DeleteCompanyUserCompletedEventHandler)(System.Delegate.Remove(this.gg, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllCompanyUsersCompletedEventHandler GetAllCompanyUsersCompleted {
            add {
                // Handlers run in the order they were added; if one throws while the event is
                // raised, the handlers after it in the list are skipped.
                this.gh = ((GetAllCompanyUsersCompletedEventHandler)(System.Delegate.Combine(this.gh, value)));
            }
            remove {
                this.gh = ((GetAllCompanyUsersCompletedEventHandler)(System.Delegate.Remove(this.gh, value)));
            }
        }
        
        /// <remarks/>
        public event GetCompanyUserByIdCompletedEventHandler GetCompanyUserByIdCompleted {
            add {
                // The proxy keeps a reference to every subscribed handler, and so to its target
                // object, for as long as the handler stays subscribed. Long-lived proxies should
                // have handlers removed once they are no longer wanted.
                this.gi = ((GetCompanyUserByIdCompletedEventHandler)(System.Delegate.Combine(this.gi, value)));
            }
            remove {
                this.gi = ((GetCompanyUserByIdCompletedEventHandler)(System.Delegate.Remove(this.gi, value)));
            }
        }
        
        /// <remarks/>
        public event GetCompanyByUserTypeIdCompletedEventHandler GetCompanyByUserTypeIdCompleted {
            add {
                this.gj = ((GetCompanyByUserTypeIdCompletedEventHandler)(System.Delegate.Combine(this.gj, value)));
            }
            remove {
                this.gj = ((GetCompanyByUserTypeIdCompletedEventHandler)(System.Delegate.Remove(this.gj, value)));
            }
        }
        
        /// <remarks/>
        public event GetCompanyUsersWithPagingCompletedEventHandler GetCompanyUsersWithPagingCompleted {
            add {
                this.gk = ((GetCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Combine(this.gk, value)));
            }
            remove {
                this.gk = ((GetCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Remove(this.gk, value)));
            }
        }
        
        /// <remarks/>
        public event GetSearchedCompanyUsersNoPagingCompletedEventHandler GetSearchedCompanyUsersNoPagingCompleted {
            add {
                // The no-paging and with-paging search operations raise separate events, so a
                // caller that uses both has to subscribe to each.
                this.gl = ((GetSearchedCompanyUsersNoPagingCompletedEventHandler)(System.Delegate.Combine(this.gl, value)));
            }
            remove {
                this.gl = ((GetSearchedCompanyUsersNoPagingCompletedEventHandler)(System.Delegate.Remove(this.gl, value)));
            }
        }
        
        /// <remarks/>
        public event GetSearchedCompanyUsersWithPagingCompletedEventHandler GetSearchedCompanyUsersWithPagingCompleted {
            add {
                // Same combine-and-assign pattern as the other events; this accessor writes only
                // the field for the paged search completion.
                this.gm = ((GetSearchedCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Combine(this.gm, value)));
            }
            remove {
                this.gm = ((GetSearchedCompanyUsersWithPagingCompletedEventHandler)(System.Delegate.Remove(this.gm, value)));
            }
        }
        
        /// <remarks/>
        public event AddGroupCompletedEventHandler AddGroupCompleted {
            add {
                this.gn = ((AddGroupCompletedEventHandler)(System.Delegate.Combine(this.gn, value)));
            }
            remove {
                this.gn = ((AddGroupCompletedEventHandler)(System.Delegate.Remove(this.gn, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateGroupCompletedEventHandler UpdateGroupCompleted {
            add {
                this.go = ((UpdateGroupCompletedEventHandler)(System.Delegate.Combine(this.go, value)));
            }
            remove {
                this.go = ((UpdateGroupCompletedEventHandler)(System.Delegate.Remove(this.go, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteGroupCompletedEventHandler DeleteGroupCompleted {
            add {
                this.gp = ((DeleteGroupCompletedEventHandler)(System.Delegate.Combine(this.gp, value)));
            }
            remove {
                this.gp = ((DeleteGroupCompletedEventHandler)(System.Delegate.Remove(this.gp, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllGroupsCompletedEventHandler GetAllGroupsCompleted {
            add {
                this.gq = ((GetAllGroupsCompletedEventHandler)(System.Delegate.Combine(this.gq, value)));
            }
            remove {
                this.gq = ((GetAllGroupsCompletedEventHandler)(System.Delegate.Remove(this.gq, value)));
            }
        }
        
        /// <remarks/>
        public event GetGroupByIdCompletedEventHandler GetGroupByIdCompleted {
            add {
                this.gr = ((GetGroupByIdCompletedEventHandler)(System.Delegate.Combine(this.gr, value)));
            }
            remove {
                this.gr = ((GetGroupByIdCompletedEventHandler)(System.Delegate.Remove(this.gr, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllCompanyGroupsCompletedEventHandler GetAllCompanyGroupsCompleted {
            add {
                this.gs = ((GetAllCompanyGroupsCompletedEventHandler)(System.Delegate.Combine(this.gs, value)));
            }
            remove {
                this.gs = ((GetAllCompanyGroupsCompletedEventHandler)(System.Delegate.Remove(this.gs, value)));
            }
        }
        
        /// <remarks/>
        public event GetGroupsWithPagingCompletedEventHandler GetGroupsWithPagingCompleted {
            add {
                this.gt = ((GetGroupsWithPagingCompletedEventHandler)(System.Delegate.Combine(this.gt, value)));
            }
            remove {
                this.gt = ((GetGroupsWithPagingCompletedEventHandler)(System.Delegate.Remove(this.gt, value)));
            }
        }
        
        /// <remarks/>
        public event GetGroupWithParentCompletedEventHandler GetGroupWithParentCompleted {
            add {
                // The accessors for every event here follow the same pattern: combine on add,
                // remove on remove, and always assign the result back to that event's own field.
                this.gu = ((GetGroupWithParentCompletedEventHandler)(System.Delegate.Combine(this.gu, value)));
            }
            remove {
                this.gu = ((GetGroupWithParentCompletedEventHandler)(System.Delegate.Remove(this.gu, value)));
            }
        }

        /// <remarks/>
        public event AddSystemRoleCompletedEventHandler AddSystemRoleCompleted {
            add {
                // No field between gu and gw is used in these accessors; each event still maps
                // one-to-one to a field, and the field names need not run in unbroken sequence.
                this.gw = ((AddSystemRoleCompletedEventHandler)(System.Delegate.Combine(this.gw, value)));
            }
            remove {
                this.gw = ((AddSystemRoleCompletedEventHandler)(System.Delegate.Remove(this.gw, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateSystemRoleCompletedEventHandler UpdateSystemRoleCompleted {
            add {
                this.gx = ((UpdateSystemRoleCompletedEventHandler)(System.Delegate.Combine(this.gx, value)));
            }
            remove {
                this.gx = ((UpdateSystemRoleCompletedEventHandler)(System.Delegate.Remove(this.gx, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteSystemRoleCompletedEventHandler DeleteSystemRoleCompleted {
            add {
                this.gy = ((DeleteSystemRoleCompletedEventHandler)(System.Delegate.Combine(this.gy, value)));
            }
            remove {
                this.gy = ((DeleteSystemRoleCompletedEventHandler)(System.Delegate.Remove(this.gy, value)));
            }
        }
        
        /// <remarks/>
        public event GetAllSystemRolesCompletedEventHandler GetAllSystemRolesCompleted {
            add {
                this.gz = ((GetAllSystemRolesCompletedEventHandler)(System.Delegate.Combine(this.gz, value)));
            }
            remove {
                this.gz = ((GetAllSystemRolesCompletedEventHandler)(System.Delegate.Remove(this.gz, value)));
            }
        }
        
        /// <remarks/>
        public event GetSystemRoleByIdCompletedEventHandler GetSystemRoleByIdCompleted {
            add {
                this.ha = ((GetSystemRoleByIdCompletedEventHandler)(System.Delegate.Combine(this.ha, value)));
            }
            remove {
                this.ha = ((GetSystemRoleByIdCompletedEventHandler)(System.Delegate.Remove(this.ha, value)));
            }
        }
        
        /// <remarks/>
        public event GetSystemRolesWithPagingCompletedEventHandler GetSystemRolesWithPagingCompleted {
            add {
                this.hb = ((GetSystemRolesWithPagingCompletedEventHandler)(System.Delegate.Combine(this.hb, value)));
            }
            remove {
                this.hb = ((GetSystemRolesWithPagingCompletedEventHandler)(System.Delegate.Remove(this.hb, value)));
            }
        }
        
        /// <remarks/>
        public event AddUsersCompletedEventHandler AddUsersCompleted {
            add {
                // AddUsers and UpdateUsers complete independently. Each one raises only the
                // handlers stored in its own field, here hc.
                this.hc = ((AddUsersCompletedEventHandler)(System.Delegate.Combine(this.hc, value)));
            }
            remove {
                this.hc = ((AddUsersCompletedEventHandler)(System.Delegate.Remove(this.hc, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateUsersCompletedEventHandler UpdateUsersCompleted {
            add {
                this.hd = ((UpdateUsersCompletedEventHandler)(System.Delegate.Combine(this.hd, value)));
            }
            remove {
                this.hd = ((UpdateUsersCompletedEventHandler)(System.Delegate.Remove(this.hd, value)));
            }
        }
    }
}
