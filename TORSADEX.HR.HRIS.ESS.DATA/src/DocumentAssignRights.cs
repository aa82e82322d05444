/*
 * Stores and reads links between employees and documents in the ESS_DOC_ASSIGNMENT table. Each
 * call gets its master object from the envelope and creates its own default Database. It then
 * sends one SQL statement. Writes return the affected row count, and reads wrap a DataSet in a new
 * Envelope. Create and Update expect a DocumentAssignRightsSchema master, while Delete and
 * SelectByID expect a plain document ID string.
 */
using System;
using TORSADEX.HR.HRIS.CORE;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TORSADEX.HR.HRIS.ESS.CORE;

namespace TORSADEX.HR.HRIS.ESS.DATA
{
    class DocumentAssignRights:IDBDocumentAssignRights
    {

        #region IDBDocumentAssignRights Members

        /// <summary>
        /// Activation is not offered for assignments; calling it always throws.
        /// </summary>
        public int Activate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws, like Activate.
        /// </summary>
        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotSupportedException();
        }

        public int Create(IEnvelope _envelope)
        {
            DocumentAssignRightsSchema doc = (DocumentAssignRightsSchema)_envelope.GetMaster();

            Database DB = DatabaseFactory.CreateDatabase();

            string strSqlCommand;
            // The INSERT names no columns, so values must follow the table's column order:
            // employee ID, document ID, then company ID.
            strSqlCommand = "INSERT INTO ESS_DOC_ASSIGNMENT VALUES (";
            strSqlCommand = strSqlCommand + " " + DB.BuildParameterName("EMP_ID") + ",";
            strSqlCommand = strSqlCommand + " " + DB.BuildParameterName("EDC_ID") + ",";
            // The current company ID is appended into the SQL text itself rather than bound as a
            // parameter.
            strSqlCommand = strSqlCommand + Utilities.GetCurrentCompanyID() + ")"; 

            DbCommand command = DB.GetSqlStringCommand(strSqlCommand);
            DB.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString((object)doc.EmployeeID));
            DB.AddInParameter(command, "EDC_ID", DbType.String, Convert.ToString((object)doc.DocumentID));

            return DB.ExecuteNonQuery(command);

        }

        public int Update(IEnvelope _envelope)
        {
            DocumentAssignRightsSchema doc = (DocumentAssignRightsSchema)_envelope.GetMaster();

            Database DB = DatabaseFactory.CreateDatabase();

            string strSqlCommand;
            // The row is found by document ID and EDC_ID is rewritten with that same value, so
            // only EMP_ID actually changes, for every assignment row of that document.
            strSqlCommand = "UPDATE ESS_DOC_ASSIGNMENT SET ";
            strSqlCommand = strSqlCommand + " EMP_ID = " + DB.BuildParameterName("EMP_ID") + ",";
            strSqlCommand = strSqlCommand + " EDC_ID = " + DB.BuildParameterName("EDC_ID");
            strSqlCommand = strSqlCommand + " WHERE EDC_ID = " + DB.BuildParameterName("EDC_ID");

            DbCommand command = DB.GetSqlStringCommand(strSqlCommand);
            DB.AddInParameter(command, "EMP_ID", DbType.String, Convert.ToString((object)doc.EmployeeID));
            DB.AddInParameter(command, "EDC_ID", DbType.String, Convert.ToString((object)doc.DocumentID));

            return DB.ExecuteNonQuery(command);
        }

        public int Delete(IEnvelope _envelope)
        {
            // A null ID is passed as an empty string rather than as a database null.
            string docID = (string)_envelope.GetMaster();

            Database DB = DatabaseFactory.CreateDatabase();

            DbCommand command = DB.GetSqlStringCommand("DELETE FROM ESS_DOC_ASSIGNMENT WHERE EDC_ID = " + DB.BuildParameterName("EDC_ID") + " ");
            DB.AddInParameter(command, "EDC_ID", DbType.String, docID ?? string.Empty);

            return DB.ExecuteNonQuery(command);
        }

        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            string Code = (string)_envelope.GetMaster();
            Database DB = DatabaseFactory.CreateDatabase();
            string strSqlCommand;
            // The expression built from employee code, first name and last name is returned under
            // the EMP_FIRSTNAME column. The inner join drops assignments whose employee has no
            // SETUP_EMPLOYEE row.
            strSqlCommand = "SELECT ASSG.EMP_ID,ASSG.EDC_ID,"+GlobalVariableClass.CancatenateString("EMP.EMP_CODE","EMP.EMP_FIRSTNAME","EMP.EMP_LASTNAME")+" as EMP_FIRSTNAME,EMP.EMP_LASTNAME" +
                            " FROM ESS_DOC_ASSIGNMENT ASSG" +
                            " INNER JOIN SETUP_EMPLOYEE EMP ON ASSG.EMP_ID=EMP.EMP_ID" +
                            " WHERE ASSG.EDC_ID = " + DB.BuildParameterName("EDC_ID");

            DbCommand command = DB.GetSqlStringCommand(strSqlCommand);
            DB.AddInParameter(command, "EDC_ID", DbType.String, Code ?? string.Empty);

            DataSet ds = DB.ExecuteDataSet(command);

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;

        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database DB  = DatabaseFactory.CreateDatabase();

            // Returns every assignment row as stored, without the employee join that SelectByID
            // adds.
            DataSet ds = DB.ExecuteDataSet(CommandType.Text, "SELECT * FROM ESS_DOC_ASSIGNMENT");

            IEnvelope envelope = new Envelope();
            envelope.SetMaster(ds);
            return envelope;
        }

        #endregion
    }
}
