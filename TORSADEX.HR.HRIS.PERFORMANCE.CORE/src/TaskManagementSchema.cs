/*
 * Carries a task entry as a property bag with no behaviour.
 */
using System;
using System.Threading.Tasks;

namespace TORSADEX.HR.HRIS.PERFORMANCE.CORE
{
    public class TaskManagementSchema
    {
        public string TaskID { get; set; }
        public string ClientID { get; set; }
        public string TaskProjectID { get; set; }
        public string TaskProductID { get; set; }
        public string EmployeeID { get; set; }
        /// <summary>
        /// Activity, Task and WorkmodeID are bools and default to false when unset.
        /// </summary>
        public bool Activity { get; set; }
        public bool Task { get; set; }
        public bool WorkmodeID { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Duration and Commont are DateTime values, so unset ones read as DateTime.MinValue.
        /// </summary>
        public DateTime Duration { get; set; }
        public DateTime Commont { get; set; }
    }
}
