/*
 * Hands out new business-logic objects for admin users, the admin mail queue and the activity log,
 * each typed as an interface so callers never build the concrete classes. Every call returns a
 * fresh instance.
 */
using TORSADEX.HR.ADMIN.DATA;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.HRIS.CORE;

namespace TORSADEX.HR.ADMIN.BUSINESSLOGIC
{
    public static class AdminBLFactory
    {
        /// <summary>
        /// Instance for AdminUsers class
        /// </summary>
        /// <returns>IBLOperations</returns>
        public static IBLOperations GetAdminUsers()
        {
            return new AdminUsers();
        }

        /// <summary>
        /// Instance for AdminMailQueue class
        /// </summary>
        /// <returns>IBLOperations</returns>
        public static IBLOperations GetAdminMailQueue()
        {
            return new AdminMailQueue();
        }
        /// <summary>
        /// The log object is typed as IBLLog rather than IBLOperations, since all it offers is
        /// ActivityLog.
        /// </summary>
        public static IBLLog GetActivityLog()
        {
            return new Log();
        }
    }
}
