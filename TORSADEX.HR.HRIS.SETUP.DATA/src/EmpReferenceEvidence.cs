/*
 * Keeps the evidence rows attached to an employee's references in SETUP_EMP_REFERENCE_DOCS. A row
 * is keyed by evidence GUID, reference sequence number and employee ID, and the update, delete and
 * single-row lookup all match on those three. Most methods read an EmpReferenceEvidenceSchema from
 * the envelope master; SelectEvidenceById instead takes the reference number and employee ID
 * directly. SQL goes through CreateCommand, and result sets come back as the master of a new
 * Envelope.
 */
#region Using
using System;
using System.Data;
using System.Data.Common;
using TORSADEX.HR.HRIS.CORE;
using TORSADEX.HR.HRIS.SETUP.CORE;
using Microsoft.Practices.EnterpriseLibrary.Data;
#endregion
namespace TORSADEX.HR.HRIS.SETUP.DATA
{
    internal class EmpReferenceEvidence : IDBEmpReferenceEvidence, ICRUDOperations
    {
        #region ICRUDList Members

        public int Activate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Deactivate(IEnvelope _envelope)
        {
            throw new NotImplementedException();
        }

        public int Create(IEnvelope _envelope)
        {
            EmpReferenceEvidenceSchema data = (EmpReferenceEvidenceSchema)_envelope.GetMaster();
            string sqlCommand = "INSERT INTO SETUP_EMP_REFERENCE_DOCS(EMP_ID,REF_SEQ_NO,EVD_GUID,EVD_FILENAME,EVD_TYPE,EVD_EXT,EVD_DESC) VALUES (";

            // SequenceNo is concatenated into the text rather than bound, so placeholder numbering
            // skips it: {0} is EmployeeID, and {1} to {5} are the evidence GUID, name, type,
            // extension and description.
            sqlCommand += " {0}," +
                          " " + data.SequenceNo + "," +
                          " {1}," +
                          " {2}," +
                          " {3}," +
                          " {4}," +
                          " {5}" +
                ")";

            Database db =
                DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.EmployeeID, data.EvidenceID, data.EvidenceName, data.EvidenceType, data.EvidenceExt, data.EvidenceDescription));

            return numRowsEffected;
        }

        public int Update(IEnvelope _envelope)
        {
            EmpReferenceEvidenceSchema data = (EmpReferenceEvidenceSchema)_envelope.GetMaster();
            
            string sqlCommand = "UPDATE SETUP_EMP_REFERENCE_DOCS SET ";

            // Only filename, type and extension change; the description and the three key columns
            // stay as inserted. Argument order is {0} to {2} for the new values, {3} for the GUID
            // and {4} for the employee.
            sqlCommand += " EVD_FILENAME = {0}," +
                           " EVD_TYPE = {1}," +
                           " EVD_EXT = {2}" +
                 " WHERE EVD_GUID = {3}" +
                 " AND REF_SEQ_NO=" + data.SequenceNo +
                 " AND EMP_ID={4} ";

            Database db =
                  DatabaseFactory.CreateDatabase();
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, data.EvidenceName, data.EvidenceType, data.EvidenceExt, data.EvidenceID, data.EmployeeID));

            return numRowsEffected;
        }

        public int Delete(IEnvelope _envelope)
        {
            EmpReferenceEvidenceSchema _data = (EmpReferenceEvidenceSchema)_envelope.GetMaster();
            Database db =
            DatabaseFactory.CreateDatabase();

            string sqlCommand = @"DELETE FROM SETUP_EMP_REFERENCE_DOCS where EVD_GUID={0}
            AND REF_SEQ_NO=" + _data.SequenceNo + " AND EMP_ID={1}";
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, _data.EvidenceID, _data.EmployeeID));

            return numRowsEffected;
        }

        /// <summary>
        /// Removes every evidence row of one reference for one employee, whatever its GUID; when
        /// nothing matches, the method returns 0 and no error is raised.
        /// </summary>
        public int DeleteByEmpIDAndRefID(IEnvelope _envelope)
        {
           EmpReferenceEvidenceSchema _data = (EmpReferenceEvidenceSchema)_envelope.GetMaster();
            Database db =
            DatabaseFactory.CreateDatabase();

            string sqlCommand = @"DELETE FROM SETUP_EMP_REFERENCE_DOCS where 
            REF_SEQ_NO=" + _data.SequenceNo + " AND EMP_ID={0}";
            int numRowsEffected =
                db.ExecuteNonQuery(CreateCommand(db, sqlCommand, _data.EmployeeID));

            return numRowsEffected;
        }
        /// <summary>
        /// Matches the same three-part key as Update and Delete; the DataSet's first table holds
        /// the matching rows and is empty when none match.
        /// </summary>
        public IEnvelope SelectByID(IEnvelope _envelope)
        {
            EmpReferenceEvidenceSchema _data = (EmpReferenceEvidenceSchema)_envelope.GetMaster();
            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CreateCommand(db, "SELECT * FROM SETUP_EMP_REFERENCE_DOCS WHERE EVD_GUID = {0} AND REF_SEQ_NO=" + _data.SequenceNo + " AND EMP_ID={1}", _data.EvidenceID, _data.EmployeeID));

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }

        public IEnvelope SelectAll(RecordStatus _status)
        {
            Database db =
              DatabaseFactory.CreateDatabase();

            DataSet ds =
                db.ExecuteDataSet(CommandType.Text, "SELECT * FROM SETUP_EMP_REFERENCE_DOCS ORDER BY EVD_FILENAME ASC");

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }
        /// <summary>
        /// Unlike the other lookups, the sequence number here is bound as {0} like the employee ID,
        /// so both arrive as string parameters. Returns all evidence rows of that reference.
        /// </summary>
        public IEnvelope SelectEvidenceById(string refno, string _empid)
        {
              string cmdstr = @"SELECT *
                            FROM  SETUP_EMP_REFERENCE_DOCS EVD
                            WHERE EVD.REF_SEQ_NO={0} AND EVD.EMP_ID={1}";

            Database db = DatabaseFactory.CreateDatabase();

            DataSet ds = db.ExecuteDataSet(CreateCommand(db, cmdstr, refno, _empid));

            IEnvelope _return = new Envelope();
            _return.SetMaster(ds);
            return _return;
        }
        #endregion

        /// <summary>
        /// Replaces each {i} in the SQL with the provider's name for parameter "p" + i and binds
        /// values[i] as a string, or an empty string when it is null; the argument order must match
        /// the placeholder indices.
        /// </summary>
        private static DbCommand CreateCommand(Database db, string sqlCommand, params string[] values)
        {
            object[] names = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = db.BuildParameterName("p" + i);
            }
            DbCommand command = db.GetSqlStringCommand(string.Format(sqlCommand, names));
            for (int i = 0; i < values.Length; i++)
            {
                db.AddInParameter(command, "p" + i, DbType.String, values[i] ?? string.Empty);
            }
            return command;
        }
    }
}
