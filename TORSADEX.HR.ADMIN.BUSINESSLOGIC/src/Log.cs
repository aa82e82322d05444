/*
 * Records activity-log entries through the data object from AdminDataFactory.GetActivityLog. An
 * action containing "Add" writes the schema once; one containing "Edit" writes one row per changed
 * field, copying that field's list entries into the schema's temp fields and stamping a running
 * serial.
 */
using System;
using System.Linq;
using TORSADEX.HR.ADMIN.CORE;
using TORSADEX.HR.ADMIN.DATA;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.ADMIN.CORE.SchemaClasses;

namespace TORSADEX.HR.ADMIN.BUSINESSLOGIC
{
    class Log : IBLLog
    {
        public int ActivityLog(IEnvelope _env)
        {
            IDBLog _IDBLog;
            _IDBLog = AdminDataFactory.GetActivityLog();
            LogSchema _logSch = (LogSchema)_env.GetMaster();
            IEnvelope env1=new Envelope();
            int flag=0;
            // Add is tested first, so an action naming both takes this branch; add_action must not
            // be null, and any other action writes nothing and returns 0.
            if (_logSch.add_action.Contains("Add"))
            {
                env1.SetMaster(_logSch);
                flag = _IDBLog.ActivityLog(env1);
            }
            else if (_logSch.add_action.Contains("Edit"))
            {
                // add_newvalue sets the count; the key and changed-field lists, and the prior list
                // for exact "Edit", are read at the same index and must be at least as long.
                for (int i = 0; i < _logSch.add_newvalue.Count; i++)
                {
                    // Only the exact text "Edit" copies a prior value; other actions containing
                    // "Edit" keep whatever priorTempValue already holds.
                    if(_logSch.add_action=="Edit")
                    {
                        _logSch.priorTempValue = _logSch.add_priorvalue[i];
                    }
                    _logSch.newTempValue = _logSch.add_newvalue[i];
                    _logSch.add_tempkeyfield = _logSch.add_keyfield[i];
                    _logSch.add_tempkeyvalue = _logSch.add_keyvalue[i];
                    _logSch.add_tempchangedfield = _logSch.add_changedfield[i];
                    _logSch.add_serial = serial.ToString();
                    serial = serial + 1;
                    env1.SetMaster(_logSch);
                    flag = _IDBLog.ActivityLog(env1);
                }
            }
            // flag holds only the last write's result.
            return flag;
        }
         /// <summary>
         /// Static, so all Log instances share one serial that keeps rising across calls: two edits
         /// of two fields each get serials 1 to 4.
         /// </summary>
         private static int serial=1;
    }
}
