/*
 * Binds any value to a command as a string input parameter.
 */
using System;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TORSADEX.HR.HRIS.REIMBURSEMENT.DATA
{
    internal static class CommandParameters
    {
        //Adds a value as text, the same text that would have been written into the statement
        public static void AddText(Database _database, DbCommand _command, string _name, object _value)
        {
            // Convert.ToString formats numbers and dates using the current thread culture.
            _database.AddInParameter(_command, _name, DbType.String, Convert.ToString(_value));
        }
    }
}
